/*
 * Tests the shared library: ini settings through IniFileHandler, model sections through
 * SectionReader, PDF output checked with the poppler tools pdfinfo and pdftotext, audit logging in
 * a separate application domain, unit conversions of PropertyHandlers, and exception reports
 * written to and read back from files. Much of this code keeps its state in statics (Utilities,
 * Members), so the constructor points the common folder at a fresh temp folder and sets known
 * units, and Dispose sets the units back and deletes the folder. The "Common folder" collection
 * keeps these tests from running in parallel with the other classes that set the same statics. The
 * model file tests write into the program's own Database folder and put any existing Models.xml
 * back when they end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;
using Renritia.Common;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// The common part (004): the ini file, the model files, the PDF export, logging, and the
    /// unit conversions of the property handlers.
    /// </summary>
    [Collection("Common folder")]
    public class CommonTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a folder of its own.
        /// </summary>
        private readonly string folder;

        public CommonTests()
        {
            // The "N" format gives 32 hex digits without hyphens, so repeated or overlapping runs
            // never share a folder.
            folder = Path.Combine(Path.GetTempPath(), "CommonTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Read-back paths depend on this: after an ini read, Members.SWLocation is expected to
            // be this folder followed by "\BEX\".
            Utilities.glCommonFolderLocationString = folder;
            // The conversion tests switch these static units to Fahrenheit, bars or kPa; each test
            // starts from Celsius and psig.
            Members.TemperatureUnit = Enumerations.Temperature.CELSIUS;
            Members.PressureUnit = Enumerations.Pressure.PSIG;
        }

        public void Dispose()
        {
            // Set back here as well, so a test that changed the units leaves nothing behind for
            // the next class in the collection.
            Members.TemperatureUnit = Enumerations.Temperature.CELSIUS;
            Members.PressureUnit = Enumerations.Pressure.PSIG;
            Directory.Delete(folder, true);
        }

        #region Ini file

        /// <summary>
        /// Reads the file through a fresh IniFile, as the program does at start; besides the out
        /// values, the read also sets statics such as Members.ConnectionType, Members.SWLocation
        /// and Utilities.gliCANDelay. Pressure and date are dropped, and the instance is returned
        /// so callers can count or inspect it.
        /// </summary>
        private IniFile ReadBack(string path, out Enumerations.Temperature temperature, out string port, out string[] recentFiles)
        {
            IniFile iniFile = new IniFile(path);
            Enumerations.Pressure pressure;
            Enumerations.Date date;
            IniFileHandler.ReadFromIniFile(iniFile, out temperature, out pressure, out date, out port, out recentFiles);
            return iniFile;
        }

        [Fact]
        public void IniFileCreatedByHandlerReadsBackItsDefaults()
        {
            string path = Path.Combine(folder, "SelbeRel.ini");
            // CreateIniFile writes the default file to disk; the [USER] check below proves the
            // text was saved and not only held in memory.
            IniFileHandler.CreateIniFile(new IniFile(path));

            Assert.Contains("[USER]", File.ReadAllText(path));
            Enumerations.Temperature temperature;
            string port;
            string[] recentFiles;
            IniFile iniFile = ReadBack(path, out temperature, out port, out recentFiles);

            Assert.Equal(6, iniFile.Count);
            // A created file holds Fahrenheit even though the constructor set Celsius, so this
            // value comes from the file.
            Assert.Equal(Enumerations.Temperature.FAHRENHEIT, temperature);
            Assert.Equal("COM1", port);
            // Three recent-file slots, all empty in a new file.
            Assert.Equal(new[] { "", "", "" }, recentFiles);
            Assert.Equal(folder + "\\BEX\\", Members.SWLocation);
            // 1500 is the CAN delay used when the ENGINEERING section has no DELAY key.
            Assert.Equal(1500, Utilities.gliCANDelay);
        }

        [Fact]
        public void IniFileSavedSettingsComeBackOnTheNextRead()
        {
            string path = Path.Combine(folder, "SelbeRel.ini");
            IniFile iniFile = new IniFile(path);
            IniFileHandler.CreateIniFile(iniFile);
            Members.TemperatureUnit = Enumerations.Temperature.CELSIUS;
            Members.PortID = "COM7";
            Members.ConnectionType = Enumerations.ConnectionType.Serial;
            // Only two recent files are saved; the read pads the list back to three slots with "".
            // The two dock-state strings come back as the reports pane being auto-hidden and the
            // quick links pane not.
            IniFileHandler.SaveIniFile(iniFile, true, new[] { "a.set", "b.set" }, "AutoHide", "DockableInsideHost");

            // Set to USB after saving, so that Serial after the read can only have come from the
            // file.
            Members.ConnectionType = Enumerations.ConnectionType.USB;
            Enumerations.Temperature temperature;
            string port;
            string[] recentFiles;
            ReadBack(path, out temperature, out port, out recentFiles);

            Assert.Equal(Enumerations.Temperature.CELSIUS, temperature);
            Assert.Equal("COM7", port);
            Assert.Equal(new[] { "a.set", "b.set", "" }, recentFiles);
            Assert.Equal(Enumerations.ConnectionType.Serial, Members.ConnectionType);
            Assert.True(Utilities.glbReportsAutohidden);
            Assert.False(Utilities.glbQuicklinkAutohidden);
        }

        [Fact]
        public void IniFileCreatedByHandlerStartsOnTheSerialConnection()
        {
            string path = Path.Combine(folder, "SelbeRel.ini");
            IniFileHandler.CreateIniFile(new IniFile(path));
            // USB before the read; the created file's Serial must replace it.
            Members.ConnectionType = Enumerations.ConnectionType.USB;

            Enumerations.Temperature temperature;
            string port;
            string[] recentFiles;
            ReadBack(path, out temperature, out port, out recentFiles);

            Assert.Equal(Enumerations.ConnectionType.Serial, Members.ConnectionType);
        }

        [Fact]
        public void IniFileEngineeringKeysSetDelayAndConnectionAudit()
        {
            string path = Path.Combine(folder, "SelbeRel.ini");
            IniFile iniFile = new IniFile(path);
            IniFileHandler.CreateIniFile(iniFile);
            // LOG=9 turns connection auditing on while general auditing stays off, and DELAY=250
            // replaces the 1500 default; both flags are cleared first so that the read itself has
            // to set them.
            iniFile["ENGINEERING"]["LOG"] = "9";
            iniFile["ENGINEERING"].Add("DELAY=250");
            iniFile.Save();
            Utilities.blnIsConnectionAuditEnabled = false;
            Utilities.blnIsAuditEnabled = false;

            Enumerations.Temperature temperature;
            string port;
            string[] recentFiles;
            ReadBack(path, out temperature, out port, out recentFiles);

            Assert.Equal(250, Utilities.gliCANDelay);
            Assert.True(Utilities.blnIsConnectionAuditEnabled);
            Assert.False(Utilities.blnIsAuditEnabled);
            // The flag is static; it is cleared so later tests do not start with connection
            // auditing on.
            Utilities.blnIsConnectionAuditEnabled = false;
        }

        [Fact]
        public void IniFileReadFailsOnHandEditedNumbersAndCreateNeedsAnEmptyInstance()
        {
            string path = Path.Combine(folder, "SelbeRel.ini");
            IniFile iniFile = new IniFile(path);
            IniFileHandler.CreateIniFile(iniFile);
            // A second create on an instance that already holds the created content throws
            // ArgumentException, so creation needs an empty instance.
            Assert.Throws<ArgumentException>(() => IniFileHandler.CreateIniFile(iniFile));

            // A value that is not a number makes the whole read throw FormatException instead of
            // falling back to a default.
            iniFile["ENGINEERING"]["DisplaySeconds"] = "ten";
            iniFile.Save();
            Enumerations.Temperature temperature;
            string port;
            string[] recentFiles;
            Assert.Throws<FormatException>(() => ReadBack(path, out temperature, out port, out recentFiles));
        }

        [Fact]
        public void IniFileMissingGivesDefaultsAndNullInstanceThrows()
        {
            Enumerations.Temperature temperature;
            string port;
            string[] recentFiles;
            // Without a file the instance stays empty and the defaults differ from those of a
            // created file: Celsius and port "1" instead of Fahrenheit and "COM1".
            IniFile iniFile = ReadBack(Path.Combine(folder, "none.ini"), out temperature, out port, out recentFiles);

            Assert.Empty(iniFile);
            Assert.Equal(Enumerations.Temperature.CELSIUS, temperature);
            Assert.Equal("1", port);
            Enumerations.Pressure pressure;
            Enumerations.Date date;
            // A null instance is not checked up front; the read fails with NullReferenceException.
            Assert.Throws<NullReferenceException>(() => IniFileHandler.ReadFromIniFile(null, out temperature, out pressure, out date, out port, out recentFiles));
        }

        #endregion

        #region Model files

        /// <summary>
        /// Writes Database\{model}.xml and Database\Models.xml where the program reads them.
        /// </summary>
        private static string WriteModelFiles(string model)
        {
            // Application.StartupPath is the folder the program reads Database\Models.xml from, so
            // the files go there and not into the test folder.
            string database = Path.Combine(Application.StartupPath, "Database");
            Directory.CreateDirectory(database);
            if (File.Exists(Path.Combine(database, "Models.xml")))
            {
                // An existing Models.xml is copied aside (overwriting any older copy) so that
                // DeleteModelFiles can restore it.
                File.Copy(Path.Combine(database, "Models.xml"), Path.Combine(database, "Models.xml.shipped"), true);
            }
            // The family lists the model and a second model, named the same plus "X", whose
            // BaseModel attribute points at the first; only the first gets a file of its own.
            File.WriteAllText(Path.Combine(database, "Models.xml"),
                "<Master><Models><ModelFamily Name=\"TEST\">" +
                "<UnitModelNo Name=\"" + model + "\" />" +
                "<UnitModelNo Name=\"" + model + "X\" BaseModel=\"" + model + "\" />" +
                "</ModelFamily></Models></Master>");
            // The Functional section holds an integer element with range 2 to 12 and an
            // enumeration element with keys 0 and 1; Maintenance is empty and Configuration is
            // absent.
            File.WriteAllText(Path.Combine(database, model + ".xml"),
                "<Parameters><Section Name=\"Functional\">" +
                "<Element><Name>DefrostTimer</Name><Text>Defrost timer</Text><Type>Integer</Type><Unit>h</Unit>" +
                "<MinValue>2</MinValue><MaxValue>12</MaxValue><Value>4</Value><Visible>true</Visible></Element>" +
                "<Element><Name>HighSpeedPulldown</Name><Text>High speed pulldown</Text><Type>Enumeration</Type><Value>0</Value>" +
                "<Enumeration Key=\"0\" Value=\"Off\" /><Enumeration Key=\"1\" Value=\"On\" /></Element>" +
                "</Section><Section Name=\"Maintenance\" /></Parameters>");
            return database;
        }

        /// <summary>
        /// Leaves the program folder as it was: the shipped Models.xml comes back.
        /// </summary>
        private static void DeleteModelFiles(string database, string model)
        {
            File.Delete(Path.Combine(database, model + ".xml"));
            File.Delete(Path.Combine(database, "Models.xml"));
            if (File.Exists(Path.Combine(database, "Models.xml.shipped")))
            {
                // Move puts the copy made by WriteModelFiles back under its own name.
                File.Move(Path.Combine(database, "Models.xml.shipped"), Path.Combine(database, "Models.xml"));
            }
            if (Directory.GetFileSystemEntries(database).Length == 0)
            {
                // Removes the Database folder only when WriteModelFiles created it and it is now
                // empty again.
                Directory.Delete(database);
            }
        }

        [Fact]
        public void SectionReaderReadsASectionOfTheModelFile()
        {
            // Eight hex digits after "TST" keep the name from matching any model shipped in
            // Models.xml.
            string model = "TST" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string database = WriteModelFiles(model);
            try
            {
                Section section = SectionReader.GetSection(Enumerations.SectionName.Functional, model, true);

                Assert.Equal("Functional", section.Name);
                ISectionElement[] elements = section.GetSectionElements();
                // Both elements of the section are read, in file order.
                Assert.Equal(2, elements.Length);
                Assert.Equal("DefrostTimer", elements[0].Name);
                Assert.Equal("12", elements[0].MaxValue);
                Assert.Equal(2, elements[1].GetEnumerations().Length);
                // Index 1 is the enumeration with Key 1, whose text is "On".
                Assert.Equal("On", elements[1].GetEnumerations()[1].Value);
            }
            finally
            {
                DeleteModelFiles(database, model);
            }
        }

        [Fact]
        public void SectionReaderReadsTheBaseModelFileAndRejectsAnEmptyName()
        {
            string model = "TST" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string database = WriteModelFiles(model);
            try
            {
                // The "X" model has no file; its elements come from the base model's file named in
                // Models.xml.
                Section section = SectionReader.GetSection(Enumerations.SectionName.Functional, model + "X", true);

                Assert.Equal("DefrostTimer", section.GetSectionElements()[0].Name);
                // A section missing from the model file gives null, not an exception.
                Assert.Null(SectionReader.GetSection(Enumerations.SectionName.Configuration, model, true));
                // An empty model name is not checked and ends in NullReferenceException.
                Assert.Throws<NullReferenceException>(() => SectionReader.GetSection(Enumerations.SectionName.Functional, "", true));
            }
            finally
            {
                DeleteModelFiles(database, model);
            }
        }

        #endregion

        #region PDF export

        /// <summary>
        /// Runs a command-line tool and returns what it printed, failing the test on a nonzero exit
        /// code or on any text written to standard error.
        /// </summary>
        internal static string Run(string program, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                // A broken file makes poppler report syntax errors and rebuild the xref table.
                string errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                // Poppler tools exit with 0 even on warnings, so the empty stderr check below also
                // catches broken files.
                Assert.Equal(0, process.ExitCode);
                Assert.Equal("", errors);
                return output;
            }
        }

        [Fact]
        public void PdfExportWritesAPdfHoldingTheText()
        {
            string path = Path.Combine(folder, "report.pdf");
            // The second argument is the number of lines per page: with 10, fifteen lines give two
            // pages in the test below.
            PDFExport pdf = new PDFExport(path, 40, 10, 12);
            pdf.WriteLineToPDF("Unit report");
            pdf.WriteLineToPDF("Serial number: SN0012345678");
            pdf.WriteLineToPDF("12:30:15 Defrost (manual)");
            pdf.EndPDFFile();

            // pdfinfo prints a "Pages:" line; a count of 1 shows that three lines fit on a page of
            // 40.
            Assert.Matches(@"Pages:\s+1\n", Run("pdfinfo", "\"" + path + "\""));
            // "-layout" keeps the lines as placed on the page, and "-" sends the text to standard
            // output so Run can return it.
            string text = Run("pdftotext", "-layout \"" + path + "\" -");
            Assert.Contains("Unit report", text);
            Assert.Contains("SN0012345678", text);
            Assert.Contains("12:30:15 Defrost (manual)", text);
            // Each page carries a footer with its number, written in the form "Page : n".
            Assert.Contains("Page : 1", text);
        }

        [Fact]
        public void PdfExportStartsANewNumberedPageAfterLinesPerPage()
        {
            string path = Path.Combine(folder, "long.pdf");
            PDFExport pdf = new PDFExport(path, 10, 10, 12);
            for (int i = 0; i < 15; i++)
            {
                pdf.WriteLineToPDF("Line " + i);
            }
            pdf.EndPDFFile();

            Assert.Matches(@"Pages:\s+2\n", Run("pdfinfo", "\"" + path + "\""));
            string text = Run("pdftotext", "-layout \"" + path + "\" -");
            Assert.Contains("Page : 2", text);
            Assert.Contains("Line 14", text);
        }

        [Fact]
        public void PdfExportEndsAPageOneLineOverLongAndKeepsWholeTimes()
        {
            string path = Path.Combine(folder, "full.pdf");
            PDFExport pdf = new PDFExport(path, 10, 10, 12);
            // The colons in this time must come through whole in the extracted text, not split or
            // dropped.
            pdf.WriteLineToPDF("Defrost end: 12:30:15");
            for (int i = 1; i < 11; i++)
            {
                pdf.WriteLineToPDF("Line " + i);
            }

            // The last page holds one line more than LinesPerPage; ending it must not hang.
            Assert.True(System.Threading.Tasks.Task.Run(() => pdf.EndPDFFile()).Wait(TimeSpan.FromSeconds(30)));
            // The check runs on a Task with a 30 second wait, so a hang fails the assertion
            // instead of stopping the whole run.
            string text = Run("pdftotext", "-layout \"" + path + "\" -");
            Assert.Contains("12:30:15", text);
            Assert.Contains("Line 10", text);
        }

        #endregion

        #region Logging

        /// <summary>
        /// A listener that keeps what it receives, in the application domain it lives in.
        /// </summary>
        public class RecordingListener : CustomTraceListener
        {
            /// <summary>
            /// Static fields exist once per application domain, so this list fills only in the
            /// domain whose code does the logging, and the probe has to return it from there.
            /// </summary>
            public static readonly List<string> Received = new List<string>();

            public override void Write(LogEntry entry)
            {
                // Each entry is recorded as categories, title and message joined by colons; an
                // audit entry with id 7 shows up as "Audit:7:User added", so the id lands in the
                // title.
                Received.Add(string.Join(",", entry.Categories) + ":" + entry.Title + ":" + entry.Message);
            }
        }

        /// <summary>
        /// Writes through the program's audit handler in a domain of its own, whose config file
        /// the test writes.
        /// </summary>
        public class LoggingProbe : MarshalByRefObject
        {
            public string[] AuditAndLogError()
            {
                // Only the Audit category has a source with the recorder; the two errors below go
                // to the default General category, which has none, so they are not recorded.
                AuditHandler.AuditLog("User added", 7);
                AuditHandler.LogError("Port closed");
                AuditHandler.LogError("");
                // The array is serialized back across the domain boundary to the caller.
                return RecordingListener.Received.ToArray();
            }
        }

        [Fact]
        public void LoggerWriteReachesTheListenerNamedForTheEntrysCategoryOnly()
        {
            string config = Path.Combine(folder, "logging.config");
            // The config registers Enterprise Library logging, sets General as the default
            // category, declares one listener of the RecordingListener type and routes only the
            // Audit category to it.
            File.WriteAllText(config,
                "<configuration><configSections>" +
                "<section name=\"loggingConfiguration\" type=\"Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.LoggingSettings, Microsoft.Practices.EnterpriseLibrary.Logging\" />" +
                "</configSections><loggingConfiguration defaultCategory=\"General\">" +
                "<listeners><add name=\"Recorder\" type=\"" + typeof(RecordingListener).AssemblyQualifiedName + "\" /></listeners>" +
                "<categorySources><add name=\"Audit\"><listeners><add name=\"Recorder\" /></listeners></add></categorySources>" +
                "</loggingConfiguration></configuration>");
            AppDomainSetup setup = new AppDomainSetup();
            // The new domain loads the test assembly and its dependencies from the test output
            // folder and takes its configuration from the file written above.
            setup.ApplicationBase = Path.GetDirectoryName(typeof(CommonTests).Assembly.Location);
            setup.ConfigurationFile = config;
            AppDomain domain = AppDomain.CreateDomain("logging", null, setup);
            try
            {
                // LoggingProbe derives from MarshalByRefObject, so this returns a proxy and the
                // calls run inside the new domain, where the written config is in force.
                LoggingProbe probe = (LoggingProbe)domain.CreateInstanceAndUnwrap(typeof(LoggingProbe).Assembly.FullName, typeof(LoggingProbe).FullName);

                Assert.Equal(new[] { "Audit:7:User added" }, probe.AuditAndLogError());
            }
            finally
            {
                // Unloading in finally frees the domain and its logging setup even when the
                // assertion fails.
                AppDomain.Unload(domain);
            }
        }

        #endregion

        #region Property handler conversions

        [Fact]
        public void TemperatureConversionScalesDifferencesAndShiftsAbsoluteValues()
        {
            PropertyHandlers handlers = new PropertyHandlers();
            SectionElement element = new SectionElement();
            string value = "10";

            // Celsius leaves 10 as 10 and sets the unit to "°C".
            Assert.Equal(10f, handlers.ConvertTemperatureValue(element, ref value, true));
            Assert.Equal("°C", element.Unit);

            Members.TemperatureUnit = Enumerations.Temperature.FAHRENHEIT;
            value = "10";
            // An absolute value in Fahrenheit: 10 × 9/5 + 32 = 50.
            Assert.Equal(50f, handlers.ConvertTemperatureValue(element, ref value, true));
            Assert.Equal("°F", element.Unit);
            value = "10";
            // With false the value is a difference, so only the scale applies: 10 × 9/5 = 18, with
            // no offset of 32.
            Assert.Equal(18f, handlers.ConvertTemperatureValue(element, ref value, false));
            value = "";
            // An empty value converts to 0 rather than throwing.
            Assert.Equal(0f, handlers.ConvertTemperatureValue(element, ref value, true));
        }

        [Fact]
        public void SuctionPressureConvertsPsigToTheSelectedUnit()
        {
            PropertyHandlers handlers = new PropertyHandlers();
            SectionElement element = new SectionElement();

            Assert.Equal(100f, handlers.ConvertSuctionPressure(element, "100"));
            Assert.Equal("psig", element.Unit);
            Members.PressureUnit = Enumerations.Pressure.BARS;
            // 100 psig × 0.06895 = 6.895 bars, compared to three decimal places.
            Assert.Equal(6.895f, handlers.ConvertSuctionPressure(element, "100"), 3);
            Assert.Equal("bars", element.Unit);
            Members.PressureUnit = Enumerations.Pressure.KPa;
            // 100 psig × 6.894757 = 689.4757 kPa, compared to two decimal places.
            Assert.Equal(689.4757f, handlers.ConvertSuctionPressure(element, "100"), 2);
            Assert.Equal("kPa", element.Unit);
            // Unlike the temperature conversion, an empty pressure throws FormatException.
            Assert.Throws<FormatException>(() => handlers.ConvertSuctionPressure(element, ""));
        }

        [Fact]
        public void HalfIncrementsSnapAtFixedCutPoints()
        {
            PropertyHandlers handlers = new PropertyHandlers();
            SectionElement element = new SectionElement();
            element.Increment = 0.5f;

            // With a 0.5 increment the fraction snaps to a fixed point: 12.2 goes down to 12.0,
            // 12.6 to 12.5 and 12.85 up to 13.0.
            Assert.Equal(12.0f, handlers.RoundUpToIncrement(element, 12.2f));
            Assert.Equal(12.5f, handlers.RoundUpToIncrement(element, 12.6f));
            Assert.Equal(13.0f, handlers.RoundUpToIncrement(element, 12.85f));
        }

        /// <summary>
        /// A grid row of the element, as the setup screens build them: the grid's name prefixes the
        /// value column's name.
        /// </summary>
        private static Context TimerContext(SectionElement element, string cellText)
        {
            // The handlers find a row's value cell by the grid's name followed by "Value", so the
            // columns must be named "dgvFunctionalValue" and so on; the returned context carries
            // the element and its row.
            DataGridView grid = new DataGridView();
            grid.Name = "dgvFunctional";
            grid.Columns.Add("dgvFunctionalElement", "Element");
            grid.Columns.Add("dgvFunctionalValue", "Value");
            grid.Rows.Add(element.Name, cellText);
            Context context = new Context();
            context.Element = element;
            context.Control = grid.Rows[0];
            return context;
        }

        [Fact]
        public void CityPiekTimerShowsSecondsAsHoursAndSavesHoursAsSeconds()
        {
            PropertyHandlers handlers = new PropertyHandlers();
            SectionElement element = new SectionElement();
            element.Name = "CityPiekStart";
            element.Unit = "h";
            element.Value = "19800";

            // Show reads the element, not the cell: 19800 seconds is 5 hours 30 minutes, written
            // as "05:30".
            handlers.OnCiekPiekTimerShow(TimerContext(element, ""));
            Assert.Equal("05:30", element.Value);

            // Save reads the cell text: ":30 h" is 30 minutes, so 1800 seconds.
            handlers.OnCiekPiekTimerSave(TimerContext(element, ":30 h"));
            Assert.Equal("1800", element.Value);
            // "5 h" with no minutes gives 5 × 3600 = 18000 seconds.
            handlers.OnCiekPiekTimerSave(TimerContext(element, "5 h"));
            Assert.Equal("18000", element.Value);
        }

        [Fact]
        public void KPaPressureAndFahrenheitProbeOffsetUseTheirOwnFactors()
        {
            PropertyHandlers handlers = new PropertyHandlers();
            Members.PressureUnit = Enumerations.Pressure.KPa;
            SectionElement pressure = new SectionElement();
            pressure.Name = "DischargePressure";
            pressure.Value = "10";
            Context pressureContext = new Context();
            pressureContext.Element = pressure;

            // 10 psig × 6.894757 = 68.94757 kPa, kept to one decimal as "68.9"; this handler uses
            // only the element, so the context has no row.
            handlers.ConvertPressureForOneDigitAfterDecimal(pressureContext);
            Assert.Equal("68.9", pressure.Value);

            Members.TemperatureUnit = Enumerations.Temperature.FAHRENHEIT;
            SectionElement offset = new SectionElement();
            offset.Name = "RATCalibrationOffset";
            offset.Increment = 0.1f;
            offset.Value = "2";
            Context offsetContext = TimerContext(offset, "");

            // A calibration offset is a difference: 2 °C × 1.8 = 3.6 with no +32, written into the
            // value cell together with its unit.
            handlers.ConvertProbeCalibrationOffset(offsetContext);
            Assert.Equal("3.6 °F", ((DataGridViewRow)offsetContext.Control).Cells["dgvFunctionalValue"].Value);
        }

        [Fact]
        public void RangeLimitsWithAHalfDegreeStepKeepTheEnteredValues()
        {
            SectionElement element = new SectionElement();
            element.Name = "Range1MinimumTemp";
            element.Unit = "°C";
            element.Increment = 0.5f;
            element.MinValue = "-30";
            element.MaxValue = "30";
            // ElementMap names the minimum and the maximum element, which the handler looks up by
            // these names in the two mappers below.
            element.ElementMap = "Range1MinimumTemp,Range1MaximumTemp";
            Context context = TimerContext(element, "2.5 °C");
            DataGridViewRow minRow = (DataGridViewRow)context.Control;
            minRow.DataGridView.Rows.Add("Range1MaximumTemp", "8.5 °C");
            DataGridViewRow maxRow = minRow.DataGridView.Rows[1];
            context.ElementMapper["Range1MinimumTemp"] = element;
            context.ElementMapper["Range1MaximumTemp"] = element;
            context.ControlMapper["Range1MinimumTemp"] = minRow;
            context.ControlMapper["Range1MaximumTemp"] = maxRow;

            // 2.5 is below 8.5 and both lie within -30 to 30, so the cells keep their text and no
            // error is set.
            new PropertyHandlers().Range1MinMaxValueChange(context);

            Assert.Equal("2.5 °C", minRow.Cells["dgvFunctionalValue"].Value);
            Assert.Equal("8.5 °C", maxRow.Cells["dgvFunctionalValue"].Value);
            Assert.Equal("", minRow.Cells["dgvFunctionalValue"].ErrorText);
        }

        /// <summary>
        /// A count whose controlling element selects a label that starts with "Cycles" is shown as
        /// the count, not divided into days.
        /// </summary>
        [Fact]
        public void MinutesToDaysLeavesACountOfCyclesAsItIs()
        {
            SectionElement count = new SectionElement();
            count.Name = "DefrostCount";
            count.Value = "2880";
            SectionElement mode = new SectionElement();
            mode.ElementMap = "DefrostCount";
            mode.Value = "1";
            // The mode's value 1 selects the enumeration text "Cycles".
            mode.Enumeration = new[] { new SectionElementEnumeration { Key = 0, Value = "Days" }, new SectionElementEnumeration { Key = 1, Value = "Cycles" } };
            Context context = TimerContext(count, "");
            context.ElementMapper["DefrostMode"] = mode;

            // In days, 2880 minutes would be 2880 / 1440 = 2; because the mode reads "Cycles", the
            // count is shown unchanged.
            new PropertyHandlers().ConvertMinToDays(context);

            Assert.Equal("2880", ((DataGridViewRow)context.Control).Cells["dgvFunctionalValue"].Value);
        }

        #endregion

        #region Report exceptions

        [Fact]
        public void ReportFileRefusesAFileHoldingAnotherObject()
        {
            string path = Path.Combine(folder, "users.bin");
            using (FileStream stream = File.Create(path))
            {
                // A file holding a serialized List<string> and not a report.
                new BinaryFormatter().Serialize(stream, new List<string> { "sysadmin" });
            }
            ZenithApplicationException read = null;
            // The wrong object type gives SerializationException, and the ref argument is left
            // null.
            Assert.Throws<SerializationException>(() => new ZenithApplicationException().DeSerializeFromFile(path, ref read));
            Assert.Null(read);
        }

        [Fact]
        public void ReportOfAnExceptionThrownInAConstructorReadsBack()
        {
            Exception cause = null;
            try
            {
                // Opening a missing file makes the FileStream constructor throw, and the caught
                // exception becomes the report's cause.
                new FileStream(Path.Combine(folder, "unit.dcx"), FileMode.Open);
            }
            catch (FileNotFoundException e)
            {
                cause = e;
            }
            ZenithApplicationException report = new ZenithApplicationException(cause, "Open failed", null, "now", "misc");
            string path = Path.Combine(folder, "report.bin");
            report.SerializeToFile(path, false);
            ZenithApplicationException read = null;
            report.DeSerializeFromFile(path, ref read);
            // After a save and a read the message and the cause's exact type come back.
            Assert.Equal("Open failed", read.Message);
            Assert.IsType<FileNotFoundException>(read.Exception);
        }

        [Fact]
        public void ReportSavesItsScreenshotWhenItHoldsNoFile()
        {
            ZenithApplicationException report = new ZenithApplicationException(new IOException("Port busy"), "Open failed", null, "now", "misc");
            string path = Path.Combine(folder, "shot.jpeg");
            report.SaveScreenShotStreamToFile(path);
            // The saved bytes match the file named by ScreenShotFileName, byte for byte.
            Assert.Equal(File.ReadAllBytes(report.ScreenShotFileName), File.ReadAllBytes(path));
        }

        [Fact]
        public void InvalidModelReportReadsBackFromItsOwnFile()
        {
            BRIRORENViewInvalidModelException report = new BRIRORENViewInvalidModelException("NDL99X");
            string path = Path.Combine(folder, "model.bin");
            report.SerializeToFile(path, false);
            BRIRORENViewInvalidModelException read = null;
            report.DeSerializeFromFile(path, ref read);
            // The model name is kept through the report's own save and read.
            Assert.Equal("NDL99X", read.ModelName);
        }

        #endregion
    }
}
