using System.Collections.Generic;
using System.Collections;
using Renritia.Common;
using System;

namespace Renritia.DataLink
{
    /// <summary>
    /// Represents .set file Zenith.DataLink.SettingsFile provides methods to manipulate the 
    /// content of .set files.It holds all the information contained in a .set file.
    /// </summary>
    public class SettingsFile
    {
        /// <summary>
        /// Named settings groups keyed by name; each table holds that group's values. Set only by
        /// the constructor that builds a new file.
        /// </summary>
        private Dictionary<string, Hashtable> IntellisetDictionary;
        /// <summary>
        /// Represents the config header of .set file
        /// </summary>
        public ConfigurationFileHeader fileHeader;
        private const int chunkHeaderSize = 4;
        private const int messageSize = 30;
        private const int drConfigSize = 32;
        private byte[] fileBuffer;
        private string fileName = string.Empty;
        private string controllerName;
        private string controllerId;
        /// <summary>
        /// Represents the Intelliset section in a .set file
        /// </summary>
        public IntellisetSegment intellisetSegment;

        /// <summary>
        /// Represents the old Intelliset section in a .set file. 
        /// </summary>
        public IntellisetSegment intellisetOldSegment;

        /// <summary>
        /// Represents the maintenance segment in a .set file
        /// </summary>
        public MaintenanceSegment maintenanceSegment;

        /// <summary>
        /// Represents the DotSet segment in a .set file
        /// </summary>
        public DotSetSegment dotSetSegment;

        /// <summary>
        /// Gets the controllername for the current SettingsFile
        /// </summary>
        public string ControllerName
        {
            get { return controllerName; }
        }

        /// <summary>
        /// Creates a new instance of Zenith.DataLink.SettingsFile. This overload is used when 
        /// an existing Settings file is read.
        /// </summary>
        /// <param name="fileBuffer"> The array of bytes read from a .set file</param>
        /// <param name="controllerName">The name of the controller</param>
        public SettingsFile(byte[] fileBuffer,string controllerName)
        {
            // Reading constructor: keeps the raw bytes and creates empty segments. Nothing is
            // parsed until the Read methods are called. controllerId is left unset, so
            // LoadConfigFileHeader cannot be used on an instance built this way.
            AuditHandler.Trace("Enter: SettingsFile.SettingsFile");
            this.controllerName = controllerName;
            // Sets shared state in SettingsUtility, so the last SettingsFile constructed decides
            // the controller name used there.
            SettingsUtility.SetControllerName(this.controllerName);
            this.intellisetSegment = new IntellisetSegment();
            this.maintenanceSegment = new MaintenanceSegment();
            this.dotSetSegment = new DotSetSegment();
            this.fileBuffer = fileBuffer;
            AuditHandler.Trace("Exit: SettingsFile.SettingsFile");
        }
        /// <summary>
        /// Creates a new instance of Zenith.DataLink.SettingsFile. This overload is used when 
        /// the new Settings file needs to be created.
        /// </summary>
        /// <param name="intelliset">The Hastable containg intelliset settings</param>
        /// <param name="controllerName">The name of the controller</param>
        /// <param name="controllerId">The model number of the controller</param>
        public SettingsFile(Dictionary<string, Hashtable> intelliset, string controllerName,
            string controllerId)
        {
            // Writing constructor: keeps the settings tables and the model number that
            // LoadConfigFileHeader later parses into the header.
            AuditHandler.Trace("Enter: SettingsFile.SettingsFile");
            this.controllerName = controllerName;
            this.controllerId = controllerId;
            SettingsUtility.SetControllerName(this.controllerName);
            this.intellisetSegment = new IntellisetSegment();
            this.maintenanceSegment = new MaintenanceSegment();
            this.dotSetSegment = new DotSetSegment();
            //Make sure the old Settings segment is preserved as well
            intellisetOldSegment = new IntellisetSegment();
            IntellisetDictionary = intelliset;
            AuditHandler.Trace("Exit: SettingsFile.SettingsFile");
        }

