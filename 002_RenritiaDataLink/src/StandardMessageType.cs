#region Using Directives
using System;
using System.Collections; 
using System.Collections.Generic;

using Renritia.Common; 
using static Renritia.Common.Enumerations;
using Renritia.Communication; 
using Renritia.Driver; 

#endregion
namespace Renritia.DataLink
{
	/// <summary>
	///  This is the standard message type for the unit.
	/// </summary>
	public class StandardMessageType : BaseMessageType
	{
       
        /// <summary>
        /// Groups section elements under a "table$block" key so each block is read or written once
        /// for all the elements it holds. A new dictionary replaces it at the start of every
        /// section read or write that uses it, and the constructor leaves it null, so
        /// AddSectionElementToMapper and AddSectionElementToMapper1 may only run after one of those
        /// methods has created it.
        /// </summary>
        private Dictionary<string, ArrayList> tbMapper;
        /// <summary>
        /// Holds the latest response for each "table$block" key read by GetSectionInformation;
        /// AddToTBCache replaces an older entry rather than adding a duplicate, so there is one
        /// response per key.
        /// </summary>
        private Dictionary<string, COMCOSVRLib.LIIMSG> tbCache;
        /// <summary>
        /// Static, so every instance shares it. During a Configuration read the first bit-field
        /// decode stores its two data bytes, already inverted back, in slots 0–1, and every later
        /// decode overwrites slots 2–3. SetSectionInformation starts each Configuration block write
        /// from these bytes, so bits outside the edited fields keep the values last read from the
        /// device.
        /// </summary>
        private static byte[] configBuffer = new byte[4];
        /// <summary>
        /// Functional counterpart of configBuffer, filled the same way; its bytes are inverted back
        /// only when _is32Config is false, and the 32-model write takes all four slots at once.
        /// </summary>
        private static byte[] funcBuffer = new byte[4];
        /// <summary>
        /// Tells GetSectionElementData whether slots 0–1 of configBuffer are already filled for the
        /// current read; both section read methods clear it at the start so each read begins again
        /// at slot 0.
        /// </summary>
        private bool configBufferInitValuesSet = false;
        /// <summary>
        /// Same role for funcBuffer during a Functional read.
        /// </summary>
        private bool funcBufferInitValuesSet = false;
        /// <summary>
        /// Table numbers that ReadMessage and WriteStandardCtrlMessage use to choose the third
        /// request byte: the passed length for tables 0, 1, 8 and 24, half the length for table 5,
        /// a fixed 3 for table 26, the caller's offset for table 55, and zero for any other table.
        /// </summary>
        private const byte UPROC_8051RAM = 0;
        private const byte UPROC_EEPROM = 5;
        private const byte UPROC_AD_BLOCK = 26;
        private const byte UPROC_RAM_LOWER = 8;
        private const byte UPROC_RAM_UPPER = 24;
        private const byte UPROC_CONTROL = 55;
        private const byte UPROC_RHONDA = 1;
        /// <summary>
        /// Static flag, set only when a Functional section is read, from whether the active
        /// controller's ActualModelNumber equals "Standard 32". Until the next Functional read it
        /// steers Functional decoding (bytes not inverted, block 5/27 read from 0/39, OutOfRange
        /// taken from byte 0) and the Functional write path in SetSectionInformation, for every
        /// instance.
        /// </summary>
        private static bool _is32Config = false;
        /// <summary>
        /// Carries the OutOfRange bit-2 result out of GetSectionElementData to
        /// GetSectionInformation, which then sets the section's OffTime element to "4".
        /// </summary>
        private bool _updateOfftime = false;
        /// <summary>
        /// CCN address of the standard controller that table/block reads and writes go to.
        /// </summary>
        private const int backgroundDataReadFromAddress = 0x30;
        /// <summary>
		/// Creates an instance of the Standard Configuration DataLink message.
		/// </summary>
		public StandardMessageType() : base()
		{
            // Only the cache is created here; tbMapper stays null until a section read or write
            // builds a fresh one.
            tbCache=new Dictionary<string,COMCOSVRLib.LIIMSG>();
		}

        /// <summary>
        /// Sends a read request (command 11, used by every read path in this class) for
        /// ipCMessage's table and block, stores the driver's response in ipCMessage.RecivedMessage
        /// and returns the same object. Unlike the write methods it does not check
        /// CommAdapter.ActiveConnection. A driver result of CCNACCESS_ERROR_RETRIESEXH is retried
        /// once by jumping back to RetryTag; any result other than the two success codes, including
        /// a second exhaustion, raises CommunicationErrorException and leaves RecivedMessage
        /// untouched.
        /// </summary>
        public override CMessage ReadMessage(CMessage ipCMessage)
        {
            // Allows exactly one resend: it is set before the jump, so a second exhaustion falls
            // through to the exception.
            bool retrys = false;
            int status = 0;
            // Driver settings are applied on every call rather than once, so each read goes out at
            // 1200 with node number 239 and retry count 6 whatever an earlier caller left on the
            // driver.
            COMCOSVRLib.CWCCNAccess objDriver = DriverContainer.GetCCNDriverContainer().GetCCNDriver();
            objDriver.BaudRate = 1200;
            objDriver.CCNNodeNumber = 239;
            objDriver.CCNRetryCount = 6;

            // Both buffers are 256 bytes, so after the three header bytes at most 253 data bytes
            // fit; index conversions elsewhere use Convert.ToByte, which throws past 255 instead
            // of wrapping.
            COMCOSVRLib.LIIMSG  objmsg = new COMCOSVRLib.LIIMSG();
            objmsg.m_msgData = new byte[256];
            COMCOSVRLib.LIIMSG objResp = new COMCOSVRLib.LIIMSG();
            objResp.m_msgData = new byte[256];
            

            int table, block;
            table = ipCMessage.table;
            block = ipCMessage.block;
         // Every header field is reassigned after the label, so a retry resends an identical
         // request built from the same table and block.
         RetryTag:
            objmsg.m_destAddr = Convert.ToByte(backgroundDataReadFromAddress);
            objmsg.m_destBus = 0;
            objmsg.m_ext = 0;
            // A read request carries three data bytes: table, block and the length-or-offset byte
            // chosen in the switch below.
            objmsg.m_dataLen = 3;
            objmsg.m_POCId = 0;
            objmsg.m_srcAddr = 0;
            objmsg.m_srcBus = 0;
            objmsg.m_cmd = Convert.ToByte(11);

            // Convert.ToByte throws OverflowException for a table or block outside 0–255 instead
            // of truncating it.
            objmsg.m_msgData[0] = Convert.ToByte(table);
            objmsg.m_msgData[1] = Convert.ToByte(block);
            byte messageLength;
            // Example: an EEPROM read (table 5) with messageLength 6 sends 3 as the third byte,
            // table 0 with messageLength 17 sends 17, and table 26 sends 3 whatever length was
            // asked for.
            switch (table)
            {
                case UPROC_8051RAM:
                case UPROC_RHONDA:
                case UPROC_RAM_LOWER:
                case UPROC_RAM_UPPER:
                    messageLength = Convert.ToByte(ipCMessage.messageLength);
                    objmsg.m_msgData[2] = messageLength;
                    break;
                case UPROC_EEPROM:
                    messageLength = Convert.ToByte(ipCMessage.messageLength / 2);
                    objmsg.m_msgData[2] = messageLength;
                    break;

                case UPROC_AD_BLOCK:
                    messageLength = Convert.ToByte(3);
                    objmsg.m_msgData[2] = messageLength;
                    break;
                // For table 55 the byte sent is the caller's offset, since the second assignment
                // replaces the fixed 34; GetSectionInformation relies on this for the 55/5 read
                // with offset 5.
                case UPROC_CONTROL:
                    messageLength = Convert.ToByte(34);
                    objmsg.m_msgData[2] = messageLength;
                    objmsg.m_msgData[2] = Convert.ToByte(ipCMessage.offset);
                    break;
                // Tables with no case, such as 6 or 25, send 0 here, so the requested length is
                // not passed to the controller for them.
                default:
                    objmsg.m_msgData[2] = Convert.ToByte(0);
                    break;
            }

            AuditHandler.Trace("Sending CCN Message");
            // SendCCNMessage fills objResp in place; its return code alone decides between retry,
            // success and the exception below.
            status = objDriver.SendCCNMessage(1, ref objmsg, ref objResp);
            AuditHandler.Trace("Send CCN Message Status:" + status.ToString());

            // Only exhaustion is retried; any other failure code goes straight to the exception
            // without a resend.
            if (status == CCNACCESS_ERROR_RETRIESEXH && !retrys)
            {
                retrys = true;
                goto RetryTag;
            }

            // A pending response counts as success, so RecivedMessage is set in both cases and the
            // caller decodes whatever the driver placed in objResp.
            if (status == CCNACCESS_SUCCESS_RESPPENDING || status == CCNACCESS_SUCCESS)
            {
                ipCMessage.RecivedMessage = objResp;
            }
            else
            {
                // The message names the table, block and the serial connection's current rate so
                // the failing request can be told apart in logs.
                throw new Renritia.Common.CommunicationErrorException("Error sending data to device. Returned Error code:" + status.ToString()+"   "+table.ToString()+"/"+block.ToString()+"/"+Renritia.Communication.SerialConnection.BaudRate.ToString() );
            }

            return ipCMessage;
        }

        /// <summary>
        /// Writes the standard control data to the unit.
        /// </summary>
        /// <returns>
        /// Returns the message containing the response of the unit.
        /// </returns>
        private CMessage WriteStandardCtrlMessage(CMessage ipCMessage, byte[] data)
        {
            // Builds a write frame (command 12, used by every write path here) whose data bytes
            // come from the separate data array starting at its index 0, unlike WriteMessage,
            // which expects them already inside SendMessage. Nothing is sent and ipCMessage is
            // returned unchanged when no connection is active. data must hold at least
            // messageLength bytes, and a messageLength above 252 makes the dataLen conversion
            // throw.
            if (CommAdapter.ActiveConnection != null)
            {
                COMCOSVRLib.CWCCNAccess objDriver = DriverContainer.GetCCNDriverContainer().GetCCNDriver();

                COMCOSVRLib.LIIMSG  objmsg = new COMCOSVRLib.LIIMSG();
                objmsg.m_msgData = new byte[256];

                COMCOSVRLib.LIIMSG objResp = new COMCOSVRLib.LIIMSG();
                objResp.m_msgData = new byte[256];

                int table, block;
                table = ipCMessage.table;
                block = ipCMessage.block;
                // Same one-retry rule as ReadMessage: only CCNACCESS_ERROR_RETRIESEXH is resent,
                // and only once.
                bool retrys = false;
                int status=0;

            RetryTag:

                objmsg.m_destAddr = Convert.ToByte(backgroundDataReadFromAddress);
                objmsg.m_destBus = 0;
                objmsg.m_ext = 0;
                objmsg.m_POCId = 0;
                objmsg.m_srcAddr = 0;
                objmsg.m_srcBus = 0;
                objmsg.m_cmd = Convert.ToByte(12);

                objmsg.m_msgData[0] = Convert.ToByte(table);
                objmsg.m_msgData[1] = Convert.ToByte(block);
                // The third byte follows the same table rules as ReadMessage, so an EEPROM write
                // of 6 bytes announces 3 while all 6 data bytes are still copied below.
                switch (table)
                {
                    case UPROC_8051RAM:
                    case UPROC_RHONDA:
                    case UPROC_RAM_LOWER:
                    case UPROC_RAM_UPPER:
                        objmsg.m_msgData[2] = ipCMessage.messageLength;
                        break;
                    case UPROC_EEPROM:
                        objmsg.m_msgData[2] = Convert.ToByte(ipCMessage.messageLength / 2);
                        break;
                    case UPROC_AD_BLOCK:
                        objmsg.m_msgData[2] = Convert.ToByte(3);
                        break;
                    case UPROC_CONTROL:
                        objmsg.m_msgData[2] = Convert.ToByte(34);
                        objmsg.m_msgData[2] = Convert.ToByte(ipCMessage.offset);
                        break;
                    default:
                        objmsg.m_msgData[2] = Convert.ToByte(0);
                        break;
                }

                // Example: messageLength 4 gives dataLen 7 and copies data[0..3] into
                // m_msgData[3..6].
                objmsg.m_dataLen = Convert.ToByte(3 + ipCMessage.messageLength);
                for (int index = 0; index < ipCMessage.messageLength; index++)
                {
                    objmsg.m_msgData[3 + index] = data[index];
                }

                AuditHandler.Trace("Sending CCN Message");
                status = CCNACCESS_SUCCESS_RESPPENDING;
                status = objDriver.SendCCNMessage(1, ref objmsg, ref objResp);
                if (status == CCNACCESS_ERROR_RETRIESEXH && !retrys)
                {
                    retrys = true;
                    goto RetryTag;
                }
                // The response is stored before the status check, so a caller that catches the
                // exception can still inspect what the driver returned.
                ipCMessage.RecivedMessage = objResp;
                AuditHandler.Trace("Send CCN Message:" + status.ToString());
                // A pending response is accepted as success here as well; any other code,
                // including a second exhaustion, throws.
                if (status != CCNACCESS_SUCCESS_RESPPENDING && status != CCNACCESS_SUCCESS)
                {
                    
                    throw new CommunicationErrorException("Error sending data to device. Returned Error code:" + status.ToString());
                }               
            }
            return ipCMessage;
        }

        /// <summary>
        /// Writes the message to the unit.
        /// </summary>
        /// <returns>
        /// Returns the message containing the response of the unit.
        /// </returns>
        public override CMessage WriteMessage(CMessage ipCMessage)
        {
            // Sends the frame already held in ipCMessage.SendMessage, so the caller must have
            // allocated its 256-byte m_msgData and placed the payload from index 3, as
            // SetSectionElementData does. Header bytes 0–2 are overwritten here with table, block
            // and offset, so anything the caller put there is lost. Without an active connection
            // nothing is sent; otherwise one retry on exhaustion, then any non-success code throws
            // after the response has been stored.
            if (CommAdapter.ActiveConnection != null)
            {
                COMCOSVRLib.LIIMSG objmsg = ipCMessage.SendMessage;
                COMCOSVRLib.CWCCNAccess objDriver = DriverContainer.GetCCNDriverContainer().GetCCNDriver();
                // Only the rate is set here; node number and retry count stay as the driver last
                // had them.
                objDriver.BaudRate = 1200;

                COMCOSVRLib.LIIMSG objResp = new COMCOSVRLib.LIIMSG();
                objResp.m_msgData = new byte[256];

                int table, block;
                table = ipCMessage.table;
                block = ipCMessage.block;
                int status=0;
                bool retrys = false;
                
            RetryTag:
                
                objmsg.m_destAddr = Convert.ToByte(backgroundDataReadFromAddress);
                objmsg.m_destBus = 0;
                objmsg.m_ext = 0;
                objmsg.m_POCId = 0;
                objmsg.m_srcAddr = 0;
                objmsg.m_srcBus = 0;
                objmsg.m_cmd = Convert.ToByte(12);

                objmsg.m_msgData[0] = Convert.ToByte(table);
                objmsg.m_msgData[1] = Convert.ToByte(block);
                // Byte 2 carries the element's offset for every table in this method, unlike the
                // table-dependent byte in WriteStandardCtrlMessage.
                objmsg.m_msgData[2] = Convert.ToByte(ipCMessage.offset);

                // Example: messageLength 2 gives dataLen 5, so payload bytes 3 and 4 are sent.
                objmsg.m_dataLen = Convert.ToByte(Convert.ToByte(3) + ipCMessage.messageLength);

                AuditHandler.Trace("Sending CCN Message");
                status = CCNACCESS_SUCCESS_RESPPENDING;
                status = objDriver.SendCCNMessage(1, ref objmsg, ref objResp);
                if (status == CCNACCESS_ERROR_RETRIESEXH && !retrys)
                {
                    retrys = true;
                    goto RetryTag;
                }

                
                ipCMessage.RecivedMessage = objResp;
                AuditHandler.Trace("Send CCN Message:" + status.ToString());
                if (status != CCNACCESS_SUCCESS_RESPPENDING && status != CCNACCESS_SUCCESS)
                {
                    throw new CommunicationErrorException("Error sending data to device. Returned Error code:" + status.ToString());
                }
                
            }
            return ipCMessage;
        }
        /// <summary>
        /// Polls the unit to check for connection.
        /// </summary>
        /// <returns>
        /// Returns true if the unit is connected; else false.
        /// </returns>
        public override bool PollMessage(out CMessage cMessage)
        {
            // Opens the serial connection on demand; if initialisation fails the caller gets a
            // null message and false without any device traffic.
            if (SerialConnection.ActiveConnection == null)
            {
                if (!SerialConnection.Initialize("SerialConnection"))
                {
                    cMessage = null;
                    return false;
                }
            }
            
            // The poll runs at 1200, so a connection left at another rate, for example by a
            // download, is switched back first, and the stored rate is updated with it.
            if (SerialConnection.BaudRate != BaudRateEnum.BaudRate1200)
            {
                SerialConnection.ActiveConnection.ChangeBaudRate(BaudRateEnum.BaudRate1200);
                SerialConnection.BaudRate = BaudRateEnum.BaudRate1200;
            }
            // A successful poll returns the message filled by PollRS232Device, including its
            // modelNumber.
            if (PollRS232Device(out cMessage))
            {
                return true;
            }
            // On a failed poll the connection is closed and cleared, so the next poll starts by
            // initialising it again.
            SerialConnection.ActiveConnection.Disconnect();
            SerialConnection.ActiveConnection = null;
            return false;
        }

        /// <summary>
        /// Polls the device(s) attached to the USB cable.
        /// </summary>
        private bool PollUSBDevice(out CMessage cMessage)
        {
            cMessage = new CMessage();
            return false;
        }

