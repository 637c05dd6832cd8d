/*
 * Converts controller settings between binary images and an in-memory dictionary of named
 * intellisets, each a Hashtable of sections keyed by SectionName, whose first entry acts as the
 * standard intelliset. ReadSettingsFile or ReadPCCardFile parse bytes into the shared
 * settingsFile; LoadAllIntellisetsNew then builds one table per name, decodes each SSID's bytes
 * into element values and flags elements that differ from the standard. Writing first runs
 * CheckForUseForAllIntellisets(false), flattens and sorts each intelliset, lets LoadSettingsFile
 * build the segments and total size, then emits bytes through WriteToFileBuffer and SaveDotSetFile
 * or WriteToFilePCCardBuffer. Progress events share one counter.
 */
using System;
using System.Collections;
using System.IO;
using static Renritia.DataLink.PCMIADevice;
using Renritia.Common;
using System.Security.Permissions;
using static Renritia.Common.Enumerations;
using System.Configuration;
using System.Collections.Generic;

namespace Renritia.DataLink
{
    /// <summary>
    /// AdvancedSettingsStrategy : This class implements the SettingsStrategy Advanced Controller's setting file.
    /// </summary>
    public class AdvancedSettingsStrategy : SettingsStrategy
    {
        /// <summary>
        /// Card address where WriteToFilePCCardBuffer places the intellisetOldSegment header and
        /// chunk pairs, whose size and checksum go into cfgHdr; ReadPCCardFile does not use this
        /// constant.
        /// </summary>
        private const long CA_SSADDR = 131072;

        /// <summary>
        /// Card address of the maintenance segment, written by WriteToFilePCCardBuffer and used by
        /// ReadPCCardFile when the maintenance header's segment/offset pair computes to zero.
        /// </summary>
        private const long CA_MAINTADDR = 196608;

        /// <summary>
        /// Card address of intellisetSegment. It equals segment 4, offset 0 in the (Segment
        /// &lt;&lt; 16) + Offset form, which is exactly what InitializingSS2HeaderForPCCard stores
        /// in cfg2Hdr, so a card written here is read back from the same place.
        /// </summary>
        private const long CA_SSADDR2 = 262144;

        /// <summary>
        /// Card address of the dot-set segment, with the same zero fallback in ReadPCCardFile as
        /// the maintenance and intelliset addresses.
        /// </summary>
        private const long CA_DOTSETADDR = 327680;

        /// <summary>
        /// Provider configuration: its Name selects master XML data and its "mappingId" parameter
        /// feeds SettingsFile; LoadSettingsFile dereferences it without a null check, so writing
        /// needs a non-null provider.
        /// </summary>
        private ProviderSettings provider;
        /// <summary>
        /// Intelliset name to a table of SectionName to section. LoadDefaultData,
        /// LoadAllIntellisets, LoadAllIntellisetsNew, RenameIntelliset and ReorderIntelliset
        /// replace it wholesale, and several methods treat its first enumerated key as the standard
        /// intelliset.
        /// </summary>
        private Dictionary<string, Hashtable> intellisetDictionary;
        /// <summary>
        /// Parsed or generated binary segments. ReadSettingsFile, ReadPCCardFile and
        /// LoadSettingsFile each replace it, and the Fill and Write methods use whichever instance
        /// is current, so a read must precede filling and LoadSettingsFile must precede writing.
        /// </summary>
        private SettingsFile settingsFile;
        /// <summary>
        /// Running count reported by HandleProcessProgress; HandleInitProcess resets it to zero at
        /// the start of each operation.
        /// </summary>
        private int progress;

        #region constructor
        /// <summary>
        /// Static, so shared by every instance; WriteSetup stores its setup mode here before
        /// building the file.
        /// </summary>
        public static EnumSetupModes SetupModes { get; set; }

        /// <summary>
        /// AdvancedSettingsStrategy : AdvancedSettingsStrategy class default constructor,
        /// initializes the members of the class.
        /// </summary>
        public AdvancedSettingsStrategy(ProviderSettings settings)
        {
            // The provider may be null; GetIntelisetData and GetRangeProtectParams then skip the
            // master XML lookup.
            provider = settings;
        }
        #endregion constructor

        #region public methods

        /// <summary>
        /// GetIntelisetData: This method returns the IntellisetData.
        /// </summary>
        /// <returns>Intelliset Data.</returns>
        public override IntelisetData GetIntelisetData()
        {
            // With no provider the static intelisetData is returned as it is; with one, whatever
            // the lookup returns, null included, replaces the static field for every instance.
            if (provider != null)
            {
                intelisetData = MasterXMLReader.GetIntelisetData(provider.Name);
            }
            return intelisetData;

        }

        /// <summary>
        /// GetRangeProtectParams: This method returns the RangeProtect Parameters.
        /// </summary>
        /// <returns>string[] array of RangeProtect Parameters.</returns>
        public override string[] GetRangeProtectParams()
        {
            string[] rangeProtect = null;
            // Stays null when no provider is set, so callers must handle a null array.
            if (provider != null)
            {
                rangeProtect = MasterXMLReader.GetRangeProtectParams(provider.Name);

            }

            return rangeProtect;
        }

        public override Dictionary<string, Hashtable> IntellisetDictionary
        {
            // Exposes the live dictionary, not a copy, so changes made through it reach every
            // later write.
            get { return this.intellisetDictionary; }
        }
        #endregion public methods

        #region Events
        /// <summary>
        /// Raised once per unit of work, with Index holding the running count from progress.
        /// </summary>
        public override event SettingEventHandler OnProcessProgress;

        /// <summary>
        /// Raised at the start of an operation, with Index holding the expected total and
        /// ParameterName a short label such as "Load Sections".
        /// </summary>
        public override event SettingEventHandler OnInitProcess;

        /// <summary>
        /// Raised when an operation ends, with empty event arguments.
        /// </summary>
        public override event SettingEventHandler OnCompleteProcess;

        private void HandleProcessProgress()
        {
            SetupEventArgs e = new SetupEventArgs();

            // Pre-increment, so the first report after HandleInitProcess carries 1; three calls
            // report 1, 2 and 3.
            e.Index = ++this.progress;
            if (OnProcessProgress != null)
            {
                OnProcessProgress(this, e);
            }
        }

        private void HandleInitProcess(int value, string message)
        {
            SetupEventArgs e = new SetupEventArgs();

            e.Index = value;
            e.ParameterName = message;
            // Resetting here makes each operation's progress start again from 1, whatever earlier
            // runs reached.
            this.progress = 0;
            if (OnInitProcess != null)
            {
                OnInitProcess(this, e);
            }
        }

        private void HandleCompleteProcess()
        {
            SetupEventArgs e = new SetupEventArgs();
            // Listeners get a fresh SetupEventArgs with neither index nor name set.
            if (OnCompleteProcess != null)
            {
                OnCompleteProcess(this, e);
            }
        }

        #endregion

        #region methods
        #region Read settings.

        /// <summary>
        /// LoadAllSectionInformation: This method loads all interlliset in to dictionary after reading the inputted file.
        /// </summary>
        /// <param name="controllerName">Name of the controller.</param>
        /// <param name="fileBuffer">File content.</param>
        public override void LoadAllSectionInformation(string controllerName, byte[] fileBuffer)
        {
            // The file must be parsed before the chunk pair count is taken, since ReadSettingsFile
            // replaces settingsFile.
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.LoadAllSectionInformation");
            this.ReadSettingsFile(fileBuffer, controllerName);
            // The chunk pair count serves as the expected total reported to OnInitProcess.
            int totalParameterCount = this.settingsFile.intellisetSegment.GetChunkPairCount();
            this.HandleInitProcess(totalParameterCount, "Load Sections");
            // The names come from the file's intelliset segment, so the dictionary is rebuilt in
            // file order with the file's first name as the standard.
            this.LoadAllIntellisetsNew(controllerName, this.settingsFile.intellisetSegment.IntellisetNames);
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.LoadAllSectionInformation");
            // LoadAllIntellisetsNew already raises OnCompleteProcess, so listeners see it twice
            // for one load.
            this.HandleCompleteProcess();
        }

        /// <summary>
        /// LoadDefaultData: This method loads default data in to dictionary during program startup.
        /// <param name="controllerName">Name of the controller.</param>
        /// </summary>
        public override void LoadDefaultData(string controllerName)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.LoadDefaultData");

            // Builds one intelliset holding a section for each SettingSection member.
            Hashtable parameters = new Hashtable();
            foreach (SettingSection sectionEnum in System.Enum.GetValues(typeof(SettingSection)))
            {
                // Each SettingSection member name must also name a SectionName member, matched
                // without regard to case, otherwise Enum.Parse throws and nothing is loaded.
                SectionName sectionName = (SectionName)System.Enum.Parse(typeof(SectionName), sectionEnum.ToString(), true);
                // Unlike LoadAllIntellisets, a null section is stored too; Hashtable accepts null
                // values, so readers of this table may meet null entries.
                ISection section = SectionReader.GetSection(sectionName, controllerName, true);
                parameters.Add(sectionName, section);
            }
            // The previous dictionary is discarded; after this call there is exactly one
            // intelliset.
            this.intellisetDictionary = new Dictionary<string, Hashtable>();
            // Refreshes the shared static intelisetData from the master data for this provider
            // before the name is chosen.
            intelisetData = this.GetIntelisetData();
            // A null result, from the lookup or from the shared field, falls back to the fixed
            // name below.
            if (intelisetData != null)
            {
                this.IntellisetDictionary.Add(intelisetData.DefaultIntellisetName, parameters);
            }
            else
            {
                this.IntellisetDictionary.Add("STANDARD INTELLISET", parameters);
            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.LoadDefaultData");
        }



        /// <summary>
        /// Sorts the standard intelliset's Defrost elements into two lockout lists for
        /// CheckForUseForAllIntellisets. Elements whose name contains "lockout" in any case and
        /// whose value is "1" count as switched on; other elements flagged "false" are looked up
        /// for their lockout dependency. A dependency that is switched on goes to the first list,
        /// any other to the second, and duplicates are kept. Example: a "false" element depending
        /// on lockout L puts L in the first list when L's value is "1" and in the second when it is
        /// "0".
        /// </summary>
        private ArrayList GetLockOutParameters(ISectionElement[] elementCollection)
        {
            ISectionElement element = null;
            List<string> lockoutEnabledParameters = new List<string>();
            List<string> lockoutOnParameters = new List<string>();
            List<string> dependantUnLocked = new List<string>();
            List<string> lockOutEnabledMismatch = new List<string>();
            for (int i = 0; i < elementCollection.Length; i++)
            {
                element = elementCollection[i];
                // The name test lowercases first, so "SleepModeLockout" and "LOCKOUT" both count
                // as lockout elements.
                if (element.Name.ToLower().Contains("lockout"))
                {
                    if (element.Value == "1")
                    {
                        lockoutOnParameters.Add(element.Name);
                    }
                }
                else if (element.UseForAllIntellisets != null && element.UseForAllIntellisets.ToLower().Equals("false"))
                {
                    lockoutEnabledParameters.Add(element.Name);
                }
            }
            for (int j = 0; j < lockoutEnabledParameters.Count; j++)
            {
                string lockoutParameter = new MasterXMLReader().GetLockoutDependency(lockoutEnabledParameters[j]);
                // An empty or null dependency leaves the element out of both lists.
                if (!string.IsNullOrEmpty(lockoutParameter))
                {
                    if (lockoutOnParameters.Contains(lockoutParameter))
                    {
                        dependantUnLocked.Add(lockoutParameter);
                    }
                    else
                    {
                        lockOutEnabledMismatch.Add(lockoutParameter);
                    }
                }
            }
            // Always two lists in fixed order; the caller checks Count == 2 and reads index 0 as
            // the switched-on lockouts and index 1 as the rest.
            return new ArrayList() { dependantUnLocked, lockOutEnabledMismatch };
        }

        /// <summary>
        /// Collects the lockout parameters that must stay unlocked in another intelliset's Defrost
        /// section. A first pass takes every enabled, visible element flagged "true" with a value
        /// and no "lockout" in its name, records its lockout dependency once, and gathers the
        /// comma-separated names of its ElementMap. A second pass walks those mapped names once,
        /// adding the dependencies of mapped elements that pass the same test without the
        /// visibility check. Mapped elements' own maps are not followed. Example: X flagged "true"
        /// with dependency XL and map "Y,Z" gives XL, then Y's dependency if Y qualifies.
        /// </summary>
        private List<string> GetDependancyParametersToUnlock(ISectionElement[] elementCollection)
        {
            MasterXMLReader reader = new MasterXMLReader();
            List<string> dependantParametersToUnlock = new List<string>();
            List<string> elementsMap = new List<string>();

            for (int i = 0; i < elementCollection.Length; i++)
            {
                ISectionElement tmpElement = elementCollection[i];
                // Enable and Visible are compared as lowercase text with "true", so only true
                // values pass.
                if (tmpElement.Enable.ToString().ToLower() == "true" && tmpElement.Visible.ToString().ToLower() == "true")
                {
                    if (tmpElement.UseForAllIntellisets != null && tmpElement.UseForAllIntellisets.ToLower().Equals("true") && tmpElement.Value != null && !tmpElement.Name.Contains("lockout"))
                    {
                        string lockoutParameter = reader.GetLockoutDependency(elementCollection[i].Name);
                        // Dependencies are stored once each, so several elements sharing a lockout
                        // add it a single time.
                        if (!string.IsNullOrEmpty(lockoutParameter) && !dependantParametersToUnlock.Contains(lockoutParameter))
                        {
                            dependantParametersToUnlock.Add(lockoutParameter);
                        }
                        if (elementCollection[i].ElementMap != null)
                        {
                            char[] delimiter = new char[] { ',' };
                            // RemoveEmptyEntries drops blanks, so "A,,B" yields A and B; names are
                            // not trimmed, so " B" stays distinct from "B".
                            string[] splitParameters = elementCollection[i].ElementMap.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                            for (int j = 0; j < splitParameters.Length; j++)
                            {
                                if (!elementsMap.Contains(splitParameters[j]))
                                {
                                    elementsMap.Add(splitParameters[j]);
                                }
                            }
                        }
                    }
                }
            }
            // With no mapped names the first-pass list is the result.
            if (elementsMap.Count > 0)
            {
                // Mapped names that are already dependencies need no further lookup and are taken
                // out of the map first.
                for (int i = 0; i < dependantParametersToUnlock.Count; i++)
                {
                    if (elementsMap.Contains(dependantParametersToUnlock[i]))
                    {
                        elementsMap.Remove(dependantParametersToUnlock[i]);
                    }
                }
                if (elementsMap.Count <= 0)
                    return dependantParametersToUnlock;
                // One walk over the collection resolves the remaining mapped names; a mapped name
                // matching no element simply stays in elementsMap and is ignored.
                for (int i = 0; i < elementCollection.Length; i++)
                {
                    if (elementsMap.Count == 0)
                        break;
                    if (elementsMap.Contains(elementCollection[i].Name))
                    {
                        ISectionElement tmpElement = elementCollection[i];
                        // Same test as the first pass except that visibility is not required for
                        // mapped elements.
                        if (tmpElement.Enable.ToString().ToLower() == "true" && tmpElement.UseForAllIntellisets != null && tmpElement.UseForAllIntellisets.ToLower().Equals("true") && tmpElement.Value != null && !tmpElement.Name.Contains("lockout"))
                        {
                            string lockoutParameter = reader.GetLockoutDependency(elementCollection[i].Name);
                            if (!string.IsNullOrEmpty(lockoutParameter) && !dependantParametersToUnlock.Contains(lockoutParameter))
                            {
                                dependantParametersToUnlock.Add(lockoutParameter);
                            }
                        }
                        // Removing the name stops a duplicate element name from being processed
                        // twice and lets the loop end early once every mapped name is handled.
                        elementsMap.Remove(elementCollection[i].Name);
                    }
                }
            }
            return dependantParametersToUnlock;
        }

