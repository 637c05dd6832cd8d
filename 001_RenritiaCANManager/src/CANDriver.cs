using System;
using System.Collections;
using System.Collections.Generic;
using Renritia.Common;
using static Renritia.Common.Enumerations;

namespace Renritia.CANManager
{
    /// <summary>
    /// The program's entry to a unit on the CAN bus. One driver is kept for the adapter in use: it
    /// opens the adapter through UNICAN and hands each job to CANCommon, CANConfig, CANExtract and
    /// CANSWUpgrade. Progress and log text reach the UI through the static Notify events.
    /// </summary>
    public class CANDriver
    {
        #region Events

        public delegate void NotifyOutputMessageHandler(string logMsg);
        public delegate void NotifyTaskCompletedMessageHandler(string logMsg);
        public delegate void NotifyUpgradeProgressHandler(int upgradeProgress, string progStatus);
        public delegate void NotifyDownloadProgressHandler(int bytesTransfered, int totalBytes);
        public delegate void NotifyDownloadSizeHandler(int totalBytes);

        public static event NotifyOutputMessageHandler NotifyOutputMessageEvent;
        public static event NotifyTaskCompletedMessageHandler NotifyTaskCompletedMessageEvent;
        public static event NotifyUpgradeProgressHandler NotifyUpgradeProgressEvent;
        public static event NotifyDownloadProgressHandler NotifyDownloadProgressEvent;
        public static event NotifyDownloadSizeHandler NotifyDownloadSizeEvent;

        internal static void RaiseNotifyOutputMessageEvent(string logMsg)
        {
            NotifyOutputMessageHandler handler = NotifyOutputMessageEvent;
            if (handler != null)
            {
                handler(logMsg);
            }
        }

        internal static void RaiseNotifyTaskCompletedMessageEvent(string logMsg)
        {
            NotifyTaskCompletedMessageHandler handler = NotifyTaskCompletedMessageEvent;
            if (handler != null)
            {
                handler(logMsg);
            }
        }

        internal static void RaiseNotifyUpgradeProgressEvent(int upgradeProgress, string progStatus)
        {
            NotifyUpgradeProgressHandler handler = NotifyUpgradeProgressEvent;
            if (handler != null)
            {
                handler(upgradeProgress, progStatus);
            }
        }

        internal static void RaiseNotifyDownloadProgressEvent(int bytesTransfered, int totalBytes)
        {
            NotifyDownloadProgressHandler handler = NotifyDownloadProgressEvent;
            if (handler != null)
            {
                handler(bytesTransfered, totalBytes);
            }
        }

        #endregion

        #region Member Variables

        private static readonly object _instanceLock = new object();
        private static CANDriver _instance;

        private UNICAN _oUNICAN;
        private UNICAN.DeviceType _requestedDevice;
        private bool _isCANInitialized;
        private string _region;
        private CANExtract _canExtract;
        private CANSWUpgrade _swUpgrade;
        private string _lpName = string.Empty;

        #endregion

        #region Constructor / Instance

        private CANDriver(UNICAN.DeviceType device)
        {
            _requestedDevice = device;
            _oUNICAN = new UNICAN();
            if (_oUNICAN.Initialize(UNICAN.BaudRate.CAN_BAUD_250K))
            {
                _isCANInitialized = _oUNICAN.PreferDevice(ref device);
            }
            if (!_isCANInitialized)
            {
                RaiseNotifyOutputMessageEvent(CANConstants.MSG_NO_CAN_HARDWARE_CONNECTED);
            }
        }

        /// <summary>
        /// The driver for the given adapter. It is made on first use and kept; a driver whose
        /// adapter could not be opened, or that was made for another adapter, is closed and made
        /// again, so an adapter plugged in later is found.
        /// </summary>
        public static CANDriver GetInstance(UNICAN.DeviceType device)
        {
            lock (_instanceLock)
            {
                if (_instance == null || !_instance._isCANInitialized || _instance._requestedDevice != device)
                {
                    if (_instance != null)
                    {
                        // Emptied once closed, so the old UNICAN's finalizer closes nothing: a PEAK
                        // channel handle is the channel itself and the new driver uses it too.
                        _instance._oUNICAN.Close();
                        _instance._oUNICAN.ChannelList.Clear();
                    }
                    _instance = new CANDriver(device);
                }
                return _instance;
            }
        }

