namespace Renritia.Common
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class SectionElementEnumeration : ISectionElementEnumeration, System.ICloneable
    {

        private int keyField;

        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Key
        {
            get
            {
                return this.keyField;
            }
            set
            {
                this.keyField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        #region ICloneable Members

        object System.ICloneable.Clone()
        {
            return this.Clone();
        }
        public virtual SectionElementEnumeration Clone()
        {
            return this.MemberwiseClone() as SectionElementEnumeration;
        }

        #endregion
    }
}
