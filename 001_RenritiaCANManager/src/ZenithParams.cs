using System;
using System.Collections.Generic;

namespace Renritia.CANManager
{
    #region ZenithParams

    /// <summary>
    /// Zenith Params generated dynamically based on the unit's model
    /// </summary>
    public class ZenithParams
    {
        private List<ZenithCANConfigByteParameter> _configByteParams;
        private List<ZenithCANConfigFloatParameter> _configFloatParams;
        private List<ZenithCANFunctionalByteParameter> _funcByteParams;
        private List<ZenithCANFunctionalFloatParameter> _funcFloatParams;

        /// <summary>
        /// Config Byte Parameters
        /// </summary>
        public List<ZenithCANConfigByteParameter> ConfigByteParams
        {
            get { return _configByteParams; }
            set { _configByteParams = value; }
        }

        /// <summary>
        /// Config Float Parameters
        /// </summary>
        public List<ZenithCANConfigFloatParameter> ConfigFloatParams
        {
            get { return _configFloatParams; }
            set { _configFloatParams = value; }
        }

        /// <summary>
        /// Func Byte Parameters
        /// </summary>
        public List<ZenithCANFunctionalByteParameter> FuncByteParams
        {
            get { return _funcByteParams; }
            set { _funcByteParams = value; }
        }

        /// <summary>
        /// Func Float Parameters
        /// </summary>
        public List<ZenithCANFunctionalFloatParameter> FuncFloatParams
        {
            get { return _funcFloatParams; }
            set { _funcFloatParams = value; }
        }
    }

    #endregion
}
