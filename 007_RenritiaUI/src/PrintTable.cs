/*
 * Draws worksheet printouts onto a Graphics surface and keeps all layout state in instance fields
 * between calls. FormatHeader prints the file, model and date lines, sets headerHeight and reads
 * the model type from configuration. FormatImage then draws the banner for that model type with a
 * title over it and grows headerHeight by 100. FormatFooter prints the version and page line and
 * sets footerHeight. getPageBounds turns those heights into a starting cursor and a bottom limit.
 * PrintSectionRow or PrintIntelliSetSectionRow is then called per row: each draws at the cursor
 * and returns the new y, or 0 when a heading is refused or held back.
 */
using System;

using System.Drawing;
using System.Drawing.Printing;
using System.Configuration;
using System.Reflection;

using Renritia.Common;
using Renritia.DataLink;
using Renritia.UI.Properties;

namespace Renritia.UI
{
    /// <summary>
    /// Every call on one instance reads and changes the same cursor, column widths and header
    /// sizes, so the calls depend on one another.
    /// </summary>
    sealed class PrintTable : PrintStructure
	{
		#region Private Declarations

		#region Integer Field Variables
		/// <summary>
		/// FormatHeader sets headerHeight and FormatImage grows it; footerHeight stays 0 until
		/// FormatFooter sets it to 50, and getPageBounds reads both.
		/// </summary>
		private int headerHeight, footerHeight;
		/// <summary>
		/// xPoint is the left edge of every cell and yPoint the top of the header text;
		/// headingHeight (35) is the height of heading bars and column-heading cells, and rowHeight
		/// (15) is the height of one text line in a data row.
		/// </summary>
		private int xPoint = 100, yPoint = 40, headingHeight = 35, rowHeight = 15;
        /// <summary>
        /// Running y position of the next row; getPageBounds resets it and each drawn row advances
        /// it.
        /// </summary>
        private int height;
        /// <summary>
        /// Bottom limit for section headings: a state-0 row whose bar plus one more heading height
        /// would pass it returns 0 instead of drawing.
        /// </summary>
        private int maxHeight;
		/// <summary>
		/// Column widths from the latest state-1 row; they persist across rows and both row methods
		/// share them.
		/// </summary>
		private int col1, col2;
		private int col3, col4, col5;
		#endregion

		#region String Field Variables
		/// <summary>
		/// Text of the last heading bar drawn; state-3 rows compare it with the messages heading
		/// and with "Functional".
		/// </summary>
		private String heading;
		#endregion

		#region Boolean Field Variables
		/// <summary>
		/// Cleared after the first MicroprocessorDataSetup header, so later headers from the same
		/// instance get the short layout.
		/// </summary>
		private Boolean isFirstPage = true;
		/// <summary>
		/// Set when a state-0 row with col3 is held back once; the next such row is drawn and
		/// clears it.
		/// </summary>
		private Boolean isHeading = false;
		#endregion

		#region Font Field Variables
        Font PrintImageHeadingFont = new Font("Arial", 16, FontStyle.Bold);
		Font PrintHeadingFont = new Font("Arial", 12, FontStyle.Bold);
        Font PrintSubHeadingFont = new Font("Arial", 10, FontStyle.Bold);
        Font PrintFont = new Font("Arial", 9);
        Font PrintDefaultValueFont = new Font("Arial", 9, FontStyle.Bold);
		#endregion

		#region Brush Field Variables
		/// <summary>
		/// Heading bars and the banner title use white text, drawn over the black PrintHeadingBack
		/// fill or the banner image.
		/// </summary>
		Brush PrintHeadingBrush = Brushes.White;
		Brush PrintBrush = Brushes.Black;
		#endregion

		#region SolidBrush Field Variables
		SolidBrush PrintHeadingBack= new SolidBrush(Color.Black);
		#endregion

		#region StringFormat Field Variables
		/// <summary>
		/// FormatImage and each row call set this to Center; only DrawString calls that pass it are
		/// centered, and the others use the default top-left placement.
		/// </summary>
		StringFormat align = new StringFormat();
		#endregion

        printFormatType format;
        setUp setup;

        /// <summary>
        /// Filled by getOnlineHeader in FormatHeader; its Element entries supply the software
        /// version, trailer ID and serial number.
        /// </summary>
        ISection microprocessorInfo;

        #region Enum Field Variables
        /// <summary>
        /// Starts at 0 and is replaced at the end of each FormatHeader call; GetHeaderImage reads
        /// it, so FormatHeader must run before FormatImage for the banner to match the model.
        /// </summary>
        enum_MessageType CurrentModelType = 0;
        #endregion

