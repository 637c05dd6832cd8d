/*
 * Runs a small print or print-preview dialog for IntelliSet reports, working against whichever
 * docked setup window is showing. On load it picks the tool window key and stores it in the static
 * UIManager.ToolWindowString, which every later handler reads. It then sets the captions and fills
 * the count and name fields by calling the current-file radio handler directly. The three radio
 * handlers rebuild the count list from the setup's IntelliSet names and lock or unlock the inputs.
 * OK validates the window's grid, then closes the dialog and passes the report type, count and
 * name to IntellisetReports.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Renritia.UI
{
    /// <summary>
    /// Summary description for PrintIntellisetDialog.
    /// </summary>
    public class PrintIntellisetDialog : BaseForm
    {
        /// <summary>
        /// Supplies the tool windows, each holding a DataMicroprocessorSetup as its first control,
        /// and the selected document whose caption drives Localize; it is assigned in the
        /// constructor before Load can use it.
        /// </summary>
        private ActiproSoftware.UIStudio.Dock.DockManager dockManager;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblSelect;
        private System.Windows.Forms.Label lblNoOfIntelliset;
        private System.Windows.Forms.ComboBox cmbNoOfIntellisets;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox gbIntellisetReport;
        private System.Windows.Forms.RadioButton rbDealerWorksheet;
        private System.Windows.Forms.RadioButton rbCurrentIntelliSet;
        private System.Windows.Forms.RadioButton rbCustomerWorksheet;
        private System.Windows.Forms.TextBox txtIntelliset1Name;
        private System.Windows.Forms.Label lblIntelliSet1Name;

        /// <summary>
        /// Fills the inputs for the current-file report and then disables both so the user cannot
        /// change them. The count list gets one entry equal to the number of IntelliSet names, e.g.
        /// three names give the single item and text "3", and the name box shows the standard
        /// IntelliSet. There is no Checked test, so the body also runs when this button is
        /// unchecked.
        /// </summary>
        private void rbCurrentIntelliSet_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                int NoOfIntelliSets;
                // Reads the settings through the tool window chosen at load, so
                // UIManager.ToolWindowString must already be set when this runs.
                Renritia.DataLink.SettingsAdapter settingsAdapter = ((DataMicroprocessorSetup)dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0]).settingsAdapter;

                // Clearing first keeps repeated calls from stacking entries in the list.
                cmbNoOfIntellisets.Items.Clear();
                NoOfIntelliSets = settingsAdapter.Setup.GetIntellisetNames().Count;
                cmbNoOfIntellisets.Items.Add(NoOfIntelliSets.ToString());
                // The list is drop-down only, so the text has to match the item just added for
                // that item to be selected.
                cmbNoOfIntellisets.Text = NoOfIntelliSets.ToString();

                string strIntelliset1Name = settingsAdapter.Setup.GetStandardIntelliset();
                txtIntelliset1Name.Text = strIntelliset1Name;
                cmbNoOfIntellisets.Enabled = false;
                txtIntelliset1Name.Enabled = false;
            }
            catch (Exception ex)
            {
                Renritia.Common.ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Unlocks the count and name inputs for the dealer worksheet and offers the counts 1 to N,
        /// where N is the number of IntelliSet names; e.g. three names give the items 1, 2 and 3
        /// with 1 selected, and no names give an empty list.
        /// </summary>
        private void rbDealerWorksheet_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                DataMicroprocessorSetup ctrl = (DataMicroprocessorSetup)dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0];
                System.Collections.ArrayList intellisetNames = ctrl.settingsAdapter.Setup.GetIntellisetNames();
                cmbNoOfIntellisets.Items.Clear();
                for (int iLoop = 0; iLoop < intellisetNames.Count; iLoop++)
                {
                    cmbNoOfIntellisets.Items.Add(iLoop + 1);
                }
                cmbNoOfIntellisets.Text = "1";
                cmbNoOfIntellisets.Enabled = true;
                txtIntelliset1Name.Enabled = true;
                // Focuses the name box and selects all of its text, so typing replaces the default
                // name.
                txtIntelliset1Name.Select();
                txtIntelliset1Name.SelectAll();
            }
            catch (Exception ex)
            {
                Renritia.Common.ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Repeats the dealer-worksheet setup for the customer worksheet, with the same counts 1 to
        /// N and the name box unlocked and focused.
        /// </summary>
        private void rbCustomerWorksheet_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                DataMicroprocessorSetup ctrl = (DataMicroprocessorSetup)dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0];
                System.Collections.ArrayList intellisetNames = ctrl.settingsAdapter.Setup.GetIntellisetNames();
                cmbNoOfIntellisets.Items.Clear();
                for (int iLoop = 0; iLoop < intellisetNames.Count; iLoop++)
                {
                    cmbNoOfIntellisets.Items.Add(iLoop + 1);
                }
                cmbNoOfIntellisets.Text = "1";
                cmbNoOfIntellisets.Enabled = true;
                txtIntelliset1Name.Enabled = true;
                txtIntelliset1Name.Select();
                txtIntelliset1Name.SelectAll();
            }
            catch (Exception ex)
            {
                Renritia.Common.ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Runs when the form first loads, before it is shown, and decides whether the dialog can
        /// be used at all.
        /// </summary>
        private void OnPrintDialogFormLoad(object sender, System.EventArgs e)
        {
            try
            {
                // Localize runs first because it sets the OK caption, which the print-mode checks
                // below then overwrite.
                Localize();
                // The key is reset because it is static and may still name the window picked by an
                // earlier dialog.
                UIManager.ToolWindowString = null;
                // The create/edit file window wins when both windows are open and visible; the
                // live reefer window is tried only if no key was set here.
                if (dockManager.ToolWindows.Contains("CreateEditDotSetFile")
                    && ((DataMicroprocessorSetup)dockManager.ToolWindows["CreateEditDotSetFile"].Controls[0]).Visible)
                {
                    UIManager.ToolWindowString = "CreateEditDotSetFile";
                }
                if (UIManager.ToolWindowString == null
                    && dockManager.ToolWindows.Contains("ReeferSetupLive")
                    && ((DataMicroprocessorSetup)dockManager.ToolWindows["ReeferSetupLive"].Controls[0]).Visible)
                {
                    UIManager.ToolWindowString = "ReeferSetupLive";
                }

                // Called directly so the inputs are filled for the default current-file choice,
                // because the designer checks that button before any CheckedChanged handler is
                // attached.
                rbCurrentIntelliSet_CheckedChanged(sender, e);

                // Print and preview modes each get their own OK caption; any other mode keeps the
                // text set by Localize.
                if (Renritia.Common.Members.PrintMode == Renritia.Common.Enumerations.Printing.Print)
                    this.btnOk.Text = Renritia.Common.Resources.ControlResource.PrintDialog_PrintText;
                else if (Renritia.Common.Members.PrintMode == Renritia.Common.Enumerations.Printing.PrintPreview)
                    this.btnOk.Text = Renritia.Common.Resources.ControlResource.PrintDialog_PreviewText;
                // This flag overrides both captions with a plain OK.
                if (Renritia.Common.Members.IsSelbeRelExport)
                    this.btnOk.Text = "OK";

                // If no window was chosen or the chosen window is not visible, the user is told and
                // the dialog closes. The caption is always the print text, even in preview mode.
                if (UIManager.ToolWindowString == null
                    || !((DataMicroprocessorSetup)dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0]).Visible)
                {
                    if (Renritia.Common.Members.PrintMode == Renritia.Common.Enumerations.Printing.Print)
                        System.Windows.Forms.MessageBox.Show(Renritia.Common.Resources.ControlResource.PrintDialog_PrintErrorMsg,
                                            Renritia.Common.Resources.ControlResource.PrintDialog_PrintText,
                                            System.Windows.Forms.MessageBoxButtons.OK,
                                            System.Windows.Forms.MessageBoxIcon.Information);
                    else
                        System.Windows.Forms.MessageBox.Show(Renritia.Common.Resources.ControlResource.PrintDialog_PreviewErrorMsg,
                                            Renritia.Common.Resources.ControlResource.PrintDialog_PrintText,
                                            System.Windows.Forms.MessageBoxButtons.OK,
                                            System.Windows.Forms.MessageBoxIcon.Information);
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure during setup closes the dialog after HandleException, so a
                // half-filled dialog is not left open.
                HandleException(ex);
                this.Close();
            }
        }

        /// <summary>
        /// Checks the name, maps the chosen radio button to a report type, then validates the setup
        /// window's grid before printing or previewing.
        /// </summary>
        private void OnOkButtonClick(object sender, System.EventArgs e)
        {
            // A blank or all-space name stops here with a message, and the dialog stays open so it
            // can be corrected.
            if (txtIntelliset1Name.Text.Trim().Equals(string.Empty) == true)
            {
                System.Windows.Forms.MessageBox.Show(Renritia.Common.Resources.MessageResource.EnterIntelliSetName,
                                                    UIManager.TrimAppName(UIManager.AppName),
                                                    System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            // Starts as CurrentIntelliSet so a value exists even if none of the three buttons is
            // checked.
            Renritia.Common.Enumerations.IntellisetReportType currentreportType = Renritia.Common.Enumerations.IntellisetReportType.CurrentIntelliSet;
            try
            {
                if (rbCurrentIntelliSet.Checked == true)
                {
                    currentreportType = Renritia.Common.Enumerations.IntellisetReportType.CurrentIntelliSet;
                }
                else if (rbDealerWorksheet.Checked == true)
                {
                    currentreportType = Renritia.Common.Enumerations.IntellisetReportType.DealerWorksheet;
                }
                else if (rbCustomerWorksheet.Checked == true)
                {
                    currentreportType = Renritia.Common.Enumerations.IntellisetReportType.CustomerWorksheet;
                }

                // ValidateDataGrid fills hashValid through its out parameter; it is read only on
                // failure, to show the errors in the setup window.
                System.Collections.Hashtable hashValid = null;
                if (((DataMicroprocessorSetup)dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0]).ValidateDataGrid(out hashValid))
                {
                    ((DataMicroprocessorSetup)dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0]).GetDataGrid();
                    // The dialog closes after GetDataGrid and before the report is built, so the
                    // report runs with this dialog gone; the count comes from parsing the combo
                    // text, e.g. "2" gives 2.
                    this.Close();
                    IntellisetReports intellisetReports = new IntellisetReports(dockManager);
                    intellisetReports.PrintIntellisetReport(currentreportType, int.Parse(cmbNoOfIntellisets.Text), txtIntelliset1Name.Text);
                }
                else
                {
                    ((DataMicroprocessorSetup)dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0]).IndicateErrors(hashValid);
                    // The dialog closes after the message, so corrections are made in the setup
                    // window itself.
                    System.Windows.Forms.MessageBox.Show(Renritia.Common.Resources.MessageResource.ValidateErrorMessage,
                                                    Renritia.Common.Resources.ControlResource.PrintDialog_PrintText,
                                                    System.Windows.Forms.MessageBoxButtons.OK,
                                                    System.Windows.Forms.MessageBoxIcon.Error);
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Unlike the load handler, a failure here leaves the dialog open.
                HandleException(ex);
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public PrintIntellisetDialog(ActiproSoftware.UIStudio.Dock.DockManager dockMgr)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Stored before Load fires, since Localize and the radio handlers reach the tool
            // windows through it.
            this.dockManager = dockMgr;

            //Icon
            LoadIcon();
        }

        private void LoadIcon()
        {
            MainForm.LoadIcon(this);
        }

        /// <summary>
        /// Sets the base captions. In print or preview mode it then retitles the dialog and the
        /// current-file button from the selected document's caption, and may disable both worksheet
        /// buttons. Captions other than the listed ones fall through to the live reefer setup
        /// texts.
        /// </summary>
        public override void Localize()
        {
            this.rbCurrentIntelliSet.Text = Renritia.Common.Resources.ControlResource.PrintIntellisetDialog_rbCurrentIntelliSet;
            this.rbDealerWorksheet.Text = Renritia.Common.Resources.ControlResource.PrintIntellisetDialog_rbDealerWorksheet;
            this.rbCustomerWorksheet.Text = Renritia.Common.Resources.ControlResource.PrintIntellisetDialog_rbCustomerWorksheet;
            this.btnOk.Text = Renritia.Common.Resources.ControlResource.PrintIntellisetDialog_btnOk;
            this.btnCancel.Text = Renritia.Common.Resources.ControlResource.PrintIntellisetDialog_btnCancel;
            if (Renritia.Common.Members.PrintMode == Renritia.Common.Enumerations.Printing.Print)
            {
                // The caption match is exact and case-sensitive, which is why both Intelliset
                // spellings are listed; e.g. "intelliset" would fall through to the default
                // branch.
                switch (dockManager.SelectedDocument.Text)
                {
                    case "Maintenance":
                        this.Text = Renritia.Common.Resources.ControlResource.PrintIntellisetDialog_Maint_Text;
                        this.rbCurrentIntelliSet.Text = "Current Maintenance File";
                        break;
                    case "Intelliset":
                    case "IntelliSet":
                    case "View IntelliSet":
                        this.Text = Renritia.Common.Resources.ControlResource.PrintIntellisetDialog_Text;
                        this.rbCurrentIntelliSet.Text = Renritia.Common.Resources.ControlResource.PrintIntellisetDialog_rbCurrentIntelliSet;
                        break;
                    case "Configuration":
                        this.Text = Renritia.Common.Resources.ControlResource.PrintIntellisetDialog_Config_Text;
                        this.rbCurrentIntelliSet.Text = "Current Configuration File";
                        // Only these two offline models lose the worksheet choices; the
                        // current-file button stays enabled and checked.
                        if (Renritia.Common.Members.CurrOfflineModelNo == "Standard 32" || Renritia.Common.Members.CurrOfflineModelNo == "Standard 16")
                        {
                            this.rbCustomerWorksheet.Enabled = false;
                            this.rbDealerWorksheet.Enabled = false;
                        }
                        break;
                    default:
                        this.Text = Renritia.Common.Resources.ControlResource.PrintIntellisetDialog_Maint_ReeferLive_Text;
                        this.rbCurrentIntelliSet.Text = "Current Reefer Setup Live File";
                        // The worksheets are disabled while the message type is e_RX and a
                        // controller is active; with no active controller both stay enabled.
                        if (Renritia.DataLink.MessageAdapter.m_enum_MessageType == Renritia.DataLink.enum_MessageType.e_RX && Renritia.DataLink.ControllerAdapter.ActiveController != null)
                        {
                            this.rbCustomerWorksheet.Enabled = false;
                            this.rbDealerWorksheet.Enabled = false;
                        }
                        break;
                }
            }
            // Mirrors the print branch but uses the preview titles; the fixed button texts are the
            // same in both, and since the modes differ at most one branch runs.
            if (Renritia.Common.Members.PrintMode == Renritia.Common.Enumerations.Printing.PrintPreview)
            {
                switch (dockManager.SelectedDocument.Text)
                {
                    case "Maintenance":
                        this.Text = Renritia.Common.Resources.ControlResource.PrintIntellisetDialog_Preview_Maint_Text;
                        this.rbCurrentIntelliSet.Text = "Current Maintenance File";
                        break;
                    case "Intelliset":
                    case "IntelliSet":
                    case "View IntelliSet":
                        this.Text = Renritia.Common.Resources.ControlResource.PrintIntellisetDialog_Preview_Text;
                        this.rbCurrentIntelliSet.Text = Renritia.Common.Resources.ControlResource.PrintIntellisetDialog_rbCurrentIntelliSet;
                        break;
                    case "Configuration":
                        this.Text = Renritia.Common.Resources.ControlResource.PrintIntellisetDialog_Preview_Config_Text;
                        this.rbCurrentIntelliSet.Text = "Current Configuration File";
                        if (Renritia.Common.Members.CurrOfflineModelNo == "Standard 32" || Renritia.Common.Members.CurrOfflineModelNo == "Standard 16")
                        {
                            this.rbCustomerWorksheet.Enabled = false;
                            this.rbDealerWorksheet.Enabled = false;
                        }
                        break;
                    default:
                        this.Text = Renritia.Common.Resources.ControlResource.PrintIntellisetDialog_Preview_ReeferLive_Text;
                        this.rbCurrentIntelliSet.Text = "Current Reefer Setup Live File";
                        if (Renritia.DataLink.MessageAdapter.m_enum_MessageType == Renritia.DataLink.enum_MessageType.e_RX && Renritia.DataLink.ControllerAdapter.ActiveController != null)
                        {
                            this.rbCustomerWorksheet.Enabled = false;
                            this.rbDealerWorksheet.Enabled = false;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here, and only on an explicit dispose, not
            // from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSelect = new System.Windows.Forms.Label();
            this.lblNoOfIntelliset = new System.Windows.Forms.Label();
            this.cmbNoOfIntellisets = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.gbIntellisetReport = new System.Windows.Forms.GroupBox();
            this.rbCustomerWorksheet = new System.Windows.Forms.RadioButton();
            this.rbDealerWorksheet = new System.Windows.Forms.RadioButton();
            this.rbCurrentIntelliSet = new System.Windows.Forms.RadioButton();
            this.txtIntelliset1Name = new System.Windows.Forms.TextBox();
            this.lblIntelliSet1Name = new System.Windows.Forms.Label();
            this.gbIntellisetReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSelect
            // 
            this.lblSelect.AutoSize = true;
            this.lblSelect.Location = new System.Drawing.Point(36, 11);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(159, 13);
            this.lblSelect.TabIndex = 26;
            this.lblSelect.Text = "Select Report/Worksheet Type:";
            // 
            // lblNoOfIntelliset
            // 
            this.lblNoOfIntelliset.AutoSize = true;
            this.lblNoOfIntelliset.Location = new System.Drawing.Point(33, 184);
            this.lblNoOfIntelliset.Name = "lblNoOfIntelliset";
            this.lblNoOfIntelliset.Size = new System.Drawing.Size(92, 13);
            this.lblNoOfIntelliset.TabIndex = 25;
            this.lblNoOfIntelliset.Text = "No. Of IntelliSets: ";
            // 
            // cmbNoOfIntellisets
            // 
            this.cmbNoOfIntellisets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNoOfIntellisets.Enabled = false;
            this.cmbNoOfIntellisets.FormattingEnabled = true;
            this.cmbNoOfIntellisets.Location = new System.Drawing.Point(129, 180);
            this.cmbNoOfIntellisets.Name = "cmbNoOfIntellisets";
            this.cmbNoOfIntellisets.Size = new System.Drawing.Size(42, 21);
            this.cmbNoOfIntellisets.TabIndex = 24;
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(149, 212);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 23);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Location = new System.Drawing.Point(78, 212);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(60, 23);
            this.btnOk.TabIndex = 21;
            this.btnOk.Text = "&Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // gbIntellisetReport
            // 
            this.gbIntellisetReport.Controls.Add(this.rbCustomerWorksheet);
            this.gbIntellisetReport.Controls.Add(this.rbDealerWorksheet);
            this.gbIntellisetReport.Controls.Add(this.rbCurrentIntelliSet);
            this.gbIntellisetReport.Location = new System.Drawing.Point(39, 26);
            this.gbIntellisetReport.Name = "gbIntellisetReport";
            this.gbIntellisetReport.Size = new System.Drawing.Size(200, 115);
            this.gbIntellisetReport.TabIndex = 23;
            this.gbIntellisetReport.TabStop = false;
            // 
            // rbCustomerWorksheet
            // 
            this.rbCustomerWorksheet.AutoSize = true;
            this.rbCustomerWorksheet.Location = new System.Drawing.Point(33, 78);
            this.rbCustomerWorksheet.Name = "rbCustomerWorksheet";
            this.rbCustomerWorksheet.Size = new System.Drawing.Size(124, 17);
            this.rbCustomerWorksheet.TabIndex = 9;
            this.rbCustomerWorksheet.Text = "Customer Worksheet";
            this.rbCustomerWorksheet.UseVisualStyleBackColor = true;
            this.rbCustomerWorksheet.CheckedChanged += new System.EventHandler(this.rbCustomerWorksheet_CheckedChanged);
            // 
            // rbDealerWorksheet
            // 
            this.rbDealerWorksheet.AutoSize = true;
            this.rbDealerWorksheet.Location = new System.Drawing.Point(33, 49);
            this.rbDealerWorksheet.Name = "rbDealerWorksheet";
            this.rbDealerWorksheet.Size = new System.Drawing.Size(111, 17);
            this.rbDealerWorksheet.TabIndex = 6;
            this.rbDealerWorksheet.Text = "Dealer Worksheet";
            this.rbDealerWorksheet.UseVisualStyleBackColor = true;
            this.rbDealerWorksheet.CheckedChanged += new System.EventHandler(this.rbDealerWorksheet_CheckedChanged);
            // 
            // rbCurrentIntelliSet
            // 
            this.rbCurrentIntelliSet.AutoSize = true;
            this.rbCurrentIntelliSet.Checked = true;
            this.rbCurrentIntelliSet.Location = new System.Drawing.Point(33, 20);
            this.rbCurrentIntelliSet.Name = "rbCurrentIntelliSet";
            this.rbCurrentIntelliSet.Size = new System.Drawing.Size(121, 17);
            this.rbCurrentIntelliSet.TabIndex = 5;
            this.rbCurrentIntelliSet.TabStop = true;
            this.rbCurrentIntelliSet.Text = "Current IntelliSet File";
            this.rbCurrentIntelliSet.UseVisualStyleBackColor = true;
            this.rbCurrentIntelliSet.CheckedChanged += new System.EventHandler(this.rbCurrentIntelliSet_CheckedChanged);
            // 
            // txtIntelliset1Name
            // 
            this.txtIntelliset1Name.Location = new System.Drawing.Point(129, 150);
            this.txtIntelliset1Name.MaxLength = 100;
            this.txtIntelliset1Name.Name = "txtIntelliset1Name";
            this.txtIntelliset1Name.Size = new System.Drawing.Size(130, 20);
            this.txtIntelliset1Name.TabIndex = 27;
            this.txtIntelliset1Name.Text = "IntelliSet #1";
            // 
            // lblIntelliSet1Name
            // 
            this.lblIntelliSet1Name.AutoSize = true;
            this.lblIntelliSet1Name.Location = new System.Drawing.Point(28, 154);
            this.lblIntelliSet1Name.Name = "lblIntelliSet1Name";
            this.lblIntelliSet1Name.Size = new System.Drawing.Size(97, 13);
            this.lblIntelliSet1Name.TabIndex = 28;
            this.lblIntelliSet1Name.Text = "IntelliSet #1 Name:";
            // 
            // PrintIntellisetDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(287, 246);
            this.Controls.Add(this.lblIntelliSet1Name);
            this.Controls.Add(this.txtIntelliset1Name);
            this.Controls.Add(this.lblSelect);
            this.Controls.Add(this.lblNoOfIntelliset);
            this.Controls.Add(this.cmbNoOfIntellisets);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gbIntellisetReport);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintIntellisetDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Print";
            this.Load += new System.EventHandler(this.OnPrintDialogFormLoad);
            this.gbIntellisetReport.ResumeLayout(false);
            this.gbIntellisetReport.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