        /// <summary>
        /// True when a CAN adapter was opened and selected. A caller that finds no usable unit
        /// behind it sets it false, and the next GetInstance opens the adapter again.
        /// </summary>
        public bool IsCANInitialized
        {
            get { return _isCANInitialized; }
            set { _isCANInitialized = value; }
        }

        /// <summary>
        /// Region of the unit (Region.US or Region.NonUS as text), known after ReadUnitInfo.
        /// </summary>
        public string Region
        {
            get { return _region; }
        }

        #endregion

        #region Unit information

        public UnitInfo ReadUnitInfo()
        {
            UnitInfo unitInfo = new UnitInfo();
            string region;
            unitInfo.UnitModel = CANCommon.ReadUnitModel(_oUNICAN, out region);
            if (string.IsNullOrEmpty(region))
            {
                region = CANCommon.ReadRegionInformation(_oUNICAN);
            }
            unitInfo.Region = region;
            _region = region;
            unitInfo.TrailerID = CANCommon.ReadTrailerID(_oUNICAN);
            unitInfo.UnitSerialNumber = CANCommon.ReadUnitSerialNumber(_oUNICAN);
            unitInfo.ControllerSerialNumber = CANCommon.ReadControllerSerialNumber(_oUNICAN);
            unitInfo.MainMicroSWVersion = CANCommon.ReadMainMicroSWVersion(_oUNICAN);
            unitInfo.C1EvapConfig = ReadEvapConfiguration(1);
            unitInfo.C2EvapConfig = ReadEvapConfiguration(2);
            unitInfo.C3EvapConfig = ReadEvapConfiguration(3);
            unitInfo.C1A2LSensorConfig = CANCommon.ReadA2LSensorConfigValue(_oUNICAN, 1);
            unitInfo.C2A2LSensorConfig = CANCommon.ReadA2LSensorConfigValue(_oUNICAN, 2);
            unitInfo.C3A2LSensorConfig = CANCommon.ReadA2LSensorConfigValue(_oUNICAN, 3);
            return unitInfo;
        }

        /// <summary>
        /// Writes one unit information field, named as the Microprocessor section names it
        /// (TrailerID, UnitSerialNo, UnitModelNo).
        /// </summary>
        public bool WriteUnitInfo(string name, string value, string region)
        {
            bool result = false;
            string failedMessage = string.Empty;
            switch (name)
            {
                case "TrailerID":
                    result = CANCommon.WriteTrailerID(value, _oUNICAN);
                    failedMessage = CANConstants.MSG_WRITE_TRAILER_ID_FAILED;
                    break;
                case "UnitSerialNo":
                    result = CANCommon.WriteUnitSerialNumber(value, _oUNICAN);
                    failedMessage = CANConstants.MSG_WRITE_UNIT_SERIAL_NUM_FAILED;
                    break;
                case "UnitModelNo":
                    result = CANCommon.WriteUnitModel(value, region, _oUNICAN);
                    failedMessage = CANConstants.MSG_WRITE_UNIT_MODEL_FAILED;
                    break;
            }
            RaiseNotifyOutputMessageEvent(result ? CANConstants.MSG_WRITE_UNIT_INFO_SUCCESS : failedMessage);
            return result;
        }

        /// <summary>
        /// Evaporator configuration of a compartment: unit information command 0x99
        /// (CAN_CMD_READ_UNIT_EVAP_MODEL), framed as the other unit information commands are:
        /// byte 0 the command, byte 1 0 to read or 1 to write, byte 2 the compartment (1 to 3),
        /// byte 3 the configuration.
        /// </summary>
        private string ReadEvapConfiguration(int compartment)
        {
            string evapConfig = string.Empty;
            UNICAN.CANMsg requestCANMsg = new UNICAN.CANMsg();
            requestCANMsg.ID = 0x20E950;
            requestCANMsg.Length = 3;
            requestCANMsg.Data = new byte[requestCANMsg.Length];
            requestCANMsg.Data[0] = (byte)CANConstants.CAN_CMD_READ_UNIT_EVAP_MODEL;
            requestCANMsg.Data[1] = 0;
            requestCANMsg.Data[2] = (byte)compartment;
            _oUNICAN.SendCANMsg(requestCANMsg);

            UNICAN.CANMsg recvCANMsg = new UNICAN.CANMsg();
            if (_oUNICAN.RecvSpecificCANMsg(0x23A8150, ref recvCANMsg, 200.0))
            {
                if (recvCANMsg.Length > 3 && recvCANMsg.Data[0] == (byte)CANConstants.CAN_CMD_READ_UNIT_EVAP_MODEL
                    && recvCANMsg.Data[1] == 0 && recvCANMsg.Data[2] == compartment)
                {
                    evapConfig = recvCANMsg.Data[3].ToString();
                }
            }
            return evapConfig;
        }