		#endregion

        #region Public Methods

        /// <summary>
        /// Casts the integers to the enums without range checks, so an undefined value prints as
        /// its number: setEnum(7, 1) titles the banner "Worksheet for 7 File".
        /// </summary>
        public void
            setEnum(int setup, int format)
        {
            this.setup = (setUp)setup;
            this.format = (printFormatType)format;
        }

        /// <summary>
        /// Get the message type according to the Model Number.
        /// </summary>
        /// <returns></returns>
        private enum_MessageType GetModelType(string modelNumber)
        {
            // Stays 0 unless a provider with one of the three listed type names is found.
            enum_MessageType startVerison = 0;

            // Any exception is swallowed and yields 0, such as a null modelNumber failing on
            // Replace or a missing SettingsStrategy section leaving manager null.
            try
            {
                ProviderSettings providers = null;
                ControllerManagerSectionHandler manager =
                    ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;
                // Asterisks are replaced with N before the lookup, so 12*4 is looked up as 12N4;
                // an empty number skips the lookup.
                if (!String.IsNullOrEmpty(modelNumber.Replace("*", "N")))
                {
                    providers = manager.Providers[modelNumber.Replace("*", "N")];
                    if (providers != null)
                    {
                        // Only the provider's Type string decides the result; an unlisted type
                        // leaves 0.
                        if (providers.Type == "Renritia.DataLink.AdvancedSettingsStrategy")
                        {
                            startVerison = enum_MessageType.ZAP_MESSAGE;
                        }
                        else if (providers.Type == "Renritia.DataLink.ZenithSettingsStrategy")
                        {
                            startVerison = enum_MessageType.ZSM_MESSAGE;
                        }
                        else if (providers.Type == "Renritia.DataLink.SummitSettingsStratergy")
                        {
                            startVerison = enum_MessageType.SSM_MESSAGE;
                        }
                    }
                }
            }
            catch
            {
                
            }

            return startVerison;
        }

        private Bitmap GetHeaderImage()
        {
            Bitmap sourceImage = null;
            // ZAP and every type without its own case get PrintHeaderImage_New.
            switch (CurrentModelType)
            {
                case enum_MessageType.ZAP_MESSAGE:
                    sourceImage = Resources.PrintHeaderImage_New;
                    break;
                case enum_MessageType.SSM_MESSAGE:
                    sourceImage = Resources.PrintHeaderImage_Summit;
                    break;
                case enum_MessageType.ZSM_MESSAGE:
                    sourceImage = Resources.PrintHeaderImage__APX;
                    break;
                default:
                    sourceImage = Resources.PrintHeaderImage_New;
                    break;
            }
            return sourceImage;
        }


