using System;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using System.IO;
using System.Security.Permissions;

namespace Renritia.DataLink
{
    /// <summary>
    /// class for generating smartset file both from settings saved in xml or from built in data.
    /// This class encapsulates all the segments(header, intelliset, maintenance, dotset) in an intelliset setting file.
    /// </summary>
    public class ZenithSettingsFile
    {
        // intelliset settings used when building a settings file
        private Dictionary<string, Hashtable> IntellisetDictionary;
        /// <summary>
        /// header of the settings file
        /// </summary>
        public ZenithConfigurationFileHeader fileHeader;
        /// <summary>
        /// These three sizes are not used in the code shown here.
        /// </summary>
        private const int chunkHeaderSize = 4;
        private const int messageSize = 30;
        private const int drConfigSize = 32;
        // contents of the settings file being read
        private byte[] fileBuffer;
        // controller name is used to determine the maintenance parameters in main.zic which we will load as map ids.
        // which maintenance parameter to load depends on controller name
        private string controllerName;
        // contains the unit model type 
        private string controllerId;
        /// <summary>
        /// intelliset segment can either be intelliset or lcf settings
        /// </summary>
        public ZenithIntellisetSegment intellisetSegment;
        /// <summary>
        /// intelliset segment can only be lcf settings. 
        /// we do not load intelliset from main.set
        /// </summary>
        public ZenithIntellisetSegment intellisetOldSegment;
        /// <summary>
        /// maintenace segment which stores those settings marked for feature editors.
        /// </summary>
        public ZenithMaintenanceSegment maintenanceSegment;
        /// <summary>
        /// dotset segment solely stores intelliset file name 
        /// </summary>
        public ZenithDotSetSegment dotSetSegment; 
        /// <summary>
        /// controller name from which settingsfile(.set) is read. 
        /// </summary>
        public String ControllerName
        {
            get { return controllerName; }
            
        }
        /// <summary>
        /// intelliset settings xml should contain also a tag for the filename which will be stored in the dotset segment.
        /// </summary>
        private string fileName = string.Empty;

        /// <summary>
        /// Constructor for ZenithSettingsFile class. It initializes the various segments of zenith settings file.
        /// </summary>
        /// <param name="fileBuffer">For storing smartset file in a buffer</param>
        public ZenithSettingsFile(byte[] fileBuffer,string controllerName)
        {
            AuditHandler.Trace("Enter: ZenithSettingsFile.ZenithSettingsFile");
            //ZxmlConfig."controllerName" will be "TPM" or "ATM" depending on the controller we are connected to.
            this.controllerName = controllerName;
            // Sets the controller name on the shared utility before any segment is built, so every
            // later load sees the right controller.
            RenritiaSettingsUtility.SetControllerName(this.controllerName);

            intellisetSegment = new ZenithIntellisetSegment();
            maintenanceSegment = new ZenithMaintenanceSegment();
            dotSetSegment = new ZenithDotSetSegment();
            this.fileBuffer = fileBuffer;
            AuditHandler.Trace("Exit: ZenithSettingsFile.ZenithSettingsFile");
        }

        /// <summary>
        /// used only for Feature Editors , a new Constructor for ZenithSettingsFile class. 
        /// It initializes the various segments of zenith settings file.
        /// </summary>
        /// <param name="intelliset">For storing the intelliset nodes read from zxmlconfig.xml as hashtable</param>
        public ZenithSettingsFile(Dictionary<string, Hashtable> intelliset, string controllerName,string controllerId)
        {
            AuditHandler.Trace("Enter: ZenithSettingsFile.ZenithSettingsFile");
            //ZxmlConfig."controllerName" will be "TPM" or "ATM" depending on the controller we are connected to.
            this.controllerName = controllerName;
            this.controllerId = controllerId;
            RenritiaSettingsUtility.SetControllerName(this.controllerName);

            intellisetSegment = new ZenithIntellisetSegment();
            maintenanceSegment = new ZenithMaintenanceSegment();
            dotSetSegment = new ZenithDotSetSegment();
            // Only this constructor creates the old-format segment; with the buffer constructor
            // intellisetOldSegment stays null.
            intellisetOldSegment = new ZenithIntellisetSegment();
            IntellisetDictionary = intelliset;
            AuditHandler.Trace("Exit: ZenithSettingsFile.ZenithSettingsFile");
        }
     
        /// <summary>
        /// This method reads the Lcf settings file header
        /// </summary>
        /// <returns>Returns ZxmlTargetFileHeader</returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public ZenithConfigurationFileHeader ReadConfigFileHeader()
        {
            AuditHandler.Trace("Enter: ZenithSettingsFile.ReadConfigFileHeader");
            ZenithConfigurationFileHeader fileHeader = new ZenithConfigurationFileHeader();
            int settingsConfigSize = fileHeader.GetSize();
            byte[] temp =new byte[settingsConfigSize];
            //Copying settingsConfig size from the settings files data into the temp byte array
            if (this.fileBuffer.Length < settingsConfigSize) { throw new InvalidSettingsFile("Invalid IntelliSet File"); }
            Buffer.BlockCopy(this.fileBuffer, 0, temp, 0, settingsConfigSize);
            //Convert the byte array into it's equvalent structure
            fileHeader =(ZenithConfigurationFileHeader)temp.Pack(fileHeader.GetType());
            AuditHandler.Trace("Exit: ZenithSettingsFile.ReadConfigFileHeader");
            return fileHeader;
        }

