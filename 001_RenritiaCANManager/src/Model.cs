using System;
using System.Text;

namespace Renritia.CANManager
{
    #region Model

    /// <summary>
    /// Container for model information
    /// </summary>
    public class Model
    {
        private string _name;
        private string _displayName;
        private string _type;
        private int _modelFamily;
        private int _mappingId;
        private System.Text.StringBuilder _messages;

        /// <summary>
        /// Model Enum
        /// </summary>
        public string Name
        {
            // CANExtract writes this value as the "Model Number" header line.
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Name of model for display
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        /// <summary>
        /// Truck or Container
        /// </summary>
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Super of subset of the model
        /// </summary>
        public int ModelFamily
        {
            get { return _modelFamily; }
            set { _modelFamily = value; }
        }

        /// <summary>
        /// Mapping identifier of the model
        /// </summary>
        public int MappingId
        {
            get { return _mappingId; }
            set { _mappingId = value; }
        }

        /// <summary>
        /// Comments about model
        /// </summary>
        public StringBuilder Messages
        {
            get { return _messages; }
            set { _messages = value; }
        }
    }
    #endregion
}
