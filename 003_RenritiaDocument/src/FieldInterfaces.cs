using System;
using System.Windows.Forms;

namespace Renritia.Document
{
    /// <summary>
    /// Field Interface
    /// </summary>
    public interface IField
    {
        #region "Properties"
        /// <summary>
        /// Name ID of Field
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Date Time of Field Data
        /// </summary>
        string ActualDateTime { get; set; }
        /// <summary>
        /// virtual Date Time of Field Data
        /// </summary>
        string VirtualDateTime { get; set; }
        /// <summary>
        /// Length in Bytes of Field Data
        /// </summary>
        string Length { get; set; }
        /// <summary>
        /// Type of Field(Logic,Point or Int)
        /// </summary>
        string Type { get; set; }

        #endregion "Properties"
        #region "Methods"

        /// <summary>
        /// This argument should be inserted
        /// </summary>
        /// <param name="elementName"></param>
        /// <param name="value"></param>
        void UpdateFieldElement(string elementName,string value);
        /// <summary>
        /// Get all Field Elements of current field
        /// </summary>
        /// <returns></returns>
        IFieldElement[] GetFieldElements();

        #endregion "Methods"

    }
    /// <summary>
    /// Describes a Field Element of Field
    /// </summary>
    public interface IFieldElement
    {
        #region "Properties"
        /// <summary>
        /// Name of field
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Text is useing for Alarm or some other utilities
        /// </summary>
        string Text { get; set; }
        /// <summary>
        /// Alarm Name or some other things
        /// </summary>
        string Abbrevation{ get; set; }
        /// <summary>
        /// Type is used to indicate Enum element for better identification
        /// </summary>
        string Type { get; set; }
        /// <summary>
        /// Unit of field value
        /// </summary>
        string Unit { get; set; }
        /// <summary>
        /// Depend on diffrent models of trf,
        /// this field should be avaiable or not
        /// Example: In PQR Points R and Q is disable
        /// </summary>
        string Model { get; set; }
        /// <summary>
        /// It is used to disable this point from state instance screen
        /// Example: CPU Temperature field is disable
        /// </summary>
        bool Enable { get; set; }
        /// <summary>
        /// Values of Field
        /// Example:Activation_Current is represented in Amper units
        /// </summary>
        string Value { get; set; }
        /// <summary>
        /// Length in Bits of Field Element
        /// </summary>
        int BitLength { get; set; }
        /// <summary>
        /// Where this field element should be appeared in
        /// the field.
        /// </summary>
        int OrderNumber { get; set; }
        /// <summary>
        /// Information about working configuration
        /// </summary>
        int CurrentConfigNumber { get; set; }
        /// <summary>
        /// Enums array of Field Element
        /// </summary>
        FieldElementEnumeration[] Enumeration { get; set; }
        /// <summary>
        /// Used for Uniqueness of filed element
        /// </summary>
        string EnumID { get; set; }
        /// <summary>
        /// Event index that are needed for log Viewer
        /// </summary>
        int EventIndex { get; set; }
        #endregion "Properties"

        #region "Methods"
        /// <summary>
        /// Enums array of Field Element
        /// </summary>
        /// <returns>Enumerations of FieldElement</returns>
        IFieldElementEnumeration[] GetEnumerations();
        #endregion "Methods"
    }
    /// <summary>
    /// Field Element
    /// </summary>
    public interface IFieldElementEnumeration
    {
        /// <summary>
        /// KEY value of Field Enumeration
        /// </summary>
        int Key { get; set; }
        /// <summary>
        /// Value of Field Enumeration
        /// </summary>
        string Value { get; set; }
    }
}
