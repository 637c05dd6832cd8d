/*
 * Builds lookup tables for the UI that map model names to a controller type, a location or a model
 * family, and returns fixed lists of controller types and locations. The two methods that read the
 * "SettingsStrategy" configuration section walk its providers, rename "16 Configs" and "32
 * Configs" to "Standard 16" and "Standard 32", and log any exception for one provider before
 * moving on to the next. The model-family table is built from a MasterXMLReader instead. Every
 * table is filled by indexer assignment, so a later entry with the same key replaces an earlier
 * one.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Renritia.Common;
using Renritia.DataLink;
using static Renritia.Common.Enumerations;

namespace Renritia.UI.Utility
{
    public static class ModelHelper
    {
        /// <summary>
        /// Shared by all calls. A provider whose Type matches none of the three strategies adds no
        /// row, so it never takes the value set by the previous provider.
        /// </summary>
        private static string currentModelType = string.Empty;

        /// <summary>
        /// Maps each provider's rewritten name to "ADVANCE", "ZENITH" or "SUMMIT" according to its
        /// exact Type string. For example, a provider named "16 Configs" whose Type is
        /// Renritia.DataLink.AdvancedSettingsStrategy yields the row "Standard 16" → "ADVANCE".
        /// </summary>
        public static Dictionary<string, string> FillModelInfoWithControllerStrategy()
        {
            Dictionary<string, string> ModelInfoSet = new Dictionary<string,string>();
            System.Configuration.ProviderSettings ps = null;
            ControllerManagerSectionHandler cmsh = ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;
            // The try sits inside the loop, so a missing or differently typed section (cmsh null)
            // throws to the caller rather than being logged.
            foreach (System.Configuration.ProviderSettings item in cmsh.Providers)
            {
                try
                {
                    // The provider is looked up under its own name; the rewritten name is the
                    // key of the row added.
                    string modelname = item.Name.Replace('*', 'N');
                    // The '*' replacement runs first, so only names that are exactly "16 Configs"
                    // or "32 Configs" after it are renamed.
                    if (modelname == "16 Configs")
                        modelname = "Standard 16";
                    if (modelname == "32 Configs")
                        modelname = "Standard 32";
                    ps = cmsh.Providers[item.Name];
                    if (ps != null)
                    {
                        if (ps.Type == "Renritia.DataLink.AdvancedSettingsStrategy")
                        {
                            currentModelType = ControlType.ADVANCE.ToString();
                        }
                        else if (ps.Type == "Renritia.DataLink.ZenithSettingsStrategy")
                        {
                            currentModelType = enum_MessageType.ZENITH.ToString();
                        }
                        else if (ps.Type == "Renritia.DataLink.SummitSettingsStratergy")
                        {
                            currentModelType = enum_MessageType.SUMMIT.ToString();
                        }
                        else
                        {
                            continue;
                        }
                        ModelInfoSet[modelname] = currentModelType.ToString();
                    }
                }
                catch (Exception exp)
                {
                    AuditHandler.LogError("Exception occured  at FillModelInfoWithControllerStrategy" + exp.ToString());
                }
            }
            return ModelInfoSet;
        }

        /// <summary>
        /// Unlike the strategy table, names keep any '*' here, and every provider gets a row unless
        /// reading it throws.
        /// </summary>
        public static Dictionary<string, string> FillModelInfoWithLocation()
        {
            Dictionary<string, string> ModelInfoSet = new Dictionary<string, string>();
            ControllerManagerSectionHandler cmsh = ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;
            foreach (System.Configuration.ProviderSettings item in cmsh.Providers)
            {
                string modelname = item.Name;
                try
                {
                    string location = "EMEA";
                    if (modelname == "16 Configs")
                        modelname = "Standard 16";
                    if (modelname == "32 Configs")
                        modelname = "Standard 32";
                    // "Location" is read only when the element has exactly six properties; any
                    // other count keeps the "EMEA" default. If the Location value is null,
                    // ToString throws, the error is logged and that provider gets no row.
                    if (item.ElementInformation.Properties.Count != 6)
                    {
                        location = "EMEA";
                    }
                    else
                    {
                        location = item.ElementInformation.Properties["Location"].Value.ToString();
                    }
                    ModelInfoSet[modelname] = location;
                }
                catch (Exception exp)
                {
                    AuditHandler.LogError("Exception occured at FillModelInfoWithLocation" + exp.ToString());
                }
            }
            return ModelInfoSet;
        }

        /// <summary>
        /// A new list is built on each call, so callers may change it freely.
        /// </summary>
        public static List<string> GetControllerTypeInformation()
        {
            List<string> Collection = new List<string>();
            Collection.Add("APX");
            Collection.Add("ADVANCE");
            Collection.Add("SUMMIT");
            return Collection;
        }

        public static List<string> GetLocationInformation()
        {
            List<string> Collection = new List<string>();
            Collection.Add("EMEA");
            Collection.Add("NAO");
            return Collection;
        }

        /// <summary>
        /// Keys are the model numbers shown under each family, with '*' turned into 'N'; values are
        /// the family. A model number listed under two families ends up mapped to the one read
        /// last.
        /// </summary>
        public static Dictionary<string, string> FillModelWithModelFamilyInformation()
        {
            Dictionary<string, string> ModelFamilySet = new Dictionary<string, string>();
            MasterXMLReader masterRead = new MasterXMLReader();
            List<string> ModelNumberCollection = masterRead.GetComboBoxValues("ModelFamily");
            foreach (string modelNum in ModelNumberCollection)
            {
                ChildData data = masterRead.GetChild("ModelFamily", "UnitModelNo", modelNum);
                // A family with no display values adds nothing.
                if (data.DisplayValues != null)
                {
                    foreach (ComboboxItem item in data.DisplayValues)
                    {
                        ModelFamilySet[item.Value.Replace('*', 'N')] = modelNum;
                    }
                }
            }
            return ModelFamilySet;
        }
    }
}