        /// <summary>
        /// Polls the device(s) attached to the serial cable.
        /// </summary>
        private bool PollRS232Device(out CMessage cMessage)
        {
            // Identifies the controller by reading table 55, block 89 with third byte 51, taking 8
            // response bytes as text and classifying them with DetermineConfigs. Returns true only
            // when a send succeeds. With no active CommAdapter connection nothing is sent and the
            // result is false with an empty modelNumber.
            AuditHandler.Trace("Enter: GetModelNumber");
            bool statusFlag = false;
            string modelNumber = string.Empty;
            cMessage = new CMessage();
            cMessage.modelNumber = string.Empty;

            if (CommAdapter.ActiveConnection != null)
            {
                AuditHandler.Trace("Inside Model Number logic");
                COMCOSVRLib.CWCCNAccess objDriver = DriverContainer.GetCCNDriverContainer().GetCCNDriver();
                objDriver.BaudRate = 1200;

                COMCOSVRLib.LIIMSG objmsg;
                objmsg = new COMCOSVRLib.LIIMSG();
                COMCOSVRLib.LIIMSG objResp;
                objResp = new COMCOSVRLib.LIIMSG();

                objmsg.m_destAddr = Convert.ToByte(backgroundDataReadFromAddress);
                objmsg.m_destBus = 0;
                objmsg.m_ext = 0;
                objmsg.m_dataLen = 3;
                objmsg.m_POCId = 0;
                objmsg.m_srcAddr = 0;
                objmsg.m_srcBus = 0;
                objmsg.m_cmd = Convert.ToByte(11);
                objmsg.m_msgData = new byte[256];

                objmsg.m_msgData[0] = Convert.ToByte(55);
                objmsg.m_msgData[1] = Convert.ToByte(89);
                objmsg.m_msgData[2] = Convert.ToByte(51);

                AuditHandler.Trace("Sending CCNMessage:");
                int status = 0;
                int count = 0;
                // Up to two sends; the loop stops at the first success, and status keeps the last
                // result for the check below.
                for (count = 0; count < 2; count++)
                {
                    status = objDriver.SendCCNMessage(1, ref objmsg, ref objResp);
                    if (status == CCNACCESS_SUCCESS_RESPPENDING || status == CCNACCESS_SUCCESS)
                        break;
                }
                AuditHandler.Trace("Send CCN Message Status:" + status.ToString());
                if (status == CCNACCESS_SUCCESS_RESPPENDING || status == CCNACCESS_SUCCESS)
                {
                    statusFlag = true;
                    // The model text is response bytes 3–10, one character per byte.
                    for (int index = 0; index < 8; index++)
                    {
                        modelNumber = modelNumber + Convert.ToChar(objResp.m_msgData[Convert.ToByte(index + 3)]).ToString();
                    }

                    cMessage.RecivedMessage = objResp;

                    // Any result other than 16, including the 32 returned on a parse failure, is
                    // reported as "Standard 32", the text the Functional read compares
                    // ActualModelNumber with to set _is32Config.
                    if (DetermineConfigs(modelNumber.ToCharArray()) == 16)
                    {
                        cMessage.modelNumber = "Standard 16";
                    }
                    else
                    {
                        cMessage.modelNumber = "Standard 32";
                    }
                    AuditHandler.Trace("Status:Connected");
                }
                else
                {
                    AuditHandler.Trace("Status:Disconnected");
                    statusFlag = false;
                }
            }              
            AuditHandler.Trace("Model Number:" + cMessage.modelNumber);
            AuditHandler.Trace("Exit: GetModelNumber");
            return statusFlag;
        }