        /// <summary>
        /// Reads the basic file header
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public ConfigurationFileHeader ReadConfigFileHeader()
        {
            // Throws InvalidSettingsFile if the buffer is shorter than the header or if the
            // signature, version or file type is wrong.
            AuditHandler.Trace("Enter: SettingsFile.ReadConfigFileHeader");
            ConfigurationFileHeader configFileHeader = new ConfigurationFileHeader();
            int fileHeaderSize = configFileHeader.GetSize();
            byte[] fileHeaderData = new byte[fileHeaderSize];

            // Checked before the copy so that a short file gives InvalidSettingsFile and not an
            // argument exception from BlockCopy.
            if (fileBuffer.Length < fileHeaderSize)
            {
                throw new InvalidSettingsFile("Invalid IntelliSet File");
            }
            
            //This code will copy the number of bytes in fileHeaderSize
            //starting from 0th index of FileBuffer
            Buffer.BlockCopy(fileBuffer, 0, fileHeaderData, 0, fileHeaderSize);

            //Now convert the bytearray to a structure in the .net world
            configFileHeader = (ConfigurationFileHeader) Members.Pack(fileHeaderData, configFileHeader.GetType());

            if (!IsValidConfigFileHeader(configFileHeader))
            {
                throw new InvalidSettingsFile("Invalid Settings File.File Header Corrupted.");
            }
            AuditHandler.Trace("Exit: SettingsFile.ReadConfigFileHeader");
            return configFileHeader;
        }
        private bool IsValidConfigFileHeader(ConfigurationFileHeader configFileHeader)
        {
            AuditHandler.Trace("Enter: SettingsFile.IsValidConfigFileHeader");
            // Valid header: signature bytes 0xAB 0xCD, version 1, and file type 0 or 1.
            // LoadConfigFileHeader writes type 1 in maintenance mode and 0 otherwise.
            if ((configFileHeader.nSignature1 == Convert.ToByte(0xAB))
                && (configFileHeader.nSignature2 == Convert.ToByte(0xCD))
                && (configFileHeader.nVers == 0x01)
                )
            {
                if ((configFileHeader.nFiletype == 0x01) || (configFileHeader.nFiletype == 0x00))
                {
                    AuditHandler.Trace("Exit: SettingsFile.ReadConfigFileHeader");
                    return true;
                }
            }
            AuditHandler.Trace("Exit: SettingsFile.ReadConfigFileHeader");
            return false;
        }
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public int LoadConfigFileHeader(ref ConfigurationFileHeader fileHeader,
            int intellisetOldHeader, int intellesetheader, int mainheader, int dotsetheader)
        {
            // Builds a header for writing from zeroed bytes, then fills in every field. The four
            // offsets are cast to ushort, so any value above 65535 wraps silently. Returns the
            // header size so the caller can add it to the running offset.
            AuditHandler.Trace("Enter: SettingsFile.LoadConfigFileHeader");
            int configFileHeaderSize = fileHeader.GetSize();
            byte[] configFileHeaderData = new byte[configFileHeaderSize];

            // Packing a zeroed buffer resets every field, including ones not set below, to zero.
            fileHeader = (ConfigurationFileHeader)Members.Pack(configFileHeaderData, fileHeader.GetType());
            if (AdvancedSettingsStrategy.SetupModes == Enumerations.EnumSetupModes.Maintenance)
            {
                fileHeader.nFiletype = 1;
            }
            else
            {
                fileHeader.nFiletype = 0;
            }
            // Byte.Parse throws if controllerId is null, is not a number, or is above 255.
            fileHeader.nModelNumber = Byte.Parse(controllerId);
            fileHeader.nSignature1 = 0xab;
            fileHeader.nSignature2 = 0xcd;
            fileHeader.nVers = 1;
            // Padding is written as two zero bytes.
            fileHeader.extra = Utilities.IntoByte(0, 2);

            //Updated header information for the configuration settings headers
            //1.Header for the Old Intelliset.set
            //2.Header for the Intelliset.set
            //3.Header for the Maintenance.set
            //4.Header for the DotSet segment

            fileHeader.nSSOffset = (ushort)intellisetOldHeader;
            fileHeader.nSS2Offset = (ushort)intellesetheader;
            fileHeader.nMTOffset = (ushort)mainheader;
            fileHeader.nDotSetOffset = (ushort)dotsetheader;
            AuditHandler.Trace("Exit: SettingsFile.LoadConfigFileHeader");
            
            return configFileHeaderSize;
        }
    }
}
