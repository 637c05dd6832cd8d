using System;
using Renritia.Common.Resources;

namespace Renritia.UI
{
    public partial class OfflineStorageDeviceOperations
    {
        private ActiproSoftware.UIStudio.TabStrip.TabStripPage CreateUSBTabStripPage(String tabName, Renritia.DataLink.DeviceInfo devinfo)
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ActiproSoftware.UIStudio.TabStrip.TabStripPage uSBTabStripPage = new ActiproSoftware.UIStudio.TabStrip.TabStripPage();
            uSBTabStripPage.Tag = devinfo;
            #region Auto generated Code
            System.Windows.Forms.TableLayoutPanel tlpMain = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel tlpInfoSetting = new System.Windows.Forms.TableLayoutPanel();            
            System.Windows.Forms.PictureBox pboxUSB = new System.Windows.Forms.PictureBox();            
            System.Windows.Forms.PictureBox pxImage = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.TableLayoutPanel tlpSetingWritToCard = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.GroupBox gbSettingFiles = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.TreeView tvSettingsFolder = new System.Windows.Forms.TreeView();
            System.Windows.Forms.Button btnWriteToDevice = new System.Windows.Forms.Button();
            System.Windows.Forms.TableLayoutPanel tlpDevInfo = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Label lblUSBDev = new System.Windows.Forms.Label();
            System.Windows.Forms.Button btnRefreshCurrDevice = new System.Windows.Forms.Button();
            System.Windows.Forms.GroupBox gbCardInfo = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label lblTotalSpaceValue = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblTotalSpace = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblUSBDriveNameValue = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblUSBDriveName = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblFreeSpaceValue = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblFreeSpace = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblCurrDriveValue = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblCurrDrive = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox gbIntelisetData = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label lblSetFiles = new System.Windows.Forms.Label();
            System.Windows.Forms.LinkLabel lnkEditIntelliset = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel lnkViewIntelliset = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel lnkAddNewInteliset = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel lnkAddNewProgram = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel lnkAddNewMaintenance = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel lnkDeleteFile = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.ListView lstSETFiles = new System.Windows.Forms.ListView();
            System.Windows.Forms.GroupBox gbPgmData = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label lblCurrPgmValue = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblCurrentPgm = new System.Windows.Forms.Label();
            System.Windows.Forms.LinkLabel lnkAddProgram = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel lnkAddProgramWithZip = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel lnkDeleteProgram = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.GroupBox gbExtractData = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label lblNoOfDwnldsValue = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblNoOfDwnlds = new System.Windows.Forms.Label();
            System.Windows.Forms.LinkLabel lnlErase = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.LinkLabel lnkDownload = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.GroupBox gbStatus = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label lblStatus = new System.Windows.Forms.Label();
            System.Windows.Forms.ProgressBar pbCurrStatus = new System.Windows.Forms.ProgressBar();
            System.Windows.Forms.ProgressBar pbStatus = new System.Windows.Forms.ProgressBar();

            this.lblDataTrakCount = new System.Windows.Forms.Label();
            this.lblDataTrakCountValue = new System.Windows.Forms.Label();
            this.lblIntellisetCount = new System.Windows.Forms.Label();
            this.lblIntellisetCountValue = new System.Windows.Forms.Label();
            this.lblAdvDataTrakCount = new System.Windows.Forms.Label();
            this.lblAdvDataTrakCountValue = new System.Windows.Forms.Label();
            this.optionsInstalled = new System.Windows.Forms.TableLayoutPanel();
            // 
            // uSBTabStripPage
            // 

