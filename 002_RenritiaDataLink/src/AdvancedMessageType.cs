/*
 * Builds fixed-layout CCN request messages and sends them through the shared CCN driver, retrying
 * until the driver reports success or a pending response. ReadMessage and WriteMessage both start
 * the data buffer with a zero byte, the table number and the block number. WriteMessage also sets
 * a data length that depends on the table/block pair. PollMessage first makes sure a serial
 * connection exists at 9600 baud, then sends a fixed table 5 block 4 request and reads the model
 * number out of the reply. A failed poll tears down the static active connection, so the next poll
 * starts by initializing it again.
 */
using System;
using System.Management;
using Renritia.Common;

namespace Renritia.DataLink
{
    /// <summary>
    /// All reads, writes and polls go through the CCN driver from DriverContainer and the static
    /// CommAdapter connection, and the class holds no state of its own.
    /// </summary>
    public class AdvancedMessageType : BaseMessageType
    {
        public override CMessage ReadMessage(CMessage ipCMessage)
        {
            COMCOSVRLib.CWCCNAccess cwAccess = Renritia.Driver.DriverContainer.GetCCNDriverContainer().GetCCNDriver();
            COMCOSVRLib.LIIMSG cLIIM = new COMCOSVRLib.LIIMSG();
            cLIIM.m_msgData = new byte[256];
            COMCOSVRLib.LIIMSG returnMessage = new COMCOSVRLib.LIIMSG();
            returnMessage.m_msgData = new byte[256];

            // Table and block travel as single bytes in the request, so a value outside 0 to 255
            // makes Convert.ToByte throw OverflowException before anything is sent.
            int table = ipCMessage.table;
            int block = ipCMessage.block;
            // For the six pairs listed here no request is sent. The message comes back with
            // RecivedMessage set to a fresh reply holding a zeroed 256-byte buffer. These are
            // pairs for which WriteMessage sets a fixed data length; table 6 block 3 is not among
            // them and is read from the device.
            if (!(table == 13 && block == 11 ||
                table == 13 && block == 5 ||
                table == 13 && block == 8 ||
                table == 13 && block == 4 ||
                table == 9 && block == 1 ||
                table == 13 && block == 6))
            {
                cLIIM.m_destAddr = Convert.ToByte('P');
                cLIIM.m_destBus = 0x00;
                cLIIM.m_ext = 0x00;
                // The length of 3 covers exactly the three bytes written below: a zero, the table
                // and the block.
                cLIIM.m_dataLen = 3;
                cLIIM.m_POCId = 0x00;
                cLIIM.m_srcAddr = 0x00;
                cLIIM.m_srcBus = 0x00;
                // Table 6 block 3 gets the same command byte that WriteMessage uses, and every
                // other pair read from the device gets 0x0b.
                if (table == 6 && block == 3)
                {
                    cLIIM.m_cmd = Convert.ToByte('\x0c');
                }
                else
                {
                    cLIIM.m_cmd = Convert.ToByte('\x0b');
                }
                cLIIM.m_msgData[0] = Convert.ToByte(0x00);
                cLIIM.m_msgData[1] = Convert.ToByte(table);
                cLIIM.m_msgData[2] = Convert.ToByte(block);
                AuditHandler.Trace("Sending CCN Message");

                int iStatusCode = 0;
                // Sends up to 15 times, stopping at the first success or response-pending status.
                // For example, if the first two sends fail and the third succeeds, the loop exits
                // after three sends with the third status kept. If all 15 fail, the last failing
                // status is reported.
                for (int i = 0; i < 15
                    && iStatusCode != (int)Renritia.Common.Enumerations.CCNAccessStatusCodes.CCNACCESS_SUCCESS_RESPPENDING
                    && iStatusCode != (int)Renritia.Common.Enumerations.CCNAccessStatusCodes.CCNACCESS_SUCCESS
                    ; i++)
                {
                    iStatusCode = cwAccess.SendCCNMessage(1, ref cLIIM, ref returnMessage);
                }
                AuditHandler.Trace("Send CCN Message Status:" + iStatusCode);
                // Response pending is accepted the same as success, and in both cases the reply
                // passed by ref to the driver is attached. Any other final status raises
                // CommunicationErrorException carrying that code.
                if (iStatusCode == (int)Renritia.Common.Enumerations.CCNAccessStatusCodes.CCNACCESS_SUCCESS_RESPPENDING
                    || iStatusCode == (int)Renritia.Common.Enumerations.CCNAccessStatusCodes.CCNACCESS_SUCCESS)
                {
                    ipCMessage.RecivedMessage = returnMessage;
                }
                else
                {
                    throw new Common.CommunicationErrorException("Error sending data to device. Returned Error code:" + iStatusCode);
                }
            }
            else
            {
                ipCMessage.RecivedMessage = returnMessage;
            }
            return ipCMessage;
        }

