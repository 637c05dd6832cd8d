// Stand-in for the CCN COM server (ComCoSvr) and the unit on the other end of its port. There is
// no COM here: Visual Basic's CreateObject finds this class by its ProgId. The unit is the one of
// the unit file (UnitFile.cs, Unit.txt beside the program): a read (command 0x0B) answers with the
// data kept under the message's destination address and three header bytes, and a write (command
// 0x0C) keeps the data bytes after the header there. With no unit file, or nothing kept under the
// header, a read gets no answer (timeout); no values are made up.
using System;
using System.Runtime.InteropServices;
using UnitStandIn;

namespace COMCOSVRLib
{
    [ProgId("COMCOSVR.CWCCNAccess")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CCNAccessServer : CWCCNAccess
    {
        private const byte CMD_READ = 0x0B;
        private const byte CMD_WRITE = 0x0C;
        private const int HEADER_LENGTH = 3;

        /// <summary>
        /// The port is shared by every object of the server as in the one server process. Messages
        /// open the port as needed.
        /// </summary>
        private static bool portOpen;

        private COM_KEYREG_STRUCT regValues;
        private int portId;

        /// <summary>
        /// Handlers of the server's events; the unit here sends no unsolicited messages.
        /// </summary>
        private DICWCCNAccessUnsolEvent_AlarmEventEventHandler alarmEvent;
        private DICWCCNAccessUnsolEvent_UnsolicitedEventEventHandler unsolicitedEvent;
        private DICWCCNAccessUnsolEvent_BusMonitorEventEventHandler busMonitorEvent;

        public int CCNPortID
        {
            get { return portId; }
            set { portId = value; }
        }

        public int BaudRate
        {
            get { return regValues.m_lBaudRate; }
            set { regValues.m_lBaudRate = value; }
        }

        public int CCNNodeNumber
        {
            get { return regValues.m_bNodeNumber; }
            set { regValues.m_bNodeNumber = (byte)value; }
        }

        public int CCNRetryCount
        {
            get { return regValues.m_bRetryCounter; }
            set { regValues.m_bRetryCounter = (byte)value; }
        }

        public int WaitTimeout
        {
            get { return regValues.m_wWaitTimeOut; }
            set { regValues.m_wWaitTimeOut = (short)value; }
        }

        public COM_KEYREG_STRUCT get_CCNRegValues()
        {
            return regValues;
        }

        public void set_CCNRegValues(ref COM_KEYREG_STRUCT pVal)
        {
            regValues = pVal;
        }

        public int SendAcCCNMessage(int MessageID, ref string CCNMessage, ref string pCCNResult)
        {
            return (int)result_gen_error_codes.CCNACCESS_ERROR_NOTIMPL;
        }

        public int SendCCNMessage(int MessageID, ref LIIMSG CCNMessage, ref LIIMSG pCCNResult)
        {
            if (CCNMessage.m_msgData == null || CCNMessage.m_dataLen < HEADER_LENGTH)
            {
                return (int)result_gen_error_codes.CCNACCESS_ERROR_NULLREQMSG;
            }
            byte[] header = new byte[HEADER_LENGTH];
            Array.Copy(CCNMessage.m_msgData, header, HEADER_LENGTH);
            byte[] reply = new byte[256];
            Array.Copy(header, reply, HEADER_LENGTH);
            int replyLength = HEADER_LENGTH;
            if (CCNMessage.m_cmd == CMD_WRITE)
            {
                int length = Math.Min(CCNMessage.m_dataLen, CCNMessage.m_msgData.Length) - HEADER_LENGTH;
                byte[] data = new byte[length];
                Array.Copy(CCNMessage.m_msgData, HEADER_LENGTH, data, 0, length);
                UnitFile.WriteCcn(CCNMessage.m_destAddr, header, data);
            }
            else if (CCNMessage.m_cmd == CMD_READ)
            {
                byte[] data = UnitFile.ReadCcn(CCNMessage.m_destAddr, header);
                if (data == null)
                {
                    return (int)result_gen_error_codes.CCNACCESS_ERROR_TIMEOUT;
                }
                int length = Math.Min(data.Length, reply.Length - HEADER_LENGTH - 1);
                Array.Copy(data, 0, reply, HEADER_LENGTH, length);
                replyLength += length;
            }
            else
            {
                return (int)result_gen_error_codes.CCNACCESS_ERROR_UNKNOWNRESPCMD;
            }
            pCCNResult.m_destAddr = CCNMessage.m_srcAddr;
            pCCNResult.m_destBus = CCNMessage.m_srcBus;
            pCCNResult.m_srcAddr = CCNMessage.m_destAddr;
            pCCNResult.m_srcBus = CCNMessage.m_destBus;
            pCCNResult.m_POCId = CCNMessage.m_POCId;
            pCCNResult.m_ext = CCNMessage.m_ext;
            pCCNResult.m_cmd = CCNMessage.m_cmd;
            pCCNResult.m_dataLen = (byte)replyLength;
            pCCNResult.m_msgData = reply;
            return (int)result_success_codes.CCNACCESS_SUCCESS;
        }

        public int ConnectPort()
        {
            return OpenPort(result_success_codes.CCNACCESS_SUCCESS_PORTRW);
        }

        public int ConnectPortAsOwner()
        {
            return OpenPort(result_success_codes.CCNACCESS_SUCCESS_PORTOWNER);
        }

        public int ConnectPortAsExclusiveOwner()
        {
            return OpenPort(result_success_codes.CCNACCESS_SUCCESS_PORTEXCLOWNER);
        }

        public int ModifyPort()
        {
            return (int)result_success_codes.CCNACCESS_SUCCESS;
        }

        public int GetPortValues(short count, ref Array pPortValues)
        {
            int[] values = new int[] { portId, regValues.m_lBaudRate, regValues.m_bNodeNumber, regValues.m_bRetryCounter, regValues.m_wWaitTimeOut };
            Array result = Array.CreateInstance(typeof(int), Math.Min((int)count, values.Length));
            Array.Copy(values, result, result.Length);
            pPortValues = result;
            return (int)result_success_codes.CCNACCESS_SUCCESS;
        }

        public int DisconnectPort()
        {
            portOpen = false;
            return (int)result_success_codes.CCNACCESS_SUCCESS;
        }

        public int SetBusMonitorMode(short State)
        {
            regValues.m_fMonitorMode = State;
            return (int)result_success_codes.CCNACCESS_SUCCESS;
        }

        public void add_AlarmEvent(DICWCCNAccessUnsolEvent_AlarmEventEventHandler handler) { alarmEvent += handler; }
        public void remove_AlarmEvent(DICWCCNAccessUnsolEvent_AlarmEventEventHandler handler) { alarmEvent -= handler; }
        public void add_UnsolicitedEvent(DICWCCNAccessUnsolEvent_UnsolicitedEventEventHandler handler) { unsolicitedEvent += handler; }
        public void remove_UnsolicitedEvent(DICWCCNAccessUnsolEvent_UnsolicitedEventEventHandler handler) { unsolicitedEvent -= handler; }
        public void add_BusMonitorEvent(DICWCCNAccessUnsolEvent_BusMonitorEventEventHandler handler) { busMonitorEvent += handler; }
        public void remove_BusMonitorEvent(DICWCCNAccessUnsolEvent_BusMonitorEventEventHandler handler) { busMonitorEvent -= handler; }

        private int OpenPort(result_success_codes success)
        {
            if (portOpen)
            {
                return (int)result_success_codes.CCNACCESS_SUCCESS_PORTWASOPEN;
            }
            portOpen = true;
            return (int)success;
        }
    }
}
