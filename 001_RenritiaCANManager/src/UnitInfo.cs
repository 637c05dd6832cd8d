using System.Linq;

namespace Renritia.CANManager
{
    #region Unit Info

    /// <summary>
    /// Information read from a unit
    /// </summary>
    public class UnitInfo
    {
        private string _trailerID;
        private string _unitSerialNumber;
        private string _controllerSerialNumber;
        private string _mainMicroSWVersion;
        private Model _unitModel;
        private string _c1EvapConfig;
        private string _c2EvapConfig;
        private string _c3EvapConfig;
        private string _c1A2LSensorConfig;
        private string _c2A2LSensorConfig;
        private string _c3A2LSensorConfig;
        private string _region;

        /// <summary>
        /// Unique identifier for unit
        /// </summary>
        public string TrailerID
        {
            // Used as a filename prefix and a header line in extraction, and trimmed there before
            // use.
            get { return _trailerID; }
            set { _trailerID = value; }
        }

        /// <summary>
        /// Serial number for unit
        /// </summary>
        public string UnitSerialNumber
        {
            get { return _unitSerialNumber; }
            set { _unitSerialNumber = value; }
        }

        /// <summary>
        /// Serial number for electrical board
        /// </summary>
        public string ControllerSerialNumber
        {
            get { return _controllerSerialNumber; }
            set { _controllerSerialNumber = value; }
        }

        /// <summary>
        /// Micro software version
        /// </summary>
        public string MainMicroSWVersion
        {
            get { return _mainMicroSWVersion; }
            set { _mainMicroSWVersion = value; }
        }

        /// <summary>
        /// Model truck unit
        /// </summary>
        public Model UnitModel
        {
            get { return _unitModel; }
            set { _unitModel = value; }
        }

        /// <summary>
        /// Evaporator 1 Config
        /// </summary>
        public string C1EvapConfig
        {
            get { return _c1EvapConfig; }
            set { _c1EvapConfig = value; }
        }

        /// <summary>
        /// Evaporator 2 Config
        /// </summary>
        public string C2EvapConfig
        {
            get { return _c2EvapConfig; }
            set { _c2EvapConfig = value; }
        }

        /// <summary>
        /// Evaporator 3 Config
        /// </summary>
        public string C3EvapConfig
        {
            get { return _c3EvapConfig; }
            set { _c3EvapConfig = value; }
        }

        /// <summary>
        /// A2L Sensor 1 Config
        /// </summary>
        public string C1A2LSensorConfig
        {
            get { return _c1A2LSensorConfig; }
            set { _c1A2LSensorConfig = value; }
        }

        /// <summary>
        /// A2L Sensor 2 Config
        /// </summary>
        public string C2A2LSensorConfig
        {
            get { return _c2A2LSensorConfig; }
            set { _c2A2LSensorConfig = value; }
        }

        /// <summary>
        /// A2L Sensor 3 Config
        /// </summary>
        public string C3A2LSensorConfig
        {
            get { return _c3A2LSensorConfig; }
            set { _c3A2LSensorConfig = value; }
        }

        /// <summary>
        /// Region of the unit
        /// </summary>
        public string Region
        {
            get { return _region; }
            set { _region = value; }
        }
    }
    #endregion
}
