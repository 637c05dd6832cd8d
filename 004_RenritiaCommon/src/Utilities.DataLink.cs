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
        /// The characters of the text as bytes, one per character.
        /// </summary>
        public static byte[] StrToByteArray(string text)
        {
            return Encoding.ASCII.GetBytes(text);
        }

        /// <summary>
        /// The bytes as text, one character per byte.
        /// </summary>
        public static string ByteToString(byte[] bytes)
        {
            return Encoding.ASCII.GetString(bytes);
        }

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
        /// A one-byte temperature: the value times 18, cut to a whole number, in size bytes.
        /// </summary>
        public static byte[] FloatTo1Byte(float value, int size)
        {
            return IntoByte((int)(value * 18), size);
        }

        /// <summary>
        /// A one-byte temperature: the value times 18, rounded, in size bytes.
        /// </summary>
        public static byte[] FloatTo1ByteWithRound(float value, int size)
        {
            return IntoByte((int)Math.Round(value * 18, MidpointRounding.AwayFromZero), size);
        }

        /// <summary>
        /// True when both arrays hold the same bytes.
        /// </summary>
        public static bool ByteArrayComparer(byte[] first, byte[] second)
        {
            if (first == null || second == null || first.Length != second.Length)
            {
                return false;
            }
            for (int i = 0; i < first.Length; i++)
            {
                if (first[i] != second[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The bytes as decimal numbers separated by commas, for example "1,2,255".
        /// </summary>
        public static string ConvertByteArrayToCommaSeparatedString(byte[] bytes)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                if (i > 0)
                {
                    text.Append(',');
                }
                text.Append(bytes[i].ToString(culture));
            }
            return text.ToString();
        }

        /// <summary>
        /// The reverse of ConvertByteArrayToCommaSeparatedString.
        /// </summary>
        public static byte[] ConvertCommaDelimitedStringToByteArray(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return new byte[0];
            }
            string[] items = text.Split(',');
            byte[] bytes = new byte[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                bytes[i] = byte.Parse(items[i].Trim(), culture);
            }
            return bytes;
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

        /// <summary>
        /// A date as the controller clock counts it: seconds since 1 January 2009 (the reverse of
        /// ZenithManagedDateTimeConvertor).
        /// </summary>
        public static uint RenritiaUnmanagedDateTimeConvertor(DateTime time)
        {
            return (uint)(time - new DateTime(2009, 1, 1, 0, 0, 0)).TotalSeconds;
        }

        private static string ToMegaBytes(long bytes)
        {
            return (bytes / (1024.0 * 1024.0)).ToString("0.00", culture) + " MB";
        }
    }
}
