/*
 * Shows installed programs from the uninstall entries under HKEY_LOCAL_MACHINE in a sortable list,
 * alongside a block of machine details, and can save both to a CSV-style file. On load, and
 * through the two buttons, the form clears or fills lvPrograms with either a filtered set or every
 * named entry, reading the native uninstall key and, on a 64-bit OS, the Wow6432Node key as well.
 * ListViewItemComparer sorts the list when a column header is clicked, using the raw size value
 * kept in each item's Tag for the Size column. Both export paths go through ListViewToCSV, which
 * also writes lblMachineDetails.Text, so LoadMachineInfo must run before exporting.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.VisualBasic.Devices;
using Renritia.Common;


namespace Renritia.UI
{
    // Specifies the order (ascending to descending) and column of sorting
    public class ListViewItemComparer : System.Collections.IComparer
    {
        /// <summary>
        /// Index into each item's SubItems; the designer column order makes 0 Name, 1 Publisher, 2
        /// Installed On, 3 Size and 4 Version.
        /// </summary>
        private int col;
        private SortOrder order;

        /// <summary>
        /// Default sort is column 0 (Name), ascending.
        /// </summary>
        public ListViewItemComparer()
        {
            col = 0;
            order = SortOrder.Ascending;
        }
        public ListViewItemComparer(int column, SortOrder order)
        {
            col = column;
            this.order = order;
        }
        /// <summary>
        /// Returns negative, zero or positive for x before, equal to or after y in ascending order,
        /// then flips the sign for Descending; columns 2 and 3 try a typed comparison and fall back
        /// to String.Compare when either text is empty or parsing throws.
        /// </summary>
        public int Compare(object x, object y)
        {
            int returnVal;

            // Items are built from five-element arrays, so any col from 0 to 4 has a subitem to
            // read.
            string strA = ((ListViewItem)x).SubItems[col].Text;
            string strB = ((ListViewItem)y).SubItems[col].Text;

            // The Size column shows formatted text such as "1.5 MB", which cannot be ordered
            // numerically, so the raw EstimatedSize value stored in Tag is compared instead.
            if (col == 3)
            {
                // Size
                try
                {
                    // A non-empty Size text means EstimatedSize was present, so Tag is not null
                    // here; an empty text on either side sorts as a plain string, putting blanks
                    // first in ascending order.
                    if (strA.Length > 0 && strB.Length > 0)
                    {
                        // strA and strB are replaced by the Tag text, so a parse failure below
                        // falls back to comparing raw values as strings, where "1500" sorts before
                        // "200".
                        strA = ((ListViewItem)x).Tag.ToString();
                        strB = ((ListViewItem)y).Tag.ToString();

                        double a = double.Parse(strA);
                        double b = double.Parse(strB);

                        // Example: Tags 2048 and 512 give 1. Only a NaN value fails all three
                        // numeric tests and reaches the string fallback.
                        if (a == b)
                            returnVal = 0;
                        else if (a > b)
                            returnVal = 1;
                        else if (a < b)
                            returnVal = -1;
                        else
                            returnVal = String.Compare(strA, strB);
                    }
                    else
                        returnVal = String.Compare(strA, strB);
                }
                catch
                {
                    returnVal = String.Compare(strA, strB);
                }
            }
            else if (col == 2)
            {
                // Installed Date
                try
                {
                    // Date text comes from FormatDate, usually as dd-MMM-yyyy, and is parsed with
                    // the current culture; raw values that FormatDate could not convert fail here
                    // and are compared as strings.
                    if (strA.Length > 0 && strB.Length > 0)
                    {
                        DateTime dateA = DateTime.Parse(strA);
                        DateTime dateB = DateTime.Parse(strB);

                        returnVal = DateTime.Compare(dateA, dateB);
                    }
                    else
                        returnVal = String.Compare(strA, strB);
                }
                catch
                {
                    returnVal = String.Compare(strA, strB);
                }
            }
            else
                returnVal = String.Compare(strA, strB);
            // Descending order is produced by negating the ascending result, so the typed
            // comparisons need no second version.
            if (order == SortOrder.Descending)
                returnVal *= -1;
            return returnVal;
        }
    }

    public class ProgramList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Column last clicked for sorting; it starts at 0, so a first click on Name toggles the
        /// direction instead of switching column.
        /// </summary>
        private int sortColumn;

        private System.ComponentModel.IContainer components;
        private ListView lvPrograms;
        private ColumnHeader DisplayName;
        private ColumnHeader Publisher;
        private ColumnHeader InstallDate;
        private ColumnHeader EstimatedSize;
        private ColumnHeader DisplayVersion;
        private Panel pnlHeader;
        private Label lblMachineDetails;
        private Label lblProgramCount;
        private Button btnExport;
        private Button btnGetAll;
        private Button btnGetSpecific;
        private Label label1;

        /// <summary>
        /// Export stays disabled until a load or button click has filled the list.
        /// </summary>
        public ProgramList()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            btnExport.Enabled = false;
        }

        /// <summary>
        /// Machine details are loaded first because the export copies lblMachineDetails.Text; the
        /// initial sorter orders by Name, descending.
        /// </summary>
        private void ProgramList_Load(object sender, EventArgs e)
        {
            LoadMachineInfo();
            GetSpecificPrograms();
            // The count label also shows the caption of the button whose filter produced the list.
            lblProgramCount.Text = string.Format("Programs: {0} ({1})", lvPrograms.Items.Count.ToString(),btnGetSpecific.Text);
            btnExport.Enabled = lvPrograms.Items.Count > 0;
            lvPrograms.ListViewItemSorter = new
                                   ListViewItemComparer(0, SortOrder.Descending);
        }

        private void btnGetSpecific_Click(object sender, EventArgs e)
        {
            // Both fill methods only append, so the list is cleared first to avoid duplicate rows.
            lvPrograms.Items.Clear();
            GetSpecificPrograms();
            lblProgramCount.Text = string.Format("Programs: {0} ({1})", lvPrograms.Items.Count.ToString(),btnGetSpecific.Text);
            btnExport.Enabled = lvPrograms.Items.Count > 0;
        }

        private void btnGetAll_Click(object sender, EventArgs e)
        {
            // Same as the specific-programs handler, but without the name filter.
            lvPrograms.Items.Clear();
            GetAllPrograms();
            lblProgramCount.Text = string.Format("Programs: {0} ({1})", lvPrograms.Items.Count.ToString(), btnGetAll.Text);
            btnExport.Enabled = lvPrograms.Items.Count > 0;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportData();
        }

        /// <summary>
        /// Clicking the current sort column toggles the direction; clicking another column switches
        /// to it in ascending order.
        /// </summary>
        private void lvPrograms_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is 
            // being sorted.
            if (e.Column == sortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvPrograms.Sorting == SortOrder.Ascending)
                    lvPrograms.Sorting = SortOrder.Descending;
                else
                    lvPrograms.Sorting = SortOrder.Ascending;
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                sortColumn = e.Column;
                // lvPrograms.Sorting holds the direction between clicks and is passed to the new
                // comparer below.
                lvPrograms.Sorting = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            lvPrograms.ListViewItemSorter = new
            ListViewItemComparer(e.Column,lvPrograms.Sorting);
        }

        /// <summary>
        /// Fills the form and writes the file to a fixed location without showing a dialog or
        /// asking to open it; any exception is swallowed, so the caller gets no sign of failure.
        /// </summary>
        public void ExportSystemInfo()
        {
            try
            {
                this.LoadMachineInfo();
                this.GetSpecificPrograms();
                lblProgramCount.Text = string.Format("Programs: {0} ({1})", lvPrograms.Items.Count.ToString(), btnGetSpecific.Text);
                btnExport.Enabled = lvPrograms.Items.Count > 0;
                // The Database-Filter folder must already exist under the common folder, or
                // File.WriteAllText throws and the catch above hides it.
                string fileName = Utilities.glCommonFolderLocationString+"\\Database-Filter\\SelbeRel_SystemInfo.csv";
                ListViewToCSV(lvPrograms, fileName, false, false);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Asks the user where to save and exports only the columns that have a visible width; any
        /// error is shown in a message box titled with the form's caption.
        /// </summary>
        private void ExportData()
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.DefaultExt = ".csv";
                dlg.FileName = "SelbeRel_SystemInfo.csv";
                dlg.AddExtension = true;
                dlg.RestoreDirectory = true;
                dlg.Filter = "CSV Files|*.csv";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (dlg.FileName != null)
                    {
                        // includeHidden false drops zero-width columns; showOpenMsg true offers to
                        // open the written file.
                        ListViewToCSV(lvPrograms, dlg.FileName, false, true);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the multi-line machine summary shown at the top of the form, which is also copied
        /// into every export.
        /// </summary>
        private void LoadMachineInfo()
        {
            ComputerInfo ci = new ComputerInfo();
            // TotalPhysicalMemory is in bytes, so unit 0 is passed; 8589934592 bytes is divided by
            // 1024 three times to give "8 GB".
            string mem = FormatSize(ci.TotalPhysicalMemory, 0);

            string info = string.Format("OS Name:       {0}\nOS Fullname:  {1}\nOS Platform:   {2}\nOS Version:    {3}\nMemory:          {4}\nUI Culture:       {5}\n64BitOS:          {6}\n64BitProcess:  {7}",
                Environment.OSVersion,
                ci.OSFullName,
                ci.OSPlatform,
                ci.OSVersion,
                mem,
                ci.InstalledUICulture,
                Environment.Is64BitOperatingSystem?"Yes":"No",
                Environment.Is64BitProcess ? "Yes" : "No");


            lblMachineDetails.Text = info;
        }

        /// <summary>
        /// Divides by 1024 until the value is below 1024, moving one unit up each time, and shows
        /// at most one decimal. The default unit of 1 treats the input as kilobytes, as
        /// EstimatedSize values are; 1536 becomes 1.5 with unit 2, giving "1.5 MB".
        /// </summary>
        private string FormatSize(double size, int unit = 1)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };

            while (size >= 1024)
            {
                size /= 1024;
                unit++;
            }

            return string.Format("{0:0.#} {1}", size, units[unit]);
        }

        /// <summary>
        /// Converts either a slash-separated date, parsed with Utilities.culture, or an eight-digit
        /// yyyyMMdd value to dd-MMM-yyyy; "20190315" becomes 2019, 03, 15 and then "15-Mar-2019" in
        /// an English culture. Short, non-numeric or invalid input throws, and the catch returns
        /// the input unchanged.
        /// </summary>
        private string FormatDate(string dateValue)
        {
            string result = dateValue;
            try
            {
                if (dateValue.Contains("/"))
                {
                    result = Convert.ToDateTime(dateValue, Utilities.culture).ToString("dd-MMM-yyyy");
                }
                else
                {
                    var year = dateValue.Substring(0, 4);
                    var month = dateValue.Substring(4, 2);
                    var day = dateValue.Substring(6, 2);

                    var date = new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));

                    result = date.ToString("dd-MMM-yyyy");
                }
            }
            catch { }

            return result;
        }

        /// <summary>
        /// On a 64-bit OS the Wow6432Node key is read as well, so entries listed in both keys
        /// appear twice.
        /// </summary>
        private void GetSpecificPrograms()
        {
            GetSpecificPrograms(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall");
            if (Environment.Is64BitOperatingSystem)
            {
                GetSpecificPrograms(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall");
            }
        }

        /// <summary>
        /// The uninstall key must exist. OpenSubKey returns null for a missing key, and the loop
        /// that follows sits outside the per-entry try.
        /// </summary>
        private void GetSpecificPrograms(String uninstallKey)
        {
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(uninstallKey))
            {
                foreach (String skName in rk.GetSubKeyNames())
                {
                    using (RegistryKey sk = rk.OpenSubKey(skName))
                    {
                        // A failure on one entry, including a subkey that cannot be opened (sk is
                        // null), skips only that entry.
                        try
                        {
                            //the registry key may not contain a subkey
                            object val = sk.GetValue("DisplayName");
                            object publisher = sk.GetValue("Publisher");
                            object installDate = sk.GetValue("InstallDate");
                            object estimatedSize = sk.GetValue("EstimatedSize");
                            object displayVersion = sk.GetValue("DisplayVersion");

                            // Entries without a DisplayName, or with an empty one, are never
                            // listed.
                            if (null != val && !string.IsNullOrEmpty(val.ToString()))
                            {
                                // The name is lower-cased so the prefix test ignores case; a match
                                // on any single prefix keeps the entry.
                                string name = val.ToString().ToLower();
                                if (name.StartsWith("briroren-") || name.StartsWith("kvaser") || name.StartsWith("peak") || name.StartsWith("pl-") || name.StartsWith("omnidrive") || name.StartsWith("pc card")
                                    || name.StartsWith("microsoft visual c++") || name.StartsWith("microsoft office") || name.StartsWith("microsoft .net framework"))
                                {
                                    // One slot for each column; values that are missing stay null
                                    // and show as empty subitems.
                                    string[] values = new string[5];
                                    values[0] = val.ToString();

                                    if (null != publisher)
                                    {
                                        values[1] = publisher.ToString();
                                    }

                                    if (null != installDate)
                                    {
                                        values[2] = FormatDate(installDate.ToString());
                                    }

                                    if (null != estimatedSize)
                                    {
                                        double size = 0;
                                        // EstimatedSize is normally a number of kilobytes; if its
                                        // text is not numeric, the raw text is shown instead.
                                        if (double.TryParse(estimatedSize.ToString(), out size))
                                        {
                                            values[3] = FormatSize(size);
                                        }
                                        else
                                        {
                                            values[3] = estimatedSize.ToString();
                                        }
                                    }

                                    if (null != displayVersion)
                                    {
                                        values[4] = displayVersion.ToString();
                                    }

                                    ListViewItem li = new ListViewItem(values);
                                    // Tag keeps the unformatted size so the comparer can sort the
                                    // Size column numerically.
                                    li.Tag = estimatedSize;

                                    lvPrograms.Items.Add(li);
                                }
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the same two keys as GetSpecificPrograms but keeps every named entry.
        /// </summary>
        private void GetAllPrograms()
        {
            GetAllPrograms(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall");
            if (Environment.Is64BitOperatingSystem)
            {
                GetAllPrograms(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall");
            }
        }

        /// <summary>
        /// Same per-entry reading as the filtered overload, without the name-prefix test; the key
        /// must exist, and failures skip only the current entry.
        /// </summary>
        public void GetAllPrograms(string uninstallKey)
        {
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(uninstallKey))
            {
                foreach (String skName in rk.GetSubKeyNames())
                {
                    using (RegistryKey sk = rk.OpenSubKey(skName))
                    {
                        try
                        {
                            //the registry key may not contain a subkey
                            object val = sk.GetValue("DisplayName");
                            object publisher = sk.GetValue("Publisher");
                            object installDate = sk.GetValue("InstallDate");
                            object estimatedSize = sk.GetValue("EstimatedSize");
                            object displayVersion = sk.GetValue("DisplayVersion");

                            if (null != val && !string.IsNullOrEmpty(val.ToString()))
                            {
                                string[] values = new string[5];
                                values[0] = val.ToString();

                                if (null != publisher)
                                {
                                    values[1] = publisher.ToString();
                                }

                                if (null != installDate)
                                {
                                    values[2] = FormatDate(installDate.ToString());
                                }

                                if (null != estimatedSize)
                                {
                                    double size = 0;
                                    if (double.TryParse(estimatedSize.ToString(), out size))
                                    {
                                        values[3] = FormatSize(size);
                                    }
                                    else
                                    {
                                        values[3] = estimatedSize.ToString();
                                    }
                                }

                                if (null != displayVersion)
                                {
                                    values[4] = displayVersion.ToString();
                                }

                                ListViewItem li = new ListViewItem(values);
                                li.Tag = estimatedSize;

                                lvPrograms.Items.Add(li);
                            }
                        }
                        catch(Exception ex)
                        {

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a quoted header row, a blank line, the machine details as unquoted free text,
        /// another blank line, and then one quoted row for each item, so the file is not strictly
        /// CSV. Any existing file is overwritten.
        /// </summary>
        public void ListViewToCSV(ListView listView, string filePath, bool includeHidden, bool showOpenMsg)
        {
            //make header string
            StringBuilder result = new StringBuilder();

            // A column is written when includeHidden is set or its width is above zero; the same
            // test is used for data rows, so the values stay aligned under the headers.
            WriteCSVRow(result, listView.Columns.Count, i => includeHidden || listView.Columns[i].Width > 0, i => listView.Columns[i].Text);

            //export machine details

            result.Append(System.Environment.NewLine).Append(lblMachineDetails.Text).Append(System.Environment.NewLine).Append(System.Environment.NewLine);

            //export data rows
            foreach (ListViewItem listItem in listView.Items)
                WriteCSVRow(result, listView.Columns.Count, i => includeHidden || listView.Columns[i].Width > 0, i => listItem.SubItems[i].Text);

            System.IO.File.WriteAllText(filePath, result.ToString());
            // The message is shown only when the file exists and showOpenMsg is true; "&"
            // evaluates both sides.
            if (System.IO.File.Exists(filePath) & showOpenMsg)
            {
                if (MessageBox.Show(Renritia.Common.Resources.MessageResource.SystemInfoCollectedWantToOpen, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Opens the file with the program that Windows associates with its extension.
                    System.Diagnostics.Process.Start(filePath);
                }
            }
        }

        /// <summary>
        /// Writes one line of values, each wrapped in double quotes and separated by commas; a null
        /// value formats as "" so the row keeps its positions. An exception ends the row early, and
        /// the partial text already appended stays in result.
        /// </summary>
        void WriteCSVRow(StringBuilder result, int itemsCount, Func<int, bool> isColumnNeeded, Func<int, string> columnValue)
        {
            try
            {
                bool isFirst = true;
                for (int i = 0; i < itemsCount; i++)
                {
                    if (isColumnNeeded(i))
                    {
                        if (!isFirst)
                            result.Append(",");
                        isFirst = false;
                        result.Append(String.Format("\"{0}\"", columnValue(i)));
                    }
                }
                result.AppendLine();
            }
            catch { }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed designer components are released, and only when called from Dispose
            // rather than from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Column order here sets the indices used by ListViewItemComparer. lvPrograms is added
        /// before pnlHeader, so the Top-docked panel is laid out first and the Fill-docked list
        /// takes the space below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvPrograms = new System.Windows.Forms.ListView();
            this.DisplayName = new System.Windows.Forms.ColumnHeader();
            this.Publisher = new System.Windows.Forms.ColumnHeader();
            this.InstallDate = new System.Windows.Forms.ColumnHeader();
            this.EstimatedSize = new System.Windows.Forms.ColumnHeader();
            this.DisplayVersion = new System.Windows.Forms.ColumnHeader();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMachineDetails = new System.Windows.Forms.Label();
            this.lblProgramCount = new System.Windows.Forms.Label();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnGetAll = new System.Windows.Forms.Button();
            this.btnGetSpecific = new System.Windows.Forms.Button();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvPrograms
            // 
            this.lvPrograms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.DisplayName,
            this.Publisher,
            this.InstallDate,
            this.EstimatedSize,
            this.DisplayVersion});
            this.lvPrograms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvPrograms.FullRowSelect = true;
            this.lvPrograms.Location = new System.Drawing.Point(0, 142);
            this.lvPrograms.Name = "lvPrograms";
            this.lvPrograms.Size = new System.Drawing.Size(790, 359);
            this.lvPrograms.TabIndex = 20;
            this.lvPrograms.UseCompatibleStateImageBehavior = false;
            this.lvPrograms.View = System.Windows.Forms.View.Details;
            this.lvPrograms.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvPrograms_ColumnClick);
            // 
            // DisplayName
            // 
            this.DisplayName.Text = "Name";
            this.DisplayName.Width = 320;
            // 
            // Publisher
            // 
            this.Publisher.Text = "Publisher";
            this.Publisher.Width = 160;
            // 
            // InstallDate
            // 
            this.InstallDate.Text = "Installed On";
            this.InstallDate.Width = 95;
            // 
            // EstimatedSize
            // 
            this.EstimatedSize.Text = "Size";
            this.EstimatedSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.EstimatedSize.Width = 80;
            // 
            // DisplayVersion
            // 
            this.DisplayVersion.Text = "Version";
            this.DisplayVersion.Width = 95;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Controls.Add(this.lblMachineDetails);
            this.pnlHeader.Controls.Add(this.lblProgramCount);
            this.pnlHeader.Controls.Add(this.btnExport);
            this.pnlHeader.Controls.Add(this.btnGetAll);
            this.pnlHeader.Controls.Add(this.btnGetSpecific);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(790, 142);
            this.pnlHeader.TabIndex = 21;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(511, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(218, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Click below buttons to get Installed Programs";
            // 
            // lblMachineDetails
            // 
            this.lblMachineDetails.AutoSize = true;
            this.lblMachineDetails.Location = new System.Drawing.Point(14, 9);
            this.lblMachineDetails.Name = "lblMachineDetails";
            this.lblMachineDetails.Size = new System.Drawing.Size(51, 13);
            this.lblMachineDetails.TabIndex = 9;
            this.lblMachineDetails.Text = "Windows";
            // 
            // lblProgramCount
            // 
            this.lblProgramCount.AutoSize = true;
            this.lblProgramCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgramCount.Location = new System.Drawing.Point(14, 119);
            this.lblProgramCount.Name = "lblProgramCount";
            this.lblProgramCount.Size = new System.Drawing.Size(77, 17);
            this.lblProgramCount.TabIndex = 8;
            this.lblProgramCount.Text = "Programs :";
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(703, 41);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 47);
            this.btnExport.TabIndex = 7;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnGetAll
            // 
            this.btnGetAll.Location = new System.Drawing.Point(622, 41);
            this.btnGetAll.Name = "btnGetAll";
            this.btnGetAll.Size = new System.Drawing.Size(75, 47);
            this.btnGetAll.TabIndex = 6;
            this.btnGetAll.Text = "All Programs";
            this.btnGetAll.UseVisualStyleBackColor = true;
            this.btnGetAll.Click += new System.EventHandler(this.btnGetAll_Click);
            // 
            // btnGetSpecific
            // 
            this.btnGetSpecific.Location = new System.Drawing.Point(512, 41);
            this.btnGetSpecific.Name = "btnGetSpecific";
            this.btnGetSpecific.Size = new System.Drawing.Size(104, 47);
            this.btnGetSpecific.TabIndex = 5;
            this.btnGetSpecific.Text = "SelbeRel Specific Programs";
            this.btnGetSpecific.UseVisualStyleBackColor = true;
            this.btnGetSpecific.Click += new System.EventHandler(this.btnGetSpecific_Click);
            // 
            // ProgramList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(790, 501);
            this.Controls.Add(this.lvPrograms);
            this.Controls.Add(this.pnlHeader);
            this.Name = "ProgramList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "System Information";
            this.Load += new System.EventHandler(this.ProgramList_Load);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
