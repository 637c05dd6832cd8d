/*
 * Defines the contract every model-specific settings strategy implements: loading a settings file
 * or default data, querying and editing intellisets and section elements, and writing setups to a
 * file or PC card. The Settings class wraps one instance and forwards its calls to it.
 * SettingsAdapter builds each concrete subclass by reflection from a configured type name, passing
 * the ProviderSettings to its constructor, so every subclass needs a constructor that takes one.
 */
using System.Collections;
using System.Collections.Generic;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Driver;

namespace Renritia.DataLink
{
    /// <summary>
    /// abstract base class that will implement IStrategy.  Also provides the GetIntellisetNames() method a return
    /// value of ArrayList and GetCurrentIntelisets() a return value of Dictionary
    /// </summary>
    public abstract class SettingsStrategy
    {
        /// <summary>
        /// Settings subscribes to all three events and re-raises each as a progress event, copying
        /// Index into Progress; only the init event also passes on ParameterName, as the message.
        /// </summary>
        public abstract event SettingEventHandler OnProcessProgress;
        public abstract event SettingEventHandler OnInitProcess;
        public abstract event SettingEventHandler OnCompleteProcess;

        public abstract Dictionary<string, System.Collections.Hashtable> IntellisetDictionary { get; }

        /// <summary>
        /// The buffer arrives through Settings and is only set when the adapter judges the file's
        /// model compatible or the user accepts it, so it may be null.
        /// </summary>
        public abstract void LoadAllSectionInformation(string controllerName , byte[] fileBuffer);
        /// <summary>
        /// Settings replaces each '*' in the name with 'N' before calling this.
        /// </summary>
        public abstract void LoadDefaultData(string controllerName);
        public abstract Hashtable GetIntellisetByName(string intellisetName);
        public abstract ArrayList GetIntellisetNames();
        public abstract string GetStandardIntelliset();
        public abstract bool IsRemoveMoistureIntelliset(string intellisetName);

        public abstract Dictionary<string, Hashtable> GetCurrentIntelisets();
        public abstract bool RenameIntelliset(string oldName, string newName);
        public abstract bool UpdateSectionElement(SectionName sectionName, string elementName, string value);
        public abstract bool UpdateSectionElementActualValue(SectionName sectionName, string elementName, string value);
        public abstract bool DeleteIntelliset(string intelliset);
        public abstract bool AddIntelliset(string intelliset);
        public abstract bool AddSleepIntelliset(string intelliset);
        public abstract bool AddMTModeIntelliset(string intelliset);
        public abstract bool AddRemoveMoisture(string intelliset);
        public abstract bool AddRangeProtectIntelliset(string intelliset);
        public abstract bool CloneIntelliset(string sourceName, string destName);
        public abstract bool ReorderIntelliset(string[] intellisetList);
        public abstract bool WriteSetup(string fileName, string controllerName, EnumSetupModes setupMode);
        public abstract void LoadAllSectionInformationFromPCCard(string controllerName, DeviceInfo device);
        public abstract bool WriteAllSectionToPCCard(DeviceInfo device, string fileName, string controllerName);
        public abstract IntelisetData GetIntelisetData();
        public abstract string[] GetRangeProtectParams();
    }
}
