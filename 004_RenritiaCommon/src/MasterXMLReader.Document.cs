using System.Collections.Generic;
using System.Data;

namespace Renritia.Common
{
    /// <summary>
    /// One parameter of a dependency that orders the report columns, with the place it is shown in.
    /// </summary>
    public class ChildElement
    {
        public string Name { get; set; }
        public string DisplayOrder { get; set; }
    }

    public partial class MasterXMLReader
    {
        /// <summary>
        /// The parameters of the named dependency (e.g. "AdvanceSensorDisplayOrderReports"), each
        /// with its Name and DisplayOrder, in the order the file lists them; null when the file
        /// has no such dependency.
        /// </summary>
        public static List<ChildElement> GetDependencyParametersWithDisplayOrder(string dependencyName)
        {
            List<DataRow> rows = new MasterXMLReader().GetDependencyRows(dependencyName, null);
            if (rows.Count == 0)
            {
                return null;
            }
            List<ChildElement> children = new List<ChildElement>();
            foreach (DataRow row in rows)
            {
                ChildElement child = new ChildElement();
                child.Name = row.Table.Columns.Contains("Name") ? row["Name"] as string : null;
                child.DisplayOrder = row.Table.Columns.Contains("DisplayOrder") ? row["DisplayOrder"] as string : null;
                children.Add(child);
            }
            return children;
        }
    }
}
