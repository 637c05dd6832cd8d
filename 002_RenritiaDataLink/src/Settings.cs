using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using Renritia.Common;
using static Renritia.Common.Enumerations;

namespace Renritia.DataLink
{
    /// <summary>
    /// Exposes the methods, properties and events that clients can consume via the Settings module.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// When the <see cref="OnInitProcess"/> event is raised, information about the event will be passed to the
        /// client via the <see cref="ProgressEventArgs"/> class.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static event ProgressEventHandler OnInitProcess;

        /// <summary>
        /// When the <see cref="OnProcessProgress"/> event is raised, information about the event will be passed to the
        /// client via the <see cref="ProgressEventArgs"/> class.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static event ProgressEventHandler OnProcessProgress;

        /// <summary>
        /// When the <see cref="OnCompleteProcess"/> event is raised, information about the event will be passed to the
        /// client via the <see cref="ProgressEventArgs"/> class.
        /// </summary>
        /// <param name="e">An instance of the <see cref="ProgressEventArgs"/> class.</param>
        public static event ProgressEventHandler OnCompleteProcess;

        /// <summary>
        /// Represents an instance of the IStrategy derrived class
        /// </summary>
        private SettingsStrategy strategy;
        
        /// <summary>
        /// Gets and sets the type of model being updated
        /// </summary>
        public SettingsStrategy StrategyType { get; set; }

        /// <summary>
        /// Represents the instance variable for the Name property
        /// </summary>
        private string name;

        /// <summary>
        /// returns the model number of the current instantiation
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Represents an instance variable for the buffer of data that represents the file
        /// is passed in as a parameter to the Setup class.  Used
        /// </summary>
        private byte[] fileBuffer;

