namespace Renritia.Common
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class SectionElementFunctionHandler : ISectionElementFunctionHandler, System.ICloneable
    {
        private string propertyField;

        private string onShowField;

        private string onSaveField;

        private string onClickField;

        private string onValueChangeField;

        private string assemblyField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Property
        {
            get
            {
                return this.propertyField;
            }
            set
            {
                this.propertyField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OnShow
        {
            get
            {
                return this.onShowField;
            }
            set
            {
                this.onShowField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OnSave
        {
            get
            {
                return this.onSaveField;
            }
            set
            {
                this.onSaveField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OnValueChange
        {
            get
            {
                return this.onValueChangeField;
            }
            set
            {
                this.onValueChangeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OnClick
        {
            get
            {
                return this.onClickField;
            }
            set
            {
                this.onClickField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Assembly
        {
            get
            {
                return this.assemblyField;
            }
            set
            {
                this.assemblyField = value;
            }
        }
        #region ICloneable Members

        object System.ICloneable.Clone()
        {
            return this.Clone();
        }
        public virtual SectionElementFunctionHandler Clone()
        {
            return this.MemberwiseClone() as SectionElementFunctionHandler;
        }

        #endregion
    }
}