		/// <summary>
		/// Draws the header text for a PrintProcessSection and sets headerHeight for FormatImage
		/// and getPageBounds; microprocessor details print blank when no online header is
		/// available.
		/// </summary>
		public void FormatHeader(PrintProcessSection processSec, Graphics graphics, String dateTime)
		{
			String fileName, modelNo, modelFamily;
			processSec.getHeader(out modelNo, out modelFamily, out fileName);
            // With a file name, the date goes on the second line beside Model Family; otherwise it
            // shares the first line with the title.
            if (null != fileName)
            {
                graphics.DrawString("File Name: " + fileName, PrintFont, PrintBrush, xPoint, yPoint);
                graphics.DrawString("PC Date and Time:" + dateTime, PrintFont, PrintBrush, xPoint + 395, yPoint + (int)PrintFont.GetHeight(graphics));
            }
            else if (format == printFormatType.MicroprocessorDataSetup)
            {
                // Without a file name, the title names the source instead of a file.
                graphics.DrawString("Microprocessor/Data Setup Online", PrintFont, PrintBrush, xPoint, yPoint);
                graphics.DrawString("PC Date and Time:" + dateTime, PrintFont, PrintBrush, xPoint + 395, yPoint);
            }
            else
            {
                graphics.DrawString("Default Configuration", PrintFont, PrintBrush, xPoint, yPoint);
                graphics.DrawString("PC Date and Time:" + dateTime, PrintFont, PrintBrush, xPoint + 395, yPoint);
            }
			graphics.DrawString("Model Family: " + modelFamily, PrintFont, PrintBrush, xPoint, yPoint + (int)PrintFont.GetHeight(graphics));
            graphics.DrawString("Model Num: " + modelNo, PrintFont, PrintBrush, xPoint, yPoint + (int)PrintFont.GetHeight(graphics) * 2);
            // Three text lines are drawn so far, so the next one starts at yPoint plus three font
            // heights.
            int yOffset = yPoint + (int)PrintFont.GetHeight(graphics) * 3;
            if (format == printFormatType.MicroprocessorDataSetup)
            {
                // The online header is fetched for every header, but its values print only while
                // isFirstPage is true.
                processSec.getOnlineHeader(out microprocessorInfo);
                if (isFirstPage)
                {
                    string advancedFirmWareVersion = string.Empty;
                    if (microprocessorInfo != null)
                    {
                        // Element 0 goes through getFormattedValue, while elements 3 and 4 below
                        // print their raw Value.
                        advancedFirmWareVersion = processSec.getFormattedValue(((Section)microprocessorInfo).Element[0]);
                    }
                    graphics.DrawString("Advanced Software Version: " + advancedFirmWareVersion, PrintFont, PrintBrush, xPoint, yOffset);

                    yOffset += (int)PrintFont.GetHeight(graphics);

                    string trailerId = string.Empty;
                    if (microprocessorInfo != null)
                    {
                        trailerId = ((Section)microprocessorInfo).Element[3].Value;
                    }
                    graphics.DrawString("Trailer ID: " + trailerId, PrintFont, PrintBrush, xPoint, yOffset);

                    yOffset += (int)PrintFont.GetHeight(graphics);

                    string unitSerialNo = string.Empty;
                    if (microprocessorInfo != null)
                    {
                        unitSerialNo = ((Section)microprocessorInfo).Element[4].Value;
                    }
                    graphics.DrawString("Unit Serial Number: " + unitSerialNo, PrintFont, PrintBrush, xPoint, yOffset);

                    yOffset += (int)PrintFont.GetHeight(graphics);

                    // The six text lines end at yPoint + 6h, so headerHeight is yPoint + 7h + 30;
                    // with a font height of 14 that is 40 + 98 + 30 = 168.
                    headerHeight = yOffset + (int)PrintFont.GetHeight(graphics) + 30;

                    isFirstPage = false;
                    headerHeight = yOffset + (int)PrintFont.GetHeight(graphics) + 30;
                }
                else
                {
                    // Short header: yPoint + 2h + 30, for example 40 + 28 + 30 = 98 with a font
                    // height of 14.
                    headerHeight = yPoint + (int)PrintFont.GetHeight(graphics) * 2 + 30;
                }
            }
            else
            {
                headerHeight = yPoint + (int)PrintFont.GetHeight(graphics) * 2 + 30;
            }

            // Runs last so that the model type read here is ready for GetHeaderImage in
            // FormatImage.
            CurrentModelType = GetModelType(modelNo);
		}

        /// <summary>
        /// Same header layout for a PrintIntellisetProcessSection, but the trailer ID and serial
        /// number come from elements 4 and 5 instead of 3 and 4.
        /// </summary>
        public void FormatHeader(PrintIntellisetProcessSection processSec, Graphics graphics, String dateTime)
        {
            String fileName, modelNo, modelFamily;
            processSec.getHeader(out modelNo, out modelFamily, out fileName);
            if (null != fileName)
            {
                graphics.DrawString("File Name: " + fileName, PrintFont, PrintBrush, xPoint, yPoint);
                graphics.DrawString("PC Date and Time:" + dateTime, PrintFont, PrintBrush, xPoint + 395, yPoint + (int)PrintFont.GetHeight(graphics));
            }
            else if (format == printFormatType.MicroprocessorDataSetup)
            {
                graphics.DrawString("Microprocessor/Data Setup Online", PrintFont, PrintBrush, xPoint, yPoint);
                graphics.DrawString("PC Date and Time:" + dateTime, PrintFont, PrintBrush, xPoint + 395, yPoint);
            }
            else
            {
                graphics.DrawString("Default Configuration", PrintFont, PrintBrush, xPoint, yPoint);
                graphics.DrawString("PC Date and Time:" + dateTime, PrintFont, PrintBrush, xPoint + 395, yPoint);
            }
            graphics.DrawString("Model Family: " + modelFamily, PrintFont, PrintBrush, xPoint, yPoint + (int)PrintFont.GetHeight(graphics));
            graphics.DrawString("Model Num: " + modelNo, PrintFont, PrintBrush, xPoint, yPoint + (int)PrintFont.GetHeight(graphics) * 2);
            int yOffset = yPoint + (int)PrintFont.GetHeight(graphics) * 3;
            if (format == printFormatType.MicroprocessorDataSetup)
            {                
                // The values below are read straight from microprocessorInfo, so on the first page
                // it must hold a Section with at least six elements.
                processSec.getOnlineHeader(out microprocessorInfo);
                if (isFirstPage)
                {
                    string advancedFirmWareVersion = processSec.getFormattedValue(((Section)microprocessorInfo).Element[0]);                    
                    graphics.DrawString("Advanced Software Version: " + advancedFirmWareVersion, PrintFont, PrintBrush, xPoint, yOffset);

                    yOffset += (int)PrintFont.GetHeight(graphics);

                    string trailerId = ((Section)microprocessorInfo).Element[4].Value;
                    graphics.DrawString("Trailer ID: " + trailerId, PrintFont, PrintBrush, xPoint, yOffset);

                    yOffset += (int)PrintFont.GetHeight(graphics);

                    string unitSerialNo = ((Section)microprocessorInfo).Element[5].Value;
                    graphics.DrawString("Unit Serial Number: " + unitSerialNo, PrintFont, PrintBrush, xPoint, yOffset);

                    yOffset += (int)PrintFont.GetHeight(graphics);

                    // Same height rule as the other overload: yPoint + 7h + 30.
                    headerHeight = yOffset + (int)PrintFont.GetHeight(graphics) + 30;

                    isFirstPage = false;
                    headerHeight = yOffset + (int)PrintFont.GetHeight(graphics) + 30;
                }
                else
                {
                    headerHeight = yPoint + (int)PrintFont.GetHeight(graphics) * 2 + 30;
                }
            }
            else
            {
                headerHeight = yPoint + (int)PrintFont.GetHeight(graphics) * 2 + 30;
            }

            CurrentModelType = GetModelType(modelNo);
        }