        /// <summary>
        /// Gets and sets the Filebuffer property
        /// </summary>
        public byte[] FileBuffer
        {
            get { return fileBuffer; }
            set { fileBuffer = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="strategy">Current class that implements Setups</param>
        /// <param name="controllerName">Model Number</param>
        public Settings(SettingsStrategy strategy , string controllerName)
        {
            this.StrategyType = strategy;
            this.strategy = strategy;
            this.name = controllerName;
            strategy.OnProcessProgress += new SettingEventHandler(strategy_OnProcessProgress);
            strategy.OnInitProcess += new SettingEventHandler(strategy_OnInitProcessProgress);
            strategy.OnCompleteProcess += new SettingEventHandler(strategy_OnCompleteProcess);
        }

        /// <summary>
        /// Forwards the strategy's complete event to the clients
        /// </summary>
        private void strategy_OnCompleteProcess(object sender, SetupEventArgs e)
        {
            if (OnCompleteProcess != null)
            {
                ProgressEventArgs args = new ProgressEventArgs();
                args.Progress = e.Index;
                OnCompleteProcess(this, args);
            }
        }

        /// <summary>
        /// Forwards the strategy's init event to the clients
        /// </summary>
        private void strategy_OnInitProcessProgress(object sender, SetupEventArgs e)
        {
            if (OnInitProcess != null)
            {
                ProgressEventArgs args = new ProgressEventArgs();
                args.Progress = e.Index;
                args.Message = e.ParameterName;
                OnInitProcess(this, args);
            }
        }

        /// <summary>
        /// Forwards the strategy's progress event to the clients
        /// </summary>
        private void strategy_OnProcessProgress(object sender, SetupEventArgs e)
        {
            if (OnProcessProgress != null)
            {
                ProgressEventArgs args = new ProgressEventArgs();
                args.Progress = e.Index;
                OnProcessProgress(this, args);
            }
        }

        #region IStrategy Members

        /// <summary>
        /// Load Data in the fileBuffer into the data structures of the instantiated class
        /// </summary>
        public void LoadEntireSettingFile()
        {
            strategy.LoadAllSectionInformation(this.name,this.fileBuffer);
        }
        public void LoadDefaultData(string controllerName)
        {
            strategy.LoadDefaultData(controllerName.Replace('*', 'N'));
        }

        /// <summary>
        /// Returns the hashtable of the intelliset that should be returned
        /// </summary>
        /// <param name="intellisetName">Name of intelliset being querieded</param>
        /// <returns>returns hashtable that contains intelliset and all contents</returns>
        public Hashtable GetIntellisetByName(string intellisetName)
        {
            return strategy.GetIntellisetByName(intellisetName);
        }

        /// <summary>
        /// Returns the standard intelliset
        /// </summary>
        /// <returns></returns>
        public string GetStandardIntelliset()
        {
            return strategy.GetStandardIntelliset();
        }

        /// <summary>
        /// Returns whether the remove moisture intelliset is configured to a given intelliset
        /// </summary>
        /// <param name="intellisetName"></param>
        /// <returns></returns>
        public bool IsRemoveMoistureIntelliset(string intellisetName)
        {
            return strategy.IsRemoveMoistureIntelliset(intellisetName);
        }

        public Dictionary<string, System.Collections.Hashtable> GetCurrentIntelisets()
        {
            return strategy.GetCurrentIntelisets();
        }

        /// <summary>
        /// Returns the intelliset names that are currently in the loaded file.
        /// Each intelliset will be mapped to a valid language intelliset
        /// </summary>
        /// <returns>ArrayList of the current names of all intelisets in the loaded file</returns>
        public System.Collections.ArrayList GetIntellisetNames()
        {
            return strategy.GetIntellisetNames();
        }

        /// <summary>
        /// Renames an intelliset
        /// </summary>
        /// <param name="oldName"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        public bool RenameIntelliset(string oldName,string newName)
        {
            return strategy.RenameIntelliset(oldName, newName);
        }

        /// <summary>
        /// Updates an element within a section
        /// </summary>
        /// <param name="sectionName">the section name as enumeration defined in Common</param>
        /// <param name="elementName">the element name</param>
        /// <param name="value">the new value of the element</param>
        public void UpdateSectionElement(SectionName sectionName, string elementName, string value)
        {
            strategy.UpdateSectionElement(sectionName,elementName,value);
        }
        public void UpdateSectionElementActualValue(SectionName sectionName, string elementName, string value)
        {
            strategy.UpdateSectionElementActualValue(sectionName, elementName, value);
        }

        /// <summary>
        /// Calls the Setup's DeleteIntelliset method
        /// </summary>
        /// <param name="intelliset">the intelliset name to delete</param>
        /// <returns></returns>
        public bool DeleteIntelliset(string intelliset)
        {
            return strategy.DeleteIntelliset(intelliset);
        }

        /// <summary>
        /// Calls the Setup's AddIntelliset method
        /// </summary>
        /// <param name="intelliset">the intelliset name to add</param>
        /// <returns></returns>
        public bool AddIntelliset(string intelliset)
        {
            return strategy.AddIntelliset(intelliset);
        }

        /// <summary>
        /// Calls the Setup's AddMtModeIntelliset method
        /// </summary>
        /// <param name="intelliset">the intelliset name to add</param>
        public bool AddMTModeIntelliset(string intelliset)
        {
            return strategy.AddMTModeIntelliset(intelliset);
        }

        /// <summary>
        /// Calls Settup's AddSleepIntelliset
        /// </summary>
        /// <param name="intelliset">the intelliset name to add</param>
        /// <returns></returns>
        public bool AddSleepIntelliset(string intelliset)
        {
            return strategy.AddSleepIntelliset(intelliset);
        }

        /// <summary>
        /// Calls to the Strategy's AddRemoveMoisture method
        /// </summary>
        /// <param name="intelliset">the intelliset name to add</param>
        /// <returns></returns>
        public bool AddRemoveMoisture(string intelliset)
        {
            return strategy.AddRemoveMoisture(intelliset);
        }

        /// <summary>
        /// Calls to the strategy's AddRangeProtectIntelliset method.
        /// </summary>
        /// <param name="intelliset">the intelliset name to add</param>
        /// <returns></returns>
        public bool AddRangeProtectIntelliset(string intelliset)
        {
            return strategy.AddRangeProtectIntelliset(intelliset);
        }

        /// <summary>
        /// Calls the strategy class's GetRangeProtectParams method
        /// Returns configured Range protect parameterss
        /// </summary>
        /// <returns></returns>
        public string[] GetRangeProtectParams()
        {
            return strategy.GetRangeProtectParams();
        }

        /// <summary>
        /// Calls the Strategy's Get Intelliset data
        /// </summary>
        /// <returns></returns>
        public IntelisetData GetIntelisetData()
        {
            return strategy.GetIntelisetData();
        }

        /// <summary>
        /// Calls the Strategy's CloneIntelliset method
        /// </summary>
        /// <param name="sourceName">source name</param>
        /// <param name="destName">destination name</param>
        /// <returns></returns>
        public bool CloneIntelliset(string sourceName, string destName)
        {
            return strategy.CloneIntelliset(sourceName, destName);
        }

        /// <summary>
        /// Calls the Strategy's ReorderIntelliset method
        /// </summary>
        /// <param name="intellisetList">Name of intelliset</param>
        /// <returns></returns>
        public bool ReorderIntelliset(string[] intellisetList)
        {
            return strategy.ReorderIntelliset(intellisetList);
        }

        /// <summary>
        /// Calls the Strategy's WriteSetup method
        /// </summary>
        /// <param name="fileName">Filename</param>
        /// <param name="controllerName">Name of the Controller</param>
        /// <param name="setupMode">Mode of the operation Active of Inactive cycle</param>
        /// <returns></returns>
        public bool WriteSetup(string fileName, string controllerName,EnumSetupModes setupMode)
        {
            return strategy.WriteSetup(fileName, controllerName, setupMode);
        }

        /// <summary>
        /// Calls the Strategy's WriteAllSectionToPCCard method
        /// </summary>
        /// <param name="Device"></param>
        /// <param name="fileName"></param>
        /// <param name="controllerName"></param>
        public void WriteAllSectionToPCCard(DeviceInfo Device, string fileName, string controllerName)
        {
            strategy.WriteAllSectionToPCCard(Device, fileName, controllerName);
        }

        #endregion
    }

    /// <summary>
    /// The Adapter class for the architectural patterns, which property name should be the appropriate strategy 
    /// class based on the model number being specified
    /// </summary>
    public class SettingsAdapter
    {
        private string currentModelNumber =string.Empty;
        private string modelMapId=string.Empty;
        private string fileName=string.Empty;
        private byte[] dataBuffer;
        private bool isFileChanged;
        private bool blnIsModelSelectedbyUser = false;
        private bool isSummitFile;
        public bool Renritia_file_Type;
        public bool Advance_file_type = false;

        /// <summary>
        /// Gets/Sets the current setup instance being invoked and passed back to the client
        /// </summary>
        private Settings setup;
        /// <summary>
        /// Gets/Sets the current setup instance being invoked and passed back to the client
        /// </summary>
        public Settings Setup
        {
            get
            {
                // Re-creating the setup whenever the header model id differs from the cached map
                // id or FileName/ModelNumber was assigned means every read of this getter re-reads
                // the file header, and a change of file discards all edits held in the old setup.
                if ((setup == null) || (!modelMapId.Equals(GetModelId())) || isFileChanged)
                {
                    //If setup is null, modelID isn't the same as the created modelMapId or the actual file has changed (isFileChanged = true)
                    //instatiate the setup
                    Initialize();
                    // Cleared only after Initialize succeeds; if Initialize throws, the flag stays
                    // set and the next read tries again.
                    isFileChanged = false;
                }
                return setup;
            }

            set { setup = value; }
        }

        /// <summary>
        /// Gets/Sets the name of the file being opened
        /// </summary>
        public string FileName
        {
            get { return this.fileName; }
            set
            {
                this.isFileChanged = true;
                this.fileName = value;
            }

        }

        /// <summary>
        /// Gets or sets Current Model Number.  Set to Uppercase when set via this property
        /// </summary>
        public string ModelNumber
        {
            get { return this.currentModelNumber; }
            // Throws on a null value. A '*' in the model number becomes 'N', so "AB*1" is stored
            // as "ABN1"; provider names in configuration must use the 'N' form to match.
            set { this.isFileChanged = true; this.currentModelNumber = value.Replace('*', 'N'); }
        }

        #region Methods
        /// <summary>
        /// Initializes the Settings Class by instantiating a concrete Settings pointer of type IStrategy and if the file is not
        /// null then it will open and read its contents into the fileBuffer
        /// </summary>
        private void Initialize()
        {
            // Cleared first so that a failure below leaves no setup from the previous file.
            setup = null;
            ControllerManagerSectionHandler settings = System.Configuration.ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;
            if (settings == null)
            {
                throw new System.Configuration.ConfigurationErrorsException("Settings configuration not found");
            }

            string modelId = string.Empty;
            // With no file, modelId stays empty and the provider is chosen from
            // currentModelNumber, which is the new-setup path.
            if (!string.IsNullOrEmpty(fileName) && System.IO.File.Exists(fileName))
            {
                using (System.IO.FileStream fs = System.IO.File.Open(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    dataBuffer = new byte[fs.Length];
                    // The cast to int limits the buffer to files below 2 GB, and a single Read is
                    // trusted to fill the whole buffer.
                    fs.Read(dataBuffer, 0, (int)fs.Length);
                    // Files under a "\Temp\" folder keep their name; the name shortening below
                    // applies to everything else.
                    if (!fileName.Contains("\\Temp\\"))//This condition is used to avoid rename of conveted config file used in the conversion process - Polaris:1.1.21
                    {
                        System.IO.FileInfo TemFile = new System.IO.FileInfo(fileName);
                        string TempFileName = TemFile.Name;
                        // IndexOf('.') finds the first dot, so "a.b.set" gives "a"; a name with no
                        // dot makes IndexOf return -1 and Substring throw.
                        TempFileName = TempFileName.Substring(0, TempFileName.IndexOf('.'));
                        if (TempFileName.Length > 25)
                        {
                            TempFileName = TempFileName.Substring(0, 25);
                            // Only the stored path changes, and the file on disk is not renamed. A
                            // 30-character base name such as "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234.set"
                            // becomes "ABCDEFGHIJKLMNOPQRSTUVWXY.set" in the same folder, and
                            // later writes go to that shorter name.
                            fileName = TemFile.DirectoryName + "\\" + TempFileName + ".set";
                        }

                    }
                }
                try
                {
                    // Exceptions other than InvalidSettingsFile propagate unchanged from here.
                    modelId = this.GetModelId();
                }
                catch (InvalidSettingsFile)
                {
                    throw new InvalidSettingsFile("Invalid Settings File");
                }
            }

            ProviderSettings providerSettings = null;

            if (!string.IsNullOrEmpty(modelId))
            {
                // GetProviderByParameter can show message boxes and ask the user to choose, and it
                // also sets currentModelNumber and the flags read at line 526.
                providerSettings = GetProviderByParameter(settings.Providers, modelId);

                if (providerSettings == null)
                {
                    this.setup = null;
                    this.dataBuffer = null;
                    this.modelMapId = string.Empty;
                    throw new UnknownModelNumber("The model number associated with this file is unknown.  The file cannot be opened");
                }
                // Caching the map id here is what lets the Setup getter skip re-initialising while
                // the file header is unchanged.
                this.modelMapId = modelId;
            }
            //If modelId is not set, then a new setup is being created
            //Needs to be taken care when Settings object is null            
            else if (!string.IsNullOrEmpty(currentModelNumber))
            {
                // An indexer lookup by name returns null when no provider has that name, and then
                // no setup is created.
                providerSettings = settings.Providers[currentModelNumber];
            }

            if (providerSettings != null)
            {
                SettingsStrategy strategy = (SettingsStrategy)SettingsAdapter.Instantiate(providerSettings, typeof(SettingsStrategy));
                this.setup = new Settings(strategy, this.currentModelNumber);
                // The file bytes are handed over only when the model matches the current family or
                // the user accepted a different model; otherwise the new setup has no FileBuffer.
                if (Renritia.Common.Utilities.isModelInSameFamily || blnIsModelSelectedbyUser)
                {
                    this.setup.FileBuffer = dataBuffer;
                }
            }
        }

        /// <summary>
        /// Returns the "ProviderSettings" element from the app.config whose parameters contains a key-value pair of Key="Id" and Value=input parameter
        /// </summary>
        /// <param name="id">the "internal" map id for the model number</param>
        /// <returns>ProviderSettings of the map id</returns>
        ///

        private string strTempModelNo = string.Empty;


        
        private ProviderSettings GetProviderByParameter(System.Configuration.ProviderSettingsCollection providers, string id)
        {
            // Both flags are reset here on every lookup, and the branches below may clear or set
            // them again.
            Utilities.isModelInSameFamily = true;
            blnIsModelSelectedbyUser = false;
            // In STANDARD message mode, a provider matching both the map id and the current model
            // name is returned at once. If none matches, the online or offline matching below
            // still runs.
            if ((MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD))
            {
                #region Standard
                foreach (ProviderSettings ps in providers)
                {
                    if (((string)ps.Parameters["mappingId"]) == id)
                    {
                        if (String.IsNullOrEmpty(Members.CurrConectedModelNo))
                        {
                            if (ps.Name == Members.CurrOfflineModelNo)
                            {
                                currentModelNumber = ps.Name;
                                return ps;
                            }
                        }
                        else
                        {
                            if (ps.Name == Members.CurrConectedModelNo)
                            {

                                currentModelNumber = ps.Name;
                                return ps;
                            }
                        }
                    }
                }
                #endregion
            }
            // A live controller is in use. The file's provider is compared with the connected
            // model, and on any mismatch the connected model's provider is returned in its place.
            if ((Utilities.gliCurrentSetupMode == (int)EnumSetupModes.LiveController) && (Utilities.glIsControllerAvailable))
            {
                #region On line

                // If no provider has this name, tmpCurrentProvider keeps whatever value it held
                // before, which may belong to an earlier call.
                strTempModelNo = Members.CurrOnLineModelNo;

                foreach (ProviderSettings ps in providers)
                {
                    if (ps.Name == strTempModelNo)
                    {
                        Utilities.tmpCurrentProvider = ps;

                        break;
                    }
                }

                foreach (ProviderSettings ps in providers)
                {
                    // This compares object references, not string contents, so it depends on the
                    // configuration returning the same string instances.
                    if (ps.Parameters["mappingId"] == id)
                    {
                        if (!Renritia_file_Type || ps.Type == "Renritia.DataLink.ZenithSettingsStrategy")
                        {
                            // When the connected model is unknown, the file's provider becomes the
                            // current one, and the next check then always matches.
                            if (Utilities.tmpCurrentProvider == null)
                            {
                                Utilities.tmpCurrentProvider = ps;
                            }
                            if (ps.Type == Utilities.tmpCurrentProvider.Type && ps.Parameters["mappingId"] == Utilities.tmpCurrentProvider.Parameters["mappingId"])
                            {
                                Utilities.isModelInSameFamily = true;
                                currentModelNumber = Utilities.tmpCurrentProvider.Name;
                                return ps;
                            }
                            string strCurr = Utilities.tmpCurrentProvider.Name;
                            string strFile = ps.Name;

                            // Both the "Standard 16" and "Standard 32" names are shown as config
                            // counts in the message, for example "Standard 32 X" is shown as "32
                            // Configs".
                            if (strCurr.Contains("Standard 16"))
                            {
                                strCurr = "16 Configs";
                            }
                            if (strCurr.Contains("Standard 32"))
                            {
                                strCurr = "32 Configs";
                            }
                            if (strFile.Contains("Standard 16"))
                            {
                                strFile = "16 Configs";
                            }
                            if (strFile.Contains("Standard 32"))
                            {
                                strFile = "32 Configs";
                            }

                            if (!Utilities.isOfflineConfigurationFile && Members.NGTModels != null && Members.NGTModels.Contains(strFile))
                            {
                                System.Windows.Forms.MessageBox.Show(strFile + Renritia.Common.Resources.MessageResource.Modeldoesnotsupportthisfeature, "SelbeRel", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                Utilities.isModelInSameFamily = false;
                                currentModelNumber = Utilities.tmpCurrentProvider.Name;
                                return Utilities.tmpCurrentProvider;
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(string.Format(Renritia.Common.Resources.MessageResource.ErroLoadingSETFileWhenConnected, strCurr, strFile), "SelbeRel", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                Utilities.isModelInSameFamily = false;
                                currentModelNumber = Utilities.tmpCurrentProvider.Name;
                                return Utilities.tmpCurrentProvider;
                            }
                        }
                    }
                }
                #endregion
            }
            else
            {
                #region Off line

                // Offline. The current model is taken from the online model, the live reefer model
                // or the offline model, depending on the setup mode and on which values are set.
                if (string.IsNullOrEmpty(Members.CurrReeferLiveModel))
                {
                    Members.CurrReeferLiveModel = Members.CurrOfflineModelNo;
                }
                if ((Utilities.gliCurrentSetupMode == (int)EnumSetupModes.LiveController) && (!string.IsNullOrEmpty(Members.CurrOnLineModelNo)))
                    strTempModelNo = Members.CurrOnLineModelNo;
                else if (Utilities.gliCurrentSetupMode == (int)EnumSetupModes.LiveController)
                    strTempModelNo = Members.CurrReeferLiveModel;
                else
                    strTempModelNo = Members.CurrOfflineModelNo;

                foreach (ProviderSettings ps in providers)
                {
                    if (ps.Name == strTempModelNo)
                    {
                        Utilities.tmpCurrentProvider = ps;

                        break;
                    }
                }

                ProviderSettings psReturn = null;
                foreach (ProviderSettings ps in providers)
                {
                    // Without a break, the loop leaves psReturn at the last provider with this map
                    // id, so the order of providers in configuration matters.
                    if (((string)ps.Parameters["mappingId"]) == id)
                    {
                        psReturn = ps;
                        // For getting Advanced model 
                        //Advanced file should contain command&Advance in access & id = 13 or 50 as Advanced models id is 50 for file & 110 for microprocessor
                        if ((Advance_file_type) && (ps.Type == "Renritia.DataLink.AdvancedSettingsStrategy") && (id != "13") && (id != "50"))
                        {
                            break;
                        }
                        else
                        {
                            //Iris 2.0.0 : We need to check this because Renritia_file_Type is for Iris 2.0.0
                            if ((Renritia_file_Type) && (ps.Type != "Renritia.DataLink.ZenithSettingsStrategy"))
                            {
                                continue;
                            }
                            else
                            {
                                if (Renritia_file_Type)
                                {
                                    if (ps.Type == "Renritia.DataLink.ZenithSettingsStrategy")
                                    {
                                        if (id != "50")
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }

                                }




                                //if modelno = 50 and if it is an advance model, get model in to 'Off Line'
                                if (id == "50" && ps.Type == "Renritia.DataLink.AdvancedSettingsStrategy" && (isSummitFile == false))
                                {
                                    Members.CurrOfflineModelNo = ps.Name;
                                    break;
                                }
                                else if (id == "13")
                                {
                                    if (ps.Type != "Renritia.DataLink.SummitSettingsStratergy")
                                    {
                                        continue;
                                    }
                                    Members.CurrOfflineModelNo = ps.Name; break;
                                }
                                else if (id == "50" && isSummitFile == true && ps.Name == "Standard 32")
                                {
                                    Members.CurrOfflineModelNo = ps.Name;
                                    break;
                                }
                            }
                        }
                    }

                }
                #endregion

                #region IntellisetModelChange
                // This flag is only ever set to true here and is never cleared in this method.
                if (Utilities.glblnEditFromUSBPCCard)
                {
                    Utilities.glblnIntellisetModelChanged = true;
                }
                #endregion

                if (Utilities.glblnEditFromPCCard)
                {
                    #region IsEditFromPCCard
                    // psReturn is null when no provider has the map id, and then this line throws
                    // NullReferenceException.
                    currentModelNumber = psReturn.Name;
                    return psReturn;
                    #endregion
                }
                if (Utilities.glIsConvertingModel)
                {
                    #region IsConvertingModel
                    currentModelNumber = psReturn.Name;
                    return psReturn;
                    #endregion
                }
                else
                {
                    #region Default
                    if (Utilities.tmpCurrentProvider == null)
                    {
                        Utilities.tmpCurrentProvider = psReturn;
                    }
                    // A null return makes Initialize throw UnknownModelNumber.
                    if (psReturn == null)
                    {
                        //Iris 2.0.0 - this will not occur usually
                        return null;
                    }
                    // This condition should be considered if controller is NULL or NGen.
                    if (psReturn.Type == Utilities.tmpCurrentProvider.Type && psReturn.Parameters["mappingId"] == Utilities.tmpCurrentProvider.Parameters["mappingId"])
                    {
                        Utilities.isModelInSameFamily = true;
                        currentModelNumber = Utilities.tmpCurrentProvider.Name;
                        return psReturn;
                    }
                    else
                    {
                        #region Model Compatibility

                        string strCurr = Utilities.tmpCurrentProvider.Name;
                        string strFile = psReturn.Name;

                        if (strCurr.Contains("Standard 16"))
                        {
                            strCurr = "16 Configs";
                        }
                        if (strCurr.Contains("Standard 32"))
                        {
                            strCurr = "32 Configs";
                        }
                        if (strFile.Contains("Standard 16"))
                        {
                            strFile = "16 Configs";
                        }
                        if (strFile.Contains("Standard 32"))
                        {
                            strFile = "32 Configs";
                        }

                        if (!Utilities.isOfflineConfigurationFile && Members.NGTModels != null && Members.NGTModels.Contains(strFile))
                        {
                            System.Windows.Forms.MessageBox.Show(strFile + Renritia.Common.Resources.MessageResource.Modeldoesnotsupportthisfeature, "SelbeRel", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            Utilities.isModelInSameFamily = false;
                            currentModelNumber = Utilities.tmpCurrentProvider.Name;
                            Utilities.isNgenModel = true;
                            return Utilities.tmpCurrentProvider;
                        }
                        else
                        {
                            if (!Utilities.isOfflineConfigurationFile)
                            {
                                // With a non-offline file, a standard 16 or 32 config file does
                                // not load against a different current model.
                                if (strFile == "32 Configs" || strFile == "16 Configs")
                                {
                                    System.Windows.Forms.MessageBox.Show(Renritia.Common.Resources.MessageResource.ValidationForPCCardForStandardMicro, "SelbeRel", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                    Utilities.isModelInSameFamily = false;
                                    currentModelNumber = Utilities.tmpCurrentProvider.Name;
                                    // Iris 8.6 : Release to 16 Config is not going well. Incompatible message comes even if USB is connected.
                                    return Utilities.tmpCurrentProvider;
                                }
                            }
                        }
                        #endregion

                        // Return the current file if a USB is connected and the data is being read.
                        if (Utilities.isFromUSB)
                        {
                            Utilities.isModelInSameFamily = false;
                            blnIsModelSelectedbyUser = true;
                            currentModelNumber = psReturn.Name;
                            return psReturn;
                        }

                        // Copy Intelliset from a file
                        if (Utilities.glblnViewCopyIntelliset)
                        {
                            Utilities.glblnIntellisetModelChanged = true;
                            Utilities.isModelInSameFamily = false;
                            blnIsModelSelectedbyUser = true;
                            currentModelNumber = psReturn.Name;
                            return psReturn;
                        }

                        // If the user declines, the current model's provider is returned, and
                        // Initialize then does not give the setup the file data.
                        System.Windows.Forms.DialogResult dr = System.Windows.Forms.MessageBox.Show(string.Format("The Current Model is \"{0}\" and selected configuration file is for \"{1}\" model. Do you want to continue ?", strCurr, strFile), "SelbeRel", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                        if (dr == System.Windows.Forms.DialogResult.Yes)
                        {
                            Utilities.glblnIntellisetModelChanged = true;
                            Utilities.isModelInSameFamily = false;
                            blnIsModelSelectedbyUser = true;
                            currentModelNumber = psReturn.Name;
                            return psReturn;
                        }
                        else
                        {
                            Utilities.glblnIntellisetModelChanged = false;
                            Utilities.isModelInSameFamily = false;
                            currentModelNumber = Utilities.tmpCurrentProvider.Name;
                            return Utilities.tmpCurrentProvider;
                        }
                    }
                    #endregion
                }
            }
            // This is reached only from the online branch when no provider matches the map id, and
            // it makes Initialize throw UnknownModelNumber.
            return null;
        }

        /// <summary>
        /// Given a file, read the header stream and determine the Model number from the Control Panel
        /// </summary>
        /// <returns>the Control Panel model number as a string</returns>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand , Unrestricted=true)]
        private string GetModelId()
        {
            string header = string.Empty;
            Renritia_file_Type = false;
            Advance_file_type = false;
            try
            {
                if (dataBuffer != null && dataBuffer.Length > 0)
                {
                    byte[] dataBegin = new byte[4];
                    System.Buffer.BlockCopy(dataBuffer, 0, dataBegin, 0, 4);

                    // Identify if configuration file is for RenritiaCommand -> for Iris 2.0.0
                    if (Utilities.ByteToString(dataBegin).ToLower() == ".set")
                    {
                        ZenithConfigurationFileHeader config = new ZenithConfigurationFileHeader();
                        int lenHeader = Members.GetSize(config);
                        // The array is created with exactly lenHeader bytes, so the length check
                        // below can never be true. A buffer shorter than the header makes
                        // BlockCopy throw, and the catch at the end turns that into
                        // InvalidSettingsFile.
                        byte[] arrayHeader = new byte[lenHeader];
                        //Check 1- BrirorenMate Issue For RenritiaCommand Configuration File..
                        if (arrayHeader.Length < lenHeader)
                        {
                            //Iris 2.0.0
                            throw new Renritia.Common.InvalidSettingsFile("Invalid Settings File");
                        }
                        System.Buffer.BlockCopy(dataBuffer, 0, arrayHeader, 0, lenHeader);
                        config = (ZenithConfigurationFileHeader)Members.Pack(arrayHeader, typeof(ZenithConfigurationFileHeader));
                        //Brand New Microprocessor Model
                        header = config.UnitModelType.ToString();
                        Renritia_file_Type = true;
                        return header;
                    }


                    //Advance Checksum check

                    if (dataBegin[0] == 171 && dataBegin[1] == 205)
                    {
                        Advance_file_type = true;
                    }
                    ConfigurationFileHeader fileHeader = new ConfigurationFileHeader();
                    int len = Members.GetSize(fileHeader);
                    byte[] array = new byte[len];
                    //Check 1- BrirorenMate Issue For RenritiaCommand Configuration File..
                    if (dataBuffer.Length < len)
                    {
                        this.setup = null;
                        this.dataBuffer = null;
                        throw new Renritia.Common.InvalidSettingsFile("Invalid Settings File");
                    }
                    System.Buffer.BlockCopy(dataBuffer, 0, array, 0, len);
                    fileHeader = (ConfigurationFileHeader)Members.Pack(array, typeof(ConfigurationFileHeader));
                    header = fileHeader.nModelNumber.ToString();
                    isSummitFile = false;
                    // For model 50, a zero nSSOffset marks a Summit file, and the offline provider
                    // match then treats the file as Summit.
                    if (header == "50")
                    {
                        if (fileHeader.nSSOffset == 0)
                            isSummitFile = true;
                        else
                            isSummitFile = false;
                    }
                    else if (header == "48" && Advance_file_type)
                    {
                        header = "46";
                    }
                }


            }
            catch
            {
                this.setup = null;
                this.dataBuffer = null;
                throw new Renritia.Common.InvalidSettingsFile("Invalid Settings File");
            }

            // An empty or null buffer returns an empty string, so the Setup getter matches a map
            // id that was never set.
            return header;
        }
        /// <summary>
        /// Returns an instance of the IStrategy class, which is associated with a given model number
        /// </summary>
        /// <param name="settings">The ProviderSettings from the App.config (parameters are mapId, and fileName</param>
        /// <param name="type">A Renritia.DataLink type, which should be "Renritia.DataLink.PentaSettingsStrategy" or "Renritia.DataLink.WindomSettigsStrategy" or "Renritia.DataLink.Reefer4SettingsStrategy" </param>
        /// <returns>an object of one of the above mentioned types</returns>
        private static SettingsStrategy Instantiate(ProviderSettings settings, Type type)
        {
            System.Reflection.Assembly asm = null;
            SettingsStrategy setup = null;
            
            asm = System.Reflection.Assembly.GetAssembly(type);
            
            // A blank type makes this return null, and the Settings constructor then throws when
            // it subscribes to events.
            string strTypeName = settings.Type == null ? null : settings.Type.Trim();
            if (!string.IsNullOrEmpty(strTypeName))
            {
                // The type is looked up in the assembly that defines SettingsStrategy, ignoring
                // case, and it throws if the type is not found.
                setup = Activator.CreateInstance(asm.GetType(strTypeName, true, true), new object[] { settings }) as SettingsStrategy;
            }
            
            

            return setup;
        }

        #endregion
        /// <summary>
        /// This is a shallow copy: the setup, the data buffer and the strings are shared with the
        /// original.
        /// </summary>
        public static SettingsAdapter Copy(SettingsAdapter tmpsettings)
        {
            if (tmpsettings != null)
            { tmpsettings = (SettingsAdapter)tmpsettings.MemberwiseClone(); }

            return tmpsettings;
        }


    }
}
