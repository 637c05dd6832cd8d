/*
 * Detects a panel on a Prolific USB-to-serial adapter and reads its unit model number. PollMessage
 * makes sure CommAdapter has an active connection, initializing "USBConnection" when the adapter
 * is found. PollUSBDevice then has USBCommunicationActive request only the model-number element of
 * a CTL section through the USBDriver, map the reply back and copy the value into the CMessage. A
 * failed poll disconnects and clears the active connection so the next poll starts over.
 */
using System;
using System.IO.Ports;
using System.Timers;
using System.Windows.Forms;
using System.Media;
using System.Collections;
using System.IO;

using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.Communication;
using Renritia.Driver;

using PriveDor;
using Utilities = Renritia.Common.Utilities;

namespace Renritia.DataLink
{
    public class PriveDorType : BaseMessageType
    {
        #region Variable Declaration
       
        /// <summary>
        /// Set by CheckUSBSerialAdapterConnection to the matched port name, such as "COM3", when it
        /// equals Members.PortID.
        /// </summary>
        string COMPortNumber = string.Empty;

        #endregion Variable Declaration

        #region BaseMessageType Members

        /// <summary>
        /// Returns the given message unchanged.
        /// </summary>
        /// <param name="ipCMessage">The incoming message</param>
        /// <returns></returns>
        public override CMessage ReadMessage(CMessage ipCMessage)
        {
            return ipCMessage;
        }

        public override CMessage WriteMessage(CMessage ipCMessage)
        {
            // Mirrors ReadMessage: nothing is sent and the same instance is returned.
            return ipCMessage;
        }

        /// <summary>
        /// Returns true only when the model number was read. An existing active connection is
        /// reused without an adapter check here, though PollUSBDevice checks again.
        /// </summary>
        public override bool PollMessage(out CMessage cMessage)
        {
            cMessage = null;
            //Check if the active connection is null, than check whether
            // USB connection exists or not. 
            // if USB exists, than only try polling 
            if (CommAdapter.ActiveConnection == null)
            {
                // With no adapter found, initialization is skipped; PollUSBDevice's own check then
                // fails and control reaches the cleanup below.
                if (CheckUSBSerialAdapterConnection())
                {
                    // new USB cable initiated
                    if (!CommAdapter.Initialize("USBConnection"))
                    {
                        // A failed Initialize ends this poll before anything is sent.
                        return false;
                    }
                }
            }

            // Try to Poll the message.
            // This succeeds if USB is connected and the model number 
            // can be read from the Panel.
            if (PollUSBDevice(out cMessage))
            {
                return true;
            }

            //Disconnect the connection if already established 
            //This will make the the adapterDisconnect Directly from the 
            // CommAdpater on the next poll
            if (CommAdapter.ActiveConnection != null)
            {
                // Disconnecting and nulling the connection makes the next PollMessage go through
                // the adapter check and Initialize again.
                CommAdapter.ActiveConnection.Disconnect();
                CommAdapter.ActiveConnection = null;
            }
            return false;
        }

        /// <summary>
        /// Always replaces cMessage with a new CMessage, so callers get a non-null object even when
        /// false is returned.
        /// </summary>
        private bool PollUSBDevice(out CMessage cMessage)
        {
            bool isUSBInitialized = false;
            cMessage = new CMessage();

            //Check if the PC has the USB to Serial adapter.
            //if the message initialized gets set to false, then the polling will stop
            if (CheckUSBSerialAdapterConnection())
            {
                // The bound of 1 makes this a single attempt; the resend logic lives inside
                // USBCommunicationActive.
                for (int retryCnt = 0; retryCnt < 1; retryCnt++)
                {
                    //Send the message to the USB controller

                    isUSBInitialized = USBCommunicationActive(ref cMessage);

                    if (isUSBInitialized)
                    {
                        break;
                    }
                }
            }

            return isUSBInitialized;
        }