        /// <summary>
        /// Reconciles every intelliset against the standard (first) one. With IsLoad true it marks
        /// standard elements "true" in UseForAllIntellisets when another intelliset holds a
        /// different value; with IsLoad false, as WriteSetup and WriteAllSectionToPCCard call it,
        /// it copies the standard value of elements flagged "false" into the other intellisets and
        /// applies Defrost lockout values. Intellisets are compared section by section, with one
        /// progress step per section and intelliset pair. At least one intelliset must exist, since
        /// the standard table is cloned below.
        /// </summary>
        private void CheckForUseForAllIntellisets(bool IsLoad)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.CheckForUseForAllIntellisets");
            ArrayList lockoutAndMismatchFilterList = new ArrayList();
            List<string> lockoutOnParameters = new List<string>();
            List<string> lockoutOffParamerts = new List<string>();
            List<string> dependantParametersToUnlock = new List<string>();
            ISectionElement defaultSectinonElement;
            ISectionElement sectionElement;

            ISectionElement elementOfRemoveMoisture = null;
            ISection parameterGroup = null;
            Hashtable intelliset = null;
            // Names of parent elements that have child maps in the master XML; used below to tie a
            // child's difference or flag back to its parent.
            ArrayList intellisetchildMapCollection = MasterXMLReader.GetDependencyParameters("IntellisetChildMap");
            Dictionary<string, Hashtable> dicIntellisets = new Dictionary<string, Hashtable>();
            // Copies references into a local dictionary so the standard entry can be removed from
            // it without touching intellisetDictionary.
            foreach (KeyValuePair<string, Hashtable> defaultIntelliset in this.IntellisetDictionary)
            {
                dicIntellisets.Add(defaultIntelliset.Key, defaultIntelliset.Value);
                // An intelliset keyed exactly "INTELLI-SLEEP" gets SleepMode set to "1" and marked
                // for the card on every call, before any comparison.
                if (defaultIntelliset.Key == "INTELLI-SLEEP")
                {
                    foreach (SectionElement element in ((Section)defaultIntelliset.Value[SectionName.Defrost]).Element)
                    {
                        if (element.Name.Equals("SleepMode"))
                        {
                            element.Value = "1";
                            element.WriteOnCard = true;
                        }
                    }
                }
            }

            // Takes the first entry as the standard table and drops it from the local dictionary
            // so it is not compared with itself; with a single intelliset the loop breaks first,
            // leaving that one both as standard and as the only intelliset compared.
            foreach (KeyValuePair<string, Hashtable> defaultIntelliset in dicIntellisets)
            {
                intelliset = defaultIntelliset.Value;
                if (dicIntellisets.Count <= 1)
                    break;
                // Removing and breaking at once means the enumeration is never advanced after the
                // change.
                dicIntellisets.Remove(defaultIntelliset.Key);
                break;

            }

            // The total is the number of intellisets compared, while progress advances once per
            // section for each of them.
            this.HandleInitProcess(dicIntellisets.Count, "Read Setting File");

            // Enumerates a clone of the standard table so its sections can be walked while other
            // tables change; the sections inside are the same objects, so flag changes reach the
            // stored standard intelliset.
            IDictionaryEnumerator defaultEnumerator = ((Hashtable)intelliset.Clone()).GetEnumerator();
            while (defaultEnumerator.MoveNext())
            {
                ISection defaultSection = (ISection)defaultEnumerator.Value;
                ISectionElement[] defaultIntellisetCollection = defaultSection.GetSectionElements();
                foreach (KeyValuePair<string, Hashtable> tmpIntelliset in dicIntellisets)
                {
                    Hashtable tmpIntellisetSection = tmpIntelliset.Value;
                    // RemoveKey edits this table in place, so those section keys are taken out of
                    // the stored intelliset itself, not only for this comparison.
                    tmpIntellisetSection = RemoveKey(tmpIntellisetSection);
                    IDictionaryEnumerator enumerator = tmpIntellisetSection.GetEnumerator();
                    HandleProcessProgress();
                    // Stops on the section whose Name matches the standard section's, so
                    // parameterGroup becomes the counterpart section.
                    while (enumerator.MoveNext())
                    {
                        parameterGroup = (ISection)enumerator.Value;

                        if (defaultSection.Name == parameterGroup.Name)
                            break;
                    }
                    ISectionElement[] tmpIntellisetCollection = parameterGroup.GetSectionElements();


                    // Lockout lists are computed from the standard Defrost elements and kept in
                    // the outer variables; other sections leave them as they are.
                    if (string.Compare(parameterGroup.Name, SectionName.Defrost.ToString(), true) == 0)
                    {

                        lockoutAndMismatchFilterList = this.GetLockOutParameters(defaultIntellisetCollection);
                        // GetLockOutParameters always returns two lists, so both variables are
                        // replaced each time a Defrost section is reached.
                        if (lockoutAndMismatchFilterList != null && lockoutAndMismatchFilterList.Count == 2)
                        {
                            lockoutOnParameters = lockoutAndMismatchFilterList[0] as List<string>;
                            lockoutOffParamerts = lockoutAndMismatchFilterList[1] as List<string>;
                        }
                    }

                    if (string.Compare(parameterGroup.Name, SectionName.Defrost.ToString(), true) == 0)
                    {
                        // Recomputed per intelliset from that intelliset's own Defrost elements,
                        // so each intelliset keeps its own set of lockouts that must stay open.
                        dependantParametersToUnlock = this.GetDependancyParametersToUnlock(tmpIntellisetCollection);
                    }


                    for (int i = 0; i < defaultIntellisetCollection.Length; i++)
                    {
                        defaultSectinonElement = defaultIntellisetCollection[i];
                        for (int j = 0; j < tmpIntellisetCollection.Length; j++)
                        {
                            sectionElement = tmpIntellisetCollection[j];
                            // In Defrost, a lockout from the first list is forced to "1" unless
                            // this intelliset needs it unlocked, and a lockout from the second
                            // list is forced to "0".
                            if (string.Compare(parameterGroup.Name, SectionName.Defrost.ToString(), true) == 0)
                            {
                                if (lockoutOnParameters.Contains(sectionElement.Name) && !dependantParametersToUnlock.Contains(sectionElement.Name))
                                {
                                    sectionElement.Value = "1";
                                }
                                else if (lockoutOffParamerts.Contains(sectionElement.Name))
                                {
                                    sectionElement.Value = "0";
                                }


                            }
                            // When the standard element is REMOVEMOISTURE, the first element of
                            // this section in the other intelliset whose value is "1" sets the
                            // standard flag to "false", marks that element for writing and ends
                            // the inner scan for it.
                            if (defaultSectinonElement.Name == "REMOVEMOISTURE")
                            {
                                if (sectionElement.Value == "1")
                                {
                                    defaultSectinonElement.UseForAllIntellisets = "false";
                                    sectionElement.WriteOnCard = true;
                                    break;
                                }
                            }

                            // Load path: a differing value between same-named elements that agree
                            // on WriteOnCard marks the standard element "true" and ends the scan
                            // for that standard element.
                            if (IsLoad)
                            {
                                if ((defaultSectinonElement.UseForAllIntellisets != null))
                                {
                                    if ((defaultSectinonElement.Name == sectionElement.Name) && (defaultSectinonElement.WriteOnCard == sectionElement.WriteOnCard) &&
                                        (defaultSectinonElement.Value != sectionElement.Value))
                                    {
                                        defaultSectinonElement.UseForAllIntellisets = "true";

                                        if (sectionElement.Name == "PerishRestartTemp" || sectionElement.Name == "FrozenRestartTemp")
                                        {
                                            if (defaultSectinonElement.Value == "1.9" && sectionElement.Value == defaultSectinonElement.Value)
                                            {
                                                defaultSectinonElement.UseForAllIntellisets = "false";
                                            }
                                        }
                                        break;
                                    }
                                }
                                // A child-map parent found here is remembered across later element
                                // pairs, so its children can raise its flag when they are reached.
                                foreach (string element in intellisetchildMapCollection)
                                {
                                    if (defaultSectinonElement.Name == element && sectionElement.Name == element)
                                    {
                                        elementOfRemoveMoisture = defaultSectinonElement;
                                    }
                                }
                                if (elementOfRemoveMoisture != null)
                                {
                                    // The parent's children come from the master XML; a child
                                    // whose value differs in this intelliset sets the parent to
                                    // "true" and clears the remembered parent.
                                    ArrayList removeMoistureIntellisetChildMapCollection = new ArrayList(new MasterXMLReader().GetIntellisetChildMap(elementOfRemoveMoisture.Name));
                                    foreach (string element in removeMoistureIntellisetChildMapCollection)
                                    {
                                        if (defaultSectinonElement.Name == element && sectionElement.Name == element)
                                        {
                                            if (defaultSectinonElement.Value != sectionElement.Value)
                                            {
                                                elementOfRemoveMoisture.UseForAllIntellisets = "true";
                                                elementOfRemoveMoisture = null;
                                                break;
                                            }
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // Write path: an element whose name contains "ProductShield" and
                                // that is a child of a remembered parent takes over the parent's
                                // flag on both sides, so the copy below follows the parent.
                                if (sectionElement.Name.Contains("ProductShield"))
                                {
                                    foreach (string element in intellisetchildMapCollection)
                                    {
                                        if (defaultSectinonElement.Name == element && sectionElement.Name == element)
                                        {
                                            elementOfRemoveMoisture = defaultSectinonElement;
                                        }
                                    }
                                    if (elementOfRemoveMoisture != null)
                                    {
                                        ArrayList removeMoistureIntellisetChildMapCollection = new ArrayList(new MasterXMLReader().GetIntellisetChildMap(elementOfRemoveMoisture.Name));
                                        foreach (string element in removeMoistureIntellisetChildMapCollection)
                                        {
                                            if (defaultSectinonElement.Name == element && sectionElement.Name == element)
                                            {
                                                sectionElement.UseForAllIntellisets = elementOfRemoveMoisture.UseForAllIntellisets;
                                                defaultSectinonElement.UseForAllIntellisets = elementOfRemoveMoisture.UseForAllIntellisets;
                                                break;
                                            }
                                        }
                                    }

                                }
                                // Only elements the standard flags "false" are synchronised;
                                // "true" and null leave each intelliset's value alone.
                                if (defaultSectinonElement.UseForAllIntellisets != null)
                                {
                                    if (defaultSectinonElement.UseForAllIntellisets == "false")
                                    {
                                        if ((defaultSectinonElement.Name == sectionElement.Name) &&
                                            (defaultSectinonElement.Value != sectionElement.Value))
                                        {
                                            // The length check keeps Substring(0, 3) in range;
                                            // keys shorter than three trimmed characters skip the
                                            // Range Protect exception entirely.
                                            if (tmpIntelliset.Key.ToString().Trim().Length > 2)
                                            {
                                                // In the intelliset named "RANGE PROTECT", or any
                                                // whose name starts with "RP:" in any case (for
                                                // example "rp:Frozen"), these six range settings
                                                // keep their own values.
                                                if ((tmpIntelliset.Key.ToString().Trim() == "RANGE PROTECT" || tmpIntelliset.Key.ToString().Trim().ToUpper().Substring(0, 3) == "RP:")
                                                     && ((sectionElement.Name == "Range1Lock")
                                                     ||
                                                     (sectionElement.Name == "Range1MinimumTemp")
                                                     ||
                                                     (sectionElement.Name == "Range2MinimumTemp")
                                                     ||
                                                     (sectionElement.Name == "Range2MaximumTemp")
                                                     ||
                                                     (sectionElement.Name == "RangeProtectMaxTempLockout")
                                                     ||
                                                     (sectionElement.Name == "RangeProtectMinTempLockout"))
                                                    )
                                                {
                                                    break;

                                                }
                                            }

                                            // Otherwise the other intelliset takes the standard
                                            // value; break moves on to the next standard element,
                                            // since each name is matched once.
                                            sectionElement.Value = defaultSectinonElement.Value;
                                            break;
                                        }

                                    }
                                }
                            }
                        }
                    }

                }
            }

            this.HandleCompleteProcess();
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.CheckForUseForAllIntellisets");

        }

        /// <summary>
        /// RemoveKey: This method removes the unwanted key from the hash table it has key like TripComment, Microprocessor, TripStart, etc.
        /// </summary>
        /// <param name="tempHashtable">Passing hash table as parameter.</param>
        /// <returns>Return Hash Table
        /// </returns>
        private Hashtable RemoveKey(Hashtable tempHashtable)
        {
            // Keys are copied to an array first because removing from a Hashtable while
            // enumerating its Keys would throw.
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.RemoveKey");
            object[] myArrayList = new object[tempHashtable.Keys.Count];
            tempHashtable.Keys.CopyTo(myArrayList, 0);
            foreach (object s in myArrayList)
            {
                // Keys are compared through ToString, so SectionName keys match on their member
                // names; the seven listed sections are dropped and the same table object is
                // returned.
                if (s.ToString() == "TripComment" || s.ToString() == "MicroprocessorInformation" ||
                    s.ToString() == "TripStart" || s.ToString() == "ManualDefrost" ||
                    s.ToString() == "PreTrip" || s.ToString() == "DateTime" || s.ToString() == "SetNewMicroHours")
                {
                    tempHashtable.Remove(s);
                }
            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.RemoveKey");
            return tempHashtable;

        }


        /// <summary>
        /// WriteSetup: This method writes the settings from the dictionary to the file.
        /// </summary>
        /// <param name="fileName">File name that need to be written.</param>
        /// <param name="controllerName">Name of the controller.</param>        
        public override bool WriteSetup(String fileName, String controllerName, EnumSetupModes setupMode)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.WriteSetup");
            // Recorded before anything else so code reading SetupModes sees the mode for this
            // write.
            AdvancedSettingsStrategy.SetupModes = setupMode;
            // Synchronises flagged values across intellisets before they are flattened; this
            // changes the live dictionary even if the write is refused later.
            this.CheckForUseForAllIntellisets(false);
            Dictionary<string, Hashtable> INTELLISETDICTIONARYTEMP = new Dictionary<string, Hashtable>();
            // Shared scratch array reused for every intelliset; each intelliset's sections
            // together must fit its 500 slots, and only the first param_iCounter entries are
            // copied out, so leftovers from an earlier intelliset are never used.
            ISectionElement[] section = new ISectionElement[500];
            // The numeric string is parsed into a SectionName value, and all of an intelliset's
            // elements are stored under that single key for LoadSettingsFile.
            SectionName sectionName = ((SectionName)System.Enum.Parse(typeof(SectionName), (52).ToString(), true));
            int param_iCounter = 0;
            if (this.intellisetDictionary != null)
            {
                foreach (KeyValuePair<string, Hashtable> parameter in this.intellisetDictionary)
                {
                    Hashtable parameters = new Hashtable();
                    // Restarts at slot 0 for each intelliset.
                    param_iCounter = 0;
                    IDictionaryEnumerator enumerator = parameter.Value.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        ISectionElement[] tmpSection = ((ISection)enumerator.Value).GetSectionElements();
                        tmpSection.CopyTo(section, param_iCounter);
                        param_iCounter = param_iCounter + tmpSection.Length;
                    }
                    if (param_iCounter != 0)
                    {
                        ISectionElement[] tmpSection = new ISectionElement[param_iCounter];
                        Array.Copy(section, tmpSection, param_iCounter);
                        // Sorting by numeric Abbrevation puts elements in ID order before the
                        // segments are built.
                        tmpSection = SortSectionOnID(tmpSection);
                        ArrayList sectionElementList = new ArrayList();
                        if (tmpSection != null && tmpSection.Length != 0)
                        {
                            for (int index = 0; index < tmpSection.Length; index++)
                            {
                                sectionElementList.Add(tmpSection[index]);
                            }
                        }
                        // The sorted elements are wrapped in one new Section, so LoadSettingsFile
                        // sees a single section per intelliset.
                        Renritia.Common.Section tmpSection123 = new Renritia.Common.Section();
                        tmpSection123.SetSectionElements(sectionElementList);
                        parameters.Add(sectionName, tmpSection123);
                        // Intellisets with no elements are left out of the temporary dictionary.
                        INTELLISETDICTIONARYTEMP.Add(parameter.Key, parameters);
                    }

                }
            }

            int noOfBytesLoad = 0;
            // With no elements anywhere, the unflattened live dictionary goes to LoadSettingsFile
            // instead.
            if (INTELLISETDICTIONARYTEMP.Count != 0)
                noOfBytesLoad = this.LoadSettingsFile(INTELLISETDICTIONARYTEMP, fileName, controllerName);
            else
                noOfBytesLoad = this.LoadSettingsFile(this.intellisetDictionary, fileName, controllerName);
            // Files over 32767 bytes are refused with false before anything reaches disk;
            // settingsFile has already been rebuilt by then.
            if (noOfBytesLoad > 32767)
            {
                return false;
            }
            // The header and segments prepared by LoadSettingsFile are laid out in one buffer of
            // exactly the computed size, then saved.
            byte[] fileBuffer = this.WriteToFileBuffer(noOfBytesLoad);
            this.SaveDotSetFile(fileBuffer, fileName);
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.WriteSetup");
            return true;
        }
        /// <summary>
        /// Exchange sort on the numeric value of Abbrevation, done in place; the same array is
        /// returned. Pairs involving a "Heading" element, a null later element, or an abbreviation
        /// that is null, empty or "." are never swapped, so such elements keep their slots while
        /// the rest are ordered around them. Abbreviations that are compared must parse as Int32.
        /// Example: abbreviations "12", "3", "7" become "3", "7", "12".
        /// </summary>
        private ISectionElement[] SortSectionOnID(ISectionElement[] tmpSection)
        {
            ISectionElement[] variable = tmpSection;
            ISectionElement swap = null;
            if (variable != null)
            {

                for (int x = 0; x < tmpSection.Length - 1; x++)
                {
                    for (int y = x + 1; y < tmpSection.Length; y++)
                    {
                        if (variable[y] != null && variable[y].Type != "Heading" && variable[x].Type != "Heading")
                        {
                            if (variable[y].Abbrevation != null && variable[y].Abbrevation != "" && variable[y].Abbrevation != "."
                                && variable[x].Abbrevation != null && variable[x].Abbrevation != "." && variable[x].Abbrevation != "")
                            {
                                // Larger IDs move later; equal IDs are not swapped.
                                if (Convert.ToInt32(variable[x].Abbrevation) > Convert.ToInt32(variable[y].Abbrevation))
                                {
                                    swap = variable[y];
                                    variable[y] = variable[x];
                                    variable[x] = swap;
                                }
                            }
                        }
                    }
                }
            }

            return variable;

        }
        /// <summary>
        /// Same flow as LoadAllSectionInformation, but the bytes come from the device buffer
        /// through ReadPCCardFile, which also records the card's dot-set file name and may set its
        /// subtype.
        /// </summary>
        public override void LoadAllSectionInformationFromPCCard(string controllerName, DeviceInfo device)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.LoadAllSectionInformation");
            this.ReadPCCardFile(device, controllerName);
            int totalParameterCount = this.settingsFile.intellisetSegment.GetChunkPairCount();
            this.HandleInitProcess(totalParameterCount, "Load Sections");
            this.LoadAllIntellisetsNew(controllerName, this.settingsFile.intellisetSegment.IntellisetNames);
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.LoadAllSectionInformation");
            this.HandleCompleteProcess();
        }

