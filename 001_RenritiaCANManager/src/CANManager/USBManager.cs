/*
 * Validates and refreshes a pair of security files stored in a folder on a removable USB drive,
 * deciding whether an upgrade may proceed. ReadSecurityFilesFromUSB parses READ_1.DAT and
 * READ_2.DAT, checks each file's CRC, and binds READ_2.DAT to the drive by comparing a masked CRC
 * of the WMI-reported device ID. It also checks a CRC over the names and timestamps of the OPTION
 * subfolders and their files. WriteSecurityFileToUSB regenerates both files with new random
 * padding, reusing the masked serial CRC held from the last read. The bitwise CRC helpers share
 * the static accumulator mCRC, so callers reset it and then chain calls in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Management;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.CANManager;
using System.Threading;
using Common = Renritia.Common;
using Utility = Renritia.CANManager.Utility;

namespace CANManager
{
    /// <summary>
    /// All state is static, so every caller shares one current folder, one parsed copy of each
    /// security file and one CRC accumulator.
    /// </summary>
    public class USBManager
    {
        /// <summary>
        /// READ_1.DAT holds this many random bytes plus a 2-byte CRC. Random.Next excludes the
        /// maximum, so written files carry 14 to 29 random bytes.
        /// </summary>
        public const int SECURITY_FILE_1_RANDOM_DATA_MIN_SIZE = 14;
        public const int SECURITY_FILE_1_RANDOM_DATA_MAX_SIZE = 30;
        /// <summary>
        /// Sizes of the three random blocks in the 24-byte READ_2.DAT; SecFile2InfoType sizes its
        /// arrays from these.
        /// </summary>
        public const int SECURITY_FILE_2_RANDOM_DATA_1_SIZE = 8;
        public const int SECURITY_FILE_2_RANDOM_DATA_2_SIZE = 4;
        public const int SECURITY_FILE_2_RANDOM_DATA_3_SIZE = 6;        

        /// <summary>
        /// Relative folder names that end in a backslash, ready to be combined with CurrentFolder.
        /// </summary>
        public const string USB_ROOT_FOLDER = "CARRIER\\";
        public const string USB_OPTION_FOLDER = "OPTION\\";

        /// <summary>
        /// Both files must already exist: the write methods overwrite them but never create them.
        /// </summary>
        public const string USB_SECURITY_FILE_1 = "READ_1.DAT";
        public const string USB_SECURITY_FILE_2 = "READ_2.DAT";

        /// <summary>
        /// Base folder for every path in this class. It must be set before any read or write call,
        /// because Path.Combine throws on a null path.
        /// </summary>
        private static string _currentFolder;

        /// <summary>
        /// Filled by ReadSecurityFilesFromUSB. WriteSec2USBFile later reads
        /// _secFile2.MaskedSerialNumberCRC, so a successful parse of READ_2.DAT must come before
        /// writing.
        /// </summary>
        private static SecFile1InfoType _secFile1;
        private static SecFile2InfoType _secFile2;
        /// <summary>
        /// Running CRC shared by IncrementCRCu8 and IncrementCRCbuf. Each call continues from the
        /// current value instead of starting from zero, so every computation first sets it to 0 and
        /// then feeds its fields in order.
        /// </summary>
        private static ushort mCRC;

        public static string CurrentFolder
        {
            get
            {
                return _currentFolder;
            }
            set
            {
                _currentFolder = value;
            }
        }

        /// <summary>
        /// reads the security files
        /// </summary>
        /// <returns>true for set upgrade, false to block upgrade</returns>
        public static bool ReadSecurityFilesFromUSB()
        {            
            // Sets the UI culture first so the localized resource strings shown in the message
            // boxes below use that culture.
            Thread.CurrentThread.CurrentUICulture = Utilities.dynamicCulture;
            bool ret1 = false;
            bool ret2 = false;
            // Clears all three shared flags so that an early exit or exception leaves them false
            // rather than holding results from an earlier run.
            Utility.secFile1Valid = Utility.secFile2Valid = Utility.SecureSectionValid = false;

            try
            {
                // IncrementCRCbuf at the READ_1.DAT check continues from mCRC, so it must start at
                // zero here.
                mCRC = 0;
                string filepath1 = Path.Combine(_currentFolder, USB_SECURITY_FILE_1);
                string filepath2 = Path.Combine(_currentFolder, USB_SECURITY_FILE_2);

                if (File.Exists(filepath1))
                {
                    Byte[] fileBuffer1 = null;
                    byte[] crcValueArray = null;

                    try
                    {
                        using (FileStream fs = new FileStream(filepath1, FileMode.Open, FileAccess.Read))
                        {
                            // The whole file is read into memory; both files are tiny, at most 32
                            // and exactly 24 bytes.
                            fileBuffer1 = new Byte[fs.Length];
                            fs.Read(fileBuffer1, 0, (int)fs.Length);
                            fs.Close();
                        }

                        // A length of 16 to 32 bytes means 14 to 30 random bytes plus the CRC. Any
                        // other length leaves ret1 false without showing a message.
                        if (fileBuffer1.Length <= 32 && fileBuffer1.Length >= 16)
                        {
                            _secFile1 = new SecFile1InfoType();
                            // For example, a 22-byte file gives 20 random bytes in
                            // RandomData[0..19], and bytes 20 and 21 are the CRC.
                            _secFile1.RandomDataSize = fileBuffer1.Length - 2;
                            Array.Copy(fileBuffer1, 0, _secFile1.RandomData, 0, _secFile1.RandomDataSize);

                            // The trailing CRC is stored little-endian, as BitConverter writes it
                            // on the write side.
                            crcValueArray = new byte[2];
                            Array.Copy(fileBuffer1, _secFile1.RandomDataSize, crcValueArray, 0, 2);

                            _secFile1.DataCRC = BitConverter.ToUInt16(crcValueArray, 0);

                            // Because mCRC was just zeroed, this is the CRC of the random bytes
                            // alone.
                            ushort crc16 = IncrementCRCbuf(_secFile1.RandomData, Convert.ToUInt16(_secFile1.RandomDataSize));

                            if (_secFile1.DataCRC == crc16)
                            {
                                Utility.secFile1Valid = ret1 = true;
                            }
                            else
                            {
                                Utility.secFile1Valid = ret1 = false;
                                MessageBox.Show(Common.Resources.MessageResource.READ1DATFileCorrupted, Common.Resources.MessageResource.FileCorrupted,
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    catch (IOException)
                    {
                        MessageBox.Show(Common.Resources.MessageResource.READ1DATFileInUse, Common.Resources.MessageResource.FileInUse,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(Common.Resources.MessageResource.READ1DATFileNotPresent, Common.Resources.MessageResource.DatFileNotPresent,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // READ_2.DAT is checked only after READ_1.DAT passed, so a bad first file skips
                // the second file and its messages.
                if (ret1)
                {
                    if (File.Exists(filepath2))
                    {
                        Byte[] fileBuffer2 = null;

                        try
                        {
                            using (FileStream fs = new FileStream(filepath2, FileMode.Open, FileAccess.Read))
                            {
                                fileBuffer2 = new Byte[fs.Length];
                                fs.Read(fileBuffer2, 0, (int)fs.Length);
                                fs.Close();
                            }

                            // Only an exact 24-byte file is parsed. Any other length leaves ret2
                            // false with no message.
                            if (fileBuffer2.Length == 24)
                            {
                                _secFile2 = new SecFile2InfoType();

                                // Layout: bytes 0-7 random, 8-9 masked serial CRC, 10-13 random,
                                // 14-15 secure-section CRC, 16-21 random, 22-23 CRC of bytes 0-21.
                                // This matches the order WriteSec2USBFile writes.
                                Array.Copy(fileBuffer2, 0, _secFile2.RandomData1, 0, 8);

                                byte[] data1 = new byte[2];
                                Array.Copy(fileBuffer2, 8, data1, 0, 2);
                                _secFile2.MaskedSerialNumberCRC = BitConverter.ToUInt16(data1, 0);

                                Array.Copy(fileBuffer2, 10, _secFile2.RandomData2, 0, 4);

                                byte[] data2 = new byte[2];
                                Array.Copy(fileBuffer2, 14, data2, 0, 2);
                                _secFile2.SecureSectionCRC = BitConverter.ToUInt16(data2, 0);

                                Array.Copy(fileBuffer2, 16, _secFile2.RandomData3, 0, 6);

                                byte[] dataCRC = new byte[2];
                                Array.Copy(fileBuffer2, 22, dataCRC, 0, 2);
                                _secFile2.DataCRC = BitConverter.ToUInt16(dataCRC, 0);

                                // Zeroing mCRC and then chaining the five parts in file order
                                // gives the CRC over the first 22 bytes, 8+2+4+2+6, which is what
                                // the trailing CRC holds.
                                mCRC = 0;
                                IncrementCRCbuf(_secFile2.RandomData1, Convert.ToUInt16(8));
                                IncrementCRCbuf(data1, Convert.ToUInt16(2));
                                IncrementCRCbuf(_secFile2.RandomData2, Convert.ToUInt16(4));
                                IncrementCRCbuf(data2, Convert.ToUInt16(2));

                                ushort dataCRC16 = IncrementCRCbuf(_secFile2.RandomData3, Convert.ToUInt16(6));

                                // The device binding is checked only after the file's own CRC has
                                // matched.
                                if (_secFile2.DataCRC == dataCRC16)
                                {
                                    mCRC = 0;
                                    // Recomputes the device-ID CRC for the drive now attached and
                                    // XORs it with 0xAA55, so it can be compared directly with the
                                    // masked value stored in bytes 8-9.
                                    int deviceIDCRC = BitConverter.ToUInt16(GetUSBDeviceIdCRC(), 0) ^ 0xAA55;

                                    // A mismatch means the file was written for a different drive
                                    // ID, and the upgrade is refused.
                                    if (_secFile2.MaskedSerialNumberCRC == deviceIDCRC)
                                    {
                                        Utility.secFile2Valid = ret2 = true;

                                        // Without an OPTION folder there is nothing for the
                                        // secure-section CRC to cover.
                                        DirectoryInfo optionDirInfo = new DirectoryInfo(Path.Combine(_currentFolder, USB_OPTION_FOLDER));

                                        if (optionDirInfo.Exists)
                                        {
                                            // Drops cached time-zone data so the daylight-saving
                                            // checks inside the timestamp conversion use the
                                            // current system settings.
                                            TimeZoneInfo.ClearCachedData();

                                            // The secure CRC is computed with the daylight-saving
                                            // flag set to true and then to false, and a match with
                                            // either one passes.
                                            if (ProcessSecurityCheck(_secFile2.SecureSectionCRC, true))
                                            {
                                                Utility.SecureSectionValid = true;
                                            }
                                            else if(ProcessSecurityCheck(_secFile2.SecureSectionCRC, false))
                                            {
                                                Utility.SecureSectionValid = true;
                                            }
                                            else
                                            {
                                                MessageBox.Show(Common.Resources.MessageResource.SecureCRCValidationFailed, Common.Resources.MessageResource.CRCValidation,
                                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                Utility.SecureSectionValid = false;
                                            }
                                        }
                                        else
                                        {
                                            // A missing OPTION folder is reported but still counts
                                            // as a valid secure section.
                                            MessageBox.Show(Common.Resources.MessageResource.NoOptionsFolderPresent);
                                            Utility.SecureSectionValid = true;
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show(Common.Resources.MessageResource.DeviceSerialNumberValidationfailed, Common.Resources.MessageResource.DeviceSerialNumberValidation,
                                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        Utility.secFile2Valid = ret2 = false;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(Common.Resources.MessageResource.READ2DATDataCRCFailed, Common.Resources.MessageResource.CRCValidation,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    Utility.secFile2Valid = ret2 = false;
                                }
                            }
                        }
                        catch (IOException)
                        {
                            MessageBox.Show(Common.Resources.MessageResource.READ2DATFileInUse, Common.Resources.MessageResource.FileInUse,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Common.Resources.MessageResource.READ2DATFileNotPresent, Common.Resources.MessageResource.DatFileNotPresent,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception)
            {
            }

            // True only when READ_1.DAT, READ_2.DAT and the secure section all passed. Any
            // exception in the body is swallowed, and the result is then false unless all three
            // were already set.
            return (ret1 && ret2 && Utility.SecureSectionValid);
        }

        /// <summary>
        /// Recomputes the secure-section CRC from the current OPTION tree in read mode, logs the
        /// computed and stored values, and returns whether the computed value equals
        /// secureSectionCRC.
        /// </summary>
        private static bool ProcessSecurityCheck(ushort secureSectionCRC, bool isDaylightSavingTime)
        {
            bool result = false;

            mCRC = 0;
            CANLogger.WriteLog("At Read Security Files");
            // GetSecureSectionCRC resets mCRC itself, and its two bytes are read back
            // little-endian into a ushort.
            ushort calculatedSecureSection = BitConverter.ToUInt16(GetSecureSectionCRC(false, isDaylightSavingTime), 0);
            CANLogger.WriteLog("Calculated Secure section: " + calculatedSecureSection.ToString());
            CANLogger.WriteLog("Secure section value in File: " + _secFile2.SecureSectionCRC.ToString());
            CANLogger.WriteLog("System DST Value " + TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now).ToString() +
                " DST flag from code : " + isDaylightSavingTime.ToString());

            if (secureSectionCRC == calculatedSecureSection)
            {
                result = true;

                CANLogger.WriteLog("successed dst : " + isDaylightSavingTime.ToString());
            }

            return result;
        }

        /// <summary>
        /// Returns every removable drive that is ready. Drives without media report IsReady false
        /// and are skipped, so their properties are never read.
        /// </summary>
        public static List<DriveInfo> GetUSBDevices()
        {
            List<DriveInfo> usbDevice = new List<DriveInfo>();

            DriveInfo[] arrDriveList = DriveInfo.GetDrives();
            foreach (DriveInfo di in arrDriveList)
            {
                if (di.DriveType == DriveType.Removable && di.IsReady)
                {
                    usbDevice.Add(di);
                }
            }
            
            return usbDevice;
        }

        /// <summary>
        /// True only if OPTION exists under CurrentFolder and has at least one subdirectory. Files
        /// placed directly in OPTION do not count.
        /// </summary>
        public static bool IsOptionAvailableInUSB()
        {
            bool isOptionAvailable = false;

            try
            {
                DirectoryInfo optionFolder = new DirectoryInfo(Path.Combine(_currentFolder, USB_OPTION_FOLDER));
                if (optionFolder.Exists)
                {
                    // The secure CRC walks only subdirectories and their files, so the same test
                    // decides here whether there is anything for it to cover.
                    isOptionAvailable = optionFolder.GetDirectories().Length != 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return isOptionAvailable;
        }

        /// <summary>
        /// Rewrites READ_1.DAT and then READ_2.DAT. The second is attempted only if the first was
        /// written, and the result is false when either file is absent.
        /// </summary>
        public static bool WriteSecurityFileToUSB()
        {
            string dbgMessage = "";
            if (WriteSec1USBFile(out dbgMessage))
            {
                string dbgMessage1 = "";
                if (WriteSec2USBFile(out dbgMessage1))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes 14 to 29 fresh random bytes followed by their little-endian CRC-16, giving a file
        /// of 16 to 31 bytes, which falls inside the 16-32 range the reader accepts.
        /// </summary>
        private static bool WriteSec1USBFile(out string debugData)
        {
            bool result = false;
            debugData = "";

            try
            {
                string filepath1 = Path.Combine(_currentFolder, USB_SECURITY_FILE_1);

                if (File.Exists(filepath1))
                {
                    Random rm = new Random();
                    int random1Len = rm.Next(SECURITY_FILE_1_RANDOM_DATA_MIN_SIZE, SECURITY_FILE_1_RANDOM_DATA_MAX_SIZE);
                    byte[] randData = new byte[random1Len];
                    rm.NextBytes(randData);
                    // Example: random1Len 20 gives a 22-byte file whose bytes 20-21 hold the CRC
                    // of bytes 0-19.
                    byte[] crc16 = BitConverter.GetBytes(CalculateCRC16(randData, Convert.ToUInt32(random1Len)));
                    // Array.Resize copies into a larger array, leaving two zero bytes at the end
                    // for the CRC copied next.
                    Array.Resize(ref randData, randData.Length + 2);
                    Array.Copy(crc16, 0, randData, random1Len, 2);
                    File.WriteAllBytes(filepath1, randData);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Rebuilds the 24-byte READ_2.DAT with new random blocks. It keeps the masked serial CRC
        /// taken from the last read, and either recomputes the secure-section CRC or fills that
        /// slot with random bytes.
        /// </summary>
        private static bool WriteSec2USBFile(out string debugData)
        {
            bool result = false;

            debugData = "";
            try
            {
                string filepath2 = Path.Combine(_currentFolder, USB_SECURITY_FILE_2);

                if (File.Exists(filepath2))
                {
                    Random rm = new Random();

                    byte[] randData1 = new byte[SECURITY_FILE_2_RANDOM_DATA_1_SIZE];
                    rm.NextBytes(randData1);

                    // Comes from the parsed _secFile2, so ReadSecurityFilesFromUSB must have read
                    // READ_2.DAT successfully before this runs.
                    byte[] maskedSerialNoCRC = BitConverter.GetBytes(_secFile2.MaskedSerialNumberCRC);

                    byte[] randData2 = new byte[SECURITY_FILE_2_RANDOM_DATA_2_SIZE];
                    rm.NextBytes(randData2);

                    byte[] secureCrc = new byte[2];
                    // With no option subfolders, the secure slot gets random bytes. The reader
                    // then sees no OPTION folder, or it recomputes and compares.
                    if (!IsOptionAvailableInUSB())
                    {
                        rm.NextBytes(secureCrc);
                    }
                    else
                    {
                        CANLogger.WriteLog("At Write Security Files");
                        // Computed in write mode from the current OPTION timestamps. Later reads
                        // must rebuild the same value from the same names and times.
                        secureCrc = GetSecureSectionCRC(true,false);
                        CANLogger.WriteLog("Secure CRC value at write" + secureCrc);
                    }

                    byte[] randData3 = new byte[SECURITY_FILE_2_RANDOM_DATA_3_SIZE];
                    rm.NextBytes(randData3);

                    // Offsets 0, 8, 10, 14, 16 and 22 match the layout the reader parses.
                    byte[] readData2_2 = new byte[24];
                    Array.Copy(randData1, 0, readData2_2, 0, randData1.Length);
                    Array.Copy(maskedSerialNoCRC, 0, readData2_2, SECURITY_FILE_2_RANDOM_DATA_1_SIZE, maskedSerialNoCRC.Length);
                    Array.Copy(randData2, 0, readData2_2, 10, randData2.Length);
                    Array.Copy(secureCrc, 0, readData2_2, 14, secureCrc.Length);
                    Array.Copy(randData3, 0, readData2_2, 16, randData3.Length);
                    // The trailing CRC covers bytes 0-21 and is stored little-endian in bytes
                    // 22-23.
                    Array.Copy(BitConverter.GetBytes(CalculateCRC16(readData2_2, 22)), 0, readData2_2, 22, 2);
                    File.WriteAllBytes(filepath2, readData2_2);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Writes dataBytes to filename, overwriting any existing file, and reports any exception
        /// as false instead of throwing it.
        /// </summary>
        public static bool WriteFile(string filename, byte[] dataBytes)
        {
            try
            {
                File.WriteAllBytes(filename, dataBytes);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Table-driven CRC-16 starting from 0 over the first dataLen bytes of input, independent
        /// of mCRC. dataLen must not exceed input.Length.
        /// </summary>
        public static ushort CalculateCRC16(byte[] input, uint dataLen)
        {
            ushort[] lookup_1 = {
                 0x0000, 0xC0C1 ,0xC181 ,0x0140
                , 0xC301 ,0x03C0 ,0x0280 ,0xC241
                , 0xC601 ,0x06C0 ,0x0780 ,0xC741
                , 0x0500 ,0xC5C1 ,0xC481 ,0x0440
              };

            ushort[] lookup_2 = {
                 0x0000, 0xCC01 ,0xD801 ,0x1400
                 ,0xF001 ,0x3C00 ,0x2800 ,0xE401
                 ,0xA001 ,0x6C00 ,0x7800 ,0xB401
                 ,0x5000 ,0x9C01 ,0x8801 ,0x4400                    
            };
            ushort iIndex, nextWord;
            ushort crc = 0;

            // Each byte is XORed into the low byte of crc. Its low nibble indexes lookup_1 and its
            // high nibble indexes lookup_2, and the two entries together with crc shifted right by
            // 8 form the new crc.
            for (int tick = 0; tick < dataLen; ++tick)
            {
                nextWord = (ushort)(input[tick] ^ crc);
                iIndex = (ushort)(lookup_1[(nextWord & 0x000F)] ^ lookup_2[(nextWord & 0x00F0) >> 4]);
                crc = (ushort)((crc >> 8 & 0x00FF) ^ iIndex);
            }
            return crc;
        }

        /// <summary>
        /// Feeds length bytes into the shared mCRC and returns its final value. The local crc
        /// starting at 0 is only the return value, so the result depends on what mCRC held before
        /// the call.
        /// </summary>
        private static ushort IncrementCRCbuf(byte[] input, ushort length)
        {
            ushort crc = 0x0000;
            for (int tick = 0; tick < length; ++tick)
            {
                // An empty or zero-length input returns 0 even when mCRC is non-zero, because the
                // loop never assigns crc.
                crc = IncrementCRCu8(input[tick]);
            }

            return crc;
        }

        /// <summary>
        /// Shifts one byte into mCRC least-significant bit first. Whenever the bit shifted out of
        /// mCRC differs from the data bit, 0xA001 is XORed in. It updates mCRC in place and returns
        /// it.
        /// </summary>
        private static ushort IncrementCRCu8(byte input)
        {
            ushort lsbCRC;
            ushort lsbData;
            ushort data = input;
            for (int nCount = 0; nCount < 8; nCount++)
            {
                lsbCRC = (ushort)(mCRC & 0x001);
                mCRC >>= 1;
                lsbData = (ushort)(data & 0x001);
                data >>= 1;
                if ((lsbCRC ^ lsbData) > 0)
                {
                    mCRC ^= 0xA001;
                }
            }
            return mCRC;
        }

        /// <summary>
        /// Computes the OPTION-tree CRC with mCRC reset, chaining every subfolder and file name and
        /// timestamp, then the two device-ID CRC bytes. Returns two zero bytes when OPTION is
        /// missing.
        /// </summary>
        private static byte[] GetSecureSectionCRC(bool isWrite, bool isDaylightSavingTime)
        {
            byte[] crcArray = new byte[2];

            DirectoryInfo optionSubFolder = new DirectoryInfo(Path.Combine(_currentFolder, USB_OPTION_FOLDER));
            if (optionSubFolder.Exists)
            {
                CANLogger.WriteLog("Options folder available");
                mCRC = 0x0000;

                GetSubDirTimeCRC(optionSubFolder, isWrite, isDaylightSavingTime);

                // Appending the device-ID CRC ties the secure section to the drive, so copying the
                // OPTION tree to another drive changes the result.
                IncrementCRCbuf(GetUSBDeviceIdCRC(), 2);

                crcArray = BitConverter.GetBytes(mCRC);
            }

            return crcArray;
        }

        /// <summary>
        /// Same chain as GetSecureSectionCRC, but it covers only the subfolder names, with no
        /// timestamps or files.
        /// </summary>
        private static byte[] GetSecureSectionCRCAdd()
        {
            byte[] crcArray = new byte[2];

            DirectoryInfo optionSubFolder = new DirectoryInfo(Path.Combine(_currentFolder, USB_OPTION_FOLDER));
            if (optionSubFolder.Exists)
            {
                mCRC = 0x0000;

                GetSubDirTimeCRCAdd(optionSubFolder);

                IncrementCRCbuf(GetUSBDeviceIdCRC(), 2);

                crcArray = BitConverter.GetBytes(mCRC);
            }

            return crcArray;
        }

        /// <summary>
        /// Identical in steps to GetSecureSectionCRCAdd: subfolder names only, followed by the
        /// device-ID CRC.
        /// </summary>
        private static byte[] GetSecureSectionCRCMinus()
        {
            byte[] crcArray = new byte[2];

            DirectoryInfo optionSubFolder = new DirectoryInfo(Path.Combine(_currentFolder,USB_OPTION_FOLDER));

            if (optionSubFolder.Exists)
            {
                mCRC = 0x0000;

                GetSubDirTimeCRCMinus(optionSubFolder);

                IncrementCRCbuf(GetUSBDeviceIdCRC(), 2);

                crcArray = BitConverter.GetBytes(mCRC);
            }

            return crcArray;
        }

        /// <summary>
        /// Returns the name without its extension, in upper case, and sets length to its character
        /// count. ASCII encoding makes that equal to the byte count fed into the CRC.
        /// </summary>
        private static string GetFileName(string name, ref ushort length)
        {
            string temp = Path.GetFileNameWithoutExtension(name).ToUpper();
            length = (ushort)temp.Length;

            return temp;
        }

        /// <summary>
        /// Chains into mCRC, in GetDirectories order, each first-level subfolder's upper-cased
        /// name, then its creation and last-write times as 4 bytes each, then the same three fields
        /// for each file directly inside it. Renaming, adding, removing or touching any of these
        /// items changes the CRC.
        /// </summary>
        private static void GetSubDirTimeCRC(DirectoryInfo dirInfo, bool iswrite, bool isDaylightSavingTime)
        {
            CANLogger.WriteLog("Calculating CRC Started for OPTION folder");

            foreach (DirectoryInfo subDir in dirInfo.GetDirectories())
            {
                CANLogger.WriteLog("Directory Name:" + subDir.FullName + "Creation Time: " + subDir.CreationTime.ToString() + " LastWrite Time: " + subDir.LastWriteTime.ToString());

                ushort length = 0;
                IncrementCRCbuf(GetBytes(GetFileName(subDir.Name, ref length)), length);
                IncrementCRCbuf(GetBytes(subDir.CreationTime, iswrite, isDaylightSavingTime), 4);
                IncrementCRCbuf(GetBytes(subDir.LastWriteTime, iswrite, isDaylightSavingTime), 4);

                // Only files one level down are included. Deeper folders and files placed directly
                // in OPTION are not hashed.
                foreach (FileInfo file in subDir.GetFiles())
                {
                    CANLogger.WriteLog("File Name:" + file.FullName + "Creation Time: " + file.CreationTime.ToString() + " LastWrite Time: " + file.LastWriteTime.ToString());

                    IncrementCRCbuf(GetBytes(GetFileName(file.Name, ref length)), length);
                    IncrementCRCbuf(GetBytes(file.CreationTime, iswrite, isDaylightSavingTime), 4);
                    IncrementCRCbuf(GetBytes(file.LastWriteTime, iswrite, isDaylightSavingTime), 4);
                }
            }
        }

        /// <summary>
        /// Chains only the upper-cased, extension-less subfolder names into mCRC. The caller must
        /// reset mCRC first.
        /// </summary>
        private static void GetSubDirTimeCRCAdd(DirectoryInfo dirInfo)
        {
            foreach (DirectoryInfo subDir in dirInfo.GetDirectories())
            {
                ushort length = 0;
                IncrementCRCbuf(GetBytes(GetFileName(subDir.Name, ref length)), length);
            }
        }

        private static void GetSubDirTimeCRCMinus(DirectoryInfo dirInfo)
        {
            foreach (DirectoryInfo subDir in dirInfo.GetDirectories())
            {
                ushort length = 0;
                IncrementCRCbuf(GetBytes(GetFileName(subDir.Name, ref length)), length);
            }
        }

        /// <summary>
        /// Queries WMI Win32_DiskDrive for USB disks whose media type is removable and extracts an
        /// ID from each PNPDeviceID. When several drives match, the last one enumerated wins, and
        /// the result is empty when none match.
        /// </summary>
        public static string GetUSBDeviceID()
        {
            string deviceID = "";
            try
            {
                using (ManagementClass managementClass = new ManagementClass("Win32_Diskdrive"))
                {
                    ManagementObjectCollection moc = managementClass.GetInstances();
                    if (moc != null)
                    {
                        foreach (ManagementObject search in moc)
                        {
                            if (search["InterfaceType"] != null && search["MediaType"] != null)
                            {
                                // The media type is compared in upper case for the first form and
                                // exactly, with its tab, for the second.
                                if (search["InterfaceType"].ToString() == "USB")
                                {
                                    if (search["MediaType"].ToString().ToUpper() == "REMOVABLE MEDIA"
                                            || search["MediaType"].ToString() == "Removable media other than\tfloppy")
                                    {
                                        if (search["PNPDeviceID"] != null)
                                        {
                                            string pNpIDDrive = search["PNPDeviceID"].ToString();

                                            // The ID is the text after the last backslash and
                                            // before the last "&0". For example, a PNPDeviceID of
                                            // "USBSTOR\DISK\ABC123&0" yields "ABC123".
                                            if (pNpIDDrive.IndexOf("\\") > 0)
                                            {
                                                int nStart = pNpIDDrive.LastIndexOf("\\");
                                                int nLength = pNpIDDrive.LastIndexOf("&0") - nStart - 1;
                                                deviceID = pNpIDDrive.Substring(nStart + 1, nLength);

                                                CANLogger.WriteLog("deviceID:" + deviceID);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return deviceID;
        }

        /// <summary>
        /// Returns the little-endian CRC-16 of the device ID, or two zero bytes when no ID was
        /// found. Callers feed these bytes into the masked serial check and the secure-section CRC.
        /// </summary>
        private static byte[] GetUSBDeviceIdCRC()
        {
            byte[] crcValue = new byte[2];

            try
            {
                string deviceID = GetUSBDeviceID();
                byte[] deviceIDArray = GetBytes(deviceID);
                if (!string.IsNullOrEmpty(deviceID))
                {
                    // The ASCII byte i goes to index 2*i, which places the characters as a
                    // little-endian UTF-16 string would, zero-padded to 64 bytes. That leaves room
                    // for up to 32 characters, and all 64 bytes are hashed.
                    byte[] usbCRCData = new byte[64];
                    for (int i = 0; i < deviceIDArray.Length; i++)
                    {
                        if (i == 0)
                        {
                            usbCRCData[i] = deviceIDArray[i];
                        }
                        else
                        {
                            usbCRCData[i * 2] = deviceIDArray[i];
                        }
                    }

                    crcValue = BitConverter.GetBytes(CalculateCRC16(usbCRCData, Convert.ToUInt16(usbCRCData.Length)));
                }
            }
            catch (Exception wex)
            {
                throw wex;
            }

            return crcValue;
        }

        /// <summary>
        /// ASCII gives one byte per character, which is why GetFileName's character count can serve
        /// as the byte length.
        /// </summary>
        private static byte[] GetBytes(string strName)
        {
            return Encoding.ASCII.GetBytes(strName);
        }

        private static byte[] GetBytes(Int32 nValue)
        {
            return BitConverter.GetBytes(nValue);
        }

        /// <summary>
        /// Packs the timestamp into an int and returns its 4 little-endian bytes, which the callers
        /// hash in full.
        /// </summary>
        private static byte[] GetBytes(DateTime dte,bool iswrite, bool isDaylightSavingTime)
        {
            return BitConverter.GetBytes(CovertDateTimetoInt(dte, iswrite, isDaylightSavingTime));
        }

        /// <summary>
        /// Shifts dte by one hour when the DST state of now differs from that of dte, so stored
        /// times compare under the current offset. Both mode branches apply the same adjustment and
        /// differ only in their log text. It then packs the fields into an int.
        /// </summary>
        public static int CovertDateTimetoInt(DateTime dte, bool isWriteMode, bool isDaylightSavingTime)
        {
            int dte_time = 0;

            if (!isWriteMode)
            {
                bool ISDST = TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now);

                if (ISDST && !TimeZoneInfo.Local.IsDaylightSavingTime(dte))
                {
                    dte = dte.AddHours(1);
                }
                else if (!ISDST && TimeZoneInfo.Local.IsDaylightSavingTime(dte))
                {
                    dte = dte.AddHours(-1);
                }

                CANLogger.WriteLog("Calculated date for CRC Check: Read Mode: " + dte.ToString());
            }
            else
            {
                bool ISDST = TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now);

                if (ISDST && !TimeZoneInfo.Local.IsDaylightSavingTime(dte))
                {
                    dte = dte.AddHours(1);
                }
                else if (!ISDST && TimeZoneInfo.Local.IsDaylightSavingTime(dte))
                {
                    dte = dte.AddHours(-1);
                }

                CANLogger.WriteLog("Calculated date for CRC Check: Write Mode: " + dte.ToString());
            }
            // Bit layout from the top: year minus 1980 above bit 25, month in 4 bits, day 5, hour
            // 5, minute 6, seconds halved 5. Example: 2020-06-15 10:30:20 gives 40<<25 + 6<<21 +
            // 15<<16 + 10<<11 + 30<<5 + 10 = 1355764682.
            dte_time = (dte.Year - 1980 | dte_time) << 4;
            dte_time = (dte.Month & 0xFF | dte_time) << 5;
            dte_time = (dte.Day & 0x1FF | dte_time) << 5;
            dte_time = (dte.Hour & 0xFF | dte_time) << 6;
            dte_time = (dte.Minute & 0x3FF | dte_time) << 5;
            // Seconds are stored halved, so two timestamps that differ by one second within the
            // same even pair produce the same value.
            dte_time = ((dte.Second / 2) | dte_time);
            return dte_time;
        }
    }

    /// <summary>
    /// Parsed form of READ_1.DAT. RandomData is a fixed 30-byte buffer, and RandomDataSize tells
    /// how many leading bytes are real.
    /// </summary>
    public class SecFile1InfoType
    {
        private int _randomDataSize;
        /// <summary>
        /// Thirty bytes hold the largest READ_1.DAT accepted by the reader, which is 32 bytes minus
        /// the 2 CRC bytes.
        /// </summary>
        private const int _randomDataMaxsize = 30;
        private byte[] _randomData;
        private ushort _dataCRC;

        public int RandomDataSize
        {
            get
            {
                return _randomDataSize;
            }
            set
            {
                _randomDataSize = value;
            }
        }

        public byte[] RandomData
        {
            get
            {
                return _randomData;
            }
            set
            {
                _randomData = value;
            }
        }

        public ushort DataCRC
        {
            get
            {
                return _dataCRC;
            }
            set
            {
                _dataCRC = value;
            }
        }

        public SecFile1InfoType()
        {
            _randomData = new byte[_randomDataMaxsize];
        }
    }

    /// <summary>
    /// Parsed fields of the 24-byte READ_2.DAT. The constructor allocates the three random blocks
    /// so the reader can copy into them directly.
    /// </summary>
    public class SecFile2InfoType
    {
        private byte[] _randomData1;
        private ushort _maskedSerialNumberCRC;
        private byte[] _randomData2;
        private ushort _secureSectionCRC;
        private byte[] _randomData3;
        private ushort _dataCRC;

        public byte[] RandomData1
        {
            get
            {
                return _randomData1;
            }
            set
            {
                _randomData1 = value;
            }
        }

        public ushort MaskedSerialNumberCRC
        {
            get
            {
                return _maskedSerialNumberCRC;
            }
            set
            {
                _maskedSerialNumberCRC = value;
            }
        }

        public byte[] RandomData2
        {
            get
            {
                return _randomData2;
            }
            set
            {
                _randomData2 = value;
            }
        }

        public ushort SecureSectionCRC
        {
            get
            {
                return _secureSectionCRC;
            }
            set
            {
                _secureSectionCRC = value;
            }
        }

        public byte[] RandomData3
        {
            get
            {
                return _randomData3;
            }
            set
            {
                _randomData3 = value;
            }
        }

        public ushort DataCRC
        {
            get
            {
                return _dataCRC;
            }
            set
            {
                _dataCRC = value;
            }
        }

        public SecFile2InfoType()
        {
            _randomData1 = new byte[USBManager.SECURITY_FILE_2_RANDOM_DATA_1_SIZE];
            _randomData2 = new byte[USBManager.SECURITY_FILE_2_RANDOM_DATA_2_SIZE];
            _randomData3 = new byte[USBManager.SECURITY_FILE_2_RANDOM_DATA_3_SIZE];
        }
    }
}
