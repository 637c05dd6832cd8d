/*
 * Shows a read-only grid of module names and software versions read from the active controller. On
 * Load, a separate thread shows a wait window while the UI thread queries the controller. Over
 * Ethernet the versions come from CANSectionMapper. Over USB, SendModuleVersionRequest sends a
 * fixed request packet and parses the reply. Both paths turn each numeric module ID into a display
 * name with GetModuleSerialNumber and add one row per ID. The two threads share the WaitWindow
 * field and the isWaitWindowStopped flag: StopWaitWindow sets the flag and closes the window on
 * its own thread. Load's finally block means StopWaitWindow runs on every exit from Load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.DataLink;
using Renritia.Communication;
using Renritia.Common.Resources;
using Renritia.Driver;
using System.Threading;
using static Renritia.Common.Enumerations;
using Renritia.CANManager;

namespace Renritia.UI
{
    /// <summary>
    /// This form get the software version of all the modules connected to the controller.
    /// </summary>
    public class ZenithModuleVersions : BaseForm
    {
       

        #region Delegates
        /// <summary>
        /// Has the same signature as StopWaitWindow, so StopWaitWindow can post itself to the wait
        /// window's thread through BeginInvoke.
        /// </summary>
        public delegate void StopWaitWindowDelegate();
        #endregion

        #region Member Variables
        /// <summary>
        /// Represents the wait window to be shown when this form is loading.
        /// </summary>
        private frmWaitScreen WaitWindow;
        /// <summary>
        /// Raised by StopWaitWindow: the wait window closes itself (StartWaitWindow).
        /// </summary>
        private bool isWaitWindowStopped;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Hidden in the designer. Only the two successful query paths make it visible, so an
        /// unsupported, failed or skipped query leaves the grid hidden.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvModuleVersions;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn ModuleName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoftwareVersion;
        private System.Windows.Forms.Panel basepanel;
        private System.Windows.Forms.Panel grdpanel;
        private System.Windows.Forms.GroupBox gbButtons;
        #endregion

        #region Constructor

        /// <summary>
        /// This form get the software version of all the modules connected to the controller
        /// </summary>
        public ZenithModuleVersions()
        {
            InitializeComponent();
            Localize();

        }
        #endregion

        #region Methods

        /// <summary>
        /// Adds the module version in the grid data source based on the Zenith Controller type
        /// </summary>
        private void ZenithModuleVersions_Load(object sender, EventArgs e)
        {
            // The wait window waits on its own thread while this thread blocks on controller
            // I/O. That thread gets the application culture so its text is localized.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // The wait window runs on its own thread because this thread stays busy with
                // controller I/O until Load ends.
                Thread waitForm = new Thread(StartWaitWindow) { CurrentUICulture = Utilities.dynamicCulture };
                waitForm.Start();
                // The query below runs only if ActiveController is non-null after this call.
                // Otherwise nothing is queried and no message is shown.
                ControllerAdapter.setActiveControllerNull();
                if (ControllerAdapter.ActiveController != null)
                {
                    string sActualModelNumber = ControllerAdapter.ActiveController.ActualModelNumber;
                    // The strategy is matched by comparing its type's full name as text. Any other
                    // strategy falls to the not-supported message.
                    if (ControllerAdapter.ActiveController.Strategy.ToString() == "Renritia.DataLink.EnumnerationTableStrategy")
                    {
                       
                            // A connection type other than Ethernet or USB queries nothing and
                            // leaves the grid hidden.
                            if (Members.ConnectionType == ConnectionType.Ethernet)
                            {
                          
                                CANSectionMapper CM = new CANSectionMapper();
                                Dictionary<int, string> dictModuleVersions = new Dictionary<int, string>();

                                // Each entry pairs a module ID with its version text. Rows are
                                // added in the order the dictionary enumerates.
                                dictModuleVersions = CM.GetModuleSoftwareVersions();

                                dgvModuleVersions.Visible = true;
                                foreach (KeyValuePair<int, string> kvp in dictModuleVersions)
                                {
                                    if (!string.IsNullOrEmpty(kvp.Key.ToString()))
                                    {
                                        // An ID that GetModuleSerialNumber does not know still
                                        // gets a row, with an empty module name.
                                        string sModuleID = GetModuleSerialNumber(kvp.Key.ToString());
                                        dgvModuleVersions.Rows.Add(sModuleID, kvp.Value);
                                    }
                                }
                            }


                            else if (Members.ConnectionType == ConnectionType.USB)
                            {

                                Renritia.Driver.USBDriver driver = new USBDriver();

                                COMPort port = new COMPort();

                                // If Open returns false, no request is sent, no message is shown,
                                // and the grid stays hidden.
                                if (driver.Open(port, true))
                                {
                                    SendModuleVersionRequest();
                                }

                            }
                    }
                    else
                    {
                        // The wait window is stopped before the modal message box, so it is not
                        // left showing while the box waits for the user.
                        StopWaitWindow();
                        MessageBox.Show("This feature is not supported for ADVANCE and SUMMIT Controller.","Not Available",MessageBoxButtons.OK);
                    }
                }
            }
            catch (Exception ex)
            {
                // StopWaitWindow runs here and again in finally; a stop before the window exists is kept.
                // Reply parsing errors from the USB path also land here and show the
                // connection-failed text with the port ID.
                StopWaitWindow();
                Cursor.Current = Cursors.Arrow;
                // Members.PortID is placed in parentheses between the two resource texts.
                MessageBox.Show(MessageResource.FailedToConnect + "(" + Members.PortID + ")" + MessageResource.ChangeConnectionType);
                return;
            }
            finally
            {
				// This also runs after the return in the catch block. StopWaitWindow logs its own
				// errors, so these calls do not throw from here.
				StopWaitWindow();
                Cursor.Current = Cursors.Arrow;
            }
        }


        /// <summary>
        /// Calls Module Software Version resource manger
        /// </summary>
        private void SendModuleVersionRequest()
        {
            byte[] moduleSoftwareVersion = null;
            string sSoftwareVersion = string.Empty;
            Dictionary<int, string> dictModuleVersions = new Dictionary<int, string>();

            USBDriver USBDriver = USBDriverContainer.GetUSBDriver();

            // The fixed request bytes go out in one Send. The reply is then read synchronously on
            // this thread, so the form stays unresponsive until ReceiveData returns.
            byte[] sendPacket = new byte[15] { 0x05, 0x05, 0x00, 0x01, 0xEF, 0xFF, 0xFF, 0x03, 0x03, 0x00, 0x00, 0x04, 0x08, 0x03, 0x06 };
            USBDriver.Send(sendPacket);

            byte[] realtimeMessagesPacket = USBDriver.ReceiveData();
          
            // Byte 17 of the reply holds the number of 4-byte records, and the records start at
            // byte 18. For example, a count of 2 gives packetLength 8, and reply bytes 18 to 25
            // are copied.
            int packetLength = (int)realtimeMessagesPacket[17] * 4;
            moduleSoftwareVersion = new byte[packetLength];

            System.Array.Copy(realtimeMessagesPacket, 18, moduleSoftwareVersion, 0, packetLength);

            // Each record is one ID byte followed by three version bytes. The loop's increment
            // plus the i += 3 below move i forward by 4. Because packetLength is always a multiple
            // of 4, i + 3 stays inside the array. For example, the record 32, 1, 0, 19 gives key
            // 32 and "01.00.19", shown as Main Micro Module.
            for (int i = 0; i < moduleSoftwareVersion.Length; i++)
            {
                int iModuleId =moduleSoftwareVersion[i];
                sSoftwareVersion = String.Format("{0:00}.{1:00}.{2:00}", moduleSoftwareVersion[i + 1], moduleSoftwareVersion[i + 2], moduleSoftwareVersion[i + 3]);
                i = i + 3;
                // When an ID appears more than once, the first record's version is kept and later
                // ones are dropped.
                if(!dictModuleVersions.ContainsKey(iModuleId))
                dictModuleVersions.Add(iModuleId, sSoftwareVersion);
            }
           
            dgvModuleVersions.Visible = true;
            
            foreach (KeyValuePair<int, string> kvp in dictModuleVersions)
            {
                if (!string.IsNullOrEmpty(kvp.Key.ToString()))
                {
                    string sModuleID = GetModuleSerialNumber(kvp.Key.ToString());
                    dgvModuleVersions.Rows.Add(sModuleID, kvp.Value);
                }
            }
        }

        /// <summary>
        /// Gets the module name based on the module ID
        /// </summary>
        /// <param name="moduleId">ID of the module</param>
        /// <returns></returns>
        string GetModuleSerialNumber(string moduleId)
        {
            string sModuleName = string.Empty;
            // Matching is done on the decimal text of the ID. Callers pass int.ToString(), so 2
            // arrives as "2" and never as "02". IDs with no case, such as 1, 36 or 42, reach the
            // default branch.
            switch (moduleId)
            {
                case "2" :
                    // Each case passes a fixed English text to GetOtherLanguageText and returns
                    // the result. Several ranges count downward, as with ID 2 for Input Module 2
                    // and ID 3 for Input Module 1, or 19 down to 17 for Single Stepper Motor
                    // Control Modules 1 to 3.
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Input Module 2");
                    break;

                case "3":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Input Module 1");
                    break;

                case "6":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Output Module 2");
                    break;

                case "7":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Output Module 1");
                    break;

                case "11":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("NDTP Display");
                    break;

                case "12":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Standard Trailer Display");
                    break;

                case "13":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Remote Display 1");
                    break;

                case "14":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Single Stepper Motor control Module 4");
                    break;

                case "15":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Remote Display 2");
                    break;

                case "16":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Graphical Trailer Display Module");
                    break;

                case "17":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Single Stepper Motor Control Module 3");
                    break;

                case "18":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Single Stepper Motor Control Module 2");
                    break;

                case "19":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Single Stepper Motor Control Module 1");
                    break;

                case "20":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Tri/Dual Stepper Motor Control Module 4");
                    break;

                case "21":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Tri/Dual Stepper Motor Control Module 3");
                    break;

                case "22":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Tri/Dual Stepper Motor Control Module 2");
                    break;

                case "23":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Tri/Dual Stepper Motor Control Module 1");
                    break;

                case "24":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Contactor Control Module 4");
                    break;

                case "25":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Contactor Control Module 3");
                    break;

                case "26":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Contactor Control Module 2");
                    break;

                case "27":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Contactor Control Module 1");
                    break;

                case "28":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("CAN Bridge Module 4 WIFI");
                    break;

                case "29":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("CAN Bridge Module 3 WIFI");
                    break;

                case "30":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("CAN Bridge Module 2");
                    break;

                case "31":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("CAN Bridge Module 1");
                    break;

                case "32":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Main Micro Module");
                    break;

                case "33":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("MCA Main Module");
                    break;

                case "34":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("MSM2 Main Module");
                    break;

                case "35":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Truck Power Control");
                    break;

                case "37":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("MSM2 Input Module");
                    break;

                case "38":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("MSM1 Input Module");
                    break;

                case "39":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Main Control Assembly Input");
                    break;

                case "40":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("MCA/MSM BootLoader");
                    break;

                case "41":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("MSM2 BootLoader");
                    break;

                case "43":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Stepper Input/Output");
                    break;

                case "44":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Tri-Stepper Module 4");
                    break;

                case "45":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Tri-Stepper Module 3");
                    break;

                case "46":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Tri-Stepper Module 2");
                    break;

                case "47":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("Tri-Stepper Module 1");
                    break;
                case "59":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("EES Module Hardware");
                    break;
                case "60":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("EES Module Software");
                    break;
                case "61":
                    sModuleName = LanguageElementResource.GetOtherLanguageText("EES Module Firmware");
                    break;
                default:
                    // An empty name is returned rather than null, so callers add a row with a
                    // blank name cell.
                    sModuleName = string.Empty;
                    break;
            }
            return sModuleName;

        }

        /// <summary>
        /// StopWaitWindow stops the wait window
        /// </summary>
        private void StopWaitWindow()
        {
            try
            {
                // A stop before the wait window has its window leaves the close to it.
                isWaitWindowStopped = true;
                // When the window or its handle does not exist yet, only the flag is set, and the
                // window is left to end its own wait.
                if (WaitWindow == null || !WaitWindow.IsHandleCreated)
                {
                    return;
                }
                if (WaitWindow != null)
                {
                    // WaitWindow belongs to the thread that runs StartWaitWindow. A call from
                    // another thread posts this method there with BeginInvoke and returns without
                    // waiting. The posted call then sees InvokeRequired as false and closes the
                    // window.
                    if (WaitWindow.InvokeRequired)
                    {
                        StopWaitWindowDelegate D = new StopWaitWindowDelegate(StopWaitWindow);
                        WaitWindow.BeginInvoke(D);
                    }
                    else
                    {
                        WaitWindow.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the calls from Load's catch and finally
                // blocks cannot raise a new exception.
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
       
        /// <summary>
        /// StartWaitWindow begins the wait window
        /// </summary>
        void StartWaitWindow()
        {
            try
            {
                // The field is assigned on the wait thread. A StopWaitWindow call that runs before
                // this point finds it null and only sets the flag.
                WaitWindow = new frmWaitScreen(ControlResource.GettingModuleVersions);
                // Blocks the wait thread while the condition stays true. The condition becomes
                // false once StopWaitWindow sets isWaitWindowStopped.
                WaitWindow.ShowDialogWhile(() => !isWaitWindowStopped);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // If the parent form is not a MainForm, the cast throws, the exception is logged,
                // and this form stays open.
                MainForm objMain = (MainForm)ParentForm;
                objMain.CloseForm(this);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Called from the constructor after InitializeComponent, because the button and columns
        /// must exist before their texts can be set.
        /// </summary>
        private void Localize()
        {
            //Button
            btnClose.Text = ControlResource.Close;

            //Grid View Header
            ModuleName.HeaderText = ControlResource.ModuleName;
            // The version column reuses the resource text of another form's software version
            // label.
            SoftwareVersion.HeaderText = ControlResource.OfflineStorageDevice_lblSoftwareVersion;
            
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The button and header texts set here are replaced by Localize. The grid starts hidden,
        /// and Load is wired to ZenithModuleVersions_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvModuleVersions = new System.Windows.Forms.DataGridView();
            this.ModuleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoftwareVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new System.Windows.Forms.Button();
            this.basepanel = new System.Windows.Forms.Panel();
            this.gbButtons = new System.Windows.Forms.GroupBox();
            this.grdpanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModuleVersions)).BeginInit();
            this.basepanel.SuspendLayout();
            this.gbButtons.SuspendLayout();
            this.grdpanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvModuleVersions
            // 
            this.dgvModuleVersions.AllowUserToResizeColumns = false;
            this.dgvModuleVersions.AllowUserToResizeRows = false;
            this.dgvModuleVersions.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvModuleVersions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvModuleVersions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ModuleName,
            this.SoftwareVersion});
            this.dgvModuleVersions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvModuleVersions.GridColor = System.Drawing.SystemColors.Control;
            this.dgvModuleVersions.Location = new System.Drawing.Point(0, 0);
            this.dgvModuleVersions.Margin = new System.Windows.Forms.Padding(2);
            this.dgvModuleVersions.MultiSelect = false;
            this.dgvModuleVersions.Name = "dgvModuleVersions";
            this.dgvModuleVersions.ReadOnly = true;
            this.dgvModuleVersions.RowHeadersVisible = false;
            this.dgvModuleVersions.RowTemplate.Height = 24;
            this.dgvModuleVersions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvModuleVersions.Size = new System.Drawing.Size(906, 544);
            this.dgvModuleVersions.TabIndex = 0;
            this.dgvModuleVersions.Visible = false;
            // 
            // ModuleName
            // 
            this.ModuleName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ModuleName.FillWeight = 101.5228F;
            this.ModuleName.HeaderText = "Module Name";
            this.ModuleName.Name = "ModuleName";
            this.ModuleName.ReadOnly = true;
            this.ModuleName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // SoftwareVersion
            // 
            this.SoftwareVersion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SoftwareVersion.FillWeight = 98.47716F;
            this.SoftwareVersion.HeaderText = "Software Version";
            this.SoftwareVersion.Name = "SoftwareVersion";
            this.SoftwareVersion.ReadOnly = true;
            this.SoftwareVersion.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(425, 30);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // basepanel
            // 
            this.basepanel.Controls.Add(this.gbButtons);
            this.basepanel.Controls.Add(this.grdpanel);
            this.basepanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basepanel.Location = new System.Drawing.Point(0, 3);
            this.basepanel.Name = "basepanel";
            this.basepanel.Size = new System.Drawing.Size(906, 544);
            this.basepanel.TabIndex = 3;
            // 
            // gbButtons
            // 
            this.gbButtons.Controls.Add(this.btnClose);
            this.gbButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbButtons.Location = new System.Drawing.Point(0, 473);
            this.gbButtons.Name = "gbButtons";
            this.gbButtons.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.gbButtons.Size = new System.Drawing.Size(906, 71);
            this.gbButtons.TabIndex = 4;
            this.gbButtons.TabStop = false;
            // 
            // grdpanel
            // 
            this.grdpanel.Controls.Add(this.dgvModuleVersions);
            this.grdpanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdpanel.Location = new System.Drawing.Point(0, 0);
            this.grdpanel.Name = "grdpanel";
            this.grdpanel.Size = new System.Drawing.Size(906, 544);
            this.grdpanel.TabIndex = 3;
            // 
            // ZenithModuleVersions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(906, 547);
            this.Controls.Add(this.basepanel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ZenithModuleVersions";
            this.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.Text = "Get Module Version";
            this.Load += new System.EventHandler(this.ZenithModuleVersions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvModuleVersions)).EndInit();
            this.basepanel.ResumeLayout(false);
            this.gbButtons.ResumeLayout(false);
            this.grdpanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

       
        #endregion
    }
}
