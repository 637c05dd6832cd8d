using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Renritia.Common
{
    /// <summary>
    /// The helpers and shared state of the data link (002): settings file byte conversions, the
    /// offline and live settings flags, and the offline devices' disk helpers.
    /// </summary>
    public partial class Utilities
    {
        /// <summary>
        /// The settings provider of the model whose settings are open.
        /// </summary>
        public static ProviderSettings tmpCurrentProvider;

        public static bool isModelInSameFamily;
        public static bool glblnIntellisetModelChanged;
        public static bool isOfflineConfigurationFile;
        public static bool isNgenModel;
        public static bool isFromUSB;
        public static bool glblnViewCopyIntelliset;
        public static bool glblnIsWaitWindowCancelled;
        public static bool glblnIsOverideHoldNeeded;
        public static bool glblnEditFromUSBPCCard;
        public static bool glblnEditFromPCCard;
        public static bool glIsConvertingModel;
        public static bool glIsControllerAvailable;
        public static bool glblnIsAdvanceUSBOperation;
        public static bool glblnIsDecimalDisplayedOffline;

        /// <summary>
        /// The setup mode (EnumSetupModes) of the open settings screen.
        /// </summary>
        public static int gliCurrentSetupMode;

        /// <summary>
        /// Number of compartments the connected model controls (1 to 3).
        /// </summary>
        public static int glintModelTempControl;

        /// <summary>
        /// Where the seconds of the diesel and idle hour meters sit in the standard controller's
        /// hour meter block.
        /// </summary>
        public static int glbDieselSecondsLocation;
        public static int glbIdleSecondsLocation;

        /// <summary>
        /// The id of the PC card whose settings file is being edited.
        /// </summary>
        public static string glstrDeviceID = string.Empty;

        /// <summary>
        /// Size of the maintenance segment of the last settings file read.
        /// </summary>
        public static int MaintSize;

        /// <summary>
        /// The value in size bytes, least significant byte first.
        /// </summary>
        public static byte[] IntoByte(int value, int size)
        {
            byte[] bytes = new byte[size];
            for (int i = 0; i < size; i++)
            {
                bytes[i] = (byte)(value >> (8 * i));
            }
            return bytes;
        }

        /// <summary>
        /// Sets the bytes from start up to (not including) end to value.
        /// </summary>
        public static void Memset(byte[] buffer, byte value, int start, int end)
        {
            for (int i = start; i < end && i < buffer.Length; i++)
            {
                buffer[i] = value;
            }
        }

        /// <summary>
        /// A one-byte temperature: the value times 18, rounded, in size bytes.
        /// </summary>
        public static byte[] FloatTo1ByteWithRound(float value, int size)
        {
            return IntoByte((int)Math.Round(value * 18, MidpointRounding.AwayFromZero), size);
        }

        /// <summary>
        /// Two null arrays count as equal. One null array, or a length difference, counts as
        /// unequal.
        /// </summary>
        public static bool ByteArrayComparer(byte[] fFirstVal, byte[] fSecondVal)
        {
            if ((fFirstVal == null && fSecondVal == null))
            {
                return true;
            }

            if ((fFirstVal == null || fSecondVal == null))
            {
                return false;
            }

            if (fFirstVal.Length != fSecondVal.Length)
            {
                return false;
            }

            for (int i = 0; (i < fSecondVal.Length); i = (i + 1))
            {
                if (fFirstVal[i] != fSecondVal[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// Converts the float value to 1 byte.
        /// To convert the float value into byte each element needs to be
        /// multiplied by 18.
        public static byte[] FloatTo1Byte(float value, int offset)
        {

            byte[] valueBytes = new byte[offset];

            for (int i = 0; i <= offset - 1; i++)
            {
                //1 bit returns for 0.0555 decimal
                valueBytes[i] = (byte)(value * 18);
            }
            return valueBytes;
        }

        /// <summary>
        /// Converts the Byte array to String
        /// </summary>
        /// <param name="byteArayy">Input Byte Array</param>
        /// <returns>String</returns>
        public static string ByteToString(byte[] byteArayy)
        {
            ASCIIEncoding parser = new ASCIIEncoding();
            return parser.GetString(byteArayy);
        }

        /// <summary>
        /// Converts the String to Byte array
        /// </summary>
        /// <param name="str">Input String</param>
        /// <returns>Byte array</returns>
        public static byte[] StrToByteArray(string str)
        {
            ASCIIEncoding enc = new ASCIIEncoding();
            return enc.GetBytes(str);
        }

        public static uint RenritiaUnmanagedDateTimeConvertor(DateTime date)
        {
            // Same conversion as above, but counted from 1 January 2009 instead of 1970.
            DateTime startTime = new DateTime(2009, 1, 1, 0, 0, 0, 0);
            DateTime endTime = date;
            return Convert.ToUInt32(Math.Abs((endTime - startTime).TotalSeconds));
        }

        public static DateTime ManagedDateTimeConvertor(uint time)
        {
            // Unix timestamp is seconds past epoch
            System.DateTime dtDateTime = new DateTime(1970, 1, 1);
             
                dtDateTime = dtDateTime.AddSeconds(time)   ;
                return dtDateTime;
        }

        public static byte[] ConvertCommaDelimitedStringToByteArray(string input)
        {
            // Every piece must parse as 0 to 255. An empty piece, such as the one after a trailing
            // comma, makes Convert.ToByte throw.
            string[] strArray = input.Split(',');
            byte[] retValue = new byte[strArray.Length];

            for (int i = 0; i < strArray.Length; i++)
            {
                retValue[i] = Convert.ToByte( strArray[i]);
            }

            return retValue;
        }

        public static string  ConvertByteArrayToCommaSeparatedString(byte[] input)
        {
            StringBuilder strBuilder = new StringBuilder();

            for (int i = 0; i < input.Length; i++)
            {
                strBuilder.Append(input[i].ToString() + ",");                
            }

            // Drops the trailing comma. For example, {1,2} gives "1,2". An empty array throws,
            // because the Substring length becomes -1.
            return strBuilder.ToString().Substring(0, strBuilder.ToString().Length - 1);
        }

        /// <summary>
        /// A deep copy of a serializable object (for example a table of sections).
        /// </summary>
        public static object MakeCopy(object source)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// The element of the section with the given name, or null.
        /// </summary>
        public static ISectionElement GetSectionElement(ISection section, string elementName)
        {
            foreach (ISectionElement element in section.GetSectionElements())
            {
                if (element.Name == elementName)
                {
                    return element;
                }
            }
            return null;
        }

        /// <summary>
        /// The value of the element as read into the section.
        /// </summary>
        public static string GetFormattedValue(ISection section, ISectionElement element)
        {
            return element.Value;
        }

        /// <summary>
        /// Clears the read-only flag of the folder and of every folder and file below it.
        /// </summary>
        public static void RemoveReadOnlyAttribute(DirectoryInfo directory)
        {
            if (!directory.Exists)
            {
                return;
            }
            directory.Attributes &= ~FileAttributes.ReadOnly;
            foreach (FileInfo file in directory.GetFiles())
            {
                file.Attributes &= ~FileAttributes.ReadOnly;
            }
            foreach (DirectoryInfo child in directory.GetDirectories())
            {
                RemoveReadOnlyAttribute(child);
            }
        }

        /// <summary>
        /// Size, free and used space (in MB) and label of a drive.
        /// </summary>
        public static DiskInfo GetDiskInfo(string driveName)
        {
            DiskInfo diskInfo = new DiskInfo();
            DriveInfo drive = new DriveInfo(driveName);
            diskInfo.DriveName = drive.Name;
            diskInfo.TotalSize = ToMegaBytes(drive.TotalSize);
            diskInfo.FreeSpace = ToMegaBytes(drive.AvailableFreeSpace);
            diskInfo.UsedSpace = ToMegaBytes(drive.TotalSize - drive.TotalFreeSpace);
            diskInfo.VolumeLable = drive.VolumeLabel;
            return diskInfo;
        }

        private static string ToMegaBytes(long bytes)
        {
            return (bytes / (1024.0 * 1024.0)).ToString("0.00", culture) + " MB";
        }
    }
}