        /// <summary>
        /// Builds the settings for a programming card in device.fileBuffer instead of a file on
        /// disk: values are synchronised, each intelliset is flattened and ID-sorted as in
        /// WriteSetup, LoadSettingsFile builds the segments, and the card subtype is set before
        /// WriteToFilePCCardBuffer lays the bytes out.
        /// </summary>
        public override bool WriteAllSectionToPCCard(DeviceInfo device, string fileName, string controllerName)
        {
            this.CheckForUseForAllIntellisets(false);
            // A file name that starts with the device ID is cut down to what follows "<id>" plus one
            // separator character. For example, with ID 7, "7_TRIP.set" becomes "TRIP.set".
            if (Path.GetFileName(fileName).StartsWith(device.deviceID.ToString()) && Path.GetFileName(fileName).Length > device.deviceID.ToString().Length)
            {
                FileInfo tmpFile = new FileInfo(fileName);
                // FileInfo.Name drops the directory, so the prefix is cut from the bare file name.
                fileName = tmpFile.Name;

                int fileNameLength = fileName.Length;
                int deviceNameLength = device.deviceID.ToString().Length;
                int length = fileNameLength - deviceNameLength - 1;
                fileName = fileName.Substring(deviceNameLength + 1, length);

            }
            Dictionary<string, Hashtable> INTELLISETDICTIONARYTEMP = new Dictionary<string, Hashtable>();
            ISectionElement[] section = new ISectionElement[500];
            // Same single-key flattening as WriteSetup; each intelliset's sections must fit the
            // 500-slot scratch array.
            SectionName sectionName = ((SectionName)System.Enum.Parse(typeof(SectionName), (52).ToString(), true));
            int param_iCounter = 0;
            if (this.intellisetDictionary != null)
            {
                foreach (KeyValuePair<string, Hashtable> parameter in this.intellisetDictionary)
                {
                    Hashtable parameters = new Hashtable();
                    param_iCounter = 0;
                    IDictionaryEnumerator enumerator = parameter.Value.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        ISectionElement[] tmpSection = ((ISection)enumerator.Value).GetSectionElements();
                        tmpSection.CopyTo(section, param_iCounter);
                        param_iCounter = param_iCounter + tmpSection.Length;
                    }
                    if (param_iCounter != 0)
                    {
                        ISectionElement[] tmpSection = new ISectionElement[param_iCounter];
                        Array.Copy(section, tmpSection, param_iCounter);
                        tmpSection = SortSectionOnID(tmpSection);
                        ArrayList sectionElementList = new ArrayList();
                        if (tmpSection != null && tmpSection.Length != 0)
                        {
                            for (int index = 0; index < tmpSection.Length; index++)
                            {
                                sectionElementList.Add(tmpSection[index]);
                            }
                        }
                        Renritia.Common.Section tmpSection123 = new Renritia.Common.Section();
                        tmpSection123.SetSectionElements(sectionElementList);
                        parameters.Add(sectionName, tmpSection123);
                        INTELLISETDICTIONARYTEMP.Add(parameter.Key, parameters);
                    }

                }
            }

            int noOfBytesLoaded = 0;
            if (INTELLISETDICTIONARYTEMP.Count != 0)
                noOfBytesLoaded = this.LoadSettingsFile(INTELLISETDICTIONARYTEMP, fileName, controllerName);
            else
                noOfBytesLoaded = this.LoadSettingsFile(this.intellisetDictionary, fileName, controllerName);
            // Checked before the subtype and the card buffer are touched, so a refused write
            // leaves device.fileBuffer and cardSubType unchanged.
            if (noOfBytesLoaded > 32767)
            {
                return false;
            }

            // More than one intelliset marks the card as INTELLISET; one, or none, as
            // CONFIGURATION.
            if (intellisetDictionary != null)
            {
                if (intellisetDictionary.Count > 1)
                {
                    device.cardSubType = enum_SmartSetSubType.INTELLISET;
                }
                else
                {
                    device.cardSubType = enum_SmartSetSubType.CONFIGURATION;
                }
            }
            // Requires device.fileBuffer to already hold the card headers and to reach past every
            // fixed segment address.
            WriteToFilePCCardBuffer(device);
            return true;
        }

        /// <summary>
        /// WriteToFilePCCardBuffer: This method writes the loaded information into the card buffer
        /// of the device and updates the programming card header.
        /// </summary>
        /// <param name="device">Device whose buffer is written.</param>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public void WriteToFilePCCardBuffer(DeviceInfo device)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.WriteToFileBuffer");

            int param_iByteCount = 0;
            int byteIndex = 0;
            int param_iChecksum = 0;

            //Main Card Header Information
            struct_MainCardHeader mainCardHeader = new struct_MainCardHeader();
            // The programming card header starts right after the main card header, so the main
            // header's size sets where the second header is read and written back.
            int mainCardHeaderSize = Members.GetSize(mainCardHeader);

            byte[] requiredBuffer = new byte[mainCardHeaderSize];
            Array.Copy(device.fileBuffer, 0, requiredBuffer, 0, mainCardHeaderSize);
            // Members.Pack turns the copied bytes into the struct; Members.Unpack further down
            // turns the struct back into bytes.
            mainCardHeader = (struct_MainCardHeader)Members.Pack(requiredBuffer, mainCardHeader.GetType()); // Unpacking the main header

            //ProgCfg Card Information
            struct_ProgCfgCardHeader pCHeader = new struct_ProgCfgCardHeader();
            int pCardSize = Members.GetSize(pCHeader);

            requiredBuffer = new byte[pCardSize];
            Array.Copy(device.fileBuffer, mainCardHeaderSize, requiredBuffer, 0, pCardSize);
            pCHeader = (struct_ProgCfgCardHeader)Members.Pack(requiredBuffer, pCHeader.GetType());

            byte[] tmpHeaderBuffer;

            // Each segment is written at its fixed card address, header first and chunk pairs
            // right after: intellisetOldSegment at CA_SSADDR, intellisetSegment at CA_SSADDR2,
            // maintenance at CA_MAINTADDR and dot-set at CA_DOTSETADDR.
            param_iByteCount = (int)CA_SSADDR;

            // --> Writing INTELLISET2 Information
            tmpHeaderBuffer = this.settingsFile.intellisetOldSegment.WriteIntellisetHeader();
            // Copies go straight into device.fileBuffer, overwriting whatever the card image held
            // at that address.
            Array.Copy(tmpHeaderBuffer, 0, device.fileBuffer, param_iByteCount, tmpHeaderBuffer.Length);
            param_iByteCount += tmpHeaderBuffer.Length;
            byteIndex = tmpHeaderBuffer.Length;

            tmpHeaderBuffer = this.settingsFile.intellisetOldSegment.WriteIntellisetChunkPair();
            Array.Copy(tmpHeaderBuffer, 0, device.fileBuffer, param_iByteCount, tmpHeaderBuffer.Length);
            byteIndex += tmpHeaderBuffer.Length;


            // Size covers header plus chunk pairs; the checksum is the byte sum of that range cut
            // to 8 bits. Example: bytes summing to 0x1F3 store 0xF3.
            pCHeader.cfgHdr.Size = (ushort)byteIndex;
            for (int i = 0; i < byteIndex; i++)
            {
                param_iChecksum = param_iChecksum + device.fileBuffer[CA_SSADDR + i];
            }
            pCHeader.cfgHdr.nChecksum = (byte)param_iChecksum;
            pCHeader.cfgHdr.nUnitModelType = device.smartSetCardModelID;