        private bool WriteEvapConfiguration(int compartment, string evapConfig)
        {
            byte value;
            if (!byte.TryParse(evapConfig, out value))
            {
                return false;
            }
            UNICAN.CANMsg requestCANMsg = new UNICAN.CANMsg();
            requestCANMsg.ID = 0x20E950;
            requestCANMsg.Length = 4;
            requestCANMsg.Data = new byte[requestCANMsg.Length];
            requestCANMsg.Data[0] = (byte)CANConstants.CAN_CMD_READ_UNIT_EVAP_MODEL;
            requestCANMsg.Data[1] = 1;
            requestCANMsg.Data[2] = (byte)compartment;
            requestCANMsg.Data[3] = value;
            _oUNICAN.SendCANMsg(requestCANMsg);
            return true;
        }

        public bool WriteC1EvapConfiguration(string evapConfig)
        {
            return WriteEvapConfiguration(1, evapConfig);
        }

        public bool WriteC2EvapConfiguration(string evapConfig)
        {
            return WriteEvapConfiguration(2, evapConfig);
        }

        public bool WriteC3EvapConfiguration(string evapConfig)
        {
            return WriteEvapConfiguration(3, evapConfig);
        }

        public void WriteA2LConfig(string value, int compartmentID)
        {
            CANCommon.WriteA2LConfig(_oUNICAN, value, compartmentID);
        }

        public List<string> GetConfiguredA2LSesnsors()
        {
            return CANCommon.GetConfiguredA2LSesnsors(_oUNICAN);
        }

        public OptionsInstalled ReadOptionsInstalled()
        {
            return CANCommon.ReadOptionInstalled(_oUNICAN);
        }

        public bool WriteOptionsInstalled(OptionsInstalled options)
        {
            return CANCommon.WriteOptionInstalled(options, _oUNICAN);
        }

        public Dictionary<int, string> GetModuleSoftwareVersions()
        {
            return CANCommon.ReadModuleSWVersion(_oUNICAN);
        }

        public int GetInstalledLanguageId()
        {
            return CANCommon.GetInstalledLanguageID(_oUNICAN);
        }

        /// <summary>
        /// Returns whether the unit reports power on; switchStatusMsgReceived tells whether the unit
        /// answered at all.
        /// </summary>
        public bool IsUnitPowerOn(out bool switchStatusMsgReceived)
        {
            return CANCommon.IsUnitPowerON(_oUNICAN, out switchStatusMsgReceived);
        }

        public void CheckDisplayStatus(out bool GTD, out bool standardDisplay, out bool remoteDisplay)
        {
            CANCommon.CheckDisplayConnected(_oUNICAN, out GTD, out standardDisplay, out remoteDisplay);
        }

        #endregion

        #region Clock

        public void ReadRealTimeClock(out DateTime dateTime)
        {
            dateTime = CANCommon.ReadRealTimeClock(_oUNICAN);
        }

        public bool WriteRealTimeClock(DateTime dateTime)
        {
            return CANCommon.WriteRealTimeClock(dateTime, _oUNICAN);
        }

        #endregion

        #region Parameters, setpoints and alarms

        public void ReadParameters(ref List<ZenithCANParameter> parameters, out string errorCode)
        {
            CANConfig.ReadParameters(ref parameters, _oUNICAN, out errorCode);
        }

        public void WriteParameters(List<ZenithCANParameter> parameters)
        {
            CANConfig.WriteParameters(parameters, _oUNICAN);
        }

        public void ReadMonitorParameter(ref ZenithCANParameter parameter, out string errorCode)
        {
            CANConfig.ReadMonitorParameter(ref parameter, _oUNICAN, out errorCode);
        }

        public double ReadSetpoint(COMPARTMENT compartment)
        {
            return CANConfig.ReadSetPoint(_oUNICAN, compartment);
        }

        public bool WriteSetpoint(double setPoint, COMPARTMENT compartment)
        {
            return CANConfig.WriteSetPoint(setPoint, _oUNICAN, compartment);
        }

