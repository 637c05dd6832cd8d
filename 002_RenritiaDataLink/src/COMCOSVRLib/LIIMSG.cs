/*
 * Describes a byte-packed message record for COM interop: eight one-byte header fields followed by
 * a fixed payload.
 */
using COMCOSVRLib;

namespace COMCOSVRLib
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Ansi)]
    [TypeIdentifier("614af262-9c98-11d1-a839-00c04fd8f21a", "COMCOSVRLib.LIIMSG")]
    public struct LIIMSG
    {
        public byte m_destAddr;
        public byte m_destBus;
        public byte m_srcAddr;
        public byte m_srcBus;
        public byte m_dataLen;
        public byte m_POCId;
        public byte m_ext;
        public byte m_cmd;
        /// <summary>
        /// Marshalled inline as exactly 0x100 (256) bytes; with Pack=1 the payload starts at offset
        /// 8, giving a 264-byte record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x100, ArraySubType=(UnmanagedType)80)]
        public byte[] m_msgData;
    }
}