		/// <summary>
		/// Draws the 670×100 banner 20 pixels below the header text, then adds 100 to headerHeight;
		/// getPageBounds later adds yPoint (40), which leaves a 20-pixel gap between the image
		/// bottom and the first row.
		/// </summary>
		public void FormatImage(PrintProcessSection processSec, Graphics graphics)
		{
			align.Alignment = StringAlignment.Center;
            Image sourceImage = GetHeaderImage();
			graphics.DrawImage(sourceImage, xPoint, headerHeight + 20, 670, 100);

			// The title box sits 20 pixels into the banner and inside its width, so long titles
			// wrap within the image.
			RectangleF layout = new RectangleF(xPoint + 130, headerHeight + 40, 365, 80);
            // BlankWorksheet names the setup, for example "Blank Worksheet for Maintenance".
            if(format == printFormatType.BlankWorksheet)
				graphics.DrawString("Blank Worksheet for " + setup.ToString(), PrintImageHeadingFont, PrintHeadingBrush, layout, align);

			else if(format == printFormatType.CurrentSetFile)
            {
                // Intelliset is printed as IntelliSet in the title.
                if (setup.ToString() == "Intelliset")
                {
                    graphics.DrawString("Worksheet for IntelliSet File", PrintImageHeadingFont, PrintHeadingBrush, layout, align);
                }
                else
                {
                    graphics.DrawString("Worksheet for " + setup.ToString() + " File", PrintImageHeadingFont, PrintHeadingBrush, layout, align);
                }
            }
            else if (format == printFormatType.MicroprocessorDataSetup)
            {
                // The MicroprocessorDataSetup title comes from a resource string.
                graphics.DrawString(Renritia.Common.Resources.ControlResource.PrintDialog_MicroprocessorDataSetup,
                                      PrintImageHeadingFont, PrintHeadingBrush, layout, align);
            }
			

			headerHeight = headerHeight + 100;
		}

        /// <summary>
        /// IntelliSet overload: the title depends only on setup, not on format.
        /// </summary>
        public void FormatImage(PrintIntellisetProcessSection processSec, Graphics graphics)
        {
            align.Alignment = StringAlignment.Center;
            Image sourceImage = GetHeaderImage();
            graphics.DrawImage(sourceImage, xPoint, headerHeight + 20, 670, 100);

            RectangleF layout = new RectangleF(xPoint + 130, headerHeight + 40, 365, 80);

            if (setup.ToString() == "Intelliset")
            {
                graphics.DrawString("Worksheet for IntelliSet File", PrintImageHeadingFont, PrintHeadingBrush, layout, align);
            }
            else
            {
                graphics.DrawString("Worksheet for " + setup.ToString() + " File", PrintImageHeadingFont, PrintHeadingBrush, layout, align);
            }
            headerHeight = headerHeight + 100;
        }
	