        /// <summary>
        /// This method loads Lcf setting file header
        /// </summary>
        /// <param name="fileHeader">Ref.Settings file Header</param>
        /// <param name="intellisetOldHeader">Old Intelliset offset for loading Intelliset pair</param>
        /// <param name="intellesetheader">Intelliset  offset for loading Intelliset pair</param>
        /// <param name="mainheader">Maintenace segment offset for loading maintenance pair</param>
        /// <param name="dotsetheader">DotSet Segment offset for loading Dotset pair</param>
        /// <param name="intellisetNewCount">number of intellisets in new intelliset section</param>
        /// <param name="maintenaceCount">number of maintenace parameters</param>
        /// <param name="dotsetHeadercount">number of dotsetparamaters</param>
        /// <param name="filename">Filename to be stored in FileName field of HMI header</param>
        /// <param name="setupMode">Whether it is Readlcf or older settings to be stored</param>
        /// <returns>returns settings file header offset</returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public int LoadConfigFileHeader(ref ZenithConfigurationFileHeader fileHeader, int intellisetOldHeader, int intellesetheader, int mainheader, int dotsetheader, 
                                        int intellisetNewCount, int maintenaceCount, int dotsetHeadercount,string filename,EnumSetupModes setupMode)
        {
            AuditHandler.Trace("Enter: ZenithSettingsFile.LoadConfigFileHeader");
            // Starts from an all-zero header so every field not set below is written as zero.
            int nHeaderSetSize = Members.GetSize(fileHeader);
            byte[] temp = new byte[nHeaderSetSize];
            fileHeader = (ZenithConfigurationFileHeader)temp.Pack(fileHeader.GetType());
            fileHeader.dotset = Utilities.StrToByteArray(".set");
            fileHeader.nIntellOffset1 = intellesetheader;
            // Counts are cast to ushort, so values above 65535 wrap silently instead of failing.
            fileHeader.nIntellSize = (ushort)intellisetNewCount;
            fileHeader.nMaintOffset1 = mainheader;
            fileHeader.nMaintSize = (ushort)maintenaceCount;

            fileHeader.nDotSetOffset1 = dotsetheader;
            fileHeader.nDotSetSize = (ushort)dotsetHeadercount;
            // controllerId must be a decimal number from 0 to 255, otherwise byte.Parse throws; it
            // is only set by the constructor that takes the intelliset dictionary.
            fileHeader.UnitModelType = byte.Parse(this.controllerId);
            FileInfo info = new FileInfo(filename);
            string part_filename = "";
            // Cuts the last 4 characters, which drops a ".set" style extension; a name shorter
            // than 4 characters makes Substring throw.
            string name = info.Name.Substring(0, info.Name.Length - 4);
            int lenthgOfOkl = name.Length;
            // Pads with spaces to exactly 25 characters so the Substring below never runs past the
            // end; longer names are cut to their first 25 characters.
            if (lenthgOfOkl < 25)
            {
                for (int ii = 0; ii < (25 - lenthgOfOkl); ii++)
                    part_filename += " ";
                name += part_filename;
            }
            fileHeader.FileName = Utilities.StrToByteArray((name).Substring(0,25));
            // Any setup mode other than ReadLCF and ReadLCU leaves FileType at the zero it got
            // from the blank header.
            if (setupMode ==  EnumSetupModes.ReadLCF)
                fileHeader.FileType = 0;
            else if (setupMode == EnumSetupModes.ReadLCU)
                fileHeader.FileType = 1;
            fileHeader.DotSetFormatVersionBytes = 1;
            fileHeader.nMiscSize = 29;          
            //adding application verison in the header
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            string versionInformation = string.Format("{0:00}.{1:00}.{2:00}.{3}", version.Major, version.Minor, version.Build, version.Revision);
            // The fixed 8-character prefix is followed by the formatted version, for example
            // 1.2.3.4512 gives "01.02.03.4512".
            versionInformation = @"SELBEREL" + versionInformation;
            fileHeader.appName = Utilities.StrToByteArray(versionInformation);
            fileHeader.nullTerminatedString = 0;
            fileHeader.numberOfBytesInBuildVersion = 5;
            fileHeader.majorVersion = (byte)version.Major;
            fileHeader.minorVersion = (byte)version.Minor;
            // Convert.ToByte throws when the build number is above 255, while the major and minor
            // casts above truncate silently.
            fileHeader.buildVersion = Convert.ToByte(version.Build);
            string revision = version.Revision.ToString("0000");
            //two bytes, each containing one half of the revision
            string revision1 = revision.Substring(0, 2);
            string revision2 = revision.Substring(2, 2);
            fileHeader.revision1 = Convert.ToByte(revision1);
            fileHeader.revision2 = Convert.ToByte(revision2);
            fileHeader.setFileCreatedMode = 0;
            fileHeader.nMiscCheckSum = 0;
            // Returns only the header size, not a file offset; the header itself goes back to the
            // caller through the ref parameter.
            return nHeaderSetSize;
        }

    }


    /// <summary>
    /// Class representing the intelliset segment of an intelliset file.
    /// </summary>
    public class ZenithIntellisetSegment
    {
        /// <summary>
        /// size of an intelliset name in the file.
        /// </summary>
        public const int intellisetNameSize = 20;
        /// <summary>
        /// header prefix of the intelliset segment.
        /// </summary>
        public SmartSetHeaderPrefix intellisetHeaderPrefix;
        /// <summary>
        /// Holds the names in file order; index i matches intellisetCollection[i].
        /// </summary>
        private ArrayList intellisetNameCollection;
        /// <summary>
        /// intelliset chunk pairs.
        /// </summary>
        public RenritiaChunkPair[] intellisetCollection;

        public ZenithIntellisetSegment()
        {
            AuditHandler.Trace("Enter: ZenithIntellisetSegment.IntellisetSegment");
            intellisetHeaderPrefix = default(SmartSetHeaderPrefix);
            intellisetNameCollection = new ArrayList();
            AuditHandler.Trace("Exit: ZenithIntellisetSegment.ZenithIntellisetSegment");
        }

        public static event SettingEventHandler OnProcessProgress;

        /// <summary>
        /// Intelliset names.
        /// </summary>
        public string[] IntellisetNames
        {
            get
            {
                int pos = 0;
                string[] names = new string[intellisetNameCollection.Count];
                foreach (object name in intellisetNameCollection)
                {
                    names[pos] = name.ToString();
                    pos++;
                }
                return names;
            }
        }

        /// <summary>
        /// Handler to initialize Event.
        /// </summary>
        private void HandleProcessProgress()
        {
            SetupEventArgs args = new SetupEventArgs();         
            if (OnProcessProgress != null)
            { OnProcessProgress(this, args); }
        }
        /// <summary>
        /// This method gets the number of the map ids collection.
        /// </summary>
        /// <returns>count of the number of map ids.</returns>
        public int GetChunkPairCount()
        {
            int chunkPairCount = 0;
            if (intellisetCollection != null && intellisetCollection.Length != 0)
            {
                foreach (RenritiaChunkPair pair in intellisetCollection)
                {
                    chunkPairCount += pair.MapIDCollection.Count;
                }
            }
            return chunkPairCount;
        }


        /// <summary>
        /// Method that reads the intelliset header
        /// </summary>
        /// <param name="fileBuffer">For storing chunkpair in a buffer</param>
        /// <param name="offset">For offset of the chunkpair offset</param>
        /// <returns>Returns the intelliset header</returns>
       [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public int ReadIntellisetHeader(byte[] fileBuffer, int offset)
        {
            AuditHandler.Trace("Enter: ZenithIntellisetSegment.ReadIntellisetHeader");
            int intelliSetHeaderOffset = 0;
            byte[] temp = new byte[intellisetHeaderPrefix.GetSize()];
            int smartSetSettings = intellisetHeaderPrefix.GetSize();
            // Checks only the fixed prefix against the buffer; the nSSNum names that follow are
            // copied without a bounds check, so a short buffer fails inside BlockCopy.
            if (fileBuffer.Length < offset + smartSetSettings)
            {
                throw new InvalidSettingsFile("Invalid Settings File");
            }

            Buffer.BlockCopy(fileBuffer, offset, temp, 0, smartSetSettings);
            intellisetHeaderPrefix =
                (SmartSetHeaderPrefix) temp.Pack(intellisetHeaderPrefix.GetType());

            if (!IsValidIntellisetHeaderPrefix(intellisetHeaderPrefix))
            {
                throw new InvalidSettingsFile("Invalid Settings File");
            }
            intelliSetHeaderOffset += intellisetHeaderPrefix.GetSize();

            // Each name takes a fixed 20 bytes, so the header is prefix size + nSSNum * 20; for
            // example 3 names use prefix + 60.
            for (int i = 0; i < intellisetHeaderPrefix.nSSNum; i++)
            {
                byte[] intellisetName=new byte[intellisetNameSize];
                Buffer.BlockCopy(fileBuffer, offset + intelliSetHeaderOffset, intellisetName, 0, ZenithIntellisetSegment.intellisetNameSize);
                // Strips the NUL padding that the writer adds to short names.
                string finalIntelliSetName = Utilities.ByteToString(intellisetName).Replace("\0", string.Empty);
                intellisetNameCollection.Add(finalIntelliSetName);
                intelliSetHeaderOffset += intellisetNameSize;
            }
            AuditHandler.Trace("Exit: ZenithIntellisetSegment.ReadIntellisetHeader");
            return intelliSetHeaderOffset;
        }

        /// <summary>
        /// Sub method that initializes the intelliset header.
        /// </summary>
        /// <param name="headerPrefix">Header Prefix for the intelliset.</param>
        /// <returns>Returns true or false</returns>
        private bool IsValidIntellisetHeaderPrefix(SmartSetHeaderPrefix headerPrefix)
        {
            AuditHandler.Trace("Enter: ZenithIntellisetSegment.IsValidIntellisetHeaderPrefix");
            bool isValid;
            // "SS" marks the old format and "S2" the new one; both are read, and only version 1 is
            // accepted.
            if( headerPrefix.nSSHdr.Equals(BitConverter.ToUInt16(Utilities.StrToByteArray("SS"), 0))||
                headerPrefix.nSSHdr.Equals(BitConverter.ToUInt16(Utilities.StrToByteArray("S2"), 0)))
            {
                    if (headerPrefix.nSSVers.Equals((ushort)1))
                    {
                        isValid = true;
                    }
                    else
                    {
                        isValid = false;
                    }
            }
            else
            {
                isValid = false;
            }
           
            AuditHandler.Trace("Exit: ZenithIntellisetSegment.IsValidIntellisetHeaderPrefix");
            return (isValid);
        }

        /// <summary>
        /// This method reads the intelliset chunk pair
        /// </summary>
        /// <param name="fileBuffer">For storing chunkpair in a buffer</param>
        /// <param name="offset">For offset of the chunkpair offset</param>
        /// <returns>Returns the intelliset offset</returns>
        public int ReadIntellisets(byte[] fileBuffer, int offset)
        {
            AuditHandler.Trace("Enter: ZenithIntellisetSegment.ReadIntellisets");
            int intelliSetOffset = 0;
            intellisetCollection = new RenritiaChunkPair[intellisetHeaderPrefix.nSSNum];
            for (int i = 0; i < intellisetHeaderPrefix.nSSNum; i++)
            {
                RenritiaChunkPair intellisetChunkPair = new RenritiaChunkPair();
                // Checks only that the start offset lies inside the buffer; reading past the end
                // of a chunk is left to RenritiaChunkPair.Read.
                if (fileBuffer.Length < offset + intelliSetOffset)
                {
                    throw new InvalidSettingsFile("Invalid Settings File");
                }
                intelliSetOffset += intellisetChunkPair.Read(fileBuffer, offset + intelliSetOffset);
                intellisetCollection[i] = intellisetChunkPair;
            }
            AuditHandler.Trace("Exit: ZenithIntellisetSegment.ReadIntellisets");
            return (intelliSetOffset);
        }

        /// <summary>
        /// This method loads data into Intelliset segment of a settingsfile.It also calculate the checksum.
        /// </summary>
        /// <param name="IntellisetDictionary">Stores intelli settings key value pair</param>
        /// <param name="isMaintenace">Determines whether the intelliset belongs to Maintenance</param>
        /// <param name="isOldVersion">Determines whether the intelliset belongs to Intelliset</param>
        /// <returns>returns the offset of the segment</returns>
        public int LoadIntellisets(Dictionary<string,Hashtable> IntellisetDictionary,bool isMaintenace,bool isOldVersion,string controllerName)
        {
            AuditHandler.Trace("Enter: ZenithIntellisetSegment.LoadIntellisets");
            int intellisetBufferSize = 0;    //size of settings file where data is to be copied
            int i = 0;
            int IntelliSetCount = IntellisetDictionary.Keys.Count;
            // The old format holds at most 16 sets, so extra dictionary entries are dropped in
            // dictionary order; this limit must match the one in LoadIntellisetHeader.
            if (isOldVersion && IntelliSetCount > 16) { IntelliSetCount = 16; }
            intellisetCollection = new RenritiaChunkPair[IntelliSetCount];
           
            foreach (KeyValuePair<string,Hashtable> kvp in IntellisetDictionary)
            {
                RenritiaChunkPair intellisetChunkPair = new RenritiaChunkPair();
                Hashtable chunkPairHashTable = kvp.Value;
                //loading the data in intelliset
                intellisetBufferSize +=intellisetChunkPair.LoadChunk(chunkPairHashTable, isMaintenace, controllerName);
                intellisetCollection[i] = intellisetChunkPair;
                i++;
                if (isOldVersion && i == IntelliSetCount) { break; }
                
            }

          
            AuditHandler.Trace("Exit: ZenithIntellisetSegment.LoadIntellisets");
            return (intellisetBufferSize);
        }

        /// <summary>
        /// This method loads the smartset header
        /// </summary>
        /// <param name="IntellisetDictionary">Stores intelli settings key value pair</param>
        /// <param name="offset">Intellisetsize</param>
        /// <param name="isOldVersion">Determines whether the old intelliset format is written</param>
        /// <returns>Returns the smartset header size</returns>
        [SecurityPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public int LoadIntellisetHeader(Dictionary<string,Hashtable> IntellisetDictionary, int offset,bool isOldVersion)
        {
            AuditHandler.Trace("Enter: ZenithIntellisetSegment.LoadIntellisetHeader");
            int intellisetHeaderSize = 0;
            int intellisetCount = IntellisetDictionary.Keys.Count;
            byte[] temp = new byte[intellisetHeaderPrefix.GetSize()];
            intellisetHeaderPrefix =
                (SmartSetHeaderPrefix)temp.Pack(intellisetHeaderPrefix.GetType());
            if (isOldVersion)
            {
                intellisetHeaderPrefix.nSSHdr = BitConverter.ToUInt16(Utilities.StrToByteArray("SS"), 0);
            }
            else
            {
                intellisetHeaderPrefix.nSSHdr = BitConverter.ToUInt16(Utilities.StrToByteArray("S2"), 0);
            }
            intellisetHeaderPrefix.nSSNum = (ushort)((isOldVersion && intellisetCount > 16) ? 16 : intellisetCount);
            // offset is the chunk data size returned by LoadIntellisets, so LoadIntellisets must
            // run first; sizes above 65535 wrap.
            intellisetHeaderPrefix.nSSSize = (ushort)offset;
            intellisetHeaderPrefix.nSSVers = 0x01;
            intellisetHeaderSize += intellisetHeaderPrefix.GetSize();

            ArrayList raw = new ArrayList(IntellisetDictionary.Keys);
            // Only the first 16 names are kept in old format, in the same order LoadIntellisets
            // took its 16 chunks, so names and chunks stay paired.
            if (isOldVersion && intellisetCount > 16)
            {
                intellisetCount = 16;
                for (int i = 0; i < intellisetCount; i++)
                {
                    intellisetNameCollection.Add(raw[i].ToString());
                }
            }
            else
            {
                // Replaces the collection with the key list; the old-format branch above appends
                // instead, so calling it twice on one instance adds the names again.
                intellisetNameCollection = raw;
            }

            intellisetHeaderSize += intellisetNameCollection.Count * ZenithIntellisetSegment.intellisetNameSize;
            AuditHandler.Trace("Exit: ZenithIntellisetSegment.LoadIntellisetHeader");
            return intellisetHeaderSize;
        }

        /// <summary>
        /// This method writes the intelliset header
        /// </summary>
        /// <returns>Returns byte array of the intelliset header</returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public byte[] WriteIntellisetHeader()
        {
            AuditHandler.Trace("Enter: ZenithIntellisetSegment.WriteIntellisetHeader");
            int SmartSetLength = intellisetHeaderPrefix.GetSize();
            // Sized from the chunk count but filled from the name list; the two must have the same
            // length or BlockCopy overflows.
            byte[] buffer = new byte[SmartSetLength + intellisetCollection.Length * intellisetNameSize];
            Buffer.BlockCopy(intellisetHeaderPrefix.Unpack(),0,buffer,0,SmartSetLength);
            WriteIntellisetNames(ref buffer, SmartSetLength);
            AuditHandler.Trace("Exit: ZenithIntellisetSegment.WriteIntellisetHeader");
            return buffer;
        }

        /// <summary>
        /// WriteIntelliset header method creates the ok data and copies intelliset names into the buffer.
        /// </summary>
        /// <param name="temp">Buffer which needs to be returned by Zenith dotnet class.</param>
        /// <param name="offset">Offset to start copying the intelliset names..</param>
        private void WriteIntellisetNames(ref byte[] temp, int offset)
        {
            AuditHandler.Trace("Enter: ZenithIntellisetSegment.WriteIntellisetNames");
            string tempIntellisetName = string.Empty;
            byte[] intellisetName=new byte[intellisetNameSize];
            for (int i = 0; i < intellisetNameCollection.Count; i++)
            {
                tempIntellisetName = intellisetNameCollection[i].ToString();
                // Pads short names with NUL to exactly 20 bytes; a name longer than 20 is written
                // at full length and moves every name after it out of place.
                if (tempIntellisetName.Length < intellisetNameSize)                
                {
                    for (int j = intellisetNameSize - tempIntellisetName.Length - 1,counter=0; counter <= j; counter++)
                    {
                        tempIntellisetName += '\0';
                    }    
                }
                intellisetName = Utilities.StrToByteArray(tempIntellisetName);
                Buffer.BlockCopy(intellisetName, 0, temp, offset, intellisetName.Length);
                offset += intellisetName.Length;
            }
            AuditHandler.Trace("Exit: ZenithIntellisetSegment.WriteIntellisetNames");
        }

        /// <summary>
        /// This method writes the intelliset chunk pair
        /// </summary>
        /// <returns>Returns byte array of the intelliset chunk pair</returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public byte[] WriteIntellisetChunkPair()
        {
            AuditHandler.Trace("Enter: ZenithIntellisetSegment.WriteIntellisetZenithChunkPair");
            // Assumes nSSSize equals the total length of all chunks as loaded; a smaller value
            // makes the copy throw.
            byte[] buffer = new byte[intellisetHeaderPrefix.nSSSize];
            int headerOffset = 0;
            for (int i = 0; i < intellisetCollection.Length; i++)
            {
                byte[] tempBuffer;
                RenritiaChunkPair chunkPair = new RenritiaChunkPair();
                tempBuffer = intellisetCollection[i].WriteChunk();
                Buffer.BlockCopy(tempBuffer, 0, buffer, headerOffset, tempBuffer.Length);
                headerOffset += tempBuffer.Length;
            }
            AuditHandler.Trace("Exit: ZenithIntellisetSegment.WriteIntellisetZenithChunkPair");
            return buffer;
        }
    }


    /// <summary>
    /// Class represeting the maintenance segment of an intelliset file.
    /// </summary>
    public class ZenithMaintenanceSegment
    {
        /// <summary>
        /// header of the maintenance segment.
        /// </summary>
        public MaintenanceHeader maintenanceHeader;
        /// <summary>
        /// maintenance chunk pairs.
        /// </summary>
        public RenritiaChunkPair[] maintenanceInformation;

        /// <summary>
        /// This method reads the maintenance header
        /// </summary>
        /// <param name="fileBuffer">For storing chunkpair in a buffer</param>
        /// <param name="offset">For offset of the chunkpair offset</param>
        /// <returns>Returns the maintenance header size</returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public int ReadMaintenanceHeader(byte[] fileBuffer, int offset)
        {
            AuditHandler.Trace("Enter: ZenithMaintenanceSegment.ReadMaintenanceHeader");

            int headerSize = maintenanceHeader.GetSize();
            byte[] temp = new byte[headerSize];
            //Copying maintenanceHeader size from the settings files data into the temp byte array
            if (fileBuffer.Length < offset + headerSize)
            {
                throw new InvalidSettingsFile("Invalid Settings File");
            }
            Buffer.BlockCopy(fileBuffer, offset, temp, 0, headerSize);
            //Convert the byte array into it's equvalent structure
            maintenanceHeader = (MaintenanceHeader)temp.Pack(maintenanceHeader.GetType());
            if (!IsValidMaintenanceHeader(maintenanceHeader))
            {
                throw new InvalidSettingsFile("Invalid Settings File");
            }
            int maintHeaderOffset = maintenanceHeader.GetSize();
            AuditHandler.Trace("Exit: ZenithMaintenanceSegment.ReadMaintenanceHeader");
            // Stores the segment size in shared state that code outside this class reads.
            Utilities.MaintSize = maintenanceHeader.nMTSize;
            return maintHeaderOffset;
        }

        /// <summary>
        /// Sub method that initializes the maintenance header.
        /// </summary>
        /// <param name="header">Header for the intelliset.</param>
        /// <returns>Returns true or false</returns>
        private bool IsValidMaintenanceHeader(MaintenanceHeader header)
        {
            AuditHandler.Trace("Enter: ZenithMaintenanceSegment.IsValidMaintenanceHeader");
            bool isValid = false;
            // Accepts only the "MT" tag with version 1.
            if (header.nMTHdr.Equals(BitConverter.ToUInt16(Utilities.StrToByteArray("MT"), 0)) &&
                header.nMTVers.Equals((ushort)1)
                )
            { isValid = true; }
            else
            {
                isValid = false;
            }
            AuditHandler.Trace("Exit: ZenithMaintenanceSegment.IsValidMaintenanceHeader");
            return isValid;
        }

        /// <summary>
        /// This method reads the maintenance chunk pair
        /// </summary>
        /// <param name="fileBuffer">For storing chunkpair in a buffer</param>
        /// <param name="offset">For offset of the chunkpair offset</param>
        /// <returns>Returns the intelliset offset</returns>
        public int ReadMaintenenceParameters(byte[] fileBuffer, int offset)
        {
            AuditHandler.Trace("Enter: ZenithMaintenanceSegment.ReadMaintenenceParameters");
            int maintenanceOffset = 0;
            maintenanceInformation = new RenritiaChunkPair[maintenanceHeader.nMTNum];
            for (int i = 0; i < maintenanceHeader.nMTNum; i++)
            {
                RenritiaChunkPair maintenanceChunkPair = new RenritiaChunkPair();

                if (fileBuffer.Length < offset + maintenanceOffset)
                {
                    throw new InvalidSettingsFile("Invalid Settings File");
                }
                maintenanceOffset += maintenanceChunkPair.Read(fileBuffer, offset + maintenanceOffset);
                maintenanceInformation[i] = maintenanceChunkPair;
            }
            AuditHandler.Trace("Exit: ZenithMaintenanceSegment.ReadMaintenenceParameters");
            return maintenanceOffset;
        }

        /// <summary>
        /// This method loads data into Maintenace segment of a settingsfile.It also calculate the checksum.
        /// </summary>
        /// <param name="IntellisetDictionary">Stores maintenance settings key value pair</param>
        /// <param name="isMaintenace">Determines whether the intelliset belongs to Maintenance</param>
        /// <returns>returns the offset of the segment</returns>
        public int LoadMaintenenceParameters(Dictionary<string, Hashtable> IntellisetDictionary, bool isMaintenace,string controllerName)
        {
            AuditHandler.Trace("Enter: ZenithMaintenanceSegment.LoadMaintenenceParameters");
            int maintenanceSize = 0;    //size of settings file where data is to be copied
            // Only the first dictionary entry is loaded as the single maintenance chunk; an empty
            // dictionary leaves slot 0 null and WriteMaintenanceChunkPair then fails.
            maintenanceInformation = new RenritiaChunkPair[1];

            foreach (KeyValuePair<string, Hashtable> kvp in IntellisetDictionary)
            {
                RenritiaChunkPair maintenaceChunkPair = new RenritiaChunkPair();
                Hashtable chunkPairHashTable = kvp.Value;
                //loading the data in intelliset
                maintenanceSize += maintenaceChunkPair.LoadChunk(chunkPairHashTable, isMaintenace,controllerName);
                maintenanceInformation[0] = maintenaceChunkPair;
                break;
            }
            AuditHandler.Trace("Exit: ZenithMaintenanceSegment.LoadMaintenenceParameters");
            return (maintenanceSize);
        }

        /// <summary>
        /// This method loads the maintenance header
        /// </summary>
        /// <param name="offset">Maintenace segment size</param>
        /// <returns>Returns the maintenace header</returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public int LoadMaintenanceHeader(Dictionary<string, Hashtable> IntellisetDictionary,int offset)
        {
            AuditHandler.Trace("Enter: ZenithMaintenanceSegment.LoadMaintenanceHeader");
            int maintenanceHeaderSize = 0;
            byte[] temp = new byte[maintenanceHeader.GetSize()];
            maintenanceHeader = (MaintenanceHeader)temp.Pack(maintenanceHeader.GetType());
            maintenanceHeader.nMTHdr = BitConverter.ToUInt16(Utilities.StrToByteArray("MT"), 0);
            // Always one chunk, matching LoadMaintenenceParameters.
            maintenanceHeader.nMTNum = 1;
            maintenanceHeader.nMTSize = (ushort)offset;
            maintenanceHeader.nMTVers = 0x01;
            maintenanceHeader.nMTCksum = 0;
            maintenanceHeaderSize += maintenanceHeader.GetSize();
            AuditHandler.Trace("Exit: ZenithMaintenanceSegment.LoadMaintenanceHeader");
            return maintenanceHeaderSize;
        }

        /// <summary>
        /// This method writes the maintenance header
        /// </summary>
        /// <returns>byte array of the maintenance header</returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public byte[] WriteMaintenanceHeader()
        {
            AuditHandler.Trace("Enter: ZenithMaintenanceSegment.WriteMaintenanceHeader");
            byte[] buffer = maintenanceHeader.Unpack();
            AuditHandler.Trace("Exit: ZenithMaintenanceSegment.WriteMaintenanceHeader");
            return buffer;
        }

        /// <summary>
        /// This method writes the maintenace chunk pair
        /// </summary>
        /// <returns>byte array of the maintenace chunkpair</returns>
        public byte[] WriteMaintenanceChunkPair()
        {
            AuditHandler.Trace("Enter: ZenithMaintenanceSegment.WriteMaintenanceChunkPair");
            // nMTSize has to be set by LoadMaintenanceHeader from the loaded chunk size before
            // this runs.
            byte[] buffer = new byte[maintenanceHeader.nMTSize];
            byte[] tempBuffer;
            RenritiaChunkPair maintChunkPair = new RenritiaChunkPair();
            tempBuffer = maintenanceInformation[0].WriteChunk();
            Buffer.BlockCopy(tempBuffer, 0, buffer, 0, tempBuffer.Length);
            AuditHandler.Trace("Exit: ZenithMaintenanceSegment.WriteMaintenanceChunkPair");
            return buffer;
        }
    }



    /// <summary>
    /// Class representing the dotset segment of an intelliset file.
    /// </summary>
    public class ZenithDotSetSegment
    {
        //for LCF, map id 0xC1 means nvID for intelliset filename
        private const ushort INTELLISET_FILENAME_NVID = 0xC1;
        private ArrayList dotSetMapID;
        private byte[] dotDataStream;
        /// <summary>
        /// header of the dotset segment.
        /// </summary>
        public DotSetHeader dotSetHeader;
        /// <summary>
        /// dotset chunk pairs.
        /// </summary>
        public RenritiaChunkPair[] dotSetInformation;

        /// <summary>
        /// This method reads the zenith dotSet header
        /// </summary>
        /// <param name="fileBuffer">For storing chunkpair in a buffer</param>
        /// <param name="offset">For offset of the chunkpair offset</param>
        /// <returns>Returns the dotset header size</returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public int ReadDotSetHeader(byte[] fileBuffer, int offset)
        {
            AuditHandler.Trace("Enter: ReadDotSetHeader.ReadDotSetHeader");
            byte[] temp = new byte[dotSetHeader.GetSize()];
            int dotsetsettings = dotSetHeader.GetSize();
            if (fileBuffer.Length < offset + dotsetsettings)
            {
                throw new InvalidSettingsFile("Invalid Settings File");
            }
            Buffer.BlockCopy(fileBuffer, offset, temp, 0, dotSetHeader.GetSize());
            dotSetHeader = (DotSetHeader)temp.Pack(dotSetHeader.GetType());

            if (!IsValidDotSetHeader(dotSetHeader))
            {
                throw new InvalidSettingsFile("Invalid Settings File");
            }
            int headerSize = dotSetHeader.GetSize();
            AuditHandler.Trace("Exit: ReadDotSetHeader.ReadDotSetHeader");
            return headerSize;
        }

        /// <summary>
        /// Sub method that initializes the dot set type.
        /// </summary>
        /// <param name="header">DOT SET Header</param>
        /// <returns>Returns true or false</returns>
        private bool IsValidDotSetHeader(DotSetHeader header)
        {
            AuditHandler.Trace("Enter: ReadDotSetHeader.IsValidDotSetHeader");
            bool isValid = false;
            // Accepts only the ".set" tag with version 1.
            if (Utilities.ByteArrayComparer(Utilities.StrToByteArray(".set"), header.nDotSetHdr) &&
                header.nDotSetVers.Equals((ushort)1)
                )
            { isValid = true; }
            else
            {
                isValid = false;
            }
            AuditHandler.Trace("Exit: ReadDotSetHeader.IsValidDotSetHeader");
            return isValid;
        }

        /// <summary>
        /// This method reads the zenith dotSet chunk pair
        /// </summary>
        /// <param name="fileBuffer">For storing chunkpair in a buffer</param>
        /// <param name="offset">For offset of the chunkpair offset</param>
        /// <returns>Returns the intelliset offset</returns>
        public int ReadDotSetInformation(byte[] fileBuffer, int offset)
        {
            AuditHandler.Trace("Enter: ReadDotSetHeader.ReadDotSetInformation");
            int dotSetOffset = 0;
            dotSetInformation = new RenritiaChunkPair[dotSetHeader.nDotSetNum];
            for (int i = 0; i < dotSetHeader.nDotSetNum; i++)
            {
                RenritiaChunkPair dotsetChunkPair = new RenritiaChunkPair();
                if (fileBuffer.Length < offset + dotSetOffset)
                {
                    throw new InvalidSettingsFile("Invalid Settings File");
                }
                dotSetOffset += dotsetChunkPair.Read(fileBuffer, offset + dotSetOffset);
                dotSetInformation[i] = dotsetChunkPair;
            }
            AuditHandler.Trace("Exit: ReadDotSetHeader.ReadDotSetInformation");
            return dotSetOffset;
        }

        /// <summary>
        /// This method loads Intelliset filename  into Dot Set segment of a settingsfile.
        /// </summary>
        /// <param name="fileName">Intelliset filename which needs to be loaded.</param>
        /// <returns>Offset pointing to the start of dot set segment</returns>
        public int LoadDotSetInformation(string fileName)
        {
            AuditHandler.Trace("Enter: ReadDotSetHeader.LoadDotSetInformation");
            int nDotsetOffset = 0;
            dotSetInformation = new RenritiaChunkPair[1];
            dotDataStream = new byte[30];
            dotSetMapID = new ArrayList();
            // Adds a single map id that tags the data as the intelliset file name.
            dotSetMapID.Add(INTELLISET_FILENAME_NVID);
            fileName = new FileInfo(fileName).Name;
            //all .set files are labled unique_name_of_intelliset.set
            //so uptil the '.' String is filename
            fileName = fileName.Substring(0, fileName.IndexOf('.'));
            byte[] nDataBytes = Utilities.StrToByteArray(fileName);
            // The file name field is a fixed 30 bytes: shorter names are padded with zeros and
            // longer ones are cut to 30.
            if (nDataBytes.Length <= 30)
            {
                Array.Copy(nDataBytes, dotDataStream, nDataBytes.Length);
            }
            else
            {
                Array.Copy(nDataBytes, dotDataStream,30);
            }
            
            RenritiaChunkPair dotsetChunkPair = new RenritiaChunkPair();
            nDotsetOffset += dotsetChunkPair.LoadDotSetChunk(dotSetMapID, dotDataStream);
            dotSetInformation[0] = dotsetChunkPair;
            AuditHandler.Trace("Exit: ReadDotSetHeader.LoadDotSetInformation");
            return nDotsetOffset;

        }

        /// <summary>
        /// This method loads the dotset header
        /// </summary>
        /// <param name="offset">Dot Set information offset</param>
        /// <returns>dot set header</returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public int LoadDotSetHeader(int offset)
        {
            AuditHandler.Trace("Enter: ReadDotSetHeader.LoadDotSetHeader");
            int dotsetHeaderSize = 0;
            byte[] temp = new byte[dotSetHeader.GetSize()];
            dotSetHeader = (DotSetHeader)temp.Pack(dotSetHeader.GetType());
            dotSetHeader.nDotSetHdr = Utilities.StrToByteArray(".set");
            dotSetHeader.nDotSetNum = 1;
            // offset is the chunk size from LoadDotSetInformation; it sets the buffer length in
            // WriteDotSetChunkPair.
            dotSetHeader.nDotSetSize = (ushort)offset;
            dotSetHeader.nDotSetVers = 0x01;
            dotSetHeader.nDotSetCksum = 0;
            dotsetHeaderSize += dotSetHeader.GetSize();
            AuditHandler.Trace("Exit: ReadDotSetHeader.LoadDotSetHeader");
            return dotsetHeaderSize;
        }

        /// <summary>
        /// This method writes the zenith dot set header
        /// </summary>
        /// <returns>dot set header</returns>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public byte[] WriteDotSetHeader()
        {
            AuditHandler.Trace("Enter: ReadDotSetHeader.WriteDotSetHeader");
            byte[] buffer = dotSetHeader.Unpack();
            AuditHandler.Trace("Exit: ReadDotSetHeader.WriteDotSetHeader");
            return buffer;
        }

        /// <summary>
        /// This method writes the zenith dot set chunk pair
        /// </summary>
        /// <returns>Dot set Information</returns>
        public byte[] WriteDotSetChunkPair()
        {
            AuditHandler.Trace("Enter: ReadDotSetHeader.WriteDotSetChunkPair");
            byte[] buffer = new byte[dotSetHeader.nDotSetSize];
            byte[] tempBuffer;
            RenritiaChunkPair chunkPair = new RenritiaChunkPair();
            tempBuffer = dotSetInformation[0].WriteChunk();
            Buffer.BlockCopy(tempBuffer, 0, buffer, 0, tempBuffer.Length);
            AuditHandler.Trace("Exit: ReadDotSetHeader.WriteDotSetChunkPair");
            return buffer;
        }
    }
}