            uSBTabStripPage.Anchor = System.Windows.Forms.AnchorStyles.None;
            uSBTabStripPage.Controls.Add(tlpMain);
            uSBTabStripPage.Key = "TabStripPage";
            uSBTabStripPage.Location = new System.Drawing.Point(0, 21);
            uSBTabStripPage.Name = devinfo.deviceName;
            uSBTabStripPage.Size = new System.Drawing.Size(624, 557);
            uSBTabStripPage.TabIndex = 0;
            uSBTabStripPage.Text = devinfo.deviceName;
            uSBTabStripPage.Key = devinfo.deviceName;

            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 1;
            tlpMain.AllowDrop = true;
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70.38835F));
            tlpMain.Controls.Add(tlpInfoSetting, 0, 0);            
            tlpMain.Controls.Add(gbStatus, 0, 1);


            tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpMain.Location = new System.Drawing.Point(0, 0);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 2;
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0F));
            tlpMain.Size = new System.Drawing.Size(624, 557);
            tlpMain.TabIndex = 0;
            tlpMain.DragEnter += new System.Windows.Forms.DragEventHandler(tlpUSBMain_DragEnter);
            tlpMain.DragDrop += new System.Windows.Forms.DragEventHandler(tlpUSBMain_DragDrop);
            // 
            // tlpInfoSetting
            // 

            tlpInfoSetting.ColumnCount = 2;
            tlpInfoSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 71.19741F));
            tlpInfoSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.80259F));
            tlpInfoSetting.Controls.Add(tlpSetingWritToCard, 1, 0);
            tlpInfoSetting.Controls.Add(tlpDevInfo, 0, 0);
            tlpInfoSetting.Dock = System.Windows.Forms.DockStyle.Fill;

            tlpInfoSetting.Location = new System.Drawing.Point(3, 3);
            tlpInfoSetting.Name = "tlpInfoSetting";
            tlpInfoSetting.RowCount = 1;
            tlpInfoSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpInfoSetting.Size = new System.Drawing.Size(618, 502);
            tlpInfoSetting.TabIndex = 0;
            // 
            // tlpSetingWritToCard
            // 
            tlpSetingWritToCard.ColumnCount = 1;
            tlpSetingWritToCard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpSetingWritToCard.Controls.Add(gbSettingFiles, 0, 0);
            tlpSetingWritToCard.Controls.Add(btnWriteToDevice, 0, 1);
            tlpSetingWritToCard.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpSetingWritToCard.Location = new System.Drawing.Point(442, 3);
            tlpSetingWritToCard.Name = "tlpSetingWritToCard";
            tlpSetingWritToCard.RowCount = 2;
            tlpSetingWritToCard.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 92.94355F));
            tlpSetingWritToCard.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.056452F));
            tlpSetingWritToCard.Size = new System.Drawing.Size(173, 496);
            tlpSetingWritToCard.TabIndex = 1;
            // 
            // gbSettingFiles
            // 
            gbSettingFiles.Controls.Add(tvSettingsFolder);
            gbSettingFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            gbSettingFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            gbSettingFiles.Location = new System.Drawing.Point(3, 3);
            gbSettingFiles.Name = "gbSettingFiles";
            gbSettingFiles.Size = new System.Drawing.Size(167, 455);
            gbSettingFiles.TabIndex = 1;
            gbSettingFiles.TabStop = false;
            gbSettingFiles.Text = ControlResource.OfflineStorageDevice_gbSettingFiles;
            // 
            // tvSettingsFolder
            // 
            tvSettingsFolder.AllowDrop = true;
            tvSettingsFolder.BackColor = System.Drawing.SystemColors.Control;
            tvSettingsFolder.BorderStyle = System.Windows.Forms.BorderStyle.None;
            tvSettingsFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            tvSettingsFolder.ImageIndex = 0;
            tvSettingsFolder.ImageList = imageListDevice;
            tvSettingsFolder.SelectedImageIndex = 0;
            tvSettingsFolder.Location = new System.Drawing.Point(3, 16);
            tvSettingsFolder.Name = "tvSettingsFolder";
            tvSettingsFolder.Size = new System.Drawing.Size(161, 436);
            tvSettingsFolder.TabIndex = 0;
            tvSettingsFolder.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(tvSettingsFolder_ItemDrag);
            // 
            // btnWriteToDevice
            // 
            btnWriteToDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            btnWriteToDevice.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            btnWriteToDevice.ImageIndex = 6;
            btnWriteToDevice.ImageList = imageListDevice;
            btnWriteToDevice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnWriteToDevice.Location = new System.Drawing.Point(3, 464);
            btnWriteToDevice.Name = "btnWriteToDevice";
            btnWriteToDevice.Size = new System.Drawing.Size(167, 29);
            btnWriteToDevice.TabIndex = 0;
            btnWriteToDevice.Text = ControlResource.OfflineStorageDevice_btnWriteToDevice;
            btnWriteToDevice.UseVisualStyleBackColor = true;
            btnWriteToDevice.Click += new System.EventHandler(this.btnWriteToUSBDev_Click);
            // 
            // tlpDevInfo
            // 
            tlpDevInfo.ColumnCount = 1;
            tlpDevInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpDevInfo.Controls.Add(gbCardInfo, 0, 0);
            tlpDevInfo.Controls.Add(gbIntelisetData, 0, 1);
            tlpDevInfo.Controls.Add(gbPgmData, 0, 2);
            tlpDevInfo.Controls.Add(gbExtractData, 0, 3);
            tlpDevInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpDevInfo.Location = new System.Drawing.Point(3, 3);
            tlpDevInfo.Name = "tlpDevInfo";
            tlpDevInfo.RowCount = 4;
            tlpDevInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 34.85484F));
            tlpDevInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 29.8629F));
            tlpDevInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.33064F));
            tlpDevInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.75F));
            tlpDevInfo.Size = new System.Drawing.Size(433, 496);
            tlpDevInfo.TabIndex = 2;
            // 
            // gbCardInfo
            // 
            gbCardInfo.Controls.Add(lblTotalSpaceValue);
            gbCardInfo.Controls.Add(lblTotalSpace);
            gbCardInfo.Controls.Add(lblFreeSpaceValue);
            gbCardInfo.Controls.Add(lblFreeSpace);
            gbCardInfo.Controls.Add(lblCurrDriveValue);
            gbCardInfo.Controls.Add(lblCurrDrive);
            gbCardInfo.Controls.Add(lblUSBDev);
            gbCardInfo.Controls.Add(btnRefreshCurrDevice);
            gbCardInfo.Controls.Add(pboxUSB);
            gbCardInfo.Controls.Add(lblUSBDriveName);
            gbCardInfo.Controls.Add(lblUSBDriveNameValue);
            gbCardInfo.Controls.Add(optionsInstalled);
            gbCardInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            gbCardInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gbCardInfo.Location = new System.Drawing.Point(3, 3);
            gbCardInfo.Name = "gbCardInfo";
            gbCardInfo.Size = new System.Drawing.Size(427, 152);
            gbCardInfo.TabIndex = 1;
            gbCardInfo.TabStop = false;
            gbCardInfo.Text = ControlResource.OfflineStorageDevice_gbCardInfo;

            // 
            // lblUSBDev
            // 
            lblUSBDev.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblUSBDev.ForeColor = System.Drawing.Color.DarkRed;
            lblUSBDev.Location = new System.Drawing.Point(39, 82);
            lblUSBDev.Name = "lblUSBDev";
            lblUSBDev.Size = new System.Drawing.Size(145, 13);
            lblUSBDev.TabIndex = 2;
            lblUSBDev.Text = ControlResource.OfflineStorageDevice_lblUSBDev;
            // 
            // btnRefreshCurrDevice
            // 
            btnRefreshCurrDevice.AutoSize = true;
            btnRefreshCurrDevice.FlatAppearance.BorderSize = 0;
            btnRefreshCurrDevice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnRefreshCurrDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular,
                                                          System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnRefreshCurrDevice.Location = new System.Drawing.Point(57, 101);
            btnRefreshCurrDevice.Name = "btnRefreshCurrDevice";
            btnRefreshCurrDevice.BackgroundImage = Renritia.UI.Properties.Resources.RefreshEnable;
            btnRefreshCurrDevice.Size = new System.Drawing.Size(85, 28);
            btnRefreshCurrDevice.TabIndex = 3;
            btnRefreshCurrDevice.Click += new System.EventHandler(this.btnRefreshCurrDevice_Click);

            // 
            // pboxUSB
            // 
            pboxUSB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            pboxUSB.Image = global::Renritia.UI.Properties.Resources.USB2_64x64;
            pboxUSB.Location = new System.Drawing.Point(59, 22);
            pboxUSB.Name = "pboxUSB";
            pboxUSB.Size = new System.Drawing.Size(113, 62);
            pboxUSB.TabIndex = 0;
            pboxUSB.TabStop = false;
            // 
            // pxImage
            // 
            pxImage.BackColor = System.Drawing.SystemColors.Control;
            pxImage.Image = global::Renritia.UI.Properties.Resources.USB2_64x64;
            pxImage.Location = new System.Drawing.Point(73, 35);
            pxImage.Name = "pxImage";
            pxImage.Size = new System.Drawing.Size(113, 78);
            pxImage.TabIndex = 4;
            pxImage.TabStop = false;
            // 
            // lblTotalSpaceValue
            // 
            lblTotalSpaceValue.AutoSize = true;
            lblTotalSpaceValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTotalSpaceValue.Location = new System.Drawing.Point(370, 60);
            lblTotalSpaceValue.Name = "lblTotalSpaceValue";
            lblTotalSpaceValue.Size = new System.Drawing.Size(48, 13);
            lblTotalSpaceValue.TabIndex = 8;
            lblTotalSpaceValue.Text = "1000 mb";
            
            // 
            // lblTotalSpace
            // 
            lblTotalSpace.AutoSize = true;
            lblTotalSpace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTotalSpace.Location = new System.Drawing.Point(205, 60);
            lblTotalSpace.Name = "lblTotalSpace";
            lblTotalSpace.Size = new System.Drawing.Size(71, 13);
            lblTotalSpace.TabIndex = 7;
            lblTotalSpace.Text = ControlResource.OfflineStorageDevice_lblTotalSpace;

            // 
            // lblUSBDriveNameValue
            // 
            lblUSBDriveNameValue.AutoSize = true;
            lblUSBDriveNameValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblUSBDriveNameValue.Location = new System.Drawing.Point(370, 114);
            lblUSBDriveNameValue.Name = "lblUSBDriveNameValue";
            lblUSBDriveNameValue.Size = new System.Drawing.Size(48, 13);
            lblUSBDriveNameValue.TabIndex = 8;
            
            // 
            // lblUSBDriveName
            // 
            lblUSBDriveName.AutoSize = true;
            lblUSBDriveName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblUSBDriveName.Location = new System.Drawing.Point(205, 114);
            lblUSBDriveName.Name = "lblUSBDriveName";
            lblUSBDriveName.Size = new System.Drawing.Size(71, 13);
            lblUSBDriveName.TabIndex = 7;
            lblUSBDriveName.Text = ControlResource.OfflineStorageDevice_lblUSBDriveName;

            // 
            // lblFreeSpaceValue
            // 
            lblFreeSpaceValue.AutoSize = true;
            lblFreeSpaceValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblFreeSpaceValue.Location = new System.Drawing.Point(370, 87);
            lblFreeSpaceValue.Name = "lblFreeSpaceValue";
            lblFreeSpaceValue.Size = new System.Drawing.Size(42, 13);
            lblFreeSpaceValue.TabIndex = 6;
            lblFreeSpaceValue.Text = "300 mb";
            //
            // lblFreeSpace
            // 
            lblFreeSpace.AutoSize = true;
            lblFreeSpace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblFreeSpace.Location = new System.Drawing.Point(205, 87);
            lblFreeSpace.Name = "lblFreeSpace";
            lblFreeSpace.Size = new System.Drawing.Size(68, 13);
            lblFreeSpace.TabIndex = 5;
            lblFreeSpace.Text = ControlResource.OfflineStorageDevice_lblFreeSpace;
            // 
            // lblCurrDriveValue
            // 
            lblCurrDriveValue.AutoSize = true;
            lblCurrDriveValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblCurrDriveValue.Location = new System.Drawing.Point(370, 32);
            lblCurrDriveValue.Name = "lblCurrDriveValue";
            lblCurrDriveValue.Size = new System.Drawing.Size(23, 13);
            lblCurrDriveValue.TabIndex = 4;
            lblCurrDriveValue.Text = "H:\\";
            // 
            // lblCurrDrive
            // 
            lblCurrDrive.AutoSize = true;
            lblCurrDrive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblCurrDrive.Location = new System.Drawing.Point(205, 32);
            lblCurrDrive.Name = "lblCurrDrive";
            lblCurrDrive.Size = new System.Drawing.Size(38, 13);
            lblCurrDrive.TabIndex = 3;
            lblCurrDrive.Text = ControlResource.OfflineStorageDevice_lblCurrDrive;
            // 
            // gbIntelisetData
            // 
            gbIntelisetData.Controls.Add(lblSetFiles);
            gbIntelisetData.Controls.Add(lnkEditIntelliset);
            gbIntelisetData.Controls.Add(lnkAddNewInteliset);
            gbIntelisetData.Controls.Add(lnkAddNewProgram);
            gbIntelisetData.Controls.Add(lnkAddNewMaintenance);
            gbIntelisetData.Controls.Add(lnkDeleteFile);
            gbIntelisetData.Controls.Add(lstSETFiles);
            gbIntelisetData.Controls.Add(lnkViewIntelliset);
            gbIntelisetData.Dock = System.Windows.Forms.DockStyle.Fill;
            gbIntelisetData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gbIntelisetData.Location = new System.Drawing.Point(3, 161);
            gbIntelisetData.Name = "gbIntelisetData";
            gbIntelisetData.Size = new System.Drawing.Size(427, 157);
            gbIntelisetData.TabIndex = 3;
            gbIntelisetData.TabStop = false;
            gbIntelisetData.Text = ControlResource.OfflineStorageDevice_gbIntelisetData;
            // 
            // lblSetFiles
            // 
            lblSetFiles.AutoSize = true;
            lblSetFiles.Location = new System.Drawing.Point(36, 32);
            lblSetFiles.Name = "lblSetFiles";
            lblSetFiles.Size = new System.Drawing.Size(137, 13);
            lblSetFiles.TabIndex = 4;
            lblSetFiles.Text = ControlResource.OfflineStorageDevice_lblSetFiles;
            lblSetFiles.Visible = false;
            // 
            // lnkAddNewInteliset
            // 
            lnkAddNewInteliset.AutoSize = true;
            lnkAddNewInteliset.Location = new System.Drawing.Point(56, 107);
            lnkAddNewInteliset.Name = "lnkAddNewInteliset";
            lnkAddNewInteliset.Size = new System.Drawing.Size(110, 13);
            lnkAddNewInteliset.TabIndex = 2;
            lnkAddNewInteliset.TabStop = true;
            lnkAddNewInteliset.Text = ControlResource.OfflineStorageDevice_lnkAddNewInteliset;
            lnkAddNewInteliset.Click += new System.EventHandler(this.lnkUSBEdit_Click);
            // 
            // lnkAddNewProgram
            // 
            lnkAddNewProgram.AutoSize = true;
            lnkAddNewProgram.Location = new System.Drawing.Point(196, 107);
            lnkAddNewProgram.Name = "lnkAddNewInteliset";
            lnkAddNewProgram.Size = new System.Drawing.Size(110, 13);
            lnkAddNewProgram.TabIndex = 2;
            lnkAddNewProgram.TabStop = true;
            lnkAddNewProgram.Text = ControlResource.OfflineStorageDevice_lnkAddNewConfiguration;
            lnkAddNewProgram.Click += new System.EventHandler(this.lnkUSBEdit_Click);
            // 
            // lnkAddNewMaintenance
            // 
            lnkAddNewMaintenance.AutoSize = true;
            lnkAddNewMaintenance.Location = new System.Drawing.Point(56, 130);
            lnkAddNewMaintenance.Name = "lnkAddNewInteliset";
            lnkAddNewMaintenance.Size = new System.Drawing.Size(110, 13);
            lnkAddNewMaintenance.TabIndex = 2;
            lnkAddNewMaintenance.TabStop = true;
            lnkAddNewMaintenance.Text = ControlResource.OfflineStorageDevice_lnkAddNewMaintenance;
            lnkAddNewMaintenance.Click += new System.EventHandler(this.lnkUSBEdit_Click);
            // 
            // lnkEditIntelliset
            // 
            lnkEditIntelliset.AutoSize = true;
            lnkEditIntelliset.Location = new System.Drawing.Point(196, 130);
            lnkEditIntelliset.Name = "lnkEditIntelliset";
            lnkEditIntelliset.Size = new System.Drawing.Size(81, 13);
            lnkEditIntelliset.TabIndex = 3;
            lnkEditIntelliset.TabStop = true;
            lnkEditIntelliset.Text = ControlResource.OfflineStorageDevice_lnkEditIntelliset;
            lnkEditIntelliset.Enabled = false;
            lnkEditIntelliset.Click += new System.EventHandler(this.lnkUSBEdit_Click);
            // 
            // lnkViewIntelliset
            // 
            lnkViewIntelliset.AutoSize = true;
            lnkViewIntelliset.Location = new System.Drawing.Point(327, 107);
            lnkViewIntelliset.Name = "lnkViewIntelliset";
            lnkViewIntelliset.Size = new System.Drawing.Size(81, 13);
            lnkViewIntelliset.TabIndex = 3;
            lnkViewIntelliset.TabStop = true;
            lnkViewIntelliset.Text = ControlResource.OfflineStorageDevice_lnkViewIntelliset;
            lnkViewIntelliset.Enabled = false;
            lnkViewIntelliset.Click += new System.EventHandler(this.lnkUSBEdit_Click);
            // 
            // lnkDeleteFile
            // 
            lnkDeleteFile.AutoSize = true;
            lnkDeleteFile.Location = new System.Drawing.Point(327, 130);
            lnkDeleteFile.Name = "lnkDeleteFile";
            lnkDeleteFile.Size = new System.Drawing.Size(110, 13);
            lnkDeleteFile.TabIndex = 2;
            lnkDeleteFile.TabStop = true;
            lnkDeleteFile.Text = ControlResource.OfflineStorageDevice_lnkDeleteFile;
            lnkDeleteFile.Enabled = false;
            lnkDeleteFile.Click += new System.EventHandler(this.lnkUSBEdit_Click);
            // 
            // lstSETFiles
            // 
            System.Windows.Forms.ColumnHeader colFile = new System.Windows.Forms.ColumnHeader();
            colFile.Text = ControlResource.OfflineStorageDevice_colFile;
            colFile.Width = 236;
            System.Windows.Forms.ColumnHeader colSize = new System.Windows.Forms.ColumnHeader();
            colSize.Text = ControlResource.OfflineStorageDevice_colSize;
            colSize.Width = 75;
            System.Windows.Forms.ColumnHeader colType = new System.Windows.Forms.ColumnHeader();
            colType.Text = ControlResource.OfflineStorageDevice_colFileType;
            colType.Width = 75;
            lstSETFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { colFile, colSize, colType });
            lstSETFiles.FullRowSelect = true;
            lstSETFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lstSETFiles.Location = new System.Drawing.Point(29, 15);
            lstSETFiles.MultiSelect = false;
            lstSETFiles.Name = "lstSETFiles";
            lstSETFiles.Size = new System.Drawing.Size(436, 80);
            lstSETFiles.TabIndex = 0;
            lstSETFiles.UseCompatibleStateImageBehavior = false;
            lstSETFiles.View = System.Windows.Forms.View.Details;
            lstSETFiles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lstSETFiles.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstSETFiles_ItemSelectionChanged);
            lstSETFiles.Dock = System.Windows.Forms.DockStyle.Top;
            lstSETFiles.DoubleClick += new System.EventHandler(this.lstUSBSETFiles_DoubleClick);

            // 
            // gbPgmData
            // 
            gbPgmData.Controls.Add(lblCurrPgmValue);
            gbPgmData.Controls.Add(lblCurrentPgm);
            gbPgmData.Controls.Add(lnkAddProgram);
            gbPgmData.Controls.Add(lnkAddProgramWithZip);
            gbPgmData.Controls.Add(lnkDeleteProgram);
            gbPgmData.Dock = System.Windows.Forms.DockStyle.Fill;
            gbPgmData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gbPgmData.Location = new System.Drawing.Point(3, 324);
            gbPgmData.Name = "gbPgmData";
            gbPgmData.Size = new System.Drawing.Size(427, 75);
            gbPgmData.TabIndex = 4;
            gbPgmData.TabStop = false;
            gbPgmData.Text = ControlResource.OfflineStorageDevice_gbPgmData;
            // 
            // lblCurrPgmValue
            // 
            lblCurrPgmValue.AutoSize = true;
            lblCurrPgmValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblCurrPgmValue.Location = new System.Drawing.Point(174, 23);
            lblCurrPgmValue.Name = "lblCurrPgmValue";
            lblCurrPgmValue.Size = new System.Drawing.Size(49, 13);
            lblCurrPgmValue.TabIndex = 2;
            lblCurrPgmValue.Text = string.Empty;
            // 
            // lblCurrentPgm
            // 
            lblCurrentPgm.AutoSize = true;
            lblCurrentPgm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblCurrentPgm.Location = new System.Drawing.Point(56, 23);
            lblCurrentPgm.Name = "lblCurrentPgm";
            lblCurrentPgm.Size = new System.Drawing.Size(89, 13);
            lblCurrentPgm.TabIndex = 1;
            lblCurrentPgm.Text = ControlResource.OfflineStorageDevice_lblCurrentPgm;
            // 
            // lnkAddProgram
            // 
            lnkAddProgram.AutoSize = true;
            lnkAddProgram.Location = new System.Drawing.Point(290, 23);
            lnkAddProgram.Name = "lnkAddProgram";
            lnkAddProgram.Size = new System.Drawing.Size(128, 13);
            lnkAddProgram.TabIndex = 0;
            lnkAddProgram.TabStop = true;
            lnkAddProgram.Text = ControlResource.OfflineStorageDevice_lnkAddProgram;
            lnkAddProgram.Click += new System.EventHandler(this.lnkUSBEdit_Click);

            lnkAddProgramWithZip.AutoSize = true;
            lnkAddProgramWithZip.Location = new System.Drawing.Point(290, 48);
            lnkAddProgramWithZip.Name = "lnkAddProgram";
            lnkAddProgramWithZip.Size = new System.Drawing.Size(128, 13);
            lnkAddProgramWithZip.TabIndex = 0;
            lnkAddProgramWithZip.TabStop = true;
            lnkAddProgramWithZip.Text = ControlResource.OfflineStorageDevice_lnkAddProgramWithZip;
            lnkAddProgramWithZip.Click += new System.EventHandler(this.lnkUSBEdit_Click);

            // 
            // lnkDeleteProgram
            // 
            lnkDeleteProgram.AutoSize = true;
            lnkDeleteProgram.Location = new System.Drawing.Point(290, 73);
            lnkDeleteProgram.Name = "lnkDeleteProgram";
            lnkDeleteProgram.Size = new System.Drawing.Size(108, 13);
            lnkDeleteProgram.TabIndex = 0;
            lnkDeleteProgram.TabStop = true;
            lnkDeleteProgram.Text = ControlResource.OfflineStorageDevice_lnkDeleteProgram;
            lnkDeleteProgram.Click += new System.EventHandler(this.lnkUSBEdit_Click);
            // 
            // gbExtractData
            // 
            gbExtractData.Controls.Add(lblNoOfDwnldsValue);
            gbExtractData.Controls.Add(lblNoOfDwnlds);
            gbExtractData.Controls.Add(lnlErase);
            gbExtractData.Controls.Add(lnkDownload);
            gbExtractData.Dock = System.Windows.Forms.DockStyle.Fill;
            gbExtractData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gbExtractData.Location = new System.Drawing.Point(3, 405);
            gbExtractData.Name = "gbExtractData";
            gbExtractData.Size = new System.Drawing.Size(427, 88);
            gbExtractData.TabIndex = 5;
            gbExtractData.TabStop = false;
            gbExtractData.Text = ControlResource.OfflineStorageDevice_gbExtractData;
            // 
            // lblNoOfDwnldsValue
            // 
            lblNoOfDwnldsValue.AutoSize = true;
            lblNoOfDwnldsValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblNoOfDwnldsValue.Location = new System.Drawing.Point(205, 24);
            lblNoOfDwnldsValue.Name = "lblNoOfDwnldsValue";
            lblNoOfDwnldsValue.Size = new System.Drawing.Size(13, 13);
            lblNoOfDwnldsValue.TabIndex = 4;
            // 
            // lblNoOfDwnlds
            // 
            lblNoOfDwnlds.AutoSize = true;
            lblNoOfDwnlds.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblNoOfDwnlds.Location = new System.Drawing.Point(56, 24);
            lblNoOfDwnlds.Name = "lblNoOfDwnlds";
            lblNoOfDwnlds.Size = new System.Drawing.Size(120, 13);
            lblNoOfDwnlds.TabIndex = 3;
            lblNoOfDwnlds.Text = string.Format("{0}:", ControlResource.OfflineStorageDevice_lblNoOfDwnlds);
            // 
            // lnlErase
            // 
            lnlErase.AutoSize = true;
            lnlErase.Location = new System.Drawing.Point(300, 59);
            lnlErase.Name = "lnlErase";
            lnlErase.Size = new System.Drawing.Size(39, 13);
            lnlErase.TabIndex = 1;
            lnlErase.TabStop = true;
            lnlErase.Text = ElementResource.Erase;
            lnlErase.Click += new System.EventHandler(this.lnkUSBEdit_Click);
            // 
            // lnkDownload
            // 
            lnkDownload.AutoSize = true;
            lnkDownload.Location = new System.Drawing.Point(300, 24);
            lnkDownload.Name = "lnkDownload";
            lnkDownload.Size = new System.Drawing.Size(63, 13);
            lnkDownload.TabIndex = 0;
            lnkDownload.TabStop = true;
            lnkDownload.Text = ElementResource.Download;
            lnkDownload.Click += new System.EventHandler(this.lnkUSBEdit_Click);
            // 
            // gbStatus
            // 
            gbStatus.Controls.Add(lblStatus);
            gbStatus.Controls.Add(pbCurrStatus);
            gbStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            gbStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gbStatus.Location = new System.Drawing.Point(3, 511);
            gbStatus.Name = "gbStatus";
            gbStatus.Size = new System.Drawing.Size(618, 43);
            gbStatus.TabIndex = 1;
            gbStatus.TabStop = false;
            gbStatus.Text = ControlResource.OfflineStorageDevice_grbStatus;
            gbStatus.Visible = false;

            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblStatus.Location = new System.Drawing.Point(109, 20);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(80, 13);
            lblStatus.TabIndex = 4;

            // 
            // pbCurrStatus
            // 
            pbCurrStatus.Location = new System.Drawing.Point(272, 13);
            pbCurrStatus.Name = "pbCurrStatus";
            pbCurrStatus.Size = new System.Drawing.Size(190, 17);
            pbCurrStatus.TabIndex = 3;
            
            // 
            // pbStatus
            // 
            pbStatus.BackColor = System.Drawing.SystemColors.Control;
            pbStatus.ForeColor = System.Drawing.Color.RoyalBlue;
            pbStatus.Location = new System.Drawing.Point(272, 28);
            pbStatus.MarqueeAnimationSpeed = 75;
            pbStatus.Name = "pbStatus";
            pbStatus.Size = new System.Drawing.Size(190, 17);
            pbStatus.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            pbStatus.TabIndex = 14;
            pbStatus.Visible = false;


            lblDataTrakCount.Font=new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblDataTrakCount.Name = "lblDataTrakCount";
            lblDataTrakCount.Text = "DataTrak " + Renritia.Common.Resources.ControlResource.InstallOptions_Option + " :";
            lblDataTrakCount.AutoSize=true;
            this.lblDataTrakCountValue.AutoSize = true;
            this.lblDataTrakCountValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDataTrakCountValue.Name = "lblDataTrakCountValue";
            this.lblDataTrakCountValue.Text = "n Total, n Remaining.";
            this.lblIntellisetCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIntellisetCount.Name = "lblIntellisetCount";
            this.lblIntellisetCount.Text = "Intelliset " + Renritia.Common.Resources.ControlResource.InstallOptions_Option + " :";
            this.lblIntellisetCount.AutoSize = true;
            this.lblIntellisetCountValue.AutoSize = true;
            this.lblIntellisetCountValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIntellisetCountValue.Name = "lblIntellisetCountValue";
            this.lblIntellisetCountValue.Text = "n Total, n Remaining";
            this.lblAdvDataTrakCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdvDataTrakCount.Name = "lblAdvDataTrakCount";
            this.lblAdvDataTrakCount.Text = "DataTrak Advanced " + Renritia.Common.Resources.ControlResource.InstallOptions_Option + " :";
            this.lblAdvDataTrakCount.AutoSize = true;
            this.lblAdvDataTrakCount.Visible = false;
            this.lblAdvDataTrakCountValue.AutoSize = true;
            this.lblAdvDataTrakCountValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdvDataTrakCountValue.Name = "lblAdvDataTrakCountValue";
            this.lblAdvDataTrakCountValue.Text = "n Total, n Remaining.";
            this.lblAdvDataTrakCountValue.Visible = false;



            this.optionsInstalled.ColumnCount = 2;
            optionsInstalled.RowCount = 3;

            this.optionsInstalled.Controls.Add(this.lblDataTrakCount, 0, 0);
            this.optionsInstalled.Controls.Add(this.lblDataTrakCountValue, 1, 0);
            this.optionsInstalled.Controls.Add(this.lblIntellisetCount, 0, 1);
            this.optionsInstalled.Controls.Add(this.lblIntellisetCountValue, 1, 1);
            this.optionsInstalled.Controls.Add(this.lblAdvDataTrakCount, 0, 2);
            this.optionsInstalled.Controls.Add(this.lblAdvDataTrakCountValue, 1, 2);

            this.optionsInstalled.Location = new System.Drawing.Point(203, 141);
            this.optionsInstalled.Height = 75;
            this.optionsInstalled.Width = 500; 
            this.optionsInstalled.Name = "optionsinstalled";
            this.optionsInstalled.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.optionsInstalled.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.optionsInstalled.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.optionsInstalled.Visible = false;
            
            #endregion
            if (MainForm.appType == "02")
            {
                gbIntelisetData.Enabled = false;// set gb read only gbIntelisetData
                gbPgmData.Enabled = false; //set gb read only gbPgmData
            }
            return uSBTabStripPage;
        }
    }
}
