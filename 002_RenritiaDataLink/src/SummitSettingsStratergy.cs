namespace Renritia.DataLink
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using Renritia.Common;
    using static Renritia.Common.Enumerations;

    /// <summary>
    /// Class defines the various implementation for the Summit143P programming parameters.  
    /// </summary>
    public class SummitSettingsStratergy : SettingsStrategy
    {
        #region Fields
        private System.Configuration.ProviderSettings provider;
        private DL_DATACORDER_HEADER dataCorderHeader;
        private Dictionary<string, Hashtable> intellisetDictionary;
        private SummmitSettingsFile settingsFile;
        private int progress;
        #endregion

        #region Properties
        /// <summary>
        /// Gets IntellisetDictionary container.
        /// </summary>
        public override Dictionary<string, Hashtable> IntellisetDictionary
        {
            get
            {
                return this.intellisetDictionary;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the SummitSettingsStratergy class.
        /// </summary>
        /// <param name="settings">Represent ProviderSetting object.</param>
        public SummitSettingsStratergy(System.Configuration.ProviderSettings settings)
        {
            this.provider = settings;
        }
        #endregion

        #region Events
        /// <summary>
        /// The event is called when the application writes into or reads from an IPCCard.
        /// </summary>
        public override event SettingEventHandler OnProcessProgress;

        /// <summary>
        /// The event is called when the application starts writing into or reading from an IPCCard.
        /// </summary>
        public override event SettingEventHandler OnInitProcess;

        /// <summary>
        /// The event is called when the application finishes writing into or reading from an IPCCard.
        /// </summary>
        public override event SettingEventHandler OnCompleteProcess;
        #endregion

        #region Methods
        /// <summary>
        /// Populates the Micro with all the configuration setting data.
        /// </summary>
        /// <param name="controllerName">Represents controller name.</param>
        /// <param name="fileBuffer">Represents data stream from file to be loaded into memory.</param>
        public override void LoadAllSectionInformation(string controllerName, byte[] fileBuffer)
        {
            // Loading runs in a fixed order. The file is parsed first, so settingsFile exists
            // before its chunk count is read. The sections are built next, and only then filled
            // from the parsed file.
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.LoadAllSectionInformation");
            this.ReadSettingsFile(fileBuffer, controllerName);
            // The chunk count becomes the progress total reported by OnInitProcess, and it also
            // resets the progress counter to zero.
            int count = this.settingsFile.intellisetSegment.GetChunkPairCount();
            this.HandleInitProcess(count, "Load Sections");
            // This always loads into a single intelliset under the fixed name "STANDARD
            // INTELLISET"; FillAllIntellisets looks it up by that same key.
            this.LoadAllIntellisets(controllerName, "STANDARD INTELLISET");
            this.FillAllIntellisets("STANDARD INTELLISET");
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.LoadAllSectionInformation");
            this.HandleCompleteProcess();
        }

        /// <summary>
        /// Populates the Micro with the Default data
        /// </summary>
        /// <param name="controllerName">Represents controller name.</param>
        public override void LoadDefaultData(string controllerName)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.LoadDefaultData");

            Hashtable section = new Hashtable();
            foreach (Renritia.Common.Enumerations.SettingSection settingSection in Enum.GetValues(typeof(Renritia.Common.Enumerations.SettingSection)))
            {
                // Each SettingSection value must have a SectionName with the same name, ignoring
                // case, or Enum.Parse throws ArgumentException.
                SectionName sectionName = (SectionName)Enum.Parse(typeof(SectionName), settingSection.ToString(), true);
                ISection setSection = SectionReader.GetSection(sectionName, controllerName, true);
                // Unlike LoadAllIntellisets, this adds the section even when GetSection returns
                // null, so some entries in the table may be null.
                section.Add(sectionName, setSection);
            }

            // Any existing dictionary is replaced, so earlier intellisets are discarded.
            this.intellisetDictionary = new Dictionary<string, Hashtable>();
            this.IntellisetDictionary.Add("STANDARD INTELLISET", section);
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.LoadDefaultData");
        }

        /// <summary>
        /// Adds a new intelliset for RangeProtect.
        /// </summary>
        /// <param name="intelliset">Represents intellisetname.</param>
        /// <returns>Returns boolean true, if it successfully adds; otherwise false.</returns>
        public override bool AddRangeProtectIntelliset(string intelliset)
        {
            return false;
        }

        /// <summary>
        /// Gets all intelliset Data.
        /// </summary>
        /// <returns>Returns an object representing all intellisets.</returns>
        public override IntelisetData GetIntelisetData()
        {
            return null;
        }

        /// <summary>
        /// Gets a string array populated with the name of all sensor's that participate in RangeProtect.
        /// </summary>
        /// <returns>Represents the name of all sensor's that participate in RangeProtect.</returns>
        public override string[] GetRangeProtectParams()
        {
            return null;
        }

        /// <summary>
        /// Writes all the data into the file from the object currently held in memory.
        /// </summary>
        /// <param name="fileName">Represents the fully qualified name of the file.</param>
        /// <param name="controllerName">Represents controller name.</param>
        /// <param name="setupMode">Represents the setup mode selected by the user.</param>
        /// <returns>Returns boolean true, if writes successfully; otherwise false.</returns>
        public override bool WriteSetup(string fileName, string controllerName, Renritia.Common.Enumerations.EnumSetupModes setupMode)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.WriteSetup");

            // Writing rebuilds settingsFile from the in-memory dictionary, so anything parsed
            // earlier from a file is replaced. The returned size decides the output buffer length.
            int size = this.LoadSettingsFile(this.intellisetDictionary, fileName, controllerName);
            byte[] fileBuffer = this.WriteToFileBuffer(size);
            this.SaveDotSetFile(fileBuffer, fileName);

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.WriteSetup");
            // This returns true unconditionally; failures surface as exceptions from the steps
            // above rather than as false.
            return true;
        }

        /// <summary>
        /// Gets an arraylist that consists of the name of all the intellisets.
        /// </summary>
        /// <returns>Returns an arraylist populated intelliset names, if available; otherwise empty arraylist object.</returns>
        public override ArrayList GetIntellisetNames()
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.GetIntellisetNames");

            // This reads intellisetDictionary without a null check, so it needs LoadDefaultData or
            // LoadAllSectionInformation to have run first.
            ArrayList strList = new ArrayList(this.intellisetDictionary.Keys);

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.GetIntellisetNames");
            return strList;
        }

        /// <summary>
        /// Returns a boolean indicating the remove moisture intelliset.
        /// </summary>
        /// <param name="intellisetName">Represents intelliset name.</param>
        /// <returns>Returns boolean true, if its removemoisture intelliset; otherwise false.</returns>
        public override bool IsRemoveMoistureIntelliset(string intellisetName)
        {
            return false;
        }

        /// <summary>
        /// Get the name of the Standard Intelliset.
        /// </summary>
        /// <returns>Returns the name of the Standard Intelliset.</returns>
        public override string GetStandardIntelliset()
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.GetStandardIntelliset");

            string standardIntelliset = string.Empty;
            // When nothing has been loaded yet, this returns string.Empty and skips the exit
            // trace.
            if (this.intellisetDictionary == null)
            {
                return standardIntelliset;
            }

            // Dictionary enumeration order is not guaranteed, but the methods shown only ever
            // store one entry, so the first key is the standard intelliset. An empty dictionary
            // gives string.Empty.
            foreach (KeyValuePair<string, Hashtable> item in this.intellisetDictionary)
            {
                standardIntelliset = item.Key;
                break;
            }

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.GetStandardIntelliset");
            return standardIntelliset;
        }

        /// <summary>
        /// Get the number of the Intelliset present
        /// </summary>
        /// <returns>The dictionary with intelliset name and index </returns>
        public override Dictionary<string, Hashtable> GetCurrentIntelisets()
        {
            return this.intellisetDictionary;
        }

        /// <summary>
        /// Retrieves the sections grouped under a specified intelliset.
        /// </summary>
        /// <param name="intellisetName">Represents intelliset name.</param>
        /// <returns>Returns the hashtable populated if found; otherwise null.</returns>
        public override Hashtable GetIntellisetByName(string intellisetName)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.GetIntellisetByName");

            Hashtable intelliset = null;
            // When nothing has been loaded this returns null. For an unknown name, the dictionary
            // indexer throws KeyNotFoundException rather than returning null.
            if (this.intellisetDictionary != null)
            {
                intelliset = this.intellisetDictionary[intellisetName];
            }

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.GetIntellisetByName");
            return intelliset;
        }

        /// <summary>
        /// Update a new name for the existing intelliset
        /// </summary>
        /// <param name="oldName">Represents Old Name of the Intelliset</param>
        /// <param name="newName">Represents New Name of the Intelliset</param>
        /// <returns>Returns a boolean true, if successful; otherwise false.</returns>
        public override bool RenameIntelliset(string oldName, string newName)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.RenameIntelliset");
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.RenameIntelliset");
            return true;
        }

        /// <summary>
        /// Updates the particular sectionName's elementName with the specified value.
        /// </summary>
        /// <param name="sectionName">Represents Section Name of the Intelliset</param>
        /// <param name="elementName">Represents Element Name of the Intelliset</param>
        /// <param name="value">Represents value in the Intelliset</param>
        /// <returns>Returns a boolean true, if successful; otherwise false.</returns>
        public override bool UpdateSectionElement(SectionName sectionName, string elementName, string value)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.UpdateSectionElement");

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.UpdateSectionElement");
            return true;
        }

        /// <summary>
        /// Updates the particular sectionName's elementName with the specified value.
        /// </summary>
        /// <param name="sectionName">Represents Section Name of the Intelliset</param>
        /// <param name="elementName">Represents Element Name of the Intelliset</param>
        /// <param name="value">Represents value in the Intelliset</param>
        /// <returns>Returns a boolean true, if successful; otherwise false.</returns>
        public override bool UpdateSectionElementActualValue(SectionName sectionName, string elementName, string value)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.UpdateSectionElement");

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.UpdateSectionElement");
            return true;
        }

        /// <summary>
        /// Deletes the particular intelliset.
        /// </summary>
        /// <param name="intelliset">Represents Name of the Intelliset to be Deleted</param>
        /// <returns>Returns a boolean true, if successful; otherwise false.</returns>
        public override bool DeleteIntelliset(string intelliset)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.DeleteIntelliset");

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.DeleteIntelliset");
            return true;
        }

        /// <summary>
        /// Adds a new intelliset in the IPCCard.
        /// </summary>
        /// <param name="intelliset">Represents Name of the Intelliset to be added</param>
        /// <returns>Returns a boolean true, if successful; otherwise false.</returns>
        public override bool AddIntelliset(string intelliset)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.AddIntelliset");

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.AddIntelliset");
            return true;
        }

        /// <summary>
        /// Adds a new sleep intelliset.
        /// </summary>
        /// <param name="intelliset">Represents Name of the Intelliset</param>
        /// <returns>Returns a boolean value true, if successful; otherwise false.</returns>
        public override bool AddSleepIntelliset(string intelliset)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.AddSleepIntelliset");

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.AddSleepIntelliset");
            return true;
        }

        /// <summary>
        /// Adds a new MT mode intelliset.
        /// </summary>
        /// <param name="intelliset">Represents Name of the Intelliset</param>
        /// <returns>Returns a boolean true, if successful; otherwise false.</returns>
        public override bool AddMTModeIntelliset(string intelliset)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.AddMTModeIntelliset");

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.AddMTModeIntelliset");
            return true;
        }

        /// <summary>
        /// Adds a new remove moisture intelliset.
        /// </summary>
        /// <param name="intelliset">Represents Name of the Intelliset</param>
        /// <returns>Returns a boolean true, if successful; otherwise false.</returns>
        public override bool AddRemoveMoisture(string intelliset)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.AddRemoveMoisture");

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.AddRemoveMoisture");
            return true;
        }

        /// <summary>
        /// Clone the Intelliset. This is used to perform the 'Save As' functionality of the controller.
        /// </summary>
        /// <param name="sourceName">Represents Source Name of the Intelliset</param>
        /// <param name="destName">Represents Destination Name of the Intelliset</param>
        /// <returns>Returns a boolean true, if successful; otherwise false.</returns>
        public override bool CloneIntelliset(string sourceName, string destName)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.CloneIntelliset");

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.CloneIntelliset");
            return true;
        }

        /// <summary>
        /// Reorder the Intelliset.
        /// </summary>
        /// <param name="intellisetList">Represents intelliset list.</param>
        /// <returns>Returns a boolean true, if successful; otherwise false.</returns>
        public override bool ReorderIntelliset(string[] intellisetList)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.ReorderIntelliset");
            return true;
        }

        /// <summary>
        /// Load the settings file data into micro
        /// </summary>
        /// <param name="controllerName">Represents controller name.</param>
        /// <param name="device">Represents an object instance of DeviceInfo</param>
        public override void LoadAllSectionInformationFromPCCard(string controllerName, DeviceInfo device)
        {
        }

        /// <summary>
        /// Write the settings file data from IPC Card to the File system
        /// </summary>
        /// <param name="device">Represents an object instance of the DeviceInfo</param>
        /// <param name="fileName">Represents the file name to which the data is written</param>
        /// <param name="controllerName">Represents controller name</param>
        /// <returns>Returns true if successful else false</returns>
        public override bool WriteAllSectionToPCCard(DeviceInfo device, string fileName, string controllerName)
        {
            return true;
        }

        /// <summary>
        /// Method to the handle the Process progress event.
        /// </summary>
        private void HandleProcessProgress()
        {
            SetupEventArgs e = new SetupEventArgs();
            // The counter is pre-incremented, so the first progress event reports 1. It counts up
            // from the zero set in HandleInitProcess.
            e.Index = ++this.progress;

            if (this.OnProcessProgress != null)
            {
                this.OnProcessProgress(this, e);
            }
        }

        /// <summary>
        /// Method to the handle the Process progress event.
        /// </summary>
        /// <param name="value">Represents the value for the event argument.</param>
        /// <param name="message">Represents the message for the event argument.</param>
        private void HandleInitProcess(int value, string message)
        {
            SetupEventArgs e = new SetupEventArgs();
            e.Index = value;
            e.ParameterName = message;
            // Progress is reset here so each operation's progress events start again from 1.
            this.progress = 0;

            if (this.OnInitProcess != null)
            {
                this.OnInitProcess(this, e);
            }
        }

        /// <summary>
        /// Method to the handle the Complete Process event.
        /// </summary>
        private void HandleCompleteProcess()
        {
            SetupEventArgs e = new SetupEventArgs();
            if (this.OnCompleteProcess != null)
            {
                this.OnCompleteProcess(this, e);
            }
        }

        /// <summary>
        /// Removes the key from the hashtable.
        /// </summary>
        /// <param name="tempHashtable">Represents the hashtable from which the keys are removed.</param>
        /// <returns>Returns the hashtable after removing the key.</returns>
        private Hashtable RemoveKey(Hashtable tempHashtable)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.RemoveKey");

            // The keys are copied out first because removing entries from a Hashtable while
            // enumerating its Keys would throw InvalidOperationException.
            object[] keyString = new object[tempHashtable.Keys.Count];

            tempHashtable.Keys.CopyTo(keyString, 0);
            foreach (object key in keyString)
            {
                // Keys are matched by their ToString() text, so enum keys and string keys with
                // these names are both removed. The same table is changed in place and then
                // returned.
                if (key.ToString() == "TripComment" ||
                    key.ToString() == "MicroprocessorInformation" ||
                    key.ToString() == "TripStart" ||
                    key.ToString() == "ManualDefrost" ||
                    key.ToString() == "PreTrip" ||
                    key.ToString() == "DateTime" ||
                    key.ToString() == "SetNewMicroHours")
                {
                    tempHashtable.Remove(key);
                }
            }

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.RemoveKey");
            return tempHashtable;
        }

        /// <summary>
        /// Gets the number of intellisets in the file.
        /// </summary>
        /// <param name="device">Represents an instance of DeviceInfo from which the buffer data is read.</param>
        /// <param name="offset">Represents the offset value from which the data is read.</param>
        /// <returns>Returns the number of intellisets if the IntellisetCount is retrieved, else not.</returns>
        private ushort GetIntellisetCount(DeviceInfo device, int offset)
        {
            SmartSetHeaderPrefix prefix = new SmartSetHeaderPrefix();
            int prefixSize = Members.GetSize(prefix);

            byte[] prefixByte = new byte[Members.GetSize(prefix)];

            // Before copying, this checks that the prefix fits inside the buffer at the given
            // offset; a buffer that is too short raises InvalidSettingsFile.
            if (device.fileBuffer.Length < offset + prefixSize)
            {
                throw new InvalidSettingsFile("Invalid Settings File");
            }

            Buffer.BlockCopy(device.fileBuffer, offset, prefixByte, 0, prefixSize);

            // The prefix bytes are packed into the structure, and only its nSSNum field is
            // returned as the count.
            prefix = (SmartSetHeaderPrefix)Members.Pack(prefixByte, prefix.GetType());
            return prefix.nSSNum;
        }

        /// <summary>
        /// Populates the Micro with all the intelliset setting data from a dotset file.
        /// </summary>
        /// <param name="controllerName">Represents controller name.</param>
        /// <param name="intellisetName">Represents intelliset name.</param>
        private void LoadAllIntellisets(string controllerName, string intellisetName)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.LoadAllIntellisets");
            // The dictionary is recreated on each load, so only the intelliset loaded here
            // remains.
            this.intellisetDictionary = new Dictionary<string, Hashtable>();

            Hashtable section = new Hashtable();
            foreach (Renritia.Common.Enumerations.SettingSection settingSection in Enum.GetValues(typeof(Renritia.Common.Enumerations.SettingSection)))
            {
                SectionName sectionName = (SectionName)Enum.Parse(typeof(SectionName), settingSection.ToString(), true);
                Section setSection = SectionReader.GetSection(sectionName, controllerName, true) as Section;

                // Sections that are missing or are not a Section are skipped, so later lookups by
                // SectionName may return null.
                if (setSection != null)
                {
                    section.Add(sectionName, setSection);
                }
            }

            this.intellisetDictionary.Add(intellisetName, section);
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.LoadAllIntellisets");
        }

        /// <summary>
        /// Fills all the intellisets.
        /// </summary>
        /// <param name="intellisetName">Represents intelliset name.</param>
        private void FillAllIntellisets(string intellisetName)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.FillAllIntellisets");

            Hashtable intelliset = this.intellisetDictionary[intellisetName];

            // The section lookups use as-casts, so a missing or differently typed section reaches
            // the update call as null.
            ISection sensorSection = intelliset[SectionName.Sensors] as ISection;
            this.settingsFile.UpdateDLsensors(sensorSection);

            Section configSection = intelliset[SectionName.Configuration] as Section;
            this.settingsFile.UpdateConfigurationValues(configSection);

            Section functionalSection = intelliset[SectionName.Functional] as Section;
            this.settingsFile.UpdateFunctionalValues(functionalSection);

            // The event configuration mask is reset to six zero bytes before the event values are
            // applied.
            this.dataCorderHeader.eventConfigMask = new byte[6];

            Section loggingSection = intelliset[SectionName.Events] as Section;
            this.settingsFile.UpdateEventValues(loggingSection);

            Section serviceSection = intelliset[SectionName.Intervals] as Section;
            this.settingsFile.UpdateLoggingInterval(serviceSection);

            AuditHandler.Trace("Exit: SummitSettingsStrategy.FillAllIntellisets");
        }

        /// <summary>
        /// Loads the Header and GUI Data
        /// </summary>
        /// <param name="fileBuffer">Represents data stream from file to be loaded into memory.</param>
        /// <param name="controllerName">Represents controller name</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        private void ReadSettingsFile(byte[] fileBuffer, string controllerName)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.ReadSettingsFile");
            int startIndex = 0;
            // Any settings file left from an earlier load is dropped, so each read parses only the
            // buffer it is given.
            if (this.settingsFile != null)
            {
                this.settingsFile = null;
            }

            this.settingsFile = new SummmitSettingsFile(fileBuffer, controllerName);

            // Parsing is positional: each block's offset is the running sum of the sizes before
            // it. For example, with a 10-byte header, configuration occupies bytes 10 to 13,
            // functional 14 to 17, set points 18 to 25, and the data recorder header starts at 26.
            startIndex += Members.GetSize(settingsFile.ReadConfigFileHeader());

            this.settingsFile.ConfigData = new byte[4];
            // The configuration block is a fixed 4 bytes that sits straight after the file header,
            // so startIndex must already include the header size before this copy.
            Buffer.BlockCopy(fileBuffer, startIndex, this.settingsFile.ConfigData, 0, 4);

            // This advance must match the 4 bytes copied above; the write path also advances by 4,
            // so the two sides stay in step.
            startIndex += 4;

            this.settingsFile.FuncData = new byte[4];
            Buffer.BlockCopy(fileBuffer, startIndex, this.settingsFile.FuncData, 0, 4);

            startIndex += 4;

            // The set-point block is 8 bytes, twice the size of the configuration and functional
            // blocks. LoadSettingsFile and WriteToFileBuffer use the same width.
            this.settingsFile.SetPtsData = new byte[8];
            Buffer.BlockCopy(fileBuffer, startIndex, this.settingsFile.SetPtsData, 0, 8);
            startIndex += 8;

            // The data recorder header is parsed into a structure, and its first 30 bytes are also
            // kept raw in dataCorderHdrBuffer. The same 30-byte buffer size is used when writing.
            this.settingsFile.dataCorderHeader = this.settingsFile.ReadDatacorderFileHeader(startIndex);
            this.settingsFile.dataCorderHdrBuffer = new byte[30];
            Buffer.BlockCopy(fileBuffer, startIndex, this.settingsFile.dataCorderHdrBuffer, 0, 30);
            startIndex += Members.GetSize(this.dataCorderHeader);

            // The log interval is a single byte read at the offset just past the data recorder
            // header. A buffer that ends before this point makes the indexer throw
            // IndexOutOfRangeException.
            this.settingsFile.LogInterval = fileBuffer[startIndex];

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.ReadSettingsFile");
        }

        /// <summary>
        /// Loads the Data from File
        /// </summary>
        /// <param name="IntellisetDictionary">The intelliset dictionary in which the data is available</param>
        /// <param name="fileName">The name of the file into which the dot set file contents are to be written</param>
        /// <param name="controllerName">Represents controller name</param>
        /// <returns>Returns the size of data loaded.</returns>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        private int LoadSettingsFile(Dictionary<string, Hashtable> IntellisetDictionary, string fileName, string controllerName)
        {
            // Returns the total byte count of the file to write. WriteToFileBuffer allocates
            // exactly this many bytes, so every block written there must be counted here.
            int noOfBytesLoad = 0;
            this.settingsFile = new SummmitSettingsFile(IntellisetDictionary, controllerName, this.provider.Parameters["mappingId"]);
            this.settingsFile.fileHeader = new ConfigurationFileHeader();
            noOfBytesLoad += this.settingsFile.LoadConfigFileHeader(ref this.settingsFile.fileHeader);

            this.settingsFile.LoadConfigurationData();
            // These fixed widths (4, 4, 8) must match the offsets in ReadSettingsFile and
            // WriteToFileBuffer.
            noOfBytesLoad += 4;

            this.settingsFile.LoadFunctionalData();
            noOfBytesLoad += 4;

            this.settingsFile.LoadSetPtsData();
            noOfBytesLoad += 8;

            this.settingsFile.dataCorderHdrBuffer = new byte[30];
            // The event data is written into the raw 30-byte header buffer first. The buffer is
            // then packed into the structure below, so the structure reflects those event bits.
            this.settingsFile.LoadEventsData(ref this.settingsFile.dataCorderHdrBuffer);

            // Unmarshal the bits
            this.settingsFile.dataCorderHeader = new DL_DATACORDER_HEADER();
            this.settingsFile.dataCorderHeader = (DL_DATACORDER_HEADER)Members.Pack(this.settingsFile.dataCorderHdrBuffer, this.settingsFile.dataCorderHeader.GetType());

            // The data recorder header is loaded after the packing, so it starts from the
            // event-bearing structure, and its size is added to the total.
            noOfBytesLoad += settingsFile.LoadDataRecHeader(ref settingsFile.dataCorderHeader);

            noOfBytesLoad += settingsFile.LoadLogIntervalData();

            return noOfBytesLoad;
        }

        /// <summary>
        /// Writes the data values to the file buffer.
        /// </summary>
        /// <param name="noOfBytesLoad">The total number of bytes to be written.</param>
        /// <returns>Returns the complete file as a byte stream.</returns>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        private byte[] WriteToFileBuffer(int noOfBytesLoad)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.WriteToFileBuffer");

            // The buffer size comes from LoadSettingsFile. If the blocks below add up to more than
            // this, Buffer.BlockCopy throws ArgumentException.
            byte[] fileBuffer = new byte[noOfBytesLoad];
            int currIndex = 0;
            // Blocks are written in the same order they are read: header, configuration,
            // functional, set points, data recorder header, log interval.
            byte[] buffer = this.WriteConfigHeader();
            Buffer.BlockCopy(buffer, 0, fileBuffer, 0, buffer.Length);

            currIndex += buffer.Length;
            buffer = this.settingsFile.WriteConfigurationData();
            Buffer.BlockCopy(buffer, 0, fileBuffer, currIndex, buffer.Length);

            // The offset advances by a fixed 4 rather than buffer.Length. This keeps the layout
            // fixed at 4 bytes for the configuration block whatever length is returned.
            currIndex += 4;
            buffer = this.settingsFile.WriteFunctionalData();
            Buffer.BlockCopy(buffer, 0, fileBuffer, currIndex, buffer.Length);

            currIndex += 4;
            buffer = this.settingsFile.WriteSetPtsData();
            Buffer.BlockCopy(buffer, 0, fileBuffer, currIndex, buffer.Length);

            // Set points take 8 bytes, matching the 8 counted in LoadSettingsFile.
            currIndex += 8;
            buffer = this.WriteDataRecHeader();
            Buffer.BlockCopy(buffer, 0, fileBuffer, currIndex, buffer.Length);

            // The data recorder header and the config header advance by their actual packed
            // length, not by a constant.
            currIndex += buffer.Length;
            buffer = this.settingsFile.WriteLogIntervalData();
            Buffer.BlockCopy(buffer, 0, fileBuffer, currIndex, buffer.Length);

            return fileBuffer;
        }

        /// <summary>
        /// Raises a progress event when new config section is loaded.
        /// </summary>
        /// <param name="sender">The object which fires this event.</param>
        /// <param name="e">The Event Argument.</param>
        private void IntellisetSegment_OnProcessProgress(object sender, SetupEventArgs e)
        {
            // Each progress notification from the segment is forwarded as one step of this
            // strategy's own progress count.
            this.HandleProcessProgress();
        }

        /// <summary>
        /// Writes the Config header into the file
        /// </summary>
        /// <returns>Returns the config header as a byte array.</returns>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        private byte[] WriteConfigHeader()
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.WriteConfigHeader");
            // Members.Unpack replaces the buffer allocated on this line, so the returned length is
            // whatever Unpack produces.
            byte[] fileBuffer = new byte[Members.GetSize(settingsFile.fileHeader)];
            fileBuffer = Members.Unpack(settingsFile.fileHeader);

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.WriteConfigHeader");
            return fileBuffer;
        }

        /// <summary>
        /// Writes the DataRecHeader header into the file
        /// </summary>
        /// <returns>Returns the config header as a byte array.</returns>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        private byte[] WriteDataRecHeader()
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.WriteConfigHeader");
            byte[] fileBuffer = new byte[Members.GetSize(settingsFile.dataCorderHeader)];
            fileBuffer = Members.Unpack(settingsFile.dataCorderHeader);

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.WriteConfigHeader");
            return fileBuffer;
        }

        /// <summary>
        /// Saves the value to the .set file.
        /// </summary>
        /// <param name="fileBuffer">The file buffer which is to be saved.</param>
        /// <param name="fileName">The name of the file into which the dot set file contents are to be written</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        private void SaveDotSetFile(byte[] fileBuffer, string fileName)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.SaveDotSetFile");
            // FileMode.Create truncates an existing file or creates a new one, so the previous
            // contents are replaced entirely.
            FileStream writer = new FileStream(fileName, FileMode.Create);
            writer.Write(fileBuffer, 0, fileBuffer.Length);
            writer.Close();

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.SaveDotSetFile");
        }
        #endregion
    }
}
