using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Windows.Forms;

namespace Renritia.Common
{
    /// <summary>
    /// Reads the master XML, Database\Models.xml beside the program: the model families with
    /// their unit model numbers, and the dependency tables that say which parameters follow the
    /// value of another. Its layout:
    /// <code>
    /// &lt;Master&gt;
    ///   &lt;Models&gt;
    ///     &lt;ModelFamily Name="SUPRA MT"&gt;
    ///       &lt;UnitModelNo Name="NDK537N6LHD2" BaseModel="NDK537N6LHD0" ControllerType="APX" /&gt;
    ///     &lt;/ModelFamily&gt;
    ///   &lt;/Models&gt;
    ///   &lt;Dependencies&gt;
    ///     &lt;Dependency Name="CityPiekMode" Value="On"&gt;
    ///       &lt;Parameter Element="CityPiekStart" Visible="true" Text="City start" /&gt;
    ///     &lt;/Dependency&gt;
    ///     &lt;Dependency Name="Lockout"&gt;
    ///       &lt;Parameter Name="SetPointLockout" Dependency="SetPoint" /&gt;
    ///     &lt;/Dependency&gt;
    ///   &lt;/Dependencies&gt;
    /// &lt;/Master&gt;
    /// </code>
    /// A dependency's rows are its Parameter elements, one column per attribute. Other areas add
    /// their own readers of this file in MasterXMLReader.*.cs.
    /// </summary>
    public partial class MasterXMLReader
    {
        private static string filePath = Application.StartupPath + @"\Database\Models.xml";
        private const string modelPath = "/Master/Models/ModelFamily/UnitModelNo[@Name='{0}']";
        private const string dependencyPath = "/Master/Dependencies/Dependency[@Name='{0}']";
        private const string dependencyValuePath = "/Master/Dependencies/Dependency[@Name='{0}' and @Value='{1}']";

        private XmlDocument document;

        /// <summary>
        /// The master XML, read on first use by this reader.
        /// </summary>
        protected XmlDocument Document
        {
            get
            {
                if (document == null)
                {
                    document = new XmlDocument();
                    document.XmlResolver = null;
                    document.Load(filePath);
                }
                return document;
            }
        }

        /// <summary>
        /// The model whose database file a model number uses, or null when it uses its own.
        /// </summary>
        public string GetBaseModelNameByModelName(string modelName)
        {
            return GetModelAttribute(modelName, "BaseModel");
        }

        /// <summary>
        /// The controller type of a model number (e.g. "APX"), or null when not given.
        /// </summary>
        public string GetControllerTypeByModelName(string modelName)
        {
            return GetModelAttribute(modelName, "ControllerType");
        }

        /// <summary>
        /// The parameters locked out together: rows with Name and Dependency.
        /// </summary>
        public DataRow[] GetLockoutDependencyParameters()
        {
            return GetDependencyRows("Lockout", null).ToArray();
        }

        public List<DataRow> GetSSParameterDependeny(string value)
        {
            return GetDependencyRows("SSParameter", value);
        }

        public List<DataRow> GetFreshProtectDependency(string value)
        {
            return GetDependencyRows("FreshProtect", value);
        }

        public List<DataRow> GetProductFreshDependency(string value)
        {
            return GetDependencyRows("ProductFresh", value);
        }

        public List<DataRow> GetProductFreshProtectDependency(string value)
        {
            return GetDependencyRows("ProductFreshProtect", value);
        }

        public List<DataRow> GetUnitOperationDependeny(string value)
        {
            return GetDependencyRows("UnitOperation", value);
        }

        public List<DataRow> GetCityPiekModeDependency(string value)
        {
            return GetDependencyRows("CityPiekMode", value);
        }

        private string GetModelAttribute(string modelName, string attributeName)
        {
            XmlNode model = Document.SelectSingleNode(string.Format(modelPath, modelName));
            if (model == null || model.Attributes[attributeName] == null || model.Attributes[attributeName].Value.Length == 0)
            {
                return null;
            }
            return model.Attributes[attributeName].Value;
        }

        /// <summary>
        /// The Parameter rows of the dependency of that name (and value, when one is given); no
        /// rows when the file has none.
        /// </summary>
        protected List<DataRow> GetDependencyRows(string name, string value)
        {
            string path = value == null ? string.Format(dependencyPath, name) : string.Format(dependencyValuePath, name, value);
            DataTable table = new DataTable(name);
            List<DataRow> rows = new List<DataRow>();
            foreach (XmlNode dependency in Document.SelectNodes(path))
            {
                foreach (XmlNode parameter in dependency.SelectNodes("Parameter"))
                {
                    foreach (XmlAttribute attribute in parameter.Attributes)
                    {
                        if (!table.Columns.Contains(attribute.Name))
                        {
                            table.Columns.Add(attribute.Name, typeof(string));
                        }
                    }
                    DataRow row = table.NewRow();
                    foreach (XmlAttribute attribute in parameter.Attributes)
                    {
                        row[attribute.Name] = attribute.Value;
                    }
                    table.Rows.Add(row);
                    rows.Add(row);
                }
            }
            return rows;
        }
    }
}
