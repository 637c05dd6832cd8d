/*
 * Converts between a controller's binary settings data and the values of Intelliset section
 * elements, in both directions. The byte-buffer constructor supports the Read methods, which slice
 * and check headers from a settings file. The dictionary constructor supports the Load methods,
 * which encode section values into the shared buffers ConfigData, FuncData, SetPtsData and
 * LogInterval, and into a datacorder header passed by ref. The Write methods hand those buffers
 * out. The Update methods decode buffers back into element Value strings. Bit fields are placed by
 * each element's ByteOffset, BitOffset and BitLength, and set points are stored as two-byte BCD
 * counts of tenths.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using Renritia.Common;

namespace Renritia.DataLink
{
    public class SummmitSettingsFile
    {
        #region FILEDS

        /// <summary>
        /// Keyed by scheme name, and only the entry under intellisetName is read; its Hashtable
        /// maps Enumerations.SectionName values to Section objects. Only the three-argument
        /// constructor sets it, so each Load method that reads a section needs that constructor.
        /// </summary>
        private Dictionary<string, System.Collections.Hashtable> IntellisetDictionary;
        private string fileName = string.Empty;

        /// <summary>
        /// Global Chunk Header size
        /// </summary>
        const int chunkHeaderSize = 4;

        /// <summary>
        /// Global Message size
        /// </summary>
        private const int messageSize = 30;

        /// <summary>
        /// Global DataRecord Config size
        /// </summary>
        private const int drConfigSize = 32;
        
        // Global variable for storing the content of the settings file
        private byte[] fileBuffer;

        private string controllerName;

        /// <summary>
        /// Parsed as a byte by LoadConfigFileHeader; only the three-argument constructor sets it.
        /// </summary>
        private string controllerId;

        /// <summary>
        /// Codes written into localSensorConfig by EncodeLocalSensorConfig; GetSensorConfig reads
        /// codes 1 and 3 back as element values 3 or 4, and codes 2 and 4 as 1 or 2.
        /// </summary>
        private const int NOT_CONFIGURED = 0;
        private const int AVERAGE_NORMAL = 1;
        private const int SNAPSHOT_NORMAL = 2;
        private const int AVERAGE_LOWRES = 3;
        private const int SNAPSHOT_LOWRES = 4;

        /// <summary>
        /// Lengths of the two lookup tables below, used as the search bounds in GetLS_Idx and
        /// GetNW_Idx.
        /// </summary>
        private const int NUM_LOCAL_SENSORS = 8;
        private const int NUM_NETWORK_SENSORS = 15;


        //STANDARD INTELLISET SCHEMES IN DESKTROL
        private const string intellisetName = "STANDARD INTELLISET";

        public IntellisetSegment intellisetSegment;
        public IntellisetSegment intellisetOldSegment;
        public MaintenanceSegment maintenanceSegment;
        public DotSetSegment dotSetSegment;
        public ConfigurationFileHeader fileHeader;
        /// <summary>
        /// Read by GetSensorConfig; nothing in this class assigns it, so a caller must set it, for
        /// instance from ReadDatacorderFileHeader, before UpdateDLsensors runs.
        /// </summary>
        public DL_DATACORDER_HEADER dataCorderHeader;
        /// <summary>
        /// Bit-field source for UpdateEventValues; it too is assigned only from outside this class.
        /// </summary>
        public byte[] dataCorderHdrBuffer;
        /// <summary>
        /// One byte written by LoadLogIntervalData and read by WriteLogIntervalData and
        /// UpdateLoggingInterval.
        /// </summary>
        public byte LogInterval;
        /// <summary>
        /// Position is the local sensor slot and the entry is the sensor ID, so ID 165 is slot 0
        /// and ID 162 is slot 5; the slot also picks the bit in localSensorLoggingType, so slot 5
        /// uses 0x20.
        /// </summary>
        int[] LS_IdxToIDArray = new int[] { 165, 166, 167, 168, 169, 162, 163, 164 };
        /// <summary>
        /// Position is a network sensor code minus one, as stored in networkSensorConfig: code 1
        /// maps to ID 151, and code 12 maps to entry 11, which is 153 again. The last four entries
        /// repeat 153, 154, 158 and 159 so that codes 12 to 15 resolve to the same IDs as codes 3,
        /// 4, 8 and 9.
        /// </summary>
        int[] NW_IdxToIDArray = new int[] { 151, 152, 153, 154, 155, 156, 157, 158, 159, 160, 161, 153, 154, 158, 159 };
        /// <summary>
        /// Entry n has the low n bits set, so a field with BitLength 3 is masked with 0x07;
        /// BitLength must stay between 0 and 8 or the lookup throws.
        /// </summary>
        int[] BitMask = new int[] { 0, 0x01, 0x03, 0x07, 0x0f, 0x1f, 0x3f, 0x7f, 0xff };
        /// <summary>
        /// Encoded buffers shared by the Load, Write and Update methods. LoadConfigurationData
        /// replaces ConfigData with a new array, while FuncData and SetPtsData keep the same arrays
        /// across calls; SetPtsData has room for four two-byte set points.
        /// </summary>
        public byte[] ConfigData = new byte[4];
        public byte[] FuncData = new byte[4];
        public byte[] SetPtsData = new byte[8];


        #endregion

        #region PROPERTIES
        public string ControllerName
        {
            get { return controllerName; }
        }
        #endregion

        #region METHODS

        #region CONSTRUCTORS

        /// <summary>
        /// Constructor
        /// accepting a byte buffer
        /// that is the result of reading a datalink settings file
        /// and the controller name
        /// </summary>
        /// <param name="fileBuffer">File buffer</param>
        /// <param name="controllerName">Controller name</param>
        public SummmitSettingsFile(byte[] fileBuffer, string controllerName)
        {
            AuditHandler.Trace("Enter: SettingsFile.SettingsFile");
            // This constructor leaves IntellisetDictionary and controllerId unset, so it supports
            // the Read methods and the Update methods that decode buffers; LoadConfigFileHeader
            // and the section-based Load methods need the other constructor.
            this.controllerName = controllerName;
            SettingsUtility.SetControllerName(this.controllerName);
            intellisetSegment = new IntellisetSegment();
            maintenanceSegment = new MaintenanceSegment();
            dotSetSegment = new DotSetSegment();

            // The buffer is kept by reference, not copied, and the Read methods slice it later.
            this.fileBuffer = fileBuffer;
            AuditHandler.Trace("Exit: SettingsFile.SettingsFile");
        }


        /// <summary>
        /// Used for encoding. It stores the Intelliset dictionary and the controller ID but no file
        /// buffer, so on an object built this way ReadConfigFileHeader and ReadDatacorderFileHeader
        /// dereference a null fileBuffer.
        /// </summary>
        public SummmitSettingsFile(Dictionary<string, System.Collections.Hashtable> intelliset, string controllerName, string controllerId)
        {
            AuditHandler.Trace("Enter: SettingsFile.SettingsFile");
            this.controllerName = controllerName;
            this.controllerId = controllerId;
            SettingsUtility.SetControllerName(this.controllerName);
            intellisetSegment = new IntellisetSegment();
            maintenanceSegment = new MaintenanceSegment();
            dotSetSegment = new DotSetSegment();
            // Only this constructor creates intellisetOldSegment; after the other constructor it
            // stays null.
            intellisetOldSegment = new IntellisetSegment();
            IntellisetDictionary = intelliset;
            AuditHandler.Trace("Exit: SettingsFile.SettingsFile");
            
        }

        #endregion

        #region Settings File Loading

        /// <summary>
        /// This method reads the header from the start of the settings file and gets the ConfigurationFileHeader structured variable
        /// </summary>
        /// <returns>The configuration file header</returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public ConfigurationFileHeader ReadConfigFileHeader()
        {
            AuditHandler.Trace("Enter: SettingsFile.ReadConfigFileHeader");
            
            ConfigurationFileHeader fileHeader = new ConfigurationFileHeader();

            // Members.GetSize gives the byte length of the header struct, which sets both the
            // minimum file length and the number of bytes copied.
            int headerSize = Members.GetSize(fileHeader);

            byte[] headerBytes = new byte[headerSize];

            // A buffer shorter than the header is rejected before BlockCopy, which would otherwise
            // throw an ArgumentException.
            if (fileBuffer.Length < headerSize)
            {
                throw new InvalidSettingsFile("Invalid IntelliSet File");
            }

            // The header is always taken from the first headerSize bytes of the file.
            System.Buffer.BlockCopy(fileBuffer, 0, headerBytes, 0, headerSize);
            // Members.Pack receives the raw bytes and the header type, and its result is cast back
            // to ConfigurationFileHeader.
            fileHeader = (ConfigurationFileHeader)Members.Pack(headerBytes, fileHeader.GetType());
            
            // First check if the settings file is valid
            if (!IsValidConfigFileHeader(fileHeader))
            {
                throw new InvalidSettingsFile("Invalid Settings File");
            }
            
            AuditHandler.Trace("Exit: SettingsFile.ReadConfigFileHeader");
            // The header is returned but not stored in the public fileHeader field, which this
            // local hides.
            return fileHeader;

        }


        /// <summary>
        /// This method reads the datacorder header at the given offset of the settings file
        /// </summary>
        /// <returns>The datacorder header</returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public DL_DATACORDER_HEADER ReadDatacorderFileHeader(int offset)
        {
            AuditHandler.Trace("Enter: SettingsFile.ReadConfigFileHeader");

            DL_DATACORDER_HEADER dataCorderHeader = new DL_DATACORDER_HEADER();

            // Unlike ReadConfigFileHeader, the start position comes from the caller and no
            // signature check is made.
            int headerSize = Members.GetSize(dataCorderHeader);

            byte[] headerBytes = new byte[headerSize];

            // Comparing against the remaining length, rather than offset plus size, keeps the test
            // from overflowing. For a 100-byte buffer and a 20-byte header, offsets 0 to 80 pass
            // and 81 throws.
            if (offset < 0 || fileBuffer.Length - offset < headerSize)
            {
                throw new InvalidSettingsFile("Invalid IntelliSet File");
            }

            System.Buffer.BlockCopy(fileBuffer, offset, headerBytes, 0, headerSize);
            dataCorderHeader = (DL_DATACORDER_HEADER)Members.Pack(headerBytes, dataCorderHeader.GetType());

            AuditHandler.Trace("Exit: SettingsFile.ReadConfigFileHeader");
            // As with the file header, the result is not stored in the dataCorderHeader field.
            return dataCorderHeader;

        }			

        /// <summary>
        /// This method check to see if the file is a BCS needs to be extended to PB stuff as well
        /// </summary>
        /// <param name="configFileHeader"></param>
        private bool IsValidConfigFileHeader(ConfigurationFileHeader configFileHeader)
        {
            AuditHandler.Trace("Enter: SettingsFile.IsValidConfigFileHeader");
            //Signature 1 should be 0XAB, Signature 2 should be 0XCD, Version should be 1, 
            //Type 1-BCS 2-PBS and Product Type 1-Density Platinum 
            if (configFileHeader.nSignature1 == Convert.ToByte(0xAB) &&
                configFileHeader.nSignature2 == Convert.ToByte(0xCD) &&
                configFileHeader.nVers == 1 &&
                configFileHeader.nFiletype == 1)
            {
                // All four fields must match, and the model number and offsets are not checked, so
                // any file type other than 1 is rejected.
                AuditHandler.Trace("Exit: SettingsFile.ReadConfigFileHeader");
                return true;
            }

            AuditHandler.Trace("Exit: SettingsFile.ReadConfigFileHeader");
            return false;
        }

        /// <summary>
        /// This method fills in the configuration file header
        /// for the settings file 
        /// </summary>
        /// <param name="fileHeader"></param>
        /// <returns>Header size</returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public int LoadConfigFileHeader(ref ConfigurationFileHeader fileHeader)
        {
            AuditHandler.Trace("Enter: SettingsFile.LoadConfigFileHeader");

            // The passed-in header is replaced with one packed from a zero-filled array, so its
            // incoming contents are discarded before the assignments below.
            int headerSize = Members.GetSize(fileHeader);

            byte[] headerBytes = new byte[headerSize];
            fileHeader = (ConfigurationFileHeader)Members.Pack(headerBytes, fileHeader.GetType());

            fileHeader.nFiletype = 1;
            // byte.Parse throws when controllerId is null, not numeric or outside 0 to 255; it is
            // null unless the three-argument constructor was used.
            fileHeader.nModelNumber = byte.Parse(this.controllerId);
            fileHeader.nSignature1 = 0xAB;
            fileHeader.nSignature2 = 0xCD;
            fileHeader.nVers = 1;
            fileHeader.extra = Utilities.IntoByte(0, 2);
            // All four section offsets are left at 0 here; nothing in this method works out where
            // the sections will sit.
            fileHeader.nSSOffset = 0;
            fileHeader.nSS2Offset = 0;
            fileHeader.nMTOffset = 0;
            fileHeader.nDotSetOffset = 0;

            AuditHandler.Trace("Exit: SettingsFile.LoadConfigFileHeader");
            // Returns the header size, not an offset.
            return headerSize;
        }

        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public int LoadDataRecHeader(ref DL_DATACORDER_HEADER dataRecHdr)
        {
            // Looks up the Sensors section of the standard Intelliset scheme. A missing scheme key
            // throws KeyNotFoundException, and a missing section leaves secConfig null, so the
            // encoders throw when they read its elements.
            Section secConfig = this.IntellisetDictionary[SummmitSettingsFile.intellisetName][Enumerations.SectionName.Sensors] as Section;
            // Local slots are encoded first; then the network slots are cleared and refilled. Both
            // steps write through the same ref header, including its logging-type bitmasks.
            EncodeLocalSensorConfig(ref dataRecHdr, secConfig);
            EncodeNetworkSensorConfig(ref dataRecHdr, secConfig);
            // Returns the struct size so the caller knows how many bytes the encoded header takes.
            return Members.GetSize(dataRecHdr);
        }

        public int LoadSetPtsData()
        {
            return 0;
        }

        /// <summary>
        /// Encodes each set point as two BCD bytes of tenths, packed back to back into setPtBuffer
        /// from offset 0; for example "72.5" becomes 725 and is written as 0xA7 0x25. An element
        /// with a null value is skipped without advancing the offset, so the next value takes its
        /// two bytes. The buffer needs two bytes per non-null element, and the method always
        /// returns 0.
        /// </summary>
        public int LoadSetPtsData(ISection secSetPoints, ref byte[] setPtBuffer)
        {
            ISectionElement[] setPtElements = secSetPoints.GetSectionElements();

            int offset = 0;
            foreach (ISectionElement setPtElement in setPtElements)
            {
                //read the sensor value and convert to BCD update the resp index in rx buffer.
                byte[] sensorConfigValue = new byte[2];

                if (setPtElement.Value != null)
                {
                    // Multiplying by 10 and casting to short truncates toward zero, so "72.55"
                    // becomes 725 and only one decimal place survives; float.Parse follows the
                    // current culture and throws on text it cannot read.
                    float sensorFloatValue = (float.Parse(setPtElement.Value) * 10);
                    ConvertBCDtoChar((short)sensorFloatValue, sensorConfigValue);

                    // Save the Set Point Configuration to write back to the Summit
                    Buffer.BlockCopy(sensorConfigValue, 0, setPtBuffer, offset, 2);
                    offset += 2;
                }
            }

            return 0;
        }

        /// <summary>
        /// Splits the Configuration section by position. Elements 1 to 3 become set points encoded
        /// into SetPtsData, elements 5 onward are bit fields encoded into ConfigData, and elements
        /// 0 and 4 are skipped. The section must have at least four elements or the first loop
        /// throws IndexOutOfRangeException.
        /// </summary>
        public int LoadConfigurationData()
        {
            // A fresh zeroed buffer is needed because LoadBitDataType only ORs bits in and never
            // clears any.
            ConfigData = new byte[4];

            ISectionElement[] configurationElements = (this.IntellisetDictionary[SummmitSettingsFile.intellisetName][Enumerations.SectionName.Configuration] as Section).GetSectionElements();


            // Create an array list of the section elements being loaded
            System.Collections.ArrayList bitValueSectionElements = new System.Collections.ArrayList();
            System.Collections.ArrayList setPointsSectionElements = new System.Collections.ArrayList();
            for (int i = 1; i < 4; i++)
            {
                bitValueSectionElements.Add(configurationElements[i]);
            }
            for (int i = 5; i < configurationElements.Length; i++)
            {
                setPointsSectionElements.Add(configurationElements[i]);
            }

            // secBitConfiguration is built from the list filled from elements 5 onward and
            // secSetPts from elements 1 to 3, which matches how each is used below.
            Section secBitConfiguration = new Section();
            secBitConfiguration.SetSectionElements(setPointsSectionElements);
            Section secSetPts = new Section();
            secSetPts.SetSectionElements(bitValueSectionElements);

            LoadBitDataType(secBitConfiguration, ref ConfigData);

            // SetPtsData is written in place through ref; three non-null set points use the first
            // six of its eight bytes.
            LoadSetPtsData(secSetPts, ref SetPtsData);


            return 0;
        }

        /// <summary>
        /// Encodes the Events section into the caller's buffer. The buffer must be long enough for
        /// every ByteOffset used, plus 2 for MAINBOARD elements, and it is ORed into rather than
        /// cleared.
        /// </summary>
        public int LoadEventsData(ref byte[] ipBuffer)
        {
            Section secEvents = this.IntellisetDictionary[SummmitSettingsFile.intellisetName][Enumerations.SectionName.Events] as Section;

            LoadBitDataType(secEvents, ref ipBuffer);

            return 0;
        }

        /// <summary>
        /// Only the first element of the Intervals section is read, because the loop body always
        /// breaks after one pass.
        /// </summary>
        public int LoadLogIntervalData()
        {
            ISectionElement[] logIntervalElements = (this.IntellisetDictionary[SummmitSettingsFile.intellisetName][Enumerations.SectionName.Intervals] as Section).GetSectionElements();
            int i = 0;
            while (i < logIntervalElements.Length)
            {
                // If the text does not parse as a number from 0 to 255, TryParse sets LogInterval
                // to 0; with no elements, LogInterval keeps its previous value.
                byte.TryParse(logIntervalElements[i].Value, out this.LogInterval);
                break;
            }
            // Returns 1 whatever happened, unlike the other Load methods, which return 0.
            return 1;
        }


        /// <summary>
        /// FuncData is not reset here, so bits set by an earlier call stay set.
        /// </summary>
        public int LoadFunctionalData()
        {
            Section secFunctional = this.IntellisetDictionary[SummmitSettingsFile.intellisetName][Enumerations.SectionName.Functional] as Section;
            LoadBitDataType(secFunctional, ref FuncData);
            return 0;
        }

        /// <summary>
        /// Writes the value of each non-heading element into ipBuffer as a bit field. The parsed
        /// value is shifted left by BitOffset and ORed into the byte at ByteOffset, or two bytes
        /// further on for MAINBOARD elements. For example, value 2 with BitOffset 3 and ByteOffset
        /// 1 on a MAINBOARD element sets 0x10 in ipBuffer[3]. Bits already set stay set, so callers
        /// start from a zeroed buffer when they need an exact image. UpdateBitDataTypeValues
        /// reverses this mapping.
        /// </summary>
        public void LoadBitDataType(ISection section, ref byte[] ipBuffer)
        {
            byte value = 0x00;
            byte tempValue;
            byte tempByteMask;
            int offset;

            foreach (ISectionElement element in section.GetSectionElements())
            {
                if (element.Type != "Heading")
                {
                    offset = 0;
                    // MAINBOARD elements sit two bytes further into the buffer;
                    // UpdateBitDataTypeValues applies the same shift when decoding.
                    if (element.Block == (uint)Enumerations.FunctionalBlockID.MAINBOARD)
                        offset = 0x02;

                    // For the Standard 32 offline model, an OffTime of 4 also sets bit 0x04 of
                    // byte 2, which UpdateBitDataTypeValues checks to restore the value 4.
                    if (element.Name == "OffTime" && element.Value == "4"
                        && ((string)Members.CurrOfflineModelNo == "Standard 32"))
                    {
                        ipBuffer[0x02] |= 0x4;
                    }
                    if (element.Value != null)
                    {
                        // byte.Parse throws on text that is not a number from 0 to 255.
                        value = byte.Parse(element.Value);
                    }

                    // The shift result is cast to byte, so bits pushed past bit 7 are dropped.
                    value = (byte)(value << element.BitOffset);

                    //Get the converted value from the byte buffer
                    tempValue = ipBuffer[element.ByteOffset + offset];

                    // Create a temporary byte mask
                    tempByteMask = (byte)(BitMask[element.BitLength] << element.BitOffset);

                    // Complement it to be used as a NOT mask
                    tempByteMask = (byte)~tempByteMask;

                    //Update the temp Value
                    tempValue = (byte)(tempValue | value);
                    // OR only adds bits: a field that already reads 3 (binary 11) and is loaded as
                    // 1 (binary 01) still reads back as 3. An index past the end of ipBuffer
                    // throws IndexOutOfRangeException.
                    ipBuffer[element.ByteOffset + offset] = tempValue;
                }
            }

        }

        #endregion

        #region Settings File Write Offline BCS Changes

        public byte[] WriteConfigurationData()
        {
            // Returns the ConfigData array itself, so changes made by the caller show up in later
            // Update calls.
            return ConfigData;
        }

        public byte[] WriteFunctionalData()
        {
            return FuncData;
        }

        public byte[] WriteSetPtsData()
        {
            return SetPtsData;
        }

        public byte[] WriteLogIntervalData()
        {
            // Wraps the single LogInterval byte in a new one-byte array.
            return new byte[] {this.LogInterval};
        }
        #endregion


        #region UpdateValues to Intelliset Schema From SettingsFile

        public void UpdateEventValues(ISection secEvents)
        {
            // Decodes event bit fields from dataCorderHdrBuffer, which must be assigned from
            // outside this class before the call.
            UpdateBitDataTypeValues(secEvents, this.dataCorderHdrBuffer);
        }

        public void UpdateFunctionalValues(ISection secFunctional)
        {
            UpdateBitDataTypeValues(secFunctional, this.FuncData);
        }

        /// <summary>
        /// Reverses LoadConfigurationData. Elements 5 onward are decoded from ConfigData and
        /// elements 1 to 3 from SetPtsData, while elements 0 and 4 are left untouched. The section
        /// needs at least four elements.
        /// </summary>
        public void UpdateConfigurationValues(ISection secConfig)
        {
            ISectionElement[] configurationElements = secConfig.GetSectionElements();

            // Create an array list of the section elements being loaded
            System.Collections.ArrayList bitValueSectionElements = new System.Collections.ArrayList();
            System.Collections.ArrayList setPointsSectionElements = new System.Collections.ArrayList();
            for (int i = 1; i < 4; i++)
            {
                bitValueSectionElements.Add(configurationElements[i]);
            }
            for (int i = 5; i < configurationElements.Length; i++)
            {
                setPointsSectionElements.Add(configurationElements[i]);
            }

            Section secBitConfiguration = new Section();
            secBitConfiguration.SetSectionElements(setPointsSectionElements);
            Section secSetPts = new Section();
            secSetPts.SetSectionElements(bitValueSectionElements);

            UpdateBitDataTypeValues(secBitConfiguration, ConfigData);

            UpdateSetPoints(secSetPts);
        }

        /// <summary>
        /// Sets the Value of each element to the bit field read back from inputBuffer. The byte at
        /// ByteOffset, plus 2 for MAINBOARD, is shifted right by BitOffset and masked to BitLength
        /// bits. For example, byte 0x18 with BitOffset 3 and BitLength 2 gives (0x18 &gt;&gt; 3)
        /// &amp; 0x03 = 3, stored as "3". Unlike LoadBitDataType, this method gives heading
        /// elements a value as well.
        /// </summary>
        public void UpdateBitDataTypeValues(ISection secConfig, byte[] inputBuffer)
        {
            int byteOffset = 0;
            foreach (ISectionElement sensorElement in secConfig.GetSectionElements())
            {
                byte[] configValue = new byte[1];

                int noOfBytes = sensorElement.BitLength / 8;
                // A BitLength below 8 still needs one byte, hence the minimum of 1.
                if (noOfBytes == 0)
                {
                    noOfBytes = 1;
                }

                byteOffset = sensorElement.ByteOffset;
                if (sensorElement.Block == (uint)Enumerations.FunctionalBlockID.MAINBOARD)
                    byteOffset += 2;

                Buffer.BlockCopy(inputBuffer, byteOffset, configValue, 0, noOfBytes);
                byte bits = (byte)(configValue[0] >> sensorElement.BitOffset);
                bits = (byte)(bits & BitMask[sensorElement.BitLength]);
                // For the Standard 32 offline model, bit 0x04 of byte 2 overrides the decoded
                // OffTime with 4, mirroring the flag LoadBitDataType sets; when the bit is clear,
                // the decoded field stands.
                if (sensorElement.Name == "OffTime" && ((string)Members.CurrOfflineModelNo == "Standard 32"))
                {
                    byte bitValue = (byte)(inputBuffer[0x02] & 0x4);
                    if (bitValue == 0x4)
                        bits = bitValue;

                }
                sensorElement.Value = bits.ToString();
            }

        }

        /// <summary>
        /// Each element takes the next two bytes of SetPtsData, whether or not it had a value when
        /// loaded; with the 8-byte buffer, a fifth element makes BlockCopy throw.
        /// </summary>
        public void UpdateSetPoints(ISection secSetPoints)
        {

            ISectionElement[] setPtElements = secSetPoints.GetSectionElements();
            int offset = 0;
            foreach (ISectionElement setPtRow in setPtElements)
            {
                byte[] setPtValue = new byte[2];
                Buffer.BlockCopy(this.SetPtsData, offset, setPtValue, 0, 2);
                offset += 2;
                // ConvertBCD returns tenths, so 0xA7 0x25 decodes to 725 and is shown as 72.5.
                setPtRow.Value = ((ConvertBCD(setPtValue) * 0.1)).ToString();
            }
        }

        /// <summary>
        /// Only the first element receives LogInterval; any others are left as they were.
        /// </summary>
        public void UpdateLoggingInterval(Section seclogInterval)
        {
            ISectionElement[] elements = seclogInterval.GetSectionElements();

            int i = 0;
            while (i < elements.Length)
            {
                elements[i].Value = LogInterval.ToString();
                break;
            }

        }  
        /// <summary>
        /// The Abbrevation of each element holds its numeric sensor ID, and int.Parse throws if it
        /// is null or not a number. The value set is one of "0" to "4" from GetSensorConfig.
        /// </summary>
        public void UpdateDLsensors(ISection section)
	    {
            foreach (ISectionElement sensorRow in section.GetSectionElements())
            {
                int dlsensorid = int.Parse(sensorRow.Abbrevation);
                sensorRow.Value = GetSensorConfig(dlsensorid);
            }

	    }

        /// <summary>
        /// Turns the datacorder header's entry for one sensor ID back into an element value. "0"
        /// means not configured. Codes 2 and 4, and the fixed codes 5, 6 and 9, give "1" or "2".
        /// Codes 1 and 3 give "3" or "4". The higher value of each pair means the sensor's
        /// logging-type bit is set. IDs above 161 are local slots found through LS_IdxToIDArray;
        /// lower IDs are searched for among the eight network slots. It reads the dataCorderHeader
        /// field, which must be filled first.
        /// </summary>
        public string GetSensorConfig(int SensorID)
        {
            string SensorValue = string.Empty;
            int idx;
            int log;

            byte loggingByte;
            int LS_nwsensorID = 0;
            int NW_nwsensorID = 0;
            int nwConfig = 0;
            int idx_Filled;
            bool Filled;
            int Type;

            // Local IDs are 162 to 169; any ID above 161 that is not in LS_IdxToIDArray falls back
            // to slot 0 through GetLS_Idx.
            if (SensorID > 161)
            {
                Type = 1;               // Local Sensor
                idx = GetLS_Idx(SensorID);
            }
            else
            {
                Type = 2;
                idx = GetNW_Idx(SensorID);
            }

            if (Type == 1)
            {
                // Slot n owns bit n of localSensorLoggingType, as set by EncodeLocalSensorConfig,
                // so slot 2 tests 0x04.
                loggingByte = (byte)(1 << idx);
                if ((dataCorderHeader.localSensorLoggingType & loggingByte) != 0)
                {
                    log = 1;
                }
                else
                {
                    log = 0;
                }
                // EncodeLocalSensorConfig writes codes 1 and 3 for value 3 or 4, and codes 2 and 4
                // for value 1 or 2, so the logging bit recovers which value of each pair was
                // chosen.
                switch (dataCorderHeader.localSensorConfig[idx])
                {
                    case 0x00:
                        SensorValue = 0.ToString();
                        break;
                    case 0x01:
                    case 0x03:
                        if (log == 1)
                            SensorValue = 4.ToString();
                        else
                            SensorValue = 3.ToString();
                        break;
                    case 0x02:
                    case 0x04:
                        if (log == 1)
                            SensorValue = 2.ToString();
                        else
                            SensorValue = 1.ToString();

                        break;
                    // Codes 9, 6 and 5 are the fixed codes written for IDs 162, 163 and 164; they
                    // decode as "1" whatever the logging bit.
                    case 0x09:
                        SensorValue = 1.ToString();
                        break;
                    case 0x06:
                        SensorValue = 1.ToString();
                        break;
                    case 0x05:
                        SensorValue = 1.ToString();
                        break;
                    default:
                        SensorValue = 0.ToString();
                        break;
                }

            }
            else
            {
                Filled = false;
                // Network slots hold codes rather than IDs, so each of the eight slots is mapped
                // back through GetNW_ID. An empty slot holds 0, which GetNW_ID(-1) turns into ID
                // 0, so it never matches. The loop does not stop at a match, so the last matching
                // slot wins.
                for (idx_Filled = 0; idx_Filled < 8; idx_Filled++)
                {
                    nwConfig = dataCorderHeader.networkSensorConfig[idx_Filled];
                    if (GetNW_ID(nwConfig - 1) == SensorID)
                    {
                        Filled = true;
                        NW_nwsensorID = idx_Filled;
                        // Keeps the code stored in the matching slot, for example 13, which is
                        // written for ID 154 when its value was 3 or 4.
                        LS_nwsensorID = dataCorderHeader.networkSensorConfig[NW_nwsensorID];
                    }
                }

                if (!Filled)
                {
                    SensorValue = 0.ToString();
                }
                else
                {
                    // The logging bit belongs to the slot position, not to the sensor ID: a match
                    // in slot 2 tests 0x04.
                    loggingByte = (byte)(1 << NW_nwsensorID);

                    if ((dataCorderHeader.networkSensorLoggingType & loggingByte) != 0)
                    {
                        log = 1;
                    }
                    else
                    {
                        log = 0;
                    }

                    // Codes 12 to 15 are written only for values 3 or 4 of IDs 153, 154, 158 and
                    // 159; every other code decodes to "1" or "2". Example: slot 2 holding 13
                    // matches ID 154 through NW_IdxToIDArray[12], so the result is "4" if bit 0x04
                    // is set and "3" otherwise.
                    if ((LS_nwsensorID - 1) < 11)
                    {
                        if (log == 1)
                        {
                            SensorValue = 2.ToString();
                        }
                        else
                        {
                            SensorValue = 1.ToString();
                        }
                    }
                    else
                    {
                        if (log == 1)
                        {
                            SensorValue = 4.ToString();
                        }
                        else
                        {
                            SensorValue = 3.ToString();
                        }
                    }
                }
            }

            return SensorValue;
        }

        #endregion

        #region HelperFunctions
        /// <summary>
        /// Each local sensor ID has a fixed slot: 165 to 169 are slots 0 to 4, and 162 to 164 are
        /// slots 5 to 7, matching LS_IdxToIDArray. Value 3 or 4 stores an AVERAGE code, 0 stores
        /// NOT_CONFIGURED, and any other value stores a SNAPSHOT code; 165 and 166 use the NORMAL
        /// codes and 167 to 169 the LOWRES codes. ID 162 always stores 9, and 163 and 164 store 6
        /// and 5 unless the value is 0. For example, 167 with value 4 stores 3 and sets bit 0x04.
        /// </summary>
        void EncodeLocalSensorConfig(ref DL_DATACORDER_HEADER dataRecHdr, ISection section)
        {
            int Value = 0;
            int sensorID = 0;
            byte loggingByte = 0x00;

            foreach (ISectionElement sensorRow in section.GetSectionElements())
            {
                // TryParse leaves 0 on failure, so an unreadable value is treated as not
                // configured and an unreadable ID matches no case.
                int.TryParse(sensorRow.Value, out Value);
                int.TryParse(sensorRow.Abbrevation, out sensorID);

                switch (sensorID)
                {
                    case 165:
                        if ((Value == 4) || (Value == 3))
                            dataRecHdr.localSensorConfig[0] = AVERAGE_NORMAL;
                        else if (Value == 0)
                            dataRecHdr.localSensorConfig[0] = NOT_CONFIGURED;
                        else
                            dataRecHdr.localSensorConfig[0] = SNAPSHOT_NORMAL;
                        loggingByte = 0x01;
                        break;
                    case 166:
                        loggingByte = 0x02;
                        if ((Value == 4) || (Value == 3))
                            dataRecHdr.localSensorConfig[1] = AVERAGE_NORMAL;
                        else if (Value == 0)
                            dataRecHdr.localSensorConfig[1] = NOT_CONFIGURED;
                        else
                            dataRecHdr.localSensorConfig[1] = SNAPSHOT_NORMAL;
                        break;
                    case 167:
                        loggingByte = 0x04;
                        if ((Value == 4) || (Value == 3))
                            dataRecHdr.localSensorConfig[2] = AVERAGE_LOWRES;
                        else if (Value == 0)
                            dataRecHdr.localSensorConfig[2] = NOT_CONFIGURED;
                        else
                            dataRecHdr.localSensorConfig[2] = SNAPSHOT_LOWRES;
                        break;
                    case 168:
                        loggingByte = 0x08;
                        if ((Value == 4) || (Value == 3))
                            dataRecHdr.localSensorConfig[3] = AVERAGE_LOWRES;
                        else if (Value == 0)
                            dataRecHdr.localSensorConfig[3] = NOT_CONFIGURED;
                        else
                            dataRecHdr.localSensorConfig[3] = SNAPSHOT_LOWRES;
                        break;
                    case 169:
                        loggingByte = 0x10;
                        if ((Value == 4) || (Value == 3))
                            dataRecHdr.localSensorConfig[4] = AVERAGE_LOWRES;
                        else if (Value == 0)
                            dataRecHdr.localSensorConfig[4] = NOT_CONFIGURED;
                        else
                            dataRecHdr.localSensorConfig[4] = SNAPSHOT_LOWRES;
                        break;
                    case 162:
                        loggingByte = 0x20;
                        dataRecHdr.localSensorConfig[5] = 9;
                        break;
                    case 163:
                        loggingByte = 0x40;

                        if (Value == 0)
                            dataRecHdr.localSensorConfig[6] = NOT_CONFIGURED;
                        else
                            dataRecHdr.localSensorConfig[6] = 6;
                        break;
                    case 164:
                        loggingByte = 0x80;
                        if (Value == 0)
                            dataRecHdr.localSensorConfig[7] = NOT_CONFIGURED;
                        else
                            dataRecHdr.localSensorConfig[7] = 5;
                        break;
                    default:
                        {
                        }
                        break;

                }

                // Value 2 or 4 sets the slot's bit and any other value clears it; GetSensorConfig
                // uses this bit to choose between "1" and "2", or between "3" and "4".
                if ((Value == 4) || (Value == 2))
                    dataRecHdr.localSensorLoggingType |= loggingByte;
                else
                {
                    // Inverting the single-bit mask clears only this slot's bit; for example 0x04
                    // becomes 0xFB.
                    loggingByte = (byte)~loggingByte;
                    dataRecHdr.localSensorLoggingType &= loggingByte;
                }
            }
        }

        /// <summary>
        /// Packs configured network sensors into the eight slots of networkSensorConfig in section
        /// order, so slot positions follow the order of configured elements, not the sensor IDs.
        /// IDs 153, 154, 158 and 159 store codes 3, 4, 8 and 9 for values 1 or 2, and codes 12 to
        /// 15 for values 3 or 4; the other IDs store fixed codes. An element whose value is 0,
        /// whose value or ID is null, or whose ID is unknown uses no slot. Elements beyond eight
        /// filled slots are ignored.
        /// </summary>
        void EncodeNetworkSensorConfig(ref DL_DATACORDER_HEADER dataRecHdr, ISection section)
        {
            int Value = 0;
            int sensorID = 0;
            byte loggingByte = 0x00;
            int j = 0;

            // All slots are cleared first because only filled slots are written below; otherwise
            // GetSensorConfig would read leftover codes back as configured sensors.
            for (j = 0; j < 8; j++)
            {
                dataRecHdr.networkSensorConfig[j] = 0;
            }
            j = 0;
            foreach (ISectionElement sensorRow in section.GetSectionElements())
            {
                // j is the next free slot, and the j < 8 test stops writing once all eight slots
                // are filled.
                if ((j < 8) && (sensorRow.Value != null) && (sensorRow.Abbrevation != null))
                {
                    int.TryParse(sensorRow.Value, out Value);
                    int.TryParse(sensorRow.Abbrevation, out sensorID);

                    bool flag = false;
                    switch (sensorID)
                    {
                        case 151:
                            if (Value == 0)
                                dataRecHdr.networkSensorConfig[j] = NOT_CONFIGURED;
                            else
                            {
                                dataRecHdr.networkSensorConfig[j] = 1;
                                // The logging bit is taken from the slot before j advances, so
                                // slot 0 uses 0x01; for example, 151 at value 2 followed by 153 at
                                // value 4 fills slot 0 with 1 and slot 1 with 12.
                                loggingByte = (byte)(1 << j);
                                j++;
                                flag = true;
                            }
                            break;
                        case 152:
                            if (Value == 0)
                                dataRecHdr.networkSensorConfig[j] = NOT_CONFIGURED;
                            else
                            {
                                dataRecHdr.networkSensorConfig[j] = 2;
                                loggingByte = (byte)(1 << j);
                                j++;
                                flag = true;
                            }
                            break;
                        case 155:
                            if (Value == 0)
                                dataRecHdr.networkSensorConfig[j] = NOT_CONFIGURED;
                            else
                            {
                                dataRecHdr.networkSensorConfig[j] = 5;
                                loggingByte = (byte)(1 << j);
                                j++;
                                flag = true;
                            }
                            break;
                        case 156:
                            if (Value == 0)
                                dataRecHdr.networkSensorConfig[j] = NOT_CONFIGURED;
                            else
                            {
                                dataRecHdr.networkSensorConfig[j] = 6;
                                loggingByte = (byte)(1 << j);
                                j++;
                                flag = true;
                            }
                            break;
                        case 157:
                            if (Value == 0)
                                dataRecHdr.networkSensorConfig[j] = NOT_CONFIGURED;
                            else
                            {
                                dataRecHdr.networkSensorConfig[j] = 7;
                                loggingByte = (byte)(1 << j);
                                j++;
                                flag = true;
                            }
                            break;
                        case 153:
                            if ((Value == 4) || (Value == 3))
                            {
                                dataRecHdr.networkSensorConfig[j] = 12;
                                loggingByte = (byte)(1 << j);
                                j++;
                                flag = true;
                            }
                            else if (Value == 0)
                                dataRecHdr.networkSensorConfig[j] = NOT_CONFIGURED;
                            else
                            {
                                dataRecHdr.networkSensorConfig[j] = 3;
                                loggingByte = (byte)(1 << j);
                                j++;
                                flag = true;
                            }
                            break;
                        case 154:
                            if ((Value == 4) || (Value == 3))
                            {
                                dataRecHdr.networkSensorConfig[j] = 13;
                                loggingByte = (byte)(1 << j);
                                j++;
                                flag = true;
                            }
                            else if (Value == 0)
                                dataRecHdr.networkSensorConfig[j] = NOT_CONFIGURED;
                            else
                            {
                                dataRecHdr.networkSensorConfig[j] = 4;
                                loggingByte = (byte)(1 << j);
                                j++;
                                flag = true;
                            }
                            break;
                        case 158:
                            if ((Value == 4) || (Value == 3))
                            {
                                dataRecHdr.networkSensorConfig[j] = 14;
                                loggingByte = (byte)(1 << j);
                                j++;
                                flag = true;
                            }
                            else if (Value == 0)
                                dataRecHdr.networkSensorConfig[j] = NOT_CONFIGURED;
                            else
                            {
                                dataRecHdr.networkSensorConfig[j] = 8;
                                loggingByte = (byte)(1 << j);
                                j++;
                                flag = true;
                            }
                            break;
                        case 159:
                            if ((Value == 4) || (Value == 3))
                            {
                                dataRecHdr.networkSensorConfig[j] = 15;
                                loggingByte = (byte)(1 << j);
                                j++;
                                flag = true;
                            }
                            else if (Value == 0)
                                dataRecHdr.networkSensorConfig[j] = NOT_CONFIGURED;
                            else
                            {
                                dataRecHdr.networkSensorConfig[j] = 9;
                                loggingByte = (byte)(1 << j);
                                j++;
                                flag = true;
                            }
                            break;
                        case 160:
                            if (Value == 0)
                                dataRecHdr.networkSensorConfig[j] = NOT_CONFIGURED;
                            else
                            {
                                dataRecHdr.networkSensorConfig[j] = 10;
                                loggingByte = (byte)(1 << j);
                                j++;
                                flag = true;
                            }
                            break;
                        case 161:
                            if (Value == 0)
                                dataRecHdr.networkSensorConfig[j] = NOT_CONFIGURED;
                            else
                            {
                                dataRecHdr.networkSensorConfig[j] = 11;
                                loggingByte = (byte)(1 << j);
                                j++;
                                flag = true;
                            }
                            break;
                        default:
                            {
                            }
                            break;

                    }
                    // Only a newly filled slot changes its logging bit: the bit is set for value 2
                    // or 4 and cleared otherwise.
                    if (flag)
                    {
                        if ((Value == 4) || (Value == 2))
                            dataRecHdr.networkSensorLoggingType |= loggingByte;
                        else
                        {
                            loggingByte = (byte)~loggingByte;
                            dataRecHdr.networkSensorLoggingType &= loggingByte;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the local slot for an ID, or 0 when the ID is absent, which is the same as the
        /// slot of ID 165.
        /// </summary>
        int GetLS_Idx(int SensorID)
        {
            int j = 0;
            for (j = 0; j < NUM_LOCAL_SENSORS; j++)
            {
                if (LS_IdxToIDArray[j] == SensorID)
                {
                    return j;
                }
            }
            return 0;
        }

        /// <summary>
        /// Maps a zero-based code index back to a network ID; -1, from an empty slot holding 0,
        /// gives 0. An index past 14 throws, so stored codes must stay within 1 to 15.
        /// </summary>
        int GetNW_ID(int idx)
        {
            int returnValue = 0;
            if (idx > -1)
            {
                returnValue = NW_IdxToIDArray[idx];
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the first match, so 153, 154, 158 and 159 give 2, 3, 7 and 8 and never their
        /// repeats at 11 to 14; an absent ID gives 0.
        /// </summary>
        int GetNW_Idx(int SensorID)
        {
            int j = 0;
            for (j = 0; j < NUM_NETWORK_SENSORS; j++)
            {
                if (NW_IdxToIDArray[j] == SensorID)
                {
                    return j;
                }
            }
            return 0;
        }

        /// <summary>
        /// Decodes two BCD bytes into a signed short. BCDbuffer[1] holds tens and units, and the
        /// low and high nibbles of BCDbuffer[0] hold hundreds and thousands. A nibble of 0xA is a
        /// blank digit and 0xB is a minus sign. For example, 0xA7 0x25 gives 5 + 20 + 700 = 725,
        /// and 0xBA 0x50 gives 50, which is then negated to -50.
        /// </summary>
        short ConvertBCD(byte[] BCDbuffer)
        {
            byte value = BCDbuffer[1];
            short intvalue = 0;
            intvalue += (short)(value & 0x0F);
            if ((value & 0xf0) != 0xa0)
                intvalue += (short)(((value & 0xf0) >> 4) * 10);

            value = BCDbuffer[0];
            if ((value & 0x0f) != 0x0a)
            {
                if ((value & 0x0f) == 0x0b)
                    intvalue = (short)(intvalue * (-1));
                else
                    intvalue += (short)((value & 0x0f) * 100);
            }

            if ((value & 0xf0) != 0xa0)
            {
                if ((value & 0xf0) == 0xb0)
                    intvalue = (short)(intvalue * (-1));
                else
                    intvalue += (short)(((value & 0xf0) >> 4) * 1000);
            }
            return intvalue;


        }
        /// <summary>
        /// Encodes a short into the two-byte BCD form that ConvertBCD reads. Magnitudes below 100
        /// fill byte 0 with two blanks, or with 0xBA, a minus sign and a blank, when negative.
        /// Larger negative values put the sign in the high nibble and the hundreds digit in the low
        /// nibble, so only one hundreds digit fits. Positive values put thousands and hundreds in
        /// byte 0, with 0xA for a zero digit. For example, 725 gives 0xA7 0x25 and -150 gives 0xB1
        /// 0x50.
        /// </summary>
        void ConvertBCDtoChar(short bcdInt, byte[] BCDBuffer)
        {
            int digit1, digit2;

            if (bcdInt < 100 && bcdInt > -100)
            {
                if (bcdInt < 0)
                {
                    BCDBuffer[0] = 0xba;
                    bcdInt = (short)(bcdInt * (-1));
                }
                else
                {
                    BCDBuffer[0] = 0xaa;

                }
            }
            else
            {
                if (bcdInt < 0)
                {
                    bcdInt = (short)(bcdInt * (-1));
                    digit1 = bcdInt / 100;
                    BCDBuffer[0] = (byte)(0xb0 + digit1);
                }
                else
                {
                    digit1 = bcdInt / 1000;
                    if (digit1 == 0)
                        digit1 = 0x0a;
                    digit2 = (bcdInt % 1000) / 100;
                    if (digit2 == 0)
                        digit2 = 0x0a;
                    BCDBuffer[0] = (byte)((digit1 << 4) + digit2);
                }
            }
            // bcdInt is non-negative here because negative inputs were flipped above, so these are
            // the tens and units digits of the magnitude; 725 gives 2 and 5, and byte 1 becomes
            // 0x25.
            digit1 = (bcdInt % 1000 % 100) / 10;
            digit2 = bcdInt % 1000 % 100 % 10;
            BCDBuffer[1] = (byte)((digit1 << 4) + digit2);

        }

        #endregion
        #endregion
    }
}
