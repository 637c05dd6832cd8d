/*
 * Describes a control by its name and the name of the element it maps to, plus a mutable flag that
 * records whether the control's logic has already run.
 */
using System;

namespace Renritia.Common
{
    /// <summary>
    /// This class holds the control tag information
    /// </summary>
    public class ControlTag
    {
        /// <summary>
        /// This variable holds the name  of the mapped element 
        /// </summary>
        private string name;
        /// <summary>
        /// This variable holds the value of the mapped element 
        /// </summary>
        private string elementMap;
        /// <summary>
        /// This flags specifies if the logic for the control has been executed
        /// </summary>
        private bool execute;
        /// <summary>
        /// This is the default constructor used to initilize the name and the mapped element of the control
        /// </summary>
        /// <param name="name">Name of the control</param>
        /// <param name="elementMap">mapped element</param>
        public ControlTag(string name, string elementMap)
        {
            this.name = name;
            // A null or empty elementMap is stored as String.Empty, so ElementMap never returns
            // null; name is kept as given, even when it is null.
            if(string.IsNullOrEmpty(elementMap))
             this.elementMap=String.Empty;
            else
                this.elementMap = elementMap;
        }

        /// <summary>
        /// This ReadOnly property returns the name of the control
        /// </summary>
        public string Name
        {
            get { return name; }
        }
        
        /// <summary>
        /// This ReadOnly property returns the mapped element of the control
        /// </summary>
        public string ElementMap
        {
           get { return elementMap; }
        }

        /// <summary>
        /// This property returns or sets a value to check it the logic has been executed still
        /// </summary>
        public bool AlreadyExecuted
        {
            get 
            { 
                return execute; 
            }

            // The flag starts false because the field is never initialized, and only this setter
            // changes it afterwards.
            set 
            { 
                execute = value; 
            }
        }
    }
}