        /// <summary>
        /// Active and inactive alarms (CANConfig.AlarmInfo) with their times. The generation of the
        /// controller is read first, as the alarm times are counted from its own epoch.
        /// </summary>
        public void ReadMonitorAlarms(out ArrayList activeAlarms, out ArrayList inactiveAlarms, out string errorCode)
        {
            CANCommon.ReadGenerationType(_oUNICAN);
            CANConfig.ReadMonitorAlarmsWithTime(_oUNICAN, out activeAlarms, out inactiveAlarms, out errorCode);
        }

        public bool ResetMonitorAlarms(CANEnums.ZENITH_ALARM_TYPE alarmType, out string errorCode)
        {
            return CANConfig.ResetAlarms(alarmType, _oUNICAN, out errorCode);
        }

        public void WriteTripStart()
        {
            CANConfig.WriteTripStart(_oUNICAN);
        }

        public void WriteTripStartComment(string tripComment)
        {
            CANConfig.WriteTripStartComment(tripComment, _oUNICAN);
        }

        #endregion

        #region Main module state, component test and service mode

        public bool SetMMtoConfig()
        {
            return CANCommon.SetMMtoConfig(_oUNICAN);
        }

        public bool SetMMtoNormal()
        {
            return CANCommon.SetMMtoNormal(_oUNICAN);
        }

        public bool RequestMMState()
        {
            return CANCommon.RequestMMState(_oUNICAN);
        }

        public byte[] EnterComponentTestRequest(string state, int componentID)
        {
            return CANCommon.EnterComponentTestRequest(_oUNICAN, state, componentID);
        }

        public byte[] EnterServiceModeRequest(string state)
        {
            return CANCommon.EnterServiceModeRequest(_oUNICAN, state);
        }

        #endregion

        #region Data extraction

        /// <summary>
        /// Starts extracting the unit's recorders into destFolder (.ZDX data file, .ZAX alarm file);
        /// progress comes through NotifyDownloadProgressEvent and NotifyOutputMessageEvent.
        /// dataFilePath is the .ZDX file being written, also kept in DownloadedFilePath.
        /// </summary>
        public void Download(string destFolder, CANEnums.DATA_EXTRACTION_REQUEST downloadType, out string dataFilePath)
        {
            _canExtract = new CANExtract(_oUNICAN, destFolder);
            _canExtract.DownloadType = downloadType;
            dataFilePath = _canExtract.DataFilePath;
            _canExtract.Extract();
        }

        public string DownloadedFilePath
        {
            get { return _canExtract != null ? _canExtract.DataFilePath : string.Empty; }
        }

        public void CancelDownload()
        {
            if (_canExtract != null)
            {
                _canExtract.CancelExtraction();
            }
        }

        #endregion

        #region Software upgrade

        /// <summary>
        /// Checks that programDirectory holds a software package (.bex files); swVersion is its
        /// version and hasLanguage tells whether it carries language packs.
        /// </summary>
        public bool CheckBEXStructure(string programDirectory, out string swVersion, out bool hasLanguage)
        {
            _swUpgrade = new CANSWUpgrade(programDirectory, _oUNICAN);
            return _swUpgrade.CheckBEXStructure(out swVersion, out hasLanguage);
        }

        public void SetSoftwaretoInstall(string swVersion)
        {
            if (_swUpgrade != null)
            {
                _swUpgrade.SetSoftwaretoInstall(swVersion);
            }
        }

        /// <summary>
        /// The language pack (LP1 to LP4, or empty for none) the next upgrade installs.
        /// </summary>
        public void SetLanguagePack(string lpName)
        {
            _lpName = lpName;
        }

        /// <summary>
        /// Upgrades the unit's software from the package in programDirectory; progress and the
        /// result come through NotifyUpgradeProgressEvent and NotifyTaskCompletedMessageEvent.
        /// </summary>
        public void UpgradeSoftware(string programDirectory, bool logCANMessages)
        {
            if (_swUpgrade == null || _swUpgrade.ProgramDirectory != programDirectory)
            {
                string swVersion;
                bool hasLanguage;
                CheckBEXStructure(programDirectory, out swVersion, out hasLanguage);
            }
            _swUpgrade.CANMessageLogginEnabled = logCANMessages;
            _swUpgrade.SetLPName(_lpName);
            _swUpgrade.UpgradeSoftware();
        }

        #endregion
    }
}
