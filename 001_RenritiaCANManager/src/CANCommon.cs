/*
 * Talks to a unit's controllers over a UNICAN bus handle, with one static method per query or
 * command. Nearly every method builds a request frame, sends it with SendCANMsg, then waits with
 * RecvSpecificCANMsg for a reply on a fixed response ID and checks the echoed command byte before
 * decoding fields; a missed or mismatched reply leaves a default result such as an empty string,
 * false, null, -1 or DateTime.MinValue. The model path runs CheckForBlankModel, which drives
 * SendData through a fixed request chain and shares the static _gotError flag and _oSbMsg log with
 * it, inside ReadUnitModel. WriteUnitModel hands the "BLANKMODEL" value to WriteBlankModel and may
 * call ForceResetMM. Several writes pair with reads on the same request ID and command byte, so
 * their frame layouts must stay in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using Renritia.Common;
using static Renritia.Common.Enumerations;


namespace Renritia.CANManager
{
    /// <summary>
    /// All members are static, and the three static fields are shared by every caller of the class
    /// rather than held per UNICAN handle.
    /// </summary>
    internal class CANCommon
    {
        /// <summary>
        /// Audit log for the model read path. It stays null until CheckForBlankModel runs with
        /// Utilities.blnIsConnectionAuditEnabled set, and every logging site checks for null first,
        /// so with auditing off nothing is recorded. Nothing in this class clears it, so text from
        /// earlier calls is kept and keeps growing.
        /// </summary>
        private static StringBuilder _oSbMsg;
        /// <summary>
        /// Replaced by a new dictionary at the start of each ReadModuleSWVersion call and then
        /// returned, so a caller holding an earlier result does not see a later call's entries.
        /// </summary>
        private static Dictionary<int, string> ModuleSWVersionDictionary;


        /// <summary>
        /// Sends no request: it only waits, with 1000.0 as the timeout, for the next frame on ID
        /// 0x1408000 and reads its first four payload bytes as an unsigned count of seconds. No
        /// frame, or a payload of one byte or less, returns DateTime.MinValue, which callers can
        /// treat as no reading.
        /// </summary>
        internal static DateTime ReadRealTimeClock(UNICAN oUNICAN)
        {
            UNICAN.CANMsg recvCANMsg;
            DateTime rtc = DateTime.MinValue;
            try
            {

                recvCANMsg = new UNICAN.CANMsg();

                if (oUNICAN.RecvSpecificCANMsg(0x1408000, ref recvCANMsg, 1000.0))
                {
                    if (recvCANMsg.Data.Length > 1)
                    {
                        // BitConverter uses the host byte order, which is little-endian on common
                        // Windows hardware, so Data[0] is the least significant byte of the count
                        // there. The seconds are added to the fixed epoch built below, so secs =
                        // 86400 yields exactly one day after it.
                        uint secs = BitConverter.ToUInt32(recvCANMsg.Data, 0);
                        DateTime deviceStartTime = new DateTime(2009, 1, 1, 0, 0, 0);
                        rtc = deviceStartTime.AddSeconds(secs);

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return rtc;
        }

        /// <summary>
        /// Sends minute, hour, day, month and a two-digit year with command byte 15 on 0x1320E920,
        /// then waits on 0x123A8120 for an acknowledgement that echoes 15 and carries 172 (0xAC) in
        /// its second byte. Seconds are not sent: bytes 1 and 2 are fixed at zero. Only that exact
        /// acknowledgement gives true.
        /// </summary>
        internal static bool WriteRealTimeClock(DateTime rtc, UNICAN oUNICAN)
        {
            bool result = false;
            try
            {
                UNICAN.CANMsg requestCANMsg;
                requestCANMsg = new UNICAN.CANMsg();
                requestCANMsg.ID = 0x1320E920;
                requestCANMsg.Data = new byte[8];
                requestCANMsg.Data[0] = 15;
                requestCANMsg.Data[1] = 0;
                requestCANMsg.Data[2] = 0;
                requestCANMsg.Data[3] = Convert.ToByte(rtc.Minute);
                requestCANMsg.Data[4] = Convert.ToByte(rtc.Hour);
                requestCANMsg.Data[5] = Convert.ToByte(rtc.Day);
                requestCANMsg.Data[6] = Convert.ToByte(rtc.Month);
                // The year goes out as its offset from 2000. Convert.ToByte throws
                // OverflowException for years below 2000 or above 2255, and the exception reaches
                // the caller.
                requestCANMsg.Data[7] = Convert.ToByte(rtc.Year - 2000);
                requestCANMsg.Length = 8;
                oUNICAN.SendCANMsg(requestCANMsg);

                UNICAN.CANMsg recvCANMsg;
                recvCANMsg = new UNICAN.CANMsg();
                // This wait passes 200.0, shorter than the 1000.0 used when reading the clock, so
                // an acknowledgement that arrives later than that counts as failure.
                if (oUNICAN.RecvSpecificCANMsg(0x123A8120, ref recvCANMsg, 200.0))
                {
                    if (recvCANMsg.Data.Length > 1 && recvCANMsg.Data[0] == 15 && recvCANMsg.Data[1] == 172)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Sends command 6 with Data[1] = 0 on 0x20E950 and builds the answer from two reply frames
        /// on 0x23A8150, five characters from bytes 3 to 7 of each, ten in all to match the ten
        /// bytes WriteTrailerID sends. Each frame must echo 6 and 0 in its first two bytes. A frame
        /// that is missing or does not match just leaves its five characters out, so a
        /// five-character ID can come back.
        /// </summary>
        internal static string ReadTrailerID(UNICAN oUNICAN)
        {
            string trailerID = "";
            try
            {
                UNICAN.CANMsg requestCANMsg;
                requestCANMsg = new UNICAN.CANMsg();
                requestCANMsg.ID = 0x20E950;
                requestCANMsg.Data = new byte[8];
                requestCANMsg.Data[0] = 6;
                requestCANMsg.Data[1] = 0;
                requestCANMsg.Length = 2;
                oUNICAN.SendCANMsg(requestCANMsg);

                UNICAN.CANMsg recvCANMsg;
                recvCANMsg = new UNICAN.CANMsg();
                if (oUNICAN.RecvSpecificCANMsg(0x23A8150, ref recvCANMsg, 200.0))
                {
                    if (recvCANMsg.Data.Length > 2 && recvCANMsg.Data[0] == 6 && recvCANMsg.Data[1] == 0)
                    {
                        trailerID = Utility.BytesToString(recvCANMsg.Data, 3, 5);
                    }
                }
                // The second wait reuses recvCANMsg, and a frame that passes the same echo check
                // is appended, so the order in which the two frames arrive decides the order of
                // the halves.
                if (oUNICAN.RecvSpecificCANMsg(0x23A8150, ref recvCANMsg, 200.0))
                {
                    if (recvCANMsg.Data.Length > 2 && recvCANMsg.Data[0] == 6 && recvCANMsg.Data[1] == 0)
                    {
                        trailerID += Utility.BytesToString(recvCANMsg.Data, 3, 5);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return trailerID;
        }

        /// <summary>
        /// Same exchange as ReadTrailerID but with command 7 and three reply frames contributing 5,
        /// 5 and 1 characters. The eleven characters in total match the eleven bytes that
        /// WriteUnitSerialNumber validates and sends.
        /// </summary>
        internal static string ReadUnitSerialNumber(UNICAN oUNICAN)
        {
            string unitSerialNumber = "";
            try
            {
                UNICAN.CANMsg requestCANMsg;
                requestCANMsg = new UNICAN.CANMsg();
                requestCANMsg.ID = 0x20E950;
                requestCANMsg.Data = new byte[8];
                requestCANMsg.Data[0] = 7;
                requestCANMsg.Data[1] = 0;
                requestCANMsg.Length = 2;
                oUNICAN.SendCANMsg(requestCANMsg);

                UNICAN.CANMsg recvCANMsg;
                recvCANMsg = new UNICAN.CANMsg();
                if (oUNICAN.RecvSpecificCANMsg(0x23A8150, ref recvCANMsg, 200.0))
                {
                    if (recvCANMsg.Data.Length > 2 && recvCANMsg.Data[0] == 7 && recvCANMsg.Data[1] == 0)
                    {
                        unitSerialNumber = Utility.BytesToString(recvCANMsg.Data, 3, 5);
                    }
                }
                if (oUNICAN.RecvSpecificCANMsg(0x23A8150, ref recvCANMsg, 200.0))
                {
                    if (recvCANMsg.Data.Length > 2 && recvCANMsg.Data[0] == 7 && recvCANMsg.Data[1] == 0)
                    {
                        unitSerialNumber += Utility.BytesToString(recvCANMsg.Data, 3, 5);
                    }
                }
                if (oUNICAN.RecvSpecificCANMsg(0x23A8150, ref recvCANMsg, 200.0))
                {
                    if (recvCANMsg.Data.Length > 2 && recvCANMsg.Data[0] == 7 && recvCANMsg.Data[1] == 0)
                    {
                        // The third frame supplies only one character, taken from byte 3; its
                        // remaining bytes are ignored.
                        unitSerialNumber += Utility.BytesToString(recvCANMsg.Data, 3, 1);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return unitSerialNumber;
        }

        /// <summary>
        /// Command 7's pattern again with command 8: three frames contribute 5, 5 and 2 characters
        /// for a twelve-character serial, and any frame that is missing or fails the echo check is
        /// left out of the result.
        /// </summary>
        internal static string ReadControllerSerialNumber(UNICAN oUNICAN)
        {
            string controllerSerialNumber = "";
            try
            {
                UNICAN.CANMsg requestCANMsg;
                requestCANMsg = new UNICAN.CANMsg();
                requestCANMsg.ID = 0x20E950;
                requestCANMsg.Data = new byte[8];
                requestCANMsg.Data[0] = 8;
                requestCANMsg.Data[1] = 0;
                requestCANMsg.Length = 2;
                oUNICAN.SendCANMsg(requestCANMsg);

                UNICAN.CANMsg recvCANMsg;
                recvCANMsg = new UNICAN.CANMsg();
                if (oUNICAN.RecvSpecificCANMsg(0x23A8150, ref recvCANMsg, 200.0))
                {
                    if (recvCANMsg.Data.Length > 2 && recvCANMsg.Data[0] == 8 && recvCANMsg.Data[1] == 0)
                    {
                        controllerSerialNumber = Utility.BytesToString(recvCANMsg.Data, 3, 5);
                    }
                }
                if (oUNICAN.RecvSpecificCANMsg(0x23A8150, ref recvCANMsg, 200.0))
                {
                    if (recvCANMsg.Data.Length > 2 && recvCANMsg.Data[0] == 8 && recvCANMsg.Data[1] == 0)
                    {
                        controllerSerialNumber += Utility.BytesToString(recvCANMsg.Data, 3, 5);
                    }
                }
                if (oUNICAN.RecvSpecificCANMsg(0x23A8150, ref recvCANMsg, 200.0))
                {
                    if (recvCANMsg.Data.Length > 2 && recvCANMsg.Data[0] == 8 && recvCANMsg.Data[1] == 0)
                    {
                        // The last frame contributes two characters, from bytes 3 and 4.
                        controllerSerialNumber += Utility.BytesToString(recvCANMsg.Data, 3, 2);
                    }
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
            return controllerSerialNumber;
        }

        /// <summary>
        /// Sends command 4 and formats reply bytes 1, 2 and 3 as two-digit decimal fields, so bytes
        /// 1, 12 and 3 give "01.12.03". Only the first byte is checked as the echo, because byte 1
        /// here is part of the version rather than a sub-command. An empty string means no matching
        /// reply arrived.
        /// </summary>
        internal static string ReadMainMicroSWVersion(UNICAN oUNICAN)
        {
            string ecuSWVersion = "";
            UNICAN.CANMsg requestCANMsg = new UNICAN.CANMsg();

            try
            {
                requestCANMsg.ID = 0x20E950;
                requestCANMsg.Data = new byte[8];
                requestCANMsg.Data[0] = 4;
                requestCANMsg.Data[1] = 0;
                requestCANMsg.Length = 2;
                oUNICAN.SendCANMsg(requestCANMsg);

                UNICAN.CANMsg recvCANMsg;
                recvCANMsg = new UNICAN.CANMsg();
                if (oUNICAN.RecvSpecificCANMsg(0x23A8150, ref recvCANMsg, 200.0))
                {
                    if (recvCANMsg.Data.Length > 2 && recvCANMsg.Data[0] == 4)
                    {
                        ecuSWVersion = string.Format("{0:00}.{1:00}.{2:00}", recvCANMsg.Data[1], recvCANMsg.Data[2], recvCANMsg.Data[3]);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ecuSWVersion;
        }

        /// <summary>
        /// Sends a request on 0x137EE802, then collects replies with RecvCANMsg, which takes frames
        /// from any ID. Frames whose first byte is not 0xAC are skipped. Each 0xAC frame whose
        /// CANId destination part is 58 and that holds at least five bytes adds one module's
        /// version under a device ID; the first 0xAC frame that fails that test ends the
        /// collection.
        /// </summary>
        internal static Dictionary<int, string> ReadModuleSWVersion(UNICAN oUNICAN)
        {
            ModuleSWVersionDictionary = new Dictionary<int, string>();
            string swVersion = "";
            int deviceID;


            UNICAN.CANMsg requestCANMsg = new UNICAN.CANMsg();

            try
            {
                requestCANMsg.ID = 0x137EE802;
                requestCANMsg.Data = new byte[3];
                requestCANMsg.Data[0] = 1;
                requestCANMsg.Data[1] = 1;
                requestCANMsg.Data[2] = 0;

                requestCANMsg.Length = 3;
                oUNICAN.SendCANMsg(requestCANMsg);

                UNICAN.CANMsg recvCANMsg;
                recvCANMsg = new UNICAN.CANMsg();
                bool continueLoop = true;
                // The loop has no count of its own: it ends only on a non-matching 0xAC frame or
                // when an exception is thrown.
                while (continueLoop)
                {

                    if (oUNICAN.RecvCANMsg(ref recvCANMsg))
                    {
                        if (recvCANMsg.Data.Length > 0 && recvCANMsg.Data[0] == 0xAC)
                        {
                            CANId oCANId = new CANId();
                            oCANId.Whole = recvCANMsg.ID;

                            if (oCANId.Parts.Dest == 58 && recvCANMsg.Data.Length >= 5)
                            {
                                // Sources 20 and 24, and any reply of exactly five bytes, are
                                // keyed by the sender's source part; longer replies use Data[5]
                                // unless it is zero. For example, a six-byte frame from source 12
                                // carrying AC 01 03 02 07 09 is keyed 9 with version "03.02.07",
                                // while the same frame with Data[5] = 0 is keyed 12.
                                if (oCANId.Parts.Source == 20 || oCANId.Parts.Source == 24 || recvCANMsg.Data.Length == 5)
                                {
                                    deviceID = oCANId.Parts.Source;
                                }
                                else if (recvCANMsg.Data.Length > 5)
                                {
                                    if (recvCANMsg.Data[5] == 0)
                                    {
                                        deviceID = oCANId.Parts.Source;
                                    }
                                    else
                                    {
                                        deviceID = recvCANMsg.Data[5];
                                    }
                                }
                                else
                                {
                                    deviceID = recvCANMsg.Data[5];
                                }

                                // A second byte of 16 overrides every earlier choice and files the
                                // version under 33.
                                if (recvCANMsg.Data[1] == 16)
                                {
                                    deviceID = 33;
                                }

                                swVersion = string.Format("{0:00}.{1:00}.{2:00}", recvCANMsg.Data[2], recvCANMsg.Data[3], recvCANMsg.Data[4]);
                                // When two replies yield the same device ID, the first one is kept
                                // and later versions for it are dropped.
                                if (!ModuleSWVersionDictionary.ContainsKey(deviceID))
                                    ModuleSWVersionDictionary.Add(deviceID, swVersion);
                            }
                            else
                            {
                                continueLoop = false;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Any exception inside the loop is swallowed, so the caller gets whatever versions
            // were collected before it, possibly an empty dictionary.
            return ModuleSWVersionDictionary;
        }

        /// <summary>
        /// Sends command 2 with Data[1] = 0 on 0x20E950, the same request ReadUnitModel uses on its
        /// fallback path, and returns Region.US or Region.NonUS as text from the lowest bit of
        /// reply byte 6. No matching reply gives an empty string. There is no try block here, so
        /// exceptions from sending or receiving reach the caller directly.
        /// </summary>
        internal static string ReadRegionInformation(UNICAN oUNICAN)
        {
            string regionInformation = "";
            UNICAN.CANMsg requestCANMsg;
            requestCANMsg = new UNICAN.CANMsg();
            requestCANMsg.ID = 0x20E950;
            requestCANMsg.Length = 2;
            requestCANMsg.Data = new byte[requestCANMsg.Length];
            requestCANMsg.Data[0] = 0x02;
            requestCANMsg.Data[1] = 0;
            oUNICAN.SendCANMsg(requestCANMsg);

            UNICAN.CANMsg recvCANMsg;
            recvCANMsg = new UNICAN.CANMsg();
            if (oUNICAN.RecvSpecificCANMsg(0x23A8150, ref recvCANMsg, 200.0))
            {
                if (recvCANMsg.Data.Length > 2 && recvCANMsg.Data[0] == 2 && recvCANMsg.Data[1] == 0)
                {
                    // Casting to short and taking its bytes gives two bytes, and on little-endian
                    // hosts index 0 of the BitArray is the least significant bit of Data[6]. So
                    // Data[6] = 0x03 reads as US and 0x02 as NonUS.
                    BitArray bitValue = new BitArray(BitConverter.GetBytes((short)recvCANMsg.Data[6]));// ByteArray
                    if (bitValue[0] == true)
                    {
                        regionInformation = Region.US.ToString();
                    }
                    else
                    {
                        regionInformation = Region.NonUS.ToString();
                    }
                }
            }
            return regionInformation;
        }

        /// <summary>
        /// Sends one request frame and then waits on expectedResponseId at most four times. Once
        /// _gotError is set it returns at once without sending, so after any 0xEE reply the rest of
        /// a chain is skipped and each later caller's expectedData keeps its initial value. On any
        /// other reply, expectedData is replaced through the ref parameter by a copy of the
        /// received payload, which is how callers read data back. Exceptions are logged to _oSbMsg
        /// when it exists and otherwise dropped.
        /// </summary>
        private static void SendData(UNICAN oUNICAN, int requestMsgID, byte[] requestData, uint expectedResponseId, ref byte[] expectedData, bool retryRequired, bool matchResponse, int timeout)
        {
            try
            {
                if (_gotError)
                    return;
                UNICAN.CANMsg recvCanMsg;
                recvCanMsg = new UNICAN.CANMsg();

                UNICAN.CANMsg requestCanMsg;
                requestCanMsg = new UNICAN.CANMsg();
                requestCanMsg.ID = requestMsgID;
                // Data is sized to the request exactly, so FillBytes fills every byte of it from
                // requestData.
                requestCanMsg.Length = requestData.Length;
                requestCanMsg.Data = new byte[requestCanMsg.Length];
                FillBytes(ref requestCanMsg, requestData);
                oUNICAN.SendCANMsg(requestCanMsg);
                bool responseMatch = false;
                int retryCount = 0;
                // A wait that times out only uses up one of the four attempts; the request is sent
                // again only when a reply arrived, did not match and retryRequired is true.
                do
                {
                    if (oUNICAN.RecvSpecificCANMsg(expectedResponseId, ref recvCanMsg, timeout)) // expected data received
                    {
                        if (_oSbMsg != null)
                        {
                            _oSbMsg.Append(string.Format("\r\nSendData - requestMsgID >> {0} expectedResponseId >> {1}", requestMsgID.ToString("X"), expectedResponseId.ToString("X")));
                            _oSbMsg.Append(string.Format("\r\nSendData - REQ >> {0} RES >> {1}", BitConverter.ToString(requestCanMsg.Data), BitConverter.ToString(recvCanMsg.Data)));
                        }
                        // A first byte of 0xEE sets the shared _gotError flag, ending this loop
                        // and turning every later SendData call into a no-op until
                        // CheckForBlankModel clears the flag.
                        if (recvCanMsg.Data[0] == 0xEE) // error receiving
                        {
                            _gotError = true;
                            break;
                        }
                        else
                        {
                            responseMatch = true;
                            // With matchResponse the reply must begin with every byte of
                            // expectedData; a reply shorter than the pattern throws
                            // IndexOutOfRangeException, which the catch below logs. Without
                            // matchResponse the first reply is accepted whatever it holds, so
                            // expectedData may be null on entry.
                            if (matchResponse)
                            {
                                for (int i = 0; i < expectedData.Length; i++)
                                {
                                    if (recvCanMsg.Data[i] != expectedData[i])
                                    {
                                        responseMatch = false;
                                        break;
                                    }
                                }
                            }

                            // The received payload replaces expectedData through the ref
                            // parameter; CheckForBlankModel reads the block bytes and the enable
                            // reply back this way.
                            expectedData = new byte[recvCanMsg.Length];
                            Array.Copy(recvCanMsg.Data, expectedData, recvCanMsg.Length);
                            if (_oSbMsg != null)
                            {
                                _oSbMsg.Append(string.Format("\r\nSendData - ResponseData >> {0} Actual RES >> {1} Length >> {2}", BitConverter.ToString(expectedData), BitConverter.ToString(recvCanMsg.Data), recvCanMsg.Length));
                            }
                            if (retryRequired && !responseMatch)
                            {
                                oUNICAN.SendCANMsg(requestCanMsg);
                            }
                        }
                    }
                    retryCount++;
                }
                while (!responseMatch && retryCount < 4);
            }
            catch (Exception ex)
            {
                if (_oSbMsg != null)
                {
                    _oSbMsg.Append(string.Format("\r\nSendData- Error >> {0}", ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Runs five fixed requests through SendData and, if the fourth byte of the enable reply is
        /// above zero, six block reads, then builds a twelve-character model string from reads
        /// three to five. It returns true whenever those three reads all produced data, whether the
        /// text is a real model or blank; blank text comes back as "BLANKMODEL". Exceptions are
        /// logged and swallowed, and the method then returns false.
        /// </summary>
        internal static bool CheckForBlankModel(UNICAN oUNICAN, out string modelNumber)
        {
            bool isBlankModel = false;
            modelNumber = string.Empty;
            uint stratEntryReqID = 0x1320EBAA;
            uint stratEntryResID = 0x12BA83AA;
            uint strategyMgmtReqID = 0x1320EBAC;
            uint strategyMgmtResID = 0x12BA83AC;

            uint enableFlashReqID = 0x1320EBAD;
            uint enableFlashResID = 0x12BA83AD;
            uint flashBlkReqID = 0x1320EBAE;
            uint flashBlkResID = 0x12BA83AE;

            byte[] stratEntryReqData = { 0x30, 0x0F, 0 };
            byte[] stratEntryResData = { 0xAC, 0x30, 0, 0 };

            byte[] checkModelReqData = { 0x30, 0x05, 0x05, 0x00, 0x01, 0xEF, 0xFF, 0xFF };
            byte[] checkModelResData = { 0xAC, 0x30, 0x07, 0x00 };

            byte[] checkModelReqData2 = { 0x30, 0x03, 0x03, 0x00, 0x00, 0x03, 0x04, 0x01 };
            byte[] checkModelResData2 = { 0xAC, 0x30, 0x0E, 0x00 };

            byte[] checkModelReqData3 = { 0x30, 0x33 };
            byte[] checkModelResData3 = { 0xAC, 0x30, 0x0F, 0x00 };

            byte[] reqModelData = { 0x30 };
            byte[] resModelData = { 0xAC, 0x30, 0x03, 0x20 };

            byte[] modelResBytes;
            byte[] modelRes1Bytes;
            byte[] modelRes2Bytes;
            byte[] modelRes3Bytes;
            byte[] modelRes4Bytes;
            byte[] modelRes5Bytes;

            modelResBytes = null;
            modelRes5Bytes = null;
            modelRes4Bytes = null;
            modelRes3Bytes = null;
            modelRes2Bytes = null;
            modelRes1Bytes = null;

            try
            {
                // _gotError is shared with SendData; clearing it here lets a new chain run after
                // an earlier one stopped on a 0xEE reply.
                _gotError = false;

                // The log is created on the first audited call only; later calls keep appending to
                // the same builder.
                if (Utilities.blnIsConnectionAuditEnabled && (_oSbMsg == null))
                {
                    _oSbMsg = new StringBuilder();
                }
                if (_oSbMsg != null)
                {
                    _oSbMsg.Append(string.Format("\r\nCheckForBlankModel- Begin"));
                }

                // Only the first and fifth requests are resent on a mismatch; the three middle
                // checks each wait up to four times for a matching reply without resending.
                SendData(oUNICAN, (int)stratEntryReqID, stratEntryReqData, stratEntryResID, ref stratEntryResData, true, true, 5);

                SendData(oUNICAN, (int)strategyMgmtReqID, checkModelReqData, strategyMgmtResID, ref checkModelResData, false, true, 10);  // chkBlk

                SendData(oUNICAN, (int)strategyMgmtReqID, checkModelReqData2, strategyMgmtResID, ref checkModelResData2, false, true, 2);  // chkBlk

                SendData(oUNICAN, (int)strategyMgmtReqID, checkModelReqData3, strategyMgmtResID, ref checkModelResData3, false, true, 2);  // chkBlk

                SendData(oUNICAN, (int)enableFlashReqID, reqModelData, enableFlashResID, ref resModelData, true, true, 2500);

                // resModelData now holds the reply actually received, so byte 3 comes from the
                // device. If no reply arrived, or an earlier 0xEE made SendData return at once,
                // the array keeps its initial contents and byte 3 is 0x20, so the block reads
                // still run; a reply shorter than four bytes throws here and is caught below.
                if (resModelData[3] > 0)
                {
                    // Six reads with the same one-byte request. matchResponse is false, so each
                    // stores the first reply on flashBlkResID into its array, and a read that gets
                    // no reply in four waits leaves its array null. Only reads three, four and
                    // five feed the model text.
                    SendData(oUNICAN, (int)flashBlkReqID, reqModelData, flashBlkResID, ref modelRes1Bytes, false, false, 100);
                    SendData(oUNICAN, (int)flashBlkReqID, reqModelData, flashBlkResID, ref modelRes2Bytes, false, false, 100);
                    SendData(oUNICAN, (int)flashBlkReqID, reqModelData, flashBlkResID, ref modelRes3Bytes, false, false, 100);
                    SendData(oUNICAN, (int)flashBlkReqID, reqModelData, flashBlkResID, ref modelRes4Bytes, false, false, 100);
                    SendData(oUNICAN, (int)flashBlkReqID, reqModelData, flashBlkResID, ref modelRes5Bytes, false, false, 100);
                    SendData(oUNICAN, (int)flashBlkReqID, reqModelData, flashBlkResID, ref modelResBytes, false, false, 100);
                    // Layout of the twelve bytes: model[0] from byte 7 of read three, model[1] to
                    // model[6] from bytes 2 to 7 of read four, and model[7] to model[11] from
                    // bytes 2 to 6 of read five.
                    if (modelRes3Bytes != null && modelRes4Bytes != null && modelRes5Bytes != null)
                    {
                        byte[] model = new byte[12];
                        CopyBytes(model, 0, modelRes3Bytes, 7, 1);
                        CopyBytes(model, 1, modelRes4Bytes, 2, 6);
                        CopyBytes(model, 7, modelRes5Bytes, 2, 5);
                        StringBuilder oSb = new StringBuilder();
                        foreach (byte b in model)
                        {
                            // Convert.ToChar maps each byte to the character with the same code,
                            // so bytes are not decoded as UTF-8 and values above 0x7F become
                            // characters in the Latin-1 range.
                            oSb.Append(Convert.ToChar(b));
                        }
                        // Zero bytes become spaces before TrimEnd, so trailing zero padding
                        // disappears and inner zeros stay as spaces. An all-zero block gives an
                        // empty string, which is replaced by the "BLANKMODEL" value that
                        // WriteUnitModel checks for.
                        modelNumber = oSb.ToString().Replace("\0", " ").TrimEnd();
                        if (modelNumber == "")
                        {
                            modelNumber = "BLANKMODEL";
                        }
                        if (_oSbMsg != null)
                        {
                            _oSbMsg.Append(string.Format("\r\nCheckForBlankModel-Model Bytes >> {0} RESULT >> {1}", BitConverter.ToString(model), modelNumber));
                        }
                        isBlankModel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                if (_oSbMsg != null)
                {
                    _oSbMsg.Append(string.Format("\r\nCheckForBlankModel- Error >> {0}", ex.ToString()));
                }
            }
            if (_oSbMsg != null)
            {
                _oSbMsg.Append(string.Format("\r\nCheckForBlankModel- End"));
            }
            return isBlankModel;
        }

        /// <summary>
        /// Writes into its first array argument from its third: count bytes are copied starting at
        /// destStartIndex of the third array into the first array starting at SourceStartIndex. The
        /// loop stops when the first array is full, so it never writes past its end; reading past
        /// the end of the third array throws.
        /// </summary>
        private static void CopyBytes(byte[] source, int SourceStartIndex, byte[] Destination, int destStartIndex, int count)
        {
            for (int i = 0, j = SourceStartIndex; j < source.Length && i < count; j++, i++)
            {
                source[j] = Destination[destStartIndex + i];
            }
        }

        /// <summary>
        /// Tries the block-read path first: when CheckForBlankModel assembles a model string, the
        /// model is built from that text. Otherwise it falls back to command 2 on 0x20E950 and
        /// takes the mapping ID from reply byte 2. regionInformation is filled only on the fallback
        /// path; the block path leaves it empty.
        /// </summary>
        internal static Model ReadUnitModel(UNICAN oUNICAN, out string regionInformation)
        {
            Model unitModel = null;
            string modelNumber = string.Empty;
            regionInformation = string.Empty;
            try
            {
                if (CheckForBlankModel(oUNICAN, out modelNumber))
                {
                    // Asterisks in the read text become 'N' before the lookup, so "AB*1" is looked
                    // up as "ABN1".
                    modelNumber = modelNumber.Replace("*", "N");
                    // Members.EngFileDevModelsNew maps read model text to a replacement name. Keys
                    // are trimmed before comparing, and the first matching key wins.
                    if (Members.EngFileDevModelsNew != null && Members.EngFileDevModelsNew.Count > 0 && modelNumber != null)// Mapped model for DEV models
                    {
                        foreach (KeyValuePair<string, string> item in Members.EngFileDevModelsNew)
                        {
                            if (item.Key.ToString().Trim() == modelNumber)
                            {
                                modelNumber = item.Value.Trim();
                                break;
                            }
                        }
                    }
                    // The name read from the device, after the mapping above, overwrites whatever
                    // Name and DisplayName the lookup returned.
                    unitModel = Utility.GetMappingIdByModelNumber(modelNumber);
                    unitModel.Name = modelNumber;
                    unitModel.DisplayName = modelNumber;
                    if (Utilities.blnIsConnectionAuditEnabled)
                    {
                        if (unitModel.Messages == null)
                            unitModel.Messages = new StringBuilder();
                        // _oSbMsg is not null here because CheckForBlankModel creates it whenever
                        // auditing is enabled. The whole shared log is copied, so it can include
                        // entries from earlier reads.
                        unitModel.Messages.Append(_oSbMsg.ToString());
                    }
                    return unitModel;
                }
                

                UNICAN.CANMsg requestCANMsg;
                requestCANMsg = new UNICAN.CANMsg();
                requestCANMsg.ID = 0x20E950;
                requestCANMsg.Length = 2;
                requestCANMsg.Data = new byte[requestCANMsg.Length];
                requestCANMsg.Data[0] = 0x02;
                requestCANMsg.Data[1] = 0;
                oUNICAN.SendCANMsg(requestCANMsg);

                UNICAN.CANMsg recvCANMsg;
                recvCANMsg = new UNICAN.CANMsg();

                // The Model is created before the wait, so a missing or non-matching reply returns
                // a Model with default fields rather than null.
                unitModel = new Model();
                if (oUNICAN.RecvSpecificCANMsg(0x23A8150, ref recvCANMsg, 200.0))
                {
                    if (recvCANMsg.Data.Length > 2 && recvCANMsg.Data[0] == 2 && recvCANMsg.Data[1] == 0)
                    {
                        // MappingId is reply byte 2, the names come from looking that ID up, and
                        // the region is decoded from byte 6 the same way as in
                        // ReadRegionInformation.
                        unitModel.MappingId = recvCANMsg.Data[2];
                        unitModel.Name = unitModel.DisplayName = Utility.GetModelByMappingId(unitModel.MappingId).Name;
                        BitArray bitValue = new BitArray(BitConverter.GetBytes((short)recvCANMsg.Data[6]));// ByteArray
                        if (bitValue[0] == true)
                        {
                            regionInformation = Region.US.ToString();
                        }
                        else
                        {
                            regionInformation = Region.NonUS.ToString();
                        }
                    }
                }
                if (Utilities.blnIsConnectionAuditEnabled)
                {
                    if (unitModel.Messages == null)
                        unitModel.Messages = new StringBuilder();
                    // The raw request and reply are logged only when both payloads are non-null.
                    if (requestCANMsg.Data != null && recvCANMsg.Data != null)
                        unitModel.Messages.Append(string.Format("\r\nREQ >> {0} \r\nRES >> {1}", BitConverter.ToString(requestCANMsg.Data), BitConverter.ToString(recvCANMsg.Data)));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return unitModel;
        }

        /// <summary>
        /// Sends command 0x13 on 0x10204150 and stores reply byte 1 in Utilities.GenType. Without a
        /// matching reply GenType keeps its previous value, and nothing tells the caller the read
        /// failed.
        /// </summary>
        internal static void ReadGenerationType(UNICAN oUNICAN)
        {
            UNICAN.CANMsg requestCANMsg;
            requestCANMsg = new UNICAN.CANMsg();
            requestCANMsg.ID = 0x10204150;
            requestCANMsg.Length = 1;
            requestCANMsg.Data = new byte[requestCANMsg.Length];
            requestCANMsg.Data[0] = 0x13;
            oUNICAN.SendCANMsg(requestCANMsg);

            UNICAN.CANMsg recvCANMsg;
            recvCANMsg = new UNICAN.CANMsg();
            if (oUNICAN.RecvSpecificCANMsg(0x12108150, ref recvCANMsg, 200.0))
            {
                if (recvCANMsg.Data.Length >= 2 && recvCANMsg.Data[0] == 0x13)
                {
                    Utilities.GenType = Convert.ToInt32(recvCANMsg.Data[1]);
                }
            }
        }

        /// <summary>
        /// The request ID comes from CANMessage.CreateCANID rather than a literal, but the reply is
        /// awaited on the fixed ID 0x123A8120 and its first bytes are not checked against the
        /// command. Bytes 2 to 5 go through Utility.BytesToInteger; no reply gives 0.
        /// </summary>
        internal static int ReadExtractionSize(UNICAN oUNICAN)
        {
            int value = 0;
            try
            {
                UNICAN.CANMsg requestCANMsg;
                requestCANMsg = new UNICAN.CANMsg();

                requestCANMsg.ID = CANMessage.GetInstance().CreateCANID(CANEnums.CAN_COMMAND_TYPE.CAN_CMD_GENERAL_RESPONSE, 32u, CANEnums.CAN_MESAGE_TYPE.CAN_MSG_TYPE_GRR);
                requestCANMsg.Data = new byte[8];
                requestCANMsg.Data[0] = 0x0A;
                requestCANMsg.Data[1] = 0;
                requestCANMsg.Length = 2;
                oUNICAN.SendCANMsg(requestCANMsg);

                UNICAN.CANMsg recvCANMsg;
                recvCANMsg = new UNICAN.CANMsg();
                if (oUNICAN.RecvSpecificCANMsg(0x123A8120, ref recvCANMsg, 200.0))
                {
                    if (recvCANMsg.Data.Length > 2)
                    {
                        value = Utility.BytesToInteger(recvCANMsg.Data, 2, 4);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return value;
        }

        /// <summary>
        /// Utility.ValidateString is given 10 for both numeric arguments, and the indexing below
        /// needs ten bytes; an empty array makes the method return false without sending. The bytes
        /// go out in two frames of five, numbered 1 and 2 in Data[2]. No acknowledgement is read,
        /// so true only means both frames were passed to SendCANMsg.
        /// </summary>
        internal static bool WriteTrailerID(string trailerID, UNICAN oUNICAN)
        {
            bool result = false;
            var bytes = Utility.ValidateString(trailerID, 10, 10); // data validation
            try
            {
                if (bytes.Length > 0)
                {
                    UNICAN.CANMsg requestCANMsg;
                    requestCANMsg = new UNICAN.CANMsg();
                    requestCANMsg.ID = 0x20E950;
                    requestCANMsg.Length = 8;
                    requestCANMsg.Data = new byte[requestCANMsg.Length];
                    requestCANMsg.Data[0] = 0x06; // Trailer Id
                    requestCANMsg.Data[1] = 0x01; // request write 
                    requestCANMsg.Data[2] = 0x01; // First Request
                    requestCANMsg.Data[3] = bytes[0];
                    requestCANMsg.Data[4] = bytes[1];
                    requestCANMsg.Data[5] = bytes[2];
                    requestCANMsg.Data[6] = bytes[3];
                    requestCANMsg.Data[7] = bytes[4];
                    oUNICAN.SendCANMsg(requestCANMsg);
                    Thread.Sleep(20); //To avoid can_errors
                    // The same message is reused; only the sequence byte and the five payload
                    // bytes change, so bytes 0 and 1 keep the command and write flag.
                    requestCANMsg.Data[2] = 0x02; // Second Request
                    requestCANMsg.Data[3] = bytes[5];
                    requestCANMsg.Data[4] = bytes[6];
                    requestCANMsg.Data[5] = bytes[7];
                    requestCANMsg.Data[6] = bytes[8];
                    requestCANMsg.Data[7] = bytes[9];
                    oUNICAN.SendCANMsg(requestCANMsg);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Same scheme as WriteTrailerID for eleven bytes: two full frames of five each and a third
        /// frame, cut to four bytes, that carries bytes[10] alone. As there, no acknowledgement is
        /// read.
        /// </summary>
        internal static bool WriteUnitSerialNumber(string unitSerialNumber, UNICAN oUNICAN)
        {
            bool result = false;
            var bytes = Utility.ValidateString(unitSerialNumber, 11, 11); // data validation
            try
            {
                if (bytes.Length > 0)
                {
                    UNICAN.CANMsg requestCANMsg;
                    requestCANMsg = new UNICAN.CANMsg();
                    requestCANMsg.ID = 0x20E950;
                    requestCANMsg.Length = 8;
                    requestCANMsg.Data = new byte[requestCANMsg.Length];
                    requestCANMsg.Data[0] = 0x07; // Unit Serial No
                    requestCANMsg.Data[1] = 0x01; // Request Write
                    requestCANMsg.Data[2] = 0x01; // First Request
                    requestCANMsg.Data[3] = bytes[0];
                    requestCANMsg.Data[4] = bytes[1];
                    requestCANMsg.Data[5] = bytes[2];
                    requestCANMsg.Data[6] = bytes[3];
                    requestCANMsg.Data[7] = bytes[4];
                    oUNICAN.SendCANMsg(requestCANMsg);
                    Thread.Sleep(20); //To avoid can_errors
                    requestCANMsg.Data[2] = 0x02; // Second Request
                    requestCANMsg.Data[3] = bytes[5];
                    requestCANMsg.Data[4] = bytes[6];
                    requestCANMsg.Data[5] = bytes[7];
                    requestCANMsg.Data[6] = bytes[8];
                    requestCANMsg.Data[7] = bytes[9];
                    oUNICAN.SendCANMsg(requestCANMsg);
                    Thread.Sleep(20);
                    requestCANMsg.Length = 4;
                    // Array.Resize keeps the first four bytes, so the command and write flag
                    // survive and the frame shrinks to match Length = 4.
                    System.Array.Resize(ref requestCANMsg.Data, requestCANMsg.Length);
                    requestCANMsg.Data[2] = 0x03; // Third Request
                    requestCANMsg.Data[3] = bytes[10];
                    oUNICAN.SendCANMsg(requestCANMsg);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Writes a model by its mapping ID with command 2 and write flag 1 on 0x20E950. The frame
        /// is four bytes, or five with a region byte when a region is given or the model is listed
        /// under the family read from Models.xml. No reply is read: true means the frame was sent
        /// and the pause finished, false means a blank name or a model with no mapping. A null
        /// modelNumber throws on Trim and the exception reaches the caller.
        /// </summary>
        internal static bool WriteUnitModel(string modelNumber, string region, UNICAN oUNICAN)
        {
            bool wirteResult = false;
            try
            {
                // The blank sentinel goes to the block-write sequence, whose result is reported.
                if (modelNumber == "BLANKMODEL")
                {
                    return WriteBlankModel(modelNumber, oUNICAN);
                }
                if (modelNumber.Trim().Length > 0)
                {
                    UNICAN.CANMsg requestCanMsg;
                    requestCanMsg = new UNICAN.CANMsg();
                    requestCanMsg.ID = 0x20E950;
                    bool fourByteFamily = false;
                    List<string> sixByteFamilyUnitModel = new List<string>();

                    #region CODE FOR SIXBYTE FAMILY OF SUPRA MT

                    // Models.xml is reopened on every call from the Database folder under the
                    // application's startup path; a missing file throws and the exception reaches
                    // the caller. Setting XmlResolver to null stops the load from resolving
                    // external entities or DTDs.
                    using (FileStream fs = new FileStream(Application.StartupPath + @"\Database\Models.xml", FileMode.Open, FileAccess.Read))
                    {
                        XmlDocument xmlDocument = new XmlDocument();
                        xmlDocument.XmlResolver = null;
                        xmlDocument.Load(fs);
                        XmlNodeList modelNodes = xmlDocument.SelectNodes(@"/Master/Models/ModelFamily");
                        foreach (XmlNode node in modelNodes)
                        {
                            // A family is matched by the text of its first attribute, whatever
                            // that attribute is named, and the Name attribute of each UnitModelNo
                            // child is collected.
                            if (node.Attributes[0].InnerText == "SUPRA MT")
                            {
                                for (int i = 0; i < node.ChildNodes.Count; i++)
                                {
                                    if (node.ChildNodes[i].Name == "UnitModelNo")
                                    {
                                        sixByteFamilyUnitModel.Add(node.ChildNodes[i].Attributes["Name"].InnerText.ToString());
                                    }
                                }
                            }
                        }
                        // Any non-null region, even an empty string, selects the five-byte layout;
                        // without a region only models in the collected list get the fifth byte.
                        if (region != null)
                        {
                            requestCanMsg.Length = 5;
                            fourByteFamily = true;
                        }
                        else if (region == null && sixByteFamilyUnitModel.Contains(modelNumber))
                        {
                            requestCanMsg.Length = 5;
                            fourByteFamily = true;
                        }
                        else
                        {
                            requestCanMsg.Length = 4;
                            fourByteFamily = false;
                        }


                        #endregion

                        requestCanMsg.Data = new byte[requestCanMsg.Length];
                        requestCanMsg.Data[0] = 0x02;
                        requestCanMsg.Data[1] = 0x01;
                        Model tempModel = Utility.GetMappingIdByModelNumber(modelNumber);
                        if (tempModel != null)
                        {
                            requestCanMsg.Data[2] = (byte)tempModel.MappingId;
                            // Byte 3 is the mapping ID with its top bit set: 255 stays 0xFF, IDs
                            // above 127 already have the bit and go unchanged, and lower IDs get
                            // 128 added, so ID 5 sends 5 then 133 (0x85).
                            if (tempModel.MappingId == 255)
                            {
                                requestCanMsg.Data[3] = 0XFF;
                            }
                            else if (tempModel.MappingId > 127)
                            {
                                requestCanMsg.Data[3] = (byte)tempModel.MappingId;
                            }
                            else
                            {
                                requestCanMsg.Data[3] = (byte)(tempModel.MappingId + 128);
                            }
                            if (fourByteFamily)
                            {
                                // Only the exact text of Region.US gives 0x00; anything else,
                                // including null when a listed model was given no region, gives
                                // 0x01.
                                if (region == Region.US.ToString())
                                {
                                    requestCanMsg.Data[4] = 0X00;   // Region US Byte
                                }
                                else
                                {
                                    requestCanMsg.Data[4] = 0X01;
                                }
                            }
                            oUNICAN.SendCANMsg(requestCanMsg);
                            // The caller is held for two seconds here; when
                            // Members.IsPrevModelBlank is set, ForceResetMM then adds its own
                            // pauses of over eight seconds.
                            Thread.Sleep(2000);

                            if (Members.IsPrevModelBlank)
                            {
                                ForceResetMM(oUNICAN);
                            }
                            wirteResult = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (wirteResult);
        }

        /// <summary>
        /// Copies requestData into the front of Data, which must already be at least as long or
        /// IndexOutOfRangeException is thrown. Bytes of Data beyond requestData are left as they
        /// were.
        /// </summary>
        private static void FillBytes(ref UNICAN.CANMsg requestCANMsg, byte[] requestData)
        {
            for (int i = 0; i < requestData.Length; i++)
            {
                requestCANMsg.Data[i] = requestData[i];
            }
        }

        private static void WaitForMessage(UNICAN.CANMsg requestCANMsg, int expectedResponse, byte[] expectedData)
        {
        }

        /// <summary>
        /// Runs a fixed chain: strategy entry, four block frames, process, then four block reads.
        /// Each step waits for its own acknowledgement byte. Each wait loop ends on that
        /// acknowledgement, on a 0xEE reply or, as in SendData, after four waits. Every step after
        /// an error or an unanswered step is skipped, and only a fully acknowledged chain gives true.
        /// </summary>
        internal static bool WriteBlankModel(string modelNumber, UNICAN oUNICAN)
        {
            bool result = false;
            bool gotError = false;
            uint req1 = 0x1320EBAA;
            uint res1 = 0x12BA83AA;
            uint req2 = 0x1320EBAC;
            uint res2 = 0x12BA83AC;
            uint req3 = 0x1320EBAD;
            uint res3 = 0x12BA83AD;
            uint req4 = 0x1320EBAE;
            uint res4 = 0x12BA83AE;
            byte[] blk1Data = { 0x30, 0x05, 0x05, 0x00, 0x01, 0xEF, 0xFF, 0xFF };
            byte[] blk2Data = { 0x30, 0x03, 0x10, 0x00, 0x01, 0x04, 0x04, 0x20 };
            byte[] cmdData = { 0x30, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20 };
            byte[] blk4Data = { 0x30, 0x20, 0x20, 0x20, 0x20, 0x00, 0xBB, 0x54 };

            try
            {
                // Only whether modelNumber is blank matters; its text is never sent, because every
                // payload below is fixed.
                if (modelNumber.Trim().Length > 0)
                {
                    bool status = false;
                    int attempts = 0;
                    UNICAN.CANMsg recvCmsg, sendCmsg;
                    recvCmsg = new UNICAN.CANMsg();
                    sendCmsg = new UNICAN.CANMsg();
                    sendCmsg.ID = (int)req1;
                    sendCmsg.Length = 3;
                    sendCmsg.Data = new byte[sendCmsg.Length];
                    sendCmsg.Data[0] = 0x30;
                    sendCmsg.Data[1] = 0x1C;
                    sendCmsg.Data[2] = 0;
                    // This entry frame differs from the one CheckForBlankModel sends only in its
                    // second byte, 0x1C here against 0x0F there.
                    oUNICAN.SendCANMsg(sendCmsg);
                    do
                    {
                        Trace.WriteLine("Entering to Send Write Block Req");
                        //We should have sent a message. Now we wait for a response.
                        if (oUNICAN.RecvSpecificCANMsg(res1, ref recvCmsg, 3500))
                        {
                            if (recvCmsg.Data[0] == 0xAC && recvCmsg.Data[1] == 0x30)
                            {
                                status = true;
                            }
                            else if (recvCmsg.Data[0] == 0xEE)
                            {
                                gotError = true;
                                break;
                            }
                            else
                            {
                                oUNICAN.SendCANMsg(sendCmsg);
                            }
                            // If we got a non-success message instead, try messaging once more.
                        }
                    } while (!status && ++attempts < 4);
                    Trace.WriteLine("Exit to Send Write Block Req");
                    if (!gotError && status)
                    {
                        recvCmsg = new UNICAN.CANMsg();
                        sendCmsg = new UNICAN.CANMsg();
                        sendCmsg.ID = (int)req2;
                        sendCmsg.Length = 8;
                        sendCmsg.Data = new byte[sendCmsg.Length];
                        FillBytes(ref sendCmsg, blk1Data);
                        oUNICAN.SendCANMsg(sendCmsg);
                        status = false;
                        attempts = 0;
                        do
                        {
                            Trace.WriteLine("Entering to Send Block1 Data");
                            // Block steps wait only 35 per attempt and never resend, so a wrong
                            // reply or no reply simply uses up one of the four attempts.
                            if (oUNICAN.RecvSpecificCANMsg(res2, ref recvCmsg, 35))
                            {
                                // blk1Data is the same frame as CheckForBlankModel's first check,
                                // and the expected 0x07 in byte 2 matches its pattern there too.
                                if (recvCmsg.Data[0] == 0xAC && recvCmsg.Data[1] == 0x30 && recvCmsg.Data[2] == 0x07)
                                {
                                    status = true;
                                }
                                else if (recvCmsg.Data[0] == 0xEE)
                                {
                                    gotError = true;
                                    break;
                                }
                            }

                        } while (!status && ++attempts < 4);
                        Trace.WriteLine("Exit to Send Block1 Data");
                    }
                    if (!gotError && status)
                    {
                        recvCmsg = new UNICAN.CANMsg();
                        sendCmsg = new UNICAN.CANMsg();
                        sendCmsg.ID = (int)req2;
                        sendCmsg.Length = 8;
                        sendCmsg.Data = new byte[sendCmsg.Length];
                        FillBytes(ref sendCmsg, blk2Data);
                        oUNICAN.SendCANMsg(sendCmsg);
                        status = false;
                        attempts = 0;
                        do
                        {
                            Trace.WriteLine("Entering to Send Block2 Data");
                            if (oUNICAN.RecvSpecificCANMsg(res2, ref recvCmsg, 35))
                            {
                                // The four block acknowledgements differ only in byte 2: 0x07,
                                // 0x0E, 0x15 and 0x1C in order; 0x0E also matches
                                // CheckForBlankModel's second check.
                                if (recvCmsg.Data[0] == 0xAC && recvCmsg.Data[1] == 0x30 && recvCmsg.Data[2] == 0x0E)
                                {
                                    status = true;
                                }
                                else if (recvCmsg.Data[0] == 0xEE)
                                {
                                    gotError = true;
                                    break;
                                }
                            }

                        } while (!status && ++attempts < 4);
                        Trace.WriteLine("Exit to Send Block2 Data");
                    }
                    if (!gotError && status)
                    {
                        recvCmsg = new UNICAN.CANMsg();
                        sendCmsg = new UNICAN.CANMsg();
                        sendCmsg.ID = (int)req2;
                        sendCmsg.Length = 8;
                        sendCmsg.Data = new byte[sendCmsg.Length];
                        FillBytes(ref sendCmsg, cmdData);
                        oUNICAN.SendCANMsg(sendCmsg);
                        status = false;
                        attempts = 0;
                        do
                        {
                            Trace.WriteLine("Entering to Send Block3 Data");
                            if (oUNICAN.RecvSpecificCANMsg(res2, ref recvCmsg, 35))
                            {
                                if (recvCmsg.Data[0] == 0xAC && recvCmsg.Data[1] == 0x30 && recvCmsg.Data[2] == 0x15)
                                {
                                    status = true;
                                }
                                else if (recvCmsg.Data[0] == 0xEE)
                                {
                                    gotError = true;
                                    break;
                                }
                            }
                        } while (!status && ++attempts < 4);
                        Trace.WriteLine("Exit to Send Block3 Data");
                    }
                    if (!gotError && status)
                    {
                        recvCmsg = new UNICAN.CANMsg();
                        sendCmsg = new UNICAN.CANMsg();
                        sendCmsg.ID = (int)req2;
                        sendCmsg.Length = 8;
                        sendCmsg.Data = new byte[sendCmsg.Length];
                        FillBytes(ref sendCmsg, blk4Data);
                        oUNICAN.SendCANMsg(sendCmsg);
                        status = false;
                        attempts = 0;
                        do
                        {
                            Trace.WriteLine("Entering to Send Block4 Data");
                            if (oUNICAN.RecvSpecificCANMsg(res2, ref recvCmsg, 35))
                            {
                                if (recvCmsg.Data[0] == 0xAC && recvCmsg.Data[1] == 0x30 && recvCmsg.Data[2] == 0x1C)
                                {
                                    status = true;
                                }
                                else if (recvCmsg.Data[0] == 0xEE)
                                {
                                    gotError = true;
                                    break;
                                }
                            }
                        } while (!status && ++attempts < 4);
                        Trace.WriteLine("Exit to Send Block4 Data");
                    }
                    if (!gotError && status)
                    {
                        recvCmsg = new UNICAN.CANMsg();
                        sendCmsg = new UNICAN.CANMsg();
                        sendCmsg.ID = (int)req3;
                        sendCmsg.Length = 1;
                        sendCmsg.Data = new byte[sendCmsg.Length];
                        sendCmsg.Data[0] = 0x30;
                        oUNICAN.SendCANMsg(sendCmsg);
                        status = false;
                        attempts = 0;
                        do
                        {
                            Trace.WriteLine("Entering to Send Process Resp - Req");
                            // The process step waits up to 5000 per attempt and, like the entry
                            // step, resends the request on an unexpected reply.
                            if (oUNICAN.RecvSpecificCANMsg(res3, ref recvCmsg, 5000))
                            {
                                if (recvCmsg.Data[0] == 0xAC && recvCmsg.Data[1] == 0x30 && recvCmsg.Data[2] == 0x03)
                                {
                                    status = true;
                                }
                                else if (recvCmsg.Data[0] == 0xEE)
                                {
                                    gotError = true;
                                    break;
                                }
                                else
                                {
                                    oUNICAN.SendCANMsg(sendCmsg);
                                }
                            }
                        } while (!status && ++attempts < 4);

                    }
                    if (!gotError && status)
                    {
                        recvCmsg = new UNICAN.CANMsg();
                        sendCmsg = new UNICAN.CANMsg();
                        sendCmsg.ID = (int)req4;
                        sendCmsg.Length = 1;
                        sendCmsg.Data = new byte[sendCmsg.Length];
                        sendCmsg.Data[0] = 0x30;
                        oUNICAN.SendCANMsg(sendCmsg);
                        status = false;
                        attempts = 0;
                        do
                        {
                            // The four reads that follow send the same one-byte request on req4
                            // and differ only in the reply they expect. The first three must match
                            // a full eight-byte pattern and the last only its first three bytes,
                            // so a device returning other block contents makes the method return
                            // false.
                            if (oUNICAN.RecvSpecificCANMsg(res4, ref recvCmsg, 50))
                            {
                                if (recvCmsg.Data[0] == 0xAC && recvCmsg.Data[1] == 0x30 && recvCmsg.Data[2] == 0x05 &&
                                    recvCmsg.Data[3] == 0x05 && recvCmsg.Data[4] == 0x01 && recvCmsg.Data[5] == 0xEF && recvCmsg.Data[6] == 0x01
                                    && recvCmsg.Data[7] == 0xFF)
                                {
                                    status = true;
                                }
                                else if (recvCmsg.Data[0] == 0xEE)
                                {
                                    gotError = true;
                                    break;
                                }
                            }

                        } while (!status && ++attempts < 4);
                    }
                    if (!gotError && status)
                    {
                        recvCmsg = new UNICAN.CANMsg();
                        sendCmsg = new UNICAN.CANMsg();
                        sendCmsg.ID = (int)req4;
                        sendCmsg.Length = 1;
                        sendCmsg.Data = new byte[sendCmsg.Length];
                        sendCmsg.Data[0] = 0x30;
                        oUNICAN.SendCANMsg(sendCmsg);
                        status = false;
                        attempts = 0;
                        do
                        {
                            if (oUNICAN.RecvSpecificCANMsg(res4, ref recvCmsg, 50))
                            {
                                if (recvCmsg.Data[0] == 0xAC && recvCmsg.Data[1] == 0x30 && recvCmsg.Data[2] == 0xFF &&
                                    recvCmsg.Data[3] == 0x03 && recvCmsg.Data[4] == 0x05 && recvCmsg.Data[5] == 0x00 && recvCmsg.Data[6] == 0x00
                                    && recvCmsg.Data[7] == 0x01)
                                {
                                    status = true;
                                }
                                else if (recvCmsg.Data[0] == 0xEE)
                                {
                                    gotError = true;
                                    break;
                                }
                            }

                        } while (!status && ++attempts < 4);
                    }
                    if (!gotError && status)
                    {
                        recvCmsg = new UNICAN.CANMsg();
                        sendCmsg = new UNICAN.CANMsg();
                        sendCmsg.ID = (int)req4;
                        sendCmsg.Length = 1;
                        sendCmsg.Data = new byte[sendCmsg.Length];
                        sendCmsg.Data[0] = 0x30;
                        oUNICAN.SendCANMsg(sendCmsg);
                        status = false;
                        attempts = 0;
                        do
                        {
                            if (oUNICAN.RecvSpecificCANMsg(res4, ref recvCmsg, 50))
                            {
                                if (recvCmsg.Data[0] == 0xAC && recvCmsg.Data[1] == 0x30 && recvCmsg.Data[2] == 0x01 &&
                                    recvCmsg.Data[3] == 0x00 && recvCmsg.Data[4] == 0x04 && recvCmsg.Data[5] == 0x04 && recvCmsg.Data[6] == 0x04
                                    && recvCmsg.Data[7] == 0x7F)
                                {
                                    status = true;
                                }
                                else if (recvCmsg.Data[0] == 0xEE)
                                {
                                    gotError = true;
                                    break;
                                }
                            }

                        } while (!status && ++attempts < 4);
                    }
                    if (!gotError && status)
                    {
                        recvCmsg = new UNICAN.CANMsg();
                        sendCmsg = new UNICAN.CANMsg();
                        sendCmsg.ID = (int)req4;
                        sendCmsg.Length = 1;
                        sendCmsg.Data = new byte[sendCmsg.Length];
                        sendCmsg.Data[0] = 0x30;
                        oUNICAN.SendCANMsg(sendCmsg);
                        status = false;
                        attempts = 0;
                        do
                        {
                            if (oUNICAN.RecvSpecificCANMsg(res4, ref recvCmsg, 50))
                            {
                                if (recvCmsg.Data[0] == 0xAC && recvCmsg.Data[1] == 0x30 && recvCmsg.Data[2] == 0x02)
                                {
                                    status = true;
                                }
                                else if (recvCmsg.Data[0] == 0xEE)
                                {
                                    gotError = true;
                                    break;
                                }
                            }

                        } while (!status && ++attempts < 4);
                    }
                    // status holds the outcome of the last step reached; each step resets it to
                    // false before waiting, and a skipped step leaves the false it inherited, so
                    // any failure ends here as false.
                    result = status;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Sends one zero-length frame on 0x117E0000 + 520, that is 0x117E0208, and waits for
        /// nothing. Any exception is swallowed, so the caller cannot tell whether the frame went
        /// out.
        /// </summary>
        public static void LaunchAllBoards(UNICAN oUNICAN)
        {
            try
            {
                UNICAN.CANMsg requestCANMsg;
                requestCANMsg = new UNICAN.CANMsg();

                int all_MM_Bootloader_Launch_Mode_ID = 0x117E0000;
                requestCANMsg.ID = all_MM_Bootloader_Launch_Mode_ID + 520;

                requestCANMsg.Length = 0;
                requestCANMsg.Data = new byte[0];
                oUNICAN.SendCANMsg(requestCANMsg);
            }
            catch (Exception)
            {

            }
       }

        /// <summary>
        /// Sends command 11 followed by seven ASCII letter bytes on 0x1320E920, then waits at most
        /// three times for an acknowledgement on 0x123A8120 echoing 11 with 172 (0xAC). The
        /// acknowledgement does not change the result: true is returned whenever no exception
        /// occurred, false only when one was caught.
        /// </summary>
        public static bool ForceResetMM(UNICAN oUNICAN)
        {
            bool result = false;
            try
            {
                UNICAN.CANMsg requestCANMsg;
                requestCANMsg = new UNICAN.CANMsg();
                requestCANMsg.ID = 0x1320E920;
                requestCANMsg.Length = 8;
                requestCANMsg.Data = new byte[8];
                requestCANMsg.Data[0] = 11;
                requestCANMsg.Data[1] = Convert.ToByte('F');
                requestCANMsg.Data[2] = Convert.ToByte('R');
                requestCANMsg.Data[3] = Convert.ToByte('C');
                requestCANMsg.Data[4] = Convert.ToByte('P');
                requestCANMsg.Data[5] = Convert.ToByte('D');
                requestCANMsg.Data[6] = Convert.ToByte('W');
                requestCANMsg.Data[7] = Convert.ToByte('N');
                // The one-second pause runs before sending, so the call blocks for at least 8050
                // ms in total (1000 + 50 + 7000) plus the receive waits.
                Thread.Sleep(1000);
                oUNICAN.SendCANMsg(requestCANMsg);
                Thread.Sleep(50);
                UNICAN.CANMsg recvCANMsg;
                recvCANMsg = new UNICAN.CANMsg();
                bool status = false;
                int retry = 0;

                do
                {
                    if (oUNICAN.RecvSpecificCANMsg(0x123A8120, ref recvCANMsg, 200.0))
                    {
                        if (recvCANMsg.Data.Length > 1 && recvCANMsg.Data[0] == 11 && recvCANMsg.Data[1] == 172)
                        {
                            status = true;
                        }
                    }
                    retry++;
                } while (!status && retry < 3);
                // This pause runs whether or not an acknowledgement came.
                Thread.Sleep(7000);
                result = true;
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Sends command 3 and turns reply bytes 2 and 3 into a character array of bits through
        /// Utility.ByteToBitString; thirteen flags are taken from positions 0 to 12 in order. No
        /// reply, a reply of three bytes or fewer, or fewer than eleven bits gives null rather than
        /// an all-false object. The reply's first byte is not checked against the command.
        /// </summary>
        internal static OptionsInstalled ReadOptionInstalled(UNICAN oUNICAN)
        {
            OptionsInstalled options = null;
            try
            {
                UNICAN.CANMsg requestCANMsg;
                requestCANMsg = new UNICAN.CANMsg();
                requestCANMsg.ID = 0x20E950;
                requestCANMsg.Data = new byte[8];
                requestCANMsg.Data[0] = 3;
                requestCANMsg.Data[1] = 0;
                requestCANMsg.Length = 2;
                oUNICAN.SendCANMsg(requestCANMsg);

                UNICAN.CANMsg recvCANMsg;
                recvCANMsg = new UNICAN.CANMsg();
                if (oUNICAN.RecvSpecificCANMsg(0x23A8150, ref recvCANMsg, 200.0))
                {
                    if (recvCANMsg.Data.Length > 2)
                    {
                        char[] bitValue = Utility.ByteToBitString(new byte[] { recvCANMsg.Data[2], recvCANMsg.Data[3] });
                        if (bitValue.Length >= 11)
                        {
                            options = new OptionsInstalled();
                            options.Datatrak = bitValue[0] == '1';
                            options.Intelliset = bitValue[1] == '1';
                            options.HighAmbient = bitValue[2] == '1';
                            options.Test4 = bitValue[3] == '1';
                            options.Test5 = bitValue[4] == '1';
                            options.Test6 = bitValue[5] == '1';
                            options.Test7 = bitValue[6] == '1';
                            options.Test8 = bitValue[7] == '1';
                            options.Test9 = bitValue[8] == '1';
                            options.Test10 = bitValue[9] == '1';
                            options.Test11 = bitValue[10] == '1';
                            options.ZeroHourMeter = bitValue[11] == '1';
                            options.DataTrakAdvanced = bitValue[12] == '1';
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return options;
        }

        /// <summary>
        /// Packs the flags into two bytes after command 3 and write flag 1: Datatrak to Test8 take
        /// bits 0x01 to 0x80 of the first byte, Test9 to DataTrakAdvanced bits 0x01 to 0x10 of the
        /// second. For example Datatrak, HighAmbient and ZeroHourMeter give 0x05 and 0x08. Success
        /// is a reply on 0x23A8150 whose first byte is 3; the rest is not checked. Null options
        /// returns false without sending.
        /// </summary>
        internal static bool WriteOptionInstalled(OptionsInstalled options, UNICAN oUNICAN)
        {
            bool result = false;
            try
            {
                if (options != null)
                {
                    UNICAN.CANMsg requestCANMsg;
                    requestCANMsg = new UNICAN.CANMsg();
                    requestCANMsg.ID = 0x20E950;
                    // Data holds eight bytes while Length is set to 4; bytes 4 to 7 stay zero.
                    requestCANMsg.Data = new byte[8];
                    requestCANMsg.Length = 4;
                    requestCANMsg.Data[0] = 3;
                    requestCANMsg.Data[1] = 1;
                    UNICAN.CANMsg recvCANMsg;

                    byte byte1 = new byte();

                    byte byte2 = new byte();

                    if (options.Datatrak)
                    {
                        byte1 = (byte)(byte1 | 0x01);
                    }
                    if (options.Intelliset)
                    {
                        byte1 = (byte)(byte1 | 0x02);
                    }
                    if (options.HighAmbient)
                    {
                        byte1 = (byte)(byte1 | 0x04);
                    }
                    if (options.Test4)
                    {
                        byte1 = (byte)(byte1 | 0x08);
                    }
                    if (options.Test5)
                    {
                        byte1 = (byte)(byte1 | 0x10);
                    }
                    if (options.Test6)
                    {
                        byte1 = (byte)(byte1 | 0x20);
                    }
                    if (options.Test7)
                    {
                        byte1 = (byte)(byte1 | 0x40);
                    }
                    if (options.Test8)
                    {
                        byte1 = (byte)(byte1 | 0x80);
                    }
                    if (options.Test9)
                    {
                        byte2 = (byte)(byte2 | 0x01);
                    }
                    if (options.Test10)
                    {
                        byte2 = (byte)(byte2 | 0x02);
                    }
                    if (options.Test11)
                    {
                        byte2 = (byte)(byte2 | 0x04);
                    }
                    if (options.ZeroHourMeter)
                    {
                        byte2 = (byte)(byte2 | 0x08);
                    }
                    if (options.DataTrakAdvanced)
                    {
                        byte2 = (byte)(byte2 | 0x10);
                    }

                    requestCANMsg.Data[2] = byte1;
                    requestCANMsg.Data[3] = byte2;

                    oUNICAN.SendCANMsg(requestCANMsg);

                    recvCANMsg = new UNICAN.CANMsg();
                    if (oUNICAN.RecvSpecificCANMsg(0x23A8150, ref recvCANMsg, 200.0))
                    {
                        if (recvCANMsg.Data.Length > 2 && recvCANMsg.Data[0] == 3)
                        {
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Shifts right by bitPosition - 1 without masking, so the result is 0 or 1 only for
        /// position 8; at lower positions higher bits remain, and 0x06 at position 2 gives 3, not
        /// 1.
        /// </summary>
        internal static byte GetBitValue(byte data, int bitPosition)
        {
            return (byte)(data >> (bitPosition - 1));
        }
        
        /// <summary>
        /// Set by SendData on a 0xEE reply and cleared only at the start of CheckForBlankModel;
        /// while it is set every SendData call returns at once. WriteBlankModel keeps its own local
        /// flag and does not touch this one.
        /// </summary>
        private static bool _gotError = false;

        /// <summary>
        /// Sends nothing: it makes up to 20 waits of 100 for a frame on 0x200E22 longer than two
        /// bytes. switchStatusMsgReceived separates a unit reported off from no report at all,
        /// since both return false. A null oUNICAN skips listening and returns false with the flag
        /// false.
        /// </summary>
        internal static bool IsUnitPowerON(UNICAN oUNICAN, out bool switchStatusMsgReceived)
        {
            bool isUnitOn = false;
            switchStatusMsgReceived = false;

            UNICAN.CANMsg recvCANMsg = new UNICAN.CANMsg();
            try
            {
                if (oUNICAN != null)
                {
                    for (int i = 0; i != 20; i++)
                    {
                        if (oUNICAN.RecvSpecificCANMsg(0x200E22, ref recvCANMsg, 100) && recvCANMsg.Length > 2)
                        {
                            // Position 8 means a shift by 7, so the result is the top bit of
                            // Data[1]: 0x80 reads as on and 0x7F as off.
                            isUnitOn = GetBitValue(recvCANMsg.Data[1], 8) == 1;
                            switchStatusMsgReceived = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return isUnitOn;
        }

        /// <summary>
        /// Sends a three-byte request on 0x117E0002, with the same payload 1, 1, 0 that
        /// ReadModuleSWVersion sends on another ID, then makes up to 20 waits with the
        /// four-argument RecvSpecificCANMsg, passing 0x2 and 0x0FFF. A reply with first byte 4
        /// stops early; replies starting with 172 (0xAC) set GTD, remoteDisplay or standardDisplay
        /// for second bytes 4, 5 and 6. Several flags can be true together, and all stay false when
        /// nothing answers.
        /// </summary>
        internal static void CheckDisplayConnected(UNICAN oUNICAN, out bool GTD, out bool standardDisplay, out bool remoteDisplay)
        {
            GTD = false;
            standardDisplay = false;
            remoteDisplay = false;

            UNICAN.CANMsg requestCANMsg;
            requestCANMsg = new UNICAN.CANMsg();
            UNICAN.CANMsg recvCANMsg;
            recvCANMsg = new UNICAN.CANMsg();
            //generic responses
            requestCANMsg.ID = 0x117E0002;
            requestCANMsg.Length = 3;
            requestCANMsg.Data = new byte[3];
            requestCANMsg.Data[0] = 1;
            requestCANMsg.Data[1] = 1;
            requestCANMsg.Data[2] = 0;
            oUNICAN.SendCANMsg(requestCANMsg);

            for (int i = 0; i != 20; i++)
            {
                if (oUNICAN.RecvSpecificCANMsg(0x2, ref recvCANMsg, 15, 0x0FFF))
                {
                    if (recvCANMsg.Data[0] == 4)
                    {
                        break;
                    }
                    else if (recvCANMsg.Data[0] == 172)
                    {
                        if (recvCANMsg.Data[1] == 4)
                        {
                            GTD = true;
                        }
                        else if (recvCANMsg.Data[1] == 5)
                        {
                            remoteDisplay = true;
                        }
                        else if (recvCANMsg.Data[1] == 6)
                        {
                            standardDisplay = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends a one-byte request on 0x1310E925 and returns reply byte 2 from 0x10BA4125 as the
        /// language ID. -1 means no reply of at least three bytes arrived within the wait; the
        /// reply's first bytes are not checked.
        /// </summary>
        internal static int GetInstalledLanguageID(UNICAN oUNICAN)
        {
            int langID = -1;
            UNICAN.CANMsg requestCANMsg;
            requestCANMsg = new UNICAN.CANMsg();
            UNICAN.CANMsg recvCANMsg;
            recvCANMsg = new UNICAN.CANMsg();

            int languageRequestID = 0x1310E925;
            requestCANMsg.ID = languageRequestID;
            requestCANMsg.Length = 1;
            requestCANMsg.Data = new byte[requestCANMsg.Length];
            requestCANMsg.Data[0] = 0x12; // #Active text bank
            oUNICAN.SendCANMsg(requestCANMsg);

            uint languageResponseID = 0x10BA4125;
            if (oUNICAN.RecvSpecificCANMsg(languageResponseID, ref recvCANMsg, 1000))
            {
                if (recvCANMsg.Data != null && recvCANMsg.Data.Length >= 3)
                {
                    langID = Convert.ToInt32(recvCANMsg.Data[2]);
                }
            }
            return langID;
        }

        /// <summary>
        /// Success needs a reply on 0x123A8120 of exactly two bytes whose second byte is 1; the
        /// first byte is not checked, so any two-byte reply on that ID with 1 in byte 1 counts.
        /// </summary>
        internal static bool SetMMtoConfig(UNICAN oUNICAN)
        {
            bool result = false;

            UNICAN.CANMsg requestCANMsg;
            requestCANMsg = new UNICAN.CANMsg();
            UNICAN.CANMsg recvCANMsg;
            recvCANMsg = new UNICAN.CANMsg();

            int mmRequestID = 0x1320E920;
            requestCANMsg.ID = mmRequestID;
            requestCANMsg.Length = 2;
            requestCANMsg.Data = new byte[requestCANMsg.Length];
            requestCANMsg.Data[0] = 0x10; // # Start Config mode REQ Data
            requestCANMsg.Data[1] = 0; // # Start Config mode REQ Data
            oUNICAN.SendCANMsg(requestCANMsg);

            uint mmResponseID = 0x123A8120;
            if (oUNICAN.RecvSpecificCANMsg(mmResponseID, ref recvCANMsg, 1000))
            {
                if (recvCANMsg.Data != null && recvCANMsg.Data.Length == 2)
                {
                    result = (recvCANMsg.Data[1] == 1); // it should be = 1
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the same IDs as SetMMtoConfig with a one-byte command; here the reply may be two
        /// bytes or longer and is judged only by byte 1 being 1.
        /// </summary>
        internal static bool SetMMtoNormal(UNICAN oUNICAN)
        {
            bool result = false;

            UNICAN.CANMsg requestCANMsg;
            requestCANMsg = new UNICAN.CANMsg();
            UNICAN.CANMsg recvCANMsg;
            recvCANMsg = new UNICAN.CANMsg();

            int mmRequestID = 0x1320E920;
            requestCANMsg.ID = mmRequestID;
            requestCANMsg.Length = 1;
            requestCANMsg.Data = new byte[requestCANMsg.Length];
            requestCANMsg.Data[0] = 0x12; //  #Exit Config Mode
            oUNICAN.SendCANMsg(requestCANMsg);

            uint mmResponseID = 0x123A8120;
            if (oUNICAN.RecvSpecificCANMsg(mmResponseID, ref recvCANMsg, 1000))
            {
                if (recvCANMsg.Data != null && recvCANMsg.Data.Length >= 2)
                {
                    result = (recvCANMsg.Data[1] == 1);
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike the two mode switches, this checks that the reply echoes 0x0C before reading byte
        /// 1; any other state, or no reply, gives false.
        /// </summary>
        internal static bool RequestMMState(UNICAN oUNICAN)
        {
            bool result = false;

            UNICAN.CANMsg requestCANMsg;
            requestCANMsg = new UNICAN.CANMsg();
            UNICAN.CANMsg recvCANMsg;
            recvCANMsg = new UNICAN.CANMsg();

            int mmRequestID = 0x1320E920;
            requestCANMsg.ID = mmRequestID;
            requestCANMsg.Length = 1;
            requestCANMsg.Data = new byte[requestCANMsg.Length];
            requestCANMsg.Data[0] = 0x0C; //   #Request MM state
            oUNICAN.SendCANMsg(requestCANMsg);

            uint mmResponseID = 0x123A8120;
            if (oUNICAN.RecvSpecificCANMsg(mmResponseID, ref recvCANMsg, 1000))
            {
                if (recvCANMsg.Data != null && recvCANMsg.Data.Length >= 2 && recvCANMsg.Data[0] == 0x0C)
                {
                    result = (recvCANMsg.Data[1] == 2);// recvCANMsg.Data[1] should be 0x02 = Main application State
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a three-byte command 5 request whose second byte comes from state and whose third
        /// is componentID, and returns the reply payload from 0x23A8150 when it echoes 5, or null
        /// otherwise. The caller decodes the returned bytes.
        /// </summary>
        internal static byte[] EnterComponentTestRequest(UNICAN oUNICAN, string state, int componentID)
        {
            byte[] result = null;

            UNICAN.CANMsg requestCANMsg;
            requestCANMsg = new UNICAN.CANMsg();
            UNICAN.CANMsg recvCANMsg;
            recvCANMsg = new UNICAN.CANMsg();

            int componentTestRequestID = 0x20E950;
            requestCANMsg.ID = componentTestRequestID;
            requestCANMsg.Length = 3;
            requestCANMsg.Data = new byte[requestCANMsg.Length];
            requestCANMsg.Data[0] = 0x05; //   #Enter Component test
            switch (state)
            {
                case "Start":
                    requestCANMsg.Data[1] = 0x00;
                    break;
                case "Reset":
                    requestCANMsg.Data[1] = 0x01;
                    break;
                case "Cancel":
                    requestCANMsg.Data[1] = 0x02;
                    break;
                case "Status":
                    requestCANMsg.Data[1] = 0x03;
                    break;
                case "Enter":
                    requestCANMsg.Data[1] = 0x04;
                    break;
                case "Exit":
                    requestCANMsg.Data[1] = 0x05;
                    break;
                // An unrecognised state leaves byte 1 at zero, so it is sent exactly as "Start".
                default:
                    break;
            }

            // Enter and Exit send a zero component byte; the other states cast componentID to
            // byte, which keeps the low eight bits, so 300 is sent as 44.
            if (state != "Enter" && state != "Exit")
            {
                requestCANMsg.Data[2] = (byte)componentID;
            }
            oUNICAN.SendCANMsg(requestCANMsg);

            uint componentTestResponseID = 0x23A8150;
            if (oUNICAN.RecvSpecificCANMsg(componentTestResponseID, ref recvCANMsg, 1000))
            {
                if (recvCANMsg.Data != null && recvCANMsg.Data.Length >= 2 && recvCANMsg.Data[0] == 0x05)
                {
                    result = recvCANMsg.Data;
                }
            }
            return result;
        }

        /// <summary>
        /// Command 8 on 0x1320E920; returns the reply payload from 0x123A8120 when it echoes 8, or
        /// null otherwise.
        /// </summary>
        internal static byte[] EnterServiceModeRequest(UNICAN oUNICAN, string state)
        {
            // state can be Enter, Exit, Status, Active
            byte[] result = null;

            UNICAN.CANMsg requestCANMsg;
            requestCANMsg = new UNICAN.CANMsg();
            UNICAN.CANMsg recvCANMsg;
            recvCANMsg = new UNICAN.CANMsg();

            int mmRequestID = 0x1320E920;
            requestCANMsg.ID = mmRequestID;
            requestCANMsg.Length = 2;
            requestCANMsg.Data = new byte[requestCANMsg.Length];
            requestCANMsg.Data[0] = 0x08; // Service Mode Request
            switch (state)
            {
                case "Enter":
                    requestCANMsg.Data[1] = 0x00;
                    break;
                case "Exit":
                    requestCANMsg.Data[1] = 0x01;
                    break;
                case "Status":
                    requestCANMsg.Data[1] = 0x02;
                    break;
                case "Active":
                    requestCANMsg.Data[1] = 0x03;
                    break;
                // An unrecognised state leaves byte 1 at zero and is sent as "Enter".
                default:
                    break;
            }
            oUNICAN.SendCANMsg(requestCANMsg);

            uint mmResponseID = 0x123A8120;
            if (oUNICAN.RecvSpecificCANMsg(mmResponseID, ref recvCANMsg, 1000))
            {
                if (recvCANMsg.Data != null && recvCANMsg.Data.Length >= 2 && recvCANMsg.Data[0] == 0x08)
                {
                    result = recvCANMsg.Data;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Two exchanges with command 0x14 on 0x20E950: sub-command 0 returns the sensor count in
        /// reply byte 2, then sub-command 1 has the unit send one frame per sensor. Each serial is
        /// bytes 3 to 7 as uppercase hex without dashes, so 01 A2 3F 00 7C gives "01A23F007C". A
        /// count of zero, or no first reply, returns an empty list without the second request.
        /// </summary>
        internal static List<string> GetConfiguredA2LSesnsors(UNICAN _oUNICAN)
        {
            List<string> sensorSerialNumbers = new List<string>();
            int nConfiguredSensors = 0;
            // read the number of configured a2l/sst sensors

            UNICAN.CANMsg requestCANMsg;
            requestCANMsg = new UNICAN.CANMsg();
            UNICAN.CANMsg recvCANMsg;
            recvCANMsg = new UNICAN.CANMsg();
            requestCANMsg.ID = 0x20E950;
            requestCANMsg.Length = 2;
            requestCANMsg.Data = new byte[requestCANMsg.Length];
            requestCANMsg.Data[0] = 0x14; // Serial Number Config Update
            requestCANMsg.Data[1] = 0;
            _oUNICAN.SendCANMsg(requestCANMsg);

            if (_oUNICAN.RecvSpecificCANMsg(0x23A8150, ref recvCANMsg, 1000))
            {
                if (recvCANMsg.Data != null && recvCANMsg.Data.Length >= 3 && recvCANMsg.Data[0] == 0x14)
                {
                    nConfiguredSensors = Convert.ToInt32(recvCANMsg.Data[2]);
                }
            }

            if (nConfiguredSensors > 0)
            {
                requestCANMsg = new UNICAN.CANMsg();
                recvCANMsg = new UNICAN.CANMsg();
                requestCANMsg.ID = 0x20E950;
                requestCANMsg.Length = 2;
                requestCANMsg.Data = new byte[requestCANMsg.Length];
                requestCANMsg.Data[0] = 0x14; // Serial Number Config Update
                requestCANMsg.Data[1] = 1;
                _oUNICAN.SendCANMsg(requestCANMsg);

                // The loop ends only once the list holds nConfiguredSensors entries; timeouts and
                // frames that are not eight bytes starting with 0x14 are passed over and the wait
                // repeats.
                while (sensorSerialNumbers.Count < nConfiguredSensors)
                {
                    if (_oUNICAN.RecvSpecificCANMsg(0x23A8150, ref recvCANMsg, 1000))
                    {
                        if (recvCANMsg.Data != null && recvCANMsg.Data.Length == 8 && recvCANMsg.Data[0] == 0x14)
                        {
                            byte[] the_serial_number_array = new byte[5];
                            Array.Copy(recvCANMsg.Data, 3, the_serial_number_array, 0, 5);
                            sensorSerialNumbers.Add(BitConverter.ToString(the_serial_number_array).Replace("-", ""));
                        }
                    }
                }
            }
            return sensorSerialNumbers;
        }

        /// <summary>
        /// Compartments 1 to 3 become sub-commands 2 to 4, and the reply must be exactly eight
        /// bytes, echo 0x14 and carry Compartment + 1 in byte 1. Byte 2 picks the result: 0 gives
        /// "Not Configured", 1 gives "None", 2 gives the serial in bytes 3 to 7 as hex, and any
        /// other value, like no reply, gives an empty string.
        /// </summary>
        internal static string ReadA2LSensorConfigValue(UNICAN oUNICAN, int Compartment)
        {
            String sensorConfigValue = String.Empty;
            UNICAN.CANMsg requestCANMsg;
            requestCANMsg = new UNICAN.CANMsg();
            requestCANMsg.ID = 0x20E950;
            requestCANMsg.Length = 2;
            requestCANMsg.Data = new byte[requestCANMsg.Length];
            requestCANMsg.Data[0] = 0x14; // Serial Number Config Update
            switch (Compartment)
            {
                case 1:
                    requestCANMsg.Data[1] = 2;
                    break;
                case 2:
                    requestCANMsg.Data[1] = 3;
                    break;
                case 3:
                    requestCANMsg.Data[1] = 4;
                    break;
                // Any other compartment number leaves sub-command 0, the count query used by
                // GetConfiguredA2LSesnsors, while the echo check still expects Compartment + 1 in
                // byte 1.
                default:
                    break;
            }
            oUNICAN.SendCANMsg(requestCANMsg);
            UNICAN.CANMsg recvCANMsg;
            recvCANMsg = new UNICAN.CANMsg();
            if (oUNICAN.RecvSpecificCANMsg(0x23A8150, ref recvCANMsg, 200.0))
            {
                if (recvCANMsg.Data.Length == 8 && recvCANMsg.Data[0] == 0x14 && recvCANMsg.Data[1] == Compartment + 1)
                {
                    if (recvCANMsg.Data[2] == 1)
                    {
                        sensorConfigValue = "None";
                    }
                    else if (recvCANMsg.Data[2] == 0)
                    {
                        sensorConfigValue = "Not Configured";
                    }
                    else if (recvCANMsg.Data[2] == 2)
                    {
                        byte[] serialNumberBytes = new byte[5];
                        Array.Copy(recvCANMsg.Data, 3, serialNumberBytes, 0, 5);
                        sensorConfigValue = BitConverter.ToString(serialNumberBytes).Replace("-", "");
                    }
                }
            }
            return sensorConfigValue;
        }

        /// <summary>
        /// Accepts the same three kinds of text that ReadA2LSensorConfigValue returns, so a value
        /// read can be written back; byte 1 takes compartmentID as given. One reply on 0x23A8150 is
        /// awaited and its result discarded, so nothing reports whether the write took effect.
        /// </summary>
        internal static void WriteA2LConfig(UNICAN oUNICAN, String value, int compartmentID)
        {
            UNICAN.CANMsg requestCANMsg;
            requestCANMsg = new UNICAN.CANMsg();
            requestCANMsg.ID = 0x20E950;
            requestCANMsg.Length = 8;
            requestCANMsg.Data = new byte[requestCANMsg.Length];
            requestCANMsg.Data[0] = 0x14; // Serial Number Config Update
            requestCANMsg.Data[1] = (byte)compartmentID; // comparment 1, 2, 3 according to index
            switch (value)
            {
                case "Not Configured":
                    requestCANMsg.Data[2] = 0x00;
                    break;
                case "None":
                    requestCANMsg.Data[2] = 0x01;
                    break;
                default:
                    requestCANMsg.Data[2] = 0x02;
                    // Any other text is parsed as hex and its first five bytes fill bytes 3 to 7.
                    // Fewer than ten hex digits leaves too few bytes and Array.Copy throws
                    // ArgumentException.
                    Array.Copy(HexStringToBytes(value), 0, requestCANMsg.Data, 3, 5);
                    break;
            }
            oUNICAN.SendCANMsg(requestCANMsg);
            UNICAN.CANMsg recvCANMsg;
            recvCANMsg = new UNICAN.CANMsg();
            oUNICAN.RecvSpecificCANMsg(0x23A8150, ref recvCANMsg, 200.0);
        }

        /// <summary>
        /// Parses two characters at a time in base 16, so "0A1B" gives 0x0A, 0x1B, in either letter
        /// case. An odd length makes the last Substring throw ArgumentOutOfRangeException, and a
        /// non-hex pair makes Convert.ToByte throw FormatException.
        /// </summary>
        private static byte[] HexStringToBytes(string hex)
        {
            int numChars = hex.Length;
            byte[] bytes = new byte[numChars / 2];
            for (int i = 0; i < numChars; i += 2)
            {
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            }
            return bytes;
        }

    }
}
