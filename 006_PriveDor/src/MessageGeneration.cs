/*
 * Builds a complete request frame. CreateRequestMsg fills the fixed header fields, picks an
 * ICommand through CommandFactory from the first section element's command set, and lets it
 * produce the command data; PopulateResponseMessage then lays everything out as bytes. The frame
 * is pattern 0x05 0x05, type, destination, source, packet id 0xFF 0xFF, command set, a 2-byte data
 * length, the command data, and a 2-byte CRC over the command data only, so it is 12 bytes longer
 * than the data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renritia.Common;
using static Renritia.Common.Members;
using System.Collections;

namespace PriveDor
{
    public class MessageRequest
    {
        byte[] MessagePattern;
        byte MessageType;              //MessageType is 0:Request ,1:Response
        byte DestinationIdentifier;     //DestinationIdentifier is 1:SCConsole
        byte SourceIdentifier;        //SourceIdentifier is 239:Zenith
        byte[] PacketIdentifier;       //PacketIdentifier 0xFFFF always no packets
        string CommandSetIdentifier;           //CommandSetIdentifier
        byte[] DataLength;             //DataLength 2 Bytes
        ArrayList CommandData;               //CommandData First Byte CommandID 
        byte[] CRC;                        //CRC
        ICommand Command;
        /// <summary>
        /// A null or empty section leaves CommandSetIdentifier as it was, which is null on a new
        /// instance, so CommandFactory returns null and so does this method. It also returns null
        /// when CreateRequest returns nonzero; exceptions from the command builders propagate.
        /// </summary>
        public byte[] CreateRequestMsg(ISection Section,ZenithCommand ZenitCmd)
        {
            try
            {

                List<byte> buff = new List<byte>();
                byte[] tempBuf = new byte[2];
                // Message Prefix of 0x0505
                tempBuf = BitConverter.GetBytes(0x0505);
                MessagePattern = new byte[2];
                MessagePattern[0] = tempBuf[0];
                MessagePattern[1] = tempBuf[1];
                // MessageType 
                MessageType = 0x00; //This is always 0 for Request
                // DestinationIdentifier
                DestinationIdentifier = 0x01; //1 for SCConsole
                // Source Identifier
                SourceIdentifier = 0xEF; //239 for Zenith
                // Always Default packet identifier
                tempBuf = BitConverter.GetBytes(0xFFFF);
                PacketIdentifier = new byte[2];
                PacketIdentifier[0] = tempBuf[0];
                PacketIdentifier[1] = tempBuf[1];
                //Command Set Identifier
                if(Section != null)
                {
                    ISectionElement[] se = Section.GetSectionElements();
                    for (int i = 0; i < se.Length; i++)
                    {
                        UniqueParameterID ParamType = Utilities.GetParameterType(((SectionElement)se[i]).UniqueParameterID);
                        // Only the first element's command set is used, trimmed so it compares
                        // equal to CommandFactory's two-digit keys such as "01".
                        CommandSetIdentifier = (ParamType.CommandSet).Trim();
                        break;
                    }

                }
                int returnFlag = -1;
                Command = CommandFactory.CreateCommand(CommandSetIdentifier);
                if (Command != null)
                {
                    returnFlag = Command.CreateRequest(Section, ZenitCmd, out CommandData);
                }
                if (returnFlag != 0)
                {
                    return null;
                }
                // Length and CRC are written in host byte order by BitConverter. For
                // OverrideAccessControlRead the command data is the single byte 0x00, so on a
                // little-endian host the length bytes are 0x01 0x00 and the frame is 13 bytes.
                ushort iLength = (ushort)CommandData.Count;
                DataLength = BitConverter.GetBytes(iLength);
                tempBuf = BitConverter.GetBytes(Utilities.CalculateCRC16(CommandData));
                CRC = new byte[2];
                CRC[0] = tempBuf[0];
                CRC[1] = tempBuf[1];
                return PopulateResponseMessage();
            }
            catch (Exception exp)
            {
                throw;
            }
        }

        /// <summary>
        /// Lays out the frame in wire order from the fields CreateRequestMsg sets, so it has to run
        /// after they are filled.
        /// </summary>
        private byte[] PopulateResponseMessage()
        {

            List<byte> buff = new List<byte>();
            buff.Add(MessagePattern[0]);
            buff.Add(MessagePattern[1]);
            buff.Add(MessageType);
            buff.Add(DestinationIdentifier);
            buff.Add(SourceIdentifier);
            buff.Add(PacketIdentifier[0]);
            buff.Add(PacketIdentifier[1]);

            // The command set text is sent as one byte holding its numeric value: "01" becomes
            // 0x01.
            buff.Add((byte)int.Parse(CommandSetIdentifier));
            buff.Add(DataLength[0]);
            buff.Add(DataLength[1]);

            int i = 0;
            byte tempByte;
            for (i = 0; i < CommandData.Count; i++)
            {
                // The ArrayList entries are boxed values, so each is turned back into a byte
                // through its string form.
                tempByte = byte.Parse(CommandData[i].ToString());
                buff.Add(tempByte);
            }
            buff.Add(CRC[0]);
            buff.Add(CRC[1]);
            int count = buff.Count;
            byte[] messageBytes = new byte[count];
            for (i = 0; i < count; i++)
            {
                messageBytes[i] = buff[i];
            }

            return messageBytes;

        }

        private byte[] GetRequestMessage()
        {
            return null;
        }
    }


    /// <summary>
    /// Maps a two-digit command-set string from "00" to "20" to a new command instance; any other
    /// string, including null, returns null.
    /// </summary>
    public static class CommandFactory
    {
        public static ICommand CreateCommand(string commandSet)
        {
            ICommand Command=null;
            switch(commandSet)
            {
                case "00":
                    Command = new CommTestCommand();
                    break;
                case "01":
                    Command = new IOControlCommand();
                    break;
                case "02":
                    Command = new FunctionalParametersCommand();
                    break;
                case "03":
                    Command = new UnitDataCommand();
                    break;
                case "04":
                    Command = new ControllerConfigCommand();
                    break;
                case "05":
                    Command = new HourMetersCommand();
                    break;
                case "06":
                    Command = new SetPointsCommand();
                    break;
                case "07":
                    Command = new SleepWakeUpParmsCommand();
                    break;
                case "08":
                    Command = new AlarmsCommand();
                    break;
                case "09":
                    Command = new DefrostControlCommand();
                    break;
                case "10":
                    Command = new PreTripControlCommand();
                    break;
                case "11":
                    Command = new RealTimeControlCommand();
                    break;
                case "12":
                    Command = new UserDefinedCommand();
                    break;
                case "13":
                    Command = new IntellisetsCommand();
                    break;
                case "14":
                    Command = new EngineeringCommand();
                    break;
                case "15":
                    Command = new DataRecorderCommand();
                    break;
                case "16":
                    Command = new TripStartCommand();
                    break;
                case "17":
                    Command = new SoftwareDownloadCommand();
                    break;
                case "18":
                    Command = new OperatingStatusCommand();
                    break;
                case "19":
                    Command = new OptionsInstalledCommand();
                    break;
                case "20":
                    Command = new U16AlarmsCommand();
                    break;
            }
            return Command;
        }
        
    }
}
