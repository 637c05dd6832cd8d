/*
 * Converts settings between binary images and intellisetDictionary, which maps each intelliset
 * name to a Hashtable of sections keyed by SectionName. Loading parses the image into a
 * ZenithSettingsFile, builds the first intelliset from master sections, deep-copies it for each
 * further name, decodes each intelliset's bytes into element values and compares each copy with
 * the first to set UseForAllIntellisets flags. Saving pushes shared values from the first
 * intelliset, then lays out intelliset, maintenance and dot-set blocks behind a config header
 * whose sizes and checksums are filled last. The first entry acts as the default intelliset, and
 * progress goes through three setting events.
 */
#region Using Statements

using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Text;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Driver;

#endregion

namespace Renritia.DataLink
{
    /// <summary>
    /// This class implements ISettingsStrategy methods used for Zenith controllers.
    /// </summary>
    public class ZenithSettingsStrategy : SettingsStrategy
    {
        #region "Constants"

        /// <summary>
        /// Fixed PC card addresses of the four settings blocks, used by WriteToFilePCCardBuffer and
        /// as fallbacks in ReadPCCardFile; each is a segment number shifted left 16 bits, so this
        /// one is 2 &lt;&lt; 16.
        /// </summary>
        private const long CA_SSADDR = 0x00020000;
        /// <summary>
        /// Maintenance block address, 3 &lt;&lt; 16 = 196608, the value ReadPCCardFile falls back
        /// to when the card header gives segment and offset zero.
        /// </summary>
        private const long CA_MAINTADDR = 0x00030000;
        /// <summary>
        /// Address of the block written from intellisetSegment, 4 &lt;&lt; 16 = 262144; CA_SSADDR
        /// receives intellisetOldSegment instead when a card is written.
        /// </summary>
        private const long CA_SSADDR2 = 0x00040000;
        /// <summary>
        /// Dot-set block address, 5 &lt;&lt; 16 = 327680.
        /// </summary>
        private const long CA_DOTSETADDR = 0x00050000;

        #endregion
        #region "Members Variables"

        /// <summary>
        /// ProviderSettings Instance
        /// </summary>
        private ProviderSettings provider;

        /// <summary>
        /// Intelliset collection
        /// </summary>
        private Dictionary<string, Hashtable> intellisetDictionary;

        /// <summary>
        /// settings File
        /// </summary>
        private ZenithSettingsFile settingsFile;

        /// <summary>
        /// Running count sent as SetupEventArgs.Index by HandleProcessProgress; HandleInitProcess
        /// resets it to zero, so each operation counts from 1.
        /// </summary>
        int progress;
        /// <summary>
        /// Set by WriteSetup to 1 for EnumSetupModes.Maint and 0 otherwise;
        /// WriteConfigHeader(byte[]) reads it to choose FileType 0x01 instead of 0x00, so it has to
        /// be set before the file buffer is built.
        /// </summary>
        public int iMaintenanceMode = 0;

        /// <summary>
        /// Inteliset Data Instance
        /// </summary>
        private IntelisetData intelisetData = new IntelisetData();

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="settings"></param>
        public ZenithSettingsStrategy(ProviderSettings settings)
        {
            // The provider supplies the Name used for master XML lookups and the "mappingId"
            // parameter read in LoadSettingsFile; with a null provider, GetIntelisetData and
            // GetRangeProtectParams skip their lookups.
            this.provider = settings;
        }
        #endregion //Constructors

        #region "public routines"
        /// <summary>
        /// IntellisetDictionary
        /// </summary>
        public override Dictionary<string, Hashtable> IntellisetDictionary
        {
            get
            {
                // Returns the live dictionary, null until a load or LoadDefaultData runs; each key
                // is an intelliset name and each value a Hashtable from SectionName to section,
                // and the first entry enumerated is treated as the default intelliset.
                return intellisetDictionary;
            }
        }
        /// <summary>
        /// OnProcessProgress event Instance
        /// </summary>
        public override event SettingEventHandler OnProcessProgress;
        /// <summary>
        /// OnInitProcess event Instance
        /// </summary>
        public override event SettingEventHandler OnInitProcess;
        /// <summary>
        /// OnCompleteProcess
        /// Instance
        /// </summary>
        public override event SettingEventHandler OnCompleteProcess;

        /// <summary>
        /// Increment the progress and raise the event
        /// </summary>
        private void HandleProcessProgress()
        {
            SetupEventArgs e = new SetupEventArgs();
            // Pre-increment means the first report after HandleInitProcess carries Index 1, so the
            // last report of a run matches the number of steps taken.
            e.Index = ++progress;
            if (OnProcessProgress != null)
            {
                OnProcessProgress(this, e);
            }
        }

        /// <summary>
        /// Initialize the process and raise the event
        /// </summary>
        /// <param name="value">Instance of int</param>
        /// <param name="message">Instance of string</param>
        private void HandleInitProcess(int value, string message)
        {
            SetupEventArgs e = new SetupEventArgs();
            // Index carries the expected number of steps here rather than a position, for example
            // the chunk-pair count when loading or the computed total in LoadSettingsFile.
            e.Index = value;
            e.ParameterName = message;
            // Resetting here ties the counter to one operation; progress raised without a
            // preceding HandleInitProcess continues from where the last count stopped.
            progress = 0;
            if (OnInitProcess != null)
            {
                OnInitProcess(this, e);
            }
        }

        /// <summary>
        /// Identify the process is completed and raise the event
        /// </summary>
        private void HandleCompleteProcess()
        {
            // Completion carries default event arguments; only the fact that the step finished is
            // reported.
            SetupEventArgs e = new SetupEventArgs();
            if (OnCompleteProcess != null)
            {
                OnCompleteProcess(this, e);
            }
        }
        /// <summary>
        /// Load the settings file and display all sections in the master file
        /// </summary>
        /// <param name="controllerName">name of the controller</param>
        /// <param name="fileBuffer">file buffer instance</param>
        public override void LoadAllSectionInformation(string controllerName, byte[] fileBuffer)
        {
            // Parses the buffer first, because the intelliset count and names used below come from
            // settingsFile, which ReadSettingsFile replaces on every call.
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.LoadAllSectionInformation");
            this.ReadSettingsFile(fileBuffer, controllerName);
            // The chunk-pair count becomes the total announced to OnInitProcess before decoding
            // starts.
            int count = this.settingsFile.intellisetSegment.GetChunkPairCount();
            //Initialize the process
            this.HandleInitProcess(count, "Load Sections");
            // LoadAllIntellisetsNew rebuilds intellisetDictionary from scratch, so intellisets
            // loaded earlier are discarded.
            this.LoadAllIntellisetsNew(controllerName, this.settingsFile.intellisetSegment.IntellisetNames);

            AuditHandler.Trace("Exit: ZenithSettingsStrategy.LoadAllSectionInformation");
            //Dispose the current process.
            this.HandleCompleteProcess();
        }

        /// <summary>
        /// Load the settings file and display all sections in the master file.
        /// </summary>
        /// <param name="controllerName">name of the controller</param>
        public override void LoadDefaultData(string controllerName)
        {
            // Builds a single intelliset of master default sections without reading any file.
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.LoadDefaultData");
            Hashtable standardSetSection = new Hashtable();
            // Each SettingSection value is mapped to the SectionName of the same name, ignoring
            // case; Enum.Parse throws ArgumentException if a SettingSection member has no
            // counterpart.
            foreach (SettingSection setValue in Enum.GetValues(typeof(SettingSection)))
            {
                SectionName sectionName = (SectionName)Enum.Parse(typeof(SectionName), setValue.ToString(), true);
                ISection section = SectionReader.GetSection(sectionName, controllerName, true);
                // Unlike LoadAllIntellisetsNew, a null section returned by SectionReader is still
                // stored under its key here.
                standardSetSection.Add(sectionName, section);
            }
            // The dictionary is replaced, not cleared, so a reference obtained earlier through
            // IntellisetDictionary or GetCurrentIntelisets keeps the old contents.
            intellisetDictionary = new Dictionary<string, Hashtable>();
            intelisetData = this.GetIntelisetData();
            // GetIntelisetData returns the existing field when there is no provider, so the
            // literal name is used only when the master XML lookup itself yields null.
            if (null != this.intelisetData)
            {
                this.IntellisetDictionary.Add(this.intelisetData.DefaultIntellisetName, standardSetSection);
            }
            else
            {
                this.IntellisetDictionary.Add("STANDARD INTELLISET", standardSetSection);
            }
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.LoadDefaultData");
        }

        /// <summary>
        /// Read Maintenance section from the master xml
        /// </summary>
        /// <returns></returns>
        public override IntelisetData GetIntelisetData()
        {
            // Without a provider the field is returned unchanged; it starts as a new IntelisetData
            // instance rather than null.
            if (this.provider != null)
            {
                this.intelisetData = MasterXMLReader.GetIntelisetData(this.provider.Name);
            }
            return this.intelisetData;
        }

        /// <summary>
        /// Reads maintenance section from the master XML
        /// </summary>
        /// <returns>range protect params</returns>
        public override string[] GetRangeProtectParams()
        {
            // Stays null when there is no provider, so callers receive null rather than an empty
            // array.
            string[] returnValue = null;
            if (provider != null)
            {
                returnValue = MasterXMLReader.GetRangeProtectParams(provider.Name);
            }
            return returnValue;
        }

        /// <summary>
        /// Checks for Lockout settings
        /// </summary>
        /// <param name="elementCollection">Section elements</param>
        /// <returns>List of lockout parameters</returns>
        private ArrayList GetLockOutParameters(ISectionElement[] elementCollection)
        {
            // Splits lockout dependencies by the default intelliset's state: the first list holds
            // dependencies whose lockout is "1" in elementCollection, the second those that are
            // not. Only parameters marked UseForAllIntellisets "false" contribute. Example:
            // parameter P flagged "false" depends on L; if an element named L contains "lockout"
            // and has value "1", L goes to the first list, otherwise to the second.
            ISectionElement element = null;
            List<string> params1 = new List<string>();
            List<string> params0 = new List<string>();
            List<string> dependencis0 = new List<string>();
            List<string> dependencis1 = new List<string>();
            for (int elementIndex = 0; elementIndex < elementCollection.Length; elementIndex++)
            {
                element = elementCollection[elementIndex];

                // The lockout test lowers the name first, so "Lockout" and "LOCKOUT" in a name
                // count as lockouts here.
                if (element.Name.ToLower().Contains("lockout"))
                {
                    if (element.Value == "1")
                    {
                        params0.Add(element.Name);
                    }
                }
                else
                {
                    // A null UseForAllIntellisets is skipped, so only elements explicitly marked
                    // "false" are checked for a lockout dependency.
                    if ((element.UseForAllIntellisets != null) && (element.UseForAllIntellisets.ToLower().Equals("false")))
                    {
                        params1.Add(element.Name);
                    }
                }
            }

            for (int param1Index = 0; param1Index < params1.Count; param1Index++)
            {
                // A new MasterXMLReader is created per parameter; a null or empty dependency means
                // no lockout governs the parameter.
                string dependency = new MasterXMLReader().GetLockoutDependency(params1[param1Index]);
                if (!string.IsNullOrEmpty(dependency))
                {
                    // params0 holds only lockouts already at "1", so membership decides which list
                    // the dependency lands in; nothing filters duplicates, so two parameters
                    // sharing one lockout add it twice.
                    if (params0.Contains(dependency))
                    {
                        dependencis1.Add(dependency);
                    }
                    else
                    {
                        dependencis0.Add(dependency);
                    }
                }
            }
            // CheckForUseForAllIntellisets reads index 0 as lockouts to force to "1" and index 1
            // as lockouts to force to "0", after checking that exactly two entries are present.
            return new ArrayList() { dependencis1, dependencis0 };
        }

