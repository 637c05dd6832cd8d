/*
 * Builds the Download facade lazily from application configuration. On first access it works out
 * the unit's model number, maps it to a provider in the DownloadStrategy section, creates that
 * provider's strategy type by reflection and wraps it in a new Download. The model number is a
 * fixed name for the standard message type, otherwise a query over the active link or the CAN bus,
 * with CurrentModelNumber as fallback when that yields nothing. The controllerStrategy section can
 * translate the number into a provider name before matching.
 */
using System;
using Renritia.Communication;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using COMCOSVRLib;
using System.Configuration;
using System.Reflection;
using Renritia.CANManager;
using Renritia.Driver;

namespace Renritia.DataLink
{
    public class DownloadAdapter
    {
        private Download download;
        /// <summary>
        /// Fallback model number, used by Initialize only when the fixed or queried value is null
        /// or empty; it has to be set before the first Download read to take effect.
        /// </summary>
        private string currentModelNumber = string.Empty;
        
        public string CurrentModelNumber
        {
            get
            {
                return currentModelNumber;
            }
            set
            {
                currentModelNumber = value;
            }
        }
    
        /// <summary>
        /// Lazy accessor: while the field is null each read calls Initialize, so if Initialize ends
        /// without a strategy (empty model number) the property returns null and the next read
        /// tries again.
        /// </summary>
        public Download Download
        {
            get
            {
                if (download == null)
                {
                    Initialize();
                }
                return download;
            }
        }

        /// <summary>
        /// Return codes from SendCCNMessage that GetModelNumber accepts as a usable response; any
        /// other code leaves the model number empty.
        /// </summary>
        const int CCNACCESS_SUCCESS              = 30001;
        const int CCNACCESS_SUCCESS_RESPPENDING  = 30003;

        public DownloadAdapter()
        {
        }

        string modelMapId = string.Empty;
        private void Initialize()
        {
            AuditHandler.Trace("Enter:Download_objec_Initialize");
            // Both sections are read as ControllerManagerSectionHandler; only a missing
            // DownloadStrategy section raises ConfigurationErrorsException here.
            ControllerManagerSectionHandler handler = ConfigurationManager.GetSection("DownloadStrategy") as ControllerManagerSectionHandler;
            ControllerManagerSectionHandler handler2 = ConfigurationManager.GetSection("controllerStrategy") as ControllerManagerSectionHandler;
            if (handler == null)
            {
                throw new ConfigurationErrorsException("Download configuration not found");
            }            
            string modelNumber = string.Empty;
            // With the standard message type the device is not queried; otherwise the queried
            // value is trimmed, and the ?. keeps a null result from throwing.
            if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
                modelNumber = "32 Configuration";
            else
                modelNumber = GetModelNumber()?.Trim();
            if (string.IsNullOrEmpty(modelNumber))
                modelNumber = CurrentModelNumber;
            // Reverse lookup: if a controllerStrategy provider's Value parameter equals the model
            // number, that provider's Name replaces it, e.g. a provider named M1 with Value ABC
            // turns ABC into M1; without a match the number is kept.
            foreach (ProviderSettings setting2 in handler2.Providers)
            {
                if (setting2.Parameters["Value"] == modelNumber)
                {
                    modelNumber = setting2.Name;
                    break;
                }
            }
            if (!string.IsNullOrEmpty(modelNumber))
            {
                AuditHandler.Trace("Inside Download object provider logic");
                ProviderSettings settings = null;
                // Matching is by substring and the first provider in configuration order wins, so
                // a number M1 also matches a provider named M12 if that one is listed first.
                foreach (ProviderSettings setting in handler.Providers)
                {
                    if (setting.Name.Contains(modelNumber))
                    {
                        settings = setting;
                        break;
                    }
                }
                AuditHandler.Trace("Provider:" + settings);
                if (settings == null)
                {
                    // No provider matches the model number; fall back to the default model's provider
                    string modelWithTrans = "NDP33LN6FBZ";
                    foreach (ProviderSettings setting in handler.Providers)
                    {
                        if (setting.Name.Contains(modelWithTrans))
                        {
                            settings = setting;
                            break;
                        }
                    }
                }
                AuditHandler.Trace("Instantiating Download object");
                DownloadStrategy strategy = Instantiate(settings, typeof(DownloadStrategy));
                AuditHandler.Trace("Instantiating complete");
                download = new Download(strategy);
                AuditHandler.Trace("Exit:Download_objec_Initialize");
            }
        }        

