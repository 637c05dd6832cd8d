/*
 * Holds the state passed around when a control raises an event: the control, its ISectionElement,
 * a free-form context object, a clean-context flag, and two name-keyed dictionaries of elements
 * and controls. Because Context is a struct, each dictionary is created lazily the first time its
 * mapper property is read, and copies made after that share it by reference. The two Clear methods
 * empty these dictionaries, and AuditHandler trace calls wrap each one.
 */
using System.Collections.Generic;

namespace Renritia.Common
{
    /// <summary>
    /// This struct stores a list of controls and element respectively
    /// </summary>
    public struct Context
    {
        /// <summary>
        /// Stays null until ElementMapper is first read; default(Context) starts with every field
        /// null or false.
        /// </summary>
        Dictionary<string,ISectionElement> elementMapper;
        ISectionElement element;
        object control;
        bool cleanContext;
        Dictionary<string, object> controlMapper;
        object contextObject;

        /// <summary>
        /// Returns the list of elements as a Dictionary
        /// </summary>
        public Dictionary<string, ISectionElement> ElementMapper
        {
            get
            {
                // The getter assigns to this, which changes only the variable it is called on.
                // Reading ElementMapper through a copy, such as a property that returns a Context,
                // creates the dictionary on that copy only, so the next read builds another empty
                // one.
                if (this.elementMapper == null)
                {
                    this.elementMapper = new Dictionary<string, ISectionElement>();
                    return this.elementMapper;
                }
                return this.elementMapper;
            }
            set 
            {
                // Null may be assigned; the next get then replaces it with a new empty dictionary.
                this.elementMapper=value;
            }

        }

        /// <summary>
        /// Returns the element to which the control is associated with
        /// </summary>
        public ISectionElement Element
        {
            get { return this.element; }
            set { this.element = value; }
        }

        /// <summary>
        /// Returns the control firing the event 
        /// </summary>
        public object Control
        {
            get { return this.control; }
            set { this.control = value; }
        }

        /// <summary>
        /// This property returns the cleancontext flag which set 
        /// </summary>
        public bool CleanContext
        {
            get { return cleanContext; }
            set { cleanContext = value; }
        }

        /// <summary>
        /// Returns the list of controls as a Dictionary
        /// </summary>
        public Dictionary<string, object> ControlMapper
        {
           get
            {
                // Uses the same lazy creation as ElementMapper, so the same rule about struct
                // copies applies.
                if (this.controlMapper == null)
                {
                    this.controlMapper = new Dictionary<string, object>();
                    return this.controlMapper;
                }
                return this.controlMapper;
            }
            set
            {
                this.controlMapper = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected file line.
        /// </summary>
        /// <value>The selected file line.</value>
        public object ContextObject
        {
            get
            {
                return contextObject;
            }
            set
            {
                contextObject = value;
            }
        }

        /// <summary>
        /// This method clears the mapped elements from the context
        /// </summary>
        public void ClearElementMapper()
        {
            AuditHandler.Trace("Enter: ClearElementMapper");
            // Goes through the property, so on a fresh Context this creates an empty dictionary
            // and clears it instead of failing on null; any copy that shares the dictionary sees
            // it emptied too.
            this.ElementMapper.Clear();
            AuditHandler.Trace("Exit: ClearElementMapper");
        }

        /// <summary>
        /// This method clears the mapped contorls from the context
        /// </summary>
        public void ClearControlMapper()
        {
            AuditHandler.Trace("Enter: ClearControlMapper");
            // Uses the property in the same way as ClearElementMapper, so copies that share the
            // control dictionary see it emptied as well.
            this.ControlMapper.Clear();
            AuditHandler.Trace("Exit: ClearControlMapper");
        }
    }
}
