/*
 * Checks an incoming frame and hands its command data to the matching ICommand. ParseResponseMsg
 * tests the header fields in order, maps a few flag and error pairs to return codes, verifies the
 * CRC over the command data, then calls ProcessResponse to fill the section. MsgSectionMapper is a
 * thin entry point that uses a new MessageResponse for each message.
 */
using System;
using Renritia.Common;
using System.IO;

namespace PriveDor
{
    public class MessageResponse
    {
        byte MessageType;              //MessageType is 0:Request ,1:Response
        byte DestinationIdentifier;     //DestinationIdentifier is 1:SCConsole
        byte SourceIdentifier;          //SourceIdentifier is 239:Zenith
        byte[] PacketIdentifier;       //PacketIdentifier 0xFFFF always no packets
        string CommandSetIdentifier;           //CommandSetIdentifier
        ushort DataLength;             //DataLength 2 Bytes
        byte[] CommandData;               //CommandData First Byte CommandID 
        ushort CRC;                        //CRC
        ICommand Command;

        /// <summary>
        /// Return codes: 100 for a short message or bad pattern, 101 when it is not a response, 103
        /// for a wrong source, 104 for a wrong packet id, 105 for a CRC mismatch, 107 for truncated
        /// data or no section, and 0 on success; the destination byte is read but not checked.
        /// </summary>
        public int ParseResponseMsg(byte[] responseMsg, ref ISection section)
        {
            int returnFlag = 0;
            if (responseMsg == null || responseMsg.Length < 12)
                return 100;
            //check for 0x0505 pattern
            byte[] MsgPattern = new byte[2];
            MsgPattern[0] = responseMsg[0];
            MsgPattern[1] = responseMsg[1];
            if (MsgPattern[0] != 0x05 || MsgPattern[1] != 0x05)
                return 100;

            //MEssageType Byte
            MessageType = responseMsg[2];
            if (MessageType != 0x01)
                return 101;

            //DestinationIdentifier
            DestinationIdentifier = responseMsg[3];
            //SourceIdentifier
            SourceIdentifier = responseMsg[4];
            if (SourceIdentifier != 0x01)
                return 103;
            //PacketIdentifier
            PacketIdentifier = new byte[2];
            PacketIdentifier[0] = responseMsg[5];
            PacketIdentifier[1] = responseMsg[6];
            if (PacketIdentifier[0] != 0xFF || PacketIdentifier[1] != 0xFF)
                return 104;

            // The command-set byte is formatted with two digits to match CommandFactory's keys: 1
            // becomes "01".
            CommandSetIdentifier = responseMsg[7].ToString("00", Renritia.Common.Utilities.culture);

            //DataLength
            byte[] tempBytes = new byte[2];
            tempBytes[0] = responseMsg[8];
            tempBytes[1] = responseMsg[9];
            DataLength = (ushort)BitConverter.ToInt16(tempBytes, 0);

            //Check for Exceptions Message
            byte cmdOrRessetIDFlag = responseMsg[10];
            byte errorCode = responseMsg[11];
            // Bytes 10 and 11 act as a flag and error code pair: flag 0 with error 0 returns 9,
            // and flag 1 with error 0, 1, 2 or 9 returns 10, 11, 110 or 111; every other pair
            // carries on as a normal reply.
            if (cmdOrRessetIDFlag == 0)
            {
                if (errorCode == 0)
                    return 9;
            }
            else if (cmdOrRessetIDFlag == 1)
            {
                if (errorCode == 0)
                {
                    return 10;
                }
                else if (errorCode == 1)
                {
                    return 11;
                }
                else if (errorCode == 2)
                {
                    return 110;
                }
                else if (errorCode == 9)
                {
                    return 111;
                }
            }    

            if (responseMsg.Length < 12 + 2)
                return 100;
            // The header's DataLength is replaced by a length taken from the message size; the
            // command data runs from byte 12 to just before the two CRC bytes, so a 16-byte
            // message gives 2 data bytes.
            DataLength = (ushort) (responseMsg.Length - 12 - 2);
            CommandData = new byte[DataLength];
            Array.Copy(responseMsg, 12, CommandData, 0, DataLength);
            ushort CalcCRC = Utilities.CalculateCRC16(CommandData, DataLength);
            tempBytes = new byte[2];
            tempBytes[0] = responseMsg[responseMsg.Length - 2];
            tempBytes[1] = responseMsg[responseMsg.Length - 1];
            CRC = (ushort)BitConverter.ToInt16(tempBytes, 0);
            // On a mismatch the two CRC values are appended to MsgLog.txt in the common folder
            // before 105 is returned.
            if (CalcCRC != CRC)
            {
                StreamWriter msgLogWriter = new StreamWriter(Renritia.Common.Utilities.glCommonFolderLocationString + Path.DirectorySeparatorChar + "MsgLog.txt", true);
                msgLogWriter.Write("Calculated CRC:" + CalcCRC.ToString() + "Message CRC:" + CRC.ToString());
                msgLogWriter.WriteLine();
                msgLogWriter.Close();
                return 105;
            }

            Command = CommandFactory.CreateCommand(CommandSetIdentifier);
            if (Command != null)
            {
                returnFlag = Command.ProcessResponse(CommandData, ref section);
            }

            // Only 107 from ProcessResponse is passed on; any other nonzero result, such as a
            // device status byte returned by IOControlCommand, ends as 0 when the section is not
            // null, as does a command set CommandFactory does not know.
            if (returnFlag == 107)
            {
                return 107;
            }
            else if (section == null)
            {
                return 107;
            }

            return 0;

        }
    }

    public class MsgSectionMapper
    {
        public MsgSectionMapper()
        {
         
        }

        /// <summary>
        /// Creates a fresh MessageResponse for each message and rethrows anything it throws.
        /// </summary>
        public int ConvertMsgToSection(byte[] message, ref ISection section)
        {
            try
            {
                MessageResponse tempMessageResponse = new MessageResponse();
                return tempMessageResponse.ParseResponseMsg(message, ref section);

            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
