using System;
using System.Runtime.InteropServices;

namespace Renritia.Common
{
    /// <summary>
    /// The overall structure of a dot set is: ChunkHeader-Chunk-ChunkHeader-Chunk-ChunkHeader-Chunk...
    /// </summary>
    /// 
    #region "Dot Set Basic Structure"
    //Generic header
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ChunkHeader
    {
            /// <summary>
            /// Each chunk in a dot set is preceded by this 4-byte header, so a reader advances
            /// nSize bytes past it to reach the next header.
            /// </summary>
            public UInt16   nHdr;                 //0-1
            public UInt16      nSize;                //2-3	Size of the following chunk
    
    };	// 4 bytes
    #endregion
//----------------------------------------------------	
// Configuration File		16 bytes
//----------------------------------------------------	
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ConfigurationFileHeader
    {
            public byte   nSignature1; //0    74 for dataCorder 44 for touchport, 65 for 1200,154 for 2100
            public byte   nSignature2; //1		64 for dataCorder, 20 to 5f for touchport, 44 for 1200, 183 for 2100
            public byte nFiletype; //2		1 for dotset
            public byte   nModelNumber;		//3		
            
            public UInt16 nVers;				// Format version
            public UInt16   nSSOffset;
            public UInt16   nMTOffset;
            public UInt16   nDotSetOffset;			
            public UInt16   nSS2Offset;		
            /// <summary>
            /// ByValArray with SizeConst makes the marshaller copy exactly this many bytes inline;
            /// the managed array must hold that many elements when the struct is marshalled out.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray,SizeConst=2)]
            public byte[] extra;
    };	// 16 bytes	

    //----------------------------------------------------	
// SmartSets Header File Prefix	8 bytes
//----------------------------------------------------	
	[StructLayout( LayoutKind.Sequential, Pack=1 )]
    public struct SmartSetHeaderPrefix 
    {
            public UInt16	nSSHdr;				// 0-1	Constant
            public UInt16	nSSVers;			// 2-3	Version of format
            public UInt16	nSSSize;			// 4-5	Size of header (Not used)
            public UInt16	nSSNum;				// 6-7	Number of SmartSets
    }; 
    
    // no defines associated with this structure.
    // Part of a smartsets chunk.

    //----------------------------------------------------	
// MAINTENANCE INFO	(treated as a chunk)
//----------------------------------------------------	
   [StructLayout( LayoutKind.Sequential, Pack=1 )]
    public struct MaintenanceHeader
    {
            /// <summary>
            /// Ten bytes in all: three ushorts followed by a count byte and a checksum byte.
            /// </summary>
            public UInt16	nMTHdr;				// Constant
            public UInt16	nMTVers;			// Version of format
            public UInt16	nMTSize;			// Size of header (Not used)
            public byte		nMTNum;				// Number of Maint items
            public byte		nMTCksum;			// Checksum of Maint array
    
    };
    //------------------------------------------------------
// The TDotSet chunk from the file: 
//
//
//  	must be word-aligned (not true for new format)
//		Byte 0, High Byte:  reserved, must be 0
//		Byte 0, Low Byte:  basic DotSet data array count = N1
//		Byte 1, High Byte:  Calculated DotSet data array count = N2
//		Byte 1, Low Byte: Total DotSet data array count N1+N2
//		Byte 2: basic DotSet Compare/Validation Checksum
//		Byte 3: calculated DotSet Compare/Validation Checksum

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DotSetHeader
    {
        /// <summary>
        /// Four header bytes plus version, size, count and checksum come to 10 bytes; nDotSetSize
        /// counts ushorts, so the block is twice that many bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] nDotSetHdr;		// Initial header block. Format not yet defined later version.
        public UInt16 nDotSetVers;		// Version. 
        public UInt16 nDotSetSize;		// Number of ushorts in block
        public byte nDotSetNum;			// Number of table members
        public byte nDotSetCksum;		// Checksum of array
    };

