/*
 * Keeps one process-wide Controller for the connected device and rebuilds it when needed: the
 * ActiveController getter calls Initialize, which reads the model number through GetModelNumber,
 * falls back to AutoDetectPorts when nothing answers, and then resolves that model to a provider
 * entry in the application config. Instantiate turns the provider's type name into a Strategy
 * through reflection, and Initialize wraps it with the model and file name in a new Controller.
 * GetModelNumber talks either to a CAN driver, translating its mapping id through
 * GetModelNumberByMappingID, or to the serial message layer, and raises the static connect and
 * disconnect events. All state lives in static fields shared with Members, MessageAdapter and
 * Utilities, so connection settings changed by auto-detection stay in effect for later calls. When
 * connection auditing is on, each step appends to a buffer that Initialize writes to a log file
 * near its end.
 */
using Renritia.Common;
using Renritia.CANManager;
using System;
using System.Configuration;
using System.IO.Ports;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.Framework;
using System.Collections;
using System.Management;
using System.IO;
using System.Text;

namespace Renritia.DataLink
{
    /// <summary>
    /// Every member is static, so the controller, the model number and the audit buffer are shared
    /// by every caller in the process rather than held per instance.
    /// </summary>
    public class ControllerAdapter
    {
        /// <summary>
        /// Both signatures carry no arguments, so a subscriber learns only that a poll succeeded or
        /// failed and has to read ActiveController or call GetModelNumber to learn which model
        /// answered.
        /// </summary>
        public delegate void Connected();
        public delegate void DisConnected();
        /// <summary>
        /// Raised by GetModelNumber after each poll. OnConnected fires when a CAN unit reports a
        /// model record or the serial poll succeeds. OnDisConnected fires when the CAN driver is
        /// not initialised, reports no model, or gives a mapping id with no name (then both events
        /// fire in one call), or when the serial poll fails. Both are invoked without a null check,
        /// so a handler needs to be attached before the first poll.
        /// </summary>
        public static event Connected OnConnected;
        public static event DisConnected OnDisConnected;

        #region [Fields]
        //Active controller object belonging to the derived class
        private static Controller activeController;

        public static string strAppName = "";

        //Model number of the currently connected controller
        private static string currentModelNumber = string.Empty;

        //Name of the controller section in the config file
        private static string sectionName = "controllerStrategy";
       
        //Array for storing available serial ports
        private static string[] serialPorts;

        public static bool isDontShowMessage = false;

        /// <summary>
        /// Set by AutoDetectPorts: true when a scan found a model, false when it found none.
        /// Initialize reads it only when the final model is empty, to decide whether its failure
        /// message names the CAN channel or the serial port.
        /// </summary>
        public static bool _isAutoModelNumber = false;

        /// <summary>
        /// Created afresh by Initialize only while Utilities.blnIsConnectionAuditEnabled is true,
        /// and set back to null once written at the end of Initialize. Every append in this class
        /// first checks for null, so tracing costs nothing when auditing is off.
        /// </summary>
        private static StringBuilder _oSbLogMessage = null; // Auditing Failed Connection attempts
        #endregion

