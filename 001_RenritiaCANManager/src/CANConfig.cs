/*
 * Talks to a monitor over a CAN bus through a UNICAN object. It reads and writes compartment set
 * points, configuration and functional parameters, hour meters and custom text messages, samples
 * I/O values that CAN nodes put on the bus, and reads alarms with their log times. Most reads send
 * a request frame, ask RecvSpecificCANMsg for a frame with the reply ID, check that the reply
 * echoes the requested type and enum, and decode its bytes with BitConverter in host byte order
 * straight into the parameter objects the caller passed in. The batch readers then keep listening
 * for up to 250 ms to catch late replies and report any shortfall through their status string.
 * Writers build one frame per parameter, except custom messages, which SendUserDefineMessage
 * splits into numbered 5-byte chunks, and trip commands, which SendUSBCommandThruCAN wraps in
 * start, data and end frames. Every call runs synchronously on the caller's thread, and many pause
 * with Thread.Sleep between frames.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using Renritia.Common;
using System.Diagnostics;
using System.Linq;
using static Renritia.Common.Enumerations;
namespace Renritia.CANManager
{
    /// <summary>
    /// Holds no fields of its own; every method works on the UNICAN object and parameters passed
    /// in, apart from the shared Utilities members that WriteSetPoint and ReadMonitorAlarmsWithTime
    /// read or write.
    /// </summary>
    class CANConfig
    {
        #region Setpoint control
        /// <summary>
        /// Reads one compartment's set point by sending the compartment code as a single byte on ID
        /// 0x1320E920 and then waiting on reply ID 0x123A8120 with a limit of 200. The result is 0
        /// when no reply arrives, when the reply is for another compartment or when the reply has
        /// three bytes or fewer, so a caller cannot tell those cases apart from a real set point of
        /// 0.
        /// </summary>
        internal static double ReadSetPoint(UNICAN oUNICAN, COMPARTMENT compartmentSetpoint)
        {
            double dblSetPointValue = 0;
            try
            {
                UNICAN.CANMsg CANMsgSend = new UNICAN.CANMsg();
                UNICAN.CANMsg CANMsgRecv;

                // The set-point write, hour-meter, alarm and custom-message commands use this same
                // request ID. Here the frame carries only the compartment byte, while the write
                // puts a 0x05, 0x00 prefix in front of it.
                CANMsgSend.ID = 0x1320E920;
                CANMsgSend.Length = 1;
                CANMsgSend.Data = new byte[CANMsgSend.Length];
                CANMsgSend.Data[0] = (byte)compartmentSetpoint;
                oUNICAN.SendCANMsg(CANMsgSend);

                CANMsgRecv = new UNICAN.CANMsg();
                if (oUNICAN.RecvSpecificCANMsg(0x123A8120, ref CANMsgRecv, 200))
                {
                    // The first reply byte must echo the requested compartment; a reply for
                    // another compartment leaves the result at 0.
                    if (CANMsgRecv.Data.Length > 3 && CANMsgRecv.Data[0] == (byte)compartmentSetpoint)
                    {
                        // Bytes 4 and 5 hold a signed 16-bit value in hundredths. On a
                        // little-endian host, raw bytes 0xC6, 0xF8 give -1850, which becomes -18.5
                        // after the division and the rounding to two places.
                        dblSetPointValue = (double)System.Math.Round((double)BitConverter.ToInt16(CANMsgRecv.Data, 4) / 100, 2);
                    }
                }
            }
            catch (Exception expp)
            {
                throw expp;
            }
            return dblSetPointValue;
        }
        /// <summary>
        /// Sends a compartment set point and records whether the monitor reported that compartment
        /// as locked. It returns true whenever no exception is thrown, whether or not a reply came
        /// back.
        /// </summary>
        internal static bool WriteSetPoint(double setPoint, UNICAN oUNICAN,COMPARTMENT compartmentSetpoint)
        {
            bool blnSuccessfull = false;
            try
            {
                UNICAN.CANMsg CANMsgSend = new UNICAN.CANMsg();
                UNICAN.CANMsg CANMsgRecv;

                CANMsgSend.ID = 0x1320E920;
                CANMsgSend.Length = 5;
                CANMsgSend.Data = new byte[CANMsgSend.Length];
                // Byte layout: 0x05, 0x00, the compartment code, then the set point as a signed
                // 16-bit value in hundredths in bytes 3 and 4.
                CANMsgSend.Data[0] = 0x05;
                CANMsgSend.Data[1] = 0x00;
                CANMsgSend.Data[2] = (byte)compartmentSetpoint;

                var setpointArray = new byte[2];
                // Scaling by 100 and then casting to short drops any fraction toward zero. So 3.5
                // becomes 350 (bytes 0x5E, 0x01 on a little-endian host), while 2.999 becomes
                // 299.9 and then 299.
                Array.Copy(BitConverter.GetBytes((short)(setPoint * 100)), setpointArray, 2);
                CANMsgSend.Data[3] = setpointArray[0];
                CANMsgSend.Data[4] = setpointArray[1];

                oUNICAN.SendCANMsg(CANMsgSend);

                CANMsgRecv = new UNICAN.CANMsg();

                if (oUNICAN.RecvSpecificCANMsg(0x123A8120, ref CANMsgRecv, 200))
                {
                    // A reply whose byte 3 is 0x02 marks the compartment as locked, and the
                    // compartment is then appended to the shared
                    // Utilities.SetpointLockedCompartmentsList. Any other reply, or no reply at
                    // all, changes nothing.
                    if (CANMsgRecv.Data.Length > 2 && CANMsgRecv.Data[3] == 0x02)
                    {
                        // The list is created on first use. Nothing here checks for duplicates, so
                        // writing to the same locked compartment twice adds it twice.
                        if(Utilities.SetpointLockedCompartmentsList == null)
                            Utilities.SetpointLockedCompartmentsList = new List<COMPARTMENT>();

                        Utilities.SetpointLockedCompartmentsList.Add(compartmentSetpoint);
                    }
                   
                }
                // Success only means the frames went through UNICAN without an exception; the
                // monitor's reply has no effect on the result.
                blnSuccessfull = true;
            }
            catch (Exception expp)
            {
                throw expp;
            }
            return blnSuccessfull;
        }

        #endregion Setpoint control


        /// <summary>
        /// Read ConfigByte Parameters from Monitor
        /// Send Config Byte Command to CAN Bus, Recieve Reply and parse the reply. 
        /// </summary>
        /// <param name="oCANParams"></param>
        /// <param name="oUNICAN"></param>
        /// <param name="strStatus"></param>
        internal static void ReadConfigByteParameters(ref List<ZenithCANConfigByteParameter> oCANParams, UNICAN oUNICAN, out string strStatus)
        {
            // Fills each parameter's ParamValue in place from the monitor's replies. A parameter
            // with no matching reply keeps its previous value. strStatus stays empty unless fewer
            // replies were seen than requests were sent.
            strStatus = "";
            UNICAN.CANMsg CANMsgSend = new UNICAN.CANMsg();
            UNICAN.CANMsg CANMsgRecv = new UNICAN.CANMsg();
            int requestsSent = 0;
            int requestsCompleted = 0;

            try
            {
                // A null or empty list sends nothing and leaves strStatus empty.
                if (oCANParams != null && oCANParams.Count > 0)
                {
                    // The request on ID 0x0020E950 is laid out as byte 0 = 0x01, byte 1 = value
                    // type, byte 2 = enum ID and byte 3 = 0x00. Only bytes 1 and 2 change per
                    // parameter, so one frame object is reused for the whole loop.
                    CANMsgSend.ID = 0x0020E950;
                    CANMsgSend.Length = 4;
                    CANMsgSend.Data = new byte[CANMsgSend.Length];
                    CANMsgSend.Data[0] = 0x01;
                    CANMsgSend.Data[3] = 0x00;

                    // Parameters are requested one at a time. Each waits briefly for its reply and
                    // then sleeps 50 ms, so ten parameters spend at least 500 ms in sleeps alone
                    // before the collection phase starts.
                    foreach (ZenithCANConfigByteParameter config in oCANParams)
                    {
                        CANMsgSend.Data[1] = (byte)config.ParamValueType;
                        CANMsgSend.Data[2] = (byte)config.ParamEnumID;
                        oUNICAN.SendCANMsg(CANMsgSend);
                        requestsSent++;
                        // Any frame with the reply ID counts as a completed request, even one that
                        // answers an earlier parameter. The type and enum check below decides
                        // whether its value is stored on this parameter.
                        if (oUNICAN.RecvSpecificCANMsg((uint)0x023A8150, ref CANMsgRecv, 35))
                        {
                            requestsCompleted++;
                            // The reply must echo the value type in byte 1 and the enum ID in byte
                            // 2; the value is the single byte at offset 4.
                            if ((int)config.ParamValueType == CANMsgRecv.Data[1] && (int)config.ParamEnumID == CANMsgRecv.Data[2])
                                config.ParamValue = CANMsgRecv.Data[4];
                        }
                        Thread.Sleep(50);
                    }
                    // Replies that arrived too late for their own iteration are collected here for
                    // up to 250 ms, polling with a short limit of 10. The loop stops early once
                    // the reply count equals the request count.
                    var endTime = DateTime.Now.AddMilliseconds(250);
                    while (endTime > DateTime.Now && requestsCompleted != requestsSent)
                    {
                        if (oUNICAN.RecvSpecificCANMsg((UInt32)0x023A8150, ref CANMsgRecv, 10))
                        {
                            requestsCompleted++;
                            // A late reply is matched against every parameter, not only the last
                            // one sent. The loop has no break, so all parameters sharing that type
                            // and enum ID receive the value.
                            foreach (ZenithCANConfigByteParameter config in oCANParams)
                            {
                                if ((int)config.ParamValueType == CANMsgRecv.Data[1] && (int)config.ParamEnumID == CANMsgRecv.Data[2])
                                    config.ParamValue = CANMsgRecv.Data[4];
                            }
                        }
                    }
                    // For example, 8 requests and 7 replies produce a status reporting 8 sent and
                    // 7 received. The method still returns normally, with the other values filled
                    // in.
                    if (requestsCompleted != requestsSent)
                    {
                        strStatus = string.Format("Did not recieve all ConfigByte expected data. Sent {0} requests but recieved {1} responses", requestsSent, requestsCompleted);
                    }
                }
            }
            catch (Exception expp)
            {
                throw expp;
            }
        }


        /// <summary>
        /// Read ConfigFloat Parameters from Monitor
        /// Send Config Byte Command to CAN Bus, Recieve Reply and parse the reply. 
        /// </summary>
        /// <param name="oCANParams"></param>
        /// <param name="oUNICAN"></param>
        /// <param name="strStatus"></param>
        internal static void ReadConfigFloatParameters(ref List<ZenithCANConfigFloatParameter> oCANParams, UNICAN oUNICAN, out string strStatus)
        {
            // Uses the same request and collection scheme as ReadConfigByteParameters, but each
            // value is a 32-bit float taken from reply bytes 4 to 7.
            strStatus = "";
            UNICAN.CANMsg CANMsgSend = new UNICAN.CANMsg();
            UNICAN.CANMsg CANMsgRecv = new UNICAN.CANMsg();
            int requestsSent = 0;
            int requestsCompleted = 0;

            try
            {
                if (oCANParams != null && oCANParams.Count > 0)
                {
                    CANMsgSend.ID = 0x0020E950;
                    CANMsgSend.Length = 4;
                    CANMsgSend.Data = new byte[CANMsgSend.Length];
                    CANMsgSend.Data[0] = 0x01;
                    CANMsgSend.Data[3] = 0x00;

                    foreach (ZenithCANConfigFloatParameter config in oCANParams)
                    {
                        CANMsgSend.Data[1] = (byte)config.ParamValueType;
                        CANMsgSend.Data[2] = (byte)config.ParamEnumID;
                        oUNICAN.SendCANMsg(CANMsgSend);
                        requestsSent++;
                        if (oUNICAN.RecvSpecificCANMsg((uint)0x023A8150, ref CANMsgRecv, 35))
                        {
                            requestsCompleted++;
                            if ((int)config.ParamValueType == CANMsgRecv.Data[1] && (int)config.ParamEnumID == CANMsgRecv.Data[2])
                                config.ParamValue = BitConverter.ToSingle(CANMsgRecv.Data, 4);
                        }
                        Thread.Sleep(50);
                    }
                    var endTime = DateTime.Now.AddMilliseconds(250);
                    while (endTime > DateTime.Now && requestsCompleted != requestsSent)
                    {
                        if (oUNICAN.RecvSpecificCANMsg((UInt32)0x023A8150, ref CANMsgRecv, 10))
                        {
                            requestsCompleted++;
                            foreach (ZenithCANConfigFloatParameter config in oCANParams)
                            {
                                if ((int)config.ParamValueType == CANMsgRecv.Data[1] && (int)config.ParamEnumID == CANMsgRecv.Data[2])
                                {
                                    config.ParamValue = BitConverter.ToSingle(CANMsgRecv.Data, 4);
                                    // Unlike the byte reader's collection loop, this one stops at
                                    // the first matching parameter, so only one entry receives
                                    // each late reply.
                                    break;
                                }

                            }
                        }
                    }
                    if (requestsCompleted != requestsSent)
                    {
                        strStatus = string.Format("Did not recieve all ConfigFloat expected data. Sent {0} requests but recieved {1} responses", requestsSent, requestsCompleted);
                    }
                }
            }
            catch (Exception expp)
            {
                throw expp;
            }
        }

        /// <summary>
        /// Read FunctionalByte Parameters from Monitor
        /// Send Config Byte Command to CAN Bus, Recieve Reply and parse the reply. 
        /// </summary>
        /// <param name="oCANParams"></param>
        /// <param name="oUNICAN"></param>
        /// <param name="strStatus"></param>
        internal static void ReadFunctionalByteParameters(ref List<ZenithCANFunctionalByteParameter> oCANParams, UNICAN oUNICAN, out string strStatus)
        {
            // Uses the same request and collection scheme as ReadConfigByteParameters. The
            // difference is that six temperature enums are stored as the raw byte divided by 18.
            strStatus = "";
            UNICAN.CANMsg CANMsgSend = new UNICAN.CANMsg();
            UNICAN.CANMsg CANMsgRecv = new UNICAN.CANMsg();
            int requestsSent = 0;
            int requestsCompleted = 0;

            try
            {
                if (oCANParams != null && oCANParams.Count > 0)
                {
                    //Reading all Enums under Parameter Type Functional Byte
                    CANMsgSend.ID = 0x0020E950;
                    CANMsgSend.Length = 4;
                    CANMsgSend.Data = new byte[CANMsgSend.Length];
                    CANMsgSend.Data[0] = 0x01;
                    CANMsgSend.Data[3] = 0x00;

                    foreach (ZenithCANFunctionalByteParameter config in oCANParams)
                    {
                        CANMsgSend.Data[1] = (byte) config.ParamValueType;
                        CANMsgSend.Data[2] = (byte) config.ParamEnumID;
                        oUNICAN.SendCANMsg(CANMsgSend);
                        requestsSent ++;
                        if (oUNICAN.RecvSpecificCANMsg((uint)0x023A8150, ref CANMsgRecv, 35))
                        {
                            requestsCompleted++;
                            if ((int) config.ParamValueType == CANMsgRecv.Data[1] && (int)config.ParamEnumID == CANMsgRecv.Data[2])
                            {
                                config.ParamValue = CANMsgRecv.Data[4];
                                // For the listed temperature enums, the byte at offset 4 is
                                // divided by 18: raw 90 gives 5.0, and raw 255 gives about 14.17.
                                // WriteParameters applies the inverse, multiplying by 18.
                                if (config.ParamEnumID == CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.PERISH_RESTART_TEMP ||
                                    config.ParamEnumID == CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.PERISH_OVERRIDE_TEMP ||
                                    config.ParamEnumID == CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FROZEN_RESTART_TEMP ||
                                    config.ParamEnumID == CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FROZEN_OVERRIDE_TEMP ||
                                    config.ParamEnumID == CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FRESH_SHUTDOWN_OFFSET_TEMP ||
                                    config.ParamEnumID == CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FROZEN_SHUTDOWN_OFFSET_TEMP )
                                {
                                    int byteValue = 0;
                                    int.TryParse(CANMsgRecv.Data[4].ToString(), out byteValue);
                                    config.ParamValue = (double)byteValue / (double)(18);
                                }
                            }
                        }
                        Thread.Sleep(50);
                    }
                    var endTime = DateTime.Now.AddMilliseconds(250);
                    // Collects late replies, stopping after 250 ms or once every request has a
                    // reply.
                    while (endTime > DateTime.Now && requestsCompleted != requestsSent)
                    {
                        if (oUNICAN.RecvSpecificCANMsg((UInt32)0x023A8150, ref CANMsgRecv, 10))
                        {
                            requestsCompleted++;
                            foreach (ZenithCANFunctionalByteParameter config in oCANParams)
                            {
                                // In the drain loop the raw byte is stored, and the temperature
                                // enums are divided by 18 as above.
                                if ((int)config.ParamValueType == CANMsgRecv.Data[1] && (int)config.ParamEnumID == CANMsgRecv.Data[2])
                                {
                                    config.ParamValue = CANMsgRecv.Data[4];
                                    if (config.ParamEnumID == CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.PERISH_RESTART_TEMP ||
                                        config.ParamEnumID == CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.PERISH_OVERRIDE_TEMP ||
                                        config.ParamEnumID == CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FROZEN_RESTART_TEMP ||
                                        config.ParamEnumID == CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FROZEN_OVERRIDE_TEMP ||
                                        config.ParamEnumID == CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FRESH_SHUTDOWN_OFFSET_TEMP ||
                                        config.ParamEnumID == CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FROZEN_SHUTDOWN_OFFSET_TEMP )
                                    {
                                        config.ParamValue = (double)CANMsgRecv.Data[4] / (double)(18);
                                    }
                                }
                            }
                        }
                    }
                    if (requestsCompleted != requestsSent)
                    {
                        strStatus = string.Format("Did not recieve all FuncByte expected data. Sent {0} requests but recieved {1} responses", requestsSent, requestsCompleted);
                    }
                }
            }
            catch (Exception expp)
            {
                throw expp;
            }
        }

        /// <summary>
        /// Read FunctionalFloat Parameters from Monitor
        /// Send Config Byte Command to CAN Bus, Recieve Reply and parse the reply. 
        /// </summary>
        /// <param name="oCANParams"></param>
        /// <param name="oUNICAN"></param>
        /// <param name="strStatus"></param>
        internal static void ReadFunctionalFloatParameters(ref List<ZenithCANFunctionalFloatParameter> oCANParams, UNICAN oUNICAN, out string strStatus)
        {
            // Reads functional float values. Byte 1 of the request is a protocol code chosen from
            // the value type, not the type's own numeric value.
            strStatus = "";
            UNICAN.CANMsg CANMsgSend = new UNICAN.CANMsg();
            UNICAN.CANMsg CANMsgRecv = new UNICAN.CANMsg();
            int requestsSent = 0;
            int requestsCompleted = 0;

            try
            {
                if (oCANParams != null && oCANParams.Count > 0)
                {
                    CANMsgSend.ID = 0x0020E950;
                    CANMsgSend.Length = 4;
                    CANMsgSend.Data = new byte[CANMsgSend.Length];
                    CANMsgSend.Data[0] = 0x01;
                    CANMsgSend.Data[3] = 0x00;

                    foreach (ZenithCANFunctionalFloatParameter config in oCANParams)
                    {
                        // FUNCTIONAL_FLOAT is requested with code 0x05 and FUNCTIONAL_FLOAT_LONG
                        // with 0x03. For any other type, byte 1 keeps the code from the previous
                        // iteration, or 0x00 on the first.
                        if (config.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_FLOAT)
                            CANMsgSend.Data[1] = 0x05;
                        else if (config.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_FLOAT_LONG)
                            CANMsgSend.Data[1] = 0x03;

                        CANMsgSend.Data[2] = (byte) config.ParamEnumID;
                       
                        oUNICAN.SendCANMsg(CANMsgSend);
                        requestsSent ++;
                        if (oUNICAN.RecvSpecificCANMsg((uint)0x023A8150, ref CANMsgRecv, 35))
                        {
                            requestsCompleted++;
                            // Only the enum ID in byte 2 is compared. Both codes are decoded as a
                            // 32-bit float from bytes 4 to 7, whereas ReadParameters decodes code
                            // 0x03 as an unsigned integer.
                            if ((int)config.ParamEnumID == CANMsgRecv.Data[2])
                            {
                                config.ParamValue = BitConverter.ToSingle(CANMsgRecv.Data, 4);
                            }
                        }
                        Thread.Sleep(50);
                    }
                    var endTime = DateTime.Now.AddMilliseconds(250);
                    while (endTime > DateTime.Now && requestsCompleted != requestsSent)
                    {
                        if (oUNICAN.RecvSpecificCANMsg((UInt32)0x023A8150, ref CANMsgRecv, 10))
                        {
                            requestsCompleted++;
                            foreach (ZenithCANFunctionalFloatParameter config in oCANParams)
                            {
                                if ((int)config.ParamEnumID == CANMsgRecv.Data[2])
                                {
                                    // The first parameter with this enum ID takes the value.
                                    // Because the type is not compared, two parameters that share
                                    // an enum ID under different codes cannot be told apart here.
                                    config.ParamValue = BitConverter.ToSingle(CANMsgRecv.Data, 4);
                                    break;
                                }
                               
                            }
                        }
                    }
                    if (requestsCompleted != requestsSent)
                    {
                        strStatus = string.Format("Did not recieve all FuncFloat expected data. Sent {0} requests but recieved {1} responses", requestsSent, requestsCompleted);
                    }
                }
            }
            catch (Exception expp)
            {
                throw expp;
            }
        }       
        
        
        
        #region HourMeter

        /// <summary>
        /// Method read HM value from the monitor depending upon the value type
        /// </summary>
        /// <param name="oCANParam"></param>
        /// <param name="oUNICAN"></param>
        /// <returns></returns>
        private static int ReadHMParameter(ZenithCANParameter oCANParam, UNICAN oUNICAN)
        {
            // Reads an hour meter for ReadParameters and ReadMonitorParameter, both returning the
            // value and storing it on the parameter. The stored value changes only when a frame
            // with the reply ID arrives, and it becomes 0 if that frame does not match the
            // request.
            int hmValue = 0;
            UNICAN.CANMsg CANMsgSend = new UNICAN.CANMsg();
            UNICAN.CANMsg CANMsgRecv = new UNICAN.CANMsg();

            try
            {
                if (oCANParam != null)
                {
                    CANMsgSend.ID = 0x1320E920;
                    CANMsgSend.Length = 3;
                    CANMsgSend.Data = new byte[CANMsgSend.Length];
                    CANMsgSend.Data[0] = 0x09;
                    // The request on ID 0x1320E920 is 0x09, then 0x00 for STD_HOUR_METER or 0x06
                    // for any other type, then the enum ID.
                    if (oCANParam.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.STD_HOUR_METER)
                        CANMsgSend.Data[1] = 0x00;
                    else
                        CANMsgSend.Data[1] = 0x06;
                    CANMsgSend.Data[2] = (byte)oCANParam.ParamEnumID;
                    oUNICAN.SendCANMsg(CANMsgSend);

                    if (oUNICAN.RecvSpecificCANMsg((uint)0x123A8120, ref CANMsgRecv, 100))
                    {
                        if (oCANParam.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.STD_HOUR_METER)
                        {
                            if (CANMsgRecv.Data != null && 0x09 == CANMsgRecv.Data[0]
                                && CANMsgRecv.Data[1] == 0x00 && oCANParam.ParamEnumID == CANMsgRecv.Data[2])
                            {
                                // The standard hour meter is a 24-bit value in bytes 3 to 5,
                                // widened with a zero high byte. On a little-endian host, bytes
                                // 0x10, 0x27, 0x00 give 10000.
                                var data = new byte[] { CANMsgRecv.Data[3], CANMsgRecv.Data[4], CANMsgRecv.Data[5], 0x00 };
                                hmValue = BitConverter.ToInt32(data, 0);
                            }
                        }
                        else if (0x09 == CANMsgRecv.Data[0]
                                && 0x06 == CANMsgRecv.Data[1] &&
                                oCANParam.ParamEnumID == CANMsgRecv.Data[2])
                        {
                            // Zeroing byte 6 of the received data limits the 32-bit read that
                            // starts at byte 3 to a 24-bit value, so both kinds of hour meter
                            // decode to the same width. This writes into the received data array
                            // itself.
                            CANMsgRecv.Data[6] = 0x00;

                            hmValue = BitConverter.ToInt32(CANMsgRecv.Data, 3);

                            // Values above 1,800,000 are replaced by 0. The largest 24-bit value,
                            // 16,777,215, is one such case.
                            if (hmValue > 1800000)
                                hmValue = 0;
                        }
                        oCANParam.ParamValue = hmValue;
                    }
                }
            }
            catch (Exception expp)
            {
                throw expp;
            }
            return hmValue;
        }

        /// <summary>
        /// Reads the Power Modulation Hour Meter Config Value
        /// </summary>
        /// <param name="oCANParam"></param>
        /// <param name="oUNICAN"></param>
        /// <returns></returns>
        private static int ReadPMHMConfigParameter(ZenithCANParameter oCANParam, UNICAN oUNICAN)
        {
            // Reads the power-modulation hour-meter setting as a single byte. ParamValue is set on
            // every call with a non-null parameter. It becomes 0 when no reply arrives or when the
            // reply does not echo 0x09, 0x04 and the enum ID.
            int hmValue = 0;
            UNICAN.CANMsg CANMsgSend = new UNICAN.CANMsg();
            UNICAN.CANMsg CANMsgRecv = new UNICAN.CANMsg();

            try
            {
                if (oCANParam != null)
                {
                    CANMsgSend.ID = 0x1320E920;
                    CANMsgSend.Length = 3;
                    CANMsgSend.Data = new byte[CANMsgSend.Length];
                    CANMsgSend.Data[0] = 0x09;
                    // Subcode 0x04 reads this setting; WriteParameters writes it with subcode
                    // 0x05.
                    CANMsgSend.Data[1] = 0x04;
                    CANMsgSend.Data[2] = (byte)oCANParam.ParamEnumID;
                    oUNICAN.SendCANMsg(CANMsgSend);

                    if (oUNICAN.RecvSpecificCANMsg((uint)0x123A8120, ref CANMsgRecv, 100))
                    {
                        if (0x09 == CANMsgRecv.Data[0]
                                && 0x04 == CANMsgRecv.Data[1] &&
                                oCANParam.ParamEnumID == CANMsgRecv.Data[2])
                        {
                            // Only byte 3 is used, so the value lies between 0 and 255.
                            hmValue = CANMsgRecv.Data[3];
                        }
                    }
                    oCANParam.ParamValue = hmValue;
                }
            }
            catch (Exception expp)
            {
                throw expp;
            }
            return hmValue;
        }
        #endregion HourMeter

        /// <summary>
        /// Read CAN Parameters from Monitor
        /// Send CAN Byte Command to CAN Bus, Recieve Reply and parse the reply. 
        /// </summary>
        /// <param name="oCANParams"></param>
        /// <param name="oUNICAN"></param>
        /// <param name="strStatus"></param>
        internal static void ReadParameters(ref List<ZenithCANParameter> oCANParams, UNICAN oUNICAN, out string strStatus)
        {
            // Reads a mixed list in one pass. Hour meters, power-modulation hour-meter settings
            // and custom messages go through their own helpers, and every other type uses the
            // shared request on ID 0x0020E950. Only that last group counts toward requestsSent, so
            // the status reports missing replies for that group alone.
            strStatus = "";
            UNICAN.CANMsg CANMsgSend = new UNICAN.CANMsg();
            UNICAN.CANMsg CANMsgRecv = new UNICAN.CANMsg();
            int requestsSent = 0;
            int requestsCompleted = 0;

            try
            {
                if (oCANParams != null && oCANParams.Count > 0)
                {
                    // Every parameter is followed by a 50 ms sleep, including those read through
                    // the helpers.
                    foreach (ZenithCANParameter config in oCANParams)
                    {
                        if (config.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.HOUR_METER ||
                            config.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.STD_HOUR_METER)
                        {
                            // ReadHMParameter already stores the value on config. Assigning its
                            // return value here also sets the parameter to 0 when no reply
                            // arrived, where the helper alone would have left it unchanged.
                            config.ParamValue = ReadHMParameter(config, oUNICAN);                          
                        }
                        else if (config.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.PM_HOUR_METER_CONFIG)
                        {
                            config.ParamValue = ReadPMHMConfigParameter(config, oUNICAN);
                        }
                        else if (config.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.CUSTOM_MESSAGES)
                        {
                            // The text read from the monitor, with its null bytes removed, becomes
                            // the parameter's value as a string.
                            config.ParamValue = ReadCutomMessageParameter(config, oUNICAN);
                        }
                        else 
                        {
                            CANMsgSend.ID = 0x0020E950;
                            CANMsgSend.Length = 4;
                            CANMsgSend.Data = new byte[CANMsgSend.Length];
                            CANMsgSend.Data[0] = 0x01;
                            // Byte 1 maps value types to protocol codes: DATA_RECORDING_SETTINGS
                            // to 0x04, FUNCTIONAL_FLOAT to 0x05 and FUNCTIONAL_FLOAT_LONG to 0x03.
                            // Other types send their own numeric value.
                            if (config.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.DATA_RECORDING_SETTINGS)
                                CANMsgSend.Data[1] = 0x04;
                            else if (config.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_FLOAT)
                                CANMsgSend.Data[1] = 0x05;
                            else if (config.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_FLOAT_LONG)
                                CANMsgSend.Data[1] = 0x03;
                            else
                                CANMsgSend.Data[1] = (byte)config.ParamValueType;

                            CANMsgSend.Data[2] = (byte)config.ParamEnumID;
                            CANMsgSend.Data[3] = 0x00;
                            oUNICAN.SendCANMsg(CANMsgSend);
                            requestsSent++;
                            // This branch waits with a limit of 100, longer than the 35 used by
                            // the dedicated readers.
                            if (oUNICAN.RecvSpecificCANMsg((uint)0x023A8150, ref CANMsgRecv, 100))
                            {
                                requestsCompleted++;
                                // Replies are decoded first by the code in byte 1, each requiring
                                // the enum ID to match: 0x04 as one byte, 0x05 as a float and 0x03
                                // as an unsigned 32-bit integer. These first checks do not compare
                                // the parameter's type. Only when the code is none of these is the
                                // parameter's own type compared and used to choose the decoding
                                // below.
                                if (CANMsgRecv.Data[1] == 0x04 && config.ParamEnumID == CANMsgRecv.Data[2])
                                {
                                    config.ParamValue = CANMsgRecv.Data[4];
                                }
                                else if (CANMsgRecv.Data[1] == 0x05 && config.ParamEnumID == CANMsgRecv.Data[2])
                                {
                                    config.ParamValue = BitConverter.ToSingle(CANMsgRecv.Data, 4);
                                }
                                else if (CANMsgRecv.Data[1] == 0x03 && config.ParamEnumID == CANMsgRecv.Data[2])
                                {
                                    config.ParamValue = BitConverter.ToUInt32(CANMsgRecv.Data, 4);
                                }
                                else if ((int)config.ParamValueType == CANMsgRecv.Data[1] &&
                                    config.ParamEnumID == CANMsgRecv.Data[2])
                                {
                                    // A type not listed in this switch leaves ParamValue
                                    // unchanged, even when the reply matches.
                                    switch (config.ParamValueType)
                                    {
                                        case CANEnums.ZENITH_PARAM_VALUE_TYPE.CONFIG_BYTE:
                                            config.ParamValue = CANMsgRecv.Data[4];
                                            break;
                                        case CANEnums.ZENITH_PARAM_VALUE_TYPE.CONFIG_FLOAT:
                                            config.ParamValue = BitConverter.ToSingle(CANMsgRecv.Data, 4);
                                            break;
                                        case CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE:
                                            config.ParamValue = CANMsgRecv.Data[4];
                                            // Applies the same divide-by-18 scaling for the six
                                            // temperature enums as ReadFunctionalByteParameters,
                                            // so raw 36 gives 2.0.
                                            if (config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.PERISH_RESTART_TEMP ||
                                               config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.PERISH_OVERRIDE_TEMP ||
                                               config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FROZEN_RESTART_TEMP ||
                                               config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FROZEN_OVERRIDE_TEMP ||
                                               config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FRESH_SHUTDOWN_OFFSET_TEMP ||
                                               config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FROZEN_SHUTDOWN_OFFSET_TEMP)
                                            {
                                                int byteValue = 0;
                                                int.TryParse(CANMsgRecv.Data[4].ToString(), out byteValue);
                                                config.ParamValue = (double) byteValue / (double) 18;
                                            }
                                            break;
                                        case CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_FLOAT:
                                            config.ParamValue = BitConverter.ToSingle(CANMsgRecv.Data, 4);
                                            break;
                                        case CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_FLOAT_LONG:
                                            config.ParamValue = BitConverter.ToUInt32(CANMsgRecv.Data, 4);
                                            break;

                                    }
                                }
                            }
                        }
                        Thread.Sleep(50);
                    }
                    var endTime = DateTime.Now.AddMilliseconds(250);
                    // Collects late replies for up to 250 ms. Only code 0x05, and codes equal to a
                    // parameter's own type, are decoded here. A late reply with code 0x04 or 0x03
                    // is counted but stored only if some parameter's type has that numeric value.
                    while (endTime > DateTime.Now && requestsCompleted != requestsSent)
                    {
                        if (oUNICAN.RecvSpecificCANMsg((UInt32)0x023A8150, ref CANMsgRecv, 10))
                        {
                            requestsCompleted++;
                            foreach (ZenithCANParameter config in oCANParams)
                            {
                                // A late reply with code 0x05 is stored on every parameter with a
                                // matching enum ID, whatever that parameter's type.
                                if (CANMsgRecv.Data[1] == 0x05 && config.ParamEnumID == CANMsgRecv.Data[2])
                                {
                                    config.ParamValue = BitConverter.ToSingle(CANMsgRecv.Data, 4);
                                }
                                else if ((int)config.ParamValueType == CANMsgRecv.Data[1] &&
                                    config.ParamEnumID == CANMsgRecv.Data[2])
                                {
                                    switch (config.ParamValueType)
                                    {
                                        case CANEnums.ZENITH_PARAM_VALUE_TYPE.CONFIG_BYTE:
                                            config.ParamValue = CANMsgRecv.Data[4];
                                            break;
                                        case CANEnums.ZENITH_PARAM_VALUE_TYPE.CONFIG_FLOAT:
                                            config.ParamValue = BitConverter.ToSingle(CANMsgRecv.Data, 4);
                                            break;
                                        case CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE:
                                            config.ParamValue = CANMsgRecv.Data[4];
                                            if (config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.PERISH_RESTART_TEMP ||
                                               config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.PERISH_OVERRIDE_TEMP ||
                                               config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FROZEN_RESTART_TEMP ||
                                               config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FROZEN_OVERRIDE_TEMP ||
                                               config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FRESH_SHUTDOWN_OFFSET_TEMP ||
                                               config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FROZEN_SHUTDOWN_OFFSET_TEMP)
                                           {
                                               int byteValue = 0;
                                               int.TryParse(CANMsgRecv.Data[4].ToString(), out byteValue);
                                               config.ParamValue = (double)byteValue / (double)18;
                                           }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    if (requestsCompleted != requestsSent)
                    {
                        strStatus = string.Format("Did not recieve all ConfigByte expected data. Sent {0} requests but recieved {1} responses", requestsSent, requestsCompleted);
                    }
                }
            }
            catch (Exception expp)
            {
                throw expp;
            }
        }

        /// <summary>
        /// Write CAN Parameters to the Monitor
        /// </summary>
        /// <param name="oCANParams">CAN Parameters collection</param>
        /// <param name="oUNICAN"></param>
        internal static void WriteParameters(List<ZenithCANParameter> oCANParams, UNICAN oUNICAN)
        {
            // Sends one frame for each parameter that has a value, pausing 100 ms after each; no
            // reply is read. Parameters whose ParamValue is null are skipped without a pause.
            try
            {
                if (oCANParams != null && oCANParams.Count > 0)
                {
                    UNICAN.CANMsg CANMsgSend = new UNICAN.CANMsg();
                    foreach (ZenithCANParameter config in oCANParams)
                    {
                        if (config.ParamValue != null)
                        {
                            // The base frame on ID 0x0020E950 is 0x01, the type code, the enum ID,
                            // then 0x01 in byte 3 (read requests put 0x00 there), with the value
                            // from byte 4. A new array is allocated for each parameter, so no
                            // bytes carry over from the previous frame. Some cases below replace
                            // the ID and the whole array.
                            CANMsgSend.ID = 0x0020E950;
                            CANMsgSend.Length = 5;
                            CANMsgSend.Data = new byte[CANMsgSend.Length];
                            CANMsgSend.Data[0] = 0x01;
                            if (config.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.DATA_RECORDING_SETTINGS)
                                CANMsgSend.Data[1] = 0x04;
                            else
                                CANMsgSend.Data[1] = (byte)config.ParamValueType;
                            CANMsgSend.Data[2] = (byte)config.ParamEnumID;
                            CANMsgSend.Data[3] = 0x01;   
                         
                            try
                            {                               
                                switch (config.ParamValueType)
                                {
                                    case CANEnums.ZENITH_PARAM_VALUE_TYPE.CONFIG_BYTE:
                                    case CANEnums.ZENITH_PARAM_VALUE_TYPE.DATA_RECORDING_SETTINGS:
                                        // Convert.ToByte accepts numbers and numeric strings. A
                                        // value above 255 or below 0 throws OverflowException, and
                                        // a non-numeric string throws FormatException. Either
                                        // exception aborts the rest of the list.
                                        CANMsgSend.Data[4] = Convert.ToByte(config.ParamValue);
                                        break;
                                    case CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_BYTE:
                                        if (config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.ODOMETER_UNIT_VALUE ||
                                           config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.SHORT_POWER_OUTAGE_MODE)
                                        {
                                            // For these two enums, the text "Off" is stored back
                                            // on the parameter as 0 before conversion, so the
                                            // caller's object changes as well.
                                            if(config.ParamValue.ToString() == "Off")
                                                config.ParamValue = 0;
                                            
                                            CANMsgSend.Data[4] = Convert.ToByte(config.ParamValue);
                                        }
                                        else if (config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.PERISH_RESTART_TEMP ||
                                            config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.PERISH_OVERRIDE_TEMP ||
                                            config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FROZEN_RESTART_TEMP ||
                                            config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FROZEN_OVERRIDE_TEMP ||
                                            config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FRESH_SHUTDOWN_OFFSET_TEMP ||
                                            config.ParamEnumID == (int)CANEnums.ZENITH_FUNC_PARAM_BYTE_ENUM.FROZEN_SHUTDOWN_OFFSET_TEMP)
                                        {
                                            // Inverts the read scaling, so 5.0 becomes 90.
                                            // Convert.ToByte rounds to the nearest whole number,
                                            // with halves going to the even one, so 5.05 (90.9)
                                            // becomes 91. Values from about 14.19 upward exceed a
                                            // byte and throw. If double.TryParse fails, temp stays
                                            // 0 and 0 is sent.
                                            double temp = 0;
                                            double.TryParse(config.ParamValue.ToString(), out temp);
                                            CANMsgSend.Data[4] = Convert.ToByte(temp * (double)18);
                                        }
                                        else
                                            CANMsgSend.Data[4] = Convert.ToByte(config.ParamValue);
                                        break;
                                    case CANEnums.ZENITH_PARAM_VALUE_TYPE.CONFIG_FLOAT:
                                        // Float values need four bytes from offset 4, so the frame
                                        // grows to eight bytes. Array.Resize keeps the header
                                        // bytes already written.
                                        CANMsgSend.Length = 8;
                                        Array.Resize<byte>(ref CANMsgSend.Data, CANMsgSend.Length);
                                        Array.Copy(BitConverter.GetBytes(Convert.ToSingle(config.ParamValue)), 0, CANMsgSend.Data, 4, 4);
                                        break;
                                    case CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_FLOAT:
                                        // FUNCTIONAL_FLOAT is written with code 0x05 in byte 1,
                                        // replacing the numeric type written above.
                                        CANMsgSend.Data[1] = 0x05;
                                        CANMsgSend.Length = 8;
                                        Array.Resize<byte>(ref CANMsgSend.Data, CANMsgSend.Length);
                                        Array.Copy(BitConverter.GetBytes(Convert.ToSingle(config.ParamValue)), 0, CANMsgSend.Data, 4, 4);
                                        break;
                                    case CANEnums.ZENITH_PARAM_VALUE_TYPE.HOUR_METER:
                                        // Hour meters use ID 0x1320E920 with a fresh eight-byte
                                        // frame: 0x09, subcode 0x07, the enum ID, then the value
                                        // as a 32-bit integer in bytes 3 to 6, with byte 7 left at
                                        // 0.
                                        CANMsgSend.ID = 0x1320E920;
                                        CANMsgSend.Length = 8;
                                        CANMsgSend.Data = new byte[CANMsgSend.Length];
                                        CANMsgSend.Data[0] = 0x09;
                                        CANMsgSend.Data[1] = 0x07;
                                        CANMsgSend.Data[2] = (byte)config.ParamEnumID;
                                        Array.Copy(BitConverter.GetBytes(Convert.ToInt32(config.ParamValue)), 0, CANMsgSend.Data, 3, 4);
                                        break;
                                    case CANEnums.ZENITH_PARAM_VALUE_TYPE.STD_HOUR_METER:
                                        CANMsgSend.ID = 0x1320E920;
                                        CANMsgSend.Length = 8;
                                        CANMsgSend.Data = new byte[CANMsgSend.Length];
                                        CANMsgSend.Data[0] = 0x09;
                                        // Standard hour meters are written with subcode 0x01,
                                        // whereas reads use 0x00 for this type and 0x06 for the
                                        // other hour meter.
                                        CANMsgSend.Data[1] = 0x01;
                                        CANMsgSend.Data[2] = (byte)config.ParamEnumID;
                                        Array.Copy(BitConverter.GetBytes(Convert.ToInt32(config.ParamValue)), 0, CANMsgSend.Data, 3, 4);
                                        break;
                                    // Writes a single-byte value in byte 3 after 0x09, subcode
                                    // 0x05 and the enum ID; a value above 255 throws.
                                    case CANEnums.ZENITH_PARAM_VALUE_TYPE.PM_HOUR_METER_CONFIG:
                                        CANMsgSend.ID = 0x1320E920;
                                        CANMsgSend.Length = 4;
                                        CANMsgSend.Data = new byte[CANMsgSend.Length];
                                        CANMsgSend.Data[0] = 0x09;
                                        CANMsgSend.Data[1] = 0x05;
                                        CANMsgSend.Data[2] = (byte)config.ParamEnumID;
                                        CANMsgSend.Data[3] = Convert.ToByte(config.ParamValue);
                                        break;
                                    // The frame built here is not sent, because the check after
                                    // the switch skips custom messages. SendUserDefineMessage
                                    // sends the text in its own chunked frames instead.
                                    case CANEnums.ZENITH_PARAM_VALUE_TYPE.CUSTOM_MESSAGES:
                                        CANMsgSend.ID = 0x1320E920;
                                        CANMsgSend.Length = 2;
                                        CANMsgSend.Data = new byte[CANMsgSend.Length];
                                        CANMsgSend.Data[0] = 0x14;
                                        CANMsgSend.Data[1] = (byte)config.ParamEnumID;
                                        SendUserDefineMessage(config, oUNICAN);
                                        break;
                                    // Written with code 0x03 and an unsigned 32-bit value, so a
                                    // negative number throws OverflowException from
                                    // Convert.ToUInt32.
                                    case CANEnums.ZENITH_PARAM_VALUE_TYPE.FUNCTIONAL_FLOAT_LONG:
                                        CANMsgSend.Data[1] = 0x03;
                                        CANMsgSend.Length = 8;
                                        Array.Resize<byte>(ref CANMsgSend.Data, CANMsgSend.Length);
                                        Array.Copy(BitConverter.GetBytes(Convert.ToUInt32(config.ParamValue)), 0, CANMsgSend.Data, 4, 4);                                        
                                        break;
                                    // Any other type falls through and is sent as the five-byte
                                    // base frame, with byte 4 left at 0.
                                    default:
                                        break;
                                }
                            }
                            catch (Exception expp)
                            {
                                throw expp;
                            }
                            if(config.ParamValueType != CANEnums.ZENITH_PARAM_VALUE_TYPE.CUSTOM_MESSAGES)
                                oUNICAN.SendCANMsg(CANMsgSend);
                            // This pause applies to every parameter written, including custom
                            // messages, whose chunk sends have already waited for replies.
                            Thread.Sleep(100);
                        }
                    }
                }
            }
            catch (Exception expp)
            {
                throw expp;
            }
        }

        /// <summary>
        /// Custom Message are special, need to break them up into 5 byte chunks. 
        /// Inner for loop is used to send every 5 chunks. 
        /// Above train will start overwriting the n-1th outer for loop value from 12 onwards because the messages are not in the same order
        /// as sent, Initial problem is the n-1th outer loop value is not sent becuase Id of the sent and recieved messages are same. 
        /// we need to read the value only to remove all unread values from the bus.
        /// </summary>
        /// <param name="config"></param>
        /// <param name="oUNICAN"></param>
        private static void SendUserDefineMessage(ZenithCANParameter config, UNICAN oUNICAN)
        {
            // Splits the parameter's text into 5-byte pieces and sends one eight-byte frame per
            // piece on ID 0x1320E920. After each frame it waits on the reply ID and discards
            // whatever arrives.
            var value = config.ParamValue.ToString();
            var paramValueArray = Encoding.ASCII.GetBytes(value);
            int iterationCount;
            int paramValueCount = 0;
            // The chunk count is rounded up: 11 characters give 11 / 5 + 1 = 3, and 10 give 2.
            // Text of five characters or fewer is forced to 0, so it goes out in a single frame
            // that is also marked last; an empty string sends one frame of zeros.
            if (value.Length % 5 == 0)
                iterationCount = value.Length / 5;
            else
                iterationCount = value.Length/5 + 1;

            // to send 5 bytes to the monitor
            if (value.Length <= 5)
                iterationCount = 0;

            // i runs from 0 to iterationCount inclusive, so one frame more than iterationCount is
            // sent. For both 10 and 11 characters, the final frame's text bytes are all zero.
            for (int i = 0; i <= iterationCount; i++)
            {
                UNICAN.CANMsg CANMsgSend = new UNICAN.CANMsg();
                CANMsgSend.ID = 0x1320E920;
                CANMsgSend.Length = 8;
                CANMsgSend.Data = new byte[CANMsgSend.Length];
                var paramEnumValue = (byte)config.ParamEnumID;
                // BitArray index 7 is the byte's most significant bit, so this ORs 0x80 into the
                // enum ID; enum 3 is sent as 0x83.
                var enumParamarray = new BitArray(new byte[] { paramEnumValue });
                enumParamarray[7] = true;
                var enumParamValue = new byte[1];
                enumParamarray.CopyTo(enumParamValue, 0);

                var messageNumber = (byte)i;
                var msgText = new BitArray(new byte[] { messageNumber });
                // The message number goes in byte 2, with bit 7 set only on the final frame. With
                // iterationCount 3, the numbers sent are 0x00, 0x01, 0x02 and 0x83.
                msgText[7] = (i == iterationCount);
                   
                var msgNumValue = new byte[1];
                msgText.CopyTo(msgNumValue, 0);
                
                CANMsgSend.Data[0] = 0x14;
                CANMsgSend.Data[1] = enumParamValue[0];
                CANMsgSend.Data[2] = msgNumValue[0];
                // Positions past the end of the text are padded with 0x00, which
                // ReadCutomMessageParameter strips again when reading.
                CANMsgSend.Data[3] = paramValueCount >= paramValueArray.Length ? (byte)0x00 : paramValueArray[paramValueCount];
                CANMsgSend.Data[4] = paramValueCount + 1 >= paramValueArray.Length ? (byte)0x00 : paramValueArray[paramValueCount + 1];
                CANMsgSend.Data[5] = paramValueCount + 2 >= paramValueArray.Length ? (byte)0x00 : paramValueArray[paramValueCount + 2];
                CANMsgSend.Data[6] = paramValueCount + 3 >= paramValueArray.Length ? (byte)0x00 : paramValueArray[paramValueCount + 3];
                CANMsgSend.Data[7] = paramValueCount + 4 >= paramValueArray.Length ? (byte)0x00 : paramValueArray[paramValueCount + 4];
                paramValueCount += 5;
                oUNICAN.SendCANMsg(CANMsgSend);
                UNICAN.CANMsg CANMsgRecv = new UNICAN.CANMsg();

                // The result of this receive is ignored. A missing reply therefore costs only the
                // wait limit of 100, and the remaining chunks are still sent.
                oUNICAN.RecvSpecificCANMsg((UInt32) 0x123A8120, ref CANMsgRecv, 100, true);
            }
        }

        /// <summary>
        /// Read CAN Monitor Parameters from Monitor
        /// Send CAN Byte Command to CAN Bus, Recieve Reply and parse the reply. 
        /// </summary>
        /// <param name="oCANParams"></param>
        /// <param name="oUNICAN"></param>
        /// <param name="strStatus"></param>
        internal static void ReadMonitorParameter(ref ZenithCANParameter oCANParam, UNICAN oUNICAN, out string strStatus)
        {
            // Reads a single live value. CAN-node types listen for frames already on the bus
            // without sending any request, while the remaining types send one request on ID
            // 0x0020E950. For CAN_NODE_OUT_DO, strStatus carries the oil pressure switch state
            // instead of an error text.
            strStatus = "";
            UNICAN.CANMsg CANMsgSend = new UNICAN.CANMsg();
            UNICAN.CANMsg CANMsgRecv = new UNICAN.CANMsg();
            int requestsSent = 0;
            int requestsCompleted = 0;

            try
            {
                if (oCANParam != null)
                {
                    //Special Case for Hour Meter and Standard Hour Meter
                    if (oCANParam.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.HOUR_METER ||
                        oCANParam.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.STD_HOUR_METER)
                    {
                        // Hour meters are read with their own request and are not counted in
                        // requestsSent, so they never produce a status message.
                        oCANParam.ParamValue = ReadHMParameter(oCANParam, oUNICAN);
                    }
                    else if (oCANParam.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.CAN_NODE_CCB1_AI)
                    {
                        // Listens for up to 20 frames on this node's ID, each with a limit of 100,
                        // and keeps the first six-byte frame whose byte 0 equals the enum ID;
                        // bytes 2 to 5 hold the value as a float. If no frame matches, ParamValue
                        // keeps its earlier value. The CCB2, CCB3, CCB4 and IN analog cases below
                        // follow the same pattern on their own IDs.
                        for (int i = 0; i != 20; i++)
                        {
                            if (oUNICAN.RecvSpecificCANMsg(0x206F00, ref CANMsgRecv, 100, true))
                            {
                                if (CANMsgRecv.Data[0] == (byte)oCANParam.ParamEnumID && CANMsgRecv.Length == 6)
                                {
                                    oCANParam.ParamValue = BitConverter.ToSingle(CANMsgRecv.Data, 2);
                                    break;
                                }
                            }
                        }
                    }
                    else if (oCANParam.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.CAN_NODE_CCB2_AI)
                    {
                        for (int i = 0; i != 20; i++)
                        {
                            if (oUNICAN.RecvSpecificCANMsg(0x206B00, ref CANMsgRecv, 100, true))
                            {
                                if (CANMsgRecv.Data[0] == (byte)oCANParam.ParamEnumID && CANMsgRecv.Length == 6)
                                {
                                    oCANParam.ParamValue = BitConverter.ToSingle(CANMsgRecv.Data, 2);
                                    break;
                                }
                            }
                        }
                    }
                    else if (oCANParam.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.CAN_NODE_CCB3_AI)
                    {
                        for (int i = 0; i != 20; i++)
                        {
                            if (oUNICAN.RecvSpecificCANMsg(0x606700, ref CANMsgRecv, 100, true))
                            {
                                if (CANMsgRecv.Data[0] == (byte)oCANParam.ParamEnumID && CANMsgRecv.Length == 6)
                                {
                                    oCANParam.ParamValue = BitConverter.ToSingle(CANMsgRecv.Data, 2);
                                    break;
                                }
                            }
                        }
                    }
                    else if (oCANParam.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.CAN_NODE_CCB4_AI)
                    {
                        for (int i = 0; i != 20; i++)
                        {
                            if (oUNICAN.RecvSpecificCANMsg(0x606300, ref CANMsgRecv, 100, true))
                            {
                                if (CANMsgRecv.Data[0] == (byte)oCANParam.ParamEnumID && CANMsgRecv.Length == 6)
                                {
                                    oCANParam.ParamValue = BitConverter.ToSingle(CANMsgRecv.Data, 2);
                                    break;
                                }
                            }
                        }
                    }
                    else if (oCANParam.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.CAN_NODE_IN_AI)
                    {
                        for (int i = 0; i != 20; i++)
                        {
                            if (oUNICAN.RecvSpecificCANMsg(0x200F00, ref CANMsgRecv, 100, true))
                            {
                                if (CANMsgRecv.Data[0] == (byte)oCANParam.ParamEnumID && CANMsgRecv.Length == 6)
                                {
                                    oCANParam.ParamValue = BitConverter.ToSingle(CANMsgRecv.Data, 2);
                                    break;
                                }
                            }
                        }
                    }
                    else if (oCANParam.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.CAN_NODE_STEPR1_AO)
                    {
                        for (int i = 0; i != 20; i++)
                        {
                            if (oUNICAN.RecvSpecificCANMsg(0x00A04F04, ref CANMsgRecv, 100, true))
                            {
                                // Accepts the first frame of four or more bytes on this ID without
                                // checking any enum byte.
                                if (CANMsgRecv.Length >= 4)
                                {
                                    // Bytes 2 and 3 hold a signed 16-bit value that is divided by
                                    // 100 in integer arithmetic, so raw 1234 gives 12 and raw -150
                                    // gives -1.
                                    oCANParam.ParamValue = BitConverter.ToInt16(CANMsgRecv.Data, 2) / 100;
                                    break;
                                }
                            }
                        }
                    }
                    else if (oCANParam.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.CAN_NODE_IN_DI)
                    {
                        // Digital values come from eight-byte frames. Only five frames are tried
                        // here, against twenty for analog values, and ParamValue is unchanged if
                        // none arrives.
                        for (int i = 0; i != 5; i++)
                        {
                            if (oUNICAN.RecvSpecificCANMsg(0x200F01, ref CANMsgRecv, 100, true))
                            {
                                if (CANMsgRecv.Data != null && CANMsgRecv.Length == 8)
                                {
                                    // The parameter's enum ID selects one bit from bytes 4 to 7 of
                                    // the frame; the result is 1 or 0.
                                    oCANParam.ParamValue = GetConfiguredIOValue(CANMsgRecv.Data, oCANParam.ParamEnumID);
                                    break;
                                }
                            }
                        }                      
                    }
                    else if (oCANParam.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.CAN_NODE_OUT_DI)
                    {
                        for (int i = 0; i != 5; i++)
                        {
                            if (oUNICAN.RecvSpecificCANMsg(0x201F01, ref CANMsgRecv, 100, true))
                            {
                                if (CANMsgRecv.Data != null && CANMsgRecv.Length == 8)
                                {
                                    oCANParam.ParamValue = GetConfiguredIOValue(CANMsgRecv.Data, oCANParam.ParamEnumID);
                                    break;
                                }
                            }
                        }
                    }
                    else if (oCANParam.ParamValueType == CANEnums.ZENITH_PARAM_VALUE_TYPE.CAN_NODE_OUT_DO)
                    {
                        // Enum 15 is the oil pressure switch. Asking for it directly returns at
                        // once without touching ParamValue or strStatus. For any other output, the
                        // switch state read from the same frame comes back through strStatus as
                        // "1" or "0".
                        const int oilPressureSwitchId = 15;

                        if (oCANParam.ParamEnumID == oilPressureSwitchId)
                        {
                            return;
                        }
                        
                        for (int i = 0; i != 5; i++ )
                        {
                            if (oUNICAN.RecvSpecificCANMsg(0x201F02, ref CANMsgRecv, 100, true))
                            {
                                if (CANMsgRecv.Data != null && CANMsgRecv.Length == 8)
                                {                                  
                                    oCANParam.ParamValue = GetConfiguredIOValue(CANMsgRecv.Data, oCANParam.ParamEnumID);
                                    //The oil pressure switch state is passed back through the status
                                    if (oCANParam.ParamEnumID != oilPressureSwitchId)
                                        strStatus = GetConfiguredIOValue(CANMsgRecv.Data, oilPressureSwitchId).ToString();
                                    break;
                                }
                            }
                        }                        
                    }
                    else
                    {
                        // The request for a monitor I/O value is laid out as follows. Byte 0 is
                        // 0x00, where parameter reads use 0x01. Byte 1 is the I/O kind: 0 for
                        // discrete input, 1 for discrete output, 2 for analog input and 3 for
                        // analog output. Byte 2 is the enum ID and byte 3 is 0x02. A type outside
                        // these four keeps byte 1 at 0x00.
                        CANMsgSend.ID = 0x0020E950;
                        CANMsgSend.Length = 4;
                        CANMsgSend.Data = new byte[CANMsgSend.Length];
                        CANMsgSend.Data[0] = 0x00;
                        switch (oCANParam.ParamValueType)
                        {
                            case CANEnums.ZENITH_PARAM_VALUE_TYPE.DISCRETE_INPUT:
                                CANMsgSend.Data[1] = 0x00;
                                break;
                            case CANEnums.ZENITH_PARAM_VALUE_TYPE.DISCRETE_OUTPUT:
                                CANMsgSend.Data[1] = 0x01;
                                break;
                            case CANEnums.ZENITH_PARAM_VALUE_TYPE.ANALOG_INPUT:
                                CANMsgSend.Data[1] = 0x02;
                                break;
                            case CANEnums.ZENITH_PARAM_VALUE_TYPE.ANALOG_OUTPUT:
                                CANMsgSend.Data[1] = 0x03;
                                break;
                        }      
                        CANMsgSend.Data[2] = (byte)oCANParam.ParamEnumID;
                        CANMsgSend.Data[3] = 0x02;
                        oUNICAN.SendCANMsg(CANMsgSend);
                        requestsSent++;
                        if (oUNICAN.RecvSpecificCANMsg((uint)0x023A8150, ref CANMsgRecv, 100))
                        {
                            requestsCompleted++;
                            // The reply must echo all four request bytes. Discrete values are then
                            // one byte at offset 4, and analog values are a float in bytes 4 to 7.
                            if (CANMsgSend.Data[0] == CANMsgRecv.Data[0] && CANMsgSend.Data[1] == CANMsgRecv.Data[1] &&
                                CANMsgSend.Data[2] == CANMsgRecv.Data[2] && CANMsgSend.Data[3] == CANMsgRecv.Data[3])
                            {
                                switch (oCANParam.ParamValueType)
                                {
                                    case CANEnums.ZENITH_PARAM_VALUE_TYPE.DISCRETE_INPUT:
                                    case CANEnums.ZENITH_PARAM_VALUE_TYPE.DISCRETE_OUTPUT:
                                        oCANParam.ParamValue = CANMsgRecv.Data[4];
                                        break;
                                    case CANEnums.ZENITH_PARAM_VALUE_TYPE.ANALOG_INPUT:
                                    case CANEnums.ZENITH_PARAM_VALUE_TYPE.ANALOG_OUTPUT:
                                        oCANParam.ParamValue = BitConverter.ToSingle(CANMsgRecv.Data, 4);
                                        break;
                                }
                            }
                        }
                    }
                    // Only the request branch counts requests, so this check never fires for the
                    // listening branches, and strStatus keeps the oil pressure switch state set
                    // above.
                    if (requestsCompleted != requestsSent)
                    {
                        strStatus = string.Format("Did not recieve all ConfigByte expected data. Sent {0} requests but recieved {1} responses", requestsSent, requestsCompleted);
                    }
                }
            }
            catch (Exception expp)
            {
                throw expp;
            }
        }

        /// <summary>
        /// Returns 1 if the bit numbered enumId is set in bytes 4 to 7 of an eight-byte I/O frame,
        /// otherwise 0. BitArray numbers bits from the least significant bit of the first byte, so
        /// enumId 10 tests bit 2 of frame byte 5, and enumId 15 tests bit 7 of frame byte 5. An
        /// enumId outside 0 to 31 throws ArgumentOutOfRangeException, and a frame shorter than
        /// eight bytes makes Array.Copy throw.
        /// </summary>
        internal static object GetConfiguredIOValue(byte[] ioResponses, int enumId)
        {
            byte[] oilPressureSwitchBytes = new byte[4];
            Array.Copy(ioResponses, 0, oilPressureSwitchBytes, 0, 4);
            byte[] configuredIOs = new byte[4];
            Array.Copy(ioResponses, 4, configuredIOs, 0, 4);
            BitArray configuredIOArray = new BitArray(configuredIOs);
            bool enumValueSet = configuredIOArray[enumId];
            return enumValueSet ? 1 : 0;
        }

        /// <summary>
        /// Reads all monitor alarms and Post alarms and parse the response from monitor.
        /// </summary>
        /// <param name="oUNICAN"></param>
        /// <param name="activeAlarms"></param>
        /// <param name="inactiveAlarms"></param>
        /// <param name="strStatus"></param>
        internal static void ReadMonitorAlarms(UNICAN oUNICAN, out ArrayList activeAlarms, out ArrayList inactiveAlarms, out string strStatus)
        {
            // Sends one alarm request (0x06 on ID 0x1320E920) and reads up to six reply frames,
            // each carrying three 16-bit alarm numbers in bytes 2, 4 and 6. Both lists come back
            // empty when oUNICAN is null or nothing answers; strStatus is always empty.
            strStatus = "";
            ArrayList acitveAlarms = new ArrayList();
            ArrayList inactveAlarms = new ArrayList();
            UNICAN.CANMsg CANMsgSend = new UNICAN.CANMsg();
            UNICAN.CANMsg CANMsgRecv = new UNICAN.CANMsg();
            int alarmCount = 0;
            try
            {
                if (oUNICAN != null)
                {
                    CANMsgSend.ID = 0x1320E920;
                    CANMsgSend.Length = 1;
                    CANMsgSend.Data = new byte[CANMsgSend.Length];
                    CANMsgSend.Data[0] = 0x06;
                    oUNICAN.SendCANMsg(CANMsgSend);


                    // Six reads with a limit of 100 each bound this loop. A missed frame is
                    // skipped, and the loop goes on with the next read.
                    for (int i = 0; i < 6; i++)
                    {
                        if (oUNICAN.RecvSpecificCANMsg((uint)0x123A8120, ref CANMsgRecv, 100))
                        {
                            //check if the first byte is same as command send.
                            if (CANMsgSend.Data[0] == CANMsgRecv.Data[0] && CANMsgRecv.Data.Length == 8)
                            {
                                //Byte 1 have Num Active Alarm Indicator and Num Alarm Inditator
                                //take out alarm indicator value from second byte. 
                                var firstByte = CANMsgRecv.Data[1];
                                //Bit 3:5 is num Active Alarm Indicator     
                                var byNumActvAlarmIndicator = Convert.ToByte(firstByte >> 3);
                                //All the alarm posted after the active alarms will go to Inactive alarms.
                                //Start checking the alarm byte only after number of active alarm.
                                for (int j = 2; j < 8; j += 2)
                                {
                                    // Alarm numbers are signed 16-bit values. Zero and negative
                                    // values are not listed, but they still use up a slot in the
                                    // active count.
                                    var shortFromResponse = BitConverter.ToInt16(CANMsgRecv.Data, j);
                                    // The first N slots across all frames go to the active list
                                    // and the rest to the inactive list, where N is byte 1 shifted
                                    // right by three bits. With byte 1 = 0x20, N is 4: frame one's
                                    // three slots are active, frame two's first slot is active and
                                    // its other two are inactive. N is taken from each frame's own
                                    // byte 1, while alarmCount carries over between frames.
                                    if (alarmCount < byNumActvAlarmIndicator)
                                    {
                                        if (shortFromResponse > 0)
                                            acitveAlarms.Add(new AlarmInfo { AlarmNumber = shortFromResponse });
                                        alarmCount++;
                                    }
                                    else
                                    {
                                        if (shortFromResponse > 0)
                                            inactveAlarms.Add(new AlarmInfo { AlarmNumber = shortFromResponse });
                                    }
                                }
                            }
                        }

                    }
                }

            }
            catch (Exception expp)
            {
                throw expp;
            }
            // The lists are assigned only after the try block, so when an exception occurs the
            // caller gets the exception and no lists.
            activeAlarms = acitveAlarms;
            inactiveAlarms = inactveAlarms;
        }

        /// <summary>
        /// Reads all monitor alarms and Post alarms and parse the response from monitor. and also its log time.
        /// </summary>
        /// <param name="oUNICAN"></param>
        /// <param name="activeAlarms"></param>
        /// <param name="inactiveAlarms"></param>
        /// <param name="strStatus"></param>
        internal static void ReadMonitorAlarmsWithTime(UNICAN oUNICAN, out ArrayList activeAlarms, out ArrayList inactiveAlarms, out string strStatus)
        {
            // Reads the alarm lists with ReadMonitorAlarms, then requests the alarm log and copies
            // each logged alarm's active and inactive times onto the AlarmInfo objects with the
            // same alarm number. A failure while reading or decoding the log is written to Trace
            // and swallowed, so the alarms are still returned, just without times.
            strStatus = "";
            UNICAN.CANMsg CANMsgSend = new UNICAN.CANMsg();
            UNICAN.CANMsg CANMsgRecv = new UNICAN.CANMsg();
            var recvAlarmLog = new ArrayList();
            activeAlarms = new ArrayList();
            inactiveAlarms = new ArrayList();
            try
            {
                if (oUNICAN != null)
                {
                    ReadMonitorAlarms(oUNICAN, out activeAlarms, out inactiveAlarms, out strStatus);
                    // The log request is a single 0x00 byte on ID 0x13204121, and every log frame
                    // then arrives on ID 0x12108121.
                    CANMsgSend.ID = 0x13204121;
                    CANMsgSend.Length = 1;
                    CANMsgSend.Data = new byte[CANMsgSend.Length];
                    CANMsgSend.Data[0] = 0x00;

                    try
                    {
                        oUNICAN.SendCANMsg(CANMsgSend);
                        oUNICAN.RecvSpecificCANMsg((uint)0x12108121, ref CANMsgRecv, 100);
                        if (CANMsgRecv.Data != null)
                        {
                            // The first frame must echo 0x00 in byte 0 and carry 0x00 in byte 1.
                            // Its bytes 2 and 3 give the log length in bytes, and its bytes 4 to 7
                            // are the first four log bytes. A length of zero or less skips
                            // decoding, leaving the alarms without times.
                            if (CANMsgSend.Data[0] == CANMsgRecv.Data[0] && CANMsgRecv.Data[1] == 0x00)
                            {
                                var dataLength = BitConverter.ToInt16(CANMsgRecv.Data, 2);
                                if (dataLength > 0)
                                {
                                    byte[] completeLogMessage = new byte[dataLength];
                                    Array.Copy(CANMsgRecv.Data, 4, completeLogMessage, 0, 4);
                                    int currentLength = 4;
                                    // Each later frame adds six bytes taken from its offset 2, and
                                    // dataLength / 6 + 1 frames are read. For dataLength 40 that
                                    // means seven reads, or 4 + 7 × 6 = 46 bytes, so the buffer
                                    // grows from 40 to 46 on the last read. A missing frame is
                                    // skipped, which shifts the following data earlier and leaves
                                    // the tail zero.
                                    for (int j = 0; j <= dataLength / 6; j++)
                                    {
                                        if (oUNICAN.RecvSpecificCANMsg((uint)0x12108121, ref CANMsgRecv, 100))
                                        {
                                            // The buffer grows only when the next six bytes would
                                            // not fit, so its final size is the larger of
                                            // dataLength and the number of bytes actually
                                            // received.
                                            if (currentLength + 6 > dataLength)
                                            {
                                                Array.Resize<byte>(ref completeLogMessage, currentLength + 6);
                                            }
                                            Array.Copy(CANMsgRecv.Data, 2, completeLogMessage, currentLength, 6);
                                            currentLength += 6;
                                        }
                                    }

                                    // Each 10-byte record holds a 16-bit alarm number, a 32-bit
                                    // active time at offset 2 and a 32-bit inactive time at offset
                                    // 6. Only whole records are decoded, so 46 bytes give four
                                    // records and the last six bytes are ignored.
                                    for (int j = 0; j < completeLogMessage.Length / 10; j++) //each time we analysis each log message
                                    {
                                        byte[] logMessage = new byte[10];
                                        Array.Copy(completeLogMessage, 10 * j, logMessage, 0, 10);
                                        var id = BitConverter.ToInt16(logMessage, 0);

                                        var currentTime = BitConverter.ToUInt32(logMessage, 2);
                                        DateTime? activeTime = null;
                                        // A zero active time leaves the entry's active time null.
                                        if (currentTime > 0)
                                        {
                                            // Utilities.GenType 1 converts the raw time with
                                            // ZenithManagedDateTimeConvertor; any other value uses
                                            // ManagedDateTimeConvertor.
                                            if (Utilities.GenType == 1)
                                                activeTime = Utilities.ZenithManagedDateTimeConvertor(currentTime);
                                            else
                                                activeTime = Utilities.ManagedDateTimeConvertor(currentTime);

                                        }

                                        DateTime? inactiveTime = null;
                                        // Testing the four bytes one by one is the same as testing
                                        // the 32-bit inactive time against zero; a zero value
                                        // leaves the inactive time null.
                                        if (logMessage[6] != 0 || logMessage[7] != 0 || logMessage[8] != 0 || logMessage[9] != 0)
                                        {
                                            if (Utilities.GenType == 1)
                                                inactiveTime = Utilities.ZenithManagedDateTimeConvertor(BitConverter.ToUInt32(logMessage, 6));
                                            else
                                                inactiveTime = Utilities.ManagedDateTimeConvertor(BitConverter.ToUInt32(logMessage, 6));
                                        }
                                        recvAlarmLog.Add(new AlarmInfo { AlarmNumber = id, ActiveTime = activeTime, InActiveTime = inactiveTime });                                        
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception expp)
                    {
                        Trace.Write(expp.ToString());
                    }

                    // AlarmInfo is a class, so these lists hold the same objects as the
                    // ArrayLists. Setting times on a match below therefore changes the entries the
                    // caller receives.
                    var aList = activeAlarms.Cast<AlarmInfo>().ToList();
                    var iaList = inactiveAlarms.Cast<AlarmInfo>().ToList();

                    foreach (AlarmInfo alm in recvAlarmLog)
                    {
                        AlarmInfo matchAlarm = null;
                        // The active list is searched before the inactive one. If several log
                        // records carry the same alarm number, the last record's times win, and
                        // log records with no matching alarm are dropped.
                        matchAlarm = aList.Find(x => x.AlarmNumber == alm.AlarmNumber);
                        if (matchAlarm == null)
                            matchAlarm = iaList.Find(x => x.AlarmNumber == alm.AlarmNumber);

                        if (matchAlarm != null)
                        {
                            matchAlarm.ActiveTime = alm.ActiveTime;
                            matchAlarm.InActiveTime = alm.InActiveTime;
                        }
                    }
                }
            }
            catch (Exception expp)
            {
                throw expp;
            }
        }

        /// <summary>
        /// Support Methods
        /// </summary>
        /// <param name="alarmType"></param>
        /// <param name="oUNICAN"></param>
        /// <param name="strStatus"></param>
        /// <returns></returns>
        internal static bool ResetAlarms(CANEnums.ZENITH_ALARM_TYPE alarmType, UNICAN oUNICAN, out string strStatus)
        {
            // Asks the monitor to reset alarms of the given type by sending 0x05, 0x03 and the
            // type code on ID 0x1320E920. When a reply echoing the first two bytes arrives, its
            // byte 2 is returned as a decimal string in strStatus; otherwise strStatus stays
            // empty. The return value is true whenever no exception occurred.
            bool b = false;
            strStatus = "";
            try
            {
                UNICAN.CANMsg CANMsgSend = new UNICAN.CANMsg();
                UNICAN.CANMsg CANMsgRecv = new UNICAN.CANMsg();

                CANMsgSend.ID = 0x1320E920;
                CANMsgSend.Length = 3;
                CANMsgSend.Data = new byte[CANMsgSend.Length];
                CANMsgSend.Data[0] = 0x05;
                CANMsgSend.Data[1] = 0x03;
                CANMsgSend.Data[2] = (byte)alarmType;
                oUNICAN.SendCANMsg(CANMsgSend);

                if (oUNICAN.RecvSpecificCANMsg((uint)0x123A8120, ref CANMsgRecv, 200))
                {
                    if (CANMsgSend.Data[0] == CANMsgRecv.Data[0] && CANMsgSend.Data[1] == CANMsgRecv.Data[1])
                    {
                        byte i = CANMsgRecv.Data[2];
                        strStatus =  i.ToString();
                    }
                        
                }
                b = true;
            }
            catch (Exception expp)
            {
                throw expp;
            }
            return b;
        }

        /// <summary>
        /// Reads a custom message from the monitor, joining the received text chunks until the last one is flagged.
        /// </summary>
        /// <param name="oCANParam"></param>
        /// <param name="oUNICAN"></param>
        /// <returns></returns>
        private static string ReadCutomMessageParameter(ZenithCANParameter oCANParam, UNICAN oUNICAN)
        {
            // Requests a custom message with 0x14 and the enum ID, then reads up to 20 frames with
            // a limit of 100 each. It appends their bytes as ASCII text until a frame flags itself
            // as the last. A failed read, or a frame whose byte 0 is not 0x14, still uses up one
            // of the 20 tries.
            string message = "";
            UNICAN.CANMsg CANMsgSend = new UNICAN.CANMsg();
            UNICAN.CANMsg CANMsgRecv = new UNICAN.CANMsg();

            try
            {
                if (oCANParam != null)
                {
                    CANMsgSend.ID = 0x1320E920;
                    CANMsgSend.Length = 2;
                    CANMsgSend.Data = new byte[CANMsgSend.Length];
                    CANMsgSend.Data[0] = 0x14;
                    CANMsgSend.Data[1] = (byte)oCANParam.ParamEnumID;
                    oUNICAN.SendCANMsg(CANMsgSend);

                    for (int i = 0; i != 20; i++)
                    {
                        if (oUNICAN.RecvSpecificCANMsg((uint)0x123A8120, ref CANMsgRecv, 100, true) && CANMsgRecv.Data[0] == 0x14)
                        {
                            // A frame with 0x00 in byte 1 and the requested enum ID in byte 2
                            // carries text from byte 3. Every other 0x14 frame is read from byte
                            // 2, so its byte 2 also becomes part of the message.
                            if (CANMsgRecv.Data[1] == 0x00 && CANMsgRecv.Data[2] == CANMsgSend.Data[1])
                                message += Encoding.ASCII.GetString(CANMsgRecv.Data, 3, CANMsgRecv.Data.Length - 3);
                            else
                                message += Encoding.ASCII.GetString(CANMsgRecv.Data, 2, CANMsgRecv.Data.Length - 2);

                            //bit 7 of the message number marks the last chunk
                            if (((CANMsgRecv.Data[1] >> 7) & 1) == 1)
                                break;
                        }
                    }
                    // Strips the zero padding the sender uses to fill each chunk. An empty string
                    // is returned when no frame arrives.
                    message = message.Replace("\0", "");
                }
            }
            catch (Exception expp)
            {
                throw expp;
            }
            return message;
        }

        /// <summary>
        /// Write Trip Start command to the CAN Bus
        /// </summary>
        /// <param name="oUNICAN"></param>
        internal static void WriteTripStart(UNICAN oUNICAN)
        {
            try
            {
                // This fixed command is passed unchanged to SendUSBCommandThruCAN.
                // WriteTripStartComment starts with the same first eight bytes and then carries a
                // comment in place of this fixed tail.
                var usbCommand = new byte[] { 
                    0x05,
                    0x05,
                    0x00,
                    0x01,
                    0XEF,0xFF,0xFF,0x10,0x01,0x00,0x00,0x00,0x00};
                SendUSBCommandThruCAN(usbCommand, oUNICAN);
            }   
            catch (Exception expp)
            {
                throw expp;
            }
        }

        /// <summary>
        /// Write Trip Start command with comment to the CAN Bus
        /// </summary>
        /// <param name="oUNICAN"></param>
        internal static void WriteTripStartComment(string tripComment,UNICAN oUNICAN)
        {
            try
            {
                // A comment longer than 80 characters is cut to 80. A null comment throws
                // NullReferenceException here, and that exception is rethrown.
                if (tripComment.Length > 80)
                    tripComment = tripComment.Substring(0, 80);
                
                //Assemble the command
                var usbCommandPreValue = new byte[] { 
                    0x05,
                    0x05,
                    0x00,
                    0x01,
                    0XEF,0xFF,0xFF,0x10};
                // The value part is a 0x01 byte, the ASCII text and one trailing 0x00, hence the
                // length plus 2. For example, "AB" gives the four bytes 0x01, 0x41, 0x42, 0x00.
                var byLength = (ushort)(tripComment.Length + 2);
                var valuePart = new byte[byLength];
                valuePart[0] = 0x01;
                // Encoding.ASCII turns any non-ASCII character into '?', which keeps one byte per
                // character so the copy length matches the text length.
                Array.Copy(Encoding.ASCII.GetBytes(tripComment),0,valuePart,1, tripComment.Length);
                // The CRC covers the value part only, not the prefix or the length field.
                var usbCommandCRC = Utility.CalculateCRC16(valuePart, (UInt32)valuePart.Length);

                int startOffset = 0;
                // The command is laid out as an 8-byte prefix, a 2-byte length, the value part and
                // a 2-byte CRC. For "AB" that is 8 + 2 + 4 + 2 = 16 bytes, and for an 80-character
                // comment it is 94.
                var usbCommand = new byte[usbCommandPreValue.Length + 2 + valuePart.Length+2];
                Array.Copy(usbCommandPreValue, 0, usbCommand, startOffset, usbCommandPreValue.Length);
                startOffset += usbCommandPreValue.Length;
                // The length and the CRC are written in host byte order by BitConverter, which is
                // little-endian on x86 and x64.
                Array.Copy(BitConverter.GetBytes(byLength), 0, usbCommand, startOffset,2 );
                startOffset += 2; 
                Array.Copy(valuePart, 0, usbCommand, startOffset, valuePart.Length);
                startOffset += valuePart.Length;
                Array.Copy(BitConverter.GetBytes(usbCommandCRC), 0, usbCommand, startOffset, 2);                

                SendUSBCommandThruCAN(usbCommand, oUNICAN);
            }
            catch (Exception expp)
            {
                throw expp;
            }
        }

        /// <summary>
        /// Common Method to Send USB Commands over CAN Bus
        /// </summary>
        /// <param name="usbCommand"></param>
        /// <param name="oUNICAN"></param>
        internal static void SendUSBCommandThruCAN(byte[] usbCommand, UNICAN oUNICAN)
        {
            //Send Start Command
            UNICAN.CANMsg CANMsgSend = new UNICAN.CANMsg();
            // Announces the transfer on ID 0x1320EBAA with 0x30, the command length as one byte
            // and 0x00. The byte cast keeps only the low eight bits, so a length over 255 would be
            // announced modulo 256; the largest command built in this class is 94 bytes.
            CANMsgSend.ID = 0x1320EBAA;
            CANMsgSend.Length = 3;
            CANMsgSend.Data = new byte[]
                    {0x30,
                    (byte)usbCommand.Length,
                    0x00};

            oUNICAN.SendCANMsg(CANMsgSend);

            //Send/Negotiate Each 7 Bytes 
            for (int i = 0; i < usbCommand.Length; i += 7)
            {
                int currLength = 0;
                // Each data frame is 0x30 followed by up to seven command bytes on ID 0x1320EBAC.
                // A 13-byte command such as the trip-start one goes out as an 8-byte frame
                // carrying bytes 0 to 6 and a 7-byte frame carrying bytes 7 to 12.
                if (i + 8 <= usbCommand.Length)
                    currLength = 8;
                else
                    currLength = usbCommand.Length - i + 1;

                var data = new byte[currLength];
                data[0] = 0x30;
                Array.Copy(usbCommand, i, data, 1, currLength - 1);

                UNICAN.CANMsg CANMsgSend2 = new UNICAN.CANMsg();
                CANMsgSend2.ID = 0x1320EBAC;
                CANMsgSend2.Length = currLength;
                CANMsgSend2.Data = data;

                oUNICAN.SendCANMsg(CANMsgSend2);

                // Data frames are spaced 50 ms apart, and no acknowledgement is read at any stage
                // of the transfer.
                System.Threading.Thread.Sleep(50);
            }
            //Send End Command
            UNICAN.CANMsg CANMsgSend1 = new UNICAN.CANMsg();
            // The end marker is a single 0x30 byte on ID 0x1320EBAD, followed by a final 50 ms
            // pause.
            CANMsgSend1.ID = 0x1320EBAD;
            CANMsgSend1.Length = 1;
            CANMsgSend1.Data = new byte[]{0x30};

            oUNICAN.SendCANMsg(CANMsgSend1);
            System.Threading.Thread.Sleep(50);
        }

        /// <summary>
        /// Holds one alarm entry. ReadMonitorAlarms fills only AlarmNumber, and
        /// ReadMonitorAlarmsWithTime adds the times from the alarm log.
        /// </summary>
        internal class AlarmInfo
        {
            public short AlarmNumber;
            /// <summary>
            /// Null when the log has no record for the alarm or logged a zero time.
            /// </summary>
            public DateTime? ActiveTime;
            public DateTime? InActiveTime;
        }
    }
}
