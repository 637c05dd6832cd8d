using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Renritia.Common
{
    /// <summary>
    /// What the master XML says about a model's IntelliSets: the name of its default IntelliSet
    /// and whether its IntelliSets carry range protect parameters.
    /// </summary>
    public class IntelisetData
    {
        public string DefaultIntellisetName;
        public bool IsRangeProtect;
    }

    /// <summary>
    /// The settings strategies' (002) readers of the master XML. A model number carries
    /// DefaultIntelliset="..." on its UnitModelNo; the dependencies used are Lockout (Name,
    /// Dependency), IntellisetChildMap (Name of a parent parameter, Child of each parameter that
    /// follows it) and RangeProtect with Value = the model number (Name of each parameter).
    /// </summary>
    public partial class MasterXMLReader
    {
        /// <summary>
        /// The IntelliSet data of a model, or null when the file does not name its default IntelliSet.
        /// </summary>
        public static IntelisetData GetIntelisetData(string modelName)
        {
            MasterXMLReader reader = new MasterXMLReader();
            if (reader.GetModelAttribute(modelName, "DefaultIntelliset") == null)
            {
                return null;
            }
            IntelisetData data = new IntelisetData();
            data.DefaultIntellisetName = reader.GetModelAttribute(modelName, "DefaultIntelliset");
            data.IsRangeProtect = reader.GetDependencyRows("RangeProtect", modelName).Count > 0;
            return data;
        }

        /// <summary>
        /// The range protect parameters of a model; none when the file lists none.
        /// </summary>
        public static string[] GetRangeProtectParams(string modelName)
        {
            List<string> names = new List<string>();
            foreach (DataRow row in new MasterXMLReader().GetDependencyRows("RangeProtect", modelName))
            {
                names.Add(ColumnValue(row, "Name"));
            }
            return names.ToArray();
        }

        /// <summary>
        /// The names of the parameters of a dependency, each once, in file order.
        /// </summary>
        public static ArrayList GetDependencyParameters(string dependencyName)
        {
            ArrayList names = new ArrayList();
            foreach (DataRow row in new MasterXMLReader().GetDependencyRows(dependencyName, null))
            {
                string name = ColumnValue(row, "Name");
                if (name != null && !names.Contains(name))
                {
                    names.Add(name);
                }
            }
            return names;
        }

        /// <summary>
        /// The parameter whose value locks the given one out, or null.
        /// </summary>
        public string GetLockoutDependency(string parameterName)
        {
            foreach (DataRow row in GetDependencyRows("Lockout", null))
            {
                if (ColumnValue(row, "Name") == parameterName)
                {
                    return ColumnValue(row, "Dependency");
                }
            }
            return null;
        }

        /// <summary>
        /// The parameters that follow the given parent parameter in every IntelliSet.
        /// </summary>
        public string[] GetIntellisetChildMap(string parentName)
        {
            List<string> children = new List<string>();
            foreach (DataRow row in GetDependencyRows("IntellisetChildMap", null))
            {
                string child = ColumnValue(row, "Child");
                if (ColumnValue(row, "Name") == parentName && child != null)
                {
                    children.Add(child);
                }
            }
            return children.ToArray();
        }

        private static string ColumnValue(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) ? row[column] as string : null;
        }
    }
}