        /// <summary>
        /// Active controller global object for the entire application
        /// </summary>
        /// 
        public static Controller ActiveController
        {
            // In STANDARD messaging every read polls the device through GetModelNumber and
            // rebuilds the controller when the answer differs from the stored model. In the other
            // modes the controller is built once and reused until setActiveControllerNull clears
            // it. Because a CAN poll switches the mode to ZENITH, a CAN connection moves to the
            // build-once branch after its first successful poll.
            get
            {
                // Exceptions from Initialize, such as ConfigurationErrorsException for a missing
                // section or an unsupported model, reach the caller of the getter; the catch block
                // only rethrows them.
                try
                {
                    AuditHandler.Trace("Enter: ActiveController");
                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
                    {
                        // Example: with "NDK537N6LF0" stored and a poll that returns the same
                        // text, the existing controller is kept. An empty poll result (no answer)
                        // differs from the stored name and triggers Initialize, which then tries
                        // auto-detection.
                        if (activeController == null || !currentModelNumber.Equals(GetModelNumber()))
                        {
                            Initialize();
                        }
                    }
                    else
                    {
                        // Outside STANDARD messaging no poll happens here. A device swapped on the
                        // same link is picked up only after setActiveControllerNull clears the
                        // controller.
                        if (activeController == null)
                        {
                            Initialize();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                // May be null: Initialize returns early, with the field already cleared, when the
                // wait window is cancelled during auto-detection.
                return activeController;
            }
        }

        /// <summary>
        /// Forces the next ActiveController read to run Initialize in every messaging mode. It
        /// leaves currentModelNumber and the connection settings in Members untouched.
        /// </summary>
        public static void setActiveControllerNull()
        {
            activeController = null;
        }

        /// <summary>
        /// Instantiate the Controller object
        /// </summary>
        private static void Initialize()
        {
            // Outcomes are recorded in these flags and in currentModelNumber while the loop breaks
            // out; the matching exceptions are raised only after the loop and after the audit log
            // is written.
            bool isUnsupportedModel = false;
            bool isDevUnsupportedModel = false;
            int iTrail = 0;

            AuditHandler.Trace("Enter:Initialize");

            // Reset "_oSbLogMessage" Creation
            if (Utilities.blnIsConnectionAuditEnabled)
                _oSbLogMessage = new StringBuilder();

            // Get the Controller section from app config

            ControllerManagerSectionHandler controllerSectionHandler = null;

            // Auto try till device is not found
            for (iTrail = 0; iTrail < 3; iTrail++)
            {
                // Up to three trials. A trial is repeated only through the continue statements,
                // when a lookup leaves an empty model name, or when the config section is missing.
                // Every other path leaves the loop with break or returns.
                if (_oSbLogMessage != null)
                    _oSbLogMessage.Append(String.Format("==== Initialize - Trial {0} ====\r\n", iTrail));

                // Cleared at the start of each trial so that any exit that does not reach the
                // constructor, including a cancelled wait or an error raised after the loop,
                // leaves ActiveController null rather than the previous device's controller.
                activeController = null;


                AuditHandler.Trace("Getting Controller section from App.config");

                // Because of the as cast, GetSection yields null when the section is absent or of
                // another type. That trial then does nothing, and after three such trials the
                // method throws the ConfigurationNotUpdated error.
                controllerSectionHandler = ConfigurationManager.GetSection(sectionName) as ControllerManagerSectionHandler;
                if (controllerSectionHandler != null)
                {
                    // Get the currently connected device model
                    currentModelNumber = GetModelNumber().Trim();

                    if (_oSbLogMessage != null)
                        _oSbLogMessage.Append(String.Format("\r\nInitialize - currentModelNumber {0}", currentModelNumber));

                    // An empty answer from the configured connection triggers a scan of every
                    // serial port and CAN driver. AutoDetectPorts writes the model it finds
                    // straight into currentModelNumber and may change Members.PortID, CANChannel
                    // and ConnectionType.
                    if (string.IsNullOrEmpty(currentModelNumber))
                    {
                        AutoDetectPorts();

                        if (_oSbLogMessage != null)
                            _oSbLogMessage.Append(String.Format("\r\nInitialize - After Auto currentModelNumber {0}", currentModelNumber));
                    }

                    // A cancel from the wait window exits before any log write or exception,
                    // leaving activeController null and the audit buffer unwritten.
                    if (Utilities.glblnIsWaitWindowCancelled)
                    {
                        return;
                    }

                    // Replace character '*' with 'N' for NDK537,NEK530,NDKA3H,NDK577,NEK570,NDKA7H,NDK537I,NDE33E,NDE37E Models
                    if (_oSbLogMessage != null)
                        _oSbLogMessage.Append(String.Format("\r\nInitialize - MessageType {0} - ConnectionType {1}", MessageAdapter.m_enum_MessageType.ToString(), Members.ConnectionType.ToString()));

                    // The '*' to 'N' rewrite applies only to RENRITIA messaging or CAN links, and
                    // only to the exact strings listed; any other model is left unchanged. For
                    // example "NDK537*6LF0" becomes "NDK537N6LF0", the same text the CAN mapping
                    // table returns for id 37.
                    if (((MessageAdapter.m_enum_MessageType == enum_MessageType.ZENITH) || (Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.CAN)))
                    {
                        // For 7010 NDK537 Model
                        if (currentModelNumber == "NEK530*6LF0" || currentModelNumber == "NDK537*0LF0" || currentModelNumber == "NDK537*6LF0" || currentModelNumber == "NDK537*6LFJ2" || currentModelNumber == "NDK537*6LFJ3" ||
                            currentModelNumber == "NDKA3H*6LF0" || currentModelNumber == "NDKA3H*6LFJ2" || currentModelNumber == "NDKA3H*6LFJ3" || currentModelNumber == "NEK570*6LF0" || currentModelNumber == "NDK577*6LF0" ||
                            currentModelNumber == "NDK577*6LFJ2" || currentModelNumber == "NDK577*6LFJ3" || currentModelNumber == "NDKE7C*6LHJ2" || currentModelNumber == "NDKA7H*6LF0" || currentModelNumber == "NDKA7H*6LFJ2" ||
                            currentModelNumber == "NDKA7H*6LFJ3" || currentModelNumber == "NDK537*6LHD3" || currentModelNumber == "NDK537*6LHD2")
                            currentModelNumber = currentModelNumber.Replace("*", "N");

                        if (_oSbLogMessage != null)
                            _oSbLogMessage.Append(String.Format("\r\nInitialize - Replace * currentModelNumber {0}", currentModelNumber));
                    }



                    // An empty model here means neither the configured connection nor
                    // auto-detection answered. The else branch leaves the loop at once, and the
                    // empty-model error below is thrown.
                    if (!string.IsNullOrEmpty(currentModelNumber))
                    {
                        // Store the currently connected model name, before it is overwritten by the app config's model name
                        string strModelBeforeConfigChange = currentModelNumber;

                        AuditHandler.Trace("Inside Controller object provider logic");
                        // The exact lookup by provider name comes first. A model string that is
                        // itself a provider name is selected directly and skips the scan below.
                        ProviderSettings settings = controllerSectionHandler.Providers[currentModelNumber];

                        if (settings == null)
                        {
                            // Fallback scan: a provider matches when its Value parameter equals
                            // the model or its name contains the model as a substring. The loop
                            // does not stop at the first match, so when several providers match,
                            // the last one in enumeration order wins and its name replaces
                            // currentModelNumber.
                            foreach (ProviderSettings prvSettings in controllerSectionHandler.Providers)
                            {
                                if ((prvSettings.Parameters["Value"] == currentModelNumber) || (prvSettings.Name.Contains(currentModelNumber)))
                                {
                                    settings = prvSettings;
                                    currentModelNumber = prvSettings.Name;
                                }
                            }
                        }

                        AuditHandler.Trace("Provider:" + settings);


                        // No provider, or a provider without a fileName parameter, falls back to
                        // the engineering-file development model map when
                        // Members.EngFileDevModelsNew is loaded. Otherwise the model is reported
                        // as unsupported.
                        if ((settings == null) || (string.IsNullOrEmpty(settings.Parameters["fileName"])))
                        {
                            if (Members.EngFileDevModelsNew != null)
                            {
                                if (Members.EngFileDevModelsNew.ContainsKey(currentModelNumber))
                                {
                                    // The mapped name is normalised with '*' to 'N' like the CAN
                                    // models above, then looked up again by exact key. A name with
                                    // no provider is reported as an unsupported development model.
                                    currentModelNumber = Members.EngFileDevModelsNew[currentModelNumber];
                                    currentModelNumber = currentModelNumber.Replace("*", "N");
                                    settings = controllerSectionHandler.Providers[currentModelNumber];
                                    if (_oSbLogMessage != null)
                                        _oSbLogMessage.Append(String.Format("\r\nInitialize - EngFileDevModelsNew currentModelNumber {0}", currentModelNumber));
                                    if (settings == null)
                                    {
                                        isDevUnsupportedModel = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    // A model that is not in the map is cut at its first NUL
                                    // character. Example: a name made only of NUL characters
                                    // becomes empty and the next trial starts, while "ABC"
                                    // followed by NULs becomes "ABC" and is reported as an
                                    // unsupported development model.
                                    int nullCharIndex = currentModelNumber.IndexOf('\0');
                                    if (nullCharIndex >= 0)
                                        currentModelNumber = currentModelNumber.Substring(0, nullCharIndex);

                                    if (string.IsNullOrEmpty(currentModelNumber))
                                    {
                                        continue;
                                    }
                                    isDevUnsupportedModel = true;
                                    break;
                                }
                            }
                            else
                            {
                                // An empty model starts the next trial. Any other name without a
                                // usable provider is reported as unsupported once the loop ends.
                                if (string.IsNullOrEmpty(currentModelNumber))
                                {
                                    continue;
                                }
                                isUnsupportedModel = true;
                                break;
                            }
                        }

                        if (_oSbLogMessage != null)
                            _oSbLogMessage.Append(String.Format("\r\nInitialize - devunsupportedModel {0} - unsupportedModel {1}", isDevUnsupportedModel, isUnsupportedModel));

                        AuditHandler.Trace("Instantiating controller object");

                        // Reached only with a non-null provider: every path that leaves settings
                        // null has already left this trial through break or continue. The
                        // provider's type attribute names the Strategy class to create.
                        Strategy strategy = Instantiate(settings, typeof(Strategy));

                        string filename = settings.Parameters["fileName"];

                        if (_oSbLogMessage != null)
                            _oSbLogMessage.Append(String.Format("\r\nInitialize - fileName {0}", filename));

                        AuditHandler.Trace("Assigning Active Controller");

                        // Both names are passed. currentModelNumber is the provider key finally
                        // resolved, and strModelBeforeConfigChange is the name as read, after the
                        // '*' rewrite but before any config or development-map substitution.
                        // Example: a device answering "X" that matches provider "X1" only by
                        // substring gives "X1" and "X".
                        activeController = new Controller(strategy, currentModelNumber, filename, strModelBeforeConfigChange);

                        // Publishes the resolved provider name in Members so other code sees which
                        // model is now online.
                        Members.CurrOnLineModelNo = currentModelNumber;

                        AuditHandler.Trace("Active Controller:" + activeController);

                        AuditHandler.Trace("Exit:Initialize");

                        break;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            if (_oSbLogMessage != null)
                _oSbLogMessage.Append(String.Format("\r\nInitialize for Loop- Exit"));

            // Thrown before the audit buffer is written below, so a missing section leaves no
            // entry in the log file.
            if (controllerSectionHandler == null)
            {
                throw new ConfigurationErrorsException(MessageResource.ConfigurationNotUpdated.ToString());
            }

            if (_oSbLogMessage != null)
                _oSbLogMessage.Append(String.Format("\r\nInitialize - _isAutoModelNumber {0}", _isAutoModelNumber));

            if (_oSbLogMessage != null)
                _oSbLogMessage.Append(String.Format("\r\nInitialize - MessageType {0} - ConnectionType {1}", MessageAdapter.m_enum_MessageType.ToString(), Members.ConnectionType.ToString()));

            // Save the "_oSbLogMessage" to log File
            if (_oSbLogMessage != null)
            {
                // Writes the whole trace of this Initialize call as one entry, then drops the
                // buffer so later GetModelNumber calls from the ActiveController getter do not
                // append to it.
                WriteLog(_oSbLogMessage.ToString());
                _oSbLogMessage = null;
            }

            // Failure checks run in a fixed order: empty model first, then unsupported model, then
            // unsupported development model. A successful build leaves currentModelNumber
            // non-empty and both flags false, so none of these checks fires.
            if (string.IsNullOrEmpty(currentModelNumber))
            {
                // Without a successful auto-detection the message is generic; otherwise it names
                // the CAN channel or the serial port.
                if (!_isAutoModelNumber)
                {
                    _isAutoModelNumber = false;
                    throw new ConfigurationErrorsException(MessageResource.FailedToConnect.ToString() + MessageResource.ChangeConnectionType);
                }


                string strConnectionType = string.Empty;

                strConnectionType = Members.CANChannel;

                // The CAN branch names Members.CANChannel and the serial branch Members.PortID.
                // Both hold the values left by auto-detection, which restores the earlier values
                // when it finds nothing.
                if (Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.CAN)
                    throw new ConfigurationErrorsException(MessageResource.FailedToConnect.ToString() + "(" + strConnectionType + ")" + MessageResource.ChangeConnectionType);
                else
                    throw new ConfigurationErrorsException(MessageResource.FailedToConnect.ToString() + "(" + Renritia.Common.Members.PortID + ")" + MessageResource.ChangeConnectionType);

            }
            else if (isUnsupportedModel)
            {
                throw new ConfigurationErrorsException("Selected Model is not supported. Please change the model in Controller and try again.");
            }
            else if (isDevUnsupportedModel)
            {
                throw new ConfigurationErrorsException("Selected Development Model is not supported. Please check the  xxx.dev Engineering file whether it is present in it or Not and try again.");
            }
            else if (iTrail >= 10)
            {
                throw new ConfigurationErrorsException(MessageResource.DeviceNotSupported.ToString());
            }
        }

        /// <summary>
        /// Write Log
        /// </summary>
        /// <param name="strMessage"></param>
        static void WriteLog(string strMessage)
        {
            // The log lives in the common folder. Each call either appends one timestamped entry
            // or, when auditing is off, removes any existing log.
            string strLogfile = Utilities.glCommonFolderLocationString + System.IO.Path.DirectorySeparatorChar + "TTLog.txt";

            // Auditing Failed Connection attempts
            if (Utilities.blnIsConnectionAuditEnabled)
            {
                using (StreamWriter outfile = new StreamWriter(strLogfile, true))
                {
                    // "G" is the current culture's general date with long time. It is followed by
                    // two spaces and the buffered text, whose own entries are separated by CRLF.
                    outfile.Write(String.Format("{0}  {1}", DateTime.Now.ToString("G"), strMessage));
                    outfile.WriteLine();
                    outfile.Close();
                }
            }
            else
            {
                // When auditing is off, the existing log file is deleted so no older trace remains
                // beside the disabled setting.
                if (File.Exists(strLogfile))
                {
                    File.Delete(strLogfile);
                }
            }
        }

        /// <summary>
        /// Returns Model Number
        /// </summary>
        /// <param name="mappingID"></param>
        /// <returns></returns>
        private static string GetModelNumberByMappingID(int mappingID)
        {
            // Translates the mapping id reported by a CAN unit into a model name. Listed ids give
            // a fixed name or one picked by Utilities flags. Unlisted ids give an empty string,
            // except ids above Members.MaxModelMappingId, which become "BLANKMODEL" like id 255.
            // An empty result makes GetModelNumber mark the driver uninitialised and raise
            // OnDisConnected.
            string modelNumber = string.Empty;

            // Case labels are not in numeric order (99 precedes 97, 211 precedes 207). A switch
            // matches by value, so the order has no effect, but each id may appear only once.
            switch (mappingID)
            {
                case 7:
                    modelNumber = "NDL234N0AGA";
                    break;
                case 9:
                    modelNumber = "NDL235N0CGA";
                    break;
                 case 26:
                    modelNumber = "NDL234N0AFA";
                    break;
                case 28:
                    modelNumber = "NDL233N0AFA";
                    break;
                case 35:
                    modelNumber = "NDW136N0AF0";
                    break;
                case 36:
                    modelNumber = "NDW236N0AF0";
                    break;
                case 37:
                    modelNumber = "NDK537N6LF0";
                    break;
                case 38:
                    modelNumber = "NEK530N6LF0";
                    break;
                case 39:
                    modelNumber = "NDK537N0LF0";
                    break;
                case 40:
                    modelNumber = "NDK537N6LFJ2";
                    break;
                case 41:
                    modelNumber = "NDK537N6LFJ3";
                    break;
                case 50:
                    modelNumber = "NDE33EN6BFX";
                    break;
                case 51:
                    modelNumber = "NDE33EN0BF0";
                    break;
                case 52:
                    modelNumber = "NDKA3HN6LF0";
                    break;
                case 53:
                    modelNumber = "NDKA3HN6LFJ2";
                    break;
                case 54:
                    modelNumber = "NDKA3HN6LFJ3";
                    break;
                case 55:
                    modelNumber = "NDE33EN6BFA";
                    break;
                case 56:
                    modelNumber = "NDHD0BH00G0";
                    break;
                case 57:
                    // From here many ids pick one of two names by Utilities.IsNewNDTPModel, which
                    // is read at call time. The same id can therefore map to a different name if
                    // that flag changes between polls.
                    modelNumber = (Utilities.IsNewNDTPModel) ? "TDS56GE23F00" : "TDS55GS63VX0";
                    break;
                case 58:
                    modelNumber = (Utilities.IsNewNDTPModel) ? "TDS56GE67F00" : "TDS55GS6AVX0";
                    break;
                case 59:
                    modelNumber = (Utilities.IsNewNDTPModel) ? "TDS57HE23F00" : "TDS56HS63VX0";
                    break;
                case 60:
                    modelNumber = (Utilities.IsNewNDTPModel) ? "TDS58HE23F00" : "TDS57HS63VX0";
                    break;
                case 61:
                    modelNumber = (Utilities.IsNewNDTPModel) ? "TDS58HE67F00" : "TDS57HS6AVX0";
                    break;
                case 62:
                    // Nested choice: with IsNewNDTPModel false, or with both IsNewNDTPModel and
                    // IsSCF48NDTPModel true, the result is "TDS58HS63VX0". Only IsNewNDTPModel
                    // true with IsSCF48NDTPModel false gives "TDS59HE23F00".
                    modelNumber = (Utilities.IsNewNDTPModel) ? (Utilities.IsSCF48NDTPModel) ? "TDS58HS63VX0" : "TDS59HE23F00" : "TDS58HS63VX0";
                    break;
                case 63:
                    modelNumber = (Utilities.IsNewNDTPModel) ? "TDS59HE67F00" : "TDS58HS6AVX0";
                    break;
                case 64:
                    modelNumber = (Utilities.IsNewNDTPModel) ? "TDS5AJE23FX0" : "TDS5AJS63VX0";
                    // The second assignment replaces the first whenever IsSCF53NDTPModel is true,
                    // whatever IsNewNDTPModel is. Example: IsNewNDTPModel false and
                    // IsSCF53NDTPModel true give "TDS5AJE23F00", not "TDS5AJS63VX0".
                    modelNumber = (Utilities.IsSCF53NDTPModel) ? "TDS5AJE23F00" : modelNumber;
                    break;
                case 65:
                    modelNumber = (Utilities.IsNewNDTPModel) ? "TDS5AJE6AFX0" : "TDS5AJS6AVX0";
                    modelNumber = (Utilities.IsSCF53NDTPModel) ? "TDS5AJE67F00" : modelNumber;
                    break;
                case 66:
                    modelNumber = (Utilities.IsNewNDTPModel) ? "TDS5BJE6AFX0" : "TDS5BJS6AVX0";
                    modelNumber = (Utilities.IsSCF53NDTPModel) ? "TDS5BJE67F00" : modelNumber;
                    break;
                case 67:
                    modelNumber = (Utilities.IsNewNDTPModel) ? "TDB56GE03F00" : "TDB55GS03VX0";
                    break;
                case 68:
                    modelNumber = (Utilities.IsNewNDTPModel) ? "TDB56GE07F00" : "TDB55GS0AVX0";
                    break;
                case 69:
                    modelNumber = (Utilities.IsNewNDTPModel) ? "TDB57HE03F00" : "TDB56HS03VX0";
                    break;
                case 70:
                    modelNumber = (Utilities.IsNewNDTPModel) ? "TDB58HE03F00" : "TDB57HS03VX0";
                    break;
                case 71:
                    modelNumber = (Utilities.IsNewNDTPModel) ? "TDB58HE07F00" : "TDB57HS0AVX0";
                    break;
                case 72:
                    // Same nested rule as id 62: only IsNewNDTPModel true with IsSCF48NDTPModel
                    // false selects "TDB59HE03F00".
                    modelNumber = (Utilities.IsNewNDTPModel) ? (Utilities.IsSCF48NDTPModel) ? "TDB58HS03VX0" : "TDB59HE03F00" : "TDB58HS03VX0";
                    break;
                case 73:
                    modelNumber = (Utilities.IsNewNDTPModel) ? "TDB59HE07F00" : "TDB58HS0AVX0";
                    break;
                case 74:
                    modelNumber = (Utilities.IsNewNDTPModel) ? "TDB5AJE03FX0" : "TDB5AJS03VX0";
                    // As for ids 64 to 66, IsSCF53NDTPModel overrides the first choice for ids 74
                    // to 76.
                    modelNumber = (Utilities.IsSCF53NDTPModel) ? "TDB5AJE03F00" : modelNumber; 
                    break;
                case 75:
                    modelNumber = (Utilities.IsNewNDTPModel) ? "TDB5AJE0AFX0" : "TDB5AJS0AVX0";
                    modelNumber = (Utilities.IsSCF53NDTPModel) ? "TDB5AJE07F00" : modelNumber;
                    break;
                case 76:
                    modelNumber = (Utilities.IsNewNDTPModel) ? "TDB5BJE0AFX0" : "TDB5BJS0AVX0";
                    modelNumber = (Utilities.IsSCF53NDTPModel) ? "TDB5BJE07F00" : modelNumber;
                    break;
                case 77:
                    modelNumber = "NDE37EN6BFX";
                    break;
                case 78:
                    modelNumber = "NDE37EN0BF0";
                    break;
                case 79:
                    modelNumber = "NDE37EN6BFA";
                    break;
                case 80:
                    modelNumber = "NDW176N0AF0";
                    break;
                case 81:
                    modelNumber = "NDW276N0AF0";
                    break;
                case 82:
                    modelNumber = "NDK577N6LF0";
                    break;
                case 83:
                    modelNumber = "NEK570N6LF0";
                    break;
                case 84:
                    modelNumber = "NDK577N6LFJ2";
                    break;
                case 85:
                    modelNumber = "NDK577N6LFJ3";
                    break;
                case 86:
                    modelNumber = "NDKA7HN6LF0";
                    break;
                case 87:
                    modelNumber = "NDKA7HN6LFJ2";
                    break;
                case 88:
                    modelNumber = "NDKA7HN6LFJ3";
                    break;
                case 89:
                    modelNumber = "NDK378N6LF0";
                    break;
                case 90:
                    modelNumber = "NDK378P6LF0";
                    break;
                case 92:
                    modelNumber = "NEK378N6LF0";
                    break;
                case 93:
                    modelNumber = "NDK378N6LFP2";
                    break;
                case 94:
                    modelNumber = "NDK378P6LFP2";
                    break;
                case 96:
                    modelNumber = "NDK378N6LFP3";
                    break;
                case 99:
                    modelNumber = "NDWB36N0AF0";
                    break;
                case 97:
                    modelNumber = "NDK378P6LFP3";
                    break;
                case 100:
                    modelNumber = "NDK537N6LHD2";
                    break;
                case 101:
                    modelNumber = "NDK537N6LHD3";
                    break;
                case 108:
                    modelNumber = "TDS56GE63F00";
                    break;
                case 109:
                    modelNumber = "TDS58HE63F00";
                    break;
                case 110:
                    modelNumber = "TDS59HE63F00";
                    break;
                case 111:
                    // Here IsSCF53NDTPModel alone decides between the two names; IsNewNDTPModel is
                    // not consulted.
                    modelNumber = (Utilities.IsSCF53NDTPModel) ? "TDS5AJE63F00" : "TDS5AJE63FX0";
                    break;
                case 113:
                    modelNumber = "NDWC36N0AF0";
                    break;
                case 114:
                    modelNumber = "NDK537N6LH0";
                    break;
                case 115:
                    modelNumber = "NDK537N6LHJ2";
                    break;
                case 116:
                    modelNumber = "NDK537N6LHJ3";
                    break;
                // Ids 117, 121, 124, 125 and 146 to 148 choose the name ending in "N" when
                // Utilities.ISLatestAPX is true and the name ending in "0" otherwise.
                case 117:
                    // Latest condition For APXv4.0 according to TT Team
                    modelNumber = (Utilities.ISLatestAPX) ? "NDK577N6LHN" : "NDK577N6LH0";
                    break;
                case 118:
                    modelNumber = "NDK577N6LHJ2";
                    break;
                case 119:
                    modelNumber = "NDK577N6LHJ3";
                    break;
                case 120:
                    modelNumber = "NEK530N6LH0";
                    break;
                case 121:
                    // Latest condition For APXv4.0 according to TT Team
                    modelNumber = (Utilities.ISLatestAPX) ? "NEK570N6LHN" : "NEK570N6LH0";
                    break;
                case 122:
                    modelNumber = "NDWB36N0AH0";
                    break;
                case 123:
                    modelNumber = "NDWC36N0AH0";
                    break;
                case 124:
                    // Latest condition For APXv4.0 according to TT Team
                    modelNumber = (Utilities.ISLatestAPX) ? "NDWB76N0AHN" : "NDWB76N0AH0";
                    break;
                case 125:
                    // Latest condition For APXv4.0 according to TT Team
                    modelNumber = (Utilities.ISLatestAPX) ? "NDWC76N0AHN" : "NDWC76N0AH0";
                    break;
                case 126:
                    modelNumber = "NEK378N6LFP2";
                    break;
                case 127:
                    modelNumber = "NEK378N6LFP3";
                    break;
                case 128:
                    modelNumber = "TDS59HE23F00";
                    break;
                case 129:
                    modelNumber = "TDS59HE63F00";
                    break;
                case 130:
                    modelNumber = "TDB59HE03F00";
                    break;
                case 131:
                    modelNumber = (Utilities.IsSCF53NDTPModel) ? "TDS5BJE23F00" : "TDS5BJE23FX0";
                    break;
                case 132:
                    modelNumber = (Utilities.IsSCF53NDTPModel) ? "TDS5BJE63F00" : "TDS5BJE63FX0";
                    break;
                case 133:
                    modelNumber = (Utilities.IsSCF53NDTPModel) ? "TDB5BJE03F00" : "TDB5BJE03FX0";
                    break;
                case 134:
                    modelNumber = "NDK3B1P6KE";
                    break;
                case 135:
                    modelNumber = "NEK3B0N6KE";
                    break;
                case 136:
                    modelNumber = "NDV371N6VV00";
                    break;
                case 137:
                    modelNumber = "NDV371P6VV";
                    break;
                case 138:
                    modelNumber = "NEK370N6KE";
                    break;
                case 143:
                    modelNumber = "TDS5BJE27F00";
                    break;
                case 144:
                    modelNumber = "NDE37DN6BF00";
                    break;
                case 145:
                    modelNumber = "NDE37DN0BF00";
                    break;
                case 146:
                    // Latest condition For APXv4.0 according to TT Team
                    modelNumber = (Utilities.ISLatestAPX) ? "NDUF7CN0AHN" : "NDUF7CN0AH0";
                    break;
                case 147:
                    // Latest condition For APXv4.0 according to TT Team
                    modelNumber = (Utilities.ISLatestAPX) ? "NDUG7CN0AHN" : "NDUG7CN0AH0";
                    break;
                case 148:
                    // Latest condition For APXv4.0 according to TT Team
                    modelNumber = (Utilities.ISLatestAPX) ? "NDVE7FN6LHN" : "NDVE7FN6LH0";
                    break;
                case 149:
                    modelNumber = "NDVE7FN6LHJ2";
                    break;
                case 150:
                    modelNumber = "NDVE7FN6LHJ3";
                    break;
                case 151:
                    modelNumber = "TDS56GE27F00";
                    break;
                case 152:
                    modelNumber = "TDS57HE27F00";
                    break;
                case 153:
                    modelNumber = "TDB57HE07F00";
                    break;
                case 154:
                    modelNumber = "TDS58HE27F00";
                    break;
                case 155:
                    modelNumber = "TDS59HE27F00";
                    break;
                case 156:
                    modelNumber = "NDK373N6LF0";
                    break;
                case 157:
                    modelNumber = "NDK577N6LHD2";
                    break;
                case 158:
                    modelNumber = "NDK577N6LHD3";
                    break;
                case 159:
                    modelNumber = "TDS58HE23FS0";
                    break;
                case 160:
                    modelNumber = "TDS58HE63FS0";
                    break;
                case 161:
                    modelNumber = "TDB58HE03FS0";
                    break;
                case 164:
                    modelNumber = "TDD58HN67FJ1";
                    break;
                case 165:
                    modelNumber = "TDD58HN67FJ2";
                    break;
                case 167:
                    modelNumber = "TDD58HN27FJ2";
                    break;
                case 168:
                    modelNumber = "TDD59HN67FJ1";
                    break;
                case 169:
                    modelNumber = "TDD59HN67FJ2";
                    break;
                case 171:
                    modelNumber = "TDD5AJN67FJ1";
                    break;
                case 172:
                    modelNumber = "TDD5AJN67FJ2";
                    break;
                case 174:
                    modelNumber = "TDD5BJN67FJ1";
                    break;
                case 175:
                    modelNumber = "TDD5BJN67FJ2";
                    break;
                case 176:
                    modelNumber = "TDD5BJN67FJ3";
                    break;
                case 177:
                    modelNumber = "TDD5BJN27FJ2";
                    break;
                case 178:
                    modelNumber = "NDK3B8N6LS00";
                    break;
                case 179:
                    modelNumber = "NDK3B8N6LFP2";
                    break;
                case 180:
                    modelNumber = "NDK3B8N6LFP3";
                    break;
                case 181:
                    modelNumber = "NEK3B8N6LS00";
                    break;
                case 182:
                    modelNumber = "NEK3B8N6LFP2";
                    break;
                case 183:
                    modelNumber = "NEK3B8N6LFP3";
                    break;
                case 187:
                    modelNumber = "TDS59HE63FS0";
                    break;
                case 188:
                    modelNumber = "TDS59HE23FS0";
                    break;
                case 189:
                    modelNumber = "TDB59HE03FS0";
                    break;
                case 190:
                    modelNumber = "TEH5L0E07G00";
                    break;
                case 191:
                    modelNumber = "TEH5L0B07G00";
                    break;
                case 192:
                    modelNumber = "TEH5M0E07G00";
                    break;
                case 193:
                    modelNumber = "TEH5M0B07G00";
                    break;
                case 194:
                    modelNumber = "NDVE7FN6LHD2";
                    break;
                case 195:
                    modelNumber = "NDVE7FN6LHD3";
                    break;
                case 196:
                    modelNumber = "TDS5AJE63FS0";
                    break;
                case 197:
                    modelNumber = "TDS5AJE23FS0";
                    break;
                case 198:
                    modelNumber = "TDB5AJE03FS0";
                    break;
                case 199:
                    modelNumber = "NDK378N6LS0";
                    break;
                case 200:
                    modelNumber = "NDK378P6LS0";
                    break;
                case 201:
                    modelNumber = "NDK378L6LS0";
                    break;
                case 202:
                    modelNumber = "NEK378N6LS0";
                    break;
                case 203:
                    modelNumber = "NDK373N6LS0";
                    break;
                case 204:
                    modelNumber = "NDK3B8P6LS00";
                    break;
                case 205:
                    modelNumber = "NDK3B8P6LFP2";
                    break;
                case 206:
                    modelNumber = "NDK3B8P6LFP3";
                    break;
                case 211:
                    modelNumber = "TDS5BJE23FS0";
                    break;
                case 207:
                    modelNumber = "TDS5BJL67F00";
                    break;
                case 212:
                    modelNumber = "TDS5BJE63FS0";
                    break;
                case 213:
                    modelNumber = "TDB5BJE03FS0";
                    break;
                case 214:
                    modelNumber = "NDK338N6LF0";
                    break;
                case 215:
                    modelNumber = "NDK338N6LFP2";
                    break;
                case 216:
                    modelNumber = "NDK338N6LFP3";
                    break;
                case 217:
                    modelNumber = "TEH5L0F07G00";
                    break;
                case 218:
                    modelNumber = "NEVE70N6LH0";
                    break;
                case 219:
                    modelNumber = "NEVE70N6LHJ2";
                    break;
                case 220:
                    modelNumber = "NEVE70N6LHJ3";
                    break;
                case 221:
                    modelNumber = "NEVE70N6LHD2";
                    break;
                case 222:
                    modelNumber = "NEVE70N6LHD3";
                    break;
                // Listed explicitly, so 255 yields "BLANKMODEL" whatever the value of
                // Members.MaxModelMappingId.
                case 255:
                    modelNumber = "BLANKMODEL";
                    break;
            }

            // Only a still-empty name is replaced, so a listed id never becomes "BLANKMODEL"
            // through this check. Example: if the maximum were 222, id 230 would yield
            // "BLANKMODEL" while an unlisted id such as 91 would stay empty.
            if (modelNumber == string.Empty && mappingID > Members.MaxModelMappingId)
            {
                modelNumber = "BLANKMODEL";
            }

            return modelNumber;
        }

        /// <summary>
        /// Pings model to figure out currently connected port and its model
        /// </summary>
        /// <returns></returns>
        /// 
        public static string GetModelNumber()
        {
            //Storing the Model No
            string modelNumber = string.Empty;
            // CAN path: the driver object is chosen by Members.CANChannel. A model is returned
            // only when the driver is initialised, ReadUnitInfo returns a model record and its
            // mapping id translates to a name. Each of these failures returns an empty string and
            // raises OnDisConnected.
            if (Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.CAN)
            {
                CANDriver driver = CANDriver.GetInstance(Renritia.CANManager.Utility.GetSelectedDevice(Members.CANChannel));
                if (_oSbLogMessage != null)
                    _oSbLogMessage.Append(String.Format("\r\nGetModelNumber - IsCANInitialized - {0}", driver.IsCANInitialized));


                if (driver.IsCANInitialized)
                {
                    UnitInfo info = driver.ReadUnitInfo();

                    if (info.UnitModel != null)
                    {
                        if (_oSbLogMessage != null)
                            _oSbLogMessage.Append(String.Format("\r\nGetModelNumber - Begin {0}",
                                                info.UnitModel.Messages));

                        // A valid CAN reply switches messaging to ZENITH, so the next
                        // ActiveController read takes the branch that does not recheck the model.
                        MessageAdapter.m_enum_MessageType = enum_MessageType.ZENITH;
                        // OnConnected fires before the mapping id is translated, so an unknown id
                        // produces OnConnected followed by OnDisConnected in the same call.
                        OnConnected();

                        if (_oSbLogMessage != null)
                            _oSbLogMessage.Append(String.Format("\r\nGetModelNumber - UnitModel.MappingId {0}",
                                                info.UnitModel.MappingId));
                        //Fetch model type
                        modelNumber = GetModelNumberByMappingID(info.UnitModel.MappingId);

                        if (string.IsNullOrEmpty(modelNumber))
                        {
                            // Clearing IsCANInitialized makes the next poll of this driver object
                            // skip ReadUnitInfo and return empty at once, until the driver is
                            // initialised again elsewhere.
                            driver.IsCANInitialized = false;
                            OnDisConnected();
                        }
                    }
                    else
                    {
                        // A unit record without a model is treated like an unknown id: the driver
                        // is marked uninitialised and listeners are told the link is down.
                        driver.IsCANInitialized = false;
                        OnDisConnected();
                    }
                }
                else
                {
                    OnDisConnected();
                }

                if (_oSbLogMessage != null)
                    _oSbLogMessage.Append(String.Format("\r\nGetModelNumber - End"));

                return modelNumber;
            }
            else
            {
                // Serial path: the CMessage created here is replaced through the out parameter.
                // PollMessage reports success through its return value, which decides the event,
                // while the model text comes from the returned message.
                CMessage pingData = new CMessage();
                if (MessageAdapter.PollMessage(out pingData))
                {
                    OnConnected();
                }
                else
                {
                    OnDisConnected();
                }

                // The model is taken even when the poll returned false, as long as the message
                // carries one. The text is returned untrimmed; Initialize and AutoDetectPorts trim
                // it, while the ActiveController getter compares it as is.
                if (pingData != null && pingData.modelNumber != null)
                {
                    modelNumber = pingData.modelNumber;
                }
            }
            return modelNumber;
        }

        /// <summary>
        /// Returns the region only for CAN connections; other connection types and an uninitialised
        /// driver give an empty string. The driver's Region property is used first, and
        /// ReadUnitInfo is asked only when that is empty.
        /// </summary>
        public static string GetRegionInformation()
        {
            String regionInfo = string.Empty;

            if (Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.CAN)
            {
                CANDriver driver = CANDriver.GetInstance(Renritia.CANManager.Utility.GetSelectedDevice(Members.CANChannel));

                if (_oSbLogMessage != null)
                    _oSbLogMessage.Append(String.Format("\r\nGetRegionInformation - IsCANInitialized - {0}", driver.IsCANInitialized));

                if (driver.IsCANInitialized)
                {
                    // A non-empty Region held by the driver is returned immediately; only an empty
                    // one leads to a fresh unit read.
                    regionInfo = driver.Region;

                    // If null read unit message
                    if (string.IsNullOrEmpty(regionInfo))
                    {
                        UnitInfo info = driver.ReadUnitInfo();

                        if (info != null)
                        {
                            regionInfo = info.Region;
                        }
                    }
                    else
                    {
                        return regionInfo;
                    }
                }
            }

            return regionInfo;
        }

        //Instantiates object and returns object via reflection

        private static Strategy Instantiate(ProviderSettings settings, Type type)
        {
            // Resolves settings.Type inside the assembly that defines the given type, so the
            // provider class must live in the same assembly as Strategy. GetType is called with
            // throwOnError and ignoreCase set, so an unknown name throws TypeLoadException and
            // letter case does not matter. Activator.CreateInstance needs a public parameterless
            // constructor, and a type that is not a Strategy yields null through the as cast.
            AuditHandler.Trace("Enter:Instantiate");
            Strategy obj = null;

            System.Reflection.Assembly typeAssembly = System.Reflection.Assembly.GetAssembly(type);

            // An absent or blank type attribute gives a null Strategy instead of an exception, and
            // Initialize passes that null on to the Controller as it is.
            string provTypeName = settings.Type == null ? null : settings.Type.Trim();

            AuditHandler.Trace("ProvidertypeName:" + provTypeName);

            //Instantiate the object
            if (!string.IsNullOrEmpty(provTypeName))
            {
                obj = Activator.CreateInstance(typeAssembly.GetType(provTypeName, true, true)) as Strategy;
            }

            AuditHandler.Trace("Strategy:" + obj);
            AuditHandler.Trace("Exit:Instantiate");
            return obj;
        }

        /// <summary>
        /// Looks through WMI for a Plug and Play device whose upper-cased name starts with the
        /// prefix for the driver key, passing over two named Kvaser entries. The first matching
        /// device that has a Status decides the result: "OK", "Degraded" or "Pred Fail" count as
        /// connected, and any other status as absent. Only "KVASER" and "PCAN_USB" are mapped to a
        /// prefix, and AutoDetectPorts passes no other key.
        /// </summary>
        private static bool IsCANDeviceConnected(string canDevice)
        {
            bool bIsFound = false;
            string strCmpText = "";

            try
            {
                switch (canDevice)
                {
                    case "KVASER":
                        strCmpText = "KVASER";
                        break;
                    case "PCAN_USB":
                        strCmpText = "PCAN-USB";
                        break;
                }

                // Runs once for each driver key whose DLL check passed, because the && in
                // AutoDetectPorts skips this search when the DLL is missing.
                ManagementObjectSearcher mgtSearcher = new ManagementObjectSearcher("Select Name, Status from Win32_PnPEntity");

                if (mgtSearcher != null)
                {
                    foreach (ManagementObject currentObject in mgtSearcher.Get())
                    {
                        if (currentObject != null)
                        {
                            object name = currentObject.GetPropertyValue("Name");
                            if (name != null)
                            {
                                // Upper-casing lets names such as "Kvaser ..." or "pcan-usb ..."
                                // match the upper-case prefixes and exclusions.
                                string strName = name.ToString().ToUpper();
                                if (strName.StartsWith(strCmpText) && strName != "KVASER NETWORK ENUMERATOR" && strName != "KVASER VIRTUAL CAN DRIVER" )
                                {
                                    object status = currentObject.GetPropertyValue("Status");
                                    if (status != null)
                                    {
                                        bIsFound = status.ToString() == "OK" || status.ToString() == "Degraded"
                                                   || status.ToString() == "Pred Fail";
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return bIsFound;
        }

        /// <summary>
        /// Crawls the list of available serial ports and auto detects one that's connected to an archer controller
        /// When controller is found, it sets the property class to hold values internally for the controller object
        /// To create
        /// </summary>
        private static void AutoDetectPorts()
        {
            try
            {
                // Serial probing runs under ADVANCED messaging, and a CAN answer switches it to
                // ZENITH inside GetModelNumber. The status change enables cancelling, and the
                // status call after the catch block restores the connect state.
                MessageAdapter.m_enum_MessageType = enum_MessageType.ADVANCED;
                Members.ChangeStatus(Status.CANCEL_ENABLED);

                // Keep the port name of the previously connected port
                string currentPortID = Members.PortID;
                // The settings in force before the scan are kept so they can be restored if no
                // device answers.
                string currentCANDriver = Members.CANChannel;
                ConnectionType conType = Members.ConnectionType;

                // Ports come from SerialPort.GetPortNames. A CAN driver is listed only when both
                // its DLL is found and a matching device is present, with PCAN_USB tried before
                // KVASER.
                serialPorts = GetAvailableSerialPorts();
                ArrayList canDriver = new ArrayList();

                // Check for CAN devices and return the driver DLL
                if (Members.IsCANDriverDllFound("PCAN_USB") && IsCANDeviceConnected("PCAN_USB"))
                {
                    canDriver.Add("PCAN_USB");
                }

                if (Members.IsCANDriverDllFound("KVASER") && IsCANDeviceConnected("KVASER"))
                {
                    canDriver.Add("KVASER");
                }

                if (_oSbLogMessage != null)
                    _oSbLogMessage.Append(String.Format("\r\nAutoDetectPorts - Begin"));

                // Connect through Serial Port
                foreach (string portName in serialPorts)
                {
                    if (_oSbLogMessage != null)
                        _oSbLogMessage.Append(String.Format("\r\nAutoDetectPorts - portName {0}", portName));

                    // Each probe rewrites the shared connection settings in Members, because
                    // GetModelNumber reads the port and connection type from there instead of
                    // taking parameters.
                    Members.PortID = portName;
                    Members.ConnectionType = ConnectionType.COMPORT;
                    Members.ChangeStatus("Connecting to: " + portName);

                    // Get the currently connected model encoded data from the serial port
                    currentModelNumber = GetModelNumber().Trim();

                    if (_oSbLogMessage != null)
                        _oSbLogMessage.Append(String.Format("\r\nAutoDetectPorts - portName {0} currentModelNumber {1}", portName, currentModelNumber));

                    //If the port was successfully connected to an archer controller
                    if (!string.IsNullOrEmpty(currentModelNumber))
                    {
                        // The first port that answers is saved as the PC setup with connection
                        // type "0" for serial, and the scan stops.
                        ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.COMPORT.ToString(), portName);
                        ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.CONNECTIONTYPE.ToString(), "0");

                        if (_oSbLogMessage != null)
                            _oSbLogMessage.Append(String.Format("\r\nAutoDetectPorts - UpdatePCSetupData portName- {0}", portName));

                        break;
                    }
                }

                // Connect through CAN

                if (string.IsNullOrEmpty(currentModelNumber))
                {
                    // CAN drivers are tried only when no serial port answered. A success saves the
                    // driver name with connection type "1".
                    foreach (string driver in canDriver)
                    {
                        if (_oSbLogMessage != null)
                            _oSbLogMessage.Append(String.Format("\r\nAutoDetectPorts - CANChannel {0}", driver));

                        // Members.CANChannel selects the driver object that GetModelNumber opens
                        // for this probe.
                        Members.CANChannel = driver;
                        Members.ConnectionType = ConnectionType.CAN;
                        Members.ChangeStatus("Connecting to: " + driver);

                        currentModelNumber = GetModelNumber().Trim();

                        if (_oSbLogMessage != null)
                            _oSbLogMessage.Append(String.Format("\r\nAutoDetectPorts - CANChannel {0} currentModelNumber {1}", driver, currentModelNumber));

                        if (!string.IsNullOrEmpty(currentModelNumber))
                        {
                            ApplicationSettingsManager.UpdatePCSetupData(
                                ApplicationSettings.CONNECTIONDRIVERNAME.ToString(), driver);

                            ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.CONNECTIONTYPE.ToString(), "1");

                            if (_oSbLogMessage != null)
                                _oSbLogMessage.Append(String.Format("\r\nAutoDetectPorts - UpdatePCSetupData canportName- {0}", driver));

                            break;
                        }
                    }
                }

                // With nothing found, the settings from before the scan are restored in Members
                // and saved again, so a failed scan leaves the configured connection as it was. A
                // previous type other than COMPORT or CAN is neither restored nor saved.
                if (string.IsNullOrEmpty(currentModelNumber))
                {
                    //Revert back to the currently connected port

                    _isAutoModelNumber = false;

                    if (conType == ConnectionType.COMPORT)
                    {
                        Members.ChangeStatus("Connection unsuccessful. Setting Serial: " + currentPortID);

                        Members.PortID = currentPortID;
                        Members.ConnectionType = conType;

                        //needs change if we want to save to the config file
                        ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.COMPORT.ToString(), currentPortID);

                        ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.CONNECTIONTYPE.ToString(), "0");
                    }

                    else if (conType == ConnectionType.CAN)
                    {
                        Members.ChangeStatus("Connection unsuccessful. Setting CAN: " + currentCANDriver);

                        Members.CANChannel = currentCANDriver;
                        Members.ConnectionType = conType;

                        ApplicationSettingsManager.UpdatePCSetupData(
                           ApplicationSettings.CONNECTIONDRIVERNAME.ToString(), currentCANDriver);

                        ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.CONNECTIONTYPE.ToString(), "1");

                    }
                }
                else
                {
                    // Tells Initialize that the model came from a scan and not from the configured
                    // connection.
                    _isAutoModelNumber = true;
                }

                if (_oSbLogMessage != null)
                    _oSbLogMessage.Append(String.Format("\r\nAutoDetectPorts - ConnectionType {0} - AutoModelNumber {1}", Members.ConnectionType.ToString(), _isAutoModelNumber));
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed, so Initialize continues with whatever
                // currentModelNumber holds. The restore step above is skipped, which leaves
                // Members on the last probed port or channel.
                if (_oSbLogMessage != null)
                    _oSbLogMessage.Append(String.Format("\r\nAutoDetectPorts - Error \n{0}", e.ToString()));

                AuditHandler.LogError(e.ToString());
            }

            if (_oSbLogMessage != null)
                _oSbLogMessage.Append(String.Format("\r\nAutoDetectPorts - Exit"));

            // Runs after a normal finish and after a caught exception, so the connect control is
            // re-enabled whenever this method returns.
            Members.ChangeStatus(Status.CONNECT);//Enable the connect button
        }

        /// <summary>
        /// Crawls the system to check for available serial port list
        /// </summary>
        /// <returns></returns>

        public static string[] GetAvailableSerialPorts()
        {
            // Names as reported by the operating system, in no guaranteed order. AutoDetectPorts
            // probes them in this order and stops at the first that answers.
            return SerialPort.GetPortNames();
        }

    }
}