        public override CMessage WriteMessage(CMessage ipCMessage)
        {
            // With no active connection nothing is sent and the message is returned untouched, so
            // the caller gets no error in that case.
            if (Communication.CommAdapter.ActiveConnection != null)
            {
                // The caller supplies the outgoing message with its data buffer already allocated,
                // holding at least three bytes. Its first three bytes are overwritten here with
                // zero, table and block.
                COMCOSVRLib.LIIMSG cLIIM = ipCMessage.SendMessage;
                int table = ipCMessage.table;
                int block = ipCMessage.block;
                cLIIM.m_destAddr = Convert.ToByte('P');
                cLIIM.m_destBus = 00;
                cLIIM.m_ext = 0x00;
                cLIIM.m_POCId = 0x00;
                cLIIM.m_srcAddr = 0x00;
                cLIIM.m_srcBus = 0x00;
                cLIIM.m_cmd = Convert.ToByte('\x0c');
                cLIIM.m_msgData[0] = Convert.ToByte(0x00);
                cLIIM.m_msgData[1] = Convert.ToByte(table);
                cLIIM.m_msgData[2] = Convert.ToByte(block);
                // Data length depends on the table/block pair: for example, table 13 block 11 sets
                // 82 and table 6 block 3 sets 4. For any pair not listed, the length the caller
                // set is left as it is.
                if (table == 13 && block == 11)
                {
                    cLIIM.m_dataLen = 82;
                }
                if (table == 13 && block == 5)
                {
                    cLIIM.m_dataLen = 20;
                }
                if (table == 13 && block == 8)
                {
                    cLIIM.m_dataLen = 20;
                }
                if (table == 13 && block == 4)
                {
                    cLIIM.m_dataLen = 11;
                }
                if (table == 9 && block == 1)
                {
                    cLIIM.m_dataLen = 10;
                }
                if (table == 13 && block == 6)
                {
                    cLIIM.m_dataLen = 11;
                }
                if (table == 6 && block == 3)
                {
                    cLIIM.m_dataLen = 4;
                }
                COMCOSVRLib.CWCCNAccess cwAccess = Renritia.Driver.DriverContainer.GetCCNDriverContainer().GetCCNDriver();
                COMCOSVRLib.LIIMSG returnMessage = new COMCOSVRLib.LIIMSG();
                returnMessage.m_msgData = new byte[256];

                AuditHandler.Trace("Sending CCN Message");
                int iStatusCode = 0;
                // Same retry rule as ReadMessage: at most 15 sends, ending early on success or
                // response pending.
                for (int i = 0; i < 15
                    && iStatusCode != (int)Renritia.Common.Enumerations.CCNAccessStatusCodes.CCNACCESS_SUCCESS_RESPPENDING
                    && iStatusCode != (int)Renritia.Common.Enumerations.CCNAccessStatusCodes.CCNACCESS_SUCCESS
                    ; i++)
                {
                    iStatusCode = (int)cwAccess.SendCCNMessage(1, ref cLIIM, ref returnMessage);
                }
                AuditHandler.Trace("Send CCN Message:" + iStatusCode);
                // On success the reply is not attached to the message, and only a failure is
                // reported, by exception.
                if (iStatusCode != (int)Renritia.Common.Enumerations.CCNAccessStatusCodes.CCNACCESS_SUCCESS_RESPPENDING
                    && iStatusCode != (int)Renritia.Common.Enumerations.CCNAccessStatusCodes.CCNACCESS_SUCCESS)
                {
                    throw new Common.CommunicationErrorException("Error sending data to device. Returned Error code:" + iStatusCode);
                }
            }
            return ipCMessage;
        }

        public override bool PollMessage(out CMessage cMessage)
        {
            // A missing connection is created as a serial connection. If that fails, the caller
            // gets false and a null message.
            if (Communication.CommAdapter.ActiveConnection == null)
            {
                if (!Communication.CommAdapter.Initialize("SerialConnection"))
                {
                    cMessage = null;
                    return false;
                }
            }
            // The baud rate is forced to 9600 on the live connection and recorded in the static
            // setting, so later polls skip this step while it stays at 9600.
            if (Communication.SerialConnection.BaudRate != Common.Enumerations.BaudRateEnum.COMM_9600)
            {
                Communication.CommAdapter.ActiveConnection.ChangeBaudRate(Common.Enumerations.BaudRateEnum.COMM_9600);
                Communication.SerialConnection.BaudRate = Common.Enumerations.BaudRateEnum.COMM_9600;
            }

            // On a failed poll the connection is disconnected and cleared, so the next PollMessage
            // call goes through initialization again. In that case cMessage holds the empty
            // message from PollRS232Device rather than null.
            if (PollRS232Device(out cMessage))
            {
                return true;
            }
            else
            {
                Communication.CommAdapter.ActiveConnection.Disconnect();
                Communication.CommAdapter.ActiveConnection = null;

                return false;
            }
        }

