namespace Renritia.CANManager
{
    #region ZenithCANConfigByteParameter

    /// <summary>
    /// A parameter identified by a config-byte enum; the constructors keep the base's int ID in
    /// step with the typed ID.
    /// </summary>
    public class ZenithCANConfigByteParameter: ZenithCANParameter
    {
        private CANEnums.ZENITH_CONFIG_PARAM_BYTE_ENUM _paramEnumID;
        /// <summary>
        /// Config byte parameter identifier
        /// </summary>
        public CANEnums.ZENITH_CONFIG_PARAM_BYTE_ENUM ParamEnumID
        {
            get { return _paramEnumID; }
            set { _paramEnumID = value; }
        }

        /// <summary>
        /// Creates a config byte parameter
        /// </summary>
        /// <param name="enumID"></param>
        public ZenithCANConfigByteParameter(CANEnums.ZENITH_CONFIG_PARAM_BYTE_ENUM enumID)
        {
            ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.CONFIG_BYTE;
            ParamEnumID = enumID;
            // The typed ID is set before the base int ID, so the two stay in step only when they
            // are set through these constructors.
            base.ParamEnumID = (int)enumID;
        }

        /// <summary>
        /// Creates a config byte parameter with a value
        /// </summary>
        /// <param name="enumID"></param>
        /// <param name="value"></param>
        public ZenithCANConfigByteParameter(CANEnums.ZENITH_CONFIG_PARAM_BYTE_ENUM enumID, object value)
        {
            ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.CONFIG_BYTE;
            ParamEnumID = enumID;
            ParamValue = value;
            base.ParamEnumID = (int)enumID;
        }
    }
    #endregion

    #region ZenithCANConfigFloatParameter

    /// <summary>
    /// A float config parameter; it follows the same dual-ID pattern as the byte variant.
    /// </summary>
    public class ZenithCANConfigFloatParameter: ZenithCANParameter
    {
        private CANEnums.ZENITH_CONFIG_PARAM_FLOAT_ENUM _paramEnumID;
        /// <summary>
        /// Config float parameter identifier
        /// </summary>
        public CANEnums.ZENITH_CONFIG_PARAM_FLOAT_ENUM ParamEnumID
        {
            get { return _paramEnumID; }
            set { _paramEnumID = value; }
        }

        /// <summary>
        /// Creates a config float parameter
        /// </summary>
        /// <param name="enumID"></param>
        public ZenithCANConfigFloatParameter(CANEnums.ZENITH_CONFIG_PARAM_FLOAT_ENUM enumID)
        {
            ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.CONFIG_FLOAT;
            ParamEnumID = enumID;
            base.ParamEnumID = (int)enumID;
        }

        /// <summary>
        /// Creates a config float parameter with a value
        /// </summary>
        /// <param name="enumID"></param>
        /// <param name="value"></param>
        public ZenithCANConfigFloatParameter(CANEnums.ZENITH_CONFIG_PARAM_FLOAT_ENUM enumID, object value)
        {
            ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.CONFIG_FLOAT;
            ParamEnumID = enumID;
            ParamValue = value;
            base.ParamEnumID = (int)enumID;
        }
    }

    #endregion

    #region ZenithCANFunctionalByteParameter

    /// <summary>
    /// A functional byte parameter; ParamValueType marks which enum the base int ID belongs to.
    /// </summary>
    public class ZenithCANFunctionalByteParameter: ZenithCANParameter
    {
        private CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM _paramEnumID;
        /// <summary>
        /// Functional byte parameter identifier
        /// </summary>
        public CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM ParamEnumID
        {
            get { return _paramEnumID; }
            set { _paramEnumID = value; }
        }

        /// <summary>
        /// Creates a functional byte parameter
        /// </summary>
        /// <param name="enumID"></param>
        public ZenithCANFunctionalByteParameter(CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM enumID)
        {
            ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
            ParamEnumID = enumID;
            base.ParamEnumID = (int)enumID;
        }

        /// <summary>
        /// Creates a functional byte parameter with a value
        /// </summary>
        /// <param name="enumID"></param>
        /// <param name="value"></param>
        public ZenithCANFunctionalByteParameter(CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM enumID, object value)
        {
            ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE;
            ParamEnumID = enumID;
            ParamValue = value;
            base.ParamEnumID = (int)enumID;
        }
    }

    #endregion

    #region ZenithCANFunctionalFloatParameter

    /// <summary>
    /// A functional float parameter; ParamValue stays null unless the value constructor is used.
    /// </summary>
    public class ZenithCANFunctionalFloatParameter: ZenithCANParameter
    {
        private CANEnums.ZENITH_FUNC_PARAM_FLOAT_ENUM _paramEnumID;
        /// <summary>
        /// Functional float parameter identifier
        /// </summary>
        public CANEnums.ZENITH_FUNC_PARAM_FLOAT_ENUM ParamEnumID
        {
            get { return _paramEnumID; }
            set { _paramEnumID = value; }
        }

        /// <summary>
        /// Creates a functional float parameter
        /// </summary>
        /// <param name="enumID"></param>
        public ZenithCANFunctionalFloatParameter(CANEnums.ZENITH_FUNC_PARAM_FLOAT_ENUM enumID)
        {
            ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_FLOAT;
            ParamEnumID = enumID;
            base.ParamEnumID = (int)enumID;
        }

        /// <summary>
        /// Creates a functional float parameter with a value
        /// </summary>
        /// <param name="enumID"></param>
        /// <param name="value"></param>
        public ZenithCANFunctionalFloatParameter(CANEnums.ZENITH_FUNC_PARAM_FLOAT_ENUM enumID, object value)
        {
            ParamValueType = CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_FLOAT;
            ParamEnumID = enumID;
            ParamValue = value;
            base.ParamEnumID = (int)enumID;
        }
    }

    #endregion
}
