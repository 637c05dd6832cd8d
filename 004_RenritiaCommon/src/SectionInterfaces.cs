/*
 * Declares the contracts for a named section made of configurable elements. Each element holds its
 * value, limits and default as strings, with table, block, byte and bit position fields. Its
 * enumerations and function handlers are exposed both as concrete arrays and through interface
 * getters.
 */
using System;
using System.Collections;


namespace Renritia.Common
{
	#region "sectionElements interfaces"
	public interface ISectionElement
	{
		string Name{get;set;}
		string Text{get;set;}
		string Abbrevation{get;set;}
		string Type{get;set;}
		string Unit{get;set;}
		bool ReadOnly{get;set;}
		bool RangeProtectEnable{get;set;}
		bool Enable{get;set;}
		bool Visible{get;set;}
		string MinValue{get;set;}
		string MaxValue{get;set;}
		string Value{get;set;}
		string DefaultValue{get;set;}
		int BitLength{get;set;}
		int BitOffset{get;set;}
		string FormatField{get;set;}
		int Table{get;set;}
		int Block{get;set;}
		int ByteOffset{get;set;}
		string ElementMap{ get;set;}
		string RegularExpression{get;set;}
		string ActualValue{get;set;}
		bool Maintenance{get;set;}
		bool WriteOnCard{get;set;}
		string TargettedControllerVersion{get;set;}		
		string DisplayOrder{get;set;}
		/// <summary>
		/// Get-only, so code using the interface cannot set it; the implementer supplies its value.
		/// </summary>
		Enumerations.ShowIn ShowInAsEnum{get;}
		string UseForAllIntellisets{get;set;}
		string SubSection{get;set;}
		float Increment{get;set;}        
		string UniqueParameterID{get;set;}
		SectionElementFunctionHandler[] FunctionHandler{get;set;}
        SectionElementEnumeration[] Enumeration{get;set;}
        bool FieldValueChanged { get; set; }

		/// <summary>
		/// Interface-typed counterparts of the FunctionHandler and Enumeration array properties.
		/// </summary>
		ISectionElementFunctionHandler[] GetFunctionHandlers();
		ISectionElementEnumeration[] GetEnumerations();
	}
	public interface ISectionElementEnumeration
	{
		int Key{get;set;}
		string Value{get;set;}
	}
	public interface ISectionElementFunctionHandler
	{
		string Property{get;set;}
		string OnShow{get;set;}
		string OnSave{get;set;}
		string OnValueChange{get;set;}
		string OnClick{get;set;}
		string Assembly{get;set;}
	}
	#endregion
	#region "Section Interfaces"
	public interface ISection
	{
		/// <summary>
		/// Takes the concrete Section type, so an ISection implementation not derived from Section
		/// cannot be passed.
		/// </summary>
		bool Compare(Section CompSection);
		void UpdateSectionElement(string elementName, string value);
		/// <summary>
		/// The ArrayList is untyped, so the compiler does not check its items.
		/// </summary>
		void SetSectionElements(ArrayList elementsArray);
		ISectionElement[] GetSectionElements();
		string Name{get;set;}
	}
	#endregion
}