        /// <summary>
        /// Looks up the provider's trimmed Type name in the assembly that defines DownloadStrategy,
        /// ignoring case and throwing if it is not found, then creates it even through a non-public
        /// parameterless constructor; returns null when Type is empty or the object is not a
        /// DownloadStrategy.
        /// </summary>
        private DownloadStrategy Instantiate(ProviderSettings settings, Type type)
        {
            Assembly assembly = null;
            DownloadStrategy controller = null;            
            assembly = Assembly.GetAssembly(type);
            string typeName = settings.Type == null ? null : settings.Type.Trim();
            if (!string.IsNullOrEmpty(typeName))
            {
                controller = Activator.CreateInstance(assembly.GetType(typeName, true, true), true) as DownloadStrategy;
            }
            return controller;
        }

        /// <summary>
        /// An active communication connection takes priority; the CAN path runs only when there is
        /// none and the connection type is CANBUS, and an empty string is returned when neither
        /// produces a name.
        /// </summary>
        private string GetModelNumber()
        {
            AuditHandler.Trace("Enter: GetModelNumber");
            string strModelNumber = string.Empty;
            if (CommAdapter.ActiveConnection != null)
            {
                AuditHandler.Trace("Inside Model Number logic");
                CWCCNAccess objCCNDriver = DriverContainer.GetCCNDriverContainer().GetCCNDriver();
                LIIMSG messageRequest = new LIIMSG();
                LIIMSG messageResponse = new LIIMSG();
                messageResponse.m_msgData = new byte[256];
                messageRequest.m_msgData = new byte[256];
                messageRequest.m_destAddr = Convert.ToByte('P');//'P' represents 80,82 CCN- Display
                messageRequest.m_destBus = 0;
                messageRequest.m_ext = 0;
                messageRequest.m_dataLen = 3;
                messageRequest.m_POCId = 0;
                messageRequest.m_srcAddr = 0;
                messageRequest.m_srcBus = 0;
                messageRequest.m_cmd = Convert.ToByte('\x0B');
                messageRequest.m_msgData[0] = Convert.ToByte(0);//0 - model Product Code
                messageRequest.m_msgData[1] = Convert.ToByte(5);//5 - model
                messageRequest.m_msgData[2] = Convert.ToByte(4);//4 - model Product Code Length of the URDRequest
                string message = "Sending CCNMessage:";
                AuditHandler.Trace(message);
                int nErrorCode = objCCNDriver.SendCCNMessage(1, ref messageRequest, ref messageResponse);
                message = "Send CCN Message Status:" + nErrorCode.ToString();
                AuditHandler.Trace(message);
                if (nErrorCode == CCNACCESS_SUCCESS_RESPPENDING || nErrorCode == CCNACCESS_SUCCESS)
                {
                    // The name is read as 12 characters from response bytes 24 through 35 (i + 3
                    // for i from 21 to 32), one byte per char; surrounding whitespace is removed
                    // by the Trim in Initialize.
                    for (int i = 21; i < 33; i++)
                    {
                        strModelNumber = strModelNumber + (Convert.ToChar(messageResponse.m_msgData[i + 3]).ToString());
                    }
                    AuditHandler.Trace("Status:Connected");
                }
                else
                {
                    AuditHandler.Trace("Status:Disconnected");
                }
            }
            else if (Members.ConnectionType == ConnectionType.CANBUS)
            {
                Renritia.CANManager.CANDriver objCANDriver = Renritia.CANManager.CANDriver.GetInstance(Renritia.CANManager.Utility.GetSelectedDevice(Members.CANChannel));
                if ((objCANDriver != null) && objCANDriver.IsCANInitialized)
                {
                    // Uses the display name of the unit model read from an initialized driver; a
                    // null driver, unit info or model leaves the result empty.
                    UnitInfo objUnitInfo = objCANDriver.ReadUnitInfo();
                    if ((objUnitInfo != null) && (objUnitInfo.UnitModel != null))
                    {
                        strModelNumber = objUnitInfo.UnitModel.DisplayName;
                    }
                }
            }
            AuditHandler.Trace("Model Number:" + strModelNumber);
            AuditHandler.Trace("Exit: GetModelNumber");
            return strModelNumber;
        }
    }
}