            byteIndex = 0;
            param_iChecksum = 0;

            // Initializing SS2 Header
            struct_CfgHeader2 cfg2Header = this.InitializingSS2HeaderForPCCard(device);
            // The fresh cfg2Hdr supplies segment 4, offset 0; its size and checksum are replaced
            // once intellisetSegment has been written below.
            pCHeader.cfg2Hdr = cfg2Header;

            // <--- Finished Writing  INTELLISET2 Information

            // --> Writing INTELLISET Information
            param_iByteCount = (int)CA_SSADDR2;
            // Writes intellisetSegment at the address cfg2Hdr points to, which ReadPCCardFile
            // reads back.
            tmpHeaderBuffer = this.settingsFile.intellisetSegment.WriteIntellisetHeader();
            Array.Copy(tmpHeaderBuffer, 0, device.fileBuffer, param_iByteCount, tmpHeaderBuffer.Length);
            param_iByteCount += tmpHeaderBuffer.Length;
            byteIndex = tmpHeaderBuffer.Length;

            tmpHeaderBuffer = this.settingsFile.intellisetSegment.WriteIntellisetChunkPair();
            Array.Copy(tmpHeaderBuffer, 0, device.fileBuffer, param_iByteCount, tmpHeaderBuffer.Length);
            param_iByteCount += tmpHeaderBuffer.Length;
            byteIndex += tmpHeaderBuffer.Length;


            pCHeader.cfg2Hdr.Size = (ushort)byteIndex;
            for (int i = 0; i < byteIndex; i++)
            {
                param_iChecksum = param_iChecksum + device.fileBuffer[CA_SSADDR2 + i];
            }
            pCHeader.cfg2Hdr.nChecksum = (byte)param_iChecksum;
            pCHeader.cfgHdr.nUnitModelType = device.smartSetCardModelID;

            byteIndex = 0;
            param_iChecksum = 0;
            // <--- Finished Writing  INTELLISET Information

            // --> Writing MAINTENANCE Information
            param_iByteCount = (int)CA_MAINTADDR;

            // Maintenance follows the same pattern: header, chunk pairs, then size and 8-bit
            // checksum into its own header entry.
            tmpHeaderBuffer = this.settingsFile.maintenanceSegment.WriteMaintenanceHeader();

            Array.Copy(tmpHeaderBuffer, 0, device.fileBuffer, param_iByteCount, tmpHeaderBuffer.Length);

            param_iByteCount += tmpHeaderBuffer.Length;
            byteIndex = tmpHeaderBuffer.Length;


            tmpHeaderBuffer = this.settingsFile.maintenanceSegment.WriteMaintenanceChunkPair();
            Array.Copy(tmpHeaderBuffer, 0, device.fileBuffer, param_iByteCount, tmpHeaderBuffer.Length);
            byteIndex += tmpHeaderBuffer.Length;

            pCHeader.maintHdr.Size = (ushort)byteIndex;
            for (int i = 0; i < byteIndex; i++)
            {
                param_iChecksum = param_iChecksum + device.fileBuffer[CA_MAINTADDR + i];
            }
            pCHeader.maintHdr.nChecksum = (byte)param_iChecksum;

            // The second maintenance header entry is given the same values as the first.
            pCHeader.maintHdr2 = pCHeader.maintHdr;

            byteIndex = 0;
            param_iChecksum = 0;
            // <--- Finished Writing Maintenance Information

            // --> Writing Dotset Information
            param_iByteCount = (int)CA_DOTSETADDR;

            // The dot-set segment is laid out the same way, with its size and checksum kept in
            // dotSetHdr.
            tmpHeaderBuffer = this.settingsFile.dotSetSegment.WriteDotSetHeader();
            Array.Copy(tmpHeaderBuffer, 0, device.fileBuffer, param_iByteCount, tmpHeaderBuffer.Length);
            param_iByteCount += tmpHeaderBuffer.Length;
            byteIndex = tmpHeaderBuffer.Length;

            tmpHeaderBuffer = this.settingsFile.dotSetSegment.WriteDotSetChunkPair();
            Array.Copy(tmpHeaderBuffer, 0, device.fileBuffer, param_iByteCount, tmpHeaderBuffer.Length);
            byteIndex += tmpHeaderBuffer.Length;


            pCHeader.dotSetHdr.Size = (ushort)byteIndex;
            for (int i = 0; i < byteIndex; i++)
            {
                param_iChecksum = param_iChecksum + device.fileBuffer[CA_DOTSETADDR + i];
            }
            pCHeader.dotSetHdr.nChecksum = (byte)param_iChecksum;

            byteIndex = 0;
            param_iChecksum = 0;
            // <--- Finished Writing  Dotset Information

