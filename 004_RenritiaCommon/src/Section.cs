namespace Renritia.Common
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Section : ISection, System.ICloneable
    {
        private SectionElement[] elementField;

        private string nameField;

        /// <summary>
        /// Compare the data passed as argument with the current section's data
        /// </summary>
        /// <param name="CompSection">Section to compare with</param>
        /// <returns>True if the data matches, false otherwise</returns>
        public bool Compare(Section CompSection)
        {
            for (int iElementIndex = 0; iElementIndex < Element.Length; iElementIndex++)
            {
                if (Element.Length != CompSection.Element.Length)
                {
                    return false;
                }
                if (Element[iElementIndex].Name == CompSection.Element[iElementIndex].Name)
                {
                    if (!Element[iElementIndex].Compare(CompSection.Element[iElementIndex]))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Used to update section element by passing elementName and element value
        /// </summary>
        public void UpdateSectionElement(string elementName, string value)
        {
            foreach (SectionElement element in this.Element)
            {
                if (element.Name.Equals(elementName))
                {
                    element.Value = value;
                    break;
                }
            }
        }

        /// <summary>
        /// Used to update section element by passing elementName and element value
        /// </summary>
        /// <remarks>Updates the value based on the Actual value field.</remarks>
        /// <param name="elementName">ElementName</param>
        /// <param name="value">ElementValue</param>
        public void UpdateSectionElementActualValue(string elementName, string value)
        {
            foreach (SectionElement element in this.Element)
            {
                if (element.Name.Equals(elementName))
                {
                    element.ActualValue = value;
                    break;
                }
            }
        }

        /// <summary>
        /// Remove elements by sub section name (e.g: UvFlame, RadioFrequency..)
        /// </summary>
        public void RemoveElementsBySubSesctionName(string subSectionName)
        {
            if ((this.elementField != null) && (this.elementField.Length != 0))
            {
                System.Collections.Generic.List<SectionElement> elements = new System.Collections.Generic.List<SectionElement>();
                foreach (SectionElement item in this.elementField)
                {
                    if (item.SubSection != subSectionName)
                    {
                        elements.Add(item);
                    }
                }
                this.elementField = elements.ToArray();
            }
        }

        /// <summary>
        /// Insert elements at the end of the section.
        /// </summary>
        public void InsertElementsAtEnd(System.Collections.Generic.List<ISectionElement> fieldElements)
        {
            int iTempIndex = 0;
            int iOriginalLength = 0;
            try
            {
                if (fieldElements != null)
                {
                    iOriginalLength = (this.elementField != null) ? this.elementField.Length : 0;
                    System.Array.Resize<SectionElement>(ref this.elementField, iOriginalLength + fieldElements.Count);
                    iTempIndex = iOriginalLength;
                    for (; iTempIndex < (iOriginalLength + fieldElements.Count); iTempIndex++)
                    {
                        this.elementField[iTempIndex] = (SectionElement)fieldElements[iTempIndex - iOriginalLength];
                    }
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Element", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SectionElement[] Element
        {
            get
            {
                return this.elementField;
            }
            set
            {
                this.elementField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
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

        /// <summary>
        /// Retrieve all the section elements from this section
        /// </summary>
        public ISectionElement[] GetSectionElements()
        {
            ISectionElement[] sectionElements = this.Element;
            return sectionElements;
        }

        /// <summary>
        /// Set the incoming array list and set all the elements of 
        /// the section based on the list.
        /// </summary>
        public void SetSectionElements(System.Collections.ArrayList elementsArray)
        {
            this.Element = new SectionElement[elementsArray.Count];
            this.Element = (SectionElement[])(elementsArray.ToArray(typeof(SectionElement)));
        }

        #region ICloneable Members

        object System.ICloneable.Clone()
        {
            return this.Clone();
        }
        public virtual Section Clone()
        {
            return this.MemberwiseClone() as Section;
        }

        #endregion
    }
}
