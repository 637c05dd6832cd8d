namespace Renritia.UI
{
    public partial class OfflineStorageDeviceOperations
    {
        #region Windows Forms Designer generated code

        /// <summary>
        /// Creates the controls of the window and lays them out plainly. The device pages of
        /// tabStrip1 are created at run time (CreateUSBTabStripPage and CreateTab).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.trvDevice = new System.Windows.Forms.TreeView();
            this.grpboxPCCardOperations = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.lnkProgramIntCard = new System.Windows.Forms.LinkLabel();
            this.lnkProgramCard = new System.Windows.Forms.LinkLabel();
            this.lnkConfCard = new System.Windows.Forms.LinkLabel();
            this.lnkCrtIntCard = new System.Windows.Forms.LinkLabel();
            this.lnkMaintCard = new System.Windows.Forms.LinkLabel();
            this.lnkExtractCard = new System.Windows.Forms.LinkLabel();
            this.lnkCardBuf = new System.Windows.Forms.LinkLabel();
            this.lnkRepairAttribute = new System.Windows.Forms.LinkLabel();
            this.tabStrip1 = new ActiproSoftware.UIStudio.TabStrip.TabStrip();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblDownloads = new System.Windows.Forms.Label();
            this.imageListDevice = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tspitem_folder = new System.Windows.Forms.ToolStripMenuItem();
            this.tspitem_Refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tspItem_RunCheckDisk = new System.Windows.Forms.ToolStripMenuItem();
            this.tspItem_Browse = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.grpboxPCCardOperations.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tabStrip1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 0, 1);
            this.tableLayoutPanel2.SetColumnSpan(this.tableLayoutPanel4, 2);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.Controls.Add(this.trvDevice, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.grpboxPCCardOperations, 0, 1);
            // 
            // trvDevice
            // 
            this.trvDevice.ContextMenuStrip = this.contextMenuStrip1;
            this.trvDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvDevice.HideSelection = false;
            this.trvDevice.ImageList = this.imageListDevice;
            this.trvDevice.Name = "trvDevice";
            this.trvDevice.Size = new System.Drawing.Size(200, 400);
            this.trvDevice.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnDeviceTreeViewAfterSelect);
            // 
            // grpboxPCCardOperations
            // 
            this.grpboxPCCardOperations.AutoSize = true;
            this.grpboxPCCardOperations.Controls.Add(this.tableLayoutPanel6);
            this.grpboxPCCardOperations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpboxPCCardOperations.Name = "grpboxPCCardOperations";
            this.grpboxPCCardOperations.TabStop = false;
            this.grpboxPCCardOperations.Text = "PC Card Operations";
            this.grpboxPCCardOperations.Visible = false;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 8;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.Controls.Add(this.lnkProgramIntCard, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.lnkProgramCard, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.lnkConfCard, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.lnkCrtIntCard, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.lnkMaintCard, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.lnkExtractCard, 0, 5);
            this.tableLayoutPanel6.Controls.Add(this.lnkCardBuf, 0, 6);
            this.tableLayoutPanel6.Controls.Add(this.lnkRepairAttribute, 0, 7);
            // 
            // lnkProgramIntCard
            // 
            this.lnkProgramIntCard.AutoSize = true;
            this.lnkProgramIntCard.Name = "lnkProgramIntCard";
            this.lnkProgramIntCard.TabStop = true;
            this.lnkProgramIntCard.Text = "Create Program and IntelliSet Card";
            this.lnkProgramIntCard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkProgramIntCard_LinkClicked);
            // 
            // lnkProgramCard
            // 
            this.lnkProgramCard.AutoSize = true;
            this.lnkProgramCard.Name = "lnkProgramCard";
            this.lnkProgramCard.TabStop = true;
            this.lnkProgramCard.Text = "Create Program Only Card";
            this.lnkProgramCard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnProgramCardLinkLabelLinkClicked);
            // 
            // lnkConfCard
            // 
            this.lnkConfCard.AutoSize = true;
            this.lnkConfCard.Name = "lnkConfCard";
            this.lnkConfCard.TabStop = true;
            this.lnkConfCard.Text = "Create Configuration Card";
            this.lnkConfCard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCreateConfig_LinkClicked);
            // 
            // lnkCrtIntCard
            // 
            this.lnkCrtIntCard.AutoSize = true;
            this.lnkCrtIntCard.Name = "lnkCrtIntCard";
            this.lnkCrtIntCard.TabStop = true;
            this.lnkCrtIntCard.Text = "Create IntelliSet Card";
            this.lnkCrtIntCard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCrtIntCard_LinkClicked);
            // 
            // lnkMaintCard
            // 
            this.lnkMaintCard.AutoSize = true;
            this.lnkMaintCard.Name = "lnkMaintCard";
            this.lnkMaintCard.TabStop = true;
            this.lnkMaintCard.Text = "Create Maintenance Card";
            this.lnkMaintCard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMaintCard_LinkClicked);
            // 
            // lnkExtractCard
            // 
            this.lnkExtractCard.AutoSize = true;
            this.lnkExtractCard.Name = "lnkExtractCard";
            this.lnkExtractCard.TabStop = true;
            this.lnkExtractCard.Text = "Create Extraction Card";
            this.lnkExtractCard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExtractCard_LinkClicked);
            // 
            // lnkCardBuf
            // 
            this.lnkCardBuf.AutoSize = true;
            this.lnkCardBuf.Name = "lnkCardBuf";
            this.lnkCardBuf.TabStop = true;
            this.lnkCardBuf.Text = "Card Buffer";
            this.lnkCardBuf.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnCardBufLinkLabelLinkClicked);
            this.lnkCardBuf.Visible = false;
            // 
            // lnkRepairAttribute
            // 
            this.lnkRepairAttribute.AutoSize = true;
            this.lnkRepairAttribute.Name = "lnkRepairAttribute";
            this.lnkRepairAttribute.TabStop = true;
            this.lnkRepairAttribute.Text = "Repair Attribute";
            this.lnkRepairAttribute.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnRepairAttributeLinkClicked);
            this.lnkRepairAttribute.Visible = false;
            // 
            // tabStrip1
            // 
            this.tabStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabStrip1.Name = "tabStrip1";
            this.tabStrip1.SelectionChanged += new ActiproSoftware.UIStudio.TabStrip.TabStripPageEventHandler(this.OnTabStripSelectionChanged);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.Controls.Add(this.btnRefresh, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnClose, 2, 0);
            // 
            // btnRefresh
            // 
            this.btnRefresh.AutoSize = true;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.OnRefreshButtonClick);
            // 
            // btnClose
            // 
            this.btnClose.AutoSize = true;
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.OnCloseButtonClick);
            // 
            // imageListDevice
            // 
            this.imageListDevice.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListDevice.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListDevice.TransparentColor = System.Drawing.Color.Transparent;
            // Blank placeholders for the device images (indexes 0 to 6).
            for (int image = 0; image < 7; image++)
                this.imageListDevice.Images.Add(new System.Drawing.Bitmap(16, 16));
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspitem_folder,
            this.tspitem_Refresh});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // tspitem_folder
            // 
            this.tspitem_folder.Name = "tspitem_folder";
            this.tspitem_folder.Text = "Open Folder";
            this.tspitem_folder.Click += new System.EventHandler(this.OnOpenFolderToolStripMenuItemClick);
            // 
            // tspitem_Refresh
            // 
            this.tspitem_Refresh.Name = "tspitem_Refresh";
            this.tspitem_Refresh.Text = "Refresh";
            this.tspitem_Refresh.Click += new System.EventHandler(this.OnRefreshToolStripMenuItemClick);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspItem_RunCheckDisk,
            this.tspItem_Browse});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            // 
            // tspItem_RunCheckDisk
            // 
            this.tspItem_RunCheckDisk.Name = "tspItem_RunCheckDisk";
            this.tspItem_RunCheckDisk.Text = "Run Check Disk";
            this.tspItem_RunCheckDisk.Click += new System.EventHandler(this.OntspItemRunCheckDiskClick);
            // 
            // tspItem_Browse
            // 
            this.tspItem_Browse.Name = "tspItem_Browse";
            this.tspItem_Browse.Text = "Browse";
            this.tspItem_Browse.Click += new System.EventHandler(this.OnBrowseSettingsFileClick);
            // 
            // OfflineStorageDeviceOperations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 600);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Name = "OfflineStorageDeviceOperations";
            this.Text = "Offline Storage Device Operations";
            this.Enter += new System.EventHandler(this.OnOfflineStorageDeviceOperationsFormEnter);
            this.Load += new System.EventHandler(this.OnOfflineStorageDeviceOperationsLoad);
            this.contextMenuStrip2.ResumeLayout(false);
            this.contextMenuStrip2.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip1.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.grpboxPCCardOperations.ResumeLayout(false);
            this.grpboxPCCardOperations.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Windows Forms Designer generated code
    }
}
