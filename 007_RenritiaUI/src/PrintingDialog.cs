/*
 * Shows a modal dialog where the user picks a file kind and a data source to print or preview,
 * then passes the choice to PrintEngine or IntellisetReports. DisplayDialog first stores in
 * UIManager.ToolWindowString which DataMicroprocessorSetup tool window to read, and opens the
 * dialog only if that window's control is visible. The Load handler then calls setupModeSelect to
 * preset the combo box and radio buttons from whichever tool window is active. OnOkButtonClick
 * turns the selections into two integer codes, validates and collects the grid data when real data
 * is wanted, closes the dialog and runs the print or preview. For IntelliSet reports a wait screen
 * runs on its own thread and is tied to the shared waitThread field, which StopWaitWindow clears
 * to end it.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using ActiproSoftware.UIStudio.Dock;
using System.IO;
using Renritia.Common;
using Renritia.DataLink;
using Renritia.Common.Resources;
using System.Threading;
using static Renritia.Common.Enumerations;

namespace Renritia.UI
{
    /// <summary>
    /// PrintingDialog class is inherited from form. 
    /// This class represents Print, Report.
    /// </summary>
    public class PrintingDialog : BaseForm
    {
        #region Members
        
        /// <summary>
        /// Receives ShowPriview for every non-IntelliSet print or preview started from this dialog.
        /// </summary>
        private PrintEngine print = new PrintEngine();
        
        /// <summary>
        /// dockmanager variable.
        /// </summary>
        private DockManager dockManager = null;

        /// <summary>
        /// variable to know wheter the report is Intelliset report.
        /// </summary>
        private bool isIntellisetReport = false;
        #endregion Members
       #region ComponentDesignerObjects

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// File-kind radios for ordinary prints: OnOkButtonClick maps IntelliSet to typeOfFile 0,
        /// Configuration to 1, and Maintenance, as the fallback, to 2.
        /// </summary>
        private System.Windows.Forms.RadioButton rbMaintenanceFile;
        private System.Windows.Forms.RadioButton rbConfigFile;
        private System.Windows.Forms.RadioButton rbIntellisetFile;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Data source selector. Its Text, not its index, is compared with ControlResource strings
        /// in OnOkButtonClick, setupModeSelect and the selection handler, and setupModeSelect
        /// removes items from it.
        /// </summary>
        private System.Windows.Forms.ComboBox cbTypeOfFile;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnOk;
        /// <summary>
        /// Takes the place of groupBox1 for IntelliSet reports: Standard selects typeOfFile 0,
        /// Blank Report selects 1, and printData is always 1.
        /// </summary>
        private GroupBox gbIntellisetReport;
        private RadioButton rbBlankReport;
        private RadioButton rbStandardIntelliset;

        # endregion Component Designer Objects

        # region Events & Functions

        #region Wait Window for background thread
        /// <summary>
        /// Lets StopWaitWindow queue itself onto the wait screen's thread through BeginInvoke.
        /// </summary>
        private delegate void StopWaitWindowDelegate();

        /// <summary>
        /// The most recently created wait screen. It is created and shown on the background thread,
        /// so other threads reach it only through InvokeRequired and BeginInvoke.
        /// </summary>
        frmWaitScreen waitWindow;
        /// <summary>
        /// The thread of the wait window wanted: set as it starts, cleared by StopWaitWindow.
        /// </summary>
        Thread waitThread;
        /// <summary>
        /// A wait screen not yet shown closes itself, no longer wanted (StartWaitWindow). When
        /// called from a thread other than the wait screen's, it re-queues itself on the wait
        /// screen's thread instead of closing it directly.
        /// </summary>
        private void StopWaitWindow()
        {
            // Cleared first so the wait screen's predicate fails even when its handle does not
            // exist yet and the Close below is skipped.
            waitThread = null;
            if (waitWindow != null && waitWindow.IsHandleCreated)
            {
                // Close must run on the thread that owns the form's handle; the queued call clears
                // waitThread again and then takes the direct Close branch.
                if (waitWindow.InvokeRequired)
                {
                    StopWaitWindowDelegate swwd = new StopWaitWindowDelegate(StopWaitWindow);
                    waitWindow.BeginInvoke(swwd);
                }
                else
                    waitWindow.Close();
            }
        }

        /// <summary>
        /// Runs on the thread started in OnOkButtonClick; the caption depends on Members.PrintMode.
        /// </summary>
        private void StartWaitWindow()
        {
            if (Members.PrintMode == Enumerations.Printing.Print)
                waitWindow = new frmWaitScreen("Printing...");
            else
                waitWindow = new frmWaitScreen(@"Generating Preview...");

            // The predicate compares against this thread, so it holds only while waitThread still
            // names it; clearing the field or starting another wait thread makes it false.
            Thread own = Thread.CurrentThread;
            waitWindow.ShowDialogWhile(() => waitThread == own);
        }
        #endregion
        /// <summary>
        /// This function is called on loading of print and report dialog.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void OnPrintDialogFormLoad(object sender, EventArgs e)
        {
            try
            {
                // Localize sets btnOk to its generic text, so it must run before the mode-specific
                // Print or Preview text below.
                Localize();
                if (Members.PrintMode == Enumerations.Printing.Print)
                    btnOk.Text = ControlResource.PrintDialog_PrintText;
                else if (Members.PrintMode == Enumerations.Printing.PrintPreview)
                    btnOk.Text = ControlResource.PrintDialog_PreviewText;

                int i;
                // Only the first tool window titled as the data setup window is acted on, and the
                // method returns after it. When no such window exists, the fallback below checks
                // the IntelliSet radio instead of Configuration.
                for (i = 0; i < dockManager.ToolWindows.Count; i++)
                {
                    if (dockManager.ToolWindows[i].Text == @ControlResource.DataMicroprocessorSetup)
                    {
                        // setupModeSelect presets the controls when a matching window is active.
                        // When it returns false, the sources tied to an open file are removed and
                        // any file kind may be picked for a blank worksheet.
                        if (!setupModeSelect())
                        {
                            cbTypeOfFile.Items.Remove(@ControlResource.PrintDialog_CurrentSetFile);
                            cbTypeOfFile.Items.Remove(@ControlResource.PrintDialog_MicroprocessorDataSetup);
                            cbTypeOfFile.Text = @ControlResource.PrintDialog_BlankWorksheet;
                            rbConfigFile.Checked = true;
                            rbMaintenanceFile.Enabled = true;
                            rbIntellisetFile.Enabled = true;
                            rbConfigFile.Enabled = true;
                        }
                        return;
                    }
                }
                if (!setupModeSelect())
                {
                    cbTypeOfFile.Items.Remove(@ControlResource.PrintDialog_CurrentSetFile);
                    cbTypeOfFile.Items.Remove(@ControlResource.PrintDialog_MicroprocessorDataSetup);
                    cbTypeOfFile.Text = @ControlResource.PrintDialog_BlankWorksheet;
                    rbIntellisetFile.Checked = true;
                    rbMaintenanceFile.Enabled = true;
                    rbIntellisetFile.Enabled = true;
                    rbConfigFile.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // A failure while presetting the controls closes the dialog instead of leaving it
                // half set up.
                HandleException(ex);
                Close();
            }
        }

        /// <summary>
        /// This function is called when ok button is clicked.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void OnOkButtonClick(object sender, EventArgs e)
        {
            int typeOfFile = 0;
            int printData = 0;
            try
            {
                // For ordinary prints the online setup source takes priority over the radios
                // (typeOfFile 3); otherwise IntelliSet gives 0, Configuration 1 and anything else
                // 2. For example, Current .set File with Maintenance checked gives typeOfFile 2
                // and printData 1.
                if (!isIntellisetReport)
                {
                    if (cbTypeOfFile.Text == @ControlResource.PrintDialog_MicroprocessorDataSetup)
                        typeOfFile = 3;
                    else if (rbIntellisetFile.Checked == true)
                        typeOfFile = 0;
                    else if (rbConfigFile.Checked == true || cbTypeOfFile.Text == @ControlResource.PrintDialog_MicroprocessorDataSetup)
                        typeOfFile = 1;
                    else
                        typeOfFile = 2;

                    // printData stays 0 when the text matches none of the three resource strings,
                    // which sends it down the blank path with no validation.
                    if (cbTypeOfFile.Text == @ControlResource.PrintDialog_BlankWorksheet)
                        printData = 0;
                    else if (cbTypeOfFile.Text == @ControlResource.PrintDialog_CurrentSetFile)
                        printData = 1;
                    else if (cbTypeOfFile.Text == @ControlResource.PrintDialog_MicroprocessorDataSetup)
                        printData = 2;
                }
                else
                {
                    if (rbStandardIntelliset.Checked == true)
                        typeOfFile = 0;
                    else
                        typeOfFile = 1;

                    // IntelliSet reports always use printData 1, so they always go through grid
                    // validation below.
                    printData = 1;
                }

                // Blank output needs no grid data, so nothing is validated, and this path does not
                // close the dialog.
                if (printData == 0)
                {
                    if (isIntellisetReport)
                        new IntellisetReports(dockManager);
                    else
                        print.ShowPriview(dockManager, typeOfFile, printData, false);
                    // Nothing on this path starts a wait screen, so this call only clears
                    // waitThread unless an earlier screen's handle is still open.
                    StopWaitWindow();
                }
                else
                {
                    Hashtable errors;
                    // Reads the DataMicroprocessorSetup control from the tool window chosen in
                    // DisplayDialog. The grid is validated before GetDataGrid collects it, and
                    // errors receives what IndicateErrors later marks.
                    if (((DataMicroprocessorSetup)(dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0])).ValidateDataGrid(out errors) == true)
                    {
                        ((DataMicroprocessorSetup)(dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0])).GetDataGrid();
                        // The dialog closes before the print or report work begins.
                        this.Close();
                        if (isIntellisetReport)
                        {
                            // The wait screen waits on its own thread until StopWaitWindow
                            // ends it.
                            Thread StartWaitwnd = new Thread(new ThreadStart(StartWaitWindow));
                            // waitThread is set before Start so that the new thread's predicate,
                            // which compares against itself, matches from its first check.
                            waitThread = StartWaitwnd;

                            StartWaitwnd.Start();

                            // The report is built on this thread while the wait screen runs on the
                            // other one.
                            new IntellisetReports(dockManager);
                        }
                        else
                            print.ShowPriview(dockManager, typeOfFile, printData, false);
                        // Ends the wait screen once the print or report call returns.
                        StopWaitWindow();
                    }
                    else
                    {
                        ((DataMicroprocessorSetup)(dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0])).IndicateErrors(errors);
                        // After the errors are marked, the dialog closes without printing, so the
                        // user corrects the grid and starts again.
                        MessageBox.Show(MessageResource.ValidateErrorMessage, @ControlResource.PrintDialog_PrintText, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Stops any wait screen started above so it does not outlive a failed print or
                // report.
                StopWaitWindow();
                HandleException(ex);
            }
        }

        /// <summary>
        /// This function is called when cancel button is clicked.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// This function is called when help button is clicked.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            HelpUtility.ProcessHelpRequest(this);
        }
        #endregion Events

        /// <summary>
        /// This function is called when cbTypeOfFile changes selected index.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void cbTypeOfFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A blank worksheet allows any file kind. Any other source locks the radios unless
            // setupModeSelect finds an active window, and in that case setupModeSelect sets the
            // combo box and radios itself.
            if (cbTypeOfFile.Text == @ControlResource.PrintDialog_BlankWorksheet)
            {
                rbMaintenanceFile.Enabled = true;
                rbIntellisetFile.Enabled = true;
                rbConfigFile.Enabled = true;
            }
            else
            {
                // setupModeSelect is not a pure check: it may remove items and reset
                // cbTypeOfFile.Text and the radio states.
                if (!setupModeSelect())
                {
                    rbMaintenanceFile.Enabled = false;
                    rbIntellisetFile.Enabled = false;
                    rbConfigFile.Enabled = false;
                }
            }
        }

        /// <summary>
        /// This function is used to decide the default selections in the print and report menu based on the tool window activated
        /// </summary>
        private bool setupModeSelect()
        {
            // ret becomes true when any matching active window is found. The loop does not stop at
            // a match, so a later match overwrites the settings made by an earlier one.
            bool ret = false;
            for (int i = 0; i < dockManager.ToolWindows.Count; i++)
            {
                // When the live setup window is the target, only windows titled as the data setup
                // window are considered; the Configuration, IntelliSet and Maintenance branches
                // below are reached only for other targets.
                if (UIManager.ToolWindowString == "ReeferSetupLive")
                {
                    if (dockManager.ToolWindows[i].Text == @ControlResource.DataMicroprocessorSetup && ((TabbedMdiWindow)dockManager.ToolWindows[i]).Active == true)
                    {
                        // A previous configuration makes the current .set file the source, with
                        // only the Configuration kind allowed.
                        if (((DataMicroprocessorSetup)(dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0])).getDefaultPreviousConfig() != null)
                        {
                            cbTypeOfFile.Items.Remove(@ControlResource.PrintDialog_MicroprocessorDataSetup);
                            cbTypeOfFile.Text = @ControlResource.PrintDialog_CurrentSetFile;
                            rbConfigFile.Checked = true;
                            rbMaintenanceFile.Enabled = false;
                            rbIntellisetFile.Enabled = false;
                            rbConfigFile.Enabled = true;
                            ret = true;
                        }
                        else
                        {
                            // Without that configuration, a connected controller makes the online
                            // setup the only source. With neither, ret stays false for this
                            // window.
                            if (ControllerAdapter.ActiveController != null)
                            {
                                ret = true;
                                cbTypeOfFile.Items.Remove(@ControlResource.PrintDialog_CurrentSetFile);
                                rbConfigFile.Enabled = false;
                                rbIntellisetFile.Enabled = false;
                                rbMaintenanceFile.Enabled = false;
                                cbTypeOfFile.Text = @ControlResource.PrintDialog_MicroprocessorDataSetup;

                                // For the Standard 32 and Standard 16 online models, the source is
                                // locked as well and Configuration is checked.
                                if (Members.CurrOnLineModelNo == "Standard 32" || Members.CurrOnLineModelNo == "Standard 16")
                                {
                                    cbTypeOfFile.Enabled = false;
                                    rbConfigFile.Checked = true;
                                }
                            }
                        }
                    }

                }
                else if (dockManager.ToolWindows[i].Text == @ControlResource.Configuration)
                {
                    if (((TabbedMdiWindow)dockManager.ToolWindows[i]).Active == true)
                    {
                        ret = true;
                        cbTypeOfFile.Items.Remove(@ControlResource.PrintDialog_MicroprocessorDataSetup);
                        cbTypeOfFile.Text = @ControlResource.PrintDialog_CurrentSetFile;
                        rbConfigFile.Checked = true;
                        rbConfigFile.Enabled = true;
                        rbIntellisetFile.Enabled = false;
                        rbMaintenanceFile.Enabled = false;
                        // If either the offline or the online model is Standard 32 or Standard 16,
                        // the combo box and the Configuration radio are locked too.
                        if (Members.CurrOfflineModelNo == "Standard 32" || Members.CurrOfflineModelNo == "Standard 16" || Members.CurrOnLineModelNo == "Standard 32" || Members.CurrOnLineModelNo == "Standard 16")
                        {
                            cbTypeOfFile.Enabled = false;
                            rbConfigFile.Enabled = false;
                        }
                    }
                }
                else if (dockManager.ToolWindows[i].Text == @ControlResource.Intelliset)
                {
                    // Same pattern as Configuration, with only the IntelliSet kind allowed.
                    if (((TabbedMdiWindow)dockManager.ToolWindows[i]).Active == true)
                    {
                        ret = true;
                        cbTypeOfFile.Items.Remove(@ControlResource.PrintDialog_MicroprocessorDataSetup);
                        cbTypeOfFile.Text = @ControlResource.PrintDialog_CurrentSetFile;
                        rbIntellisetFile.Checked = true;
                        rbIntellisetFile.Enabled = true;
                        rbMaintenanceFile.Enabled = false;
                        rbConfigFile.Enabled = false;
                    }
                }
                else if (dockManager.ToolWindows[i].Text == @ControlResource.Maintenance)
                {
                    // Same pattern again, with only the Maintenance kind allowed.
                    if (((TabbedMdiWindow)dockManager.ToolWindows[i]).Active == true)
                    {
                        ret = true;
                        cbTypeOfFile.Items.Remove(@ControlResource.PrintDialog_MicroprocessorDataSetup);
                        cbTypeOfFile.Text = @ControlResource.PrintDialog_CurrentSetFile;
                        rbMaintenanceFile.Checked = true;
                        rbMaintenanceFile.Enabled = true;
                        rbConfigFile.Enabled = false;
                        rbIntellisetFile.Enabled = false;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// InitializeComponent must run before any control is touched. dockMgr must be non-null,
        /// because Load, DisplayDialog and the OK handler all index its ToolWindows.
        /// </summary>
        public PrintingDialog(DockManager dockMgr)
        {
            InitializeComponent();
            dockManager = dockMgr;
            LoadIcon();
        }

        private void LoadIcon()
        {
            MainForm.LoadIcon(this);
        }

        /// <summary>
        /// isIntellisetReport is stored before ShowDialog because the Load and OK handlers read it.
        /// </summary>
        public void DisplayDialog(bool isIntellisetReport)
        {
            this.isIntellisetReport = isIntellisetReport;
            try
            {
                //indicates Tool Window to focus
                if (dockManager.ToolWindows.Contains("CreateEditDotSetFile"))
                {
                    // The .set file editor is the target only while its control is visible;
                    // otherwise the live setup window is used.
                    if (((DataMicroprocessorSetup)(dockManager.ToolWindows["CreateEditDotSetFile"].Controls[0])).Visible)
                        UIManager.ToolWindowString = "CreateEditDotSetFile";
                    else
                        UIManager.ToolWindowString = "ReeferSetupLive";
                }
                else
                    UIManager.ToolWindowString = "ReeferSetupLive";

                // The dialog opens only when the target window's control is visible; otherwise the
                // user gets the print or preview error message instead.
                if (((DataMicroprocessorSetup)(dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0])).Visible != true)
                {
                    if (Members.PrintMode == Enumerations.Printing.Print)
                        MessageBox.Show(ControlResource.PrintDialog_PrintErrorMsg, ControlResource.PrintDialog_PrintText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show(ControlResource.PrintDialog_PreviewErrorMsg, ControlResource.PrintDialog_PrintText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    if (isIntellisetReport)
                    {
                        // The IntelliSet group has the same position and size as groupBox1, (12,3)
                        // and 240 by 129, so bringing it to the front covers the file-kind
                        // controls.
                        gbIntellisetReport.BringToFront();
                        gbIntellisetReport.Visible = true;
                    }
                    ShowDialog();
                }
            }
            catch (Exception)
            {
                // Any exception while finding or casting the target control shows the same message
                // as a hidden window.
                if (Members.PrintMode == Enumerations.Printing.Print)
                    MessageBox.Show(ControlResource.PrintDialog_PrintErrorMsg, ControlResource.PrintDialog_PrintText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show(ControlResource.PrintDialog_PreviewErrorMsg, ControlResource.PrintDialog_PrintText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Covers only the three file-kind radios and the three buttons; all other captions come
        /// from the designer.
        /// </summary>
        public override void Localize()
        {
            rbIntellisetFile.Text = ControlResource.PrintDialog_rbIntellisetFile_Text;
            rbConfigFile.Text = ControlResource.PrintDialog_rbConfigFile_Text;
            rbMaintenanceFile.Text = ControlResource.PrintDialog_rbMaintenanceFile_Text;
            btnOk.Text = ControlResource.PrintDialog_btnOk_Text;
            btnCancel.Text = ControlResource.PrintDialog_btnCancel_Text;
            btnHelp.Text = ControlResource.PrintDialog_btnHelp_Text;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only when called with disposing true, not from
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Later code matches the combo box items by ControlResource strings, so
        /// comparisons and Items.Remove find them only when those resources equal these literals.
        /// The IntelliSet and Standard IntelliSet radios start checked, and the IntelliSet group
        /// starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbMaintenanceFile = new System.Windows.Forms.RadioButton();
            this.rbConfigFile = new System.Windows.Forms.RadioButton();
            this.rbIntellisetFile = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbTypeOfFile = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.gbIntellisetReport = new System.Windows.Forms.GroupBox();
            this.rbBlankReport = new System.Windows.Forms.RadioButton();
            this.rbStandardIntelliset = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.gbIntellisetReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbMaintenanceFile
            // 
            this.rbMaintenanceFile.AutoSize = true;
            this.rbMaintenanceFile.Location = new System.Drawing.Point(51, 101);
            this.rbMaintenanceFile.Name = "rbMaintenanceFile";
            this.rbMaintenanceFile.Size = new System.Drawing.Size(106, 17);
            this.rbMaintenanceFile.TabIndex = 7;
            this.rbMaintenanceFile.Text = "Maintenance File";
            this.rbMaintenanceFile.UseVisualStyleBackColor = true;
            // 
            // rbConfigFile
            // 
            this.rbConfigFile.AutoSize = true;
            this.rbConfigFile.Location = new System.Drawing.Point(51, 78);
            this.rbConfigFile.Name = "rbConfigFile";
            this.rbConfigFile.Size = new System.Drawing.Size(106, 17);
            this.rbConfigFile.TabIndex = 6;
            this.rbConfigFile.Text = "Configuration File";
            this.rbConfigFile.UseVisualStyleBackColor = true;
            // 
            // rbIntellisetFile
            // 
            this.rbIntellisetFile.AutoSize = true;
            this.rbIntellisetFile.Checked = true;
            this.rbIntellisetFile.Location = new System.Drawing.Point(51, 55);
            this.rbIntellisetFile.Name = "rbIntellisetFile";
            this.rbIntellisetFile.Size = new System.Drawing.Size(84, 17);
            this.rbIntellisetFile.TabIndex = 5;
            this.rbIntellisetFile.TabStop = true;
            this.rbIntellisetFile.Text = "IntelliSet File";
            this.rbIntellisetFile.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbTypeOfFile);
            this.groupBox1.Controls.Add(this.rbMaintenanceFile);
            this.groupBox1.Controls.Add(this.rbConfigFile);
            this.groupBox1.Controls.Add(this.rbIntellisetFile);
            this.groupBox1.Location = new System.Drawing.Point(12, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(240, 129);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            // 
            // cbTypeOfFile
            // 
            this.cbTypeOfFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypeOfFile.FormattingEnabled = true;
            this.cbTypeOfFile.Items.AddRange(new object[] {
            "Blank Worksheet",
            "Current .set File",
            "Microprocessor/Data Setup Online"});
            this.cbTypeOfFile.Location = new System.Drawing.Point(22, 19);
            this.cbTypeOfFile.Name = "cbTypeOfFile";
            this.cbTypeOfFile.Size = new System.Drawing.Size(199, 21);
            this.cbTypeOfFile.TabIndex = 4;
            this.cbTypeOfFile.SelectedIndexChanged += new System.EventHandler(this.cbTypeOfFile_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(186, 144);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelp.Location = new System.Drawing.Point(105, 144);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(60, 23);
            this.btnHelp.TabIndex = 15;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Location = new System.Drawing.Point(21, 144);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(60, 23);
            this.btnOk.TabIndex = 14;
            this.btnOk.Text = "&Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // gbIntellisetReport
            // 
            this.gbIntellisetReport.Controls.Add(this.rbBlankReport);
            this.gbIntellisetReport.Controls.Add(this.rbStandardIntelliset);
            this.gbIntellisetReport.Location = new System.Drawing.Point(12, 3);
            this.gbIntellisetReport.Name = "gbIntellisetReport";
            this.gbIntellisetReport.Size = new System.Drawing.Size(240, 129);
            this.gbIntellisetReport.TabIndex = 17;
            this.gbIntellisetReport.TabStop = false;
            this.gbIntellisetReport.Visible = false;
            // 
            // rbBlankReport
            // 
            this.rbBlankReport.AutoSize = true;
            this.rbBlankReport.Location = new System.Drawing.Point(37, 72);
            this.rbBlankReport.Name = "rbBlankReport";
            this.rbBlankReport.Size = new System.Drawing.Size(87, 17);
            this.rbBlankReport.TabIndex = 6;
            this.rbBlankReport.Text = "Blank Report";
            this.rbBlankReport.UseVisualStyleBackColor = true;
            // 
            // rbStandardIntelliset
            // 
            this.rbStandardIntelliset.AutoSize = true;
            this.rbStandardIntelliset.Checked = true;
            this.rbStandardIntelliset.Location = new System.Drawing.Point(37, 40);
            this.rbStandardIntelliset.Name = "rbStandardIntelliset";
            this.rbStandardIntelliset.Size = new System.Drawing.Size(168, 17);
            this.rbStandardIntelliset.TabIndex = 5;
            this.rbStandardIntelliset.TabStop = true;
            this.rbStandardIntelliset.Text = "Report with Standard IntelliSet";
            this.rbStandardIntelliset.UseVisualStyleBackColor = true;
            // 
            // PrintingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(264, 180);
            this.Controls.Add(this.gbIntellisetReport);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintingDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Print";
            this.Load += new System.EventHandler(this.OnPrintDialogFormLoad);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbIntellisetReport.ResumeLayout(false);
            this.gbIntellisetReport.PerformLayout();
            this.ResumeLayout(false);

        }

    }//End Class
}//End Namespace