        /// <summary>
        /// UniSite Download Read
        /// </summary>
        public static bool DLRead(CMessage cMessage, out byte[] Msg)
        {
            // Performs one read in the download frame layout (byte 0 zero, then table, then block,
            // no length byte) at 9600, then returns the serial line to 1200. Msg starts as a
            // zeroed array of the requested length and is replaced only on success; a failure code
            // returns false with no retry and no exception.
            Msg = new byte[cMessage.messageLength];

            COMCOSVRLib.CWCCNAccess objDriver = DriverContainer.GetCCNDriverContainer().GetCCNDriver();
            objDriver.BaudRate = 1200;
            objDriver.CCNNodeNumber = 239;
            objDriver.CCNRetryCount = 6;

            // Example: "COM3" yields port 3, "COM12" yields 12 and a bare "COM" falls back to 1. A
            // name without "COM" uses only its fourth character, so it must be at least four
            // characters long and that character must be a digit, or int.Parse throws.
            string lstrPortID = Members.PortID;

            if (lstrPortID.Contains("COM"))
            {
                lstrPortID = lstrPortID.Substring(3, lstrPortID.Length - 3);
                if (string.IsNullOrEmpty(lstrPortID))
                {
                    lstrPortID = "1";
                }
            }
            else
            {
                lstrPortID = lstrPortID[3].ToString();
            }

            int portid = int.Parse(lstrPortID);
            objDriver.CCNPortID = portid;
            
            // The rate is raised only when a connection exists and is not already at 9600; the
            // stored SerialConnection.BaudRate is updated with it so the restore below sees the
            // change.
            if (SerialConnection.BaudRate != BaudRateEnum.BaudRate9600 && SerialConnection.ActiveConnection != null)
            {
                SerialConnection.ActiveConnection.ChangeBaudRate(BaudRateEnum.BaudRate9600);
                SerialConnection.BaudRate = BaudRateEnum.BaudRate9600;
            }

            COMCOSVRLib.LIIMSG objmsg;
            objmsg = new COMCOSVRLib.LIIMSG();
            objmsg.m_msgData = new byte[256];
            COMCOSVRLib.LIIMSG objResp;
            objResp = new COMCOSVRLib.LIIMSG();
            objResp.m_msgData = new byte[256];
            CMessage ipCMessage = new CMessage();
            ipCMessage.modelNumber = string.Empty;
            
            int table, block;
            table = cMessage.table;
            block = cMessage.block;

            objmsg.m_destAddr = Convert.ToByte(0x30);
            objmsg.m_destBus = 0;
            objmsg.m_ext = 0;
            objmsg.m_dataLen = 3;
            objmsg.m_POCId = 0;
            objmsg.m_srcAddr = 0;
            objmsg.m_srcBus = 0;
            objmsg.m_cmd = Convert.ToByte(11);
            // This frame differs from ReadMessage: byte 0 is zero and table and block move to
            // bytes 1 and 2, with dataLen still 3.
            objmsg.m_msgData[0] = Convert.ToByte(0);
            objmsg.m_msgData[1] = Convert.ToByte(table);
            objmsg.m_msgData[2] = Convert.ToByte(block);
            int status = objDriver.SendCCNMessage(1, ref objmsg, ref objResp);
            // The line is restored before the status check, so it returns to 1200 whether or not
            // the read succeeded.
            if(SerialConnection.BaudRate != BaudRateEnum.BaudRate1200 && SerialConnection.ActiveConnection != null)
            {
                SerialConnection.ActiveConnection.ChangeBaudRate(BaudRateEnum.BaudRate1200);
                SerialConnection.BaudRate = BaudRateEnum.BaudRate1200;
            }

            //Compose the CMessage back to the ObnoDex. 
            if (status == CCNACCESS_SUCCESS_RESPPENDING || status == CCNACCESS_SUCCESS)
            {
                ipCMessage.RecivedMessage = objResp;
                // The driver's dataLen is recorded, but Msg is cut to the caller's requested
                // length, not to the returned one.
                ipCMessage.messageLength = objResp.m_dataLen;
                Msg = GetDLElementData(ipCMessage.RecivedMessage, cMessage.messageLength);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// GlacierReads The Download.
        /// </summary>
        /// <param name="cMessage"></param>
        /// <param name="Msg"></param>
        /// <returns></returns>
        public static bool DLDownloadRead(CMessage cMessage, out byte[] Msg)
        {
            // Sends the same request as DLRead, but the serial line stays at 9600 after the send;
            // ChangeBaudRateAfterDownLoad is the method here that brings it back to 1200. Failure
            // returns false with Msg left zeroed at the requested length.
            Msg = new byte[cMessage.messageLength];
            COMCOSVRLib.CWCCNAccess objDriver = DriverContainer.GetCCNDriverContainer().GetCCNDriver();
            objDriver.BaudRate = 1200;
            objDriver.CCNNodeNumber = 239;
            objDriver.CCNRetryCount = 6;

            string lstrPortID = Members.PortID;

            if (lstrPortID.Contains("COM"))
            {
                lstrPortID = lstrPortID.Substring(3, lstrPortID.Length - 3);
                if (string.IsNullOrEmpty(lstrPortID))
                {
                    lstrPortID = "1";
                }
            }
            else
            {
                lstrPortID = lstrPortID[3].ToString();
            }

            int portid = int.Parse(lstrPortID);
            objDriver.CCNPortID = portid;
            if (SerialConnection.BaudRate != BaudRateEnum.BaudRate9600 && SerialConnection.ActiveConnection != null)
            {
                SerialConnection.ActiveConnection.ChangeBaudRate(BaudRateEnum.BaudRate9600);
                SerialConnection.BaudRate = BaudRateEnum.BaudRate9600;
            }

            COMCOSVRLib.LIIMSG objmsg;
            objmsg = new COMCOSVRLib.LIIMSG();
            objmsg.m_msgData = new byte[256];
            COMCOSVRLib.LIIMSG objResp;
            objResp = new COMCOSVRLib.LIIMSG();
            objResp.m_msgData = new byte[256];
            CMessage ipCMessage = new CMessage();
            ipCMessage.modelNumber = string.Empty;

            int table, block;
            table = cMessage.table;
            block = cMessage.block;

            objmsg.m_destAddr = Convert.ToByte(0x30);
            objmsg.m_destBus = 0;
            objmsg.m_ext = 0;
            objmsg.m_dataLen = 3;
            objmsg.m_POCId = 0;
            objmsg.m_srcAddr = 0;
            objmsg.m_srcBus = 0;
            objmsg.m_cmd = Convert.ToByte(11);
            objmsg.m_msgData[0] = Convert.ToByte(0);
            objmsg.m_msgData[1] = Convert.ToByte(table);
            objmsg.m_msgData[2] = Convert.ToByte(block);
            int status = objDriver.SendCCNMessage(1, ref objmsg, ref objResp);

            //Compose the CMessage back to the ObnoDex. 
            if (status == CCNACCESS_SUCCESS_RESPPENDING || status == CCNACCESS_SUCCESS)
            {
                ipCMessage.RecivedMessage = objResp;
                ipCMessage.messageLength = objResp.m_dataLen;
                Msg = GetDLElementData(ipCMessage.RecivedMessage, cMessage.messageLength);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Changes the Baud rate to 1200.
        /// </summary>
        public static void ChangeBaudRateAfterDownLoad()
        {
            // Does nothing without an active connection; otherwise switches to 1200 and updates
            // the stored rate, even when it was already 1200.
            if (SerialConnection.ActiveConnection != null)
            {
                SerialConnection.ActiveConnection.ChangeBaudRate(BaudRateEnum.BaudRate1200);
                SerialConnection.BaudRate = BaudRateEnum.BaudRate1200;
            }
        }

        /// <summary>
        /// Gets the data from the buffer.
        /// </summary>
        /// <param name="message">
        /// To get the buffer.
        /// </param>
        /// <param name="byteArrayLength">
        /// The length of the buffer.
        /// </param>
        /// <returns>
        /// Contains the tata read from device.
        /// </returns>
        private static byte[] GetDLElementData(COMCOSVRLib.LIIMSG message, int byteArrayLength)
        {
            // Copies byteArrayLength bytes starting at response index 3, past the three header
            // bytes; the char round trip leaves each value unchanged. A length above 253 makes
            // Convert.ToByte(index + 3) throw, and a length of zero returns an empty array.
            byte[] byteTable = new byte[byteArrayLength];
            for (int index = 0; index < byteArrayLength; index++)
            {
                char val = Convert.ToChar(message.m_msgData[Convert.ToByte(index + 3)]);
                byteTable[index] = Convert.ToByte(val);
            }
            return byteTable;
        }

        /// <summary>
        /// Determines the controller configuration
        /// </summary>
        /// <param name="version">Send the version information.</param>
        /// <returns>Returns the Integer value of the controller's configurations</returns>
        private int DetermineConfigs(char[] version)
        {
            // Classifies an 8-character identifier as 16 or 32 and sets
            // Utilities.glblnIsRhondaConnected as a side effect. A second character above '9'
            // (0x39) gives 32 at once. Otherwise spaces become '0' and characters 3,2,1,0 and
            // 7,6,5,4 are each read right to left as four-digit numbers. Any exception, such as a
            // non-digit character or an input shorter than 8, returns 32 without touching the
            // flag.
            try
            {
                int last, first;
                char[] versions = new char[20];

                if (version[1] > 0x39)
                {
                    Utilities.glblnIsRhondaConnected=false;
                    return 32;
                }

                // Only the first 8 characters are used; the rest of versions stays '\0' and is
                // never read.
                for (int i = 0; i < 8; i++)
                {
                    if (version[i] == ' ')
                        versions[i] = '0';
                    else
                        versions[i] = version[i];                    
                }

                // Example: "03305030" gives first = 330 (characters '0','3','3','0' taken from
                // index 3 down to 0) and last = 305 (index 7 down to 4).
                first = int.Parse(versions[3].ToString() + versions[2].ToString() + versions[1].ToString() + versions[0].ToString());
                last = int.Parse(versions[7].ToString() + versions[6].ToString() + versions[5].ToString() + versions[4].ToString());


                // A first number of 400 or more sets glblnIsRhondaConnected and answers 16
                // whatever the second number is; every other path that gets past the parse clears
                // the flag.
                if (first > 399)
                {
                    Utilities.glblnIsRhondaConnected = true;
                    return 16;
                }

                Utilities.glblnIsRhondaConnected = false;
                // Example: first 330 with last 305 returns 32; last 304 returns 16; last 306
                // returns 32 only when first lies in 320–356, so first 330 gives 32 and first 360
                // gives 16.
                if (last < (300 + 5))//305
                {
                    return 16;
                }
                else if (last == (300 + 5))//305
                {
                    return 32;
                }
                else
                {
                    if (first > (300 + 56))
                        return 16;
                    else if (first < (300 + 20))
                        return 16;
                    else
                        return 32;
                }                
            }
            catch (System.Exception)
            {
                return 32;
            }
        }

        /// <summary>
        /// Gets the Section information from the control.
        /// </summary>
        /// <param name="sectionName">
        /// The name of the section to look for.
        /// </param>
        /// <returns>
        /// The section with the information.
        /// </returns>
        public Renritia.Common.ISection GetSectionInformationObsolute(ISection sectionName, CMessage cMessage)
        {
            // Reads a section like GetSectionInformation but without the MicroMonitorHourMeter
            // branch, the 32-model redirects, the OffTime update and the hour-meter derivation,
            // and with different lengths for several MicroprocessorMonitor blocks. The cMessage
            // argument is not used; elements are filled in place and the same section object is
            // returned.
            SectionElement[] sectionElements = (SectionElement[])sectionName.GetSectionElements();
            // Clearing both flags makes the first bit-field decode of this read land in slots 0–1
            // of the static buffers.
            configBufferInitValuesSet = false;
            funcBufferInitValuesSet = false;
            if (sectionName.Name == "Configuration" || sectionName.Name == "Functional" || sectionName.Name == "MicroprocessorMonitor")
            {
                tbMapper = new System.Collections.Generic.Dictionary<string, ArrayList>();

                foreach (SectionElement element in sectionElements)
                {
                    // Only elements flagged for Cti are mapped; the others keep their current
                    // Value.
                    if ((element.ShowInAsEnum & Common.Enumerations.ShowIn.Cti) > 0)
                    {
                        if (sectionName.Name == "MicroprocessorMonitor")
                        {
                            AddSectionElementToMapper1(element);
                        }
                        else
                        {
                            AddSectionElementToMapper(element);
                        }
                    }
                }

                // Each key is split back into table and block; a block is read once however many
                // elements share it, and every element in its group is decoded from that one
                // response.
                foreach (string key in tbMapper.Keys)
                {
                    string[] TableBlock = key.ToString().Split('$');
                    int table = int.Parse(TableBlock[0]);
                    int block = int.Parse(TableBlock[1]);

                    CMessage cMsg = new CMessage();
                    cMsg.table = table;
                    cMsg.block = block;
                    // Configuration and Functional blocks are read as 2 bytes, except 5/23, the
                    // block SetSectionInformation writes the set points to, which is read as 6.
                    if (sectionName.Name == "Configuration")
                    {
                        cMsg.messageLength = 2;
                        if (table == 5 && block == 23)
                        {
                            cMsg.messageLength = 6;
                        }
                    }
                    else if (sectionName.Name == "Functional")
                        cMsg.messageLength = 2;
                    else if (sectionName.Name == "MicroprocessorMonitor")
                    {
                        if (table == 0 && block == 35)
                            cMsg.messageLength = 3;
                        else if (table == 0 && block == 32)
                            cMsg.messageLength = 17;
                        else if (table == 25 && block == 0)
                            cMsg.messageLength = 32;
                        else if (table == 6 && block == 1)
                            cMsg.messageLength = 1;
                        else if (table == 5 && block == 23)
                            cMsg.messageLength = 6;
                        else if (table == 5 && block == 28)
                            cMsg.messageLength = 6;
                        else if (table == 5 && block == 29)
                            cMsg.messageLength = 20;
                        else if (table == 5 && block == 37)
                            cMsg.messageLength = 4;
                        else if (table == 5 && block == 34)
                            cMsg.messageLength = 32;
                        else if (table == 5 && block == 47)
                            cMsg.messageLength = 50;
                        else if (table == 0 && block == 37)
                            cMsg.messageLength = 2;
                        else if (table == 24 && block == 240)
                            cMsg.messageLength = 1;
                        else if (table == 0 && block == 97)
                            cMsg.messageLength = 1;
                        else if (table == 0 && block == 34)
                            cMsg.messageLength = 1;
                        else if (table == 1 && block == 22)
                            cMsg.messageLength = 8;
                    }
                    else
                        cMsg.messageLength = 255;
                    AuditHandler.Trace("Reading CCN Message: Table:" + table.ToString() + "  Block" + block.ToString());

                    // ReadMessage throws on a failed read, which ends the whole section read;
                    // blocks decoded before it keep their new values.
                    cMsg = this.ReadMessage(cMsg);
                    COMCOSVRLib.LIIMSG message = cMsg.RecivedMessage;
                    AddToTBCache(table, block, message);


                    // A null decode, as for an unsupported type or no active connection, leaves
                    // the element's previous Value.
                    foreach (SectionElement element in tbMapper[key.ToString()])
                    {
                        object value = GetSectionElementData(message, element, sectionName.Name);
                        if (value != null)
                        {
                            element.Value = value.ToString();
                        }
                    }
                }
            }
            else
            {
                // Other sections are read one element at a time, and only elements whose Value is
                // still empty; a value already set is neither re-read nor overwritten.
                foreach (SectionElement element in sectionElements)
                {
                    if (string.IsNullOrEmpty(element.Value))
                    {
                        if (sectionName.Name == "NewMicroHours" || sectionName.Name=="Meters")
                        {
                            if (element.Name == "SwitchOnHours")
                            {
                                // SwitchOnHours is computed from the DieselHours, StandbyHours and
                                // IdleHours values already in the section, so those need values by
                                // then; an empty or non-numeric one makes CalculateSwitchOnHours
                                // throw.
                                element.Value = CalculateSwitchOnHours(sectionName);
                                continue;
                            }
                        }                        
                        CMessage cMsg = new CMessage();
                        cMsg.table = element.Table;
                        cMsg.block = element.Block;
                        cMsg.offset = element.ByteOffset;
                        // Length is the element's bit length in whole bytes, e.g. 16 bits gives 2;
                        // the Meters element on 5/37 is read as 4 bytes instead.
                        cMsg.messageLength = Convert.ToByte(element.BitLength / 8);

                        if (sectionName.Name == "Meters")
                        {
                            if (element.Table == 5 && element.Block == 37)
                            {
                                cMsg.messageLength = 4;
                            }
                        }

                        // The return value is not needed, because ReadMessage stores the response
                        // in cMsg itself.
                        ReadMessage(cMsg);


                        object value = GetSectionElementData(cMsg.RecivedMessage, element, sectionName.Name);
                        if (value != null)
                        {
                            element.Value = value.ToString();
                            if (element.Name == "SoftwareRevision")
                            {
                                // The raw revision text is reformatted, e.g. "32104030" becomes
                                // "REV 01.23 REV U2 03.04".
                                element.Value = GetFormattedSWRevision(element);
                            }
                        }
                    }
                }
            }
            return sectionName;
        }
        
        /// <summary>
        /// Fills the section's elements from the controller and returns the same section; cMessage
        /// is not used. MicroMonitorHourMeter reads every mapped block and derives the hour values
        /// from the 55/5 response; Configuration, Functional and MicroprocessorMonitor read each
        /// mapped block once; every other section reads its empty elements one by one. A failed
        /// read throws from ReadMessage and stops the call part way, with earlier elements already
        /// updated.
        /// </summary>
        public Renritia.Common.ISection GetSectionInformation(ISection sectionName, CMessage cMessage)
        {
            SectionElement[] sectionElements = (SectionElement[])sectionName.GetSectionElements();

            // Reset per call so this read's first bit-field decode lands in slots 0–1 of
            // configBuffer or funcBuffer, the order SetSectionInformation later relies on when it
            // writes.
            configBufferInitValuesSet = false;
            funcBufferInitValuesSet = false;

            // _is32Config is recalculated only here, when Functional is read; other sections and
            // all writes use the value from the last Functional read.
            if (sectionName.Name == "Functional")
            {
                if (ControllerAdapter.ActiveController.ActualModelNumber == "Standard 32")
                {
                    _is32Config = true;
                }
                else
                {
                    _is32Config = false;
                }
            }

            if (sectionName.Name == "MicroMonitorHourMeter")
            {
                // Becomes true once the hour values have been derived from the 55/5 response;
                // after that the keys 5$28, 5$29, 5$47 and 55$5 are skipped, so blocks enumerated
                // later do not overwrite the derived values.
                bool calculateSwitch = false;
                tbMapper = new System.Collections.Generic.Dictionary<string, ArrayList>();
                foreach (SectionElement element in sectionElements)
                {
                    // AddSectionElementToMapper1 keeps elements in block 0 as well, so those
                    // blocks are read in this section too.
                    if ((element.ShowInAsEnum & Renritia.Common.Enumerations.ShowIn.Cti) > 0)
                    {
                        {  
                                AddSectionElementToMapper1(element);
                            
                        }                        
                    }
                }

                foreach (string key in tbMapper.Keys)
                {
                    if (!(calculateSwitch && (key == "5$28" || key == "5$29" || key == "5$47" || key == "55$5")))
                    {
                        string[] TableBlock = key.ToString().Split('$');
                        int table = int.Parse(TableBlock[0]);
                        int block = int.Parse(TableBlock[1]);

                        CMessage cMsg = new CMessage();
                        cMsg.table = table;
                        cMsg.block = block;

                        // Block 55/5 is read with offset 5; for table 55 ReadMessage sends that
                        // offset, not the length, in the request. Keys with no case here keep the
                        // length a new CMessage starts with.
                        if (table == 55 && block == 5)
                        {
                            cMsg.messageLength = 20;
                            cMsg.offset = 5;
                        }
                        else if (table == 5 && block == 28)
                        {
                            cMsg.messageLength = 2;
                        }
                        else if (table == 5 && block == 29)
                        {
                            cMsg.messageLength = 2;
                        }
                        else if (table == 5 && block == 37)
                        {
                            cMsg.messageLength = 4;
                        }
                        else if (table == 5 && block == 34)
                        {
                            cMsg.messageLength = 4;
                        }
                        else if (table == 5 && block == 47)
                        {
                            cMsg.messageLength = 2;
                        }
                        else if (table == 1 && block == 22)
                        {
                            cMsg.messageLength = 8;
                        }

                        AuditHandler.Trace("Reading MicroMonitorHourMeter CCN Message: Table:" + table.ToString() + "  Block" + block.ToString());

                        cMsg = this.ReadMessage(cMsg);
                        COMCOSVRLib.LIIMSG message = cMsg.RecivedMessage;
                            AddToTBCache(table, block, message);

                        // Elements of the block are decoded in list order; a MeterHours element
                        // ends this loop through either break below, so elements listed after it
                        // in the same block are not decoded here.
                        foreach (SectionElement element in tbMapper[key.ToString()])
                        {
                            if (element.Name == "MeterHours")
                            {
                                int switchHours = 0;
                                int standbyHours = 0;
                                int idleHours = 0;
                                // The derivation runs only when the response begins with 55, 5 and
                                // 5, the table, block and offset of the 55/5 request; a MeterHours
                                // element in any other block just ends the loop.
                                if (cMsg.RecivedMessage.m_msgData[0] == 55 && cMsg.RecivedMessage.m_msgData[1] == 5 && cMsg.RecivedMessage.m_msgData[2] == 5)
                                {
                                    int counter = 0;
                                    // Walks the whole section, not just this block, and order
                                    // matters: DieselHours and StandbyHours add their hours to
                                    // standbyHours and their seconds remainders to idleHours,
                                    // which SwitchOnHours then uses, and IdleHours sets counter,
                                    // which reaches the fourth element's text only if IdleHours
                                    // comes before SwitchOnHours.
                                    foreach (SectionElement innerElement in sectionElements)
                                    {
                                        if (innerElement.Name == "MeterHours")
                                            continue;
                                        byte[] byteArray = new byte[4];

                                        if (innerElement.Name == "DieselHours")
                                        {
                                            // Diesel hours are the 4 bytes at response index 3 and
                                            // its seconds the 4 bytes at index 15, read by
                                            // BitConverter in the platform's byte order, with the
                                            // seconds reduced modulo 60. Example: 100 hours and
                                            // 645 seconds give "100:45" and add 45 to idleHours.
                                            Array.Copy(cMsg.RecivedMessage.m_msgData, 3, byteArray, 0, 4);
                                            int dieselHours = BitConverter.ToInt32(byteArray, 0);
                                            standbyHours += dieselHours;

                                            byteArray = new byte[4];
                                            Array.Copy(cMsg.RecivedMessage.m_msgData, Convert.ToInt16("15"), byteArray, 0, 4);
                                            int dieselSec = BitConverter.ToInt32(byteArray, 0);
                                            dieselSec = dieselSec % 60;
                                            innerElement.Value = string.Format("{0}:{1:00}", dieselHours, dieselSec);
                                            idleHours += dieselSec;
                                        }
                                        else if (innerElement.Name == "StandbyHours")
                                        {
                                            // Standby uses index 7 for hours and 19 for seconds,
                                            // decoded and accumulated the same way as diesel.
                                            Array.Copy(cMsg.RecivedMessage.m_msgData, Convert.ToInt16("7"), byteArray, 0, 4);
                                            int standby = BitConverter.ToInt32(byteArray, 0);
                                            standbyHours += standby;

                                            byteArray = new byte[4];
                                            Array.Copy(cMsg.RecivedMessage.m_msgData, Convert.ToInt16("19"), byteArray, 0, 4);
                                            int standbySec = BitConverter.ToInt32(byteArray, 0);
                                            standbySec = standbySec % 60;
                                            innerElement.Value = string.Format("{0}:{1:00}", standby, standbySec);
                                            idleHours += standbySec;
                                        }
                                        else if (innerElement.Name == "SwitchOnHours")
                                        {
                                            // Example: diesel 100 and standby 50 hours with
                                            // remainders 45 and 30 give idleHours 75; a control
                                            // value of 200 at index 11 becomes 201 with 15 left
                                            // over, SwitchOnHours shows "201:15", and the fourth
                                            // element gets 201 − 150 − 1 = 50 hours with counter
                                            // as the right-hand part.
                                            int switchOnHoursSec = 0;
                                            Array.Copy(cMsg.RecivedMessage.m_msgData, Convert.ToInt16("11"), byteArray, 0, 4);
                                            int switchHoursControl = BitConverter.ToInt32(byteArray, 0);
                                            int newHours = 0;
                                            if (idleHours > 59)
                                            {
                                                newHours = idleHours / 60;
                                                switchOnHoursSec = idleHours % 60;
                                                switchHoursControl += newHours;
                                            }
                                            else
                                            {
                                                switchOnHoursSec = idleHours;
                                            }
                                            switchHours = switchHoursControl - standbyHours - newHours;
                                            // The fourth element is written by position, not by
                                            // name, so the section list is expected to hold its
                                            // IdleHours element at index 3, the same position the
                                            // IdleHours branch checks.
                                            sectionElements[3].Value = string.Format("{0}:{1:00}", switchHours, counter);
                                            innerElement.Value = string.Format("{0}:{1:00}", switchHoursControl, switchOnHoursSec);
                                        }
                                        else if (innerElement.Name == "IdleHours")
                                        {
                                            // IdleHours decodes the fourth element through
                                            // GetSectionElementData and takes the text after the
                                            // colon as counter, e.g. "12:34" gives 34; the text
                                            // before the colon is ignored, and a value without a
                                            // colon leaves counter unchanged.
                                            Renritia.Common.ISectionElement[] newSectionElements = sectionName.GetSectionElements();
                                            if (newSectionElements.Length > 3)
                                            {
                                                SectionElement newElement = newSectionElements[3] as SectionElement;
                                                if (newElement != null && newElement.Name == "IdleHours")
                                                {
                                                    object idleValue = GetSectionElementData(cMsg.RecivedMessage, newElement, sectionName.Name);
                                                    if (idleValue != null)
                                                    {
                                                        string valueStr = idleValue.ToString();
                                                        if (valueStr.IndexOf(":") > 0)
                                                        {
                                                            valueStr = valueStr.Substring(valueStr.IndexOf(":") + 1);
                                                            int.TryParse(valueStr, out counter);
                                                            idleHours += counter;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Marks the hour values as derived, which makes later
                                    // enumerated hour-meter keys be skipped, and stops decoding
                                    // the rest of this block.
                                    calculateSwitch = true;
                                    break;
                                }
                                break;
                            }
                            // Elements other than MeterHours are decoded normally from the block's
                            // response.
                            object value = GetSectionElementData(message, element, sectionName.Name);
                            if (value != null)
                            {
                                element.Value = value.ToString();
                            }
                        }
                    }
                }
            }
            else if (sectionName.Name == "Configuration" || sectionName.Name == "Functional" || sectionName.Name == "MicroprocessorMonitor")
            {
                tbMapper = new System.Collections.Generic.Dictionary<string, ArrayList>();

                foreach (SectionElement element in sectionElements)
                {
                    if ((element.ShowInAsEnum & Common.Enumerations.ShowIn.Cti) > 0)
                    {
                        // Configuration and Functional map only elements with a nonzero block;
                        // MicroprocessorMonitor also keeps block-0 elements, so blocks such as
                        // 25/0 and 5/0 are read there.
                        if (sectionName.Name == "MicroprocessorMonitor")
                        {
                            AddSectionElementToMapper1(element);
                        }
                        else
                        {
                            AddSectionElementToMapper(element);
                        }
                    }
                }

                foreach (string key in tbMapper.Keys)
                {
                    string[] TableBlock = key.ToString().Split('$');
                    int table = int.Parse(TableBlock[0]);
                    int block = int.Parse(TableBlock[1]);

                    CMessage cMsg = new CMessage();
                    cMsg.table = table;
                    cMsg.block = block;
                    if (sectionName.Name == "Configuration")
                    {
                        cMsg.messageLength = 2;
                        if (table == 5 && block == 23)
                        {
                            cMsg.messageLength = 6;
                        }
                    }
                    else if (sectionName.Name == "Functional")
                    {
                        // On the 32 model the Functional block 5/27 is read from 0/39 instead; the
                        // key keeps "5$27", so the elements mapped there are still decoded from
                        // the new response, while the cache entry is stored under "0$39".
                        if (table == 5 && block == 27 && _is32Config)
                        {
                            table = 0;
                            block = 39;
                            cMsg.table = table;
                            cMsg.block = block;
                        }
                        // Functional blocks are read as 2 bytes on both models.
                        cMsg.messageLength = 2;
                    }
                    else if (sectionName.Name == "MicroprocessorMonitor")
                    {
                        // Lengths are looked up per table and block; a block with no entry keeps
                        // the length a new CMessage starts with.
                        if (table == 0 && block == 35)
                            cMsg.messageLength = 2;
                        else if (table == 0 && block == 32)
                            cMsg.messageLength = 3;
                        else if (table == 25 && block == 0)
                            cMsg.messageLength = 36;
                        else if (table == 6 && block == 1)
                            cMsg.messageLength = 1;
                        else if (table == 5 && block == 0)
                            cMsg.messageLength = 28;
                        else if (table == 5 && block == 23)
                            cMsg.messageLength = 6;
                        else if (table == 5 && block == 28)
                            cMsg.messageLength = 2;
                        else if (table == 5 && block == 29)
                            cMsg.messageLength = 2;
                        else if (table == 5 && block == 37)
                            cMsg.messageLength = 4;
                        else if (table == 5 && block == 34)
                            cMsg.messageLength = 4;
                        else if (table == 5 && block == 47)
                            cMsg.messageLength = 50;
                        else if (table == 0 && block == 37)
                            cMsg.messageLength = 2;
                        else if (table == 24 && block == 240)
                            cMsg.messageLength = 1;
                        else if (table == 0 && block == 97)
                            cMsg.messageLength = 1;
                        else if (table == 0 && block == 34)
                            cMsg.messageLength = 1;
                        else if (table == 1 && block == 22)
                            cMsg.messageLength = 8;
                    }

                    else
                        cMsg.messageLength = 255;
                    AuditHandler.Trace("Reading CCN Message: Table:" + table.ToString() + "  Block" + block.ToString());

                    cMsg = this.ReadMessage(cMsg);
                    COMCOSVRLib.LIIMSG message = cMsg.RecivedMessage;

                    AddToTBCache(table, block, message);


                    // The flag is gathered across all elements of the block because every
                    // GetSectionElementData call clears _updateOfftime on entry; OffTime is set
                    // only after the loop, so a decode of OffTime in the same block cannot
                    // overwrite it.
                    bool updateOfftime = false;
                    foreach (SectionElement element in tbMapper[key.ToString()])
                    {
                        object value = GetSectionElementData(message, element, sectionName.Name);
                        updateOfftime |= _updateOfftime;
                        if (value != null)
                        {
                            element.Value = value.ToString();
                        }
                    }
                    if (updateOfftime)
                    {
                        // "4" has bit 2 (0x04) set, the bit the write path in
                        // SetSectionInformation copies back from OffTime into the block.
                        sectionName.UpdateSectionElement("OffTime", "4");
                        _updateOfftime = false;
                    }
                }
            }
            else
            {
                // Set once the MeterHours element has derived the hour values from the 55/5
                // response; in Meters the DieselHours, StandbyHours, IdleHours and SwitchOnHours
                // elements that follow are then skipped instead of read one by one.
                bool calculateFlag = false;
                foreach (SectionElement element in sectionElements)
                {
                    if (string.IsNullOrEmpty(element.Value))
                    {
                        if (calculateFlag && sectionName.Name == "Meters" && (element.Name == "DieselHours" || element.Name == "StandbyHours" || element.Name == "IdleHours" || element.Name=="SwitchOnHours"))
                        {
                            continue;
                        }
                        if (sectionName.Name == "NewMicroHours" || sectionName.Name=="Meters")
                        {
                            if (element.Name == "SwitchOnHours")
                            {
                                element.Value = CalculateSwitchOnHours(sectionName);
                                continue;
                            }
                        }                        
                        CMessage cMsg = new CMessage();
                        cMsg.table = element.Table;
                        cMsg.block = element.Block;
                        cMsg.offset = element.ByteOffset;
                        cMsg.messageLength = Convert.ToByte(element.BitLength / 8);
                        if (sectionName.Name == "Meters")
                        {
                            if (element.Table == 5 && element.Block == 37)
                            {
                                cMsg.messageLength = 4;
                            }
                        }
                        
                        // Before an IdleHours read in NewMicroHours, or for an IdleHours element
                        // when glblnIsOverideHoldNeeded is set and the section has no name, the
                        // shutdown-hold command is written through the active controller first.
                        if ((sectionName.Name=="NewMicroHours" && element.Name == "IdleHours") || (Renritia.Common.Utilities.glblnIsOverideHoldNeeded && element.Name=="IdleHours" && sectionName.Name==null))
                        {
                            DLOverrideShutdownHold();                            
                        }
                        // ReadMessage updates cMsg in place, so its response is used from cMsg
                        // below.
                        ReadMessage(cMsg);
                        // MeterHours never receives a value of its own here; it only triggers the
                        // derivation below and then moves on with continue.
                        if (element.Name == "MeterHours")
                        {
                            int switchHours = 0;
                            int standbyHours = 0;
                            int idleHours = 0;
                            // Same derivation as the MicroMonitorHourMeter branch, with the same
                            // response offsets 3, 7, 11, 15 and 19 and the same rule that the
                            // fourth element is IdleHours.
                            if (cMsg.RecivedMessage.m_msgData[0] == 55 && cMsg.RecivedMessage.m_msgData[1] == 5 && cMsg.RecivedMessage.m_msgData[2] == 5)
                            {
                                int counter = 0;
                                foreach (SectionElement innerElement in sectionElements)
                                {
                                    if (innerElement.Name == "MeterHours")
                                        continue;
                                    byte[] byteArray = new byte[4];

                                    if (innerElement.Name == "DieselHours")
                                    {
                                        Array.Copy(cMsg.RecivedMessage.m_msgData, 3, byteArray, 0, 4);
                                        int dieselHours = BitConverter.ToInt32(byteArray, 0);
                                        standbyHours += dieselHours;

                                        byteArray = new byte[4];
                                        Array.Copy(cMsg.RecivedMessage.m_msgData, Convert.ToInt16("15"), byteArray, 0, 4);
                                        int dieselSec = BitConverter.ToInt32(byteArray, 0);
                                        dieselSec = dieselSec % 60;
                                        innerElement.Value = string.Format("{0}:{1:00}", dieselHours, dieselSec);
                                        idleHours += dieselSec;
                                    }
                                    else if (innerElement.Name == "StandbyHours")
                                    {
                                        Array.Copy(cMsg.RecivedMessage.m_msgData, Convert.ToInt16("7"), byteArray, 0, 4);
                                        int standby = BitConverter.ToInt32(byteArray, 0);
                                        standbyHours += standby;

                                        byteArray = new byte[4];
                                        Array.Copy(cMsg.RecivedMessage.m_msgData, Convert.ToInt16("19"), byteArray, 0, 4);
                                        int standbySec = BitConverter.ToInt32(byteArray, 0);
                                        standbySec = standbySec % 60;
                                        innerElement.Value = string.Format("{0}:{1:00}", standby, standbySec);
                                        idleHours += standbySec;
                                    }
                                    else if (innerElement.Name == "SwitchOnHours")
                                    {
                                        int switchOnHoursSec = 0;
                                        Array.Copy(cMsg.RecivedMessage.m_msgData, Convert.ToInt16("11"), byteArray, 0, 4);
                                        int switchHoursControl = BitConverter.ToInt32(byteArray, 0);
                                        int newHours = 0;
                                        if (idleHours > 59)
                                        {
                                            newHours = idleHours / 60;
                                            switchOnHoursSec = idleHours % 60;
                                            switchHoursControl += newHours;
                                        }
                                        else
                                        {
                                            switchOnHoursSec = idleHours;
                                        }
                                        switchHours = switchHoursControl - standbyHours - newHours;
                                        sectionElements[3].Value = string.Format("{0}:{1:00}", switchHours, counter);
                                        innerElement.Value = string.Format("{0}:{1:00}", switchHoursControl, switchOnHoursSec);

                                    }
                                    else if (innerElement.Name == "IdleHours")
                                    {
                                        Renritia.Common.ISectionElement[] newSectionElements = sectionName.GetSectionElements();
                                        if (newSectionElements.Length > 3)
                                        {
                                            SectionElement newElement = newSectionElements[3] as SectionElement;
                                            if (newElement != null && newElement.Name == "IdleHours")
                                            {
                                                object idleValue = GetSectionElementData(cMsg.RecivedMessage, newElement, sectionName.Name);
                                                if (idleValue != null)
                                                {
                                                    string valueStr = idleValue.ToString();
                                                    if (valueStr.IndexOf(":") > 0)
                                                    {
                                                        valueStr = valueStr.Substring(valueStr.IndexOf(":") + 1);
                                                        int.TryParse(valueStr, out counter);
                                                        idleHours += counter;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // For NewMicroHours the outer loop ends here, so elements after
                                // MeterHours are not read at all; for Meters it continues with
                                // calculateFlag set.
                                calculateFlag = true;
                                if(sectionName.Name=="NewMicroHours")
                                    break;
                            }
                            continue;
                        }
                        object value = GetSectionElementData(cMsg.RecivedMessage, element, sectionName.Name);
                        if (value != null)
                        {
                            element.Value = value.ToString();
                            if (element.Name == "SoftwareRevision")
                            {
                                element.Value = GetFormattedSWRevision(element);
                            }
                        }
                    }
                }
                calculateFlag = false;
            }
            return sectionName;
        }

        /// <summary>
        /// Adds the "left:right" values of DieselHours, StandbyHours and IdleHours and carries each
        /// full 60 of the summed right-hand parts into the left-hand total. Example: "10:40",
        /// "5:30" and "2" sum to 17 and 70, giving "18:10". A value that is null or not numeric
        /// makes the call throw, and a value starting with ':' goes to the plain-number branch and
        /// fails to parse.
        /// </summary>
        private string CalculateSwitchOnHours(Renritia.Common.ISection sectionName)
        {
            Renritia.Common.ISectionElement diesel = Renritia.Common.Utilities.GetSectionElement(sectionName, "DieselHours");
            int dieselMin = 0;
            int dieselSec = 0;
            if (diesel.Value.IndexOf(':') > 0)
            {
                dieselMin = Convert.ToInt32(diesel.Value.Substring(0, diesel.Value.IndexOf(':')));
                dieselSec = Convert.ToInt32(diesel.Value.Substring(diesel.Value.IndexOf(':') + 1));
            }
            else
            {
                dieselMin = Convert.ToInt32(diesel.Value);
            }
            Renritia.Common.ISectionElement standBy = Renritia.Common.Utilities.GetSectionElement(sectionName, "StandbyHours");
            int standBymin = 0;
            int standBySec = 0;
            if (standBy.Value.IndexOf(':') > 0)
            {
                standBymin = Convert.ToInt32(standBy.Value.Substring(0, standBy.Value.IndexOf(':')));
                standBySec = Convert.ToInt32(standBy.Value.Substring(standBy.Value.IndexOf(':') + 1));
            }
            else
            {
                standBymin = Convert.ToInt32(standBy.Value);
            }

            Renritia.Common.ISectionElement idle = Renritia.Common.Utilities.GetSectionElement(sectionName, "IdleHours");
            int idlemin = 0;
            int idleSec = 0;
            if (idle.Value.IndexOf(':') > 0)
            {
                idlemin = Convert.ToInt32(idle.Value.Substring(0, idle.Value.IndexOf(':')));
                idleSec = Convert.ToInt32(idle.Value.Substring(idle.Value.IndexOf(':') + 1));
            }
            else
            {
                idlemin = Convert.ToInt32(idle.Value);
            }

            int sawitchHours = dieselMin + standBymin + idlemin;
            int switchSec = dieselSec + standBySec + idleSec;
            int newHours = 0;
            if (switchSec > 59)
            {
                newHours = switchSec / 60;
                sawitchHours += newHours;
                switchSec = switchSec % 60;
            }
            return string.Format("{0}:{1:00}", sawitchHours, switchSec);
        }


        /// <summary>
        /// Converts 2 bytes of signed BCD to an int.
        /// </summary>
        private int ConvertBCD(char[] BCDbuffer)
        {
            // Decodes two packed BCD bytes, high byte first in BCDbuffer[0], into a signed value.
            // A tens, hundreds or thousands nibble of 0xA is blank and adds nothing; 0xB in the
            // hundreds or thousands nibble negates the total built so far. Example: {0x01, 0x25}
            // gives 125, {0xAA, 0x25} gives 25 and {0xAB, 0x25} gives -25. SetSetPoint produces
            // this layout.
            char ch = BCDbuffer[1];
            int Value = 0;

            Value += ch & (char)15; //Low Byte

            if ((ch & (char)0xF0) != 0xA0)
                Value += ((ch & (char)0xF0) >> 4) * 10;

            ch = BCDbuffer[0];

            if ((ch & (char)15) != 10)
            {
                if ((ch & (char)15) == 11)
                    Value *= -1;
                else
                    Value += (ch & (char)15) * 100;
            }

            // The thousands nibble is checked last, so a 0xB here negates the hundreds already
            // added: {0xB1, 0x25} is -(25 + 100) = -125.
            if ((ch & (char)0xF0) != 0xA0)
                if ((ch & (char)0xF0) == 0xb0)
                    Value *= -1;
                else
                    Value += ((ch & (char)0xF0) >> 4) * 1000;

            return Value;
        }

        /// <summary>
        /// Converts 2 bytes of unsigned BCD to a short.
        /// </summary>
        private short ConvertFromBCDtoInt(byte[] buffer)
        {
            // Unsigned form without blank or sign nibbles: {0x01, 0x23} gives 123. Nibbles above 9
            // are added as they are, e.g. 0xF0 in the low byte adds 150.
            return (short)(((buffer[1] & 0x0F) + (((buffer[1] & 0xF0) >> 4) * 10)) + ((buffer[0] & (byte)15) * 100 + ((buffer[0] & (byte)0xF0) >> 4) * 1000));
        }



        /// <summary>
        /// Reads the element's block and finds the seconds value stored in it, where each 2-byte
        /// slot is kept inverted and an unused slot reads 0xFFFF. StandbyHours uses the first slot
        /// only. For other names the slots are scanned in steps of 2 for the first one that is
        /// nonzero after inversion; if the slot after it also has a nonzero first byte, that later
        /// slot wins. The chosen slot's index is saved for IdleHours and DieselHours so a write can
        /// go back to the same place.
        /// </summary>
        private int GetDependentValue(ISectionElement element)
        {
            CMessage cMessage=new CMessage();
            cMessage.table = element.Table;
            cMessage.block = element.Block;
            cMessage.offset = element.ByteOffset;
            cMessage.messageLength = Convert.ToByte(element.BitLength / 8);
            ReadMessage(cMessage);
            COMCOSVRLib.LIIMSG message = cMessage.RecivedMessage;
            // 50 bytes are copied whatever the element length; beyond the returned data they come
            // from the rest of the 256-byte response buffer.
            byte[] byteTable = new byte[50];
            for (int index = 0; index < 50; index++)
            {
                char val = Convert.ToChar(message.m_msgData[Convert.ToByte(index + 3)]);
                byteTable[index] = Convert.ToByte(val);
            }
            int compVal = 0;
            if (element.Name == "StandbyHours")
            {
                byteTable[0] = (byte)~byteTable[0];
                byteTable[1] = (byte)~byteTable[1];
                compVal = (byteTable[0] << 8) + byteTable[1];
            }
            else
            {
                int maxLength = element.BitLength / 8;
                // The two bytes just past the element are set to 0xFF, which invert to zero, so
                // the look-ahead at secs and secs+1 treats the area past the last slot as empty.
                byteTable[maxLength] = 0xFF;
                byteTable[maxLength + 1] = 0xFF;
                bool flag = false;
                int index = 0;
                int secs = 0;
                int incomingLocation = 0;
                while (!flag)
                {
                    byteTable[index] = (byte)~byteTable[index];
                    byteTable[index + 1] = (byte)~byteTable[index + 1];
                    if (byteTable[index] != 0 || byteTable[index + 1] != 0)
                    {
                        flag = true;
                        // Example with maxLength 28: raw bytes FF FF FF FF F1 F0 FF FF … skip
                        // slots 0 and 2; slot 4 inverts to 0x0E 0x0F, giving 0x0E0F = 3599, and
                        // the next slot's first byte inverts to zero, so location 4 is kept.
                        compVal = BitConverter.ToUInt16(new byte[2] { byteTable[index + 1], byteTable[index] }, 0);
                        incomingLocation = index;
                        secs = index + 2;
                        byteTable[secs] = (byte)~byteTable[secs];
                        if (byteTable[secs] != 0)
                        {
                            byteTable[secs + 1] = (byte)~byteTable[secs + 1];
                            compVal = (byteTable[secs] << 8) + byteTable[secs + 1];
                            incomingLocation = secs;
                        }
                    }
                    else
                    {
                        index += 2;
                        // When every slot is empty the loop ends with compVal 0 and location 0.
                        if (index > (maxLength - 2))
                        {
                            flag = true;                            
                        }
                    }
                }
                if (element.Name == "IdleHours")
                {
                    // SetSectionElementDataForHourMeters writes to these saved locations, so an
                    // IdleHours or DieselHours write relies on a read of the same element having
                    // run earlier.
                    Utilities.glbIdleSecondsLocation = incomingLocation;
                }
                else if (element.Name == "DieselHours")
                {
                    Utilities.glbDieselSecondsLocation = incomingLocation;
                }
            }
            return compVal;
        }

        /// <summary>
        /// Gets the data from the buffer.
        /// </summary>
        /// <param name="message">
        /// To get the buffer.
        /// </param>
        /// <param name="sectionElement">
        /// To get element object.
        /// </param>
        /// <returns>
        /// The element data.
        /// </returns>
        private object GetSectionElementData(COMCOSVRLib.LIIMSG message, SectionElement sectionElement, string sectionName)
        {
            // The flag is cleared on every decode. Only the OutOfRange branch on the 32 model sets
            // it, and the caller reads it right after each decode.
            _updateOfftime=false;
            // Decodes one element from a block response into an object whose ToString the callers
            // store. The element's Type is first tried as a .NET type name through Type.GetType;
            // other names are compared with DataTypes member names. Payload starts at response
            // index 3 and only some types honour ByteOffset. The result is null without an active
            // connection or for a type no branch handles, and callers then keep the element's old
            // value.
            if (CommAdapter.ActiveConnection != null)
            {
                System.Type type = System.Type.GetType(sectionElement.Type);

                // Characters run from index 3 for BitLength/8 bytes, ignoring ByteOffset, and stop
                // at the first 0x00; a result that is blank after trimming falls back to
                // DefaultValue, so "   " becomes the default.
                if (type == typeof(string))
                {
                    string strbyte = string.Empty;
                    int i;
                    for (i = 0; i < (sectionElement.BitLength / 8); i++)
                    {
                        char val = Convert.ToChar(message.m_msgData[Convert.ToByte(i + 3)]);
                        // Support older controllers that pad with 0x00.
                        if (val == 0x00)
                        {
                            break;
                        }
                        else
                        {
                            strbyte = strbyte + val.ToString();
                        }
                    }
                    if (strbyte.Trim() == string.Empty)
                    {
                        strbyte = sectionElement.DefaultValue;
                    }
                    return strbyte;
                }
                else
                {
                    // The two bytes at ByteOffset are stored inverted and in BCD, so they are
                    // inverted back first: stored 0xFE 0xDC become 0x01 0x23.
                    if (sectionElement.Type == Common.Enumerations.DataTypes.RHONDA16UNSIGNED.ToString())
                    {                        
                        byte[] byteArray = new byte[2];
                        for (int index = 0; index < 2; index++)
                        {

                            char val = Convert.ToChar(message.m_msgData[Convert.ToByte(index + sectionElement.ByteOffset + 3)]);
                            byteArray[index] = Convert.ToByte(val);
                            byteArray[index] = (byte)~byteArray[index];
                        }
                        // The three hour meters combine two places: the BCD bytes give the tens
                        // (value × 10) and GetDependentValue's seconds slot, read through the
                        // NewMicroHours element of the same name, gives the rest. Example: BCD 123
                        // and 5400 seconds give 1230 + 1 = 1231 and (1.5 − 1) × 60 = 30, shown as
                        // "1231:30", or "1231" when glblnIsRhondaConnected is set.
                        if (sectionElement.Name == "DieselHours" || sectionElement.Name == "StandbyHours" || sectionElement.Name == "IdleHours")
                        {
                            int min = 0;
                            int secRem = (byteArray[0] << 8) + byteArray[1];
                            
                            if (sectionElement.Name == "MaintenanceHourMeter1Configuration" || sectionElement.Name == "MaintenanceHourMeter2Configuration")
                            {
                                if (secRem > 3)
                                {
                                    secRem = 0;
                                }
                            }
                            else
                            {
                                secRem = ConvertFromBCDtoInt(byteArray);
                                secRem = secRem * 10;
                            }
                            // The NewMicroHours section is fetched through SectionReader for each
                            // decode, and GetDependentValue makes a further block read when an
                            // element of the same name exists there.
                            ISection section = SectionReader.GetSection(Common.Enumerations.SectionName.NewMicroHours, ControllerAdapter.ActiveController.FileName, true);
                            ISectionElement[] sectionElements = (ISectionElement[])section.GetSectionElements();
                            foreach (SectionElement element in sectionElements)
                            {
                                if (element.Name == sectionElement.Name)
                                {
                                    int _Compvalue = GetDependentValue(element);
                                    double decimalPlace = _Compvalue / (3600.00);
                                    int fullValue = (int)_Compvalue / 3600;
                                    secRem += fullValue;
                                    // Convert.ToInt32 rounds the fraction to the nearest whole
                                    // number, with halves going to the even neighbour.
                                    min = Convert.ToInt32((decimalPlace - fullValue) * 60);
                                    break;
                                }
                            }
                            if (!Renritia.Common.Utilities.glblnIsRhondaConnected)
                            {
                                return string.Format("{0}:{1:00}", secRem, min);
                            }
                            else
                            {
                                return secRem.ToString();
                            }
                        }
                        else
                        {
                            // Other RHONDA16UNSIGNED elements: MaintenanceHourMeter1Configuration
                            // and MaintenanceHourMeter2Configuration keep the 16-bit value and map
                            // anything above 3 to 0; all others are read as BCD × 10, e.g. 0x00
                            // 0x45 gives 450. Whole hours from a same-name NewMicroHours element
                            // are then added, and the sum is cast to UInt16, wrapping past 65535.
                            UInt16 hourMeterVals = (UInt16)((byteArray[0]<<8) + byteArray[1]);

                            if (sectionElement.Name != "MaintenanceHourMeter1Configuration" && sectionElement.Name != "MaintenanceHourMeter2Configuration")
                            {
                                hourMeterVals = (UInt16)ConvertFromBCDtoInt(byteArray);
                                hourMeterVals = (UInt16)(hourMeterVals * 10);                                
                            }
                            else
                                if (hourMeterVals > 3)
                                {
                                    hourMeterVals = 0;
                                }

                            ISection section = SectionReader.GetSection(Common.Enumerations.SectionName.NewMicroHours, ControllerAdapter.ActiveController.FileName, true);
                            ISectionElement[] sectionElements = (ISectionElement[])section.GetSectionElements();
                            foreach (SectionElement element in sectionElements)
                            {
                                if (element.Name == sectionElement.Name)
                                {
                                    int compvalue = GetDependentValue(element);
                                    hourMeterVals = (UInt16)(hourMeterVals + (compvalue / 3600));
                                    break;
                                }
                            }
                            return hourMeterVals.ToString();
                        }
                    }
                    else if (sectionElement.Type == Common.Enumerations.DataTypes.UNSIGNED_BIT_FIELD.ToString())
                    {
                        // shifter[n] is a mask of the n low bits, so BitLength must be 0–8. The
                        // two data bytes at index 3 and 4 are inverted back for Configuration and
                        // for Functional on the 16 model; on the 32 model Functional bytes are
                        // used as read.
                        int[] shifter = new int[9] { 0, 1, 3, 7, 15, 31, 63, 127, 255 };
                        char ch = '\0';                        
                        byte[] byteArray = new byte[2];
                        for (int Index = 0; Index < 2; Index++)
                        {
                            char val = Convert.ToChar(message.m_msgData[Convert.ToByte(Index + 3)]);
                            byteArray[Index] = Convert.ToByte(val);
                            if (sectionName == "Configuration" || (sectionName == "Functional" && !_is32Config))
                            {
                                byteArray[Index] = (byte)~byteArray[Index];
                            }
                        }

                        // Each decode in Configuration records its two bytes in configBuffer: the
                        // first decode of a read fills slots 0–1 and every later one overwrites
                        // slots 2–3, so with two blocks the buffer ends holding the first decoded
                        // block and the last decoded block.
                        if (sectionName == "Configuration")
                        {
                            if (configBufferInitValuesSet)
                            {
                                for (int index = 0; index < 2; index++)
                                {
                                    configBuffer[index + 2] = byteArray[index];
                                }
                            }
                            else
                            {
                                for (int index = 0; index < 2; index++)
                                {
                                    configBuffer[index] = byteArray[index];
                                }
                                configBufferInitValuesSet = true;
                            }
                            
                        }
                        // Functional records its bytes in funcBuffer by the same rule, using the
                        // bytes exactly as decoded above for the current model.
                        if (sectionName == "Functional")
                        {
                            if (funcBufferInitValuesSet)
                            {
                                for (int index = 0; index < 2; index++)
                                {
                                    funcBuffer[index + 2] = byteArray[index];
                                }
                            }
                            else
                            {                                
                                for (int index = 0; index < 2; index++)
                                {
                                    funcBuffer[index] = byteArray[index];
                                }
                                funcBufferInitValuesSet = true;
                            }

                        }
                        // On the 32 model OutOfRange takes byte 0 whatever its ByteOffset and sets
                        // _updateOfftime when bit 2 (0x04) of that byte is 1.
                        if (sectionElement.Name == "OutOfRange" && _is32Config)
                        {
                            ch = Convert.ToChar(byteArray[0]);
                            if (((byte)(byteArray[0] & 0x04) >> 2) == 1)
                            {
                                _updateOfftime = true;
                            }
                        }
                        else
                        {
                            ch = Convert.ToChar(byteArray[sectionElement.ByteOffset]);
                        }
                        // Example: byte 0xB5 with BitOffset 2 and BitLength 3 gives (0xB5 >> 2) &
                        // 7 = 45 & 7 = 5, returned as "5".
                        if (sectionElement.ByteOffset <= byteArray.Length)
                            return Convert.ToInt32((char)((ushort)(ch >> sectionElement.BitOffset) & (ushort)shifter[sectionElement.BitLength])).ToString();
                    }
                    else if (sectionElement.Type == Common.Enumerations.DataTypes.MONHOURMINASDECIHOUR16.ToString())
                    {
                        // Reads 8 data bytes, copies BitLength/8 of them (at least one) from
                        // ByteOffset into the BCD buffer without swapping, and scales by 0.1:
                        // {0x01, 0x25} gives 12.5. With a single byte the second slot stays zero,
                        // so only hundreds and thousands come from the data.
                        char[] BCDbuffer = new char[20];
                        int length = sectionElement.BitLength / 8;
                        if (length == 0)
                        {
                            length = 1;
                        }

                        byte[] byteArray = new byte[8];
                        for (int index = 0; index < 8; index++)
                        {
                            char ch = Convert.ToChar(message.m_msgData[Convert.ToByte(index + 3)]);
                            byteArray[index] = Convert.ToByte(ch);
                        }

                        Array.Copy(byteArray, sectionElement.ByteOffset, BCDbuffer, 0, length);

                        float calculatedVal = 0;

                        calculatedVal = ((float)ConvertBCD(BCDbuffer) * 0.1f);
                        return calculatedVal.ToString();
                    }
                    else if (sectionElement.Type == Common.Enumerations.DataTypes.BCDWITH3BELOWDECIMALADDRESS16.ToString())
                    {
                        // The two bytes at ByteOffset are swapped before decoding, so the device
                        // holds the low BCD byte first: stored 0x25 0x01 decode as 125. ByteOffset
                        // must leave room for the pair inside the 32 copied bytes.
                        char[] BCDbuffer = new char[32];
                        int length = sectionElement.BitLength / 8;
                        if (length == 0)
                        {
                            length = 1;
                        }

                        byte[] byteArray = new byte[32];
                        for (int index = 0; index < 32; index++)
                        {
                            char ch = Convert.ToChar(message.m_msgData[Convert.ToByte(index + 3)]);
                            byteArray[index] = Convert.ToByte(ch);
                        }


                        byte chVar = byteArray[sectionElement.ByteOffset];
                        byteArray[sectionElement.ByteOffset] = byteArray[sectionElement.ByteOffset + 1];
                        byteArray[sectionElement.ByteOffset + 1] = chVar;

                        bool switchOffline = false;
                        // For 2RA, 3RA and ATS a 0xBB in either byte makes the result "---"; the
                        // number is still computed below but not returned.
                        if (sectionElement.Abbrevation == "2RA" || sectionElement.Abbrevation == "3RA" || sectionElement.Abbrevation =="ATS")
                        {
                            if (byteArray[sectionElement.ByteOffset] == 0xBB || byteArray[sectionElement.ByteOffset + 1] == 0xBB)
                            {
                                switchOffline = true;
                            }
                        }

                        Array.Copy(byteArray, sectionElement.ByteOffset, BCDbuffer, 0, length);

                        float calculatedVal = 0;
                        // WT and CDT are returned unscaled, so 125 stays 125; every other
                        // abbreviation in this branch is scaled by 0.1 to 12.5.
                        if (sectionElement.Abbrevation == "WT" || sectionElement.Abbrevation == "CDT")
                        {
                            calculatedVal = ((float)ConvertBCD(BCDbuffer));
                        }
                        else
                        {
                            calculatedVal = ((float)ConvertBCD(BCDbuffer) * 0.1f);
                        }
                        if (switchOffline)
                        {
                            return "---";
                        }
                        else
                        {
                            return calculatedVal.ToString();
                        }
                    }
                    else if (sectionElement.Type == Common.Enumerations.DataTypes.BCDWITH3BELOWDECIMALADDRESSSUCTION16.ToString())
                    {
                        char[] BCDbuffer = new char[32];
                        int length = sectionElement.BitLength / 8;
                        if (length == 0)
                        {
                            length = 1;
                        }

                        byte[] byteArray = new byte[32];
                        for (int index = 0; index < 32; index++)
                        {
                            char ch = Convert.ToChar(message.m_msgData[Convert.ToByte(index + 3)]);
                            byteArray[index] = Convert.ToByte(ch);
                        }


                        byte chVar = byteArray[sectionElement.ByteOffset];
                        byteArray[sectionElement.ByteOffset] = byteArray[sectionElement.ByteOffset + 1];
                        byteArray[sectionElement.ByteOffset + 1] = chVar;

                        Array.Copy(byteArray, sectionElement.ByteOffset, BCDbuffer, 0, length);

                        float calculatedVal = 0;

                        // For SUCT the thousands nibble is forced to 0xA (blank) while the
                        // hundreds digit is kept, so at most 999 decodes before scaling. Example:
                        // stored 0x25 0x31 swap to 0x31 0x25, become 0xA1 0x25 and decode as 125,
                        // i.e. 12.5.
                        if (sectionElement.Abbrevation == "SUCT")
                        {
                            chVar = Convert.ToByte(BCDbuffer[0]);
                            chVar = (byte)(chVar & (byte)0x0F);

                            chVar = (byte)(chVar | (byte)0xA0);

                            BCDbuffer[0] = Convert.ToChar(chVar);
                        }
                        calculatedVal = ((float)ConvertBCD(BCDbuffer) * 0.1f);
                        if (sectionElement.Abbrevation == "SUCT")
                        {
                            // When exactly one of glblnIsSummitFahrenheit and
                            // glblnIsRhondaFahrenheit is set the scaled value is multiplied by 10
                            // (12.5 becomes 125); when both or neither are set it is multiplied by
                            // 14.503.
                            if ((Utilities.glblnIsSummitFahrenheit && !Utilities.glblnIsRhondaFahrenheit) || (!Utilities.glblnIsSummitFahrenheit && Utilities.glblnIsRhondaFahrenheit))
                            {
                                calculatedVal = calculatedVal * 10;
                            }
                            else
                            {
                                calculatedVal = calculatedVal*14.503f;
                            }
                        }
                        return calculatedVal.ToString();
                    }
                    else if (sectionElement.Type == Common.Enumerations.DataTypes.BCDWITH2BELOWDECIMALADDRESS16.ToString())
                    {
                        // Same byte swap and 0.1 scaling as the three-below type, without the
                        // offline check or the unscaled abbreviations.
                        char[] BCDbuffer = new char[32];
                        int length = sectionElement.BitLength / 8;
                        if (length == 0)
                        {
                            length = 1;
                        }

                        byte[] byteArray = new byte[32];
                        for (int index = 0; index < 32; index++)
                        {
                            char ch = Convert.ToChar(message.m_msgData[Convert.ToByte(index + 3)]);
                            byteArray[index] = Convert.ToByte(ch);
                        }

                        byte chVar = byteArray[sectionElement.ByteOffset];
                        byteArray[sectionElement.ByteOffset] = byteArray[sectionElement.ByteOffset + 1];
                        byteArray[sectionElement.ByteOffset + 1] = chVar;

                        Array.Copy(byteArray, sectionElement.ByteOffset, BCDbuffer, 0, length);

                        float calculatedVal = 0;

                        calculatedVal = ((float)ConvertBCD(BCDbuffer) * 0.1f);
                        return calculatedVal.ToString();
                    }
                    else if (sectionElement.Type == Common.Enumerations.DataTypes.STRING8.ToString())
                    {
                        // STRING8 characters are stored complemented: each byte from index 3 is
                        // inverted, so a stored 0xFF ends the string and a stored 0xBE reads as
                        // 'A'.
                        string strbyte = string.Empty;

                        for (int i = 0; i < (sectionElement.BitLength / 8); i++)
                        {
                            char ch = (char)(byte)~Convert.ToChar(message.m_msgData[Convert.ToByte(i + 3)]);

                            if (ch == 0x00)
                            {
                                break;
                            }
                            else
                            {
                                strbyte = strbyte + ch.ToString();
                            }
                        }
                        if (strbyte.Trim() == string.Empty)
                        {
                            strbyte = sectionElement.DefaultValue;
                        }
                        return strbyte;
                    }
                    else if (type == typeof(int) || sectionElement.Type == Common.Enumerations.DataTypes.UNSIGNED_8_16_32.ToString() || sectionElement.Type == Common.Enumerations.DataTypes.LINE_SCALING.ToString())
                    {
                        string strbyte = string.Empty;
                        // Sub-byte fields read one byte at ByteOffset and extract a 1- or 2-bit
                        // field. 2-bit fields are handled only at offsets 0, 2, 4 and 6, another
                        // offset returns the whole byte, and widths 3–7 return an empty string.
                        // Example: byte 0x9C with a 2-bit field at offset 2 gives (0x9C & 0x0C) >>
                        // 2 = 3.
                        if (sectionElement.BitLength < 8)
                        {
                            byte val;
                            val = message.m_msgData[Convert.ToByte(Convert.ToInt32(sectionElement.ByteOffset) + 3)];
                            if (sectionElement.BitLength == 2)
                            {
                                switch (sectionElement.BitOffset)
                                {
                                    case 0:
                                        val = (byte)(val & 0x03);
                                        break;
                                    case 2:
                                        val = (byte)(val & 0x0C);
                                        val = (byte)(val >> 2);
                                        break;
                                    case 4:
                                        val = (byte)(val & 0x30);
                                        val = (byte)(val >> 4);
                                        break;
                                    case 6:
                                        val = (byte)(val & 0xC0);
                                        val = (byte)(val >> 6);
                                        break;
                                }
                                strbyte = val.ToString();
                            }
                            else if (sectionElement.BitLength == 1)
                            {
                                switch (sectionElement.BitOffset)
                                {
                                    case 0:
                                        val = (byte)(val & 0x01);
                                        break;
                                    case 1:
                                        val = (byte)(val & 0x02);
                                        val = (byte)(val >> 1);
                                        break;
                                    case 2:
                                        val = (byte)(val & 0x04);
                                        val = (byte)(val >> 2);
                                        break;
                                    case 3:
                                        val = (byte)(val & 0x08);
                                        val = (byte)(val >> 3);
                                        break;
                                    case 4:
                                        val = (byte)(val & 0x10);
                                        val = (byte)(val >> 4);
                                        break;
                                    case 5:
                                        val = (byte)(val & 0x20);
                                        val = (byte)(val >> 5);
                                        break;
                                    case 6:
                                        val = (byte)(val & 0x40);
                                        val = (byte)(val >> 6);
                                        break;
                                    case 7:
                                        val = (byte)(val & 0x80);
                                        val = (byte)(val >> 7);
                                        break;
                                }
                                strbyte = val.ToString();
                            }
                            return strbyte;
                        }
                        else
                        {
                            // Wider values ignore ByteOffset, join the bytes from index 3 as
                            // two-digit hex, pad to 8 digits and reverse the byte order, so the
                            // device's low byte comes first: 0x34 0x12 give "34120000", then
                            // 0x00001234 = 4660. A 4-byte value whose last byte is 0x80 or more
                            // comes out negative.
                            for (int index = 0; index < sectionElement.BitLength / 8; index++)
                            {
                                char ch = Convert.ToChar(message.m_msgData[Convert.ToByte(index + 3)]);
                                string hexVals = string.Format("{0:x}", Convert.ToInt32(ch));
                                if (hexVals.Length == 1)
                                    hexVals = "0" + hexVals;
                                strbyte = strbyte + hexVals;
                            }

                            strbyte = strbyte.PadRight(8, '0');
                            int strtoI = int.Parse(strbyte, System.Globalization.NumberStyles.HexNumber);
                            return ConvertEndian(strtoI);
                        }
                    }
                    else
                    {
                        // A System.Byte element returns the first data byte itself, boxed as a
                        // byte.
                        if (type == typeof(byte))
                        {
                            char ch = Convert.ToChar(message.m_msgData[Convert.ToByte(3)]);
                            byte btData = Convert.ToByte(ch);
                            return btData;
                        }
                        else if (type == null)
                        {//Since we will be repeating the same values here.
                            // Names that are not .NET types are parsed as DataTypes members; the
                            // floating group reads the first BitLength/8 bytes from index 3 as a
                            // Single with missing bytes zero, so BitLength may not exceed 32
                            // because btData holds 4 bytes.
                            if (Enum.IsDefined(typeof(Common.Enumerations.DataTypes), sectionElement.Type))
                            {
                                switch ((Common.Enumerations.DataTypes)Enum.Parse(typeof(Common.Enumerations.DataTypes), sectionElement.Type))
                                {
                                    case Common.Enumerations.DataTypes.TYPE_LONG:
                                    case Common.Enumerations.DataTypes.TYPE_DOUBLE:
                                    case Common.Enumerations.DataTypes.TYPE_UNSIGNEDLONG:
                                        {
                                            byte[] btData = new byte[4];
                                            for (int strDum = 0; strDum < (sectionElement.BitLength / 8); strDum++)
                                            {
                                                char ch = Convert.ToChar(message.m_msgData[Convert.ToByte(strDum + 3)]);
                                                btData[strDum] = Convert.ToByte(ch);
                                            }
                                            return BitConverter.ToSingle(btData, 0);
                                        }
                                    // TYPE_BOOLEAN is decoded exactly like the floating types and
                                    // yields a Single, not a bool.
                                    case Common.Enumerations.DataTypes.TYPE_BOOLEAN:
                                        {
                                            byte[] btData = new byte[4];
                                            for (int strDum = 0; strDum < (sectionElement.BitLength / 8); strDum++)
                                            {
                                                char ch = Convert.ToChar(message.m_msgData[Convert.ToByte(strDum + 3)]);
                                                btData[strDum] = Convert.ToByte(ch);
                                            }
                                            return BitConverter.ToSingle(btData, 0);
                                        }
                                    case Common.Enumerations.DataTypes.TYPE_DECIMALHEXTOFACTOR:
                                        {
                                            byte[] btData = new byte[1];
                                            char ch = Convert.ToChar(message.m_msgData[Convert.ToByte(3)]);
                                            btData[0] = Convert.ToByte(ch);
                                            // Example: a stored 90 gives 90 / 18 = 5.0, the
                                            // inverse of the multiplication by 18 in
                                            // SetSectionElementData.
                                            return (float)(btData[0] / 18.00);
                                        }
                                    case Common.Enumerations.DataTypes.TYPE_FLOAT:
                                        {
                                            byte[] btData = new byte[4];
                                            for (int strDum = 0; strDum < (sectionElement.BitLength / 8); strDum++)
                                            {
                                                char ch = Convert.ToChar(message.m_msgData[Convert.ToByte(strDum + 3)]);
                                                btData[strDum] = Convert.ToByte(ch);
                                            }
                                            return BitConverter.ToSingle(btData, 0);
                                        }
                                    case (Common.Enumerations.DataTypes.TYPE_RO_UNSIGNEDLONG):
                                        {
                                            // Only the first data byte is returned, whatever
                                            // BitLength says.
                                            return Convert.ToInt32(message.m_msgData[Convert.ToByte(3)].ToString());
                                        }
                                    case (Common.Enumerations.DataTypes.TYPE_NC_STRING):
                                        {
                                            // The array has BitLength/8 entries but only the first
                                            // BitLength/8 − 3 are filled from the response; the
                                            // last three stay zero before the comma-separated
                                            // conversion. Example: 64 bits give 8 entries with 5
                                            // copied.
                                            byte[] btData = new byte[(sectionElement.BitLength / 8)];
                                            for (int strDum = 0; strDum < ((sectionElement.BitLength / 8) - 3); strDum++)
                                            {
                                                char ch = Convert.ToChar(message.m_msgData[Convert.ToByte(strDum + 3)]);
                                                btData[strDum] = Convert.ToByte(ch);
                                            }
                                            return Utilities.ConvertByteArrayToCommaSeparatedString(btData);
                                        }
                                }
                            }

                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Set the SetPoint Values.
        /// </summary>
        /// <param name="SetpointSection"></param>
        /// <returns></returns>
        private byte[] SetSetPoint(Section SetpointSection)
        {
            // Packs each set-point element that has a value into two BCD bytes in the layout
            // ConvertBCD reads: the value times 10, thousands and hundreds in the first byte, tens
            // and units in the second, with 0xA as blank and 0xB as minus. The 8-byte result has
            // room for four valued elements; elements with a null Value are skipped without taking
            // a slot.
            byte[] setPoints = new byte[8];
            ISectionElement[] setPointElements = SetpointSection.GetSectionElements();
            int outCounter = 0;
            foreach (ISectionElement elements in setPointElements)
            {
                int firstDecimal = 0;
                int endDecimal = 0;
                if (elements.Value != null)
                {
                    // decimal.Parse uses the current culture, and the short cast truncates toward
                    // zero: "2.56" gives 25.
                    short val = (short)(decimal.Parse(elements.Value) * 10);
                    // Values strictly between -10.0 and 10.0: the first byte is 0xAA (170, both
                    // blank) or 0xBA (186, minus then blank). Example: -2.5 gives 0xBA 0x25, which
                    // ConvertBCD decodes as -25, i.e. -2.5 after scaling.
                    if (val < 100 && val > -100)
                    {
                        if (val < 0)
                        {
                            setPoints[outCounter] = 186;
                            val = (short)(val * -1);
                        }
                        else
                        {
                            setPoints[outCounter] = 170;
                        }
                    }
                    else
                    {
                        // Example: -12.5 gives 125 and a first byte of 176 + 1 = 0xB1, which
                        // decodes as -(25 + 100).
                        if (val < 0)
                        {
                            val = (short)(val * -1);
                            firstDecimal = val / 100;
                            setPoints[outCounter] = (byte)(176 + firstDecimal);
                        }
                        else
                        {
                            // Example: 45.6 gives 456; thousands 0 becomes 0xA and hundreds 4
                            // stays, so 0xA4 then 0x56. 102.5 gives 1025 with hundreds 0 turned
                            // into 0xA, so 0x1A then 0x25, which still decodes as 1025 because a
                            // blank nibble adds nothing.
                            firstDecimal = val / 1000;
                            if (firstDecimal == 0)
                            {
                                firstDecimal = 10;
                            }
                            endDecimal = (val % 1000) / 100;
                            if (endDecimal == 0)
                            {
                                endDecimal = 10;
                            }
                            setPoints[outCounter] = (byte)((firstDecimal << 4) + endDecimal);
                        }
                    }
                    outCounter++;
                    // The second byte carries the tens and units of the now positive value: 456
                    // gives 0x56 and 25 gives 0x25.
                    firstDecimal = ((val % 1000) % 100 / 10);
                    endDecimal = ((val % 1000) % 100 % 10);
                    setPoints[outCounter] = (byte)((firstDecimal << 4) + endDecimal);
                    outCounter++;
                }
            }
            return setPoints;
        }

        /// <summary>
        /// Converts an int to 2 bytes of BCD.
        /// </summary>
        private void ConvertIntToBCD(int theInt, byte[] buffer)
        {
            // Writes a non-negative value below 9999 as four BCD digits, thousands and hundreds in
            // buffer[0] and tens and units in buffer[1]; 9999 or more becomes 0x99 0x99. Example:
            // 123 is padded to "0123" and becomes 0x01 0x23. buffer needs at least two entries.
            byte[] conV = new byte[4];
            if (theInt >= 9999)
            {
                buffer[0] = 0x99;
                buffer[1] = 0x99;
                return;
            }

            string value = theInt.ToString().PadLeft(4, '0');
            try
            {
                conV[0] = (byte)value[0];
                conV[1] = (byte)value[1];
                conV[2] = (byte)value[2];
                conV[3] = (byte)value[3];
            }
            catch (System.Exception)
            {
            }
            buffer[0] = (byte)(((conV[0] - 0x30) << 4) + (conV[1] - (byte)0x30));
            buffer[1] = (byte)(((conV[2] - 0x30) << 4) + (conV[3] - (byte)0x30));
        }

        /// <summary>
        /// Sets the data to the Control via ObnoDex Standard Read/Write.
        /// </summary>
        /// <param name="sectionName">
        /// Section Name.
        /// </param>
        /// <param name="cMessage">
        /// Not used.
        /// </param>
        /// <returns>
        /// The Section information.
        /// </returns>
        public Renritia.Common.ISection SetSectionInformation(ISection sectionName, CMessage cMessage)
        {
            // Writes the section's values to the controller and returns the same section; cMessage
            // is not used. Meters writes the two maintenance pairs; Configuration and Functional
            // write the set points as one block, then rebuild whole bit-field blocks from the
            // bytes saved by the last read; other sections write element by element. Every
            // exception is logged and rethrown, so a failure stops the remaining writes while
            // earlier ones stay on the device.
            try
            {
                SectionElement[] sectionElements = (SectionElement[])sectionName.GetSectionElements();

                //IF the sectionname is meters handle the meters for writing hour meters to move back to old microcp8051 unit
                if (sectionName.Name == "Meters")
                {
                    // One 4-byte buffer serves each pair: the configuration pair uses the first,
                    // the meter pair the second. Element 1 of a pair fills bytes 0–1 and waits;
                    // element 2 fills bytes 2–3 and triggers a single 4-byte write of the inverted
                    // buffer, so element 1 has to come before element 2 in the list.
                    byte[] maintenanceHourMeter1Configuration = new byte[4];
                    byte[] maintenanceHourMeter1 = new byte[4];
                    foreach (SectionElement element in sectionElements)
                    {
                        byte[] bytval = new byte[2];
                        byte[] bytArray = new byte[4];
                        if (element.Name == "MaintenanceHourMeter1Configuration" || element.Name == "MaintenanceHourMeter2Configuration")
                        {
                            // Configuration values are written as plain 16-bit big-endian numbers:
                            // 3 gives 0x00 0x03, which the inversion below turns into 0xFF 0xFC.
                            int elementValue = Convert.ToInt32(element.Value);
                            bytval[0] = (byte)(elementValue >> 8);
                            bytval[1] = (byte)(elementValue & 0xFF);

                            if (element.Name == "MaintenanceHourMeter1Configuration")
                            {
                                maintenanceHourMeter1Configuration[0] = bytval[0];
                                maintenanceHourMeter1Configuration[1] = bytval[1];
                                continue;
                            }
                            else
                            {
                                maintenanceHourMeter1Configuration[2] = bytval[0];
                                maintenanceHourMeter1Configuration[3] = bytval[1];
                                for (int bitCount = 0; bitCount < 4; bitCount++)
                                {
                                    bytArray[bitCount] = (byte)~maintenanceHourMeter1Configuration[bitCount];
                                }
                            }
                        }
                        else if (element.Name == "MaintenanceHourMeter1" || element.Name == "MaintenanceHourMeter2")
                        {
                            // Meter values are divided by 10 and stored as BCD: 1234 becomes 123,
                            // then 0x01 0x23, inverted when the second element of the pair is
                            // reached.
                            int elementValue = Convert.ToInt32(element.Value);
                            elementValue = elementValue / 10;
                            ConvertIntToBCD(elementValue, bytval);
                            if (element.Name == "MaintenanceHourMeter1")
                            {
                                maintenanceHourMeter1[0] = bytval[0];
                                maintenanceHourMeter1[1] = bytval[1];
                                continue;
                            }
                            else
                            {
                                maintenanceHourMeter1[2] = bytval[0];
                                maintenanceHourMeter1[3] = bytval[1];
                                for (int bitCount = 0; bitCount < 4; bitCount++)
                                {
                                    bytArray[bitCount] = (byte)~maintenanceHourMeter1[bitCount];
                                }
                            }
                        }
                        else
                        {
                            continue;
                        }

                        CMessage cMsg1 = new CMessage();
                        cMsg1.table = element.Table;
                        cMsg1.block = element.Block;
                        cMsg1.messageLength = 4;
                        // The write goes to the second element's table and block with length 4, so
                        // the first element's table and block are not used.
                        WriteStandardCtrlMessage(cMsg1, bytArray);
                    }
                }
                else
                {
                    if (sectionName.Name == "Configuration" || sectionName.Name == "Functional")
                    {
                        // Elements are mapped only when they have a value and are not headings;
                        // names containing "setpoint" go to a separate list that is written first
                        // as one block.
                        tbMapper = new System.Collections.Generic.Dictionary<string, ArrayList>();
                        ArrayList setPointElements = new ArrayList();

                        try
                        {
                            foreach (SectionElement element in sectionElements)
                            {
                                if (element.Type == "Heading")
                                {
                                    continue;
                                }
                                if (element.Name.ToLower().Contains("setpoint"))
                                {
                                    setPointElements.Add(element);
                                }
                                else
                                {
                                    if (element.Value != null)
                                    {
                                        AddSectionElementToMapper(element);
                                    }
                                }
                            }
                            if (setPointElements.Count > 0)
                            {
                                Section setPointSection = new Section();
                                setPointSection.SetSectionElements(setPointElements);
                                // The set points go to table 5, block 23 with length 6, so only
                                // the first 6 of the 8 packed bytes, three set points, are sent.
                                byte[] SetSetPoints = SetSetPoint(setPointSection);
                                CMessage cMsg1 = new CMessage();
                                cMsg1.table = 5;
                                cMsg1.block = 23;
                                cMsg1.messageLength = 6;
                                WriteStandardCtrlMessage(cMsg1, SetSetPoints);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            AuditHandler.LogError("SetPointSection Catch: " + ex.ToString());
                            throw ex;
                        }
                        // These locals walk configBuffer and funcBuffer in the order the read
                        // filled them: the first key takes slots 0–1 and a later key slots 2–3, so
                        // the write expects tbMapper to yield its keys in the same order as the
                        // read that filled the buffers.
                        bool configBuffInit=false;
                        bool funcBuffInit = false;
                        string offTime = "";
                        foreach (string key in tbMapper.Keys)
                        {
                            string[] TableBlock = key.ToString().Split('$');
                            int table = int.Parse(TableBlock[0]);
                            int block = int.Parse(TableBlock[1]);
                            // dataVal starts as 2 bytes and grows to 4 for the 32-model Functional
                            // write.
                            byte[] dataVal = new byte[2];
                            if (sectionName.Name == "Configuration")
                            {
                                try
                                {

                                    // Once configBuffInit is set it stays set, so every key after
                                    // the first takes slots 2–3.
                                    if (configBuffInit)
                                    {
                                        for (int i = 0; i < 2; i++)
                                        {
                                            dataVal[i] = configBuffer[i + 2];
                                        }
                                    }
                                    else
                                    {
                                        for (int i = 0; i < 2; i++)
                                        {
                                            dataVal[i] = configBuffer[i];
                                        }
                                        configBuffInit = true;
                                    }
                                }
                                catch(System.Exception exNew)
                                {
                                    AuditHandler.LogError("Configuration Catch: " + "InitializeConfigInitValues:" + configBuffInit.ToString() + exNew.ToString());
                                    throw exNew;
                                }
                            }
                            else if (sectionName.Name == "Functional")
                            {

                                try
                                {
                                    // On the 16 model funcBuffInit toggles, so keys alternate
                                    // between slots 0–1 and 2–3; on the 32 model four bytes come
                                    // from slots 0–3 and the key loop ends after the first write.
                                    int bufferSize = 2;
                                    if (_is32Config)
                                    {
                                        bufferSize = 4;
                                    }
                                    System.Array.Resize(ref dataVal, bufferSize);
                                    if (funcBuffInit)
                                    {
                                        for (int i = 0; i < bufferSize; i++)
                                        {
                                            dataVal[i] = funcBuffer[i + 2];
                                        }
                                        funcBuffInit = false;
                                    }
                                    else
                                    {
                                        for (int i = 0; i < bufferSize; i++)
                                        {
                                            dataVal[i] = funcBuffer[i];
                                        }
                                        funcBuffInit = true;
                                    }
                                }
                                catch (System.Exception exNew)
                                {
                                    AuditHandler.LogError("Functional Catch: " + "InitializeFuncInitValues:" + funcBuffInit.ToString() + exNew.ToString());
                                    throw exNew;
                                }
                            }
                            // Every element of the whole section whose table and block equal the
                            // current key has its field cleared in dataVal[ByteOffset] and
                            // replaced by the new value. Example: value 5 with BitOffset 2 and
                            // BitLength 3 turns 0xFF into (0xFF & ~0x1C) | 0x14 = 0xF7.
                            int[] shifter = new int[9] { 0, 1, 3, 7, 15, 31, 63, 127, 255 };
                            foreach (SectionElement element in sectionElements)
                            {
                                string initialOutputtable = string.Format("Element:{0}, ByteOffset:{1}, BitLength:{2}, Is32Config:{3}, BufferSize:{4}, TableBlockLength: {5}", element.Name,element.ByteOffset,element.BitLength,_is32Config.ToString(),dataVal.Length,TableBlock.Length);
                                try
                                {
                                    // On the 32 model OutOfRange is matched against 0/107 instead
                                    // of the key. table and block are reassigned for every
                                    // element, so after this loop they hold the values set for the
                                    // last element, and the write below goes to that table and
                                    // block.
                                    if (element.Name == "OutOfRange" && _is32Config)
                                    {
                                        table = 0;
                                        block = 107;
                                    }
                                    else
                                    {
                                        table = int.Parse(TableBlock[0]);
                                        block = int.Parse(TableBlock[1]);
                                    }
                                    initialOutputtable = initialOutputtable + string.Format(", Table: {0}, Block: {1}", table, block);
                                    if (element.Table == table && element.Block == block)
                                    {
                                        {
                                            byte byt = 0;
                                            byte BinVal = 0;
                                            byte inverter = 0;
                                            byt = byte.Parse(element.Value);
                                            byt <<= element.BitOffset;

                                            BinVal = dataVal[element.ByteOffset];
                                            inverter = (byte)(shifter[element.BitLength] << element.BitOffset);
                                            inverter = (byte)~inverter;
                                            BinVal &= inverter;
                                            // The 32-model OutOfRange value is complemented and
                                            // cut to the low 4 bits before merging: value 1 at
                                            // BitOffset 0 merges as 0x0E.
                                            if (element.Name == "OutOfRange" && _is32Config)
                                            {
                                                byt = (byte)~byt;
                                                byt = (byte)(byt & 0x0F);
                                            }
                                            BinVal |= byt;
                                            dataVal[element.ByteOffset] = BinVal;

                                            if (element.Name == "OffTime")
                                            {
                                                offTime = element.Value;
                                            }
                                        }
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    AuditHandler.LogError("For Elements catch: " + initialOutputtable + System.Environment.NewLine + ex.ToString());
                                    throw ex;
                                }
                            }
                            // For Configuration this runs whenever an OffTime element was seen;
                            // for Functional only when funcBuffInit has just toggled back to
                            // false. Bit 2 of the OffTime value is copied into bit 2 of byte 0:
                            // "4" sets 0x04 and "0" clears it, and offTime is then emptied. A
                            // non-numeric OffTime throws in Convert.ToByte.
                            if (!funcBuffInit && offTime != "")
                            {
                                byte offTimeVal = System.Convert.ToByte(offTime);
                                offTimeVal = (byte)(offTimeVal & 0x04);
                                byte val = dataVal[0];
                                val = (byte)(val & 0xFB);
                                val = (byte)(val | offTimeVal);
                                dataVal[0] = val;
                                offTime = "";
                            }
                            // The device holds these blocks inverted, matching the inversion
                            // GetSectionElementData undoes on read, so every byte is complemented
                            // just before sending.
                            for (int index = 0; index < dataVal.Length; index++)
                            {
                                dataVal[index] = (byte)~dataVal[index];
                            }
                            {
                                CMessage cMsg = new CMessage();
                                cMsg.table = table;
                                cMsg.block = block;
                                cMsg.messageLength = System.Convert.ToByte(dataVal.Length);
                                // Only the first two bytes of dataVal go to the block chosen
                                // above; bit 2 of byte 2 is set when offTime is "4" and cleared
                                // otherwise, and bytes 2–3 are complemented back to their plain
                                // form for the second write. The loop then ends, so later keys are
                                // not written on the 32 model.
                                if (sectionName.Name == "Functional" && _is32Config)
                                {
                                    try
                                    {
                                        byte val = dataVal[0];
                                        byte val1 = dataVal[2];
                                        if (offTime == "4")
                                        {
                                            val = (byte)(val & 0xFF);
                                            val1 = (byte)(val1 | 0x04);
                                        }
                                        else
                                        {
                                            val1 = (byte)(val1 & 0xFB);
                                        }
                                        dataVal[0] = val;
                                        dataVal[2] = val1;
                                        cMsg.messageLength = System.Convert.ToByte(2);
                                        WriteStandardCtrlMessage(cMsg, dataVal);

                                        byte[] MoreVal = new byte[2];
                                        MoreVal[0] = (byte)~dataVal[2];
                                        MoreVal[1] = (byte)~dataVal[3];
                                        // The second write reuses cMsg with only the block changed
                                        // to 32, so it keeps the same table and messageLength 2.
                                        cMsg.block = 32;
                                        WriteStandardCtrlMessage(cMsg, MoreVal);
                                        break;
                                    }
                                    catch (System.Exception e32)
                                    {
                                        AuditHandler.LogError("Functional Write 32Config: " + _is32Config.ToString() + e32.ToString());
                                        throw e32;
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        cMsg.messageLength = System.Convert.ToByte(dataVal.Length);
                                        WriteStandardCtrlMessage(cMsg, dataVal);
                                    }
                                    catch (System.Exception ecatchall)
                                    {
                                        AuditHandler.LogError("Other Write, Section: " + sectionName.Name + ecatchall.ToString());
                                        throw ecatchall;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Only elements with a value and a nonzero table or block are written,
                        // each in its own message with freshly allocated buffers.
                        foreach (SectionElement element in sectionElements)
                        {
                            if (!string.IsNullOrEmpty(element.Value))
                            {
                                if (element.Table != 0 || element.Block != 0)
                                {
                                    CMessage cMsg = new CMessage();
                                    cMsg.table = element.Table;
                                    cMsg.block = element.Block;
                                    cMsg.offset = element.ByteOffset;
                                    cMsg.messageLength = Convert.ToByte(element.BitLength / 8);
                                    cMsg.SendMessage = new COMCOSVRLib.LIIMSG();
                                    cMsg.SendMessage.m_msgData = new byte[256];
                                    cMsg.RecivedMessage = new COMCOSVRLib.LIIMSG();
                                    cMsg.RecivedMessage.m_msgData = new byte[256];
                                    // An hour meter is written in two parts: SetSectionElementData
                                    // packs the tens as inverted BCD at index 0 for
                                    // WriteStandardCtrlMessage, and
                                    // SetSectionElementDataForHourMeters packs the remaining
                                    // seconds into table 5, block 0, 26 or 48. SwitchOnHours is
                                    // packed but neither part is sent.
                                    if (element.Name == "DieselHours" || element.Name == "StandbyHours" || element.Name == "IdleHours" || element.Name == "SwitchOnHours")
                                    {
                                        SetSectionElementData(cMsg.SendMessage, element);

                                        if (element.Name == "DieselHours" || element.Name == "StandbyHours")
                                        {
                                            // On a controller without glblnIsRhondaConnected the
                                            // shutdown-hold command is sent before diesel or
                                            // standby hours are written.
                                            if (!Utilities.glblnIsRhondaConnected)
                                            {
                                                DLOverrideShutdownHold();
                                            }
                                        }
                                        if (element.Name != "SwitchOnHours")
                                        {
                                            WriteStandardCtrlMessage(cMsg, cMsg.SendMessage.m_msgData);
                                        }
                                        CMessage cMsg2 = new CMessage();
                                        cMsg2.SendMessage = new COMCOSVRLib.LIIMSG();
                                        cMsg2.RecivedMessage = new COMCOSVRLib.LIIMSG();
                                        cMsg2.SendMessage.m_msgData = new byte[256];
                                        cMsg2.RecivedMessage.m_msgData = new byte[256];
                                        if (element.Name == "DieselHours")
                                        {
                                            cMsg2.table = 5;
                                            cMsg2.block = 0;
                                            cMsg2.offset = 0;
                                            // Example: "1234:30" sends BCD 123 to the element's
                                            // own block, then 4 × 3600 + 30 × 60 = 16200 seconds
                                            // into the diesel slot of the 28-byte block 5/0.
                                            cMsg2.messageLength = 28;
                                            SetSectionElementDataForHourMeters(cMsg2.SendMessage, element, cMsg2.messageLength);
                                            WriteStandardCtrlMessage(cMsg2, cMsg2.SendMessage.m_msgData);
                                        }
                                        else if (element.Name == "StandbyHours")
                                        {
                                            cMsg2.table = 5;
                                            cMsg2.block = 26;
                                            cMsg2.offset = 0;
                                            // Standby seconds occupy the whole 2-byte block 5/26,
                                            // matching GetDependentValue's first-slot-only read
                                            // for StandbyHours.
                                            cMsg2.messageLength = 2;
                                            SetSectionElementDataForHourMeters(cMsg2.SendMessage, element, cMsg2.messageLength);
                                            WriteStandardCtrlMessage(cMsg2, cMsg2.SendMessage.m_msgData);
                                        }
                                        else if (element.Name == "IdleHours")
                                        {
                                            cMsg2.table = 5;
                                            cMsg2.block = 48;
                                            cMsg2.offset = 0;
                                            cMsg2.messageLength = 20;
                                            SetSectionElementDataForHourMeters(cMsg2.SendMessage, element, cMsg2.messageLength);
                                            WriteStandardCtrlMessage(cMsg2, cMsg2.SendMessage.m_msgData);
                                        }
                                        else if (element.Name == "SwitchOnHours")
                                        {
                                        }
                                    }
                                    else
                                    {
                                        if (element.Name == "MeterHours")
                                        {
                                            continue;
                                        }
                                        SetSectionElementData(cMsg.SendMessage, element);
                                        // DataLinkSetAllAlarms is sent as the single byte 0x01
                                        // through the static DLWrite, which copies messageLength
                                        // bytes from that array, so the element must be one byte
                                        // long; the loop stops there and later elements are not
                                        // written.
                                        if (element.Name == "DataLinkSetAllAlarms")
                                        {
                                            DLWrite(cMsg, new byte[] { 0x01 });
                                            break;
                                        }
                                        else
                                        {
                                            // Other elements go through WriteMessage with the
                                            // payload at index 3 and the element's ByteOffset in
                                            // byte 2.
                                            this.WriteMessage(cMsg);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception eMain)
            {
                AuditHandler.LogError("Main Catch: " + eMain.ToString());
                throw eMain;
            }
            return sectionName;
        }

        /// <summary>
        /// UniSite Download Write
        /// </summary>

        public static bool DLWrite(CMessage cMessage, byte[] Msg)
        {
            // Writes Msg in the download layout (byte 0 zero, then table and block) and returns
            // true for a success code and false otherwise, with no retry or exception. When a
            // serial connection exists it is switched to 9600 for the send and to 1200 afterwards.
            COMCOSVRLib.CWCCNAccess objDriver = DriverContainer.GetCCNDriverContainer().GetCCNDriver();

            COMCOSVRLib.LIIMSG objmsg;
            objmsg = new COMCOSVRLib.LIIMSG();
            objmsg.m_msgData = new byte[256];
            COMCOSVRLib.LIIMSG objResp;
            objResp = new COMCOSVRLib.LIIMSG();
            objResp.m_msgData = new byte[256];
            CMessage ipCMessage = new CMessage();

            if (SerialConnection.ActiveConnection != null)
            {
                SerialConnection.ActiveConnection.ChangeBaudRate(BaudRateEnum.BaudRate9600);
            }
            ipCMessage.modelNumber = string.Empty;

            int table, block;
            table = cMessage.table;
            block = cMessage.block;

            objmsg.m_destAddr = Convert.ToByte(0x30);
            objmsg.m_destBus = 0;
            objmsg.m_ext = 0;
            // messageLength bytes are copied from Msg, so Msg must be at least that long and
            // messageLength at most 252.
            objmsg.m_dataLen = Convert.ToByte(3 + cMessage.messageLength);
            objmsg.m_POCId = 0;
            objmsg.m_srcAddr = 0;
            objmsg.m_srcBus = 0;
            objmsg.m_cmd = Convert.ToByte(12);

            //commandval
            objmsg.m_msgData[0] = 0x00;//commandVal
            objmsg.m_msgData[1] = Convert.ToByte(table);//stable
            objmsg.m_msgData[2] = Convert.ToByte(block);//sblock   

            //shifting byte index
            for (int count = 0; count < cMessage.messageLength; count++)
                objmsg.m_msgData[Convert.ToByte(3 + count)] = Msg[count];

            //Send the CCN Message.

            int status = objDriver.SendCCNMessage(1, ref objmsg, ref objResp);

            bool errorStatus = true;

            //Compose the CMessage back to the ObnoDex
            if (status == CCNACCESS_SUCCESS_RESPPENDING || status == CCNACCESS_SUCCESS)
            {
                errorStatus = true;
            }
            else
            {
                errorStatus = false;
            }

            if (SerialConnection.ActiveConnection != null)
            {
                SerialConnection.ActiveConnection.ChangeBaudRate(BaudRateEnum.BaudRate1200);
            }
            return errorStatus;
        }

        /// <summary>
        /// Writes the specified element to the control.
        /// </summary>
        /// <param name="cMsg">
        /// The message holding the table and block to write.
        /// </param>
        /// <param name="element">
        /// The element to be written.
        /// </param>
        /// <returns>
        /// Always null.
        /// </returns>
        public ISection DLWrite(CMessage cMsg, SectionElement element)
        {
            // Writes one element in the download layout: SetSectionElementData places the payload
            // from index 3 and header bytes 0–2 are then overwritten with zero, table and block.
            // The port is moved to 9600 when not already there, which needs an active
            // SerialConnection, and is left there. After a failed first send up to three more
            // sends follow, and CommunicationErrorException is raised only if the third of those
            // also fails. The return value is null in every case.
            COMCOSVRLib.CWCCNAccess objDriver = DriverContainer.GetCCNDriverContainer().GetCCNDriver();
            if (SerialConnection.BaudRate != Common.Enumerations.BaudRateEnum.BaudRate9600)
            {
                SerialConnection.ActiveConnection.ChangeBaudRate(BaudRateEnum.BaudRate9600);
                SerialConnection.BaudRate = BaudRateEnum.BaudRate9600;
            }

            cMsg.SendMessage = new COMCOSVRLib.LIIMSG();
            cMsg.SendMessage.m_msgData = new byte[256];
            cMsg.RecivedMessage = new COMCOSVRLib.LIIMSG();
            cMsg.RecivedMessage.m_msgData = new byte[256];

            SetSectionElementData(cMsg.SendMessage, element);
            COMCOSVRLib.LIIMSG objmsg = cMsg.SendMessage;

            objmsg.m_destAddr = Convert.ToByte(0x30);
            objmsg.m_destBus = 0;
            objmsg.m_ext = 0;
            objmsg.m_dataLen = Convert.ToByte(3 + cMsg.messageLength);
            objmsg.m_POCId = 0;
            objmsg.m_srcAddr = 0;
            objmsg.m_srcBus = 0;
            objmsg.m_cmd = Convert.ToByte(12);

            //commandval
            objmsg.m_msgData[0] = Convert.ToByte(0x00);//commandVal
            objmsg.m_msgData[1] = Convert.ToByte(cMsg.table);//stable
            objmsg.m_msgData[2] = Convert.ToByte(cMsg.block);//sblock   

            //Send the CCN Message.
            int status = CCNACCESS_SUCCESS_RESPPENDING;
            // The response goes straight into cMsg.RecivedMessage, allocated above.
            status = objDriver.SendCCNMessage(1, ref objmsg, ref cMsg.RecivedMessage);
            if (status == CCNACCESS_SUCCESS_RESPPENDING || status == CCNACCESS_SUCCESS)
            {
            }
            else
            {
                for (int i=0;i<3;i++)
                {
                    status = objDriver.SendCCNMessage(1, ref objmsg, ref cMsg.RecivedMessage);
                    if (i == 2 && status != CCNACCESS_SUCCESS_RESPPENDING && status != CCNACCESS_SUCCESS)
                    {
                        throw new CommunicationErrorException("Error sending data to device. Returned Error code:" + status.ToString());
                    }
                    else
                    {
                        if (status == CCNACCESS_SUCCESS_RESPPENDING || status == CCNACCESS_SUCCESS)
                            break;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Writes into the sensor.It is actually a Write Block.
        /// </summary>
        /// <param name="cMsg"></param>
        /// <param name="Msg"></param>
        /// <returns></returns>
        public static bool DLWriteSensor(CMessage cMsg, byte[] Msg)
        {
            // Like the static DLWrite, but it copies all of Msg while dataLen announces 3 +
            // messageLength, so the two lengths are expected to agree; the port is left at 9600
            // and the result is true only for a success code.
            COMCOSVRLib.CWCCNAccess objDriver = DriverContainer.GetCCNDriverContainer().GetCCNDriver();
            if (SerialConnection.BaudRate != Common.Enumerations.BaudRateEnum.BaudRate9600)
            {
                SerialConnection.ActiveConnection.ChangeBaudRate(BaudRateEnum.BaudRate9600);
                SerialConnection.BaudRate = BaudRateEnum.BaudRate9600;
            }

            cMsg.SendMessage = new COMCOSVRLib.LIIMSG();
            cMsg.SendMessage.m_msgData = new byte[256];
            cMsg.RecivedMessage = new COMCOSVRLib.LIIMSG();
            cMsg.RecivedMessage.m_msgData = new byte[256];

            COMCOSVRLib.LIIMSG objmsg = cMsg.SendMessage;

            objmsg.m_destAddr = Convert.ToByte(0x30);
            objmsg.m_destBus = 0;
            objmsg.m_ext = 0;
            objmsg.m_dataLen = Convert.ToByte(3 + cMsg.messageLength);
            objmsg.m_POCId = 0;
            objmsg.m_srcAddr = 0;
            objmsg.m_srcBus = 0;
            objmsg.m_cmd = Convert.ToByte(12);

            //commandval
            objmsg.m_msgData[0] = Convert.ToByte(0x00);
            objmsg.m_msgData[1] = Convert.ToByte(cMsg.table);
            objmsg.m_msgData[2] = Convert.ToByte(cMsg.block);

            //shifting byte index
            for (int cotInc = 0; cotInc < Msg.Length; cotInc++)
                objmsg.m_msgData[Convert.ToByte(3 + cotInc)] = Msg[cotInc];
            //Send the CCN Message.
            int status = CCNACCESS_SUCCESS_RESPPENDING;
            status = objDriver.SendCCNMessage(1, ref objmsg, ref cMsg.RecivedMessage);
            if (status == CCNACCESS_SUCCESS_RESPPENDING || status == CCNACCESS_SUCCESS)
                return true;
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the information in the buffer to write data.
        /// </summary>
        /// <param name="message">
        /// To get the buffer.
        /// </param>
        /// <param name="sectionElement">
        /// To get the element object.
        /// </param>
        private void SetSectionElementData(COMCOSVRLib.LIIMSG message, SectionElement sectionElement)
        {
            // Encodes the element's Value into message.m_msgData, mostly from index 3 so the frame
            // header can go at 0–2; it mirrors GetSectionElementData for the types both handle.
            // Nothing is written without an active connection or for a type no branch handles.
            // RHONDA16UNSIGNED writes at index 0 instead, because its buffer is handed to
            // WriteStandardCtrlMessage as data.
            if (CommAdapter.ActiveConnection != null)
            {
                System.Type type = System.Type.GetType(sectionElement.Type);
                if (type == typeof(string))
                {
                    string strbyte = sectionElement.Value.ToString();
                    // Shorter strings are padded with spaces to BitLength/8 characters, and every
                    // character of the padded string is written.
                    strbyte = strbyte.PadRight(sectionElement.BitLength / 8);
                    for (int index = 0; index < strbyte.Length; index++)
                    {
                        message.m_msgData[Convert.ToByte(index + 3)] = Convert.ToByte(strbyte[index]);
                    }
                    return;
                }
                else
                {
                    if (sectionElement.Type == Common.Enumerations.DataTypes.STRING8.ToString())
                    {
                        string strbyte = sectionElement.Value.ToString();
                        strbyte = strbyte.PadRight(sectionElement.BitLength / 8);
                        for (int index = 0; index < strbyte.Length; index++)
                        {
                            // STRING8 stores each character complemented, matching the read side:
                            // 'A' (0x41) is sent as 0xBE.
                            char ch = (char)(byte)~strbyte[index];
                            message.m_msgData[Convert.ToByte(index + 3)] = Convert.ToByte(ch);
                        }
                        return;
                    }
                    else if (type == typeof(int) || sectionElement.Type == Common.Enumerations.DataTypes.UNSIGNED_8_16_32.ToString() || sectionElement.Type == Common.Enumerations.DataTypes.LINE_SCALING.ToString())
                    {
                        byte val, bytVal;
                        if (sectionElement.BitLength < 8)
                        {
                            // Sub-byte fields are merged into the byte already at index 3 (zero in
                            // a freshly allocated buffer) and always at index 3, while
                            // WriteMessage sends ByteOffset in byte 2. Example: value 3 into a
                            // 2-bit field at offset 4 over 0x00 gives 0x30.
                            val = message.m_msgData[Convert.ToByte(3)];
                            bytVal = byte.Parse(sectionElement.Value);
                            if (sectionElement.BitLength == 2)
                            {
                                switch (sectionElement.BitOffset)
                                {
                                    case 0:
                                        {
                                            bytVal = (byte)(bytVal & 0x03);
                                            val = (byte)(val & 0xFC);
                                            val = (byte)(val | bytVal);
                                            break;
                                        }
                                    case 2:
                                        {
                                            bytVal = (byte)(bytVal << 2);
                                            bytVal = (byte)(bytVal & 0x0C);
                                            val = (byte)(val & 0xF3);
                                            val = (byte)(val | bytVal);
                                            break;
                                        }
                                    case 4:
                                        {
                                            bytVal = (byte)(bytVal << 4);
                                            bytVal = (byte)(bytVal & 0x30);
                                            val = (byte)(val & 0xCF);
                                            val = (byte)(val | bytVal);
                                            break;
                                        }
                                    case 6:
                                        {
                                            bytVal = (byte)(bytVal << 6);
                                            bytVal = (byte)(bytVal & 0xC0);
                                            val = (byte)(val & 0x3F);
                                            val = (byte)(val | bytVal);
                                            break;
                                        }
                                }
                            }
                            else if (sectionElement.BitLength == 1)
                            {
                                switch (sectionElement.BitOffset)
                                {
                                    case 0:
                                        {
                                            bytVal = (byte)(bytVal & 0x01);
                                            val = (byte)(val & 0xFE);
                                            val = (byte)(val | bytVal);
                                            break;
                                        }
                                    case 1:
                                        {
                                            bytVal = (byte)(bytVal << 1);
                                            bytVal = (byte)(bytVal & 0x02);
                                            val = (byte)(val & 0xFD);
                                            val = (byte)(val | bytVal);
                                            break;
                                        }
                                    case 2:
                                        {
                                            bytVal = (byte)(bytVal << 2);
                                            bytVal = (byte)(bytVal & 0x04);
                                            val = (byte)(val & 0xFB);
                                            val = (byte)(val | bytVal);
                                            break;
                                        }
                                    case 3:
                                        {
                                            bytVal = (byte)(bytVal << 3);
                                            bytVal = (byte)(bytVal & 0x08);
                                            val = (byte)(val & 0xF7);
                                            val = (byte)(val | bytVal);
                                            break;
                                        }
                                    case 4:
                                        {
                                            bytVal = (byte)(bytVal << 4);
                                            bytVal = (byte)(bytVal & 0x10);
                                            val = (byte)(val & 0xEF);
                                            val = (byte)(val | bytVal);
                                            break;
                                        }
                                    case 5:
                                        {
                                            bytVal = (byte)(bytVal << 5);
                                            bytVal = (byte)(bytVal & 0x20);
                                            val = (byte)(val & 0xDF);
                                            val = (byte)(val | bytVal);
                                            break;
                                        }
                                    case 6:
                                        {
                                            bytVal = (byte)(bytVal << 6);
                                            bytVal = (byte)(bytVal & 0x40);
                                            val = (byte)(val & 0xBF);
                                            val = (byte)(val | bytVal);
                                            break;
                                        }
                                    case 7:
                                        {
                                            bytVal = (byte)(bytVal << 7);
                                            bytVal = (byte)(bytVal & 0x80);
                                            val = (byte)(val & 0x7F);
                                            val = (byte)(val | bytVal);
                                            break;
                                        }
                                }
                            }
                            message.m_msgData[Convert.ToByte(3)] = val;
                            return;
                        }
                        else
                        {
                            // Wider values are written in BitConverter's byte order, little-endian
                            // on common hardware, taking the first BitLength/8 bytes: 4660 with 16
                            // bits gives 0x34 0x12, which the read path turns back into 4660.
                            byte[] valByte = (Byte[])BitConverter.GetBytes(int.Parse(sectionElement.Value.ToString()));
                            for (int count = 0; count < (sectionElement.BitLength / 8); count++)
                            {
                                message.m_msgData[Convert.ToByte(count + 3)] = valByte[count];
                            }
                            return;
                        }
                    }
                    else
                    {
                        if (type == typeof(byte))
                        {
                            byte btVal = byte.Parse(sectionElement.Value);
                            message.m_msgData[Convert.ToByte(3)] = btVal;
                            return;

                        }
                        else if (type == null)
                        {//Since we will be repeating the same values here.
                            if (Enum.IsDefined(typeof(Common.Enumerations.DataTypes), sectionElement.Type))
                            {
                                switch ((Common.Enumerations.DataTypes)Enum.Parse(typeof(Common.Enumerations.DataTypes), sectionElement.Type))
                                {
                                    case Common.Enumerations.DataTypes.TYPE_LONG:
                                    case Common.Enumerations.DataTypes.TYPE_DOUBLE:
                                    case Common.Enumerations.DataTypes.TYPE_UNSIGNEDLONG:
                                        {
                                            byte[] valByte = (Byte[])BitConverter.GetBytes(float.Parse(sectionElement.Value));
                                            for (int count = 0; count < (sectionElement.BitLength / 8); count++)
                                            {
                                                message.m_msgData[Convert.ToByte(count + 3)] = valByte[count];
                                            }
                                            return;
                                        }
                                    case Common.Enumerations.DataTypes.TYPE_BOOLEAN:
                                        {
                                            byte[] valByte = (Byte[])BitConverter.GetBytes(float.Parse(sectionElement.Value));
                                            for (int count = 0; count < (sectionElement.BitLength / 8); count++)
                                            {
                                                message.m_msgData[Convert.ToByte(count + 3)] = valByte[count];
                                            }
                                            return;
                                        }
                                    case Common.Enumerations.DataTypes.TYPE_DECIMALHEXTOFACTOR:
                                        {
                                            // Example: "5" gives 5 × 18 = 90, the inverse of the
                                            // read's division by 18; Convert.ToByte rounds to the
                                            // nearest byte and throws above 255.
                                            message.m_msgData[Convert.ToByte(3)] = Convert.ToByte(float.Parse(sectionElement.Value) * 18);
                                            return;
                                        }
                                    case Common.Enumerations.DataTypes.TYPE_FLOAT:
                                        {
                                            byte[] valByte = (Byte[])BitConverter.GetBytes(float.Parse(sectionElement.Value));
                                            for (int count = 0; count < (sectionElement.BitLength / 8); count++)
                                            {
                                                message.m_msgData[Convert.ToByte(count + 3)] = valByte[count];
                                            }
                                            return;
                                        }
                                    case Common.Enumerations.DataTypes.TYPE_NC_STRING:
                                    case Common.Enumerations.DataTypes.System_Byte_Array:
                                        {
                                            byte[] bytevar = new byte[(sectionElement.BitLength / 8)];
                                            // The parsed array replaces the one allocated above,
                                            // so it must hold at least BitLength/8 entries.
                                            bytevar = Utilities.ConvertCommaDelimitedStringToByteArray(sectionElement.Value);

                                            for (int count = 0; count < (sectionElement.BitLength / 8); count++)
                                            {
                                                message.m_msgData[Convert.ToByte(count + 3)] = bytevar[count];
                                            }
                                            return;
                                        }
                                    case Common.Enumerations.DataTypes.RHONDA16UNSIGNED:
                                        {
                                            // Only the part before a colon is used and only its
                                            // tens are stored: "1234:30" gives 123, BCD 0x01 0x23,
                                            // inverted to 0xFE 0xDC at indices 0 and 1. The two
                                            // bytes computed from mins before ConvertIntToBCD are
                                            // replaced by it; the units and the right-hand part
                                            // are written separately by
                                            // SetSectionElementDataForHourMeters.
                                            int mins = 0;
                                            if (sectionElement.Value.IndexOf(":") > 0)
                                            {
                                                int.TryParse(sectionElement.Value.Substring(0, sectionElement.Value.IndexOf(":")), out mins);
                                            }
                                            else
                                            {
                                                mins = Convert.ToInt32(sectionElement.Value);
                                            }
                                            mins = mins / 10;
                                             byte[] byteArrVal = new byte[2];
                                            byteArrVal[0] = (byte)(mins >> 8);
                                            byteArrVal[1] = (byte)(mins & 0xFF);

                                            ConvertIntToBCD(mins,byteArrVal);
                                            byteArrVal[0] = (byte)~byteArrVal[0];
                                            byteArrVal[1] = (byte)~byteArrVal[1];
                                            
                                            for (int index=0;index<byteArrVal.Length;index++)
                                            {
                                                message.m_msgData[index] = byteArrVal[index];
                                            }
                                            break;
                                        }
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reverses the byte order of the value.
        /// </summary>
        /// <param name="input">
        /// The value to convert.
        /// </param>
        /// <returns>
        /// The value with its bytes reversed.
        /// </returns>
        private int ConvertEndian(int input)
        {
            // Example: 0x34120000 comes back as 0x00001234.
            byte[] intBytes = BitConverter.GetBytes(input);
            Array.Reverse(intBytes);
            return BitConverter.ToInt32(intBytes, 0);
        }

        /// <summary>
        /// Formats the Software Revision number.
        /// </summary>
        /// <param name="element">
        /// To get the element item.
        /// </param>
        /// <returns>
        /// The formatted revision.
        /// </returns>
        private string GetFormattedSWRevision(SectionElement element)
        {
            // Character pairs are taken in reverse: "32104030" becomes "REV 01.23 REV U2 03.04". A
            // value shorter than 8 characters yields an empty string, which the callers store as
            // the element's value.
            string fullRev = string.Empty;

            char[] tempRev = element.Value.ToCharArray();

            if (tempRev.Length >= 8)
            {
                fullRev = "REV " + tempRev[3] + tempRev[2] + "." + tempRev[1] + tempRev[0]
                               + " REV U2 " + tempRev[7] + tempRev[6] + "." + tempRev[5] + tempRev[4];
            }
            return fullRev;
        }

        /// <summary>
        /// Writes the Override Restart command to ROM.
        /// </summary>
        public static void DLOverrideRestart()
        {
            // Does nothing without an active controller. The CmdRestartOverride element of
            // Functional_Display is sent through ActiveController.SetInfo as a one-element
            // section; when glblnIsRhondaConnected is set its Block is first changed to 69 on that
            // element object.
            if (ControllerAdapter.ActiveController != null)
            {
                ISectionElement sectionElement = Utilities.GetSectionElement(SectionReader.GetSection(Common.Enumerations.SectionName.Functional_Display, ControllerAdapter.ActiveController.FileName, true), "CmdRestartOverride");
                if (Utilities.glblnIsRhondaConnected)
                {
                    sectionElement.Block = 69;//0x45;
                }
                ArrayList elements = new ArrayList();
                elements.Add(sectionElement);
                Section section = new Section();
                section.SetSectionElements(elements);
                ControllerAdapter.ActiveController.SetInfo(section);
            }
        }

        /// <summary>
        /// Writes the Shut down hold command to ROM.With the new modification it is transfered
        /// to Flash 
        /// </summary>
        public static void DLOverrideShutdownHold()
        {
            // Sends the DLOverrideShutdownHold element of Functional_Display through the active
            // controller as a one-element section; unlike DLOverrideRestart it needs
            // ActiveController to be set.
            ISectionElement sectionElement = Utilities.GetSectionElement(SectionReader.GetSection(Common.Enumerations.SectionName.Functional_Display, ControllerAdapter.ActiveController.FileName, true), "DLOverrideShutdownHold");
            ArrayList elements = new ArrayList();
            elements.Add(sectionElement);
            Section section = new Section();
            section.SetSectionElements(elements);
            ControllerAdapter.ActiveController.SetInfo(section);
        }

        /// <summary>
        /// Writes the Override Shutdown hold command to Flash
        /// </summary>
        public static bool DLOverrideAndShutdownForRead()
        {
            // Sends DLOverrideShutdownForRead the same way and returns false in every case, so the
            // result carries no status.
            ISectionElement sectionElement = Utilities.GetSectionElement(SectionReader.GetSection(Common.Enumerations.SectionName.Functional_Display, ControllerAdapter.ActiveController.FileName, true), "DLOverrideShutdownForRead");
            ArrayList elements = new ArrayList();
            elements.Add(sectionElement);
            Section section = new Section();
            section.SetSectionElements(elements);
            ControllerAdapter.ActiveController.SetInfo(section);
            return false;
        }

        #region Trial
        /// <summary>
        /// Add section element for the mapper.
        /// </summary>
        /// <param name="element">
        /// The element to be mapped.
        /// </param>
        private void AddSectionElementToMapper(SectionElement element)
        {
            // Elements in block 0 are left out, so they are neither read nor written through the
            // mapper; elements sharing a table and block are kept in list order under one key,
            // e.g. table 5, block 27 as "5$27".
            if (element.Block != 0)        
            {
                String key = element.Table.ToString();
                key = key +"$"+ element.Block.ToString();
                ArrayList eleLocator;
                if (tbMapper.ContainsKey(key))
                {
                    eleLocator = tbMapper[key];
                    eleLocator.Add(element);
                }
                else
                {
                    eleLocator = new ArrayList();
                    eleLocator.Add(element);
                    tbMapper.Add(key, eleLocator);
                }
            }
        }

        /// <summary>
        /// Add section element for the mapper.
        /// </summary>
        /// <param name="element">
        /// The element to be mapped.
        /// </param>
        private void AddSectionElementToMapper1(SectionElement element)
        {
            // Same grouping without the block-0 filter, so keys such as "25$0" are created too.
            String key = element.Table.ToString();
            key = key + "$" + element.Block.ToString();
            ArrayList eleLocator;
            if (tbMapper.ContainsKey(key))
            {
                eleLocator = tbMapper[key];
                eleLocator.Add(element);
            }
            else
            {
                eleLocator = new ArrayList();
                eleLocator.Add(element);
                tbMapper.Add(key, eleLocator);
            }
        }

        private void AddToTBCache(int table, int block, COMCOSVRLib.LIIMSG message)
        {
            // Remove then Add replaces the earlier response for the key, so the cache keeps only
            // the latest one.
            String key = GetTBCacheKey(table, block);
            if (tbCache.ContainsKey(key))
            {
                tbCache.Remove(key);
            }
            tbCache.Add(key, message);
        }

        private string GetTBCacheKey(int table, int block)
        {
            // Same "table$block" format as the tbMapper keys, e.g. "0$39".
            return table.ToString() + "$" + block.ToString();
        }
        #endregion

        public void Disconnect()
        {
            // Sets the driver to 1200 with node 239, retry count 6 and wait timeout 8000 before
            // closing its port, so the driver keeps these settings after the port is closed.
            COMCOSVRLib.CWCCNAccess objDriver = DriverContainer.GetCCNDriverContainer().GetCCNDriver();
            objDriver.BaudRate = 1200;
            objDriver.CCNNodeNumber = 239;
            objDriver.CCNRetryCount = 6;
            objDriver.WaitTimeout = 8000;
            objDriver.DisconnectPort();
        }

        public static void Disconnect1()
        {
            // Same as Disconnect except that the driver rate is set to 9600; it is static, so it
            // can be called without an instance.
            COMCOSVRLib.CWCCNAccess objDriver = DriverContainer.GetCCNDriverContainer().GetCCNDriver();
            objDriver.BaudRate = 9600;
            objDriver.CCNNodeNumber = 239;
            objDriver.CCNRetryCount = 6;
            objDriver.WaitTimeout = 8000;
            objDriver.DisconnectPort();
        }

        private void SetSectionElementDataForHourMeters(COMCOSVRLib.LIIMSG message, SectionElement sectionElement, int messageLength)
        {
            // Builds the seconds part of an hour-meter write as raw data from index 0 for
            // WriteStandardCtrlMessage. Only the units digit of the left part is kept and turned
            // into seconds, with the right part counted as minutes: "1234:30" gives 4 × 3600 + 30
            // × 60 = 16200 (0x3F48), stored inverted as 0xC0 0xB7. A result of 0 is written as 1,
            // so the slot never reads as empty (0xFFFF) to GetDependentValue.
            if (CommAdapter.ActiveConnection != null)
            {
                System.Type type = System.Type.GetType(sectionElement.Type);

                if (sectionElement.Type == Common.Enumerations.DataTypes.RHONDA16UNSIGNED.ToString())
                {
                    if (sectionElement.Name == "DieselHours" || sectionElement.Name == "IdleHours")
                    {
                        int diesmins = 0;
                        int diessec = 0;
                        // A value without a colon is taken whole with a right-hand part of 0;
                        // unparsable text becomes 0 through TryParse, which then turns into 1.
                        if (sectionElement.Value.IndexOf(":") > 0)
                        {
                            string seccheck = sectionElement.Value.Substring(sectionElement.Value.IndexOf(":") + 1);
                            int.TryParse(sectionElement.Value.Substring(0, sectionElement.Value.IndexOf(":")), out diesmins);
                            int.TryParse(seccheck, out diessec);
                        }
                        else
                        {
                            string seccheck = "00";
                            int.TryParse(sectionElement.Value, out diesmins);
                            int.TryParse(seccheck, out diessec);
                        }

                        // Diesel and idle blocks are filled with 0xFF (empty slots) and the value
                        // goes into the slot GetDependentValue last found, so that read must run
                        // before this write and messageLength must cover that location plus two
                        // bytes.
                        byte[] byteArray = new byte[messageLength];

                        int value1 = diesmins;
                        int value2 = diesmins / 10;
                        value1 = value1 - (value2 * 10);
                        value1 = value1 * 3600;
                        value1 += (diessec * 60);
                        if (value1 == 0)
                        {
                            value1 = 1;
                        }
                        int secLocation = 0;
                        if (sectionElement.Name == "DieselHours")
                        {
                            secLocation = Utilities.glbDieselSecondsLocation;
                            for (int index = 0; index < byteArray.Length; index++)
                            {
                                byteArray[index] = Convert.ToByte(0xFF);
                            }
                        }
                        else if (sectionElement.Name == "IdleHours")
                        {
                            for (int index = 0; index < byteArray.Length; index++)
                            {
                                byteArray[index] = Convert.ToByte(0xFF);
                            }

                            secLocation = Utilities.glbIdleSecondsLocation;
                        }
                        byteArray[secLocation] = (byte)(value1 >> 8);
                        byteArray[secLocation + 1] = (byte)(value1 & 0xFF);

                        byteArray[secLocation] = (byte)~byteArray[secLocation];
                        byteArray[secLocation + 1] = (byte)~byteArray[secLocation + 1];
                        for (int index = 0; index < byteArray.Length; index++)
                        {
                            message.m_msgData[index] = byteArray[index];
                        }
                        return;
                    }
                    else if (sectionElement.Name == "StandbyHours")
                    {
                        // Standby uses the first slot of its 2-byte block with the same
                        // units-digit conversion as diesel and idle.
                        byte[] byteArray = new byte[messageLength];
                        int standbymins = 0;
                        int standbysecs = 0;
                        if (sectionElement.Value.IndexOf(":") > 0)
                        {
                            string seccheck = sectionElement.Value.Substring(sectionElement.Value.IndexOf(":") + 1);
                            int.TryParse(sectionElement.Value.Substring(0, sectionElement.Value.IndexOf(":")), out standbymins);
                            int.TryParse(seccheck, out standbysecs);
                        }
                        else
                        {
                            string seccheck = "00";
                            int.TryParse(sectionElement.Value, out standbymins);
                            int.TryParse(seccheck, out standbysecs);
                        }
                        int value1 = standbymins;
                        int value2 = standbymins / 10;
                        value1 = value1 - (value2 * 10);
                        value1 = value1 * 3600;
                        value1 += (standbysecs * 60);
                        if (value1 == 0)
                        {
                            value1 = 1;
                        }
                        byteArray[0] = (byte)(value1 >> 8);
                        byteArray[1] = (byte)(value1 & 0xFF);
                        byteArray[0] = (byte)~byteArray[0];
                        byteArray[1] = (byte)~byteArray[1];
                        for (int index = 0; index < byteArray.Length; index++)
                        {
                            message.m_msgData[index] = byteArray[index];
                        }
                        return;
                    }

                }
            }
        }
    }
}