        /// <summary>
        /// This will check whether the an ATEN USB Serial adapter is plumbed in to the USB port.
        /// </summary>
        /// <returns>true if adapter is present, or false if not present.</returns>
        private bool CheckUSBSerialAdapterConnection()
        { 
            bool bUsbSerialAdapterPresent = false;

            try
            {
                // Queries WMI for all Plug and Play devices and stops at the first whose name
                // contains the adapter text.
                ManagementObjectSearcher mos = new ManagementObjectSearcher("Select * From Win32_PnPEntity");

                foreach (ManagementObject mo in mos.Get())
                {
                    if (mo["Name"].ToString().Contains("ATEN USB to Serial Bridge"))
                    {
                        string sAtenUSB_ComPort = mo["Name"].ToString();
                        // The four characters starting at the first "COM" are taken as the port
                        // name, for example "COM3". If the name has no "COM", Substring throws and
                        // the catch swallows it. The method then returns false, because the flag
                        // is set only after this line.
                        sAtenUSB_ComPort = sAtenUSB_ComPort.Substring(sAtenUSB_ComPort.IndexOf("COM"), 4);

                        bUsbSerialAdapterPresent = true;
                        break;
                    }
                }
                return bUsbSerialAdapterPresent;
            }
            catch (Exception)
            { }
            return bUsbSerialAdapterPresent;
        }

        private bool PollUSBDevice(out CMessage cMessage)
        {
            cMessage = new CMessage();
            return false;
        }

        /// <summary>
        /// Asks the device for table 5 block 4 with up to five sends and, on success or response
        /// pending, takes the model number from the reply. With no active connection it returns
        /// false without sending.
        /// </summary>
        private bool PollRS232Device(out CMessage cMessage)
        {
            cMessage = new CMessage();
            AuditHandler.Trace("Enter: GetModelNumber");
            bool bPollSuccess = false;
            string csReturn = string.Empty;
            if (Communication.CommAdapter.ActiveConnection != null)
            {
                AuditHandler.Trace("Inside Model Number logic");
                COMCOSVRLib.CWCCNAccess cwAccess = Renritia.Driver.DriverContainer.GetCCNDriverContainer().GetCCNDriver();
                COMCOSVRLib.LIIMSG cLIIM = new COMCOSVRLib.LIIMSG();
                cLIIM.m_msgData = new byte[256];
                COMCOSVRLib.LIIMSG returnMessage = new COMCOSVRLib.LIIMSG();
                returnMessage.m_msgData = new byte[256];
                cLIIM.m_destAddr = Convert.ToByte('P');
                cLIIM.m_destBus = 0x00;
                cLIIM.m_ext = 0x00;

                cLIIM.m_dataLen = 3;
                cLIIM.m_POCId = 0x00;
                cLIIM.m_srcAddr = 0x00;
                cLIIM.m_srcBus = 0x00;
                cLIIM.m_cmd = Convert.ToByte('\x0b');
                cLIIM.m_msgData[0] = Convert.ToByte(0x00);
                cLIIM.m_msgData[1] = Convert.ToByte(5);
                cLIIM.m_msgData[2] = Convert.ToByte(4);

                AuditHandler.Trace("Sending CCNMessage:");
                int iStatusCode = 0;
                for (int i = 0; i < 5
                    && iStatusCode != (int)Renritia.Common.Enumerations.CCNAccessStatusCodes.CCNACCESS_SUCCESS_RESPPENDING
                    && iStatusCode != (int)Renritia.Common.Enumerations.CCNAccessStatusCodes.CCNACCESS_SUCCESS
                    ; i++)
                {
                    iStatusCode = cwAccess.SendCCNMessage(1, ref cLIIM, ref returnMessage);
                }
                AuditHandler.Trace("Send CCN Message Status:" + iStatusCode);
                if (iStatusCode == (int)Renritia.Common.Enumerations.CCNAccessStatusCodes.CCNACCESS_SUCCESS_RESPPENDING
                    || iStatusCode == (int)Renritia.Common.Enumerations.CCNAccessStatusCodes.CCNACCESS_SUCCESS)
                {
                    bPollSuccess = true;
                    // The model number is the 12 characters at reply bytes 24 to 35. The index i
                    // runs from 21 to 32 and is offset by 3, so i = 21 reads byte 24 and i = 32
                    // reads byte 35, each byte becoming one character.
                    for (int i = 21; i < 33; i++)
                    {

                        csReturn += Convert.ToChar(returnMessage.m_msgData[Convert.ToByte(i + 3)]).ToString();
                    }
                    cMessage.modelNumber = csReturn;
                    cMessage.RecivedMessage = returnMessage;
                    AuditHandler.Trace("Status:Connected");
                }
                else
                {
                    AuditHandler.Trace("Status:Disconnected");
                    bPollSuccess = false;
                }
            }
            // csReturn stays empty when the poll fails or no connection exists, so the trace then
            // shows an empty model number.
            AuditHandler.Trace("Model Number:" + csReturn);
            AuditHandler.Trace("Exit: GetModelNumber");
            return bPollSuccess;

        }

    }
}