        /// <summary>
        /// This method is used to get the dependancy parameters to be unlocked
        /// </summary>
        /// <param name="elementCollection"></param>
        /// <returns></returns>
        private List<string> GetDependancyParametersToUnlock(ISectionElement[] elementCollection)
        {
            // Collects lockouts that must stay off in another intelliset because an enabled,
            // visible parameter shared across intellisets depends on them, then follows each such
            // parameter's ElementMap to add dependencies of the mapped parameters. Example: shared
            // parameter A depends on L1 and has ElementMap "B,C"; if B is enabled and shared with
            // dependency L2, the result is [L1, L2].
            MasterXMLReader reader = new MasterXMLReader();
            List<string> dependencisList = new List<string>();
            List<string> maps = new List<string>();
            for (int elementIndex = 0; elementIndex < elementCollection.Length; elementIndex++)
            {
                ISectionElement element = elementCollection[elementIndex];
                // Enable and Visible are compared through their lower-cased text, so a boolean
                // true matches "true".
                if (element.Enable.ToString().ToLower() == "true")
                {
                    if (element.Visible.ToString().ToLower() == "true" &&
                        element.UseForAllIntellisets != null && element.UseForAllIntellisets.ToLower().Equals("true") &&
                        element.Value != null && !element.Name.Contains("lockout"))
                    {
                        // Each dependency is added once; the list is both the result and the set
                        // used to prune maps below.
                        string dependency = reader.GetLockoutDependency(elementCollection[elementIndex].Name);
                        if (!string.IsNullOrEmpty(dependency))
                        {
                            if (!dependencisList.Contains(dependency))
                            {
                                dependencisList.Add(dependency);
                            }
                        }

                        if (elementCollection[elementIndex].ElementMap != null)
                        {
                            char[] delimiters = new char[] { ',' };
                            // RemoveEmptyEntries drops blanks from input such as "B,,C," so no
                            // empty name is looked up; entries are not trimmed, so "B, C" yields "
                            // C".
                            string[] mapArray = elementCollection[elementIndex].ElementMap.Split(delimiters,StringSplitOptions.RemoveEmptyEntries);
                            for (int index = 0; index < mapArray.Length; index++)
                            {
                                if (!maps.Contains(mapArray[index]))
                                {
                                    maps.Add(mapArray[index]);
                                }
                            }
                        }
                    }
                }
            }

            // Mapped names are followed only when at least one qualifying element had an
            // ElementMap.
            if (maps.Count > 0)
            {
                #region "to remove the duplicate dependencis"

                for (int dependencyIndex = 0; dependencyIndex < dependencisList.Count; dependencyIndex++)
                {
                    // A mapped name that is already a collected dependency needs no lookup of its
                    // own, so it is pruned before the second pass.
                    if (maps.Contains(dependencisList[dependencyIndex]))
                    {
                        maps.Remove(dependencisList[dependencyIndex]);
                    }
                }
                #endregion

                if (maps.Count <= 0)
                {
                    // Nothing is left to follow once every mapped name was already a dependency.
                    return dependencisList;
                }

                #region "to add new dependendent lockouts to the list"
                // The second pass visits elements in collection order, removes each mapped name
                // once found and stops early when maps is empty; ElementMap of the mapped elements
                // is not read, so mapping goes one level deep.
                for (int elementIndex = 0; elementIndex < elementCollection.Length; elementIndex++)
                {
                    if (maps.Count == 0)
                    {
                        break;
                    }
                    if (maps.Contains(elementCollection[elementIndex].Name))
                    {
                        ISectionElement element = elementCollection[elementIndex];
                        // Mapped elements are held to the same rules as the first pass except that
                        // visibility is not required.
                        if (element.Enable.ToString().ToLower() == "true" &&
                            element.UseForAllIntellisets != null && element.UseForAllIntellisets.ToLower().Equals("true") &&
                            element.Value != null && !element.Name.Contains("lockout"))
                        {
                            string dependency = reader.GetLockoutDependency(elementCollection[elementIndex].Name);
                            if (!string.IsNullOrEmpty(dependency))
                            {
                                if (!dependencisList.Contains(dependency))
                                {
                                    dependencisList.Add(dependency);
                                }
                            }
                        }

                        // Removed whether or not it qualified, so each mapped name is inspected at
                        // most once.
                        maps.Remove(elementCollection[elementIndex].Name);
                    }
                }
                #endregion
            }
            return dependencisList;
        }

