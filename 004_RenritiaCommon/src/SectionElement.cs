namespace Renritia.Common
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class SectionElement : ISectionElement, System.ICloneable
    {
        /// <summary>
        /// Type texts of string elements, as the model files name them.
        /// </summary>
        public const string DATATYPESTRING = "System.String";
        public const string DATATYPECHAR = "System.VarChar";
        public const string DATATYPEUNICODE16STRING = "System.Unicode16String";

        private string nameField;

        private string textField;

        private string abbrevationField;

        private string typeField;

        private string unitField;

        private int tableField;

        private int blockField;

        private int byteOffsetField;

        private int bitOffsetField;

        private int bitLengthField;

        private bool readOnlyField;

        private bool enableField;

        private bool visibleField;

        private string minValueField;

        private string maxValueField;

        private string valueField;

        private string defaultValueField;

        private bool maintenanceField;

        private bool writeOnCardField;

        private string useForAllIntellisetsField;

        private string subSectionField;

        private string formatField;

        private string elementMap;

        private string regularExpression;

        private string showInField;

        private float incrementsField;
        private string uniqueParameterID;
        private string targettedControllerVersion;
        private bool rangeProtectEnableField;
        private string displayOrder;

        /// <summary>
        /// Holds the actual readup valueField for each element from teh parser class.
        /// </summary>
        private string actualValue;
        /// <summary>
        /// Validate Range for BinarySelect Element
        /// </summary>
        private bool validateRange;
        /// <summary>
        /// CAN Parameter ID
        /// </summary>
        private string canParameterID;
        private SectionElementEnumeration[] enumerationField;

        private SectionElementFunctionHandler[] functionHandlerField;

        private int enumID;

        /// <summary>
        /// Captures if the field element's Value attribute from xml has been changed.
        /// </summary>
        public bool FieldValueChanged { get; set; }

        /// <summary>
        /// Compare values
        /// </summary>
        public bool Compare(SectionElement CompElement)
        {
            if (this.Value == CompElement.Value)
                return true;

            return false;
        }

        /// <summary>
        /// Validate Range for BinarySelect Element
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool ValidateRange
        {
            get
            {
                return this.validateRange;
            }
            set
            {
                this.validateRange = value;
            }
        }

        /// <summary>
        /// CAN Parameter ID
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CANParameterID
        {
            get
            {
                return this.canParameterID;
            }
            set
            {
                this.canParameterID = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool ReadOnly
        {
            get
            {
                return this.readOnlyField;
            }
            set
            {
                this.readOnlyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool Maintenance
        {
            get
            {
                return this.maintenanceField;
            }
            set
            {
                this.maintenanceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool WriteOnCard
        {
            get
            {
                return this.writeOnCardField;
            }
            set
            {
                this.writeOnCardField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UseForAllIntellisets
        {
            get
            {
                return this.useForAllIntellisetsField;
            }
            set
            {
                this.useForAllIntellisetsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SubSection
        {
            get
            {
                return this.subSectionField;
            }
            set
            {
                this.subSectionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool RangeProtectEnable
        {
            get
            {
                return this.rangeProtectEnableField;
            }
            set
            {
                this.rangeProtectEnableField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool Visible
        {
            get
            {
                return this.visibleField;
            }
            set
            {
                this.visibleField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MinValue
        {
            get
            {
                return this.minValueField;
            }
            set
            {
                this.minValueField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MaxValue
        {
            get
            {
                return this.maxValueField;
            }
            set
            {
                this.maxValueField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DefaultValue
        {
            get
            {
                return this.defaultValueField;
            }
            set
            {
                this.defaultValueField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FormatField
        {
            get
            {
                return this.formatField;
            }
            set
            {
                this.formatField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ElementMap
        {
            get
            {
                return this.elementMap;
            }
            set
            {
                this.elementMap = value;
            }
        }
   
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RegularExpression
        {
            get
            {
                return this.regularExpression;
            }
            set
            {
                this.regularExpression = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ShowIn
        {
            get
            {
                return this.showInField;
            }
            set
            {
                this.showInField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TargettedControllerVersion
        {
            get
            {
                return this.targettedControllerVersion;
            }
            set
            {
                this.targettedControllerVersion = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public float Increment
        {
            get
            {
                return this.incrementsField;
            }
            set
            {
                this.incrementsField = value;
            }
        }

        /// <summary>Represents the ElementMapID from the generated Database.</summary>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UniqueParameterID
        {
            get
            {
                return uniqueParameterID;
            }
            set
            {
                uniqueParameterID = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Enumerations.ShowIn ShowInAsEnum
        {
            get
            {
                Enumerations.ShowIn enum_ReturnValue = 0;
                string[] arrStrings = ShowIn == null ? new string[0] : ShowIn.Split('|');

                foreach (string str in arrStrings)
                {
                    enum_ReturnValue = enum_ReturnValue | (Enumerations.ShowIn)System.Enum.Parse(typeof(Enumerations.ShowIn), str);
                }
                return enum_ReturnValue;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Enumeration", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SectionElementEnumeration[] Enumeration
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

        [System.Xml.Serialization.XmlElementAttribute("FunctionHandler", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SectionElementFunctionHandler[] FunctionHandler
        {
            get
            {
                return this.functionHandlerField;
            }
            set
            {
                this.functionHandlerField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int EnumID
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

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DisplayOrder
        {
            get
            {
                return this.displayOrder;
            }
            set
            {
                this.displayOrder = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ActualValue
        {
            get
            {
                return this.actualValue;
            }
            set
            {
                this.actualValue = value;
            }
        }

        public ISectionElementEnumeration[] GetEnumerations()
        {
            ISectionElementEnumeration[] enumerations = this.Enumeration;
            return enumerations;
        }

        public ISectionElementFunctionHandler[] GetFunctionHandlers()
        {
            ISectionElementFunctionHandler[] functionHandlers = this.FunctionHandler;
            return functionHandlers;
        }

        /// <summary>
        /// Given a Key, returns the Corresponding value which is to be displayed.
        /// </summary>
        public string GetEnumValue(string key)
        {
            string result = "";
            if ((this.Enumeration != null) && (this.Enumeration.Length != 0))
            {
                foreach (ISectionElementEnumeration enumItem in this.Enumeration)
                {
                    if (enumItem.Key.ToString().Equals(key))
                    {
                        result = enumItem.Value;
                        break;
                    }
                }
            }
            return result;
        }


        #region ICloneable Members

        object System.ICloneable.Clone()
        {
            return this.Clone();
        }
        public virtual SectionElement Clone()
        {
            return this.MemberwiseClone() as SectionElement;
        }

        #endregion
    }
}