        /// <summary>
        /// Returns false on any lookup, send, receive or mapping failure, and true once mapping
        /// finishes, even if the model value came back null.
        /// </summary>
        private bool USBCommunicationActive(ref CMessage cMessage)
        {
            byte[] response = null;
            byte[] requestData = null;
            int retryCount = 0;
            SectionElement modelElement = null;
            bool mappingComplete = false;

            //Initialize the Section reader
            ISection modelSection = SectionReader.GetSection(Enumerations.SectionName.CTL, "NDL233N0AFA", false);

            //Set Section elements
            USBDriver usbDriver = USBDriverContainer.GetUSBDriver();

            //reference for the SectionMsgMapper class to convert from section to messages
            SectionMsgMapper sectionMsgMapper = new SectionMsgMapper();
            MsgSectionMapper msgSectionMapper = new MsgSectionMapper();

            //getting the model number element of the section
            foreach (SectionElement element in modelSection.GetSectionElements())
            {
                // Case-insensitive name match; only the first matching element is used.
                if (element.Name.ToLower() == "unitmodelno")
                {
                    modelElement = element.Clone();
                    break;
                }
            }

            // Without the element or its UniqueParameterID nothing is sent and the poll fails.
            if (modelElement == null || modelElement.UniqueParameterID == null)
            {
                return false;
            }

            ArrayList requestElements = new ArrayList();
            requestElements.Add(modelElement);
            // The section now carries only the model element, so the request asks for that one
            // value, which index 0 reads back below.
            modelSection.SetSectionElements(requestElements);

            //convert the Section to Message
            requestData = sectionMsgMapper.ConvertSectiontoMsg(modelSection, Members.ZenithCommand.MESSAGE);

            //if the usb data is yet been established then it returns false
            if (!usbDriver.Send(requestData))
            {
                return false;
            }

            //receive the data.
            response = usbDriver.ReceiveData();

            if (response == null)
            {
                return false;       //USB is not plugged in
            }

            retryCount = 1;

            // If any follow-up ReceiveData returns null, the loop ends with mappingComplete still
            // false and the method returns false.
            while (response != null && !mappingComplete)
            {
                //convert the Message to Section
                int result = msgSectionMapper.ConvertMsgToSection(response, ref modelSection);

                switch (result)
                {
                    // Result 0 means the reply mapped and ends the loop.
                    case 0:
                        mappingComplete = true;
                        break;
                    // 9 and 112 read another reply for the same request without resending it.
                    case 9:
                    case 112:
                        response = usbDriver.ReceiveData();
                        break;
                    // Both codes are logged as a CRC error and the request is resent once:
                    // retryCount starts at 1, the first error raises it to 2 and resends, and a
                    // second error returns false.
                    case 105:
                    case 10:
                        StreamWriter crcLogWriter = new StreamWriter(Utilities.glCommonFolderLocationString + Path.DirectorySeparatorChar + "MsgLog.txt", true);
                        crcLogWriter.Write("Invalid CRC Received");
                        crcLogWriter.WriteLine();
                        crcLogWriter.Close();

                        if (retryCount >= 2)
                        {
                            return false;
                        }
                        retryCount++;

                        usbDriver.Send(requestData);
                        response = usbDriver.ReceiveData();
                        break;
                    // Any other result is logged with its number and ends the poll with no retry.
                    default:
                        StreamWriter resultLogWriter = new StreamWriter(Utilities.glCommonFolderLocationString + Path.DirectorySeparatorChar + "MsgLog.txt", true);
                        resultLogWriter.Write("Invalid Result = " + result.ToString());
                        resultLogWriter.WriteLine();
                        resultLogWriter.Close();
                        return false;
                }
            }

            if (!mappingComplete)
            {
                return false;
            }

            ISectionElement[] sectionElement = modelSection.GetSectionElements();

            //Check if the sectionElement value
            if (sectionElement[0].Value != null)  //Model Number
            {
                cMessage.modelNumber = sectionElement[0].Value as string;

                // An all-space model number is replaced with the marker "BLANKMODEL" so callers
                // see a non-blank name.
                if (cMessage.modelNumber == "            ")
                {
                    cMessage.modelNumber = "BLANKMODEL";
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true when a "Prolific USB-to-Serial Comm Port" entry on Members.PortID has an
        /// Enum registry key whose first UpperFilters entry does not contain "vspDevUpr"; WMI,
        /// registry or string errors are swallowed and the current result is returned.
        /// </summary>
        private bool CheckUSBSerialAdapterConnection()
        {
            bool hasAdapter = false;

            try
            {
                System.Management.ManagementObjectSearcher mos2 = new System.Management.ManagementObjectSearcher("root\\CIMV2", "Select * From Win32_PnPEntity");

                foreach (System.Management.ManagementObject item in mos2.Get())
                {
                    if ((item != null) && (item["Name"] != null) && (item["Name"].ToString().Contains(@"Prolific USB-to-Serial Comm Port")))
                    {
                        string tempText = item["Name"].ToString();

                        // Cuts the port out of the name, e.g. "Prolific USB-to-Serial Comm Port
                        // (COM12)" gives "COM12"; the mixed-case "Comm" does not match "COM".
                        if ((tempText.Contains(")")) && (tempText.IndexOf("COM") < tempText.IndexOf(")")))
                        {
                            tempText = tempText.Substring(tempText.IndexOf("COM"), (tempText.IndexOf(")") - tempText.IndexOf("COM")));
                        }
                        else
                        {
                            // Takes four characters starting at "COM", e.g. "COM7"; if no "COM" is
                            // present, Substring throws and the catch below ends the search.
                            tempText = tempText.Substring(tempText.IndexOf("COM"), (@"COM1".Length));
                        }

                        if (tempText == Members.PortID)
                        {
                            string tempDeviceID = item["DeviceID"].ToString();

                            // Replacing the last path part with the PnP DeviceID gives
                            // SYSTEM\ControlSet001\Enum\<DeviceID> under HKEY_LOCAL_MACHINE.
                            string keyName = @"SYSTEM\ControlSet001\Enum\UpperFilters";
                            string existing = "UpperFilters";
                            string newVal = tempDeviceID;
                            //Replace found value with new value
                            string newKeyName = keyName.Replace(existing, newVal);

                            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(newKeyName);
                            COMPortNumber = tempText;
                            // Only an opened key ends the search; if the key is missing, scanning
                            // continues and a later non-matching entry resets the result to false.
                            if (key != null)
                            {
                                string[] upperFilters = key.GetValue("UpperFilters") as string[];
                                // A missing or empty UpperFilters value also counts as the adapter
                                // being present.
                                hasAdapter = (upperFilters != null && upperFilters.Length > 0 && upperFilters[0].Contains("vspDevUpr")) ? false : true;
                                break;
                            }
                        }
                        else
                        {
                            hasAdapter = false;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return hasAdapter;
        }

        #endregion BaseMessageType Members
    }
}
