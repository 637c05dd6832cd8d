/*
 * Tests the USB message protocol in both directions: sections of SectionElements are turned into
 * request frames by MessageRequest, SectionMsgMapper and the "03" command from CommandFactory, and
 * hand-built reply frames are parsed back into sections by MessageResponse and MsgSectionMapper.
 * UnitDataSection, SectionOf and ReplyFrame are the shared fixtures. Request tests take the
 * command data from offset 10 up to the two trailing CRC bytes. One test points the common folder
 * at the temp directory and restores it in a finally block, and the xUnit collection keeps this
 * class from running in parallel with other classes in the same collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PriveDor;
using Renritia.Common;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// The USB message protocol (006): requests built from a section, replies parsed into it.
    /// </summary>
    [Collection("Common folder")]
    public class PriveDorTests
    {
        /// <summary>
        /// Both constants are twelve ASCII characters, so each fills a 96-bit element exactly.
        /// </summary>
        private const string ModelNumber = "NDL233N0AFAB";
        private const string SerialNumber = "SN0012345678";

        /// <summary>
        /// A unit data section ("03") of two twelve-character elements with enumeration ids 0 and 10.
        /// </summary>
        private static ISection UnitDataSection(string modelNumber, string serialNumber)
        {
            // The last two digits of each id are the enumeration ids 0 and 10 that the bitmaps
            // below are built from.
            ArrayList elements = new ArrayList();
            elements.Add(new SectionElement { Name = "UnitModelNo", UniqueParameterID = "0300000", Type = "System.String", BitLength = 96, Value = modelNumber });
            elements.Add(new SectionElement { Name = "UnitSerialNo", UniqueParameterID = "0300010", Type = "System.VarChar", BitLength = 96, Value = serialNumber });
            Section section = new Section();
            section.SetSectionElements(elements);
            return section;
        }

        /// <summary>
        /// A reply frame as MessageResponse reads it: prefix, response type, destination, source 1,
        /// packet id FFFF, command set, length, two bytes that carry no exception, the command data
        /// and the CRC of the command data.
        /// </summary>
        private static byte[] ReplyFrame(byte commandSet, byte[] commandData)
        {
            // The reply header mirrors the request header checked in
            // ReadRequestCarriesTheCrcOfItsCommandData, with the type byte 0x01 instead of 0x00
            // and the 0x01 and 0xEF addresses swapped.
            List<byte> frame = new List<byte> { 0x05, 0x05, 0x01, 0xEF, 0x01, 0xFF, 0xFF, commandSet };
            // BitConverter writes in the host's byte order, which is low byte first on
            // little-endian machines, matching the 0x04, 0x00 length in the request header.
            frame.AddRange(BitConverter.GetBytes((ushort)commandData.Length));
            // Index 10 of the frame; ReplyWithWrongCrcLengthOrExceptionIsRefused changes this byte
            // to 0x01 to raise an exception.
            frame.Add(0x02);
            frame.Add(0x00);
            frame.AddRange(commandData);
            // The CRC covers only the command data, not the header, length or exception bytes.
            frame.AddRange(BitConverter.GetBytes(PriveDor.Utilities.CalculateCRC16(commandData, (uint)commandData.Length)));
            return frame.ToArray();
        }

        private static byte[] Ascii(string text)
        {
            return System.Text.Encoding.ASCII.GetBytes(text);
        }

        [Fact]
        public void ReadRequestCarriesTheCrcOfItsCommandData()
        {
            ISection section = UnitDataSection(null, null);
            byte[] frame = new MessageRequest().CreateRequestMsg(section, Members.ZenithCommand.GetConfigurationData);

            ArrayList commandData;
            Assert.Equal(0, CommandFactory.CreateCommand("03").CreateRequest(section, Members.ZenithCommand.GetConfigurationData, out commandData));
            // CreateRequest returns its bytes as boxed objects in an ArrayList, so each one is
            // converted before comparing. Id 10 is bit 10, which is bit 2 of the second bitmap
            // byte, giving 0x04, and id 0 gives 0x01 in the first.
            byte[] data = commandData.Cast<object>().Select(Convert.ToByte).ToArray();
            // Read unit data, 11 valid bits, bitmap of ids 0 and 10 with the highest byte first.
            Assert.Equal(new byte[] { 0x00, 11, 0x04, 0x01 }, data);

            // The ten header bytes: prefix, request type 0x00, destination 0x01, source 0xEF,
            // packet id FFFF, command set 3 and the data length 4, low byte first.
            Assert.Equal(new byte[] { 0x05, 0x05, 0x00, 0x01, 0xEF, 0xFF, 0xFF, 0x03, 0x04, 0x00 }, frame.Take(10).ToArray());
            Assert.Equal(data, frame.Skip(10).Take(data.Length).ToArray());
            // Skip with no Take checks that the CRC bytes are the last bytes of the frame.
            Assert.Equal(BitConverter.GetBytes(PriveDor.Utilities.CalculateCRC16(data, (uint)data.Length)), frame.Skip(10 + data.Length).ToArray());
        }

        [Fact]
        public void Crc16IsTheStandardCheckValue()
        {
            byte[] input = Ascii("123456789");
            // 0xBB3D is the CRC-16/ARC check value for "123456789", and both overloads, array with
            // length and ArrayList, must produce it.
            Assert.Equal(0xBB3D, PriveDor.Utilities.CalculateCRC16(input, (uint)input.Length));
            Assert.Equal(0xBB3D, PriveDor.Utilities.CalculateCRC16(new ArrayList(input)));
        }

        [Fact]
        public void ReplyIsParsedIntoTheSectionValues()
        {
            ISection section = UnitDataSection(null, null);
            // Command 0x00, status 0x00, 11 valid bits, the reported bitmap 0x04 0x01 (ids 10 and
            // 0) and the valid bitmap 0x00 0x01 (id 0 only). Only the model number's bytes follow.
            List<byte> data = new List<byte> { 0x00, 0x00, 11, 0x04, 0x01, 0x00, 0x01 };
            // Both ids reported, only id 0 valid: id 10 is marked as not read.
            data.AddRange(Ascii(ModelNumber));

            // The section is passed by ref, and the parser writes the decoded values into its
            // elements.
            int result = new MessageResponse().ParseResponseMsg(ReplyFrame(0x03, data.ToArray()), ref section);

            Assert.Equal(0, result);
            ISectionElement[] elements = section.GetSectionElements();
            Assert.Equal(ModelNumber, elements[0].Value);
            Assert.Equal("Invalid Element Read", elements[1].Value);
        }

        [Fact]
        public void ReplyWithWrongCrcLengthOrExceptionIsRefused()
        {
            // One valid bit needs only one bitmap byte, so the reported and valid bitmaps are a
            // single 0x01 each and no value bytes follow.
            byte[] data = new byte[] { 0x00, 0x00, 1, 0x01, 0x01 };
            byte[] good = ReplyFrame(0x03, data);

            byte[] badCrc = (byte[])good.Clone();
            // Flipping the last CRC byte must give code 105.
            badCrc[badCrc.Length - 1] ^= 0xFF;
            // Eleven bytes stop in the middle of the two exception bytes, which gives code 100.
            byte[] shortFrame = good.Take(11).ToArray();
            byte[] crcException = (byte[])good.Clone();
            // Setting 0x01 in place of 0x02 makes the parser report code 10.
            crcException[10] = 0x01;

            // The refusals run with the common folder pointed at the temp directory, and the
            // finally block puts the saved location back even when an assertion fails.
            string folder = Renritia.Common.Utilities.glCommonFolderLocationString;
            Renritia.Common.Utilities.glCommonFolderLocationString = Path.GetTempPath();
            try
            {
                ISection section = UnitDataSection(null, null);
                Assert.Equal(105, new MessageResponse().ParseResponseMsg(badCrc, ref section));
                Assert.Equal(100, new MessageResponse().ParseResponseMsg(shortFrame, ref section));
                Assert.Equal(10, new MessageResponse().ParseResponseMsg(crcException, ref section));
                // None of the three refusals may write into the section, so the model number
                // element keeps its null value.
                Assert.Null(section.GetSectionElements()[0].Value);
            }
            finally
            {
                Renritia.Common.Utilities.glCommonFolderLocationString = folder;
            }
        }

        [Fact]
        public void SectionMappedToMessageAndBackKeepsItsValues()
        {
            ISection written = UnitDataSection(ModelNumber, SerialNumber);
            byte[] request = new SectionMsgMapper().ConvertSectiontoMsg(written, Members.ZenithCommand.SetConfigurationData);

            // Write unit data: command, valid bits, bitmap, then the values in id order.
            byte[] commandData = request.Skip(10).Take(request.Length - 12).ToArray();
            // 0x01 is the write command of the unit data set.
            Assert.Equal(0x01, commandData[0]);
            // The bitmap length comes from the valid-bit count. For the 11 bits of ids 0 and 10,
            // the read request above used two bytes.
            byte bitMapBytes = PriveDor.Utilities.GetTotalBitMapBytes(commandData[1]);
            byte[] bitMap = commandData.Skip(2).Take(bitMapBytes).ToArray();
            byte[] values = commandData.Skip(2 + bitMapBytes).ToArray();

            // The controller's read reply carries the same values: command, status, valid bits,
            // the bitmap of reported and of valid ids, then the values.
            List<byte> reply = new List<byte> { 0x00, 0x00, commandData[1] };
            // The write bitmap is used as both the reported and the valid bitmap, so every written
            // id reads back as valid.
            reply.AddRange(bitMap);
            reply.AddRange(bitMap);
            reply.AddRange(values);

            ISection read = UnitDataSection(null, null);
            // The mapper returns 0 on success and fills the element values in id order.
            Assert.Equal(0, new MsgSectionMapper().ConvertMsgToSection(ReplyFrame(0x03, reply.ToArray()), ref read));
            Assert.Equal(new[] { ModelNumber, SerialNumber }, read.GetSectionElements().Select(e => e.Value).ToArray());
        }

        [Fact]
        public void ModelNumberPollIsTheUnitDataRead()
        {
            ISection section = UnitDataSection(ModelNumber, SerialNumber);
            SectionMsgMapper mapper = new SectionMsgMapper();

            // For this section, the MESSAGE poll must produce exactly the same frame as the
            // configuration read, and the access-control override read must produce no frame at
            // all.
            Assert.Equal(mapper.ConvertSectiontoMsg(section, Members.ZenithCommand.GetConfigurationData), mapper.ConvertSectiontoMsg(section, Members.ZenithCommand.MESSAGE));
            Assert.Null(mapper.ConvertSectiontoMsg(section, Members.ZenithCommand.OverrideAccessControlRead));
        }

        private static ISection SectionOf(params SectionElement[] elements)
        {
            Section section = new Section();
            section.SetSectionElements(new ArrayList(elements));
            return section;
        }

        [Fact]
        public void FunctionalValuesReadBackCanBeWrittenAgain()
        {
            // A range temperature of -10 (read back from byte 90) and a restart temperature shown
            // as not applicable, which is sent as 0.
            ISection section = SectionOf(
                new SectionElement { Name = "RangeTemp", UniqueParameterID = "0200001", Type = "Float_Range_Temp", BitLength = 8, Value = "-10" },
                new SectionElement { Name = "PerishRestartTemp", UniqueParameterID = "0200002", Type = "Float_Delta_Temp", BitLength = 8, Value = Renritia.Common.Resources.ControlResource.NotApplicable });

            // The highest id is 2, so there are three valid bits, and the bitmap 0x06 marks ids 1
            // and 2 (2 + 4).
            byte[] frame = new SectionMsgMapper().ConvertSectiontoMsg(section, Members.ZenithCommand.SetConfigurationData);

            // The range temperature -10 is sent as 90, and the not-applicable restart temperature
            // is sent as 0.
            Assert.Equal(new byte[] { 0x01, 3, 0x06, 90, 0 }, frame.Skip(10).Take(frame.Length - 12).ToArray());
        }

        [Fact]
        public void MultiByteAndEmptyReplyValuesAreReadInPlace()
        {
            // Operating status: a 16-bit value comes low byte first, like every other reply value.
            ISection status = SectionOf(
                new SectionElement { Name = "Counter", UniqueParameterID = "1800000", Type = "System.Int32", BitLength = 16 },
                new SectionElement { Name = "Mode", UniqueParameterID = "1800001", Type = "System.Int32", BitLength = 8 });
            // The data holds two valid bits, reported and valid bitmaps of 0x03, and then 0x2C
            // 0x01, which is 0x012C = 300, followed by the mode byte 7. Command set 18 is decimal.
            byte[] statusData = { 0x00, 0x00, 2, 0x03, 0x03, 0x2C, 0x01, 0x07 };
            Assert.Equal(0, new MessageResponse().ParseResponseMsg(ReplyFrame(18, statusData), ref status));
            Assert.Equal(new[] { "300", "7" }, status.GetSectionElements().Select(e => e.Value).ToArray());

            // Unit data: a version of length 0 is the length byte alone; the model number follows it.
            ISection unit = SectionOf(
                new SectionElement { Name = "Version", UniqueParameterID = "0300000", Type = "System.Int", BitLength = 8 },
                new SectionElement { Name = "UnitModelNo", UniqueParameterID = "0300001", Type = "System.String", BitLength = 96 });
            // The version length byte 0x00 comes right after the two 0x03 bitmaps.
            List<byte> unitData = new List<byte> { 0x00, 0x00, 2, 0x03, 0x03, 0x00 };
            unitData.AddRange(Ascii(ModelNumber));
            Assert.Equal(0, new MessageResponse().ParseResponseMsg(ReplyFrame(0x03, unitData.ToArray()), ref unit));
            Assert.Equal(ModelNumber, unit.GetSectionElements()[1].Value);
        }

        [Fact]
        public void UnitDataFieldThatFailsToDecodeIsSteppedOver()
        {
            // A version of one group whose only byte 32 is its last: no version parts follow it.
            ISection unit = SectionOf(
                new SectionElement { Name = "Version", UniqueParameterID = "0300000", Type = "System.Int", BitLength = 8 },
                new SectionElement { Name = "UnitModelNo", UniqueParameterID = "0300001", Type = "System.String", BitLength = 96 });
            // The parser must still return 0 and go on to read the model number after the version
            // bytes.
            List<byte> unitData = new List<byte> { 0x00, 0x00, 2, 0x03, 0x03, 0x01, 0x00, 0x00, 0x00, 32 };
            unitData.AddRange(Ascii(ModelNumber));
            Assert.Equal(0, new MessageResponse().ParseResponseMsg(ReplyFrame(0x03, unitData.ToArray()), ref unit));
            Assert.Equal(ModelNumber, unit.GetSectionElements()[1].Value);
        }

        [Theory]
        [InlineData("04", "5")]
        [InlineData("02", "7")]
        public void ConfigAndFunctionalWritesLeaveOutAnElementWithoutValue(string group, string value)
        {
            // The unset element is id 1 and the set element is id 2, so a bitmap of 0x04 shows
            // that only id 2 was written and that no byte was sent for id 1.
            ISection section = SectionOf(
                new SectionElement { Name = "Unset", UniqueParameterID = group + "00001", Type = "System.Int32", BitLength = 8 },
                new SectionElement { Name = "Set", UniqueParameterID = group + "00002", Type = "System.Int32", BitLength = 8, Value = value });

            byte[] frame = new SectionMsgMapper().ConvertSectiontoMsg(section, Members.ZenithCommand.SetConfigurationData);

            Assert.Equal(new byte[] { 0x01, 3, 0x04, byte.Parse(value) }, frame.Skip(10).Take(frame.Length - 12).ToArray());
        }

        /// <summary>
        /// The data link reads every command set with GetConfigurationData and writes it with
        /// SetConfigurationData; each set answers with its own read and write command ids.
        /// </summary>
        [Theory]
        [InlineData("01", 0x02, 0x03)]
        [InlineData("02", 0x00, 0x01)]
        [InlineData("03", 0x00, 0x01)]
        [InlineData("04", 0x00, 0x01)]
        [InlineData("05", 0x00, 0x01)]
        [InlineData("07", 0x00, 0x01)]
        [InlineData("08", 0x00, 0x02)]
        [InlineData("13", 0x02, 0x01)]
        public void ConfigurationReadAndWriteReachEveryCommandSet(string commandSet, byte readId, byte writeId)
        {
            ArrayList elements = new ArrayList();
            // Unit data ("03") gets a string element, and every other set gets an Int32 element
            // with the same value.
            elements.Add(new SectionElement { Name = "Parameter", UniqueParameterID = commandSet + "00001", Type = commandSet == "03" ? "System.String" : "System.Int32", BitLength = 8, Value = "1" });
            Section section = new Section();
            section.SetSectionElements(elements);
            SectionMsgMapper mapper = new SectionMsgMapper();

            byte[] read = mapper.ConvertSectiontoMsg(section, Members.ZenithCommand.GetConfigurationData);
            byte[] write = mapper.ConvertSectiontoMsg(section, Members.ZenithCommand.SetConfigurationData);

            // Index 7 is the command set byte of the header and index 10 is the first command data
            // byte, the command id. byte.Parse reads the set decimally, so "13" is expected as 13.
            Assert.Equal(new byte[] { byte.Parse(commandSet), readId }, new[] { read[7], read[10] });
            Assert.Equal(new byte[] { byte.Parse(commandSet), writeId }, new[] { write[7], write[10] });
        }
    }
}
