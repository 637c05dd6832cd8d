/*
 * Data record holding length, type, two-byte offset, data bytes and checksum.
 */
namespace Renritia.UI.Dialog {
    public class BEXDataRecord {
        public byte Length;
        public byte RecordType;
        public byte[] Offset = new byte[2];
        public byte[] Data;
        public byte CheckSum;
    }
}
