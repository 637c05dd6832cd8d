namespace Renritia.CANManager
{
    /// <summary>
    /// Individual parameter
    /// </summary>
    public class ZenithCANParameter
    {
        private CANEnums.ZENITH_PARAM_VALUE_TYPE _paramValueType;
        private int _paramEnumID;
        private object _paramValue;

        /// <summary>
        /// Kind of value the parameter holds
        /// </summary>
        public CANEnums.ZENITH_PARAM_VALUE_TYPE ParamValueType
        {
            get { return _paramValueType; }
            set { _paramValueType = value; }
        }

        /// <summary>
        /// Parameter identifier
        /// </summary>
        public int ParamEnumID
        {
            get { return _paramEnumID; }
            set { _paramEnumID = value; }
        }

        /// <summary>
        /// Parameter value
        /// </summary>
        public object ParamValue
        {
            get { return _paramValue; }
            set { _paramValue = value; }
        }

        /// <summary>
        /// Creates an empty parameter
        /// </summary>
        public ZenithCANParameter()
        { 
        }

        /// <summary>
        /// Creates a parameter with type, identifier and value
        /// </summary>
        /// <param name="valueType"></param>
        /// <param name="enumID"></param>
        /// <param name="value"></param>
        public ZenithCANParameter(CANEnums.ZENITH_PARAM_VALUE_TYPE valueType, int enumID, int value)
        {
            _paramValueType = valueType;
            _paramEnumID = enumID;
            // The int value is boxed into ParamValue, so reading it back needs an unbox to int.
            _paramValue = value;
        }
    }
}