		/// <summary>
		/// The version comes from the executing assembly, with each part padded to two digits, so
		/// 3.1.25 prints as 03.01.25.
		/// </summary>
		public void FormatFooter(Graphics graphics, int pageNum, int totalPages)
		{
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            Version ver = myAssembly.GetName().Version;
            string assemblyVersion = string.Format("{0:00}.{1:00}.{2:00}", ver.Major, ver.Minor, ver.Build);
			// Fixed at 50 whatever the page size; getPageBounds subtracts it, so this must run
			// before getPageBounds for the limit to allow for the footer.
			footerHeight = 50;

            string pageNumber = string.Empty;
            // A totalPages of 0 or less drops the page text, leaving only the report title and
            // version.
            if (totalPages > 0)
                pageNumber = string.Format("Page {0} of {1}", pageNum, totalPages);

			// The footer sits at a fixed y of 1100, independent of marginBounds.
			RectangleF layout = new RectangleF(xPoint + 170, 1100, 500, 40);
			graphics.DrawString(Renritia.Common.Resources.ControlResource.Print_CarrierSellenixTruckReports + " " + assemblyVersion + "                            " + pageNumber, PrintFont, PrintBrush, layout);			
		}

		/// <summary>
		/// Resets the cursor to yPoint + headerHeight and derives the limit: with a margin height
		/// of 1000, headerHeight 198 and footerHeight 50, the cursor is 238, the returned rectangle
		/// is 812 tall and maxHeight is 1050.
		/// </summary>
		public Rectangle getPageBounds(Rectangle marginBounds)
		{
            height = yPoint + headerHeight;

			maxHeight = (marginBounds.Height - headerHeight - footerHeight) + 60 + height;

			return new Rectangle(marginBounds.Left, height, marginBounds.Width, (marginBounds.Height - headerHeight - footerHeight) + 60);
		}