            pCHeader.cfg2Hdr2 = pCHeader.cfg2Hdr;
            //<-- Write Programming Card Header
            tmpHeaderBuffer = Members.Unpack(pCHeader);
            // The updated card header overwrites its original bytes right after the main header;
            // pCardSize limits the copy to the header's own size.
            Array.Copy(tmpHeaderBuffer, 0, device.fileBuffer, mainCardHeaderSize, pCardSize);
            //<-- Finished Write ProgCfg Card Header

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.WriteToFileBuffer");
        }

        /// <summary>
        /// Builds the cfg2Hdr entry pointing at segment 4, offset 0, which (Segment &lt;&lt; 16) +
        /// Offset turns into 262144, the same address as CA_SSADDR2. Its checksum sums the eight
        /// bytes found at that address before the new intelliset bytes are written;
        /// WriteToFilePCCardBuffer then replaces Size and nChecksum.
        /// </summary>
        private struct_CfgHeader2 InitializingSS2HeaderForPCCard(DeviceInfo device)
        {
            int loop = 0;
            struct_CfgHeader2 param_CfgHeader2 = new struct_CfgHeader2();
            param_CfgHeader2.Offset = 0x0000;
            param_CfgHeader2.Segment = 4;
            param_CfgHeader2.Size = 8;
            param_CfgHeader2.nChecksum = 0x00;
            for (loop = 0; loop < param_CfgHeader2.Size; loop++)
            {
                param_CfgHeader2.nChecksum += device.fileBuffer[262144 + loop];

            }
            return param_CfgHeader2;
        }
        /// <summary>
        /// ReadPCCardFile : This method will read the memory card contents can convert
        /// this information about intellisets, maintenance, dotset and Card Header
        /// </summary>
        /// <param name="device"> Device from which the bytes need to be read.</param>
        /// <param name="controllerName"> Name of the controller.</param>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        private void ReadPCCardFile(DeviceInfo device, string controllerName)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.ReadSettingsFile");
            int offset = 0;
            byte[] fileBuffer = device.fileBuffer;
            if (this.settingsFile != null)
            {
                this.settingsFile = null;
            }

            // Create SettingsFile 
            this.settingsFile = new SettingsFile(fileBuffer, controllerName);


            // The programming card header follows the main card header, so the main header's
            // marshalled size is its offset.
            offset = System.Runtime.InteropServices.Marshal.SizeOf(new struct_MainCardHeader());
            struct_ProgCfgCardHeader pCHeader = new struct_ProgCfgCardHeader();
            int pCardSize = System.Runtime.InteropServices.Marshal.SizeOf(pCHeader);

            // Read Probramming card header
            pCHeader = this.ReadProgCfgCardHeader(fileBuffer, offset);

            // Segment and offset combine as (Segment << 16) + Offset. Example: Segment 4, Offset 0
            // gives 262144; a zero result, as from a blank or too-short header, falls back to the
            // fixed address.
            offset = (int)((pCHeader.cfg2Hdr.Segment << 16) + pCHeader.cfg2Hdr.Offset);
            if (offset == 0)
            {
                offset = (int)CA_SSADDR2;
            }


            #region Read intelliset parameters
            // The count from the segment prefix only ever raises the subtype to INTELLISET; a
            // single intelliset leaves whatever subtype the device already had.
            if (GetIntellisetCount(device, offset) > 1)
            {
                device.cardSubType = enum_SmartSetSubType.INTELLISET;
            }
            // Each read returns the bytes it consumed, so the header read moves offset to the
            // intelliset data.
            offset += this.settingsFile.intellisetSegment.ReadIntellisetHeader(fileBuffer, offset);
            offset += this.settingsFile.intellisetSegment.ReadIntellisets(fileBuffer, offset);
            #endregion Read intelliset parameters

            #region Read maintenance parameters
            // Maintenance and dot-set offsets come from their own header entries, independent of
            // where the intelliset read ended.
            offset = (int)((pCHeader.maintHdr.Segment << 16) + pCHeader.maintHdr.Offset);
            if (offset == 0)
            {
                offset = (int)CA_MAINTADDR;
            }
            offset += this.settingsFile.maintenanceSegment.ReadMaintenanceHeader(fileBuffer, offset);
            offset += this.settingsFile.maintenanceSegment.ReadMaintenenceParameters(fileBuffer, offset);
            #endregion Read maintenance parameters

            #region Read dotset parameters
            offset = (int)((pCHeader.dotSetHdr.Segment << 16) + pCHeader.dotSetHdr.Offset);
            if (offset == 0)
            {
                offset = (int)CA_DOTSETADDR;
            }
            // The static ChunkPair flag makes the dot-set read capture the stored file name into
            // ChunkPair.DotSetFileName; the name is cleared first and the flag turned back off
            // afterwards.
            ChunkPair.getFileName = true;
            ChunkPair.DotSetFileName = string.Empty;
            offset += this.settingsFile.dotSetSegment.ReadDotSetHeader(fileBuffer, offset);
            offset += this.settingsFile.dotSetSegment.ReadDotSetInformation(fileBuffer, offset);

            if (!string.IsNullOrEmpty(ChunkPair.DotSetFileName))
            {
                // A name already ending in ".set", in any case, is kept; otherwise the extension
                // is added, so "TRIP" becomes "TRIP.set".
                if (ChunkPair.DotSetFileName.ToLower().EndsWith(".set"))
                {
                    device.fileNames.Add(ChunkPair.DotSetFileName);
                }
                else
                {
                    device.fileNames.Add(ChunkPair.DotSetFileName + ".set");
                }
                ChunkPair.DotSetFileName = string.Empty;
            }
            ChunkPair.getFileName = false;
            #endregion Read dotset parameters
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.ReadSettingsFile");

        }

        /// <summary>
        /// Reads the prefix structure at the intelliset segment and returns its nSSNum, which the
        /// caller compares with 1. Throws InvalidSettingsFile when the buffer ends before the
        /// prefix does.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        private ushort GetIntellisetCount(DeviceInfo device, int offset)
        {

            SmartSetHeaderPrefix SSPrefix = new SmartSetHeaderPrefix();
            int SSPrefixSize = Members.GetSize(SSPrefix);
            byte[] requiredSSBuffer = new byte[Members.GetSize(SSPrefix)];
            if (device.fileBuffer.Length < offset + SSPrefixSize)
            {
                throw new InvalidSettingsFile("Invalid Settings File");
            }
            Buffer.BlockCopy(device.fileBuffer, offset, requiredSSBuffer, 0, SSPrefixSize);
            SSPrefix = (SmartSetHeaderPrefix)Members.Pack(requiredSSBuffer, SSPrefix.GetType()); // Unpacking the main header
            return SSPrefix.nSSNum;
        }
        /// <summary>
        /// ReadProgCfgCardHeader : This method will read the programming card header
        /// contents and converts it into its equivalent memebers.
        /// </summary>
        /// <param name="fileBuffer"> Source buffer</param>
        /// <param name="offset"> Position of the Programming Card Header</param>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        private struct_ProgCfgCardHeader ReadProgCfgCardHeader(byte[] fileBuffer, int offset)
        {
            struct_ProgCfgCardHeader pCfgHeader = new struct_ProgCfgCardHeader();
            int pCfgHeaderSize = System.Runtime.InteropServices.Marshal.SizeOf(pCfgHeader);

            int requiredSize = offset + pCfgHeaderSize;
            // The buffer must be strictly longer than the header's end; otherwise the default
            // struct is returned, whose zero segment/offset pairs send ReadPCCardFile to the fixed
            // addresses.
            if (fileBuffer.Length > requiredSize)
            {
                byte[] requiredBuffer = new byte[pCfgHeaderSize];
                Array.Copy(fileBuffer, offset, requiredBuffer, 0, pCfgHeaderSize);
                pCfgHeader = (struct_ProgCfgCardHeader)Members.Pack(requiredBuffer, pCfgHeader.GetType());
            }
            return pCfgHeader;
        }
        /// <summary>
        /// Builds a dictionary with a freshly read set of sections per name, skipping sections
        /// SectionReader returns as null; unlike LoadAllIntellisetsNew it fills no values and
        /// compares nothing.
        /// </summary>
        private void LoadAllIntellisets(string controllerName, string[] intellisetNames)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.LoadAllIntellisets");
            this.intellisetDictionary = new Dictionary<string, Hashtable>();
            for (int intellisetCount = 0; intellisetCount < intellisetNames.Length; intellisetCount++)
            {
                Hashtable parameters = new Hashtable();
                foreach (SettingSection sectionEnum in System.Enum.GetValues(typeof(SettingSection)))
                {
                    SectionName sectionName = (SectionName)System.Enum.Parse(typeof(SectionName), sectionEnum.ToString(), true);
                    Section section = SectionReader.GetSection(sectionName, controllerName, true);
                    if (section != null)
                        parameters.Add(sectionName, section);
                }
                this.intellisetDictionary.Add(intellisetNames[intellisetCount], parameters);
            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.LoadAllIntellisets");
        }
        /// <summary>
        /// Rebuilds the dictionary from the parsed settingsFile. The first name gets freshly read
        /// sections; each later name starts from Utilities.MakeCopy of the first table, then gets
        /// its own values decoded from its chunk pair. Every intelliset also receives the
        /// maintenance values, and each later one is compared with the first to set
        /// UseForAllIntellisets flags. intellisetNames must list the same names in the same order
        /// as settingsFile.intellisetSegment.IntellisetNames, because the fill methods look names
        /// up by index.
        /// </summary>
        private void LoadAllIntellisetsNew(string controllerName, string[] intellisetNames)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.LoadAllIntellisets");
            this.intellisetDictionary = new Dictionary<string, Hashtable>();
            ArrayList intellisetchildMapCollection = MasterXMLReader.GetDependencyParameters("IntellisetChildMap");
            // Abbreviations of parameters stored as packed lockout bits;
            // FillIntellisetParameterValues uses it to choose the bit-unpacking path.
            ArrayList parametersWithLockout = RenritiaLockoutBitMappingsReader.GetAllLockoutParameters(this.settingsFile.ControllerName);
            Hashtable parameters1 = new Hashtable();
            IDictionaryEnumerator defaultEnumerator = null;
            for (int intellisetCount = 0; intellisetCount < intellisetNames.Length; intellisetCount++)
            {

                if (intellisetCount == 0)
                {

                    foreach (SettingSection sectionEnum in System.Enum.GetValues(typeof(SettingSection)))
                    {
                        SectionName sectionName = (SectionName)System.Enum.Parse(typeof(SectionName), sectionEnum.ToString(), true);
                        Section section = SectionReader.GetSection(sectionName, controllerName, true);
                        if (section != null)
                            parameters1.Add(sectionName, section);
                    }
                    this.intellisetDictionary.Add(intellisetNames[intellisetCount], parameters1);
                    // The enumerator walks the first table's sections and is reset before each
                    // comparison, since CheckForUseForAllIntellisets drives it to its end.
                    defaultEnumerator = parameters1.GetEnumerator();
                }
                else
                {
                    // Each later intelliset starts from a copy of the first table, which by now
                    // already holds the first intelliset's decoded values.
                    Hashtable anotherHashtableReference = (Hashtable)Utilities.MakeCopy(parameters1);

                    this.intellisetDictionary.Add(intellisetNames[intellisetCount], anotherHashtableReference);
                }

                this.FillIntellisetParameterValues(intellisetCount, parametersWithLockout);
                this.FillMaintenenceParameterValues(intellisetCount);
                if (intellisetCount != 0)
                {
                    // Without Reset the enumerator would already be exhausted from the previous
                    // intelliset and no sections would be compared.
                    defaultEnumerator.Reset();
                    this.CheckForUseForAllIntellisets(intellisetNames[intellisetCount], defaultEnumerator, intellisetchildMapCollection);
                }
            }
            this.HandleCompleteProcess();
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.LoadAllIntellisets");
        }

        /// <summary>
        /// Compares one intelliset, named strIntellisetName, against the sections the caller's
        /// enumerator yields, the first intelliset in LoadAllIntellisetsNew. For same-named
        /// elements that agree on WriteOnCard but differ in value, the standard element's flag
        /// becomes "true"; a REMOVEMOISTURE element whose counterpart is "1" is instead set "false"
        /// and the counterpart marked for writing. Child-map parents become "true" when one of
        /// their children differs. The enumerator must be positioned before its first section.
        /// </summary>
        public void CheckForUseForAllIntellisets(string strIntellisetName, IDictionaryEnumerator defaultEnumerator, ArrayList intellisetchildMapCollection)
        {
            bool isLoad = true;
            ISectionElement defaultSectinonElement;
            ISectionElement sectionElement;

            ISectionElement elementOfRemoveMoisture = null;
            ISection parameterGroup = null;
            while (defaultEnumerator.MoveNext())
            {
                ISection defaultSection = (ISection)defaultEnumerator.Value;
                ISectionElement[] defaultIntellisetCollection = defaultSection.GetSectionElements();
                // A copy of the intelliset's table, so RemoveKey strips the listed sections only
                // from this comparison and not from the stored intelliset.
                Hashtable tmpIntellisetSection = new Hashtable(this.IntellisetDictionary[strIntellisetName]);
                tmpIntellisetSection = RemoveKey(tmpIntellisetSection);
                IDictionaryEnumerator enumerator = tmpIntellisetSection.GetEnumerator();
                HandleProcessProgress();
                while (enumerator.MoveNext())
                {
                    parameterGroup = (ISection)enumerator.Value;

                    if (defaultSection.Name == parameterGroup.Name)
                        break;
                }
                ISectionElement[] tmpIntellisetCollection = parameterGroup.GetSectionElements();

                for (int i = 0; i < defaultIntellisetCollection.Length; i++)
                {
                    defaultSectinonElement = defaultIntellisetCollection[i];
                    // Standard elements with no value take no part in the comparison.
                    if (defaultSectinonElement.Value != null)
                    {
                        for (int j = 0; j < tmpIntellisetCollection.Length; j++)
                        {
                            sectionElement = tmpIntellisetCollection[j];
                            if (isLoad)
                            {
                                if ((defaultSectinonElement.UseForAllIntellisets != null))
                                {
                                    if ((defaultSectinonElement.Name == sectionElement.Name) &&
                                        (defaultSectinonElement.WriteOnCard == sectionElement.WriteOnCard) &&
                                        (defaultSectinonElement.Value != sectionElement.Value))
                                    {
                                        // The REMOVEMOISTURE case is reached only after names
                                        // match and values differ, so its counterpart is always
                                        // the same-named element.
                                        if (defaultSectinonElement.Name == "REMOVEMOISTURE")
                                        {
                                            if (sectionElement.Value == "1")
                                            {
                                                defaultSectinonElement.UseForAllIntellisets = "false";
                                                sectionElement.WriteOnCard = true;
                                                break;
                                            }
                                        }
                                        defaultSectinonElement.UseForAllIntellisets = "true";

                                        if (sectionElement.Name == "PerishRestartTemp" || sectionElement.Name == "FrozenRestartTemp")
                                        {
                                            if (defaultSectinonElement.Value == "1.9" && sectionElement.Value == defaultSectinonElement.Value)
                                            {
                                                defaultSectinonElement.UseForAllIntellisets = "false";
                                            }
                                        }
                                        break;
                                    }
                                }
                                // A matching child-map parent is remembered across later element
                                // pairs until one of its children is found to differ.
                                foreach (string element in intellisetchildMapCollection)
                                {
                                    if (defaultSectinonElement.Name == element && sectionElement.Name == element)
                                    {
                                        elementOfRemoveMoisture = defaultSectinonElement;
                                    }
                                }
                                if (elementOfRemoveMoisture != null)
                                {
                                    ArrayList removeMoistureIntellisetChildMapCollection = new ArrayList(new MasterXMLReader().GetIntellisetChildMap(elementOfRemoveMoisture.Name));
                                    foreach (string element in removeMoistureIntellisetChildMapCollection)
                                    {
                                        if (defaultSectinonElement.Name == element && sectionElement.Name == element)
                                        {
                                            if (defaultSectinonElement.Value != sectionElement.Value)
                                            {
                                                elementOfRemoveMoisture.UseForAllIntellisets = "true";
                                                elementOfRemoveMoisture = null;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (defaultSectinonElement.UseForAllIntellisets != null)
                                {
                                    if (defaultSectinonElement.UseForAllIntellisets == "false")
                                    {
                                        if ((defaultSectinonElement.Name == sectionElement.Name) &&
                                            (defaultSectinonElement.Value != sectionElement.Value))
                                        {
                                            if (sectionElement.Name == "PerishMinOffTime"
                                            || sectionElement.Name == "PerishOverrideTemp"
                                            || sectionElement.Name == "FrozenMinOffTime"
                                            || sectionElement.Name == "FrozenOverrideTemp"
                                            || sectionElement.Name == "EcoMode"
                                            || sectionElement.Name == "HighSpeedPulldown")
                                            {
                                                break;
                                            }
                                            sectionElement.Value = defaultSectinonElement.Value;
                                            break;
                                        }

                                    }
                                }
                            }

                        }
                    }
                }
            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.CheckForUseForAllIntellisets");

        }

        /// <summary>
        /// Fills values for every name in intellisetNames by index against settingsFile, without
        /// rebuilding the dictionary or comparing intellisets; the dictionary must already hold a
        /// table for each name.
        /// </summary>
        private void FillAllIntellisets(string[] intellisetNames)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.FillAllIntellisets");
            // Locate all the parameters having Lockout & to be displaed as a single byte
            ArrayList parametersWithLockout = RenritiaLockoutBitMappingsReader.GetAllLockoutParameters(this.settingsFile.ControllerName);
            for (int intellisetCount = 0; intellisetCount < intellisetNames.Length; intellisetCount++)
            {
                this.FillIntellisetParameterValues(intellisetCount, parametersWithLockout);
                this.FillMaintenenceParameterValues(intellisetCount);
            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.FillAllIntellisets");
        }

        /// <summary>
        /// FillIntellisetParameterValues : This method fills the paramater values
        /// based on the Control type.
        /// </summary>
        /// <param name="index">Intelliset Index</param>
        private void FillIntellisetParameterValues(int index, ArrayList lockoutParameterCollection)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.FillIntellisetParameterValues");
            int offset = 0;
            // The chunk pair at the same index holds this intelliset's data stream and its SSIDs
            // in stream order.
            string intellisetName = this.settingsFile.intellisetSegment.IntellisetNames[index];
            Hashtable intelliset = this.intellisetDictionary[intellisetName];
            ChunkPair chunkPair = this.settingsFile.intellisetSegment.intellisetCollection[index];
            // offset advances only for SSIDs that match at least one element; an SSID with no
            // element consumes no bytes, so the stream and the element definitions must agree for
            // the following values to line up.
            foreach (object ssID in chunkPair.MapIDCollection)
            {
                // Get the parameters with the required SSID
                ISectionElement[] parameterCollection = this.GetElementsBySSID(intelliset, ssID.ToString());
                if (parameterCollection.Length != 0)
                {
                    // One element per SSID is read by its type, or as packed lockout bits when its
                    // abbreviation is in the lockout list; several elements under one SSID are
                    // unpacked together from one packet structure.
                    if (parameterCollection.Length == 1)
                    {
                        // Single byte parameters
                        this.HandleProcessProgress();
                        if (lockoutParameterCollection.Contains(parameterCollection[0].Abbrevation))
                        {
                            // Parameters with Lockout
                            this.FillLockoutParameterValue(chunkPair.ParameterDataStream, parameterCollection[0], ref offset, intelliset);
                        }
                        else
                        {
                            
                            this.FillElementValue(chunkPair.ParameterDataStream, parameterCollection[0], ref offset);
                            // A "Decimal" element sets the global decimal-display flag, and its
                            // value decides the offline flag: "1" turns it on, anything else off.
                            if (parameterCollection[0].Name == "Decimal")
                            {
                                Utilities.glblnIsDecimalDisplayed = true;
                                if (parameterCollection[0].Value == "1")
                                {
                                    Utilities.glblnIsDecimalDisplayedOffline = true;
                                }
                                else
                                {
                                    Utilities.glblnIsDecimalDisplayedOffline = false;
                                }
                            }
                            // In an intelliset whose trimmed name begins "RP:" in any case, the
                            // element with abbreviation "255" is forced to "1" after being read.
                            if (parameterCollection[0].Abbrevation == "255")
                            {
                                // Guards Substring(0, 3) against names shorter than three
                                // characters.
                                if (intellisetName.Trim().Length > 2)
                                {
                                    if (intellisetName.Trim().ToUpper().Substring(0, 3).Equals("RP:"))
                                    {
                                        parameterCollection[0].Value = "1";
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        this.FillElementCollectionValue(chunkPair.ParameterDataStream, parameterCollection, ref offset, ssID.ToString());
                    }
                }
            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.FillIntellisetParameterValues");
        }

        /// <summary>
        /// FillLockoutParameterValue : This method will fill the emulated parameter values
        /// based on the lockout value.
        /// </summary>
        /// <param name="dataStream"></param>
        /// <param name="element"></param>
        /// <param name="offset"></param>
        /// <param name="intelliset"></param>
        private void FillLockoutParameterValue(byte[] dataStream, ISectionElement element, ref int offset, Hashtable intelliset)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.FillLockoutParameterValue");
            // We will pick the byte that needs to be processed
            byte[] valueInBytes = new byte[element.BitLength / 8];
            Buffer.BlockCopy(dataStream, offset, valueInBytes, 0, valueInBytes.Length);
            // Locate the childparameters to the format
            RenritiaLockoutBitFormat format = RenritiaLockoutBitMappingsReader.GetLockoutBitFormat(element.Abbrevation, this.settingsFile.ControllerName);
            for (int i = 0; i < format.ParameterNames.Length; i++)
            {
                // Get the parameter representation
                ISectionElement childElement = SettingsUtility.GetElementByName(intelliset, format.ParameterNames[i]);
                // To fill the parameter
                this.FillBitValue(valueInBytes, childElement, format.BitOffsets[i], 1);
            }
            // Increment the offset pointer.
            offset = offset + valueInBytes.Length;
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.FillLockoutParameterValue");
        }

        /// <summary>
        /// GetElementsBySSID : This method will locate the elements having the given ssid from the given hashtable
        /// </summary>
        /// <param name="intellisetSections">Hashtable containing the sections with elements</param>
        /// <param name="ssID">SSID to be searched</param>
        /// <returns>The elements with the requested ssID</returns>
        private ISectionElement[] GetElementsBySSID(Hashtable intellisetSections, string ssID)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.GetElementsBySSID");
            ISectionElement foundElement = null;
            ArrayList foundContent = new ArrayList();
            IDictionaryEnumerator enumerator = intellisetSections.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // Every section is searched; matches are exact, case-sensitive comparisons of ssID
                // with Abbrevation, and they come out in the table's enumeration order.
                ISectionElement[] parameterCollection = ((ISection)enumerator.Value).GetSectionElements();
                // Sections with no elements are skipped.
                if (parameterCollection != null && parameterCollection.Length != 0)
                {
                    // Handling the case where multiple elements exists for the same SSID

                    for (int index = 0; index < parameterCollection.Length; index++)
                    {
                        foundElement = parameterCollection[index];
                        if (ssID.Equals(foundElement.Abbrevation))
                        {
                            foundContent.Add(foundElement);
                        }
                    }
                }
            }
            int i = 0;
            // No match gives an empty array, which callers treat as an SSID with nothing to fill.
            ISectionElement[] parameterList = new ISectionElement[foundContent.Count];
            foreach (ISectionElement foundElements in foundContent)
            {
                parameterList[i++] = foundElements;
            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.GetElementsBySSID");
            return parameterList;
        }

        /// <summary>
        /// FillMaintenenceParameterValues : This method fills the maintenance parameter
        /// values.
        /// </summary>
        /// <param name="index">Intelliset Index</param>
        private void FillMaintenenceParameterValues(int index)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.FillMaintenenceParameterValues");
            int offset = 0;
            string intellisetName = this.settingsFile.intellisetSegment.IntellisetNames[index];
            Hashtable intelliset = this.intellisetDictionary[intellisetName];
            // An empty maintenance segment leaves the intelliset untouched.
            if (this.settingsFile.maintenanceSegment.maintenanceInformation.Length != 0)
            {
                // Only the first maintenance chunk pair is used, so every intelliset it is called
                // for receives the same maintenance values.
                ChunkPair chunkPair = this.settingsFile.maintenanceSegment.maintenanceInformation[0];
                foreach (object ssID in chunkPair.MapIDCollection)
                {
                    // Get the parameters with the required SSID
                    ISectionElement[] parameterCollection = this.GetElementsBySSID(intelliset, ssID.ToString());
                    if (parameterCollection.Length != 0)
                    {
                        if (parameterCollection.Length == 1)
                        {
                            // Single byte parameters
                            this.HandleProcessProgress();
                            this.FillElementValue(chunkPair.ParameterDataStream, parameterCollection[0], ref offset);
                            // Values read from maintenance data are marked for writing to the
                            // card, in both the single and the packed case.
                            parameterCollection[0].WriteOnCard = true;
                        }
                        else
                        {
                            this.FillElementCollectionValue(chunkPair.ParameterDataStream, parameterCollection, ref offset, ssID.ToString());
                            for (int i = 0; i < parameterCollection.Length; i++)
                            {
                                parameterCollection[i].WriteOnCard = true;
                            }
                        }
                    }
                }
            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.FillMaintenenceParameterValues");
        }


        /// <summary>
        /// FillElementValue : This method reads the data bytes and extracts the equivalent
        /// representation as per the elements type and fills them to the element having the
        /// corresponding ssId.
        /// </summary>
        /// <param name="dataStream">Datastream having the bytes</param>
        /// <param name="element">Parameters to be filled</param>
        /// <param name="offset">Start of element in datastream</param>
        private void FillElementValue(byte[] dataStream, ISectionElement element, ref int offset)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.FillElementValue");
            // Type checks run in this order and the first that matches decides both the decoding
            // and how far offset moves; an element matching none is left unchanged and consumes no
            // bytes.
            if (SettingsUtility.IsString(element))
            {
                // Strings have a fixed width from SettingsUtility; a read that is empty once NULs
                // are removed keeps the element's old value, but offset still moves by the full
                // width.
                int length = SettingsUtility.StringLengthInBytes;
                string stringValue = this.ReadStringValue(dataStream, offset, length);
                if(!string.IsNullOrEmpty(stringValue))
                {
                    element.Value = stringValue;
                }
                offset = offset + length;
            }
            else if (SettingsUtility.IsFloat(element) || SettingsUtility.IsFloatSpecial(element))
            {
                // Four bytes in machine byte order through BitConverter, turned to text with the
                // shared culture.
                element.Value = this.ReadFloatValue(dataStream, offset).ToString(Utilities.culture); // Applying Precision 
                element.Value = string.Format(Renritia.Common.Utilities.culture, "{0:0.00}", element.Value);
                offset = offset + 4;
            }
            else if (SettingsUtility.IsInteger(element))
            {
                element.Value = this.ReadIntegerValue(dataStream, offset).ToString();
                offset = offset + 4;
            }
            else if (SettingsUtility.Is3ByteInteger(element))
            {
                // Only three bytes are decoded, but the value occupies four bytes in the stream,
                // so offset still moves by 4.
                element.Value = this.Read3ByteIntegerValue(dataStream, offset).ToString();
                offset = offset + 4;
            }
            else if (SettingsUtility.Is1ByteFloat(element))
            {
                // These five temperatures keep full precision and are capped at the element's
                // MaxValue, which must parse as a number in the shared culture. Example: byte 45
                // gives 45 / 18 = 2.5; with MaxValue "2" the element gets "2".
                if (element.Name == "FrozenShutdownOffset" || element.Name == "PerishRestartTemp" || element.Name == "PerishOverrideTemp" || element.Name == "FrozenRestartTemp" || element.Name == "FrozenOverrideTemp")
                {
                    double result = (double.Parse(Read1ByteFloatValueWithoutRoundOff(dataStream, offset).ToString(Renritia.Common.Utilities.culture), Renritia.Common.Utilities.culture));

                    double maxVal = double.Parse(element.MaxValue, Renritia.Common.Utilities.culture);

                    if (result > maxVal)
                    {
                        element.Value = maxVal.ToString(Renritia.Common.Utilities.culture);
                    }
                    else
                    {
                        element.Value = result.ToString(Renritia.Common.Utilities.culture);
                    }

                }
                else
                {
                    // Other one-byte floats are rounded to one decimal place; byte 40 gives 2.22…
                    // and is stored as "2.2".
                    element.Value = this.Read1ByteFloatValue(dataStream, offset).ToString(Renritia.Common.Utilities.culture);
                }

                // Both one-byte float forms consume a single byte.
                offset = offset + 1;
            }
            else if (SettingsUtility.IsByte(element))
            {
                element.Value = this.ReadByteValue(dataStream, offset).ToString();
                offset = offset + 1;
            }
            else if (SettingsUtility.Is4ByteInteger(element))
            {
                element.Value = this.ReadIntegerValue(dataStream, offset).ToString();
                offset = offset + 4;
            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.FillElementValue");
        }

        /// <summary>
        /// FillElementCollectionValue : This method reads the data bytes and extracts the equivalent
        /// representation as per the elements type and fills them to the element having the
        /// corresponding ssId.
        /// </summary>
        /// <param name="dataStream">Datastream having the bytes</param>
        /// <param name="elementCollection">Parameters to be filled</param>
        /// <param name="offset">Start of element in datastream</param>
        /// <param name="ssId">Attribute name to get the appropriate content</param>
        private void FillElementCollectionValue(byte[] dataStream, ISectionElement[] elementCollection, ref int offset, string ssId)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.FillElementCollectionValue");
            // The collection represents the multiple parameter which belongs to a single ssId.
            // Get the corresponding unpack structure representing the collection of parameters and their byte order.
            PacketStructure structure = SSIDFamilyReader.GetPacketStructure(ssId, this.settingsFile.ControllerName);
            // Example: a structure of BitLength 16 copies two bytes, which all children then index
            // into.
            byte[] valueInBytes = new byte[structure.BitLength / 8];
            Buffer.BlockCopy(dataStream, offset, valueInBytes, 0, valueInBytes.Length);
            for (int i = 0; i < structure.ParameterNames.Length; i++)
            {
                ISectionElement child = SettingsUtility.GetElementByName(elementCollection, structure.ParameterNames[i].ToString());
                // Children listed in the structure but missing from the collection are skipped;
                // the rest keep their positions.
                if (child != null)
                {
                    // Children under eight bits are read at a bit position, wider ones at a byte
                    // position; PartitionOffsets 16, for example, means byte 2.
                    if (child.BitLength < 8)
                    {
                        // For Bool parameters (bit values)
                        int partitionOffset = structure.PartitionOffsets[i];
                        this.FillBitValue(valueInBytes, child, partitionOffset, child.BitLength);
                    }
                    else
                    {
                        // For byte parameters (fixed byte values)
                        int partitionOffset = structure.PartitionOffsets[i] / 8;
                        this.FillByteValue(valueInBytes, child, partitionOffset);
                    }
                }
            }
            // Update the datastream offset
            offset = offset + (structure.BitLength / 8);
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.FillElementCollectionValue");
        }

        #region Utility methods

        /// <summary>
        /// FillByteValue : Gets the values from the datastream for the byte element and sets 
        /// the corresponding element with the value.
        /// </summary>
        /// <param name="dataStream">Containing the data bytes.</param>
        /// <param name="element">Element to be filled.</param>
        /// <param name="offset">Offset in the datastream.</param>
        private void FillByteValue(byte[] dataStream, ISectionElement element, int offset)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.FillByteValue");
            // The checks are independent ifs, so an element matching several types ends with the
            // last matching decoding, and one matching none keeps its value.
            if (SettingsUtility.IsInteger(element))
            {
                // offset here is a byte index into the packed slice, not into the whole stream,
                // and nothing is advanced.
                element.Value = this.ReadIntegerValue(dataStream, offset).ToString();
            }
            if (SettingsUtility.Is3ByteInteger(element))
            {
                element.Value = this.Read3ByteIntegerValue(dataStream, offset).ToString();
            }
            if (SettingsUtility.Is4ByteInteger(element))
            {
                element.Value = this.ReadIntegerValue(dataStream, offset).ToString();

            }
            if (SettingsUtility.IsFloat(element))
            {
                element.Value = this.ReadFloatValue(dataStream, offset).ToString(Utilities.culture); // Applying Precision 
            }
            if (SettingsUtility.IsByte(element))
            {
                element.Value = this.ReadByteValue(dataStream, offset).ToString();
            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.FillByteValue");
        }

        /// <summary>
        /// FillBitValue : Gets the values from the datastream for the bit element and sets 
        /// the corresponding element with the value.
        /// </summary>
        /// <param name="dataStream">Containing the data bytes.</param>
        /// <param name="element">Element to be filled.</param>
        /// <param name="bitOffset">Offset in the datastream.</param>
        /// <param name="bitLength">Length of the bit parameter.</param>
        private void FillBitValue(byte[] dataStream, ISectionElement element, int bitOffset, int bitLength)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.FillBitValue");
            // Bits are counted from the most significant bit of each byte. Example: bitOffset 10,
            // bitLength 2 selects byte 1; remainder 2 + 2 = 4 gives a right shift of 4, and
            // mask[2] keeps the field. bitOffset 0 with length 1 shifts the top bit down by 7.
            // Fields must not cross a byte boundary, and the shown callers pass lengths below
            // eight.
            byte[] mask = new byte[] { 0x00, 0x01, 0x03, 0x07, 0x0F, 0x1F, 0x3F, 0x7F };
            int byteOffset = bitOffset / 8;
            int remainder = bitOffset % 8;
            remainder = remainder + bitLength;
            int shiftBit = 8 - remainder;
            byte value = (byte)(dataStream[byteOffset] >> shiftBit);
            value &= mask[bitLength];
            // A null element is tolerated; the bits are decoded and discarded.
            if (element != null)
            {
                element.Value = value.ToString();
            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.FillBitValue");
        }

        /// <summary>
        /// ReadIntegerValue : Reads 4 bytes from the datastream and converts them to an int
        /// representation.
        /// </summary>
        /// <param name="dataStream">Containing the byte.</param>
        /// <param name="offset">Starting position of the required bytes in the datastream</param>
        /// <returns>Integer</returns>
        private int ReadIntegerValue(byte[] dataStream, int offset)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.ReadIntegerValue");
            byte[] requiredBytes = new byte[4];
            // BitConverter uses the machine's byte order, which on little-endian hardware reads
            // the four bytes least significant first; 0x10 0x00 0x00 0x00 gives 16.
            Buffer.BlockCopy(dataStream, offset, requiredBytes, 0, requiredBytes.Length);
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.ReadIntegerValue");
            return BitConverter.ToInt32(requiredBytes, 0);
            
        }


        /// <summary>
        /// ReadFloatValue : Reads 4 bytes continuously from the datastream and converts it to a float
        /// representation.
        /// </summary>
        /// <param name="dataStream">Containing the bytes.</param>
        /// <param name="offset">Starting position of the required bytes in the datastream</param>
        /// <returns>Float</returns>
        private float ReadFloatValue(byte[] dataStream, int offset)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.ReadFloatValue");
            byte[] requiredBytes = new byte[4];
            Buffer.BlockCopy(dataStream, offset, requiredBytes, 0, requiredBytes.Length);
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.ReadFloatValue");
            // The same four bytes are interpreted as an IEEE single in machine byte order.
            return BitConverter.ToSingle(requiredBytes, 0);
        }

        /// <summary>
        /// ReadStringValue : Reads n bytes continuously from the datastream and converts it to a string
        /// representation.
        /// </summary>
        /// <param name="dataStream">Containing the bytes.</param>
        /// <param name="offset">Starting position of the required bytes in the datastream</param>
        /// <param name="length">No of byte to be read</param>
        /// <returns>String</returns>
        private string ReadStringValue(byte[] dataStream, int offset, int length)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.ReadStringValue");
            byte[] requiredBytes = new byte[length];
            Buffer.BlockCopy(dataStream, offset, requiredBytes, 0, length);
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.ReadStringValue");
            // NUL characters are removed everywhere, not only at the end, so "AB\0\0" becomes
            // "AB".
            return Utilities.ByteToString(requiredBytes).Replace("\0", string.Empty);
        }

        /// <summary>
        /// Read3ByteIntegerValue : Reads 3 bytes from the datastream and converts them to an int
        /// representation.
        /// </summary>
        /// <param name="dataStream">Containing the byte.</param>
        /// <param name="offset">Starting position of the required bytes in the datastream</param>
        /// <returns>Integer</returns>
        private int Read3ByteIntegerValue(byte[] dataStream, int offset)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.Read3ByteIntegerValue");
            // Three bytes are turned into hex text followed by "00" and then byte-reversed, which
            // on little-endian hardware amounts to reading them least significant first. Example:
            // 01 02 03 gives "01020300", int 0x01020300, reversed to 0x00030201 = 197121.
            byte[] requiredBytes = new byte[4];
            Buffer.BlockCopy(dataStream, offset, requiredBytes, 0, 3);
            string hexValue = string.Empty;
            for (int i = 0; i < requiredBytes.Length - 1; i++)
            {
                string hexNumber = requiredBytes[i].ToString("x");
                // Single-digit hex is padded so each byte contributes exactly two characters; 0x0A
                // becomes "0a".
                if (hexNumber.Length == 1)
                {
                    hexNumber = "0" + hexNumber;
                }
                hexValue += hexNumber;
            }
            hexValue += "00";
            // A first byte of 0x80 or more still parses, as a negative int, and the reversal then
            // yields a positive 24-bit result.
            int returnInt = int.Parse(hexValue, System.Globalization.NumberStyles.HexNumber);
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.Read3ByteIntegerValue");
            return ConvertBigEndian(returnInt);
        }

        /// <summary>
        /// Read1ByteFloatValue : Reads 1 byte continuously from the datastream and converts it to a float
        /// representation.
        /// </summary>
        /// <param name="dataStream">Containing the bytes.</param>
        /// <param name="offset">Starting position of the required bytes in the datastream</param>
        /// <returns>Float</returns>
        private float Read1ByteFloatValue(byte[] dataStream, int offset)
        {
            float returnFloat = 0.0f;
            byte[] requiredBytes = new byte[1];
            Buffer.BlockCopy(dataStream, offset, requiredBytes, 0, 1);
            // The stored byte is divided by 18. Example: byte 27 gives exactly 1.5; byte 100 gives
            // 5.555… and becomes 5.6 after rounding to one decimal.
            returnFloat = (float)(requiredBytes[0] / 18.0);
            double doubleNumber = double.Parse(returnFloat.ToString(Renritia.Common.Utilities.culture), Renritia.Common.Utilities.culture);

            doubleNumber = Math.Round(doubleNumber, 1);
            returnFloat = float.Parse(doubleNumber.ToString(Renritia.Common.Utilities.culture), Renritia.Common.Utilities.culture);

            return returnFloat;
        }

        /// <summary>
        /// Read1ByteFloatValueWithoutRoundOff : Reads 1 byte from the datastream and converts it to a float
        /// representation without rounding.
        /// </summary>
        /// <param name="dataStream">Containing the bytes.</param>
        /// <param name="offset">Starting position of the required bytes in the datastream</param>
        /// <returns>Float</returns>
        private float Read1ByteFloatValueWithoutRoundOff(byte[] dataStream, int offset)
        {
            byte[] requiredBytes = new byte[1];
            Buffer.BlockCopy(dataStream, offset, requiredBytes, 0, 1);
            // Same division without rounding; FillElementValue caps this result at MaxValue
            // instead.
            return (float)(requiredBytes[0] / 18.0);
        }
        /// <summary>
        /// ReadByteValue : Read a byte from the datastream.
        /// </summary>
        /// <param name="dataStream">Containing the bytes.</param>
        /// <param name="offset">Starting position of the required bytes in the datastream</param>
        /// <returns>Byte</returns>
        private byte ReadByteValue(byte[] dataStream, int offset)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.ReadByteValue");
            byte returnByte = dataStream[offset];
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.ReadByteValue");
            return returnByte;

        }
        /// <summary>
        /// ConvertBigEndian : Converts the byte sequence from Big Endian to
        /// Little Endian and vice versa.
        /// </summary>
        /// <param name="input">An integer input</param>
        /// <returns>Integer</returns>
        private int ConvertBigEndian(int input)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.ConvertBigEndian");
            // Reverses all four bytes, so applying it twice returns the input; 0x01020300 becomes
            // 0x00030201.
            byte[] importBytes = BitConverter.GetBytes(input);
            Array.Reverse(importBytes);
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.ConvertBigEndian");
            return BitConverter.ToInt32(importBytes, 0);
        }

        #endregion Utility methods

        /// <summary>
        /// ReadSettingsFile : This method will read the memory card contents can convert
        /// this information about intellisets, maintenance, dotset and configuration
        /// header to a common structured format.
        /// </summary>
        /// <param name="fileBuffer"> byte[] to be parsed.</param>
        /// <param name="controllerName"> Name of the controller.</param>
        private void ReadSettingsFile(byte[] fileBuffer, string controllerName)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.ReadSettingsFile");
            int offset = 0;
            if (this.settingsFile != null)
            {
                this.settingsFile = null;
            }

            // Create SettingsFile 
            this.settingsFile = new SettingsFile(fileBuffer, controllerName);

            // Read configuration header
            ConfigurationFileHeader configFileHeader = this.settingsFile.ReadConfigFileHeader();
            // Each segment starts at the offset recorded in the file's configuration header; the
            // segment at nSS2Offset is read into intellisetSegment.
            offset = configFileHeader.nSS2Offset;
            #region Intelliset Reading
            // Each Read call returns the bytes it consumed; the header read positions offset at
            // the intelliset chunk pairs.
            offset += this.settingsFile.intellisetSegment.ReadIntellisetHeader(fileBuffer, offset);
            offset += this.settingsFile.intellisetSegment.ReadIntellisets(fileBuffer, offset);
            #endregion Intelliset Reading

            #region Maintenance Reading
            // Offsets are taken afresh from the header, so a segment's position does not depend on
            // where the previous one ended.
            offset = configFileHeader.nMTOffset;
            offset += this.settingsFile.maintenanceSegment.ReadMaintenanceHeader(fileBuffer, offset);
            offset += this.settingsFile.maintenanceSegment.ReadMaintenenceParameters(fileBuffer, offset);
            #endregion Maintenance Reading

            #region Dotset Reading
            offset = configFileHeader.nDotSetOffset;
            offset += this.settingsFile.dotSetSegment.ReadDotSetHeader(fileBuffer,offset);
            offset += this.settingsFile.dotSetSegment.ReadDotSetInformation(fileBuffer,offset);
            #endregion Dotset Reading
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.ReadSettingsFile");
        }

        /// <summary>
        /// GetIntellisetByName: This method returns the list of Parameters for the specefied intelliset name.
        /// </summary>
        /// <param name="intellisetName">Eg. Typical</param>
        /// <returns>Returns the list of Parameters for the specefied intelliset name.</returns>
        public override Hashtable GetIntellisetByName(string intellisetName)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.GetIntellisetByName");
            Hashtable hashTable = null;
            // An unknown name, or no dictionary yet, gives null; the returned table is the live
            // one, so changes to it are stored.
            if (this.intellisetDictionary != null && this.intellisetDictionary.ContainsKey(intellisetName))
            {
                hashTable = this.intellisetDictionary[intellisetName];
            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.GetIntellisetByName");
            return hashTable;
        }

        /// <summary>
        /// GetIntellisetNames: This method returns the IntellisetNames.
        /// </summary>
        /// <returns>Returns the IntellisetNames.</returns>
        public override ArrayList GetIntellisetNames()
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.GetIntellisetNames");
            ArrayList intellisetNames = new ArrayList();
            if (this.intellisetDictionary != null)
            {
                // A snapshot of the keys in enumeration order, so the standard intelliset comes
                // first and later changes to the dictionary do not alter the list.
                intellisetNames = new ArrayList(this.intellisetDictionary.Keys);
            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.GetIntellisetNames");
            return intellisetNames;
        }

        /// <summary>
        /// GetStandardIntelliset: This method returns the default intelliset name.
        /// </summary>
        /// <returns>Returns the default intelliset name</returns>
        public override string GetStandardIntelliset()
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.GetStandardIntelliset");
            string standardIntellisetName = string.Empty;
            if (this.intellisetDictionary != null)
            {
                // The first enumerated key counts as standard; an empty or missing dictionary
                // gives an empty string.
                foreach (KeyValuePair<string, Hashtable> para in this.intellisetDictionary)
                {
                    standardIntellisetName = para.Key;
                    break;
                }

            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.GetStandardIntelliset");
            return standardIntellisetName;
        }

        /// <summary>
        /// GetCurrentIntelisets: This method returns the list IntellisetDictionary
        /// </summary>
        /// <returns>Returns the list IntellisetDictionary.</returns>
        public override Dictionary<string, Hashtable> GetCurrentIntelisets()
        {
            // The live dictionary, not a copy.
            return this.intellisetDictionary;
        }

        /// <summary>
        /// IsRemoveMoistureIntelliset: This method checks whether the given intelliset has remove moisture switched on.
        /// </summary>
        /// <returns>True if remove moisture is on else false.</returns>
        public override bool IsRemoveMoistureIntelliset(string intellisetName)
        {
            bool Ret = false;

            // Any exception during the lookup is swallowed and reported as false.
            try
            {
                Hashtable intelliset = null;
                intelliset = this.GetIntellisetByName(intellisetName);
                if (intelliset != null)
                {
                    ISection intellisetSection = intelliset[SectionName.Defrost] as ISection;
                    if (intellisetSection != null)
                    {
                        ISectionElement[] parameters = intellisetSection.GetSectionElements();
                        foreach (ISectionElement param in parameters)
                        {
                            // Only the first REMOVEMOISTURE element of the Defrost section is
                            // checked; a null or other value than "1" gives false.
                            if (param.Name == "REMOVEMOISTURE")
                            {
                                if (param.Value != null && param.Value == "1")
                                {
                                    Ret = true;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return Ret;

        }
        /// <summary>
        /// Renames the intelliset.
        /// </summary>
        /// <param name="oldName">The name of the old intelliset.</param>
        /// <param name="newName">The name of the new intelliset.</param>
        /// <returns>True if the intelliset is renamed else false.</returns>
        public override bool RenameIntelliset(string oldName, string newName)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.RenameIntelliset");
            Dictionary<string, Hashtable> tmpIntelliset = new Dictionary<string, Hashtable>();
            // Rebuilds the dictionary, adding entries in their current enumeration order with
            // newName taking oldName's turn; an unknown oldName leaves the names unchanged, and a
            // newName already used by another intelliset makes Add throw.
            foreach (KeyValuePair<string, Hashtable> parameter in this.intellisetDictionary)
            {
                if (parameter.Key == oldName)
                {
                    tmpIntelliset.Add(newName, parameter.Value);
                }
                else
                {
                    tmpIntelliset.Add(parameter.Key, parameter.Value);
                }

            }
            this.intellisetDictionary = tmpIntelliset;
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.RenameIntelliset");
            return true;
        }

        /// <summary>
        /// Update the ISectionElement elementName, in the given SectionName sectionName,
        /// with the given value, for all the intellisets in current setting.
        /// </summary>
        /// <param name="sectionName">SectionName enum.</param>
        /// <param name="elementName">Name of the element to be updated.</param>
        /// <param name="value">Value of the element to be updated.</param>
        public override bool UpdateSectionElement(SectionName sectionName, string elementName, string value)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.UpdateSectionElement");
            Dictionary<string, Hashtable> tmpIntellisets = new Dictionary<string, Hashtable>();
            // Applies to every intelliset, so the value becomes the same everywhere; each
            // intelliset must hold a section under sectionName for the call to succeed.
            foreach (KeyValuePair<string, Hashtable> intellisetPair in this.intellisetDictionary)
            {
                ((Section)intellisetPair.Value[sectionName])
                    .UpdateSectionElement(elementName, value);
            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.UpdateSectionElement");
            return true;
        }

        public override bool UpdateSectionElementActualValue(SectionName sectionName, string elementName, string value)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.UpdateSectionElement");
            Dictionary<string, Hashtable> tmpIntellisets = new Dictionary<string, Hashtable>();
            // Same walk as UpdateSectionElement, delegating to the section's
            // UpdateSectionElementActualValue.
            foreach (KeyValuePair<string, Hashtable> intellisetPair in this.intellisetDictionary)
            {
                ((Section)intellisetPair.Value[sectionName])
                    .UpdateSectionElementActualValue(elementName, value);
            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.UpdateSectionElement");
            return true;
        }

        /// <summary>
        /// DeleteIntelliset: This method delets the intelliset which is passed from the list of IntellisetDictionary
        /// </summary>
        /// <returns>True.</returns>
        public override bool DeleteIntelliset(string intelliset)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.DeleteIntelliset");
            // Removing an absent name does nothing, yet true is still returned.
            this.intellisetDictionary.Remove(intelliset);
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.DeleteIntelliset");
            return true;
        }

        /// <summary>
        /// AddIntelliset: This method adds the intelliset which is passed from the list of IntellisetDictionary
        /// </summary>
        /// <returns>True if the intelliset is added else false</returns>
        public override bool AddIntelliset(string intelliset)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.AddIntelliset");
            Hashtable standardSection = this.intellisetDictionary[this.GetStandardIntelliset()];
            Hashtable newIntelliset = new Hashtable();
            // A name already present returns false and nothing is added; otherwise the new
            // intelliset is a copy of the standard one.
            if (!this.intellisetDictionary.ContainsKey(intelliset))
            {
                this.AddNewIntelliset(intelliset);
            }
            else
            {
                return false;
            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.AddIntelliset");
            return true;
        }


        private Hashtable AddNewIntelliset(string intelliset)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.AddNewIntelliset");
            // Requires a non-empty dictionary; the copy comes from the first, standard intelliset.
            Hashtable standardSection = this.intellisetDictionary[this.GetStandardIntelliset()];
            Hashtable newIntelliset = new Hashtable();
            newIntelliset = (Hashtable)Utilities.MakeCopy(standardSection);
            // For a name already present the copy is returned but not stored, so changes callers
            // make to it reach no stored intelliset.
            if (!this.intellisetDictionary.ContainsKey(intelliset))
            {
                this.intellisetDictionary.Add(intelliset, newIntelliset);
            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.AddNewIntelliset");
            return newIntelliset;
        }

        /// <summary>
        /// AddSleepIntelliset: 
        /// modify the intelliset for sleep settings
        /// </summary>
        /// <param name="intelliset">name of  intelliset</param>
        /// <returns>true or false</returns>
        public override bool AddSleepIntelliset(string intelliset)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.AddSleepIntelliset");
            Hashtable newIntelliset = this.AddNewIntelliset(intelliset);
            // Starts from a copy of the standard intelliset, then in Defrost turns SleepMode on
            // and marks it for the card, sets SleepModeLockout to "1", and switches REMOVEMOISTURE
            // off, disabled and unwritten.
            foreach (SectionElement element in ((Section)newIntelliset[SectionName.Defrost]).Element)
            {
                if (element.Name.Equals("SleepMode"))
                {
                    element.Value = "1";
                    element.WriteOnCard = true;
                }
                else if (element.Name.Equals("SleepModeLockout"))
                {
                    element.Value = "1";
                }
                else if (element.Name.Equals("REMOVEMOISTURE"))
                {
                    element.Value = "0";
                    element.Enable = false;
                    element.WriteOnCard = false;
                }

            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.AddSleepIntelliset");
            return true;
        }

        /// <summary>
        /// AddMTModeIntelliset: The MT Mode intelliset needs no change in this strategy.
        /// </summary>
        /// <returns>True</returns>
        public override bool AddMTModeIntelliset(string intelliset)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.AddMTModeIntelliset");
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.AddMTModeIntelliset");
            return true;
        }

        /// <summary>
        /// Copies the standard intelliset under the given name, then in Defrost disables SleepMode
        /// and SleepModeLockout and keeps them off the card, and enables REMOVEMOISTURE with value
        /// "1"; it returns true in every case.
        /// </summary>
        public override bool AddRemoveMoisture(string intelliset)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.AddRemoveMoistureIntelliset");
            Hashtable newIntelliset = this.AddNewIntelliset(intelliset);
            

            foreach (SectionElement element in ((Section)newIntelliset[SectionName.Defrost]).Element)
            
                {
                    if (element.Name.Equals("SleepMode"))
                    {
                        element.Enable = false;
                        element.WriteOnCard = false;
                    }
                    else if (element.Name.Equals("SleepModeLockout"))
                    {
                        element.Enable = false;
                        element.WriteOnCard = false;
                    }
                    else if (element.Name.Equals("REMOVEMOISTURE"))
                    {
                        element.Enable = true;
                        element.Value = "1";
                    }

                }

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.AddRemoveMoistureIntelliset");
            return true;
        }



        /// <summary>
        /// Unlike the other Add methods it creates nothing: the named intelliset must already exist
        /// and hold a RangeProtect section, whose RangeProtectActive element is set to "1".
        /// </summary>
        public override bool AddRangeProtectIntelliset(string intelliset)
        {
            Hashtable tmpIntelliset = intellisetDictionary[intelliset];
            foreach (SectionElement element in ((Section)tmpIntelliset[SectionName.RangeProtect]).Element)
            {
                if (element.Name.Equals("RangeProtectActive"))
                {
                    element.Value = "1";
                }
            }
            return true;
        }
        /// <summary>
        /// CloneIntelliset: This method clones the source intelliset name to the destination source.
        /// </summary>
        /// <param name="sourceName">Source Name</param>
        /// <param name="destName">Destination Name</param>
        /// <returns>True if the intelliset is cloned else false</returns>
        public override bool CloneIntelliset(string sourceName, string destName)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.CloneIntelliset");
            Dictionary<string, Hashtable> tmpIntelliset = new Dictionary<string, Hashtable>();

            // A missing sourceName throws KeyNotFoundException and an existing destName makes Add
            // throw; the new entry is built by Utilities.MakeCopy from the source table.
            Hashtable sourceSection = this.intellisetDictionary[sourceName];
            Hashtable destSection = new Hashtable();
            destSection = (Hashtable)Utilities.MakeCopy(sourceSection);
            this.intellisetDictionary.Add(destName, destSection);
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.CloneIntelliset");
            return true;
        }

        /// <summary>
        /// ReorderIntelliset: This function is used to change the order of inteliset stored in the dictionary
        /// </summary>
        /// <param name="intellisetList">string [] of intelliset</param>
        /// <returns>True or false</returns>
        public override bool ReorderIntelliset(string[] intellisetList)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.ReorderIntelliset");
            Dictionary<string, Hashtable> tmpIntelliset = new Dictionary<string, Hashtable>();
            // Adding the standard intelliset
            foreach (KeyValuePair<string, Hashtable> parameter in this.intellisetDictionary)
            {
                tmpIntelliset.Add(parameter.Key, parameter.Value);
                break;
            }
            // Adding the intellisets in the order of the list
            foreach (string intelliset in intellisetList)
            {
                tmpIntelliset.Add(intelliset, this.intellisetDictionary[intelliset]);
            }
            this.intellisetDictionary = tmpIntelliset;
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.ReorderIntelliset");
            return true;
        }

        /// <summary>
        /// LoadSettingsFile : This method will convert intellisets, maintenance, dotset information
        /// in memory.
        /// </summary>
        /// <param name="IntellisetDictionary">Intelliset dictionary.</param>
        /// <param name="fileName">File name that need to be written.</param>
        /// <param name="controllerName">Name of the controller.</param>
        /// <returns>Number of bytes to be written to the file.</returns>
        private int LoadSettingsFile(Dictionary<string, Hashtable> IntellisetDictionary, string fileName, string controllerName)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.LoadSettingsFile");

            int parameterOffset = 0;
            int totalBytesLoad = 0;
            int intellisetBytesLoad = 0;
            int maintenanceBytesLoad = 0;
            int dotSetBytesLoad = 0;
            int smartSetSS2Offset = 0;
            int smartSetSSOffset = 0;
            int maintenanceOffset = 0;
            int chunkparameterSizeforAdvanced = 0;
            string mappingId = string.Empty;

            // For another controller the mappingId comes from the provider of that name in the
            // "SettingsStrategy" configuration section; otherwise from this provider.
            if (controllerName != this.provider.Name)
            {
                ControllerManagerSectionHandler section = ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;
                mappingId = section.Providers[controllerName].Parameters["mappingId"];
            }
            else
            {
                mappingId = this.provider.Parameters["mappingId"];
            }
            // Replaces settingsFile with one built from the given dictionary; the Load calls below
            // fill its four segments and its header.
            this.settingsFile = new SettingsFile(IntellisetDictionary, controllerName, mappingId);
            this.settingsFile.fileHeader = new ConfigurationFileHeader();
            // parameterOffset is still 0 here, so every section offset below is the running byte
            // total plus 16.
            chunkparameterSizeforAdvanced = parameterOffset + 16;
            // Progress total: the intelliset count capped at 16, plus all intellisets, plus one.
            // Example: 3 intellisets give 3 + 3 + 1 = 7; 20 give 16 + 20 + 1 = 37.
            int totalParameterCount = (IntellisetDictionary.Count < 16 ? IntellisetDictionary.Count : 16)
                     + IntellisetDictionary.Count + 1;

            this.HandleInitProcess(totalParameterCount, "Write Setting");
            // IntellisetSegment.OnProcessProgress is reached through the type, so removing before
            // adding keeps exactly one subscription from this instance however often writes run.
            IntellisetSegment.OnProcessProgress -= new SettingEventHandler(IntellisetSegment_OnProcessProgress);
            IntellisetSegment.OnProcessProgress += new SettingEventHandler(IntellisetSegment_OnProcessProgress);
            //intellisets for SS2
            intellisetBytesLoad = this.settingsFile.intellisetOldSegment.LoadIntellisets(IntellisetDictionary, false, true, this.settingsFile.ControllerName);
            parameterOffset = parameterOffset + (intellisetBytesLoad
                + this.settingsFile.intellisetOldSegment.LoadIntellisetHeader(IntellisetDictionary, intellisetBytesLoad, true));
            // Example: a 300-byte old segment gives smartSetSS2Offset = 316; a 500-byte
            // intellisetSegment then gives smartSetSSOffset = 816, and a 100-byte maintenance
            // segment maintenanceOffset = 916.
            smartSetSS2Offset = parameterOffset + chunkparameterSizeforAdvanced;

            //intellisets for SS
            intellisetBytesLoad = this.settingsFile.intellisetSegment.LoadIntellisets(IntellisetDictionary, false, false, this.settingsFile.ControllerName);
            parameterOffset = parameterOffset + (intellisetBytesLoad
                + this.settingsFile.intellisetSegment.LoadIntellisetHeader(IntellisetDictionary, intellisetBytesLoad, false));
            smartSetSSOffset = parameterOffset + chunkparameterSizeforAdvanced;


            maintenanceBytesLoad = this.settingsFile.maintenanceSegment.LoadMaintenenceParameters(IntellisetDictionary, true, this.settingsFile.ControllerName);
            parameterOffset = parameterOffset + (maintenanceBytesLoad
                + this.settingsFile.maintenanceSegment.LoadMaintenanceHeader(IntellisetDictionary, maintenanceBytesLoad));
            maintenanceOffset = parameterOffset + chunkparameterSizeforAdvanced;

            // The dot-set segment is built from the file name passed in, which is the trimmed name
            // when writing to a card.
            dotSetBytesLoad = this.settingsFile.dotSetSegment.LoadDotSetInformation(fileName);
            parameterOffset = parameterOffset + (dotSetBytesLoad
                + this.settingsFile.dotSetSegment.LoadDotSetHeader(dotSetBytesLoad));
            // The total adds whatever LoadConfigFileHeader returns; WriteToFileBuffer allocates
            // exactly this many bytes, so each Load size must equal the length of the matching
            // Write buffer.
            totalBytesLoad = parameterOffset + this.settingsFile.LoadConfigFileHeader(ref this.settingsFile.fileHeader, chunkparameterSizeforAdvanced,
                smartSetSS2Offset, smartSetSSOffset, maintenanceOffset);

            HandleCompleteProcess();
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.LoadSettingsFile");
            return totalBytesLoad;
        }

        /// <summary>
        /// Forwards each segment progress report into this instance's counter and
        /// OnProcessProgress.
        /// </summary>
        private void IntellisetSegment_OnProcessProgress(object sender, SetupEventArgs e)
        {
            this.HandleProcessProgress();
        }

        /// <summary>
        /// WriteToFileBuffer: This method converts the loaded information in file buffer format.
        /// </summary>
        /// <param name="noOfBytesLoad">Number of bytes loaded.</param>
        /// <returns>Byte[].</returns>
        private byte[] WriteToFileBuffer(int noOfBytesLoad)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.WriteToFileBuffer");
            // Layout follows LoadSettingsFile's order: configuration header, old intelliset
            // segment, intellisetSegment, maintenance, then dot-set, each header followed by its
            // chunk pairs. noOfBytesLoad must cover all of them or BlockCopy throws.
            byte[] outputBuffer = new byte[noOfBytesLoad];
            int parameterOffset = 0;
            byte[] tmpSettingBuffer = this.WriteConfigHeader();
            Buffer.BlockCopy(tmpSettingBuffer, 0, outputBuffer, 0, (int)tmpSettingBuffer.Length);
            parameterOffset += tmpSettingBuffer.Length;

            tmpSettingBuffer = this.settingsFile.intellisetOldSegment.WriteIntellisetHeader();
            Buffer.BlockCopy((Array)tmpSettingBuffer, 0, outputBuffer, parameterOffset,
                (int)tmpSettingBuffer.Length);
            parameterOffset += tmpSettingBuffer.Length;

            tmpSettingBuffer = this.settingsFile.intellisetOldSegment.WriteIntellisetChunkPair();
            Buffer.BlockCopy((Array)tmpSettingBuffer, 0, outputBuffer, parameterOffset, (int)tmpSettingBuffer.Length);
            parameterOffset += tmpSettingBuffer.Length;

            tmpSettingBuffer = this.settingsFile.intellisetSegment.WriteIntellisetHeader();

            Buffer.BlockCopy((Array)tmpSettingBuffer, 0, outputBuffer, parameterOffset,
                (int)tmpSettingBuffer.Length);
            parameterOffset += tmpSettingBuffer.Length;

            tmpSettingBuffer = this.settingsFile.intellisetSegment.WriteIntellisetChunkPair();
            Buffer.BlockCopy((Array)tmpSettingBuffer, 0, outputBuffer, parameterOffset, (int)tmpSettingBuffer.Length);
            parameterOffset += tmpSettingBuffer.Length;

            // Writing Maintenance Parameters
            tmpSettingBuffer = this.settingsFile.maintenanceSegment.WriteMaintenanceHeader();
            Buffer.BlockCopy((Array)tmpSettingBuffer, 0, outputBuffer, parameterOffset,
                (int)tmpSettingBuffer.Length);
            parameterOffset += tmpSettingBuffer.Length;

            tmpSettingBuffer = this.settingsFile.maintenanceSegment.WriteMaintenanceChunkPair();
            Buffer.BlockCopy((Array)tmpSettingBuffer, 0, outputBuffer, parameterOffset, (int)tmpSettingBuffer.Length);
            parameterOffset += tmpSettingBuffer.Length;

            // Writing DotSet Information

            tmpSettingBuffer = this.settingsFile.dotSetSegment.WriteDotSetHeader();
            Buffer.BlockCopy((Array)tmpSettingBuffer, 0, outputBuffer, parameterOffset,
                (int)tmpSettingBuffer.Length);
            parameterOffset += tmpSettingBuffer.Length;

            tmpSettingBuffer = this.settingsFile.dotSetSegment.WriteDotSetChunkPair();
            Buffer.BlockCopy((Array)tmpSettingBuffer, 0, outputBuffer, parameterOffset, (int)tmpSettingBuffer.Length);
            parameterOffset += tmpSettingBuffer.Length;
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.WriteToFileBuffer");
            return outputBuffer;
        }

        /// <summary>
        /// WriteConfigHeader: This method writes the configuration file header.
        /// </summary>
        /// <returns>Byte[].</returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        private byte[] WriteConfigHeader()
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.WriteConfigHeader");
            // Members.Unpack turns the header struct into its byte image, which replaces the array
            // sized just above.
            byte[] parameterSection = new byte[Members.GetSize(this.settingsFile.fileHeader)];
            parameterSection = Members.Unpack(this.settingsFile.fileHeader);
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.WriteConfigHeader");
            return parameterSection;
           
        }

        /// <summary>
        /// SaveDotSetFile: This method will write the contents loaded in memory in to file.
        /// </summary>
        /// <param name="fileBuffer">Containing the contents.</param>
        /// <param name="fileName">Dotset filename.</param>
        private void SaveDotSetFile(byte[] fileBuffer, string fileName)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.SaveDotSetFile");
            // FileMode.Create replaces any existing file of this name with the new contents.
            FileStream fileStream = new FileStream(fileName, FileMode.Create);
            fileStream.Write(fileBuffer, 0, fileBuffer.Length);
            fileStream.Close();
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.SaveDotSetFile");
        }        
        #endregion
        #endregion

        /// <summary>
        /// A field used to load intelliset data.
        /// </summary>
        public static IntelisetData intelisetData = new IntelisetData();
    }
}
