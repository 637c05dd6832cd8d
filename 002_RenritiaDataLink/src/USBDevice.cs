using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.Management;

using Renritia.Common;
using Renritia.Common.Resources;

/*
 * Details of the Directories that need to be created on the USB for the Analyzer Utility.
 * Only the folders in which we are interested are shown.
 * There are othe folders also added by the XP as XP looks at the USB as though it was a removable hard disk.
 * These are the important folders that we need to know about.

   %CARRIER% folder created.	
    CARRIER\Config folder where Intelli-Set and Conditional Cards goes.
		TopLevel.set file is All Carrier and Conditional Card Settings.    
	CARRIER\ADVANCE Folder where the Advance bin file goes.

	CARRIER\DOWNLOAD - Highest level(Directory) containing the manufacturing data.
		Each Unit Model is a directory	- under the DownLoad Directory
		Each Serial Number is a file under the UnitModel No Directory
		Each Generated(Existing?) Log is a directory under each serial Number Directory 

	CARRIER\DOWNLOAD DIRECTORY STRUCTURE: ADVANCE					
							 |---- DOWNLOAD
								|	 |---- UNITMODEL No 1 (eg., WLT235N03AB)		
								|     |---- Serial No 1 (eg.,.13054600H01778)
								|	      |    |----(Existing log directory which ends with zdx Format) eg., 2013-12-18 0916.zdx
								|	      |    |----(Existing log directory which ends with zdx Format) eg., 2013-12-18 0917.zdx
								|	      |
								|	      |    |----(generated log directory which ends with dcx format) eg., 2013-12-18 0918.dcx
								|	      
								|	|----Serial No 2 (eg.,.13054600H09999)
								|	     |     |----(Existing log directory which ends with zdx Format) eg., 2013-12-18 0924.zdx
								|	     |     |----(Existing log directory which ends with zdx Format) eg., 2013-12-18 0955.zdx
								|		 |     |   
								|		 |	   |----(generated log directory which ends with dcx format)	eg., 2013-12-18 1044.dcx
								|			
								|
								|---- UNITMODEL No 2 (eg., WLT235N03AF)
								:	|---- Serial No 1 (eg., .24454322H10456)
										 |---- (Existing log directory which ends with zdx Format) eg., 2013-12-18 1124.zdx
										 |---- (Existing log directory which ends with zdx Format) eg., 2013-12-18 1133.zdx
																																	 
	More importantly during the pre-release days 
	the analyzer used to create a %CARRIER\DATAEXT\ folder for these files later changed to \CARRIER\DOWNLOAD 

	%CARRIER%\INTELSET Folder - where the extracted intelliset files are placed in this folder

	%CARRIER%\PROGRAM - where the bootloader and the controller software is decompressed and placed here.
        
  */

namespace Renritia.DataLink
{
    // Analyzer must detect USBs the same as main panel and be able to show log files, intelliset, and all other USB functions.
    // Fixes reading downloads not showing correct number of existing downloads. 
    public class USBDevice : BaseOfflineDevice
    {
        #region Constants

        //used to hold the various Directory Names
        private const string USB_CONFIG_FOLDER = "\\CARRIER\\CONFIG\\";
        private const string USB_INTELLISET_FOLDER = "\\CARRIER\\INTELSET\\";
        private const string USB_PROGRAM_FOLDER = "\\CARRIER\\PROGRAM\\";
        private const string USB_DOWNLOAD_FOLDER = "\\CARRIER\\DOWNLOAD\\";
        private const string USB_DATAEXT_FOLDER = "\\CARRIER\\DATAEXT\\";

        #endregion

        #region BaseOfflineDevice Members