		/// <summary>
		/// Draws one SectionInfo row at the cursor according to its state and returns the new
		/// cursor, or 0 when a heading is held back or will not fit; states other than 0 to 3 draw
		/// nothing and return the cursor unchanged.
		/// </summary>
		public int PrintSectionRow(Graphics graphics, object RowInfo)
		{			
			SectionInfo info = (SectionInfo)RowInfo;
            Pen myPen = new Pen(PrintBrush, 1);

            align.Alignment = StringAlignment.Center;

			if (info.state == 0)
            {
                // The gap above the heading is added before the fit check and stays even when 0 is
                // returned; only getPageBounds moves the cursor back.
                height = height + headingHeight;
                
                // The bar needs 35 pixels and the column headings after it another 35, so with
                // maxHeight 1050 a heading is refused once the cursor, after the gap, passes 980.
                if (height + 2 * headingHeight > maxHeight)
                    return 0;

                // A heading with col3 set returns 0 the first time; the next state-0 call with
                // col3 set draws it and clears the flag.
                if ((info.col3 != null) && (!isHeading))
                {
                    isHeading = true;
                    return 0;
                }
                else
                {
                    // In a current-file worksheet, the Configuration heading gets col2 as a
                    // caption in the 20 pixels above the bar, and the bar moves down 10.
                    if ((format == printFormatType.CurrentSetFile) && info.col1 == Renritia.Common.Resources.ControlResource.Configuration)
                    {
                        RectangleF configurationHeading = new RectangleF(100, height - 20, 670, 20);
                        graphics.DrawString(info.col2, PrintHeadingFont, PrintBrush, configurationHeading);
                        height = height + 10;
                    }

                    RectangleF layout = new RectangleF(xPoint, height, 670, headingHeight);
                    graphics.FillRectangle(PrintHeadingBack, layout);
                    graphics.DrawString(info.col1, PrintHeadingFont, PrintHeadingBrush, layout, align);

                    // heading is recorded only when a bar is actually drawn, and data rows use it
                    // for their special cases.
                    height = height + headingHeight;
                    heading = info.col1;
                    isHeading = false;
                }
            }			
			//State for Setting Column Length
			else if(info.state == 1)
			{
				// col1 is widened by 20 here; a null column gets width 0, and non-numeric text
				// makes Int32.Parse throw.
				if(info.col1 != null)
					col1 = Int32.Parse(info.col1) + 20;
				else
					col1 = 0;
				if(info.col2 != null)
					col2 = Int32.Parse(info.col2);
				else
					col2 = 0;
				if(info.col3 != null)
					col3 = Int32.Parse(info.col3);
				else
					col3 = 0;
				if(info.col4 != null)
					col4 = Int32.Parse(info.col4);
				else
					col4 = 0;
				if(info.col5 != null)
					col5 = Int32.Parse(info.col5);
				else
					col5 = 0;
			}
			//State for Column Heading Rows
			else if(info.state == 2)
			{
				// temp sums only the columns that are drawn, so a null heading leaves no gap and
				// later headings shift left.
				Int32 temp = 0;

				if(info.col1 != null)
				{
					// Heading cells are 35 pixels tall, with centered sub-heading text.
					Rectangle layout = new Rectangle(xPoint, height, col1, headingHeight);
					graphics.DrawRectangle(myPen, layout);
					graphics.DrawString(info.col1, PrintSubHeadingFont, PrintBrush, layout, align);
					temp = temp + col1;
				}

				if(info.col2 != null)
				{
                    Rectangle layout = new Rectangle(xPoint + temp, height, col2, headingHeight);
					graphics.DrawRectangle(myPen, layout);
					graphics.DrawString(info.col2, PrintSubHeadingFont, PrintBrush, layout, align);
					temp = temp + col2;
				}

				if(info.col3 != null)
				{
					Rectangle layout = new Rectangle(xPoint + temp, height, col3, headingHeight);
					graphics.DrawRectangle(myPen, layout);
					graphics.DrawString(info.col3, PrintSubHeadingFont, PrintBrush, layout, align);
					temp = temp + col3;
				}

				if(info.col4 != null)
				{
					Rectangle layout = new Rectangle(xPoint + temp, height, col4, headingHeight);
					graphics.DrawRectangle(myPen, layout);
					graphics.DrawString(info.col4, PrintSubHeadingFont, PrintBrush, layout, align);
					temp = temp + col4;
				}

				if(info.col5 != null)
				{
					Rectangle layout = new Rectangle(xPoint + temp, height, col5, headingHeight);
					graphics.DrawRectangle(myPen, layout);
					graphics.DrawString(info.col5, PrintSubHeadingFont, PrintBrush, layout, align);
				}
				height = height + headingHeight;
			}
			//State for Column Rows
			else if(info.state == 3)
			{
				int tempHeight;
                int xOffset=0;
				double lineCount;
				// A row starts at one line of 15 pixels.
				tempHeight = rowHeight;
				lineCount = 0;

                // The lines each cell needs are estimated as its characters divided by width/7, or
                // by width/8 for col1 of a blank worksheet under the messages heading; the largest
                // ratio across the columns wins.
                if ((info.col1 != null))
                {
                    if (format == printFormatType.BlankWorksheet && heading == Renritia.Common.Resources.ControlResource.DataMicroprocessorSetup_tpMessages_Text)
                    {
                        if (info.col1.Length > (col1 / 8))
                        {
                            float tmp = info.col1.Length;
                            lineCount = (tmp / (col1 / 8));

                        }
                    }
                    else
                        if (info.col1.Length > (col1 / 7))
                        {
                            float tmp = info.col1.Length;
                            lineCount = (tmp / (col1 / 7));

                        }
                }
                if ((info.col2 != null && (info.col2.Length > (col2 / 7))))
                {
                    float tmp = info.col2.Length;
                    if (lineCount < (tmp / (col2 / 7)))
                    {
                        lineCount = (tmp / (col2 / 7));
                    }
                }
                if ((info.col3 != null && (info.col3.Length > (col3 / 7))))
                {
                    float tmp = info.col3.Length;
                    if (lineCount < (tmp / (col3 / 7)))
                    {
                        lineCount = (tmp / (col3 / 7));
                    }
                }
                if ((info.col4 != null && (info.col4.Length > (col4 / 7))))
                {
                    float tmp = info.col4.Length;
                    if (lineCount < (tmp / (col4 / 7)))
                    {
                        lineCount = (tmp / (col4 / 7));
                    }
                }
                if ((info.col5 != null && (info.col5.Length > (col5 / 7))))
                {
                    float tmp = info.col5.Length;
                    if (lineCount < (tmp / (col5 / 7)))
                    {
                        lineCount = (tmp / (col5 / 7));
                    }
                }
                // With col1 at 220 (200 + 20), 31 characters fit on a line, so 70 characters give
                // 2.26, which rounds up to 3 lines and a 45-pixel row; when nothing overflows, the
                // row stays at 15.
                if (lineCount != 0)
                {
                    tempHeight = ((int)Math.Ceiling(lineCount) * rowHeight);
                }
				{
					// Every column gets a box even when its text is null, since " " + null is just
					// a space; a width of 0 gives a zero-width box.
					Rectangle layout = new Rectangle(xPoint, height, col1, tempHeight);
					graphics.DrawRectangle(myPen, layout);
					// The leading space pads the text away from the left border.
					graphics.DrawString(" " + info.col1, PrintFont, PrintBrush, layout);
					xOffset += col1;
				}
				{
					Rectangle layout = new Rectangle(xPoint + xOffset, height, col2, tempHeight);
					graphics.DrawRectangle(myPen, layout);
					graphics.DrawString(" " + info.col2, PrintFont, PrintBrush, layout);
					xOffset += col2;
				}
				{
					Rectangle layout = new Rectangle(xPoint + xOffset, height, col3, tempHeight);
					graphics.DrawRectangle(myPen, layout);
                    // Blank IntelliSet worksheets show col3 in bold.
                    if (format == printFormatType.BlankWorksheet && setup == setUp.Intelliset)
                    {
                        graphics.DrawString(" " + info.col3, PrintDefaultValueFont, PrintBrush, layout);
                    }
                    else
                    {
                        graphics.DrawString(" " + info.col3, PrintFont, PrintBrush, layout);
                    }
					xOffset += col3;
				}
				{
					Rectangle layout = new Rectangle(xPoint + xOffset, height, col4, tempHeight);
					graphics.DrawRectangle(myPen, layout);
					// Under the Functional heading of blank Intelliset or Configuration
					// worksheets, a centered check box replaces the col4 text.
					if(format == printFormatType.BlankWorksheet && (setup == setUp.Intelliset || setup == setUp.Configuration) && heading =="Functional")
						graphics.DrawString("□", PrintHeadingFont, PrintBrush, layout,align);
					else
						graphics.DrawString(" " + info.col4, PrintFont, PrintBrush, layout);
					xOffset += col4;
				}
				{
					Rectangle layout = new Rectangle(xPoint + xOffset, height, col5, tempHeight);
					graphics.DrawRectangle(myPen, layout);
					graphics.DrawString(" " + info.col5, PrintFont, PrintBrush, layout);
				}
				// The cursor advances by the row's computed height, so every cell in the row
				// shares that height.
				height += tempHeight;
			}
			return height;
		}

