/*
 * Builds the pieces of the offline storage device screen: it starts a USB change watcher, builds
 * one tab page per device, wraps forms in hidden dockable tool windows, and checks a settings
 * file's model id against the configured providers. CreateTabStripPage builds every page's
 * controls locally and returns the page without adding it to tabStrip1. Three link fields are
 * reassigned on every page build, so they always point at the links of the page built last. The
 * tool windows are docked into dockManager as hidden tabs. ValidateAdvancedSetFile only reads
 * configuration and returns either a matching model id or an empty string.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using ActiproSoftware.ComponentModel;
using ActiproSoftware.Drawing;
using ActiproSoftware.UIStudio.Dock;
using ActiproSoftware.UIStudio.TabStrip;
using Microsoft.Win32;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.Communication;
using Renritia.DataLink;
using Renritia.Driver;
using Renritia.UI.Properties;



namespace Renritia.UI
{
    public partial class OfflineStorageDeviceOperations : BaseForm
    {
        #region Private Methods

        /// <summary>
        /// Creates a USB mass-storage watcher and routes its change notifications to
        /// OnUSBDeviceChangeEvent. The watcher is held only in a local variable. If construction,
        /// subscription or start throws, the empty catch drops the exception and the method returns
        /// normally, and the form then gets no device-change notifications from it.
        /// </summary>
        private void RegisterUSBChangeEventTrigger()
        {
            try
            {
                USBMassStorageDeviceChangeEvent objUsb = new USBMassStorageDeviceChangeEvent();
                // The handler is attached before StartUSBDeviceWatcher so that events raised once
                // the watcher is running already have a subscriber.
                objUsb.OnUSBDeviceChangeEvent += new USBMassStorageDeviceChangeEvent.USBMassStorageDeviceChange(OnUSBDeviceChangeEvent);
                objUsb.StartUSBDeviceWatcher();
            }
            catch (Exception)
            {
            } 
            
        }

        /// <summary>
        /// This function returns a tab strip page laid out for the device type passed.
        /// </summary>
        private TabStripPage CreateTabStripPage(string TabName,DeviceInfo devinfo)
        {
            // The DeviceInfo goes into Tag so any code that holds the page can read back which
            // device, and which device type, the page was built for.
            var tabStripPage = new TabStripPage();
            tabStripPage.Tag = devinfo;

            #region Layout for the First Tab Strip Page..
            
            // Every control here is a local, so after the method returns it can only be reached
            // through the page's control tree (or its event sender). The exceptions are the three
            // create links assigned to form fields further down.
            TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
            GroupBox cardInfogroupBox = new GroupBox();
            GroupBox statusgroupBox = new GroupBox();
            PictureBox pxImage = new PictureBox();
            Label lblCardType = new Label();
            Label lblCardSlotNo = new Label();
            Label lblSoftwareVersion = new Label();            
            Label lblImageName = new Label();
            Label lblDownloads = new Label();
            Button btnRefreshDevice = new Button();
            Label ValCardType = new Label();
            Label ValCardSlotNo = new Label();
            Label ValSoftwareVersion = new Label();
            Label lblStatusText = new Label();
            ProgressBar pbStatus = new ProgressBar();

            ////## Row .0 
            //// ## Card Group Box Assignment
            // Start of group box Card Info
            // 
            cardInfogroupBox.Controls.Add(ValCardType);
            // Controls are added to the group box before their properties are set. WinForms
            // applies later property changes to controls that are already parented, so this order
            // is harmless.
            cardInfogroupBox.Controls.Add(pxImage);
            cardInfogroupBox.Controls.Add(ValCardSlotNo);
            cardInfogroupBox.Controls.Add(lblImageName);
            cardInfogroupBox.Controls.Add(ValSoftwareVersion);
            cardInfogroupBox.Controls.Add(lblCardType);
            cardInfogroupBox.Controls.Add(lblCardSlotNo);
            cardInfogroupBox.Controls.Add(lblSoftwareVersion);
            cardInfogroupBox.Controls.Add(btnRefreshDevice);
            cardInfogroupBox.Controls.Add(lblDownloads);
           // 
            cardInfogroupBox.Dock = DockStyle.Fill;
            cardInfogroupBox.FlatStyle = FlatStyle.System;
            cardInfogroupBox.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            cardInfogroupBox.Location = new Point(3, 3);
            cardInfogroupBox.Name = "grpboxCardInfo";
            cardInfogroupBox.Size = new Size(618, 165);
            cardInfogroupBox.TabIndex = 0;
            cardInfogroupBox.TabStop = false;
            cardInfogroupBox.Text = ControlResource.OfflineStorageDevice_grbCardInformation;
            ////## Row .1
            //// .. Refresh Button.
            // 
            // btnRefreshDevice
            // 
            btnRefreshDevice.AutoSize = true;
            btnRefreshDevice.FlatAppearance.BorderSize = 0;
            btnRefreshDevice.FlatStyle = FlatStyle.Flat;
            btnRefreshDevice.Font = new Font("Microsoft Sans Serif", 9.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            // The refresh button sits near the bottom of the card info box: y 136 plus a height of
            // 28 reaches 164, inside the box height of 165.
            btnRefreshDevice.Location = new Point(80, 136);
            btnRefreshDevice.Name = "btnRefreshCurrDevice";
            btnRefreshDevice.BackgroundImage = Resources.RefreshEnable;
            btnRefreshDevice.Size = new Size(85, 28);
            btnRefreshDevice.TabIndex = 3;
            // Every page's refresh button uses the same btnRefreshCurrDevice_Click handler, so the
            // handler has to find out from the sender or its parents which page was clicked.
            btnRefreshDevice.Click += new EventHandler(btnRefreshCurrDevice_Click);
            //// ......... Row 1 ........
            //// .. Card Type 
            //// ............
            // lblCardType
            // 
            lblCardType.AutoSize = true;
            lblCardType.BackColor = SystemColors.Control;
            lblCardType.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblCardType.Location = new Point(274, 48);
            lblCardType.Name = "lblCardType";
            lblCardType.Size = new Size(65, 13);
            lblCardType.TabIndex = 10;
            lblCardType.Text = ControlResource.OfflineStorageDevice_lblCardType;
            // 
            // ValCardType
            // 
            ValCardType.AutoSize = true;
            ValCardType.BackColor = SystemColors.Control;
            ValCardType.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,  0);
            ValCardType.Location = new Point(398, 48);
            ValCardType.Name = "ValCardType";
            ValCardType.Size = new Size(76, 13);
            ValCardType.TabIndex = 15;
            // The card type value starts as MessageResource.None, while the slot number and
            // software version values start as empty strings.
            ValCardType.Text = MessageResource.None; 
            //// ......... Row 2
            //// .. Card Slot No
            //// ................
            // lblCardSlotNo
            // 
            lblCardSlotNo.AutoSize = true;
            lblCardSlotNo.BackColor = SystemColors.Control;
            lblCardSlotNo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblCardSlotNo.Location = new Point(274, 76);
            lblCardSlotNo.Name = "lblCardSlotNo";
            lblCardSlotNo.Size = new Size(79, 13);
            lblCardSlotNo.TabIndex = 12;
            lblCardSlotNo.Text = ControlResource.OfflineStorageDevice_lblCardSlotNo;
            // 
            // ValCardSlotNo
            // 
            ValCardSlotNo.AutoSize = true;
            ValCardSlotNo.BackColor = SystemColors.Control;
            ValCardSlotNo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,  0);
            ValCardSlotNo.Location = new Point(398, 76);
            ValCardSlotNo.Name = "ValCardSlotNo";
            ValCardSlotNo.Size = new Size(87, 13);
            ValCardSlotNo.TabIndex = 14;
            ValCardSlotNo.Text = "";
            //// ...Row 3
            //// .. Software Version
            //// ................
           // 
           // lblSoftwareVersion
           // 
            lblSoftwareVersion.AutoSize = true;
            lblSoftwareVersion.BackColor = SystemColors.Control;
            lblSoftwareVersion.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point,  0);
            lblSoftwareVersion.Location = new Point(274, 106);
            lblSoftwareVersion.Name = "lblSoftwareVersion";
            lblSoftwareVersion.Size = new Size(103, 13);
            lblSoftwareVersion.TabIndex = 11;
            lblSoftwareVersion.Text = ControlResource.OfflineStorageDevice_lblSoftwareVersion;
            // The software version caption and its value (below) are both created hidden, so that
            // row takes no visible space until something sets Visible to true.
            lblSoftwareVersion.Visible = false;
            //
            // ValSoftwareVersion
            // 
            ValSoftwareVersion.AutoSize = true;
            ValSoftwareVersion.BackColor = SystemColors.Control;
            ValSoftwareVersion.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,  0);
            ValSoftwareVersion.Location = new Point(398, 106);
            ValSoftwareVersion.Name = "ValSoftwareVersion";
            ValSoftwareVersion.Size = new Size(107, 13);
            ValSoftwareVersion.TabIndex = 13;
            ValSoftwareVersion.Text = "";
            ValSoftwareVersion.Visible = false;

            ////## Row 4
            //// ## Image Type
            // 
            // lblDownloads
            // 
            lblDownloads.AutoSize = true;
            lblDownloads.BackColor = SystemColors.Control;
            lblDownloads.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point,  0);
            lblDownloads.Location = new Point(275, 142);
            lblDownloads.Name = "lblDownloads";
            lblDownloads.Size = new Size(65, 13);
            lblDownloads.TabIndex = 1;
            lblDownloads.Text = "";
            // lblDownloads has no text and is hidden, so nothing shows at (275, 142) when the page
            // is first displayed.
            lblDownloads.Visible = false;

            ////## Row 5
            //// ## Image Type details..
            // lblImageName
            // 
            lblImageName.AutoSize = true;
            lblImageName.BackColor = SystemColors.Control;
            lblImageName.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point,  0);
            lblImageName.ForeColor = Color.DarkRed;
            lblImageName.Location = new Point(59, 116);
            lblImageName.Name = "lblImageName";
            lblImageName.Size = new Size(145, 13);
            lblImageName.TabIndex = 3;
            // Only PCMCIA gets the carrier card caption. Any other device type, including USB,
            // falls into the else branch and gets the USB storage device caption.
            if (devinfo.deviceType == enum_OfflineDevice.PCMCIA)
            {
                lblImageName.Text = ControlResource.PCCardOperations_CarrierPCCard;
            }
            else
            {
                lblImageName.Text = ControlResource.OfflineStorageDevice_tnUSB + " " + MessageResource.StorageDevice; 
            }

            ////## Row 5
            //// ## Image Icon..
            // 
            // pxImage
            // 
            pxImage.BackColor = SystemColors.Control;
            // An image, location and size are set only for PCMCIA and USB. Any other device type
            // leaves the PictureBox with no image and its default position and size. Both branches
            // use the same bounds, 113x78 at (73, 35).
            if (devinfo.deviceType == enum_OfflineDevice.PCMCIA)
            { 
                pxImage.Image = global::Renritia.UI.Properties.Resources.CarrierPCCard; 
                pxImage.Location = new Point(73, 35);
                pxImage.Size = new Size(113, 78);
            }
            else if (devinfo.deviceType == enum_OfflineDevice.USB)
            {
                pxImage.Image = global::Renritia.UI.Properties.Resources.USB2_64x64;                           
                pxImage.Location = new Point(73, 35);
                pxImage.Size = new Size(113, 78);
            }
            pxImage.Name = "pxImage";
            pxImage.TabIndex = 4;
            pxImage.TabStop = false;
            //// End of Group Box..

            //#####################################
            //##### Start of Status Group Box....
            //#####################################
            GroupBox grpboxEditPCCardFileList = new GroupBox();
            GroupBox grpBoxSettingsFolder = new GroupBox();
            TableLayoutPanel tableLayoutPanel5 = new TableLayoutPanel();
            Button btnWriteToCard = new Button();
            TreeView tvSetFolder = new TreeView();
            ListBox lstFiles = new ListBox();
            Label lblFileName = new Label();
            LinkLabel lnkCreateFile = new LinkLabel();
            LinkLabel lnkEditFile = new LinkLabel();
            LinkLabel lnkViewSetFile = new LinkLabel();
            LinkLabel lnkEraseCard = new LinkLabel();
            LinkLabel lnkEditConfCard = new LinkLabel();
            LinkLabel lnkWritePrgmToCard = new LinkLabel();
            // Unlike the other links, these three are form fields, so each call to
            // CreateTabStripPage replaces the previous references with this page's links.
            lnkCreateMaint = new LinkLabel();
            lnkCreateConfig = new LinkLabel();
            lnkCreateIntelliSet = new LinkLabel();
            TreeView tbBexFolder = new TreeView();
            // 
            // lblStatusText
            // 
            lblStatusText.AutoSize = true;
            lblStatusText.BackColor = SystemColors.Control;
            lblStatusText.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular,  GraphicsUnit.Point, 0);
            lblStatusText.Location = new Point(82, 32);
            lblStatusText.Name = "lblStatusText";
            lblStatusText.Size = new Size(57, 13);
            lblStatusText.TabIndex = 15;
            lblStatusText.Text = "";
            // 
            // pbStatus
            // 
            pbStatus.BackColor = SystemColors.Control;
            // The progress bar is a marquee and is created hidden. It shows activity without a
            // percentage once something makes it visible.
            pbStatus.ForeColor = System.Drawing.Color.RoyalBlue;
            pbStatus.Location = new Point(300, 28);
            pbStatus.MarqueeAnimationSpeed = 75;
            pbStatus.Visible = false;
            pbStatus.Name = "pbStatus";
            pbStatus.Size = new Size(190, 17);
            pbStatus.Style = ProgressBarStyle.Marquee;
            pbStatus.TabIndex = 14;
            // 
            // GroupBox...
            // 
            statusgroupBox.BackColor = SystemColors.Control;
            // The status row holds only the status text and the progress bar, placed side by side
            // at y 28–32.
            statusgroupBox.Controls.Add(lblStatusText);
            statusgroupBox.Controls.Add(pbStatus);
            statusgroupBox.Dock = DockStyle.Fill;
            statusgroupBox.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            statusgroupBox.Location = new Point(3, 491);
            statusgroupBox.Name = "grpboxStatus";
            statusgroupBox.Size = new Size(618, 63);
            statusgroupBox.TabIndex = 18;
            statusgroupBox.TabStop = false;
            statusgroupBox.Text = ControlResource.OfflineStorageDevice_grbStatus;
            //#### End of Status Group Box.
            // 
            // Main.. Page..
            // 
            tableLayoutPanel.AutoSize = true;
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            // Each control is added at an explicit cell (column, row), so the order of these Add
            // calls does not matter. Card info goes in row 0, the file/settings panel in row 1 and
            // status in row 2.
            tableLayoutPanel.Controls.Add(statusgroupBox, 0, 2);
            tableLayoutPanel.Controls.Add(cardInfogroupBox, 0, 0);
            tableLayoutPanel.Controls.Add(tableLayoutPanel5, 0, 1);
            tableLayoutPanel.Name = "tableLayoutPanel4";
            tableLayoutPanel.RowCount = 3;
            // The three row percentages add up to 100. With the 557‑pixel page height that gives
            // rows of about 167, 334 and 56 pixels, which match the 165, 311 and 63 sizes given to
            // the children plus margins only roughly.
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
            tableLayoutPanel.Dock = DockStyle.Fill;
            // FixedSize stops the 3x1 grid from growing. Adding a fourth control to this panel
            // would throw an ArgumentException instead of creating a new row.
            tableLayoutPanel.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Size = new Size(624, 557);
            tableLayoutPanel.TabIndex = 0;
            //// Write to Files Group Box
            // Folder list
            tvSetFolder.BackColor = SystemColors.Control;
            tvSetFolder.BorderStyle = BorderStyle.None;
            tvSetFolder.Dock = DockStyle.Top;
            tvSetFolder.ImageIndex = 0;
            // The tree uses the form-level imageListDevice. Index 0 is used for both normal and
            // selected nodes, so a node's icon does not change when it is selected.
            tvSetFolder.ImageList = this.imageListDevice;
            tvSetFolder.Location = new Point(3, 17);
            tvSetFolder.Name = "tvSetFolder";
            tvSetFolder.SelectedImageIndex = 0;
            tvSetFolder.Size = new Size(200, 244);
            tvSetFolder.TabIndex = 20;
            // 
            // lstFiles
            // 
            lstFiles.BackColor = SystemColors.Control;
            lstFiles.BorderStyle = BorderStyle.None;
            lstFiles.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular,  GraphicsUnit.Point, ((byte)(0)));
            lstFiles.FormattingEnabled = true;
            // The file list sits to the right of the "File Name :" caption at the same y of 49, so
            // the two read as one row.
            lstFiles.Location = new Point(155, 49);
            lstFiles.Name = "lstFiles";
            lstFiles.Size = new Size(171, 39);
            lstFiles.TabIndex = 14;
            // 
            // lblFileName
            // 
            lblFileName.AutoSize = true;
            lblFileName.BackColor = SystemColors.Control;
            lblFileName.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblFileName.Location = new Point(56, 49);
            lblFileName.Name = "lblFileName";
            lblFileName.Size = new Size(63, 13);
            lblFileName.TabIndex = 13;
            lblFileName.Text = ControlResource.OfflineStorageDevice_lblFileName + " :";
            //
            //lnkCreateFile
            //
            lnkCreateFile.AutoSize = true;
            lnkCreateFile.BackColor = SystemColors.Control;
            lnkCreateFile.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lnkCreateFile.Location = new Point(56, 93);
            lnkCreateFile.Name = "lnkCreateFile";
            lnkCreateFile.Size = new Size(150, 13);
            lnkCreateFile.TabIndex = 19;
            lnkCreateFile.TabStop = true;
            // The create and edit links start with empty text, so they show nothing until their
            // Text is assigned elsewhere.
            lnkCreateFile.Text = "";
            lnkCreateFile.Enabled = true;
            // This link and the view, edit, edit-configuration, erase and add-software links below
            // all share lnkEditFile_LinkClicked. That handler has to tell the action apart from
            // the sender.
            lnkCreateFile.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkEditFile_LinkClicked);
            // 
            // lnkViewSetFile
            // 
            lnkViewSetFile.AutoSize = true;
            lnkViewSetFile.BackColor = SystemColors.Control;
            lnkViewSetFile.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lnkViewSetFile.Location = new Point(345, 93);
            lnkViewSetFile.Name = "lnkViewSetFile";
            lnkViewSetFile.Size = new Size(150, 13);
            lnkViewSetFile.TabIndex = 19;
            lnkViewSetFile.TabStop = true;
            lnkViewSetFile.Text = ElementResource.ViewIntellisetFile;
            lnkViewSetFile.Enabled = true;
            lnkViewSetFile.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkEditFile_LinkClicked);
            //
            //lnkEditFile
            //
            lnkEditFile.AutoSize = true;
            lnkEditFile.BackColor = SystemColors.Control;
            lnkEditFile.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lnkEditFile.Location = new Point(245, 93);
            lnkEditFile.Name = "lnkEditFile";
            lnkEditFile.Size = new Size(150, 13);
            lnkEditFile.TabIndex = 19;
            lnkEditFile.TabStop = true;
            lnkEditFile.Text = "";
            lnkEditFile.Enabled = true;
            lnkEditFile.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkEditFile_LinkClicked);
            //
            //lnkEditConfCard
            //
            lnkEditConfCard.AutoSize = true;
            lnkEditConfCard.BackColor = SystemColors.Control;
            lnkEditConfCard.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lnkEditConfCard.Location = new Point(245, 121);
            lnkEditConfCard.Name = "lnkEditConfCard";
            lnkEditConfCard.Size = new Size(150, 13);
            lnkEditConfCard.TabIndex = 20;
            lnkEditConfCard.TabStop = true;
            lnkEditConfCard.Text = MessageResource.Edit + " " + ElementResource.Configuration;
            // The edit-configuration, erase and add-software links are created hidden. The other
            // links are left visible.
            lnkEditConfCard.Visible = false;
            lnkEditConfCard.Enabled = true;
            lnkEditConfCard.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkEditFile_LinkClicked);
            //
            //lnkEraseCard
            //
            lnkEraseCard.AutoSize = true;
            lnkEraseCard.BackColor = SystemColors.Control;
            lnkEraseCard.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lnkEraseCard.Location = new Point(56, 121);
            lnkEraseCard.Name = "lnkEraseCard";
            lnkEraseCard.Size = new Size(150, 13);
            lnkEraseCard.TabIndex = 20;
            lnkEraseCard.TabStop = true;
            lnkEraseCard.Text = ElementResource.Erase + " " + MessageResource.Card;
            lnkEraseCard.Visible = false;
            lnkEraseCard.Enabled = true;
            lnkEraseCard.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkEditFile_LinkClicked);

            //lnkWritePrgmToCard
            //
            lnkWritePrgmToCard.AutoSize = true;
            lnkWritePrgmToCard.BackColor = SystemColors.Control;
            lnkWritePrgmToCard.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lnkWritePrgmToCard.Location = new Point(56, 149);
            lnkWritePrgmToCard.Name = "lnkWritePrgmToCard";
            lnkWritePrgmToCard.Size = new Size(150, 13);
            lnkWritePrgmToCard.TabIndex = 19;
            lnkWritePrgmToCard.TabStop = true;
            lnkWritePrgmToCard.Text = ElementResource.AddMicroSoftware;
            lnkWritePrgmToCard.Visible = false;
            lnkWritePrgmToCard.Enabled = true;
            lnkWritePrgmToCard.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkEditFile_LinkClicked);
            //
            // lnkCreateMaint
            //
            lnkCreateMaint.AutoSize = true;
            lnkCreateMaint.BackColor = SystemColors.Control;
            lnkCreateMaint.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // lnkCreateMaint, lnkWritePrgmToCard and lnkCreateIntelliSet all sit at (56, 149), and
            // lnkCreateConfig shares (56, 121) with lnkEraseCard. When more than one link in a
            // pair or trio is visible, they overlap and the one on top covers the others.
            lnkCreateMaint.Location = new Point(56, 149);
            lnkCreateMaint.Name = "lnkCreateMaint";
            lnkCreateMaint.Size = new Size(150, 13);
            lnkCreateMaint.TabIndex = 19;
            lnkCreateMaint.TabStop = true;
            lnkCreateMaint.Enabled = true;
            lnkCreateMaint.Text = MessageResource.CreateNew + " " + ElementResource.Maintenance;
            // The handler is attached through the field. This is the same object as the one just
            // configured, because the field was assigned earlier in this method.
            this.lnkCreateMaint.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkCreateMaint_LinkClicked);
            // 
            // lnkCreateIntelliSet
            // 
            lnkCreateIntelliSet.AutoSize = true;
            lnkCreateIntelliSet.BackColor = SystemColors.Control;
            lnkCreateIntelliSet.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lnkCreateIntelliSet.Location = new Point(56, 149);
            lnkCreateIntelliSet.Name = "lnkCreateIntelliSet";
            lnkCreateIntelliSet.Size = new Size(150, 13);
            lnkCreateIntelliSet.TabIndex = 19;
            lnkCreateIntelliSet.TabStop = true;
            lnkCreateIntelliSet.Enabled = true;
            lnkCreateIntelliSet.Text = MessageResource.CreateNew + " " + ElementResource.Intelliset;
            // The IntelliSet link is wired to lnkCreateConfig_LinkClicked, the same handler as
            // lnkCreateConfig below. That handler receives both links as the sender.
            this.lnkCreateIntelliSet.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkCreateConfig_LinkClicked);
            // 
            // lnkCreateConfig
            // 
            lnkCreateConfig.AutoSize = true;
            lnkCreateConfig.BackColor = SystemColors.Control;
            lnkCreateConfig.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lnkCreateConfig.Location = new Point(56, 121);
            lnkCreateConfig.Name = "lnkCreateConfig";
            lnkCreateConfig.Size = new Size(150, 13);
            lnkCreateConfig.TabIndex = 19;
            lnkCreateConfig.TabStop = true;
            lnkCreateConfig.Enabled = true;
            lnkCreateConfig.Text = MessageResource.CreateNew + " " + ElementResource.Configuration;
            this.lnkCreateConfig.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkCreateConfig_LinkClicked);

            //// This group box contains the 'Edit PCCard data file list' and various
            //// operations that can be performed on the file list. 
            // 
            // grpboxEditPCCardFileList
            // 
            grpboxEditPCCardFileList.Controls.Add(lnkEraseCard);
            grpboxEditPCCardFileList.Controls.Add(lnkEditFile);
            grpboxEditPCCardFileList.Controls.Add(lstFiles);
            grpboxEditPCCardFileList.Controls.Add(lblFileName);
            grpboxEditPCCardFileList.Controls.Add(lnkCreateFile);
            grpboxEditPCCardFileList.Controls.Add(lnkEditConfCard);
            grpboxEditPCCardFileList.Controls.Add(lnkWritePrgmToCard);
            grpboxEditPCCardFileList.Controls.Add(lnkCreateIntelliSet);
            grpboxEditPCCardFileList.Controls.Add(lnkCreateConfig);
            grpboxEditPCCardFileList.Controls.Add(lnkCreateMaint);
            grpboxEditPCCardFileList.Controls.Add(lnkViewSetFile);
            grpboxEditPCCardFileList.Dock = DockStyle.Fill;
            grpboxEditPCCardFileList.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            grpboxEditPCCardFileList.Location = new Point(3, 3);
            grpboxEditPCCardFileList.Name = "grpBoxEditPCCardData";
            grpboxEditPCCardFileList.Size = new Size(400, 305);
            grpboxEditPCCardFileList.TabIndex = 23;
            grpboxEditPCCardFileList.TabStop = false;
            grpboxEditPCCardFileList.Text = ControlResource.OfflineStorageDevice_grpBoxEditPCCardData;
            // 
            // btnWriteToCard
            // 
            btnWriteToCard.Dock = DockStyle.Bottom;
            btnWriteToCard.FlatStyle = FlatStyle.Popup;
            btnWriteToCard.AutoEllipsis = true;
            btnWriteToCard.ImageList = this.imageListDevice;
            // Image 6 of imageListDevice is drawn on the left of the write button. The button
            // starts disabled, so a click cannot reach btnWriteToCard_Click until it is enabled.
            btnWriteToCard.ImageIndex = 6;
            btnWriteToCard.ImageAlign = ContentAlignment.MiddleLeft;
            btnWriteToCard.Location = new Point(3, 267);
            btnWriteToCard.Name = "btnWriteToCard";
            btnWriteToCard.Size = new Size(200, 35);
            btnWriteToCard.TabIndex = 21;
            btnWriteToCard.Text = ControlResource.OfflineStorageDevice_btnWriteToCard;
            btnWriteToCard.UseVisualStyleBackColor = true;
            btnWriteToCard.Enabled = false;
            btnWriteToCard.Click += new EventHandler(btnWriteToCard_Click);
            //// ..Settings Folder..
            // 
            // tbBexFolder
            // 
            tbBexFolder.BackColor = SystemColors.Control;
            tbBexFolder.BorderStyle = BorderStyle.None;
            tbBexFolder.Dock = DockStyle.Top;
            tbBexFolder.ImageIndex = 0;
            tbBexFolder.ImageList = this.imageListDevice;
            tbBexFolder.Location = new Point(3, 17);
            tbBexFolder.Name = "tbBexFolder";
            tbBexFolder.SelectedImageIndex = 0;
            tbBexFolder.Size = new Size(200, 244);
            tbBexFolder.TabIndex = 20;
            // 
            // grpBoxSettingsFolder
            // 
            grpBoxSettingsFolder.Controls.Add(btnWriteToCard);
            grpBoxSettingsFolder.Controls.Add(tvSetFolder);
            grpBoxSettingsFolder.Dock = DockStyle.Fill;
            grpBoxSettingsFolder.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            grpBoxSettingsFolder.Location = new Point(409, 3);
            grpBoxSettingsFolder.Name = "grpBoxSettingsFolder";
            grpBoxSettingsFolder.Size = new Size(206, 305);
            grpBoxSettingsFolder.TabIndex = 22;
            grpBoxSettingsFolder.TabStop = false;
            grpBoxSettingsFolder.Text = ControlResource.OfflineStorageDevice_grbSettingsFolder;
            // Disabling the settings group box also disables the tree and write button inside it,
            // whatever their own Enabled values.
            grpBoxSettingsFolder.Enabled = false;
            //// Assign EditPCCardFiles and SettingsFolder GroupBoxes to
            //// a containter.
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.ColumnCount = 2;
            // The two column percentages add up to 100. Across the 618‑pixel width they give about
            // 406 and 212 pixels, which fits the 400‑wide file-list box at x 3 and the 206‑wide
            // settings box at x 409 once margins are counted.
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65.69579F));
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 34.30421F));
            // Settings goes in column 1 and the file list in column 0. As with the outer panel,
            // the explicit cells make the order of the Add calls unimportant.
            tableLayoutPanel5.Controls.Add(grpBoxSettingsFolder, 1, 0);
            tableLayoutPanel5.Controls.Add(grpboxEditPCCardFileList, 0, 0);
            tableLayoutPanel5.Dock = DockStyle.Fill;
            tableLayoutPanel5.Location = new Point(3, 174);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 1;
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel5.Size = new Size(618, 311);
            tableLayoutPanel5.TabIndex = 1;

       
            // tabStripPage mods...
            // 
            tabStripPage.Anchor = AnchorStyles.None;
            tabStripPage.BackgroundFill = new ActiproSoftware.Drawing.SolidColorBackgroundFill(System.Drawing.SystemColors.Control);
            tabStripPage.Controls.Add(tableLayoutPanel);
            // Key and Text are both set to TabName, so a page can be found by the same name that
            // is shown on its tab.
            tabStripPage.Key = TabName;
            tabStripPage.Location = new Point(0, 21);
            tabStripPage.Name = "tabStripPage2";
            tabStripPage.Size = new Size(624, 557);
            tabStripPage.TabIndex = 1;
            tabStripPage.Text = TabName;

            // This sets the form-level tabStrip1, not the new page, so every page build repeats
            // the same Dock assignment on the shared strip.
            tabStrip1.Dock = DockStyle.Fill;
            #endregion

            // The page is returned detached, and adding it to a tab strip is left to whoever calls
            // this method.
            return tabStripPage;
        }

        /// <summary>
        /// Hosts a form inside a Actipro ToolWindow. TopLevel must be false first, because WinForms
        /// throws when a top-level form is added to another control's Controls collection.
        /// </summary>
        private ToolWindow CreateToolWindow(BaseForm form)
        {
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            form.StartPosition = FormStartPosition.CenterParent;

            ToolWindow toolWindow = new ToolWindow();
            toolWindow.Controls.Add(form);
            toolWindow.DockManager = dockManager;
            toolWindow.Text = form.Text;
            // A non-top-level form stays hidden until Visible is set, so without this line the
            // tool window would open empty.
            form.Visible = true;

            toolWindow.Dock = DockStyle.Fill;
            // The key is the form's full type name. Two tool windows built from forms of the same
            // class therefore get the same key.
            toolWindow.Key = form.GetType().ToString();
            // The window is first docked as a tab so that dockManager knows about it, and is then
            // set to Hidden, so it does not appear until its state is changed.
            toolWindow.DockTo(this.dockManager, DockOperationType.DockAsTab);
            toolWindow.State = ToolWindowState.Hidden;

            // Docking to any host side, auto-hide and becoming a document are all turned off for
            // this window.
            toolWindow.CanDockHostLeft = DefaultableBoolean.False;
            toolWindow.CanDockHostRight = DefaultableBoolean.False;
            toolWindow.CanDockHostTop = DefaultableBoolean.False;
            toolWindow.CanDockHostBottom = DefaultableBoolean.False;
            toolWindow.CanAutoHide = DefaultableBoolean.False;
            toolWindow.CanBecomeDocument = DefaultableBoolean.False;
            // The floating size is 80% of the form. For example, a 1000x700 form gives an 800x560
            // floating window.
            toolWindow.FloatingSize = new Size((int)(0.8 * this.Width), (int)(0.8 * this.Height));
            // The floating position centres the tool window's current size, not FloatingSize, on
            // the form, 15 pixels lower. For example, with the form at (100, 50) and 1000x700, and
            // the window at 200x100: X = 100 + 500 − 100 = 500 and Y = 50 + 350 − 50 + 15 = 365.
            toolWindow.FloatingLocation = new Point(Location.X + this.Width / 2 - toolWindow.Width / 2, Location.Y + this.Height / 2 - toolWindow.Height / 2 + 15);
            toolWindow.AutoScroll = true;
            // Using the hosted form's size as the minimum scroll area makes scrollbars appear
            // whenever the tool window is smaller than the form's size at this moment.
            toolWindow.AutoScrollMinSize = (form as BaseForm).Size;

            return toolWindow;
        }

        /// <summary>
        /// Reads a model id from the settings file buffer and returns it only if a provider in the
        /// "SettingsStrategy" configuration section has a "mappingId" parameter equal to it.
        /// Otherwise it returns an empty string. Any exception is logged through
        /// ZenithExceptionHandler and also turns into an empty string, so callers only need to
        /// check for empty.
        /// </summary>
        private string ValidateAdvancedSetFile(byte[] filebuffer)
        {
            try
            {
                string ModelId = string.Empty;
                ModelId = GetModelIdFromSetFile(filebuffer);
                // The section is read even when no model id was found. If the section is missing
                // or is not a ControllerManagerSectionHandler, the as‑cast gives null. Reading
                // Providers then throws, which the catch logs before returning empty.
                ControllerManagerSectionHandler cms = ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;
                // A null or empty model id returns empty without looking at any provider.
                if (!string.IsNullOrEmpty(ModelId))
                {
                    foreach (ProviderSettings ps in cms.Providers)
                    {
                        // The comparison is an ordinal, case-sensitive string equality, and the
                        // first matching provider wins. For example, model id "A1" does not match
                        // a mappingId of "a1". A provider with no mappingId gives null from the
                        // indexer and never matches.
                        if (ps.Parameters["mappingId"] == ModelId)
                        {
                            return ModelId;
                        }
                    }
                    // The providers were searched and none matched, which is reported the same way
                    // as having no model id.
                    return string.Empty;
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
                return string.Empty;
            }
        }
        #endregion  Private Methods..
    }
}
