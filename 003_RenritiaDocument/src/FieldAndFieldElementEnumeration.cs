namespace Renritia.Document {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class FieldElementEnumeration : IFieldElementEnumeration {
        
        private int keyField;
        
        private bool keyFieldSpecified;
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KeySpecified {
            get {
                return this.keyFieldSpecified;
            }
            set {
                this.keyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Field : IField, System.ICloneable {
        
        private string nameField;
        
        private string actualDateTimeField;
        
        private string virtualDateTimeField;
        
        private string lengthField;
        
        private string typeField;
        
        private FieldElement[] elementField;
        
        private string idField;
        
        private string abbrField;

        private int eventIndex;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ActualDateTime {
            get {
                return this.actualDateTimeField;
            }
            set {
                this.actualDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VirtualDateTime {
            get {
                return this.virtualDateTimeField;
            }
            set {
                this.virtualDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Element", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FieldElement[] Element {
            get {
                return this.elementField;
            }
            set {
                this.elementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Abbreviation {
            get {
                return this.abbrField;
            }
            set {
                this.abbrField = value;
            }
        }

        public int EventIndex
        {
            get
            {
                return eventIndex;
            }
            set
            {
                eventIndex = value;
            }
        }

        public void UpdateFieldElement(string elementName, string value)
        {
            foreach (FieldElement element in this.Element)
            {
                if (element.Name.Equals(elementName))
                {
                    element.Value = value;
                    break;
                }
            }
        }

        public void UpdateFieldElementUnit(string elementName, string value,bool enable)
        {
            int currentValue = 0;
            foreach (FieldElement element in this.Element)
            {
                if (element.Name.Equals(elementName))
                {
                    element.Unit = value;
                    if (value.ToLower().Equals("hours"))
                    {
                        if (int.TryParse(element.Value,out currentValue) == true)
                        {
                            currentValue = currentValue / 60;
                            element.Value = currentValue.ToString();
                        }
                    }
                    else if (value.ToLower().Equals("cycles"))
                    {
                        if (int.TryParse(element.Value, out currentValue) == true)
                        {
                            element.Value = currentValue.ToString();
                        }
                    }
                    else if (value.ToLower().Equals("days"))
                    {
                        if (int.TryParse(element.Value, out currentValue) == true)
                        {
                            currentValue = currentValue/1440;
                            element.Value = currentValue.ToString();
                        }
                    }
                    if (enable == false)
                    {
                        element.Text = "";
                    }
                    break;
                }
            }
        }
        public IFieldElement[] GetFieldElements()
        {
            IFieldElement[] fieldElements = this.Element;
            return fieldElements;
        }

        public FieldElement GetCloneFieldElement(int Index)
        {
            return this.Element[Index].Clone();
        }

        public void SetFieldElements(System.Collections.ArrayList elementsArray)
        {
            this.Element = new FieldElement[elementsArray.Count];
            this.Element = (FieldElement[])elementsArray.ToArray(typeof(FieldElement));
        }

        #region ICloneable Members

        object System.ICloneable.Clone()
        {
            return Clone();
        }

        public virtual Field Clone()
        {
            return MemberwiseClone() as Field;
        }

        #endregion
    }
}