        /// <summary>
        /// Same four-state drawing for SectionInfoType2 rows with four columns; it shares the
        /// cursor, widths and heading state with PrintSectionRow, adds no 20 to col1 and draws no
        /// check box.
        /// </summary>
        public int PrintIntelliSetSectionRow(Graphics graphics, object RowInfo)
        {
            SectionInfoType2 info = (SectionInfoType2)RowInfo;
            Pen myPen = new Pen(PrintBrush, 1);

            align.Alignment = StringAlignment.Center;

            if (info.state == 0)
            {
                // Heading handling matches PrintSectionRow, including the gap kept on refusal and
                // the held-back col3 heading.
                height = height + headingHeight;

                if (height + 2 * headingHeight > maxHeight)
                    return 0;

                if ((info.col3 != null) && (!isHeading))
                {
                    isHeading = true;
                    return 0;
                }
                else
                {
                    if ((format == printFormatType.CurrentSetFile) && info.col1 == Renritia.Common.Resources.ControlResource.Configuration)
                    {
                        RectangleF configurationHeading = new RectangleF(100, height - 20, 670, 20);
                        graphics.DrawString(info.col2, PrintHeadingFont, PrintBrush, configurationHeading);
                        height = height + 10;
                    }

                    RectangleF layout = new RectangleF(xPoint, height, 670, headingHeight);
                    graphics.FillRectangle(PrintHeadingBack, layout);
                    graphics.DrawString(info.col1, PrintHeadingFont, PrintHeadingBrush, layout, align);

                    height = height + headingHeight;
                    heading = info.col1;
                    isHeading = false;
                }
            }
            //State for Setting Column Length
            else if (info.state == 1)
            {
              
                // Widths are used as given; col5 keeps whatever value it had before.
                if (info.col1 != null)
                    col1 = Int32.Parse(info.col1) ;
                else
                    col1 = 0;
                if (info.col2 != null)
                    col2 = Int32.Parse(info.col2);
                else
                    col2 = 0;
                if (info.col3 != null)
                    col3 = Int32.Parse(info.col3);
                else
                    col3 = 0;
                if (info.col4 != null)
                    col4 = Int32.Parse(info.col4);
                else
                    col4 = 0;
               
            }
            //State for Column Heading Rows
            else if (info.state == 2)
            {
                Int32 temp = 0;

                if (info.col1 != null)
                {
                    Rectangle layout = new Rectangle(xPoint, height, col1, headingHeight);
                    graphics.DrawRectangle(myPen, layout);
                    graphics.DrawString(info.col1, PrintSubHeadingFont, PrintBrush, layout, align);
                    temp = temp + col1;
                }

                if (info.col2 != null)
                {
                    Rectangle layout = new Rectangle(xPoint + temp, height, col2, headingHeight);
                    graphics.DrawRectangle(myPen, layout);
                    graphics.DrawString(info.col2, PrintSubHeadingFont, PrintBrush, layout, align);
                    temp = temp + col2;
                }

                if (info.col3 != null)
                {
                    Rectangle layout = new Rectangle(xPoint + temp, height, col3, headingHeight);
                    graphics.DrawRectangle(myPen, layout);
                    graphics.DrawString(info.col3, PrintSubHeadingFont, PrintBrush, layout, align);
                    temp = temp + col3;
                }   

                // Column 4 is the last, so temp is not advanced after it.
                if (info.col4 != null)
                {
                    Rectangle layout = new Rectangle(xPoint + temp, height, col4, headingHeight);
                    graphics.DrawRectangle(myPen, layout);
                    graphics.DrawString(info.col4, PrintSubHeadingFont, PrintBrush, layout, align);
                }              
               
                height = height + headingHeight;
            }
            //State for Column Rows
            else if (info.state == 3)
            {
                int tempHeight;
                int xOffset = 0;
                double lineCount;
                tempHeight = rowHeight;
                lineCount = 0;

                // Same line estimate as PrintSectionRow over four columns: with col1 at 140, 20
                // characters fit on a line, so 50 characters give 2.5, that is 3 lines and a
                // 45-pixel row.
                if ((info.col1 != null))
                {
                    if (format == printFormatType.BlankWorksheet && heading == Renritia.Common.Resources.ControlResource.DataMicroprocessorSetup_tpMessages_Text)
                    {
                        if (info.col1.Length > (col1 / 8))
                        {
                            float tmp = info.col1.Length;
                            lineCount = (tmp / (col1 / 8));

                        }
                    }
                    else
                        if (info.col1.Length > (col1 / 7))
                        {
                            float tmp = info.col1.Length;
                            lineCount = (tmp / (col1 / 7));

                        }
                }
                if ((info.col2 != null && (info.col2.Length > (col2 / 7))))
                {
                    float tmp = info.col2.Length;
                    if (lineCount < (tmp / (col2 / 7)))
                    {
                        lineCount = (tmp / (col2 / 7));
                    }
                }
                if ((info.col3 != null && (info.col3.Length > (col3 / 7))))
                {
                    float tmp = info.col3.Length;
                    if (lineCount < (tmp / (col3 / 7)))
                    {
                        lineCount = (tmp / (col3 / 7));
                    }
                }
                if ((info.col4 != null && (info.col4.Length > (col4 / 7))))
                {
                    float tmp = info.col4.Length;
                    if (lineCount < (tmp / (col4 / 7)))
                    {
                        lineCount = (tmp / (col4 / 7));
                    }
                }
                if (lineCount != 0)
                {
                    tempHeight = ((int)Math.Ceiling(lineCount) * rowHeight);
                }
                {
                    Rectangle layout = new Rectangle(xPoint, height, col1, tempHeight);
                    graphics.DrawRectangle(myPen, layout);
                    graphics.DrawString(" " + info.col1, PrintFont, PrintBrush, layout);
                    xOffset += col1;
                }
                {
                    Rectangle layout = new Rectangle(xPoint + xOffset, height, col2, tempHeight);
                    graphics.DrawRectangle(myPen, layout);
                    graphics.DrawString(" " + info.col2, PrintFont, PrintBrush, layout);
                    xOffset += col2;
                }
                {
                    Rectangle layout = new Rectangle(xPoint + xOffset, height, col3, tempHeight);
                    graphics.DrawRectangle(myPen, layout);
                    // Bold for blank IntelliSet worksheets, as in PrintSectionRow.
                    if (format == printFormatType.BlankWorksheet && setup == setUp.Intelliset)
                    {
                        graphics.DrawString(" " + info.col3, PrintDefaultValueFont, PrintBrush, layout);
                    }
                    else
                    {
                        graphics.DrawString(" " + info.col3, PrintFont, PrintBrush, layout);
                    }
                    xOffset += col3;
                }
                {
                    Rectangle layout = new Rectangle(xPoint + xOffset, height, col4, tempHeight);
                    graphics.DrawRectangle(myPen, layout);
                    graphics.DrawString(" " + info.col4, PrintFont, PrintBrush, layout);
                }               
                // The cursor advances by the row height, and the new value is returned to the
                // caller.
                height += tempHeight;
            }
            return height;
        }
    
        #endregion
    }
}