    /// <summary>
    /// Only single bytes and byte arrays are used here, so field order alone fixes the layout: 3
    /// bytes, 8, 8, 2, 2, 1 and 6, for 30 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DL_DATACORDER_HEADER
    {
        public byte addr;	// Bits 0-3 Network address, Bits 4-5 Port A&B
        public byte config; // Network Configuration
        // bit 0 = 1: voice bit 0 = 0 data
        public byte logInterval; // in minutes

        //Offset 5 for Dc2100, 6 for TP
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] localSensorConfig;	// bits 0-3 0:none, 1: temperature, 2: TTag, 3: SP, 4: contact 5: on beta2 field probe
        //												  6: Wiegand ibutton
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] networkSensorConfig;
        public byte localSensorLoggingType; // bits 0-3 local bits 4-7 network sensors 0: Absolute + rel, 1: absolute only
        public byte networkSensorLoggingType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2 )]
        public byte[] localSensorAlarms; // bit 0 = 1 alarms on, 
        public byte qualCommConfig;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6 )]
        public byte[] eventConfigMask;

    };
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DL_DESCRIPTION
    {
        /// <summary>
        /// Without a CharSet setting the marshaller treats these chars as one-byte ANSI characters,
        /// so the 8-char field occupies 8 bytes in the file.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[] dataCorderSerial;
        public Int16 dataCorderVersionNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public char[] controllerSerial;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public char[] controllerVersionNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public char[] TTserialNumber;
        public char changesToControllerSerial;
        public char changesToTTid;
        public Int16 dataCorderSoftwareRevsion;
        public Int16 dataCorderSoftwareRelease;

    };
    /// <summary>
    /// Each char is marshalled as a single ANSI byte, so this record is 6 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DL_TIME
    {
        public char hour;
        public char minute;
        public char dayOfWeek;
        public char month;
        public char day;
        public char year;
    };
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DL_CURRENT_SENSORS
    {
         /// <summary>
         /// Setpoint, two config bytes, two arrays of eight floats and two validity bytes give 4 +
         /// 2 + 64 + 2 = 72 bytes.
         /// </summary>
         public float setpoint;
        public char localConfig;
        public char networkConfig;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public float[] localSensors;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public float[] networkSensors;
        public char localValidity;
        public char networkValidity;
    };

    //----------------------------------- The ZCF files
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ZenithConfigurationFileHeader
    {
        /// <summary>
        /// Each pad byte keeps the next field at an even offset, so removing one shifts every
        /// offset and size field after it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] dotset;  // "dotset or DOTSET"
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
        public byte[] FileName;  //  Including the null terminating character
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] padbytes1;  // Not to be used we will depricate
        public UInt16 DotSetFormatVersionBytes; // all 0xaa's in case said version is not delineated in follow on segments
        public UInt16 FileHeaderSize; // Entire file size
        public byte FileType; // 0xaa in case said version is not delineated in follow on segments
        public byte FileHeaderCheckSum;
        public byte UnitModelType; // like PC, for example
        public byte padByte2;
        /// <summary>
        /// Each section entry is a 4-byte offset, a 2-byte size, a checksum byte and a pad byte, 8
        /// bytes per section.
        /// </summary>
        public Int32 nDotSetOffset1; 
        public UInt16 nDotSetSize; // This includes the header and the chunk data 
        public byte nDotSetCheckSum;
        public byte padbyte3;
        public Int32 nMaintOffset1;
        public UInt16 nMaintSize; // This includes the header and the chunk data 
        public byte nMaintCheckSum;
        public byte padbyte4;
        public Int32 nIntellOffset1;
        public UInt16 nIntellSize; // This includes the header and the chunk data 
        public byte nIntellCheckSum;
        public byte padbyte5; // Need to byte align everything...
        public UInt16 nMiscSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] appName;
        public byte nullTerminatedString;  //  Including the null terminating character
        public byte numberOfBytesInBuildVersion;
        public byte majorVersion;
        public byte minorVersion;
        public byte buildVersion;
        public byte revision1;
        public byte revision2;
        public byte setFileCreatedMode;
        public byte nMiscCheckSum;
    }

}
