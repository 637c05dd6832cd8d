using System;


namespace Renritia.Document
{
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class FieldElement : Renritia.Document.IFieldElement, System.ICloneable
    {
        private string groupField;

        private string nameField;

        private string textField;

        private string abbrevationField;

        private string typeField;

        private string unitField;

        private string ModelField;
        private string sensorId;

        private int tableField;

        private bool tableFieldSpecified;

        private int blockField;

        private bool blockFieldSpecified;

        private int orderNumber;

        private bool orderNumberSpecified;

        private int currentConfigNumber;

        private bool currentConfigNumberSpecified;

        private int byteOffsetField;

        private bool byteOffsetFieldSpecified;

        private int bitOffsetField;

        private bool bitOffsetFieldSpecified;

        private int bitLengthField;

        private bool bitLengthFieldSpecified;

        private bool enableField;

        private bool enableFieldSpecified;

        private string valueField;

        private FieldElementEnumeration[] enumerationField;

        private string enumID;

        private int eventIndex;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SensorId
        {
            get
            {
                return this.sensorId;
            }
            set
            {
                this.sensorId = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Group
        {
            get
            {
                return this.groupField;
            }
            set
            {
                this.groupField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Text
        {
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Abbrevation
        {
            get
            {
                return this.abbrevationField;
            }
            set
            {
                this.abbrevationField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Unit
        {
            get
            {
                return this.unitField;
            }
            set
            {
                this.unitField = value;
            }
        }
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Model
        {
            get
            {
                return this.ModelField;
            }
            set
            {
                this.ModelField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Table
        {
            get
            {
                return this.tableField;
            }
            set
            {
                this.tableField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnore]
        public bool TableSpecified
        {
            get
            {
                return this.tableFieldSpecified;
            }
            set
            {
                this.tableFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Block
        {
            get
            {
                return this.blockField;
            }
            set
            {
                this.blockField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnore]
        public bool BlockSpecified
        {
            get
            {
                return this.blockFieldSpecified;
            }
            set
            {
                this.blockFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnore]
        public bool OrderNumberSpecified
        {
            get
            {
                return this.orderNumberSpecified;
            }
            set
            {
                this.orderNumberSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int OrderNumber
        {
            get
            {
                return this.orderNumber;
            }
            set
            {
                this.orderNumber = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnore]
        public bool CurrentConfigNumberSpecified
        {
            get
            {
                return this.currentConfigNumberSpecified;
            }
            set
            {
                this.currentConfigNumberSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int CurrentConfigNumber
        {
            get
            {
                return this.currentConfigNumber;
            }
            set
            {
                this.currentConfigNumber = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ByteOffset
        {
            get
            {
                return this.byteOffsetField;
            }
            set
            {
                this.byteOffsetField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnore]
        public bool ByteOffsetSpecified
        {
            get
            {
                return this.byteOffsetFieldSpecified;
            }
            set
            {
                this.byteOffsetFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int BitOffset
        {
            get
            {
                return this.bitOffsetField;
            }
            set
            {
                this.bitOffsetField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnore]
        public bool BitOffsetSpecified
        {
            get
            {
                return this.bitOffsetFieldSpecified;
            }
            set
            {
                this.bitOffsetFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int BitLength
        {
            get
            {
                return this.bitLengthField;
            }
            set
            {
                this.bitLengthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnore]
        public bool BitLengthSpecified
        {
            get
            {
                return this.bitLengthFieldSpecified;
            }
            set
            {
                this.bitLengthFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool Enable
        {
            get
            {
                return this.enableField;
            }
            set
            {
                this.enableField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnore]
        public bool EnableSpecified
        {
            get
            {
                return this.enableFieldSpecified;
            }
            set
            {
                this.enableFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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

        /// <remarks/>
        [System.Xml.Serialization.XmlElement("Enumeration", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FieldElementEnumeration[] Enumeration
        {
            get
            {
                return this.enumerationField;
            }
            set
            {
                this.enumerationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EnumID
        {
            get
            {
                return this.enumID;
            }
            set
            {
                this.enumID = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int EventIndex
        {
            get
            {
                return this.eventIndex;
            }
            set
            {
                this.eventIndex = value;
            }
        }
        #region IFieldElement Members
        public IFieldElementEnumeration[] GetEnumerations()
        {
            return Enumeration;

        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
        #endregion

        public virtual FieldElement Clone()
        {
            return this.MemberwiseClone() as FieldElement;
           
        }
    }
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    [System.Xml.Serialization.XmlRoot(Namespace="", IsNullable=false)]
    public class NewDataSet {
        private object[] itemsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElement("Field", typeof(Field))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}
