using System.Collections.Generic;
using System.Xml;

namespace Renritia.Common
{
    /// <summary>
    /// One choice of a combo box: the number kept (Key) and the text shown (Value).
    /// </summary>
    public class ComboboxItem
    {
        public ComboboxItem(int key, string value)
        {
            Key = key;
            Value = value;
        }

        public int Key { get; set; }

        public string Value { get; set; }

        public override string ToString()
        {
            return Value;
        }
    }

    /// <summary>
    /// The children of one element of the master XML: Values by their names (or Value
    /// attributes), DisplayValues by their display names, in the same order.
    /// </summary>
    public class ChildData
    {
        public ChildData()
        {
            Values = new List<ComboboxItem>();
            DisplayValues = new List<ComboboxItem>();
        }

        public List<ComboboxItem> Values { get; private set; }

        public List<ComboboxItem> DisplayValues { get; private set; }

        /// <summary>
        /// The child's combo box can be changed: the parent lists choices for it and none of them
        /// says Enable="false".
        /// </summary>
        public bool Enable { get; set; }

        /// <summary>
        /// The child's combo box is shown: the parent lists choices for it and none of them says
        /// Visible="false".
        /// </summary>
        public bool Visible { get; set; }
    }

    /// <summary>
    /// The screens' readers of the master XML. A unit model number may carry the name it is shown
    /// under and the choices of its evaporator settings:
    /// <code>
    /// &lt;ModelFamily Name="Vector"&gt;
    ///   &lt;UnitModelNo Name="NDK537N6LF02" DisplayName="NDK537N6LF*2"&gt;
    ///     &lt;C2Evap Key="0" Value="None" /&gt;
    ///   &lt;/UnitModelNo&gt;
    /// &lt;/ModelFamily&gt;
    /// </code>
    /// A child's value is its Value attribute, else its Name; its key is its Key attribute (a
    /// number), else its position among the children; its display value is its DisplayName, else
    /// its value.
    /// </summary>
    public partial class MasterXMLReader
    {
        /// <summary>
        /// The values of every element of that name, in file order (for "ModelFamily", the family
        /// names).
        /// </summary>
        public List<string> GetComboBoxValues(string elementName)
        {
            List<string> values = new List<string>();
            foreach (XmlNode node in Document.SelectNodes("/Master//" + elementName))
            {
                string value = NodeValue(node);
                if (value != null && !values.Contains(value))
                {
                    values.Add(value);
                }
            }
            return values;
        }

        /// <summary>
        /// The children named childElement of the parentElement whose name is parentName. Empty
        /// lists when there is no such parent.
        /// </summary>
        public ChildData GetChild(string parentElement, string childElement, string parentName)
        {
            ChildData data = new ChildData();
            foreach (XmlNode parent in Document.SelectNodes("/Master//" + parentElement))
            {
                if (NodeValue(parent) != parentName)
                {
                    continue;
                }
                XmlNodeList children = parent.SelectNodes(childElement);
                data.Enable = data.Visible = children.Count > 0;
                int position = 0;
                foreach (XmlNode child in children)
                {
                    if (Attribute(child, "Enable") == "false")
                    {
                        data.Enable = false;
                    }
                    if (Attribute(child, "Visible") == "false")
                    {
                        data.Visible = false;
                    }
                    string value = NodeValue(child);
                    int key;
                    if (!int.TryParse(Attribute(child, "Key"), out key))
                    {
                        key = position;
                    }
                    position++;
                    data.Values.Add(new ComboboxItem(key, value));
                    data.DisplayValues.Add(new ComboboxItem(key, Attribute(child, "DisplayName") ?? value));
                }
                break;
            }
            return data;
        }

        /// <summary>
        /// The name of the parentElement that holds the childElement named childName (or shown
        /// under that name), or null.
        /// </summary>
        public string GetModelParent(string parentElement, string childElement, string childName)
        {
            foreach (XmlNode parent in Document.SelectNodes("/Master//" + parentElement))
            {
                foreach (XmlNode child in parent.SelectNodes(childElement))
                {
                    if (NodeValue(child) == childName || Attribute(child, "DisplayName") == childName)
                    {
                        return NodeValue(parent);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// True when the master XML lists choices under that element name (its value is then
        /// picked from a combo box).
        /// </summary>
        public bool HasEnumerations(string elementName)
        {
            return GetComboBoxValues(elementName).Count > 0;
        }

        /// <summary>
        /// The name a unit model number of the family is shown under; the model number itself when
        /// the family does not list it or gives no display name.
        /// </summary>
        public string GetDisplayModelName(string modelNumber, string modelFamily)
        {
            ChildData data = GetChild("ModelFamily", "UnitModelNo", modelFamily);
            for (int i = 0; i < data.Values.Count; i++)
            {
                if (data.Values[i].Value == modelNumber || data.DisplayValues[i].Value == modelNumber)
                {
                    return data.DisplayValues[i].Value;
                }
            }
            return modelNumber;
        }

        /// <summary>
        /// Applies to the target element what the dependency of the source element, at the given
        /// value, says about it: the Parameter rows whose Element is the target's name set its
        /// Visible, Enable, Text and Value where they give them.
        /// </summary>
        public void LoadElementValue(ISectionElement source, string value, ISectionElement target)
        {
            bool flag;
            foreach (System.Data.DataRow row in GetDependencyRows(source.Name, value))
            {
                if (ColumnValue(row, "Element") != target.Name)
                {
                    continue;
                }
                if (bool.TryParse(ColumnValue(row, "Visible"), out flag))
                {
                    target.Visible = flag;
                }
                if (bool.TryParse(ColumnValue(row, "Enable"), out flag))
                {
                    target.Enable = flag;
                }
                if (ColumnValue(row, "Text") != null)
                {
                    target.Text = ColumnValue(row, "Text");
                }
                if (ColumnValue(row, "Value") != null)
                {
                    target.Value = ColumnValue(row, "Value");
                }
            }
        }

        private static string Attribute(XmlNode node, string name)
        {
            XmlAttribute attribute = node.Attributes == null ? null : node.Attributes[name];
            return attribute == null ? null : attribute.Value;
        }

        private static string NodeValue(XmlNode node)
        {
            return Attribute(node, "Value") ?? Attribute(node, "Name");
        }
    }
}