        /// <summary>
        /// Check for parameters that should change across the instellisets
        /// </summary>
        /// <param name="IsLoad"></param>
        private void CheckForUseForAllIntellisets( bool IsLoad)
        {
            // Compares every intelliset with the default in one pass; WriteSetup calls it with
            // IsLoad false. Each default section is matched by name in each other intelliset,
            // lockouts in the LOCKING section are reconciled, and then either UseForAllIntellisets
            // flags are updated (IsLoad true) or shared values are copied from the default into
            // the others (IsLoad false).
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.CheckForUseForAllIntellisets");

            ArrayList lockOutsCollection = new ArrayList();
            List<string> lockOut1KeysCollection = new List<string>();
            List<string> lockOut0KeysCollection = new List<string>();
            List<string> dependencisCollectionToUnlock = new List<string>();
            ISectionElement element = null;
            ISection section = null;

            Hashtable defaultIntelliset = null; 
            // Names of parameters that have child maps in the master XML, used below to mark or
            // sync a parent parameter.
            ArrayList intellisetChildMapCollection = MasterXMLReader.GetDependencyParameters("IntellisetChildMap");
            // A shallow copy lets the default entry be removed without touching
            // intellisetDictionary; the Hashtables inside are the stored ones, so edits below
            // change the real intellisets.
            Dictionary<string, Hashtable> clonedIntellisetDictionary = new Dictionary<string, Hashtable>();
            foreach (KeyValuePair<string, Hashtable> kvp in IntellisetDictionary)
            {
                clonedIntellisetDictionary.Add(kvp.Key, kvp.Value);
            }

            foreach (KeyValuePair<string, Hashtable> kvp in clonedIntellisetDictionary)
            {
                defaultIntelliset = kvp.Value;
                //This is done because the loop should not consider the default intelliset.
                clonedIntellisetDictionary.Remove(kvp.Key);
                // Breaking right after the Remove keeps this loop valid, since the enumerator is
                // never advanced after the collection changed; only the first entry is taken out,
                // as the default.
                break;
            }

            // The announced total is the number of non-default intellisets, while progress below
            // fires once per default section per intelliset, so the index can pass this total.
            HandleInitProcess(clonedIntellisetDictionary.Count, "Read Setting File");
            // At least one intelliset has to be loaded; with an empty dictionary defaultIntelliset
            // is still null at this point.
            IDictionaryEnumerator defaultEnumerator = defaultIntelliset.GetEnumerator();
            while (defaultEnumerator.MoveNext())
            {
                ISection defaultSection = (ISection)defaultEnumerator.Value;
                // Null sections, which LoadDefaultData may store, are skipped.
                if (defaultSection == null)
                {
                    continue;
                }

                ISectionElement[] defaultSectionElements = defaultSection.GetSectionElements();

                foreach (KeyValuePair<string, Hashtable> kvp in clonedIntellisetDictionary)
                {
                    Hashtable tempHashtable = kvp.Value;
                    // RemoveKey works on the stored Hashtable here, so sections with the listed
                    // key names are removed from each non-default intelliset itself, not only from
                    // this comparison.
                    tempHashtable = RemoveKey(tempHashtable);

                    IDictionaryEnumerator clonedEnumerator = tempHashtable.GetEnumerator();

                    HandleProcessProgress();

                    // Scans for the section named like the default section; the loop stops on a
                    // match, leaving that section in section.
                    while (clonedEnumerator.MoveNext())
                    {
                        section = (ISection)clonedEnumerator.Value;
                        if ((section != null) && (defaultSection.Name == section.Name))
                        {
                            break;
                        }
                    }

                    ISectionElement[] tempSectionElements = section.GetSectionElements();
                    // The lockout lists are rebuilt from the default's LOCKING elements each time
                    // the LOCKING section is reached, once per non-default intelliset.
                    if (string.Compare(section.Name, SectionName.LOCKING.ToString(), true) == 0)
                    {
                        lockOutsCollection = this.GetLockOutParameters(defaultSectionElements);
                        if (lockOutsCollection != null  && lockOutsCollection.Count==2)
                        {
                            lockOut1KeysCollection = lockOutsCollection[0] as List<string>;
                            lockOut0KeysCollection = lockOutsCollection[1] as List<string>;
                        }
                    }

                    if (string.Compare(section.Name, SectionName.LOCKING.ToString(), true) == 0)
                    {
                        // The unlock list comes from the other intelliset's own elements, so its
                        // shared parameters can keep their lockouts off even when the default has
                        // them on.
                        dependencisCollectionToUnlock = this.GetDependancyParametersToUnlock(tempSectionElements);
                    }

                    if (defaultSectionElements != null)
                    {
                        for (int defaultSection1Index = 0; defaultSection1Index < defaultSectionElements.Length; defaultSection1Index++)
                        {
                            ISectionElement clonedSection1ElementElement = defaultSectionElements[defaultSection1Index];

                            #region "loop"
                            for (int clonedInstanceSectionElementIndex = 0; clonedInstanceSectionElementIndex < tempSectionElements.Length;clonedInstanceSectionElementIndex++)
                            {
                                ISectionElement tempSectionElement = tempSectionElements[clonedInstanceSectionElementIndex];
                                if (string.Compare(section.Name, SectionName.LOCKING.ToString(), true) == 0)
                                {
                                    // A lockout the default has on is forced to "1" unless this
                                    // intelliset needs it off; one the default has off is forced
                                    // to "0". This repeats for every default element, setting the
                                    // same values each time.
                                    if ((lockOut1KeysCollection.Contains(tempSectionElement.Name)) && (!dependencisCollectionToUnlock.Contains(tempSectionElement.Name)))
                                    {
                                        tempSectionElement.Value = "1";
                                    }
                                    else if (lockOut0KeysCollection.Contains(tempSectionElement.Name))
                                    {
                                        tempSectionElement.Value = "0";
                                    }
                                }

                                // For REMOVEMOISTURE the inner scan ends at the first element of
                                // this section whose value is "1", whatever its name; the
                                // default's flag is cleared to "false" and that element is marked
                                // WriteOnCard.
                                if (clonedSection1ElementElement.Name == "REMOVEMOISTURE" && tempSectionElement.Value == "1")
                                {
                                    //if the remove moisture value of the other intelliset is 1, 
                                    //then initialize other parameter values from default intelliset
                                    clonedSection1ElementElement.UseForAllIntellisets = "false";
                                    tempSectionElement.WriteOnCard = true;
                                    break;
                                }
                                else
                                {
                                    // IsLoad selects between marking differences, as after
                                    // loading, and pushing shared values, as before writing.
                                    if (IsLoad == true)
                                    {
                                        // A same-named element with matching WriteOnCard and a
                                        // different value marks the default parameter "true",
                                        // meaning it varies per intelliset; a null flag keeps a
                                        // parameter out of this scheme.
                                        if ((clonedSection1ElementElement.UseForAllIntellisets != null) && (clonedSection1ElementElement.Name == tempSectionElement.Name) && (clonedSection1ElementElement.WriteOnCard == tempSectionElement.WriteOnCard) && (clonedSection1ElementElement.Value != tempSectionElement.Value))
                                        {
                                            clonedSection1ElementElement.UseForAllIntellisets = "true";
                                            //maintain one parameter.
                                            if (
                                                (
                                                    (clonedSection1ElementElement.Name == "PerishRestartTemp") ||
                                                    (clonedSection1ElementElement.Name == "FrozenRestartTemp")
                                                ) && ((clonedSection1ElementElement.Value == "1.9") && (tempSectionElement.Value == clonedSection1ElementElement.Value)))
                                            {
                                                clonedSection1ElementElement.UseForAllIntellisets = "false";
                                            }
                                            break;
                                        }
                                        else
                                        {
                                            // When both elements carry a name listed under
                                            // IntellisetChildMap, the default element is
                                            // remembered in element; it stays set across
                                            // iterations until a child match below clears it.
                                            foreach (string s in intellisetChildMapCollection)
                                            {
                                                if (clonedSection1ElementElement.Name == s && tempSectionElement.Name == s)
                                                {
                                                    element = clonedSection1ElementElement;
                                                }

                                            }
                                            if (element != null)
                                            {
                                                MasterXMLReader reader = new MasterXMLReader();
                                                // Children are looked up by the remembered parent's
                                                // name; a child present in both intellisets with
                                                // different values marks the parent "true" and
                                                // clears element.
                                                string[] childcollection = reader.GetIntellisetChildMap(element.Name);

                                                foreach (string child in childcollection)
                                                {
                                                    if (clonedSection1ElementElement.Name == child && tempSectionElement.Name==child && clonedSection1ElementElement.Value != tempSectionElement.Value)
                                                    {
                                                        element.UseForAllIntellisets = "true";
                                                        element = null;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // On write, ProductShield child-map parameters copy the
                                        // remembered parent's flag onto both elements before the
                                        // value copy below, so they follow the parent.
                                        if(tempSectionElement.Name.Contains("ProductShield"))
                                        {
                                            foreach (string s in intellisetChildMapCollection)
                                            {
                                                if (clonedSection1ElementElement.Name == s && tempSectionElement.Name == s)
                                                {
                                                    element = clonedSection1ElementElement;
                                                }

                                            }

                                            if (element != null)
                                            {
                                                MasterXMLReader reader = new MasterXMLReader();
                                                string[] childcollection = reader.GetIntellisetChildMap(element.Name);

                                                foreach (string child in childcollection)
                                                {
                                                    if (clonedSection1ElementElement.Name == child && tempSectionElement.Name == child)
                                                    {                                                    
                                                        tempSectionElement.UseForAllIntellisets = element.UseForAllIntellisets;
                                                        clonedSection1ElementElement.UseForAllIntellisets = element.UseForAllIntellisets;
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                        // A flag still "false" at write time means the parameter
                                        // is shared, so the default's value overwrites this
                                        // intelliset's differing value and the inner scan stops.
                                        if ((clonedSection1ElementElement.UseForAllIntellisets != null) && (clonedSection1ElementElement.UseForAllIntellisets == "false") && (clonedSection1ElementElement.Name == tempSectionElement.Name) && (clonedSection1ElementElement.Value != tempSectionElement.Value))
                                        {
                                            //skip comparision on range protect parameters
                                            if (
                                                (kvp.Key.ToString().Trim().Length > 2) &&
                                                (
                                                    (kvp.Key.ToString().Trim() == "RANGE PROTECT") ||
                                                    (kvp.Key.ToString().Trim().ToUpper().Substring(0, 3) == "RP:")
                                                ) &&
                                                (
                                                    (tempSectionElement.Name == "Range1Lock") ||
                                                    (tempSectionElement.Name == "Range1MinimumTemp") ||
                                                    (tempSectionElement.Name == "Range1MaximumTemp") ||
                                                    (tempSectionElement.Name == "Range2Lock") ||
                                                    (tempSectionElement.Name == "Range2MinimumTemp") ||
                                                    (tempSectionElement.Name == "Range2MaximumTemp") ||
                                                    (tempSectionElement.Name == "RangeProtectMaxTempLockout") ||
                                                    (tempSectionElement.Name == "RangeProtectMinTempLockout")
                                                )
                                            )
                                            {
                                                // Range-protect parameters in an intelliset named
                                                // "RANGE PROTECT" or starting with "RP:" in any case
                                                // keep their own values. The Length > 2 test runs
                                                // first, so Substring(0, 3) never sees a shorter
                                                // name; for example "rp:Fish" matches and "RP" does
                                                // not.
                                                break;
                                            }

                                            tempSectionElement.Value = clonedSection1ElementElement.Value;
                                            break;
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
            }

            // Completion is raised once, after all intellisets are compared.
            HandleCompleteProcess();
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.CheckForUseForAllIntellisets");
        }

        /// <summary>
        /// Read the settings file and collect all intelliset and its settings for the controller
        /// </summary>
        /// <param name="controllerName">Name of the controller</param>
        /// <param name="intellisetNames">Collection of intelliset name</param>
        private void LoadAllIntellisetsNew(string controllerName, string[] intellisetNames)
        {
            // Builds intellisetDictionary from the parsed file: the first name gets fresh sections
            // from SectionReader, each later name gets a deep copy of that first Hashtable, and
            // each intelliset's values are then decoded from its own chunk pair and the
            // maintenance chunk. The copy is taken after the default was filled, so each later
            // intelliset starts with the default's values, and any parameter its own chunk lacks
            // keeps them.
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.LoadAllIntellisets");
            this.intellisetDictionary = new Dictionary<string, Hashtable>();
            ArrayList intellisetChildMapCollection = MasterXMLReader.GetDependencyParameters("IntellisetChildMap");
            // Lockout abbreviations for this controller; FillIntellisetParameterValues decodes an
            // SSID found here bit by bit instead of as one value.
            ArrayList lockOutParameterCollection = RenritiaLockoutBitMappingsReader.GetAllLockoutParameters(this.settingsFile.ControllerName);

            Hashtable cloneStandardSetSection = new Hashtable();
            IDictionaryEnumerator defaultEnumerator = null;

            for (int strIntellisetIndex = 0; strIntellisetIndex < intellisetNames.Length; strIntellisetIndex++)
            {
                if (strIntellisetIndex == 0)
                {
                    foreach (SettingSection setValue in Enum.GetValues(typeof(SettingSection)))
                    {
                        SectionName sectionName = (SectionName)Enum.Parse(typeof(SectionName), setValue.ToString(), true);
                        Section section = SectionReader.GetSection(sectionName, controllerName, true);
                        // Null sections are left out, so the default intelliset holds only
                        // sections SectionReader returned for this controller.
                        if (section != null)
                        {
                            cloneStandardSetSection.Add(sectionName,section);
                        }
                    }

                    intellisetDictionary.Add(intellisetNames[strIntellisetIndex], cloneStandardSetSection);
                    // The enumerator over the default sections is kept for the comparison made
                    // with each later intelliset.
                    defaultEnumerator = cloneStandardSetSection.GetEnumerator();
                }
                else
                {
                    //Cloning
                    MemoryStream ms = new MemoryStream();
                    // BinaryFormatter serializes the whole object graph, so the copy's sections
                    // and elements are new objects and editing them leaves the default untouched;
                    // every object reached has to be serializable.
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(ms, cloneStandardSetSection);
                    // Rewinding is needed before Deserialize, which would otherwise start reading
                    // at the end of the stream.
                    ms.Position = 0;
                    Hashtable returnValue = (Hashtable)bf.Deserialize(ms);
                    ms.Close();
                    intellisetDictionary.Add(intellisetNames[strIntellisetIndex], returnValue);
                }

                // Decoding is keyed by the loop index, so intellisetNames has to follow the same
                // order as settingsFile.intellisetSegment.IntellisetNames and its chunk
                // collection.
                this.FillIntellisetParameterValues(strIntellisetIndex, lockOutParameterCollection);
                this.FillMaintenenceParameterValues(strIntellisetIndex);

                if (strIntellisetIndex != 0)
                {
                    // The shared enumerator was run to its end by the previous comparison; Reset
                    // rewinds it before reuse. The default is never compared with itself.
                    defaultEnumerator.Reset();
                    this.CheckForUseForAllIntellisets(intellisetNames[strIntellisetIndex], defaultEnumerator, intellisetChildMapCollection);
                }
            }
            HandleCompleteProcess();
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.LoadAllIntellisets");
        }

        /// <summary>
        /// Check for parameters that should change across the instellis
        /// </summary>
        /// <param name="strIntellisetName">Name of the intelliset to compare</param>
        /// <param name="defaultEnumerator">Enumerator of the default intelliset sections</param>
        /// <param name="intellisetchildMapCollection">Intelliset child map parameters</param>
        public void CheckForUseForAllIntellisets(string strIntellisetName, IDictionaryEnumerator defaultEnumerator, ArrayList intellisetchildMapCollection)
        {
            // Compares one loaded intelliset with the default, section by section, and marks a
            // default parameter UseForAllIntellisets "true" when the same-named element with equal
            // WriteOnCard holds a different value. The enumerator must sit before the first
            // default section, since MoveNext starts the loop. Example: default value "2" against
            // "5" here, with a non-null flag, sets the default's flag to "true"; equal values
            // leave it as is.
            bool useSectionOne = true;
            ISectionElement element;
            ISectionElement s1section2EElement1 = null;
            ISectionElement childMapElement = null;
            ISection section2 = null;

            while (defaultEnumerator.MoveNext())
            {
                ISection section1 = (ISection)defaultEnumerator.Value;
                ISectionElement[] section1Elements = section1.GetSectionElements();

                // Copying the Hashtable before RemoveKey keeps the stored intelliset's sections
                // intact while excluding the listed ones from the comparison.
                Hashtable tempHashtable = new Hashtable(IntellisetDictionary[strIntellisetName]);
                tempHashtable = RemoveKey(tempHashtable);

                IDictionaryEnumerator clonedenumerator = tempHashtable.GetEnumerator();

                // One progress step per default section compared.
                HandleProcessProgress();

                while (clonedenumerator.MoveNext())
                {
                    section2 = (ISection)clonedenumerator.Value;
                    if (section1.Name == section2.Name)
                    {
                        break;
                    }
                }

                ISectionElement[] section2Elements = section2.GetSectionElements();
                if (section2Elements != null)
                {
                    for (int s1slength = 0; s1slength < section1Elements.Length; s1slength++)
                    {
                        s1section2EElement1 = section1Elements[s1slength];
                        // Default elements without a value are not compared.
                        if (s1section2EElement1.Value == null)
                        {
                            continue;
                        }

                        for (int s2slength = 0; s2slength < section2Elements.Length; s2slength++)
                        {
                            element = section2Elements[s2slength];
                            if (useSectionOne)
                            {
                                if ((s1section2EElement1.UseForAllIntellisets != null) && (s1section2EElement1.Name == element.Name) && (s1section2EElement1.WriteOnCard == element.WriteOnCard) && (s1section2EElement1.Value != element.Value))
                                {
                                    // When this intelliset has REMOVEMOISTURE at "1", the
                                    // default's flag is cleared to "false" and the element here is
                                    // marked WriteOnCard, instead of the parameter being flagged
                                    // as differing.
                                    if (s1section2EElement1.Name == "REMOVEMOISTURE" && element.Value == "1")
                                    {
                                        //if the remove moisture value of the other intelliset is 1, 
                                        //then initialize other parameter values from default intelliset
                                        s1section2EElement1.UseForAllIntellisets = "false";
                                        element.WriteOnCard = true;
                                        break;
                                    }
                                    s1section2EElement1.UseForAllIntellisets = "true";
                                    //maintain one parameter. 
                                    if (
                                         (
                                             (s1section2EElement1.Name == "PerishRestartTemp") ||
                                             (s1section2EElement1.Name == "FrozenRestartTemp")
                                         ) && ((s1section2EElement1.Value == "1.9") && (element.Value == s1section2EElement1.Value))
                                    )
                                    {
                                        s1section2EElement1.UseForAllIntellisets = "false";
                                    }
                                    // Only the first same-named element with a difference is
                                    // handled for each default element.
                                    break;
                                }
                                else
                                {
                                    // For child-map parents, the remembered childMapElement is
                                    // marked "true" when one of its children appears in both
                                    // intellisets with different values, and is then cleared.
                                    foreach (string s in intellisetchildMapCollection)
                                    {
                                        if (s1section2EElement1.Name == s && element.Name == s)
                                        {
                                            childMapElement = s1section2EElement1;
                                        }

                                    }
                                    if (childMapElement != null)
                                    {
                                        MasterXMLReader reader = new MasterXMLReader();
                                        string[] childcollection = reader.GetIntellisetChildMap(childMapElement.Name);

                                        foreach (string child in childcollection)
                                        {
                                            if (s1section2EElement1.Name == child && element.Name == child && s1section2EElement1.Value != element.Value)
                                            {
                                                childMapElement.UseForAllIntellisets = "true";
                                                childMapElement = null;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if ((s1section2EElement1.UseForAllIntellisets != null) && (s1section2EElement1.UseForAllIntellisets == "false") && (s1section2EElement1.Name == element.Name) && (s1section2EElement1.Value != element.Value))
                                {
                                    element.Value = s1section2EElement1.Value;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.CheckForUseForAllIntellisets");
        }

        /// <summary>
        /// Removes the selected key from the Hashtable
        /// </summary>
        /// <param name="tempHashtable">Instance of Haskatable</param>
        private Hashtable RemoveKey(Hashtable tempHashtable)
        {
            // Strips sections excluded from cross-intelliset comparison. Keys are copied to an
            // array first because removing from a Hashtable while enumerating its Keys would throw
            // InvalidOperationException. The Hashtable passed in is changed and also returned.
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.RemoveKey");
            object[] keyArray = new object[tempHashtable.Keys.Count];
            tempHashtable.Keys.CopyTo(keyArray, 0);
            foreach (object keyName in keyArray)
            {
                // Keys are compared through ToString, so SectionName enum keys match by member
                // name; unlisted keys are kept.
                if (keyName.ToString() == "TripComment"|| keyName.ToString() == "MicroprocessorInformation" || keyName.ToString() == "TripStart" ||
                    keyName.ToString() == "ManualDefrost" || keyName.ToString() == "PreTrip"
                    || keyName.ToString() == "DateTime" || keyName.ToString() == "SetNewMicroHours")
                {
                    tempHashtable.Remove(keyName);
                }
            }
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.RemoveKey");
            return tempHashtable;
        }


        /// <summary>
        /// Save the super software settings file
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="controllerName"></param>
        /// <returns></returns>
        public override bool WriteSetup(string fileName, string controllerName, EnumSetupModes setupMode)
        {
            // Saves all intellisets to fileName: shared values are pushed from the default first,
            // then the file image is built, sized and written. The only return is true, so
            // failures surface as exceptions.
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.WriteSetup");

            // Runs before LoadSettingsFile so the file receives the reconciled values and lockouts
            // rather than the ones as edited.
            this.CheckForUseForAllIntellisets(false);
            if (setupMode == EnumSetupModes.Maint)
            {
                // Read later by WriteConfigHeader when it sets FileType.
                this.iMaintenanceMode = 1;
            }
            else
            {
                this.iMaintenanceMode = 0;
            }
            //Map an engineering development model to its controller
            if (Members.EngFileDevModelsNew != null && Members.EngFileDevModelsNew.Count > 0)
            {
                foreach (KeyValuePair<string, string> kvp in Members.EngFileDevModelsNew)
                {
                    // Only the key is trimmed before comparing with controllerName; a match swaps
                    // in the mapped controller name for the rest of the save.
                    if (kvp.Key.ToString().Trim() == controllerName)
                    {
                        controllerName = kvp.Value.Trim();
                    }
                }
            }

            // The returned size is the full file length, which WriteToFileBuffer uses to allocate
            // the buffer exactly.
            int size = this.LoadSettingsFile(this.intellisetDictionary, fileName, controllerName, setupMode);
            byte[] fileBuffer = this.WriteToFileBuffer(size);

            // FileMode.Create replaces an existing file of the same name.
            this.SaveDotSetFile(fileBuffer, fileName);

            AuditHandler.Trace("Exit: ZenithSettingsStrategy.WriteSetup");
            return true;
        }

        /// <summary>
        /// Load all sections for pccard settings file
        /// </summary>
        /// <param name="controllerName"></param>
        /// <param name="device"></param>
        public override void LoadAllSectionInformationFromPCCard(string controllerName,DeviceInfo device)
        {
            // Same flow as LoadAllSectionInformation, except the data comes from the card image in
            // device.fileBuffer and ReadPCCardFile may update device's sub-type and file names.
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.LoadAllSectionInformation");

            this.ReadPCCardFile(device,controllerName);

            int count = this.settingsFile.intellisetSegment.GetChunkPairCount();

            //Initialize the process
            this.HandleInitProcess(count, "Load Sections");
            // Intelliset names come from the card's intelliset segment as parsed by
            // ReadPCCardFile.
            this.LoadAllIntellisetsNew(controllerName, this.settingsFile.intellisetSegment.IntellisetNames);

            AuditHandler.Trace("Exit: ZenithSettingsStrategy.LoadAllSectionInformation");

            //Dispose the current process.
            this.HandleCompleteProcess();
        }

        /// <summary>
        /// Write settings file to PCCard
        /// </summary>
        /// <param name="device"></param>
        /// <param name="fileName"></param>
        /// <param name="controllerName"></param>
        /// <returns></returns>
        public override bool WriteAllSectionToPCCard(DeviceInfo device, string fileName, string controllerName)
        {
            return true;
        }

        /// <summary>
        /// This Method is used to write to the pc card
        /// </summary>
        /// <param name="device"></param>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public void WriteToFilePCCardBuffer(DeviceInfo device)
        {
            // Lays the settings blocks into the card image at fixed addresses and rewrites the
            // program-config header that follows the main card header. For each block the header
            // bytes and chunk-pair bytes are copied back to back, their total becomes the block
            // Size, and the low byte of their sum becomes nChecksum. The image must already hold
            // both headers and be large enough for every block.
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.WriteToFileBuffer");
            int noOfBytesLoad = 0;
            int startAddr = 0;
            int setValue = 0;
            PCMIADevice.struct_MainCardHeader fileHeader = new PCMIADevice.struct_MainCardHeader();
            int size = Members.GetSize(fileHeader);
            byte[] dataBytes = new byte[size];
            // The main card header is read only to learn its size; the program-config header sits
            // immediately after it.
            Array.Copy(device.fileBuffer, 0, dataBytes, 0, size);
            fileHeader = (PCMIADevice.struct_MainCardHeader)Members.Pack(dataBytes, fileHeader.GetType());

            PCMIADevice.struct_ProgCfgCardHeader progcfgCardHeader = new PCMIADevice.struct_ProgCfgCardHeader();
            int programheadersize = Members.GetSize(progcfgCardHeader);
            dataBytes = new byte[programheadersize];
            Array.Copy(device.fileBuffer, size, dataBytes, 0, programheadersize);
            progcfgCardHeader = (PCMIADevice.struct_ProgCfgCardHeader)Members.Pack(dataBytes, progcfgCardHeader.GetType());

            //Write the set to the buffer
            startAddr = (int)CA_SSADDR;
            dataBytes = this.settingsFile.intellisetOldSegment.WriteIntellisetHeader();
            Array.Copy(dataBytes, 0, device.fileBuffer, startAddr, dataBytes.Length);
            startAddr += dataBytes.Length;
            // noOfBytesLoad restarts for each block, so Size and the checksum cover only that
            // block's header and data.
            noOfBytesLoad = dataBytes.Length;

            dataBytes = this.settingsFile.intellisetOldSegment.WriteIntellisetChunkPair();
            Buffer.BlockCopy(dataBytes, 0, device.fileBuffer, startAddr, dataBytes.Length);
            noOfBytesLoad += dataBytes.Length;
            // Size is a ushort, so a block's recorded size is limited to 65535 bytes.
            progcfgCardHeader.cfgHdr.Size = (ushort)noOfBytesLoad;

            for (int index = 0; index < noOfBytesLoad; index++)
            {
                setValue += device.fileBuffer[CA_SSADDR + index];
            }
            // The checksum is the byte sum truncated to 8 bits; for example bytes 0xF0 and 0x20
            // sum to 0x110 and store 0x10.
            progcfgCardHeader.cfgHdr.nChecksum = (byte)setValue;
            progcfgCardHeader.cfgHdr.nUnitModelType = device.smartSetCardModelID;

            noOfBytesLoad = 0;
            setValue = 0;
            // The second config header is initialized from the bytes currently at CA_SSADDR2,
            // before the new intelliset block is copied there; its Size and nChecksum are replaced
            // once the block is written.
            PCMIADevice.struct_CfgHeader2 cfgheader2 = this.InitializingSS2HeaderForPCCard(device);
            progcfgCardHeader.cfg2Hdr = cfgheader2;
            //Write the set to the buffer
            startAddr = (int)CA_SSADDR2;
            dataBytes = this.settingsFile.intellisetSegment.WriteIntellisetHeader();

            Buffer.BlockCopy(dataBytes, 0, device.fileBuffer, startAddr, dataBytes.Length);
            startAddr += dataBytes.Length;

            noOfBytesLoad = dataBytes.Length;

            dataBytes = this.settingsFile.intellisetSegment.WriteIntellisetChunkPair();
            Buffer.BlockCopy(dataBytes, 0, device.fileBuffer, startAddr, dataBytes.Length);
            startAddr += dataBytes.Length;

            noOfBytesLoad += dataBytes.Length;
            progcfgCardHeader.cfg2Hdr.Size = (ushort)noOfBytesLoad;

            for (int index = 0; index < noOfBytesLoad; index++)
            {
                setValue += device.fileBuffer[CA_SSADDR2 + index];
            }
            progcfgCardHeader.cfg2Hdr.nChecksum = (byte)setValue;
            progcfgCardHeader.cfgHdr.nUnitModelType = device.smartSetCardModelID;

            noOfBytesLoad = 0;
            setValue = 0;
            startAddr = (int)CA_MAINTADDR;

            dataBytes = this.settingsFile.maintenanceSegment.WriteMaintenanceHeader();
            Buffer.BlockCopy(dataBytes, 0, device.fileBuffer, startAddr, dataBytes.Length);
            startAddr += dataBytes.Length;
            noOfBytesLoad = dataBytes.Length;

            //Written only data
            dataBytes = this.settingsFile.maintenanceSegment.WriteMaintenanceChunkPair();
            Buffer.BlockCopy(dataBytes, 0, device.fileBuffer, startAddr, dataBytes.Length);
            noOfBytesLoad += dataBytes.Length;
            progcfgCardHeader.maintHdr.Size = (ushort)noOfBytesLoad;


            for (int index = 0; index < noOfBytesLoad; index++)
            {
                setValue += device.fileBuffer[CA_MAINTADDR + index];
            }
            progcfgCardHeader.maintHdr.nChecksum = (byte)setValue;
            // The second maintenance header is kept identical to the first.
            progcfgCardHeader.maintHdr2 = progcfgCardHeader.maintHdr;
            noOfBytesLoad = 0;
            setValue = 0;

            startAddr = (int)CA_DOTSETADDR;
            dataBytes = this.settingsFile.dotSetSegment.WriteDotSetHeader();

            Buffer.BlockCopy(dataBytes, 0, device.fileBuffer, startAddr, dataBytes.Length);
            startAddr += dataBytes.Length;
            noOfBytesLoad = dataBytes.Length;

            dataBytes = this.settingsFile.dotSetSegment.WriteDotSetChunkPair();

            Buffer.BlockCopy(dataBytes, 0, device.fileBuffer, startAddr, dataBytes.Length);
            noOfBytesLoad += dataBytes.Length;
            progcfgCardHeader.dotSetHdr.Size = (ushort)noOfBytesLoad;

            for (int index = 0; index < noOfBytesLoad; index++)
            {
                setValue += device.fileBuffer[CA_DOTSETADDR + index];
            }
            progcfgCardHeader.dotSetHdr.nChecksum = (byte)setValue;


            noOfBytesLoad = 0;
            setValue = 0;
            // The second copy of cfg2Hdr likewise mirrors the final one.
            progcfgCardHeader.cfg2Hdr2 = progcfgCardHeader.cfg2Hdr;

            dataBytes = Members.Unpack(progcfgCardHeader);
            // The packed header is written back at offset size, exactly where it was read.
            Array.Copy(dataBytes, 0, device.fileBuffer, size, programheadersize);

            AuditHandler.Trace("Exit: ZenithSettingsStrategy.WriteToFileBuffer");
        }

        /// <summary>
        /// Inilitalize the SS2 Header
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        private PCMIADevice.struct_CfgHeader2 InitializingSS2HeaderForPCCard(DeviceInfo device)
        {
            // Segment 4 with Offset 0 addresses 4 << 16, the same place as CA_SSADDR2, so
            // ReadPCCardFile finds the block there. Size 8 and the checksum cover only the first 8
            // bytes at that address.
            PCMIADevice.struct_CfgHeader2 returnValue = new PCMIADevice.struct_CfgHeader2();
            returnValue.Offset = 0;
            returnValue.Segment = 4;
            returnValue.Size = 8;
            returnValue.nChecksum = 0;
            int setValue = 0;
            for (int index = 0; index < 8; index++)
            {
                setValue += device.fileBuffer[CA_SSADDR2 + index];
            }
            returnValue.nChecksum = (byte)(setValue);

            return returnValue;
        }

        /// <summary>
        /// Read the pc card file and updates the relevant structure
        /// </summary>
        /// <param name="device">Device Instance</param>
        /// <param name="controllerName">Controller name</param>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        private void ReadPCCardFile(DeviceInfo device,string controllerName)
        {
            // Parses a card image: the program-config header follows the main card header, and
            // each block address is segment << 16 plus offset, falling back to the CA_ addresses
            // when that yields zero. Example: segment 4 and offset 0x10 give 0x40010.
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.ReadSettingsFile");
            int i = 0;
            byte[] fileBuffer = device.fileBuffer;
            if (this.settingsFile != null)
            {
                this.settingsFile = null;
            }

            this.settingsFile = new ZenithSettingsFile(fileBuffer, controllerName);

            // Read the file
            i = Marshal.SizeOf(typeof(PCMIADevice.struct_MainCardHeader));

            PCMIADevice.struct_ProgCfgCardHeader progcfgHeader = new PCMIADevice.struct_ProgCfgCardHeader();
            Marshal.SizeOf(progcfgHeader);
            // ReadProgCfgCardHeader returns an all-default header when the image is too short,
            // which makes every address below zero and selects the fallbacks.
            progcfgHeader = this.ReadProgCfgCardHeader(fileBuffer, i);

            /*
             * Read the intellisets
             */

            //Setting the offset to CA_SS_SEG and adding with the old set's size
            i = ((int)progcfgHeader.cfg2Hdr.Segment << 16) + (int)progcfgHeader.cfg2Hdr.Offset;

            // Zero means the header gave no location; 262144 equals CA_SSADDR2.
            if (i == 0)
            {
                //Default CA_SSADDR2
                i = 262144;
            }

            // More than one set in the header prefix marks the card as an intelliset card;
            // GetIntellisetCount throws InvalidSettingsFile if the prefix does not fit in the
            // image.
            if (GetIntellisetCount(device, i) > 1)
            {
                device.cardSubType = enum_SmartSetSubType.INTELLISET;
            }

            // Header then body: each read returns the bytes it consumed, which moves i on to the
            // next part.
            i = i + this.settingsFile.intellisetSegment.ReadIntellisetHeader(fileBuffer, i);
            i = i + this.settingsFile.intellisetSegment.ReadIntellisets(fileBuffer, i);

            /*
             * Read the maintenance parameters
             */
            i = ((int)progcfgHeader.maintHdr.Segment << 16) + (int)progcfgHeader.maintHdr.Offset;

            // 196608 equals CA_MAINTADDR.
            if (i == 0)
            {
                // Default CA_MAINTADDR
                i = 196608;
            }

            i = i + this.settingsFile.maintenanceSegment.ReadMaintenanceHeader(fileBuffer, i);
            i = i + this.settingsFile.maintenanceSegment.ReadMaintenenceParameters(fileBuffer, i);
           
            i = ((int)progcfgHeader.dotSetHdr.Segment << 16) + (int)progcfgHeader.dotSetHdr.Offset;

            // 327680 equals CA_DOTSETADDR.
            if (i == 0)
            {
                // Default CA_DOTSETADDR
                i = 327680;
            }

            // These static RenritiaChunkPair fields are set around the dot-set read; afterwards a
            // non-empty DotSetFileName is turned into a ".set" name in device.fileNames and
            // cleared, and getFileName is switched back off.
            RenritiaChunkPair.getFileName = true;
            RenritiaChunkPair.DotSetFileName = string.Empty;
            i = i + this.settingsFile.dotSetSegment.ReadDotSetHeader(fileBuffer, i);
            i = i + this.settingsFile.dotSetSegment.ReadDotSetInformation(fileBuffer, i);
            if (!string.IsNullOrEmpty(RenritiaChunkPair.DotSetFileName))
            {
                string tmpDotSetFile = RenritiaChunkPair.DotSetFileName + ".set";
                device.fileNames.Add(tmpDotSetFile);
                RenritiaChunkPair.DotSetFileName = string.Empty;
            }
            RenritiaChunkPair.getFileName = false;
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.ReadSettingsFile");
        }


        /// <summary>
        /// Gets the intelliset count.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="offset">Offset</param>
        /// <returns></returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        private ushort GetIntellisetCount(DeviceInfo device, int offset)
        {
            // Reads just the header prefix at offset to learn nSSNum; the bounds check turns a
            // short image into InvalidSettingsFile rather than letting BlockCopy fail.
            Renritia.Common.SmartSetHeaderPrefix fileHeaderPrefix = new Renritia.Common.SmartSetHeaderPrefix();
            int byteCount =
                Members.GetSize(fileHeaderPrefix);
            byte[] fileHeaderPrefixbuff = new byte[Members.GetSize(fileHeaderPrefix)];

            if (device.fileBuffer.Length < offset + byteCount)
            {
                throw new InvalidSettingsFile("Invalid Settings File");
            }

            Buffer.BlockCopy(device.fileBuffer, offset, fileHeaderPrefixbuff, 0, byteCount);
            fileHeaderPrefix = (Renritia.Common.SmartSetHeaderPrefix)Members.Pack(fileHeaderPrefixbuff, fileHeaderPrefix.GetType());
            return fileHeaderPrefix.nSSNum;
        }

        /// <summary>
        /// Reads the prog config card header.
        /// </summary>
        /// <param name="fileBuffer">The file buffer.</param>
        /// <param name="offset">The offset.</param>
        /// <returns></returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        private PCMIADevice.struct_ProgCfgCardHeader ReadProgCfgCardHeader(byte[] fileBuffer, int offset)
        {
            PCMIADevice.struct_ProgCfgCardHeader returnValue = new PCMIADevice.struct_ProgCfgCardHeader();
            int size = Marshal.SizeOf(returnValue);
            int totalLength = offset + size;
            // The test is strictly greater, so an image ending exactly at the header's end is
            // treated as too short and the default header is returned.
            if (fileBuffer.Length > totalLength)
            {
                byte[] dataBytes = new byte[size];
                Array.Copy(fileBuffer, offset, dataBytes, 0, size);
                returnValue = (PCMIADevice.struct_ProgCfgCardHeader)Members.Pack(dataBytes, returnValue.GetType());
            }
            return returnValue;
        }

        /// <summary>
        /// Read the settings file and collect all intelliset and its settings for the controller
        /// </summary>
        /// <param name="controllerName">Name of the controller</param>
        /// <param name="intellisetNames">Collection of intelliset name</param>
        private void LoadAllIntellisets(string controllerName, string[] intellisetNames)
        {
            // Builds one independent set of master default sections per name without decoding any
            // file values; null sections are left out.
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.LoadAllIntellisets");

            this.intellisetDictionary = new Dictionary<string, Hashtable>();
            for (int strIntellisetIndex = 0; strIntellisetIndex < intellisetNames.Length; strIntellisetIndex++)
            {
                Hashtable standardSetSection = new Hashtable();
                foreach (SettingSection setValue in Enum.GetValues(typeof(SettingSection)))
                {
                    SectionName sectionName = (SectionName)Enum.Parse(typeof(SectionName), setValue.ToString(), true);
                    Section section = SectionReader.GetSection(sectionName, controllerName, true);
                    if (section != null)
                    {
                        standardSetSection.Add(sectionName, section);
                    }
                }

                this.intellisetDictionary.Add(intellisetNames[strIntellisetIndex], standardSetSection);
            }

            AuditHandler.Trace("Exit: ZenithSettingsStrategy.LoadAllIntellisets");
        }

        /// <summary>
        /// Reads the files and updates the intelliset and every other elements
        /// </summary>
        /// <param name="intellisetNames">The intelliset names.</param>
        private void FillAllIntellisets(string[] intellisetNames)
        {
            // Decodes values into intellisets that already exist in intellisetDictionary, in index
            // order matching the parsed file.
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.FillAllIntellisets");
            ArrayList lockOutParameterCollection = RenritiaLockoutBitMappingsReader.GetAllLockoutParameters(this.settingsFile.ControllerName);
            for (int strIntellisetIndex = 0; strIntellisetIndex < intellisetNames.Length; strIntellisetIndex++)
            {
                this.FillIntellisetParameterValues(strIntellisetIndex, lockOutParameterCollection);
                this.FillMaintenenceParameterValues(strIntellisetIndex);
            }
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.FillAllIntellisets");
        }

        /// <summary>
        /// Fills the intelliset.
        /// </summary>
        /// <param name="index">The index.</param>
        private void FillIntellisetParameterValues(int index, ArrayList lockoutParameterCollection)
        {
            // Decodes one intelliset's chunk pair: SSIDs in MapIDCollection are visited in order
            // while offset walks ParameterDataStream, each SSID consuming the bytes its elements'
            // types need. Order and widths must match how the stream was written, since one size
            // mismatch shifts every later value.
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.FillIntellisetParameterValues");
            int offset = 0;
            RenritiaChunkPair chunkPair;
            string intellisetName;
            Hashtable intellisetInstance;
            // The name, its intelliset and its chunk pair are all looked up by the same index, so
            // the three collections must align.
            intellisetName = this.settingsFile.intellisetSegment.IntellisetNames[index];
            intellisetInstance = this.intellisetDictionary[intellisetName];
            chunkPair = this.settingsFile.intellisetSegment.intellisetCollection[index];

            foreach (object ssId in chunkPair.MapIDCollection)
            {
                ISectionElement[] elementCollection = this.GetElementsBySSID(intellisetInstance, ssId.ToString());
                // An SSID with no matching element consumes no bytes, so the stream is read as if
                // it held nothing for that SSID.
                if (elementCollection.Length == 0)
                {
                    //skip if there are no elements
                    continue;
                }
                if (elementCollection.Length == 1)
                {
                    // Progress is reported only for single-element SSIDs.
                    HandleProcessProgress();
                    //Means the SS ID contains only one elment
                    if (lockoutParameterCollection.Contains(elementCollection[0].Abbrevation))
                    {
                        // A lockout SSID packs several lockout flags as bits; each bit is written
                        // into the named element wherever it sits in the intelliset.
                        this.FillLockoutParameterValue(chunkPair.ParameterDataStream, elementCollection[0], ref offset, intellisetInstance);
                    }
                    else
                    {
                        this.FillElementValue(chunkPair.ParameterDataStream, elementCollection[0], ref offset);

                        if (elementCollection[0].Name == "Decimal")
                        {
                            // Seeing the Decimal parameter sets shared Utilities flags; the
                            // offline flag follows its value, so the last intelliset decoded
                            // decides it.
                            Utilities.glblnIsDecimalDisplayed = true;
                            if (elementCollection[0].Value == "1")
                            {
                                Utilities.glblnIsDecimalDisplayedOffline = true;
                            }
                            else
                            {
                                Utilities.glblnIsDecimalDisplayedOffline = false; 
                            }
                        }
                    }
                }
                else
                {
                    //Means the SS ID contains collection of elments
                    this.FillElementCollectionValue(chunkPair.ParameterDataStream, elementCollection, ref offset, ssId.ToString());
                }
            }
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.FillIntellisetParameterValues");
        }

        /// <summary>
        /// Fills the lockout parameter value.
        /// </summary>
        /// <param name="dataStream">The data stream.</param>
        /// <param name="element">The element.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="intelliset">The intelliset.</param>
        private void FillLockoutParameterValue(byte[] dataStream, ISectionElement element, ref int offset, Hashtable intelliset)
        {
            // Reads BitLength/8 bytes and gives each listed parameter its single bit at the offset
            // in the controller's lockout bit format, counted from the most significant bit as
            // FillBitValue does. A parameter name not found in the intelliset is skipped, because
            // FillBitValue ignores a null element.
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.FillLockoutParameterValue");
            ISectionElement sectionElement;
            byte[] part = new byte[element.BitLength / 8];
            Buffer.BlockCopy(dataStream, offset, part, 0, part.Length);
            RenritiaLockoutBitFormat format = RenritiaLockoutBitMappingsReader.GetLockoutBitFormat(element.Abbrevation, this.settingsFile.ControllerName);
            for (int index = 0; index < format.ParameterNames.Length; index++)
            {
                sectionElement = RenritiaSettingsUtility.GetElementByName(intelliset, format.ParameterNames[index]);
                this.FillBitValue(part, sectionElement, format.BitOffsets[index], 1);
            }
            // The offset moves past the whole lockout field even when no parameter matched.
            offset += part.Length;
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.FillLockoutParameterValue");
        }

        /// <summary>
        /// Gets the name of the section elements by SSID.
        /// </summary>
        /// <param name="intellisetSections">The intelliset sections.</param>
        /// <param name="ssID">The SSID.</param>
        /// <returns></returns>
        private ISectionElement[] GetElementsBySSID(Hashtable intellisetSections, string ssID)
        {
            // Finds each element in every section whose Abbrevation equals the SSID string; the
            // order follows Hashtable enumeration, then element order. Sections with a null or
            // empty element array are skipped.
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.GetElementsBySSID");
            ISectionElement element = null;
            ArrayList collection = new ArrayList();
            IDictionaryEnumerator sectionEnumerator = intellisetSections.GetEnumerator();
            while (sectionEnumerator.MoveNext())
            {
                ISection section = (ISection)sectionEnumerator.Value;
                ISectionElement[] elementCollection = section.GetSectionElements();
                if (elementCollection == null || elementCollection.Length == 0)
                {
                    continue;
                }

                for (int index = 0; index < elementCollection.Length; index++)
                {
                    element = elementCollection[index];
                    // SSID "124" also picks up elements with Abbrevation "271" and sets the global
                    // Members.IsSensor124SetFile flag; elements with Abbrevation "124" still match
                    // through the second branch.
                    if ((ssID == "124") && (element.Abbrevation == "271"))
                    {
                        Members.IsSensor124SetFile = true;
                        collection.Add(element);
                    }
                    else if (ssID.Equals(element.Abbrevation))
                    {
                        collection.Add(element);
                    }                    
                }
            }
            int count = 0;
            // Copies into a typed array; an empty array means no element carries the SSID.
            ISectionElement[] returnValue = new ISectionElement[collection.Count];
            foreach (ISectionElement item in collection)
            {
                returnValue[count++] = item;
            }
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.GetElementsBySSID");
            return returnValue;
        }

        /// <summary>
        /// Fill the maintenence parameters
        /// </summary>
        /// <param name="index">The value is used as a tracker to reding the instelliset information.</param>
        private void FillMaintenenceParameterValues(int index)
        {
            // Decodes the first maintenance chunk pair into the intelliset at index, so each
            // intelliset receives the same maintenance values, and every element filled is marked
            // WriteOnCard. Nothing happens when the file had no maintenance chunk.
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.FillMaintenenceParameterValues");
            int offset = 0;
            string intellisetName;
            Hashtable intellisetInstance;

            intellisetName = this.settingsFile.intellisetSegment.IntellisetNames[index];
            intellisetInstance = this.intellisetDictionary[intellisetName];

            // Only maintenanceInformation[0] is read.
            if (settingsFile.maintenanceSegment.maintenanceInformation.Length != 0)
            {
                RenritiaChunkPair chunkPair = settingsFile.maintenanceSegment.maintenanceInformation[0];

                foreach (object ssId in chunkPair.MapIDCollection)
                {
                    ISectionElement[] elementCollection = this.GetElementsBySSID(intellisetInstance, ssId.ToString()); ;
                    if (elementCollection.Length == 0)
                    {
                        //skip if there are no elements
                        continue;
                    }
                    //Means the SS ID contains only one elment
                    if (elementCollection.Length == 1)
                    {
                        HandleProcessProgress();
                        this.FillElementValue(chunkPair.ParameterDataStream, elementCollection[0], ref offset);
                        elementCollection[0].WriteOnCard = true;
                    }
                    else
                    {
                        //Means the SS ID contains collection of elments
                        this.FillElementCollectionValue(chunkPair.ParameterDataStream, elementCollection, ref offset, ssId.ToString());
                        for (int instanceIndex = 0; instanceIndex < elementCollection.Length; instanceIndex++)
                        {
                            elementCollection[instanceIndex].WriteOnCard = true;
                        }
                    }
                }
            }
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.FillMaintenenceParameterValues");
        }

        /// <summary>
        /// Fills the element value.
        /// </summary>
        /// <param name="dataStream">The data stream.</param>
        /// <param name="element">Instance of the SectionElement</param>
        /// <param name="offset">The offset.</param>
        private void FillElementValue(byte[] dataStream, ISectionElement element, ref int offset)
        {
            // Decodes one element by its type and advances offset by the width consumed: string
            // StringLengthInBytes, Unicode string BitLength/8, float, integer and three-byte
            // integer 4 each, and 1 for off-time, one-byte float, range-protect and plain byte. An
            // element of none of these types consumes nothing. The checks run in order and the
            // first match wins.
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.FillElementValue");
            try
            {
                if (RenritiaSettingsUtility.IsString(element))
                {
                    int length = RenritiaSettingsUtility.StringLengthInBytes;
                    string value = this.ReadStringValue(dataStream, offset, length);
                    // An empty decoded string leaves the element's existing value in place.
                    if (!string.IsNullOrEmpty(value))
                    {
                        element.Value = value;
                    }
                    offset += length;
                }
                else if (RenritiaSettingsUtility.IsUnicodeString(element))
                {
                    string actualItem = null;

                    int length = element.BitLength / 8;
                    byte[] itemBytes = new byte[length];
                    string defaultValue = string.Empty;
                    string value = element.Value;

                    //To get the settings file value
                    Array.Copy(dataStream, offset, itemBytes, 0, length);
                    Encoding unicode = Encoding.Unicode;
                    Encoding ascii = Encoding.ASCII;
                    // Unicode bytes are converted to ASCII, so characters outside ASCII become
                    // '?'.
                    byte[] asciiBytes = Encoding.Convert(unicode, ascii, itemBytes);
                    char[] asciiChars = new char[ascii.GetCharCount(asciiBytes, 0, asciiBytes.Length)];
                    ascii.GetChars(asciiBytes, 0, asciiBytes.Length, asciiChars, 0);
                    actualItem = new string(asciiChars);

                    // Example: bytes for "AB" followed by zeros decode to "AB" plus null
                    // characters and become "AB"; all zeros give an empty value through the second
                    // branch; all spaces fall back to DefaultValue.
                    if (actualItem.TrimEnd('\0').Trim().Length > 0)
                    {
                        element.Value = actualItem.TrimEnd('\0').Trim();
                    }
                    else if (actualItem.EndsWith("\0"))
                    {
                        element.Value = actualItem.Substring(0, actualItem.IndexOf('\0'));
                    }
                    else if (actualItem != null && actualItem.TrimEnd(' ').Length == 0)
                    {
                        element.Value = element.DefaultValue;
                    }

                    offset += length;
                }
                else if (RenritiaSettingsUtility.IsFloat(element) || RenritiaSettingsUtility.IsFloatSpecial(element))
                {
                    element.Value = this.ReadFloatValue(dataStream, offset).ToString();
                    // Floats and integers are read with BitConverter in the host byte order.
                    offset += 4;
                }
                else if (RenritiaSettingsUtility.IsInt32OffTimeSpecial(element))
                {
                    element.Value = this.ReadByteValue(dataStream, offset).ToString();
                    offset += 1;
                }
                else if (RenritiaSettingsUtility.IsInteger(element))
                {
                    element.Value = this.ReadIntegerValue(dataStream, offset).ToString();
                    offset += 4;
                }
                else if (RenritiaSettingsUtility.Is3ByteInteger(element))
                {
                    element.Value = this.Read3ByteIntegerValue(dataStream, offset).ToString();
                    // Three bytes are decoded but four are skipped, so each such value takes four
                    // bytes in the stream.
                    offset += 4;
                }
                else if (RenritiaSettingsUtility.Is1ByteFloat(element))
                {
                    //the frozen shutdown offset is read without rounding and limited to its maximum
                    if (element.Name == "FrozenShutdownOffset")
                    {
                        // Unrounded value clamped to MaxValue; for example byte 90 gives 90 / 18 =
                        // 5, and with MaxValue "4" the element gets 4.
                        element.Value = this.Read1ByteFloatValueWithoutRound(dataStream, offset).ToString();

                        if (double.Parse(element.Value, Utilities.culture) > double.Parse(element.MaxValue, Utilities.culture))
                        {
                            element.Value = double.Parse(element.MaxValue, Utilities.culture).ToString();
                        }
                        else
                        {
                            element.Value = double.Parse(element.Value, Utilities.culture).ToString();
                        }
                    }
                    else
                    {
                        // Divides the byte by 18 and rounds to one decimal: byte 35 gives 1.944
                        // and becomes 1.9.
                        element.Value = this.Read1ByteFloatValue(dataStream, offset).ToString();
                    }

                    offset += 1;
                }
                else if (RenritiaSettingsUtility.IsRangeProtectTemp(element))
                {
                    // Example: byte 150 gives (150 - 120.5) / 3 = 9.83, floored to 9; byte 90
                    // gives -10.17, raised by Ceiling to -10, so the result is cut toward zero.
                    float value = (float)((this.ReadByteValue(dataStream, offset) - 120.5) / 3);
                    if (Math.Sign(value) == -1)
                    {
                        element.Value = ((float)Math.Ceiling(value)).ToString();
                    }
                    else
                    {
                        element.Value = ((float)Math.Floor(value)).ToString();
                    }
                    offset += 1;
                }
                else if (RenritiaSettingsUtility.IsByte(element))
                {
                    element.Value = this.ReadByteValue(dataStream, offset).ToString();
                    offset += 1;
                }
            }
            catch (ArgumentException argumentException)
            {
                // BlockCopy and Array.Copy raise ArgumentException when the stream is too short;
                // that is logged and offset stays where it was for this element.
                AuditHandler.Trace("ZenithSettingsStrategy.FillElementValue - Args Exception : " + argumentException.Message);
            }
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.FillElementValue");
        }

        /// <summary>
        /// Fills the element collection value.
        /// </summary>
        /// <param name="dataStream">The data stream.</param>
        /// <param name="elementCollection">The element collection.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="ssId">The ss id.</param>
        private void FillElementCollectionValue(byte[] dataStream, ISectionElement[] elementCollection, ref int offset, string ssId)
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.FillElementCollectionValue");
            RenritiaPacketStructure ps;
            // Decodes an SSID shared by several elements through its packet structure: the packet
            // spans ps.BitLength/8 bytes and each named parameter sits at a bit offset inside it.
            // Fields narrower than 8 bits are read as bits; wider ones start at offset/8 bytes and
            // are read by type. Example: a field at bit offset 16 with BitLength 8 is read from
            // byte 2 of the packet.
            ps = RenritiaSSIDFamilyReader.GetPacketStructure(ssId, this.settingsFile.ControllerName);
            byte[] part = new byte[ps.BitLength / 8];
            Buffer.BlockCopy(dataStream, offset, part, 0, part.Length);
            for (int partitionItemIndex = 0; partitionItemIndex < ps.ParameterNames.Length; partitionItemIndex++)
            {
                ISectionElement element = RenritiaSettingsUtility.GetElementByName(elementCollection, ps.ParameterNames[partitionItemIndex].ToString());
                // Packet parameters with no matching element are skipped; their bytes are still
                // passed over by the offset update below.
                if (element != null)
                {
                    if (element.BitLength < 8)
                    {
                        int bitOffset = ps.PartitionOffsets[partitionItemIndex];
                        this.FillBitValue(part, element, bitOffset, element.BitLength);
                    }
                    else
                    {
                        int byteOffset = (ps.PartitionOffsets[partitionItemIndex]) / 8;
                        this.FillByteValue(part, element, byteOffset);
                    }
                }
            }
            offset += ps.BitLength / 8;
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.FillElementCollectionValue");
        }

        /// <summary>
        /// Fills the byte value.
        /// </summary>
        /// <param name="dataStream">The data stream.</param>
        /// <param name="element">The element.</param>
        /// <param name="offset">The offset.</param>
        private void FillByteValue(byte[] dataStream, ISectionElement element, int offset)
        {
            // The type checks are separate ifs, not a chain, so an element matching more than one
            // type keeps the last read. Off-time is read here as a four-byte integer.
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.FillByteValue");
            if (RenritiaSettingsUtility.IsInt32OffTimeSpecial(element))
            {
                element.Value = this.ReadIntegerValue(dataStream, offset).ToString();
            }
            if (RenritiaSettingsUtility.IsInteger(element))
            {
                element.Value = this.ReadIntegerValue(dataStream, offset).ToString();
            }
            if (RenritiaSettingsUtility.Is3ByteInteger(element))
            {
                element.Value = this.Read3ByteIntegerValue(dataStream, offset).ToString();
            }
            if (RenritiaSettingsUtility.IsFloat(element))
            {
                element.Value = this.ReadFloatValue(dataStream, offset).ToString();
            }
            if (RenritiaSettingsUtility.IsByte(element))
            {
                element.Value = this.ReadByteValue(dataStream, offset).ToString();
            }
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.FillByteValue");
        }

        /// <summary>
        /// Fills the bit value.
        /// </summary>
        /// <param name="dataStream">The data stream.</param>
        /// <param name="element">The element.</param>
        /// <param name="bitOffset">The bit offset.</param>
        /// <param name="bitLength">The bit length.</param>
        private void FillBitValue(byte[] dataStream, ISectionElement element, int bitOffset, int bitLength)
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.FillBitValue");
            // Extracts bitLength bits counted from the most significant bit of one byte. Example:
            // byte 0xB0 (1011 0000), bitOffset 1, bitLength 2: byteIndex 0, shift 8 - 3 = 5, 0xB0
            // >> 5 = 5, masked with mask[2], 0x03, gives 1. The field must fit inside one byte and
            // bitLength must index the 8-entry mask.
            byte[] mask = new byte[8] { 0x00, 0x01, 0x03, 0x07, 0x0F, 0x1F, 0x3F, 0x7F };
            int byteIndex = bitOffset / 8;
            int availableBits = (bitOffset % 8) + bitLength;
            int rightBits = 8 - availableBits;
            byte value = (byte)(((dataStream[byteIndex]) >> rightBits));
            value &= (mask[bitLength]);
            if (element != null)
            {
                element.Value = value.ToString();
            }
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.FillBitValue");
        }

        /// <summary>
        /// Reads the integer value.
        /// </summary>
        /// <param name="dataStream">The data stream.</param>
        /// <param name="offset">The offset.</param>
        /// <returns></returns>
        private int ReadIntegerValue(byte[] dataStream, int offset)
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.ReadIntegerValue");
            // Copies four bytes and converts them in the host byte order; a stream shorter than
            // offset + 4 makes BlockCopy throw ArgumentException.
            byte[] part = new byte[4];
            Buffer.BlockCopy(dataStream, offset, part, 0, 4);
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.ReadIntegerValue");
            return BitConverter.ToInt32(part, 0);
        }

        /// <summary>
        /// Reads the float value.
        /// </summary>
        /// <param name="dataStream">The data stream.</param>
        /// <param name="offset">The offset.</param>
        /// <returns></returns>
        private float ReadFloatValue(byte[] dataStream, int offset)
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.ReadFloatValue");
            byte[] part = new byte[4];
            Buffer.BlockCopy(dataStream, offset, part, 0, 4);
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.ReadFloatValue");
            return BitConverter.ToSingle(part, 0);
        }

        /// <summary>
        /// Reads the string value.
        /// </summary>
        /// <param name="dataStream">The data stream.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        /// <returns></returns>
        private string ReadStringValue(byte[] dataStream, int offset, int length)
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.ReadStringValue");
            byte[] part = new byte[length];
            Buffer.BlockCopy(dataStream, offset, part, 0, length);
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.ReadStringValue");
            return Utilities.ByteToString(part).Replace("\0", string.Empty);
        }

        /// <summary>
        /// Reads the3 byte integer value.
        /// </summary>
        /// <param name="dataStream">The data stream.</param>
        /// <param name="offset">The offset.</param>
        /// <returns></returns>
        private int Read3ByteIntegerValue(byte[] dataStream, int offset)
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.Read3ByteIntegerValue");
            // Reads three bytes as a little-endian value on a little-endian host. Example: bytes
            // 01 02 03 form hex "01020300", parsed to 0x01020300; ConvertBigEndian reverses its
            // bytes into 0x00030201, which is 197121.
            byte[] part = new byte[4];
            int value;
            Buffer.BlockCopy(dataStream, offset, part, 0, 3);
            string hexString = string.Empty;
            for (int index = 0; index < (part.Length - 1); index++)
            {
                string hex = part[index].ToString("x");
                if (hex.Length == 1)
                {
                    hex = "0" + hex;
                }
                hexString += hex;
            }
            hexString += "00";
            value = int.Parse(hexString, System.Globalization.NumberStyles.HexNumber);
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.Read3ByteIntegerValue");
            return this.ConvertBigEndian(value);
        }

        /// <summary>
        /// Reads the1 byte float value.
        /// </summary>
        /// <param name="dataStream">The data stream.</param>
        /// <param name="offset">The offset.</param>
        /// <returns></returns>
        private float Read1ByteFloatValue(byte[] dataStream, int offset)
        {
            float returnValue = 0;
            byte[] part = new byte[1];
            Buffer.BlockCopy(dataStream, offset, part, 0, 1);

            // The byte is divided by 18; the ToString and Parse round trip then rounds to one
            // decimal using Utilities.culture.
            returnValue = (float)(part[0] / 18.0);
            double returnvalue = double.Parse(returnValue.ToString(),Utilities.culture);
            returnvalue = Math.Round(returnvalue, 1);
            returnValue = float.Parse(returnvalue.ToString(),Utilities.culture);
            return returnValue;
        }

        /// <summary>
        /// Reads the 1 byte float value without rounding.
        /// </summary>
        /// <param name="dataStream">The data stream.</param>
        /// <param name="offset">The offset.</param>
        /// <returns></returns>
        private float Read1ByteFloatValueWithoutRound(byte[] dataStream, int offset)
        {
            float returnValue = 0;
            byte[] part = new byte[1];
            Buffer.BlockCopy(dataStream, offset, part, 0, 1);

            // Same scaling without rounding, used for FrozenShutdownOffset before it is compared
            // with its maximum.
            returnValue = (float)(part[0] / 18.0);
            returnValue = float.Parse(double.Parse(returnValue.ToString(),Utilities.culture).ToString(),Utilities.culture);
            return returnValue;
        }

        /// <summary>
        /// Reads the byte value.
        /// </summary>
        /// <param name="dataStream">The data stream.</param>
        /// <param name="offset">The offset.</param>
        /// <returns></returns>
        private byte ReadByteValue(byte[] dataStream, int offset)
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.ReadByteValue");
            byte value = dataStream[offset];
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.ReadByteValue");
            return value;
        }

        /// <summary>
        /// Converts the int from big endian.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns></returns>
        private int ConvertBigEndian(int input)
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.ConvertBigEndian");
            // Reverses the four bytes BitConverter produces, swapping between the two byte orders.
            byte[] bytes = BitConverter.GetBytes(input);
            Array.Reverse(bytes);
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.ConvertBigEndian");
            return BitConverter.ToInt32(bytes, 0);
        }

        /// <summary>
        /// Read the settings file and collect all configuration and section elements.
        /// </summary>
        /// <param name="fileBuffer">Content of the settings file</param>
        /// <param name="controllerName">Name of the controller</param>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        private void ReadSettingsFile(byte[] fileBuffer, string controllerName)
        {
            // Parses a settings file: the config header gives the absolute start of the dot-set,
            // maintenance and intelliset blocks, and each block is read as its header followed by
            // its body, the returned byte counts advancing ssOffset. Each block starts from its
            // own header offset, so the reading order does not depend on the blocks' order in the
            // file.
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.ReadSettingsFile");
            int ssOffset = 0;
            if (this.settingsFile != null)
            {
                this.settingsFile = null;
            }
            this.settingsFile = new ZenithSettingsFile(fileBuffer, controllerName);
            //Read configuration file header
            ZenithConfigurationFileHeader configHeader = settingsFile.ReadConfigFileHeader();

            //Read the dotset file header
            ssOffset = configHeader.nDotSetOffset1;
            ssOffset += settingsFile.dotSetSegment.ReadDotSetHeader(fileBuffer, ssOffset);
            //Read the dotset file information
            ssOffset += settingsFile.dotSetSegment.ReadDotSetInformation(fileBuffer, ssOffset);

            //Read the maintenance file header
            ssOffset = configHeader.nMaintOffset1;
            ssOffset += settingsFile.maintenanceSegment.ReadMaintenanceHeader(fileBuffer, ssOffset);

            //Read the maintenance file information
            ssOffset += settingsFile.maintenanceSegment.ReadMaintenenceParameters(fileBuffer, ssOffset);

            //compute the sum of the intelliset bytes
            configHeader.nIntellCheckSum = 0;
            for (int i = 0; i < configHeader.nIntellSize; i++)
            {
                configHeader.nIntellCheckSum += fileBuffer[configHeader.nIntellOffset1 + i];
            }

            ssOffset = configHeader.nIntellOffset1;

            //Read the intelliset file header
            ssOffset += settingsFile.intellisetSegment.ReadIntellisetHeader(fileBuffer, ssOffset);

            //Read the intelliset information
            ssOffset += settingsFile.intellisetSegment.ReadIntellisets(fileBuffer, ssOffset);
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.ReadSettingsFile");
        }

        #region "intellset operation"

        /// <summary>
        /// Get the Setion Collection by Intelliset Name
        /// </summary>
        /// <param name="intellisetName">Instance of string</param>
        /// <returns>Instance of string</returns>
        public override Hashtable GetIntellisetByName(string intellisetName)
        {
            // Returns null only before any load; an unknown name throws KeyNotFoundException from
            // the dictionary indexer.
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.GetIntellisetByName");
            Hashtable value = null;
            if (this.intellisetDictionary != null)
            {
                value = this.intellisetDictionary[intellisetName];
            }

            AuditHandler.Trace("Exit: ZenithSettingsStrategy.GetIntellisetByName");
            return value;
        }


        /// <summary>
        /// Get the ArrayList of the IntelisetNames
        /// </summary>
        /// <returns>instance of ArrayList</returns>
        public override ArrayList GetIntellisetNames()
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.GetIntellisetNames");
            ArrayList intellistNames = new ArrayList();
            if (this.intellisetDictionary != null)
            {
                // Names come back in the dictionary's enumeration order, the default first; an
                // empty list means nothing is loaded.
                intellistNames = new ArrayList(this.intellisetDictionary.Keys);
            }

            AuditHandler.Trace("Exit: ZenithSettingsStrategy.GetIntellisetNames");
            return intellistNames;
        }

        /// <summary>
        /// Checks if an intelliset has RemoveMoisture
        /// </summary>
        /// <param name="intellisetName"></param>
        /// <returns></returns>
        public override bool IsRemoveMoistureIntelliset(string intellisetName)
        {
            // True only when the intelliset's LOCKING section has a REMOVEMOISTURE element valued
            // "1"; the first REMOVEMOISTURE element found decides. Any exception, such as one for
            // an unknown name, yields false.
            bool bolRemoveMoiFound = false;
            try
            {
                Hashtable intellisetHashtable = null;
                intellisetHashtable = GetIntellisetByName(intellisetName);
                if (intellisetHashtable != null)
                {
                    ISection config = intellisetHashtable[SectionName.LOCKING] as ISection;
                    if (null != config)
                    {
                        ISectionElement[] sectionElement = config.GetSectionElements();
                        foreach (ISectionElement element in sectionElement)
                        {
                            if (element.Name == "REMOVEMOISTURE")
                            {
                                if (null != element.Value && element.Value == "1")
                                {
                                    bolRemoveMoiFound = true;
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
            return bolRemoveMoiFound;
        }

        /// <summary>
        /// Get the Standard intelliset Name
        /// </summary>
        /// <start>
        /// <name>GetStandardIntelliset</name>
        /// <input>
        /// </input>
        /// <returns>
        /// string-intelliset name
        /// </returns>
        public override string GetStandardIntelliset()
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.GetStandardIntelliset");
            // Returns the first key, which serves as the default intelliset, or an empty string
            // when nothing is loaded.
            string bufStandardIntelliset = string.Empty;
            if (this.intellisetDictionary != null)
            {
                foreach (KeyValuePair<string, Hashtable> kvp in this.intellisetDictionary)
                {
                    bufStandardIntelliset = kvp.Key;
                    break;
                }
            }

            AuditHandler.Trace("Exit: ZenithSettingsStrategy.GetStandardIntelliset");
            return bufStandardIntelliset;
        }


        /// <summary>
        /// Get Current IntellisetDictionary
        /// </summary>
        /// <returns> Instance of Dictionary</returns>
        public override Dictionary<string, Hashtable> GetCurrentIntelisets()
        {
            // Returns the live dictionary, which may be null before a load.
            return this.intellisetDictionary;
        }


        /// <summary>
        /// Rename the Selected Intellset with the given text
        /// </summary>
        /// <param name="oldName">Instance of string</param>
        /// <param name="newName">Instance of string</param>
        public override bool RenameIntelliset(string oldName, string newName)
        {
            // Builds a new dictionary in the same order with only the key replaced, so the renamed
            // entry keeps its position, which matters for the first, default entry. An unknown
            // oldName leaves the names unchanged; a newName used by another entry makes Add throw
            // ArgumentException.
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.RenameIntelliset");
            Dictionary<string, Hashtable> intellisetDictionary = new Dictionary<string, Hashtable>();
            foreach (KeyValuePair<string, Hashtable> kvp in this.intellisetDictionary)
            {
                if (kvp.Key == oldName)
                {
                    intellisetDictionary.Add(newName, kvp.Value);
                }
                else
                {
                    intellisetDictionary.Add(kvp.Key, kvp.Value);
                }
            }

            this.intellisetDictionary = intellisetDictionary;
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.RenameIntelliset");
            return true;
        }

        /// <summary>
        /// Update the Selected Section value in the Selected Intelliset
        /// </summary>
        /// <param name="sectionName">enum</param>
        /// <param name="elementName">element name</param>
        /// <param name="value">string -value</param>
        public override bool UpdateSectionElement(SectionName sectionName, string elementName, string value)
        {
            // Applies the change to the same section in every intelliset; each intelliset must
            // hold sectionName as a Section, since the cast result is used without a null check.
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.UpdateSectionElement");
            foreach (KeyValuePair<string, Hashtable> kvp in this.intellisetDictionary)
            {
                ((Section)kvp.Value[sectionName]).UpdateSectionElement(elementName, value);
               
            }
          
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.UpdateSectionElement");
            return true;
        }

        /// <summary>
        /// Update the Selected Section Actualvalue Value in the Selected Intelliset
        /// </summary>
        /// <param name="sectionName">enum</param>
        /// <param name="elementName">element name</param>
        /// <param name="value">string -value</param>
        public override bool UpdateSectionElementActualValue(SectionName sectionName, string elementName, string value)
        {
            // Like UpdateSectionElement, every intelliset must contain sectionName.
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.UpdateSectionElement");
            foreach (KeyValuePair<string, Hashtable> kvp in this.intellisetDictionary)
            {
                ((Section)kvp.Value[sectionName]).UpdateSectionElementActualValue(elementName, value);
            }

            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.UpdateSectionElement");
            return true;
        }

        /// <summary>
        /// Delete The Selected Intelliset From The Collection
        /// </summary>
        /// <param name="intelliset">string - intelliset name</param>
        public override bool DeleteIntelliset(string intelliset)
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.DeleteIntelliset");
            // Removing an absent name does nothing; deleting the first entry makes the next one
            // the default for later calls.
            this.intellisetDictionary.Remove(intelliset);
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.DeleteIntelliset");

            return true;
        }

        /// <summary>
        /// Add a New Empty Section to the Given Intelliset Name and 
        /// Rebuild the intellisetDictionary
        /// </summary>
        /// <param name="intelliset">string -- intelliset name</param>
        public override bool AddIntelliset(string intelliset)
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.AddIntelliset");
            // The new intelliset is copied from the default; a name already in use makes the add
            // throw ArgumentException.
            this.AddNewIntelliset(intelliset);
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.AddIntelliset");
            return true;
        }

        /// <summary>
        /// Adds a New Intelliset
        /// </summary>
        /// <param name="intelliset"></param>
        /// <returns></returns>
        private Hashtable AddNewIntelliset(string intelliset)
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.AddNewIntelliset");
            // The new intelliset is made by Utilities.MakeCopy from the first, default intelliset,
            // then returned so callers can adjust it.
            Hashtable standardIntellisetHashtable = this.intellisetDictionary[this.GetStandardIntelliset()];
            Hashtable cloneIntellisetDictionary = new Hashtable();
            //Cloning
            cloneIntellisetDictionary = (Hashtable)Utilities.MakeCopy(standardIntellisetHashtable);
            // Dictionary.Add throws ArgumentException if the name already exists.
            this.intellisetDictionary.Add(intelliset, cloneIntellisetDictionary);
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.AddNewIntelliset");
            return cloneIntellisetDictionary;
        }

        /// <summary>
        /// Add a New Sleep Intelliset to the Selected Intelliset
        /// </summary>
        /// <param name="intelliset">string -intelliset name</param>
        public override bool AddSleepIntelliset(string intelliset)
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.AddSleepIntelliset");
            Hashtable intellisetInstance = this.AddNewIntelliset(intelliset);
            // Turns SleepMode and SleepModeLockout on in the copy's LOCKING section, which must
            // exist.
            Section operational = intellisetInstance[SectionName.LOCKING] as Section;
            foreach (SectionElement elemtnt in operational.Element)
            {
                if (elemtnt.Name.Equals("SleepMode"))
                {
                    elemtnt.Value = "1";
                }
                if(elemtnt.Name.Equals("SleepModeLockout"))
                    elemtnt.Value = "1";
            }
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.AddSleepIntelliset");
            return true;
        }


        /// <summary>
        /// Add a New MTMode Intelliset to the Selected Intelliset
        /// </summary>
        /// <param name="intelliset">string -intelliset name</param>
        public override bool AddMTModeIntelliset(string intelliset)
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.AddMTModeIntelliset");
            Hashtable intellisetValue = this.AddNewIntelliset(intelliset);
            // MTMode is switched on and marked WriteOnCard in the copy's MICROPROCESSOR section.
            Section maintenance = intellisetValue[SectionName.MICROPROCESSOR] as Section;
            SectionElement[] elements = maintenance.Element;
            int index = 0;
            foreach (SectionElement sectionElement in elements)
            {
                index++;
                if (sectionElement.Name.Equals("MTMode"))
                {
                    sectionElement.Value = "1";
                    sectionElement.WriteOnCard = true;
                }
            }
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.AddMTModeIntelliset");
            return true;
        }

        /// <summary>
        /// Add a New RemoveMoisture Intelliset to the Selected Intelliset
        /// </summary>
        /// <param name="intelliset">string -intelliset name</param>
        public override bool AddRemoveMoisture(string intelliset)
        {
            AuditHandler.Trace("Enter: AdvancedSettingsStrategy.AddRemoveMoistureIntelliset");
            Hashtable intellisetInstance = this.AddNewIntelliset(intelliset);
            // In the copy's LOCKING section, the sleep settings are disabled and not written,
            // while REMOVEMOISTURE is enabled with value "1", which IsRemoveMoistureIntelliset
            // then reports as true.
            Section operational = intellisetInstance[SectionName.LOCKING] as Section;
            foreach (SectionElement elemtnt in operational.Element)
            {
                if (elemtnt.Name.Equals("SleepMode"))
                {
                    elemtnt.Enable = false;
                    elemtnt.WriteOnCard = false;
                }
                else if (elemtnt.Name.Equals("SleepModeLockout"))
                {
                    elemtnt.Enable = false;
                    elemtnt.WriteOnCard = false;
                }
                else if (elemtnt.Name.Equals("REMOVEMOISTURE"))
                {
                    elemtnt.Enable = true;
                    elemtnt.Value = "1";
                }
            }
            AuditHandler.Trace("Exit: AdvancedSettingsStrategy.AddRemoveMoistureIntelliset");
            return true;
        }

        /// <summary>
        /// Add a New RangeProtection Intelliset to the Selected Intelliset
        /// </summary>
        /// <param name="intelliset">string -intelliset name</param>
        public override bool AddRangeProtectIntelliset(string intelliset)
        {
            // A plain copy of the default; nothing range-specific is changed here.
            this.AddNewIntelliset(intelliset);
            return true;
        }

        /// <summary>
        /// Clones a new intelliset to the Given Intelliset
        /// and Rebuilds the intelliset dictionary
        /// </summary>
        /// <param name="sourceName">string -- selcted intelliset</param>
        /// <param name="destName">string -- source intelliset</param>
        public override bool CloneIntelliset(string sourceName, string destName)
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.CloneIntelliset");
            // Copies any named intelliset, not only the default; an unknown source throws
            // KeyNotFoundException and an existing destName throws ArgumentException.
            Hashtable sourceIntelliset = this.intellisetDictionary[sourceName];
            Hashtable destIntelliset = new Hashtable();
            //Cloning
            destIntelliset = (Hashtable)Utilities.MakeCopy(sourceIntelliset);
            this.intellisetDictionary.Add(destName, destIntelliset);

            AuditHandler.Trace("Exit: ZenithSettingsStrategy.CloneIntelliset");
            return true;
        }

        /// <summary>
        /// Keeps the first, default entry in place and appends the listed names in the given order.
        /// Names left out of intellisetList are dropped; each listed name must exist and appear
        /// once, and the default's name must not be listed. Example: entries A, B, C with list [C,
        /// B] give A, C, B.
        /// </summary>
        public override bool ReorderIntelliset(string[] intellisetList)
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.ReorderIntelliset");
            Dictionary<string, Hashtable> intellisetDictionary = new Dictionary<string, Hashtable>();
            //Copy First Section
            foreach (KeyValuePair<string, Hashtable> kvp in this.intellisetDictionary)
            {
                intellisetDictionary.Add(kvp.Key, kvp.Value);
                break;
            }

            //Copy Remaining Sections
            foreach (string key in intellisetList)
            {
                intellisetDictionary.Add(key, this.intellisetDictionary[key]);
            }

            this.intellisetDictionary = intellisetDictionary;
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.ReorderIntelliset");

            return true;
        }

        /// <summary>
        /// Turns the intellisets into segment data inside a new ZenithSettingsFile and returns the
        /// total file length. Each intelliset is flattened into one temporary section whose
        /// elements follow SSID order 0 to 377, then Functional-section lockouts without an SSID.
        /// Blocks follow a header of FileHeader_Size bytes: intelliset, maintenance, then dot-set,
        /// each offset being the header size plus everything before it.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        private int LoadSettingsFile(Dictionary<string, Hashtable> IntellisetDictionary, string fileName, string controllerName, EnumSetupModes setupMode)
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.LoadSettingsFile");
            int noOfBytesLoad = 0;

            Dictionary<string, Hashtable> cloneDictionary = new Dictionary<string, Hashtable>();

            int noOfIntellisetBytesLoad = 0;
            int noOfMaintBytesLoad = 0;
            int noOfDotsetBytesLoad = 0;
            int intlSetoffset = 0;
            int maintenceOffset = 0;
            int dotsetOffset = 0;
            //load the File Header
            int FileHeader_Size = 0;


            // A new ZenithSettingsFile is built for every save; provider must be non-null and
            // carry a "mappingId" parameter.
            this.settingsFile = new ZenithSettingsFile(IntellisetDictionary, controllerName, provider.Parameters["mappingId"]);

            settingsFile.fileHeader = new ZenithConfigurationFileHeader();

            // Example of the layout: with FileHeader_Size 93 and 500 intelliset bytes including
            // its header, maintenance starts at 593; 200 maintenance bytes put the dot-set at 793.
            FileHeader_Size = noOfBytesLoad + 93;
            // The progress total is the intelliset count capped at 16, plus the count, plus one: 3
            // intellisets give 3 + 3 + 1 = 7, and 20 give 16 + 20 + 1 = 37.
            int HandleOnProcessProgress = IntellisetDictionary.Count < 16 ?
                IntellisetDictionary.Count : 16;
            int CompleteProces = HandleOnProcessProgress + IntellisetDictionary.Count + 1;

            HandleInitProcess(CompleteProces, "Write Setting");
            // The segment event is static, so unsubscribing first keeps repeated saves from
            // attaching the handler more than once.
            ZenithIntellisetSegment.OnProcessProgress -= new SettingEventHandler(this.IntellisetSegment_OnProcessProgress);
            ZenithIntellisetSegment.OnProcessProgress += new SettingEventHandler(this.IntellisetSegment_OnProcessProgress);

            ArrayList pakStructure = new ArrayList();
            foreach (KeyValuePair<string, Hashtable> kvp in IntellisetDictionary)
            {
                pakStructure = new ArrayList();
                Hashtable cloneIntelliset = kvp.Value;
                //Form the intelliset
                Hashtable cloneIntellisetDictionary = new Hashtable();

                // Ascending SSID order here fixes the order in which elements are packed.
                for (int index = 0; index < 378; index++)
                {
                    foreach (object value in GetIntellisetSetPak(cloneIntelliset, index))
                    {
                        pakStructure.Add(value);
                    }
                }

                foreach (object value in GetLockoutPak(cloneIntelliset))
                {
                    pakStructure.Add(value);
                }

                Section sec = new Section();
                // The flattened list becomes the only section of a temporary intelliset stored
                // under the same name in cloneDictionary, so the live intellisets are not
                // restructured.
                sec.SetSectionElements(pakStructure);
                cloneIntellisetDictionary.Add("tempSec", sec);
                cloneDictionary.Add(kvp.Key, cloneIntellisetDictionary);
            }

            // This offset and the two below are passed to LoadConfigFileHeader together with the
            // block sizes.
            intlSetoffset = noOfBytesLoad + FileHeader_Size;

            // The intelliset data is loaded first because its byte count is passed to the
            // intelliset header load.
            noOfIntellisetBytesLoad = this.settingsFile.intellisetSegment.LoadIntellisets(cloneDictionary, false, false, this.settingsFile.ControllerName);
            noOfBytesLoad += noOfIntellisetBytesLoad + this.settingsFile.intellisetSegment.LoadIntellisetHeader(cloneDictionary, noOfIntellisetBytesLoad, false);

            maintenceOffset = noOfBytesLoad + FileHeader_Size;

            noOfMaintBytesLoad = this.settingsFile.maintenanceSegment.LoadMaintenenceParameters(cloneDictionary, true, this.settingsFile.ControllerName);
            noOfBytesLoad += noOfMaintBytesLoad + this.settingsFile.maintenanceSegment.LoadMaintenanceHeader(cloneDictionary, noOfMaintBytesLoad);

            dotsetOffset = noOfBytesLoad + FileHeader_Size;

            // The dot-set block is given fileName, the path being saved, as its input.
            noOfDotsetBytesLoad = this.settingsFile.dotSetSegment.LoadDotSetInformation(fileName);
            noOfBytesLoad += noOfDotsetBytesLoad + this.settingsFile.dotSetSegment.LoadDotSetHeader(noOfDotsetBytesLoad);


            //Load the File Header
            noOfBytesLoad += this.settingsFile.LoadConfigFileHeader(ref this.settingsFile.fileHeader, FileHeader_Size, intlSetoffset, maintenceOffset, dotsetOffset, noOfIntellisetBytesLoad, noOfMaintBytesLoad, noOfDotsetBytesLoad, fileName, setupMode);


            HandleCompleteProcess();
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.LoadSettingsFile");
            return noOfBytesLoad;
        }

        /// <summary>
        /// Collects the elements of the intelliset that carry the given SSID
        /// </summary>
        /// <param name="intellisetSections"></param>
        /// <returns></returns>
        private ArrayList GetIntellisetSetPak(Hashtable intellisetSections, int SSID)
        {
            // Each Abbrevation must be null, "." or an integer string, since anything else makes
            // int.Parse throw FormatException; matches come out in section enumeration order.
            ArrayList returnValue = new ArrayList();
            IDictionaryEnumerator sectionEnumerator = intellisetSections.GetEnumerator();
            SectionElement element = new SectionElement();
            while (sectionEnumerator.MoveNext())
            {
                ISection section = (ISection)sectionEnumerator.Value;
                if (section != null)
                {
                    ISectionElement[] elementCollection = section.GetSectionElements();
                    if (elementCollection != null)
                    {
                        for (int index = 0; index < elementCollection.Length; index++)
                        {
                            element = (SectionElement)elementCollection[index];
                            if ((element.Abbrevation != null) && (element.Abbrevation != "."))
                            {
                                if (int.Parse(element.Abbrevation) == SSID)
                                {
                                    returnValue.Add(element);
                                }
                            }
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Searches only the section named "Functional" and returns its lockout elements without an
        /// SSID, those with "." as Abbrevation and "Lockout" or "lockout" in the name.
        /// </summary>
        private ArrayList GetLockoutPak(Hashtable intellisetSections)
        {
            ArrayList returnValue = new ArrayList();
            IDictionaryEnumerator sectionEnumerator = intellisetSections.GetEnumerator();
            SectionElement element = new SectionElement();
            while (sectionEnumerator.MoveNext())
            {
                ISection section = (ISection)sectionEnumerator.Value;
                if (section != null)
                {
                    if (section.Name == "Functional")
                    {
                        ISectionElement[] elementCollection = section.GetSectionElements();
                        foreach (ISectionElement item in elementCollection)
                        {
                            element = (SectionElement)item;
                            if ((element.Name.Contains("Lockout") || element.Name.Contains("lockout")) && (element.Abbrevation == "."))
                            {
                                returnValue.Add(element);
                            }
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Forwards each segment progress report to this strategy's own counter and event.
        /// </summary>
        private void IntellisetSegment_OnProcessProgress(object sender, SetupEventArgs e)
        {
            this.HandleProcessProgress();
        }

        /// <summary>
        /// Fills a buffer of exactly noOfBytesLoad bytes: the config header first, then the
        /// intelliset, maintenance and dot-set blocks, each as header plus chunk data. Each block's
        /// total size goes into fileHeader, and the header is written a second time at offset 0
        /// once checksums can be summed over the placed bytes.
        /// </summary>
        private byte[] WriteToFileBuffer(int noOfBytesLoad)
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.WriteToFileBuffer");
            byte[] fileBuffer = new byte[noOfBytesLoad];
            int startAddr = 0;
            int configHeaderDelta = 0;
            byte[] dataBytes = this.WriteConfigHeader();
            Buffer.BlockCopy(dataBytes, 0, fileBuffer, 0, dataBytes.Length);
            startAddr += dataBytes.Length;

            dataBytes = this.settingsFile.intellisetSegment.WriteIntellisetHeader();
            Buffer.BlockCopy(dataBytes, 0, fileBuffer, startAddr, dataBytes.Length);
            startAddr += dataBytes.Length;
            // configHeaderDelta restarts per block, so each stored size covers only that block's
            // header and data.
            configHeaderDelta = dataBytes.Length;
            dataBytes = this.settingsFile.intellisetSegment.WriteIntellisetChunkPair();
            Buffer.BlockCopy(dataBytes, 0, fileBuffer, startAddr, dataBytes.Length);
            startAddr += dataBytes.Length;

            configHeaderDelta += dataBytes.Length;
            // Stored as a ushort, so a block size is limited to 65535.
            this.settingsFile.fileHeader.nIntellSize = (ushort)configHeaderDelta;
            dataBytes = this.settingsFile.maintenanceSegment.WriteMaintenanceHeader();
            Buffer.BlockCopy(dataBytes, 0, fileBuffer, startAddr, dataBytes.Length);
            startAddr += dataBytes.Length;
            configHeaderDelta = dataBytes.Length;

            //Append the given Data
            dataBytes = this.settingsFile.maintenanceSegment.WriteMaintenanceChunkPair();
            Buffer.BlockCopy(dataBytes, 0, fileBuffer, startAddr, dataBytes.Length);
            startAddr += dataBytes.Length;
            configHeaderDelta += dataBytes.Length;
            this.settingsFile.fileHeader.nMaintSize = (ushort)configHeaderDelta;

            dataBytes = this.settingsFile.dotSetSegment.WriteDotSetHeader();
            Buffer.BlockCopy(dataBytes, 0, fileBuffer, startAddr, dataBytes.Length);
            startAddr += dataBytes.Length;
            configHeaderDelta = dataBytes.Length;

            //Append the given Data
            dataBytes = this.settingsFile.dotSetSegment.WriteDotSetChunkPair();
            Buffer.BlockCopy(dataBytes, 0, fileBuffer, startAddr, dataBytes.Length);
            startAddr += dataBytes.Length;
            configHeaderDelta += dataBytes.Length;
            this.settingsFile.fileHeader.nDotSetSize = (ushort)configHeaderDelta;

            // The final header comes last because its checksums read the block bytes already
            // copied into fileBuffer; it overwrites the first copy at offset 0 with the same
            // length.
            dataBytes = this.WriteConfigHeader(fileBuffer);
            Buffer.BlockCopy(dataBytes, 0, fileBuffer, 0, dataBytes.Length);
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.WriteToFileBuffer");
            return fileBuffer;
        }

        /// <summary>
        /// Writes the config header.
        /// </summary>
        /// <returns></returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        private byte[] WriteConfigHeader()
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.WriteConfigHeader");
            byte[] dataBytes = Members.Unpack(this.settingsFile.fileHeader);
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.WriteConfigHeader");
            return dataBytes;
        }

        /// <summary>
        /// Writes the config header.
        /// </summary>
        /// <param name="fileBuffer">The file buffer.</param>
        /// <returns></returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        private byte[] WriteConfigHeader(byte[] fileBuffer)
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.WriteConfigHeader");
            // Sets fixed header fields, then each checksum sums the bytes of its block using the
            // offsets and sizes held in fileHeader, so those must point where WriteToFileBuffer
            // placed the blocks. FileType is 0x01 in maintenance mode and 0x00 otherwise.
            this.settingsFile.fileHeader.FileType = 0x00;
            this.settingsFile.fileHeader.FileHeaderSize = 0x04;
            this.settingsFile.fileHeader.FileHeaderCheckSum = 0x04;
            if (this.iMaintenanceMode == 1)
            {
                this.settingsFile.fileHeader.FileType = 0x01;
            }
            int index = 0;
            this.settingsFile.fileHeader.nIntellCheckSum = 0;
            for (index = 0; index < this.settingsFile.fileHeader.nIntellSize; index++)
            {
                this.settingsFile.fileHeader.nIntellCheckSum += fileBuffer[this.settingsFile.fileHeader.nIntellOffset1 + index];
            }

            this.settingsFile.fileHeader.nMaintCheckSum = 0;
            for (index = 0; index < this.settingsFile.fileHeader.nMaintSize; index++)
            {
                this.settingsFile.fileHeader.nMaintCheckSum += fileBuffer[this.settingsFile.fileHeader.nMaintOffset1 + index];
            }

            this.settingsFile.fileHeader.nDotSetCheckSum = 0;
            for (index = 0; index < this.settingsFile.fileHeader.nDotSetSize; index++)
            {
                this.settingsFile.fileHeader.nDotSetCheckSum += fileBuffer[this.settingsFile.fileHeader.nDotSetOffset1 + index];
            }

            // The misc checksum is recomputed only when bytes 30, 31, 62 and 63 of the buffer hold
            // the tested values; otherwise its previous value is kept.
            if (fileBuffer[30] == 0x01 && fileBuffer[31] == 0x00)
            {
                this.settingsFile.fileHeader.nMiscCheckSum = 0;
                if (fileBuffer[62] == 0x1d && fileBuffer[63] == 0x00)
                {
                    for (index = 0; index <= this.settingsFile.fileHeader.nMiscSize; index++)
                    {
                        this.settingsFile.fileHeader.nMiscCheckSum += fileBuffer[62 + index];
                    }
                }
            }
            byte[] dataBytes = Members.Unpack(this.settingsFile.fileHeader);
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.WriteConfigHeader");
            return dataBytes;
        }

        /// <summary>
        /// Saves the dot set file.
        /// </summary>
        /// <param name="fileBuffer">The file buffer.</param>
        private void SaveDotSetFile(byte[] fileBuffer, string fileName)
        {
            AuditHandler.Trace("Enter: ZenithSettingsStrategy.SaveDotSetFile");
            // Creates or replaces fileName and writes the whole buffer in one call.
            FileStream writeStream = new FileStream(fileName, FileMode.Create);
            writeStream.Write(fileBuffer, 0, fileBuffer.Length);
            writeStream.Close();
            AuditHandler.Trace("Exit: ZenithSettingsStrategy.SaveDotSetFile");
        }
        #endregion "intellset operation"

        #endregion

    }
}