        /// <summary>
        /// Gets the list of removable USB drives connected to the computer.
        /// </summary>
        /// <returns>The list of removable USB drives connected to the computer.</returns>
        public override List<DeviceInfo> GetConnectedDevices()
        {
            // Drives that fail any check are skipped silently, so an empty list means no drive
            // qualified, not that an error was reported.
            List<DeviceInfo> USBDeviceInfoList = new List<DeviceInfo>();

            try
            {
                // Get a list of all Disk Drives.
                ManagementClass mc = new ManagementClass("Win32_Diskdrive");
                foreach (ManagementObject mo in mc.GetInstances())
                {
                    if (mo["InterfaceType"] != null && mo["MediaType"] != null)
                    {
                        bool validDevice = false;

                        // Windows reports MediaType differently by OS version: major version 6
                        // gives "Removable Media", earlier versions give "Removable media other
                        // than\tfloppy" with a literal tab, so each branch matches its own string.
                        if (System.Environment.OSVersion.Version.Major == 6)
                        {
                            // ToUpper makes the version 6 check case-insensitive, while the other
                            // branch needs the exact text including the tab.
                            if (mo["InterfaceType"].ToString() == "USB" && mo["MediaType"].ToString().ToUpper() == "REMOVABLE MEDIA")
                            {
                                validDevice = true;
                            }
                        }
                        else
                        {
                            if (mo["InterfaceType"].ToString() == "USB" && mo["MediaType"].ToString() == "Removable media other than\tfloppy")
                            {
                                validDevice = true;
                            }
                        }


                        if (validDevice == true)
                        {

                            // One physical disk can carry several partitions and each partition
                            // several logical disks, so one stick may add more than one entry.
                            foreach (ManagementObject partition in mo.GetRelated("Win32_DiskPartition"))
                            {
                                foreach (ManagementObject driveObj in partition.GetRelated("Win32_LogicalDisk"))
                                {
                                    // DriveType 2 is removable in Win32_LogicalDisk; comparing the
                                    // string "2" relies on ToString of the numeric property.
                                    if (driveObj["DriveType"].ToString() == "2")    //type 2 drives are removable drives
                                    {
                                        // A failure on one drive letter is caught here so the
                                        // remaining drives are still examined.
                                        try
                                        {
                                            string driveName = driveObj["Name"].ToString(); //Name contains the drive letter		                                        
                                            // Only drives holding a Carrier folder are added.

                                            if (Directory.Exists(driveName + "\\Carrier"))
                                            {
                                                // Building the entry also tidies the stick: it moves
                                                // .set files and may move the DATAEXT folder into
                                                // DOWNLOAD.
                                                USBDeviceInfoList.Add(CreateDeviceInfo(driveName));
                                            }

                                        }
                                        catch (Exception e)
                                        {
                                            Debug.WriteLine("GetConnectedDevices(): Exception = " + e.Message);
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
                // WMI failures end the scan but still return whatever drives were found before the
                // failure.
                Debug.WriteLine("GetConnectedDevices(): Exception = " + ex.Message);
            }

            return USBDeviceInfoList;
        }


        /// <summary>
        /// Creates the DeviceInfo object for USB Device.
        /// </summary>
        /// <param name="DriveName">The drivename for which the DeviceInfo object is to be created.</param>
        /// <returns></returns>
        public DeviceInfo CreateDeviceInfo(string DriveName)
        {
            // The device name drops the last character of the drive name, e.g. "E:" gives
            // "<prefix>_E".
            DeviceInfo devInfo = new DeviceInfo();

            //Store the values in the DeviceInfo
            devInfo.deviceName = ControlResource.OfflineStorageDevice_tnUSB + "_" + DriveName.Substring(0, DriveName.Length - 1);
            //Generate GUID for the file and store it in deviceID of DeviceInfo
            devInfo.deviceID = Guid.NewGuid();
            //the drive name will be output at the MAIN screen directly
            devInfo.USBDrive = DriveName;
            //store device type in DeviceInfo
            devInfo.deviceType = enum_OfflineDevice.USB;

            // The settings list is read first because it also merges INTELSET into CONFIG and
            // removes INTELSET from the stick.
            devInfo.USBFileNames = GetIntellisetFiles(devInfo);
            //Read the incomplete folder count.'
            devInfo.numberOfExtractions = GetNumberOfDwnlds(devInfo);
            //Read the software version
            devInfo.softwareVersion = GetSoftwareVer(devInfo);

            // Disk figures are read last so free space reflects the copies and deletions done
            // above.
            DiskInfo diskInfo = Utilities.GetDiskInfo(DriveName);

            devInfo.TotalSpace = diskInfo.TotalSize;
            devInfo.FreeSpace = diskInfo.FreeSpace;
            devInfo.USBDriveVolumeLable = diskInfo.VolumeLable;

            return devInfo;
        }

        /// <summary>
        /// Gets the intelliset file from the usb device.
        /// </summary>
        /// <param name="device">The device from which the intelliset files are to be read.</param>
        /// <returns>The list of intelliset files</returns>
        private List<FileInfo> GetIntellisetFiles(DeviceInfo device)
        {
            // Returns CONFIG\*.set after merging; an empty list means neither settings folder
            // exists or holds .set files.
            List<FileInfo> usbIntellisetFiles = new List<FileInfo>();

            //Get the intelliset files from usb drive and copy them to the config folder
            DirectoryInfo usbConfigDir = new DirectoryInfo(device.USBDrive + USB_CONFIG_FOLDER);
            DirectoryInfo usbIntellisetDir = new DirectoryInfo(device.USBDrive + USB_INTELLISET_FOLDER);

            // When CONFIG exists, INTELSET files are copied over it, so a same-named file in
            // INTELSET replaces the CONFIG copy.
            if (usbConfigDir.Exists)
            {
                if (usbIntellisetDir.Exists)
                {
                    foreach (FileInfo copiedFileInfo in usbIntellisetDir.GetFiles("*.set"))
                    {
                        copiedFileInfo.CopyTo(Path.Combine(usbConfigDir.FullName, copiedFileInfo.Name), true);
                    }
                }

                foreach (FileInfo file in usbConfigDir.GetFiles("*.set"))
                {
                    usbIntellisetFiles.Add(file);
                }

            }
            else if (usbIntellisetDir.Exists)
            {
                // This check is always true in this branch because CONFIG was found missing above;
                // Refresh is needed so Exists reflects the new folder.
                if (!usbConfigDir.Exists)
                {
                    usbConfigDir.Create();
                    usbConfigDir.Refresh();
                }
                if (usbConfigDir.Exists)
                {
                    foreach (FileInfo copiedFileInfo in usbIntellisetDir.GetFiles("*.set"))
                    {
                        copiedFileInfo.CopyTo(Path.Combine(usbConfigDir.FullName, copiedFileInfo.Name), true);
                    }

                    foreach (FileInfo file in usbConfigDir.GetFiles("*.set"))
                    {
                        usbIntellisetFiles.Add(file);
                    }
                }
            }

            // INTELSET is removed after its files are copied so later reads find settings only in
            // CONFIG; failures here are ignored and the list is still returned.
            try
            {
                if (usbIntellisetDir.Exists)
                {
                    // Read-only items would make the recursive Delete throw, so the attribute is
                    // cleared first.
                    Utilities.RemoveReadOnlyAttribute(usbIntellisetDir);
                    usbIntellisetDir.Refresh();
                    usbIntellisetDir.Delete(true);
                    usbIntellisetDir.Refresh();
                }
            }
            catch { }

            return usbIntellisetFiles;
        }

        /// <summary>
        /// Not supported yet..
        /// </summary>
        /// <param name="device"></param>
        public override void CreateProgramCard(DeviceInfo device)
        {
        }

        /// <summary>
        /// Not supported yet..
        /// </summary>
        /// <param name="device"></param>
        public override void CreateSmartSetCard(DeviceInfo device)
        {
        }

        /// <summary>
        /// Not supported yet..
        /// </summary>
        /// <param name="device"></param>
        public override void CreateExtractionCard(DeviceInfo device)
        {
        }

        /// <summary>
        /// Not supported yet..
        /// </summary>
        /// <param name="device"></param>
        public override void CreateMaintanenceCard(DeviceInfo device)
        {
        }

        /// <summary>
        /// Reads file from USB device.
        /// </summary>
        /// <param name="devInfo">The device(USB Drive) which is to be accessed from the drive.</param>
        /// <returns>True if the reading of files succeeded else returns false.</returns>
        public override bool ReadFileFromDevice(DeviceInfo devInfo)
        {
            // A null device returns false without touching the drive; otherwise the result is
            // always true unless an exception escapes.
            if (devInfo != null)
            {
                // Unlike CreateDeviceInfo, this refresh also counts the .dcx downloads.
                devInfo.USBFileNames = GetIntellisetFiles(devInfo);

                //Read the software version
                devInfo.softwareVersion = GetSoftwareVer(devInfo);

                //Read the incomplete folder count
                devInfo.numberOfExtractions = GetNumberOfDwnlds(devInfo);
                //Read the advance incomplete folder count
                devInfo.advanceNumberOfExtractions = GetNumberOfAdvanceDownloads(devInfo);

                DiskInfo diskInfo = Utilities.GetDiskInfo(devInfo.USBDrive);
                devInfo.TotalSpace = diskInfo.TotalSize;
                devInfo.FreeSpace = diskInfo.FreeSpace;
                devInfo.USBDriveVolumeLable = diskInfo.VolumeLable;

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Only the first file that GetFiles returns is considered; if it is not .bin the result is
        /// empty even when another .bin file is present.
        /// </summary>
        public string GetAdvanceBinFilename(string usbDrive)
        {
            string binFilename = string.Empty;

            // The returned path is the full file path, or an empty string when no file qualifies.
            string binFolder = usbDrive + "\\CARRIER\\ADVANCE";
            if (Directory.Exists(binFolder))
            {
                string[] binFiles = Directory.GetFiles(binFolder);

                if (binFiles.Length > 0 && Path.GetExtension(binFiles[0]).ToLower() == ".bin")
                {
                    binFilename = binFiles[0];
                }
            }

            return binFilename;
        }

        /// <summary>
        /// Counts .dcx files anywhere under DOWNLOAD, falling back to DATAEXT only when DOWNLOAD is
        /// missing.
        /// </summary>
        public int GetNumberOfAdvanceDownloads(DeviceInfo devinfo)
        {
            int noOfDownLoads = 0;

            if (devinfo != null)
            {
                // Copy data from Data Ext folder and put it under Download folder 
                RenameDownloadFolder(devinfo);

                //get count of complete archive folders
                string dirPath = devinfo.USBDrive + USB_DOWNLOAD_FOLDER;
                if (Directory.Exists(dirPath))
                {
                    noOfDownLoads = Directory.GetFiles(dirPath, "*.dcx", SearchOption.AllDirectories).Length;
                }
                else
                {
                    dirPath = devinfo.USBDrive + USB_DATAEXT_FOLDER;
                    if (Directory.Exists(dirPath))
                    {
                        noOfDownLoads = Directory.GetFiles(dirPath, "*.dcx", SearchOption.AllDirectories).Length;
                    }
                }
            }

            return noOfDownLoads;
        }

        /// <summary>
        /// Writes a file to the USB Device.
        /// </summary>
        /// <param name="fileName">The file name(directory path) of the file which is to be written to the drive.</param>
        /// <param name="fileType">The type of the file which is be written to the device.</param>
        public override void WriteFileToDevice(DeviceInfo Device, string fileName, enum_FileType fileType)
        {
            // A null device is ignored without an error; file types other than SET and PROGRAM do
            // nothing.
            if (Device != null)
            {
                if (enum_FileType.SET == fileType)
                {
                    //destination directory path
                    string destCardDir = Device.USBDrive + USB_CONFIG_FOLDER;

                    if (!Directory.Exists(destCardDir))
                    {
                        Directory.CreateDirectory(destCardDir);
                    }

                    //Copy the existing intelliset files to config folder and delete the INTELSET folder   
                    DirectoryInfo intellisetDir = new DirectoryInfo(Device.USBDrive + USB_INTELLISET_FOLDER);
                    // Leftover INTELSET files are folded into CONFIG before the new file is added,
                    // so the new file wins on a name clash.
                    if (intellisetDir.Exists)
                    {
                        foreach (FileInfo copiedFileInfo in intellisetDir.GetFiles("*.set"))
                        {
                            copiedFileInfo.CopyTo(Path.Combine(destCardDir, copiedFileInfo.Name), true);
                        }
                        try
                        {
                            intellisetDir.Delete(true);
                            intellisetDir.Refresh();
                        }
                        catch { }
                    }

                    if (Directory.Exists(destCardDir))
                    {
                        //copy the intelliset file to the config directory
                        FileInfo file = new FileInfo(fileName);
                        // An existing file with the same name in CONFIG is overwritten.
                        file.CopyTo(Path.Combine(destCardDir, file.Name), true);
                    }
                }
                else if (enum_FileType.PROGRAM == fileType)
                {
                    //folder name for the program data
                    DirectoryInfo programDir = new DirectoryInfo(fileName);

                    //fully qualified destination directory 
                    string destPgmDir = Device.USBDrive + USB_PROGRAM_FOLDER;

                    //clear everything in the USB program folder
                    if (Directory.Exists(destPgmDir))
                    {
                        // The whole PROGRAM folder is removed, so only the one program folder
                        // copied below remains on the stick afterwards.
                        Directory.Delete(destPgmDir, true);
                    }

                    //recreate the program directory
                    destPgmDir = destPgmDir + programDir.Name + "\\";

                    if (!Directory.Exists(destPgmDir))
                    {
                        Directory.CreateDirectory(destPgmDir);
                    }

                    //copy the source directory into the USB program folder
                    DirectoryInfo dir = new DirectoryInfo(destPgmDir);
                    // The destination is PROGRAM\<source folder name>\, e.g. source
                    // "C:\x\SW012345" lands in "\CARRIER\PROGRAM\SW012345\".
                    CopyDirectoryContent(programDir, dir);
                }
            }
        }

        /// <summary>
        /// Not supported yet..
        /// </summary>
        /// <param name="Device"></param>
        public override void WriteCardBufDirectlyToDevice(DeviceInfo Device)
        {
        }

        /// <summary>
        /// Not supported yet..
        /// </summary>
        /// <param name="Device"></param>
        public override void RepairAttributeMemory(DeviceInfo Device)
        {
        }

        /// <summary>
        /// Not supported yet..
        /// </summary>
        /// <param name="Device">The FlashDevice object for which the card again the download data needs to be written.</param>
        /// <param name="folderName">The program folder from which the content needs to be written to the USB device.</param>
        public bool WriteProgramData(DeviceInfo Device, string folderName)
        {

            return false;
        }

        /// <summary>
        /// Not supported yet...
        /// </summary>
        /// <param name="device"></param>
        /// <param name="fileBuffer"></param>
        public override void RemoveFile(DeviceInfo device, byte[] fileBuffer)
        {

        }

        /// <summary>
        /// Not supported yet...
        /// </summary>
        /// <param name="device"></param>
        public override void CreateProgramAndIntellisetCard(DeviceInfo device)
        {
        }

        /// <summary>
        /// Not supported yet...
        /// </summary>
        /// <param name="devInfo"></param>
        public void ReadExtractionData(DeviceInfo devInfo)
        {
        }

        /// <summary>
        /// Zero is returned because USB drives are found by polling GetConnectedDevices.
        /// </summary>
        public override int RefreshConnectedDevicesList()
        {
            // Use polling of GetConnectedDevices instead for drivers that don't support RefreshClick
            return 0;
        }

        /// <summary>
        /// Erases the complete extraction data.
        /// </summary>
        /// <param name="devinfo"></param>
        public bool EraseExtractionData(DeviceInfo devinfo)
        {
            // Any exception returns false, and files deleted before it stay deleted.
            try
            {
                if (devinfo != null)
                {
                    //check and erase the zdx folders
                    DirectoryInfo cardDirInfo = new DirectoryInfo(devinfo.USBDrive + USB_DOWNLOAD_FOLDER);

                    if (cardDirInfo.Exists)
                    {
                        Utilities.RemoveReadOnlyAttribute(cardDirInfo);
                        cardDirInfo.Refresh();

                        // The flag picks which logs are erased: .dcx files only, or each folder
                        // holding a .zdx file.
                        if (Utilities.glblnIsAdvanceUSBOperation)
                        {
                            FileInfo[] listOfFile = cardDirInfo.GetFiles("*.dcx", SearchOption.AllDirectories);

                            foreach (FileInfo fileInfo in listOfFile)
                            {
                                fileInfo.Delete();
                            }
                        }
                        else
                        {
                            FileInfo[] listOfDirectories = cardDirInfo.GetFiles("*.zdx", SearchOption.AllDirectories);

                            // A .zdx hit means its parent folder is deleted with everything in it;
                            // a later hit in the same folder is skipped by the Exists check.
                            foreach (FileInfo dir in listOfDirectories)
                            {
                                if (dir.Directory.Exists)
                                {
                                    dir.Directory.Delete(true);
                                }
                            }
                        }

                        cardDirInfo.Refresh();
                    }
                    else
                    {
                        // Added for OSS changes 
                        DirectoryInfo carrierDirInfo = new DirectoryInfo(devinfo.USBDrive + USB_DATAEXT_FOLDER);

                        // Only when DOWNLOAD is missing is the older DATAEXT folder erased, and it
                        // is erased whole with no filtering by type.
                        if (carrierDirInfo.Exists)
                        {
                            Utilities.RemoveReadOnlyAttribute(carrierDirInfo);
                            carrierDirInfo.Refresh();
                            carrierDirInfo.Delete(true);
                            carrierDirInfo.Refresh();
                        }

                    }

                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // The flag is reset whatever the outcome, so each erase call uses it once and it
                // must be set again before the next .dcx erase.
                Utilities.glblnIsAdvanceUSBOperation = false;
            }
        }

        /// <summary>
        /// Erases the specified intelliset file.
        /// </summary>
        /// <param name="fileName">The file to be erased.</param>
        /// <param name="devinfo">The object of the device which has the file.</param>
        /// <returns>True if the specified file is erased else returns false.</returns>
        public bool EraseIntelisetFile(string fileName, DeviceInfo devinfo)
        {
            // A missing folder or file still returns true; false comes only from an exception.
            try
            {
                if (devinfo != null)
                {
                    //check and erase all the intellisets files
                    string fileCardDir = devinfo.USBDrive + USB_CONFIG_FOLDER;

                    if (System.IO.Directory.Exists(fileCardDir))
                    {
                        // The file name is appended to the CONFIG path, so it must be a bare name
                        // without folders.
                        string filePath = fileCardDir + fileName;

                        FileInfo fileInfo = new FileInfo(filePath);

                        if (fileInfo.Exists)
                        {
                            System.IO.File.Delete(filePath);
                        }
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Erases the program data.
        /// </summary>
        /// <param name="devinfo">Device from which the program data needs to be erased.</param>
        /// <returns>True if the program data is erased succcessfully else returns false.</returns>
        public bool EraseProgramData(DeviceInfo devinfo)
        {
            try
            {
                if (devinfo != null)
                {
                    //check and erase all the program files
                    string rootDir = devinfo.USBDrive + USB_PROGRAM_FOLDER;
                    // A missing PROGRAM folder counts as success.
                    if (Directory.Exists(rootDir))
                    {
                        Directory.Delete(rootDir, true);
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Copies recursively and overwrites files in the destination; files that exist only in the
        /// destination are kept.
        /// </summary>
        private void CopyDirectoryContent(DirectoryInfo source, DirectoryInfo destination)
        {
            if (!Directory.Exists(destination.FullName))
            {
                Directory.CreateDirectory(destination.FullName);
            }

            //Copy files
            foreach (FileInfo sourceFile in source.GetFiles())
            {
                //make a copy of the program file and overwrite the destination file
                sourceFile.CopyTo(Path.Combine(destination.ToString(), sourceFile.Name), true);
            }
            //Copy sub folders
            foreach (DirectoryInfo subSourceDir in source.GetDirectories())
            {
                // CreateSubdirectory returns the existing folder when it is already present, so
                // merging into a populated tree works.
                DirectoryInfo subDestinationDir = destination.CreateSubdirectory(subSourceDir.Name);
                CopyDirectoryContent(subSourceDir, subDestinationDir);
            }
        }

        /// <summary>
        /// Returns true only when DATAEXT was merged into DOWNLOAD and then removed; exceptions are
        /// swallowed and give false.
        /// </summary>
        private bool RenameDownloadFolder(DeviceInfo devinfo)
        {
            bool folderRenamed = false;
            try
            {
                if (devinfo != null)
                {
                    DirectoryInfo cardDirInfo = new DirectoryInfo(devinfo.USBDrive + USB_DOWNLOAD_FOLDER);
                    DirectoryInfo carrierDirInfo = new DirectoryInfo(devinfo.USBDrive + USB_DATAEXT_FOLDER);

                    if ((carrierDirInfo.Exists))
                    {
                        // Merging before deleting means a failed copy throws before DATAEXT is
                        // removed, so its data is kept.
                        CopyDirectoryContent(carrierDirInfo, cardDirInfo);
                        cardDirInfo.Refresh();
                        carrierDirInfo.Refresh();

                        if (carrierDirInfo.Exists)
                        {
                            Utilities.RemoveReadOnlyAttribute(carrierDirInfo);
                            carrierDirInfo.Refresh();
                            carrierDirInfo.Delete(true);
                            carrierDirInfo.Refresh();
                            folderRenamed = true;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            return folderRenamed;
        }

        /// <summary>
        /// Gets the number of incomplete full extractions.
        /// </summary>
        /// <param name="devinfo"></param>
        /// <returns></returns>
        private int GetNumberOfDwnlds(DeviceInfo devinfo)
        {
            // Counts .zdx files under DOWNLOAD, falling back to DATAEXT only when DOWNLOAD is
            // missing.
            int noOfDownLoads = 0;

            if (devinfo != null)
            {
                // Copy data from Data Ext folder and put it under Download folder 
                RenameDownloadFolder(devinfo);

                //get count of complete archive folders
                string dirPath = devinfo.USBDrive + USB_DOWNLOAD_FOLDER;
                if (Directory.Exists(dirPath))
                {
                    noOfDownLoads = Directory.GetFiles(dirPath, "*.zdx", SearchOption.AllDirectories).Length;
                }
                else
                {
                    dirPath = devinfo.USBDrive + USB_DATAEXT_FOLDER;
                    if (Directory.Exists(dirPath))
                    {
                        noOfDownLoads = Directory.GetFiles(dirPath, "*.zdx", SearchOption.AllDirectories).Length;
                    }
                }
            }

            return noOfDownLoads;
        }

        /// <summary>
        /// Gets the software version(s) from the usb device.
        /// </summary>
        /// <param name="device">The Device which has the software programs.</param>
        /// <returns>Software version of the specified device.</returns>
        private string GetSoftwareVer(DeviceInfo device)
        {
            //Get all the directories in the Program folder.
            DirectoryInfo usbProgramDir = new DirectoryInfo(device.USBDrive + USB_PROGRAM_FOLDER);
            string softVersions = string.Empty;

            if (usbProgramDir.Exists)
            {
                // Only the first SW* folder is used because the loop breaks after one pass.
                DirectoryInfo[] dirs = usbProgramDir.GetDirectories("SW*", SearchOption.TopDirectoryOnly);

                //Get the version numbers of the software folders
                for (int folderIndex = 0; folderIndex < dirs.Length; folderIndex++)
                {
                    string tempVer = dirs[folderIndex].Name;
                    // Characters 2 to 7 form three two-character pairs, e.g. "SW123456" gives
                    // "12.34.56"; a name shorter than 8 characters throws.
                    for (int verStartIndex = 2; verStartIndex < 8; verStartIndex += 2)
                    {
                        softVersions += tempVer.Substring(verStartIndex, 2) + ".";
                    }
                    // Drops the trailing dot left after the last pair.
                    softVersions = softVersions.Substring(0, softVersions.Length - 1);
                    break;
                }
            }

            return softVersions;
        }
        #endregion
    }
}
