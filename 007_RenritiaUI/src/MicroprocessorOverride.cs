/*
 * Runs one override session on the active controller. Loading picks the override object once,
 * enters override mode, and keeps the section it reads in overrideSection; the grid is loaded from
 * that one object and written back into it. Refresh replaces the section with a fresh read. Send
 * copies the grid cells into it and pushes it out. The tab window's closing event ends the
 * session, and isOverrideStarted gates every step after loading.
 */
using System;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.DataLink;
using static Renritia.Common.Enumerations;

namespace Renritia.UI
{
    /// <summary>
    /// Puts the connected controller in override mode and lets the user set its outputs: the
    /// outputs are read into a grid, the edited values are sent back, and override mode ends when
    /// the window closes. DataLink (Summit) controllers go through SummitOverride, the others
    /// through RenritiaOverride.
    /// </summary>
    public class MicroprocessorOverride : BaseForm
    {
        private UIManager uiManager = new UIManager();
        private BaseMicroprocessorOverride microprocessorOverride;
        /// <summary>
        /// Null until the first successful read; each cell's Tag must name an element of this
        /// section for Send to write its value back.
        /// </summary>
        private ISection overrideSection;
        /// <summary>
        /// Set only from StartOverride's result and cleared on close, so a declined start leaves
        /// Send, Refresh and EndOverride without effect.
        /// </summary>
        private bool isOverrideStarted;

        public MicroprocessorOverride()
        {
            InitializeComponent();
            MainForm.LoadIcon(this);
            uiManager.SetEventHandlers(dgvOverride);
        }

        private void MicroprocessorOverride_Load(object sender, EventArgs e)
        {
            try
            {
                Localize();
                if (ControllerAdapter.ActiveController == null)
                {
                    // Without a controller the form stays open with Send and Refresh disabled, and
                    // no override object is created.
                    HandleComErrorException();
                    EnableButtons(false);
                    return;
                }
                if (MessageAdapter.m_enum_MessageType == enum_MessageType.SUMMIT)
                {
                    microprocessorOverride = new SummitOverride();
                }
                else
                {
                    microprocessorOverride = new RenritiaOverride();
                }
                microprocessorOverride.ModelNumber = ControllerAdapter.ActiveController.FileName;
                // StartOverride asks the user first; nothing is read when override mode is not
                // entered.
                isOverrideStarted = microprocessorOverride.StartOverride();
                EnableButtons(isOverrideStarted);
                if (isOverrideStarted)
                {
                    // The audit entry is written only when override mode was actually entered.
                    AuditHandler.AuditLog(Privileges.MicroprocessorOverride.ToString(), (int)Privileges.MicroprocessorOverride);
                    ReadOutputs();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Reads the outputs from the controller into the grid.
        /// </summary>
        private void ReadOutputs()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The section is replaced on every read, so edits not yet sent are lost on
                // Refresh.
                overrideSection = microprocessorOverride.GetSectionInformation(SectionName.MicroprocessorOverrideOutputs);
                uiManager.LoadDataGrid(dgvOverride, overrideSection);
            }
            finally
            {
                // Restored in finally so that a failed read, which the callers catch, does not
                // leave the wait cursor showing.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies the values of the grid into the section: the index of the chosen entry for a
        /// list, else the text without its unit.
        /// </summary>
        private void WriteOutputsToSection()
        {
            // Commits the cell still being edited; otherwise its typed text would not yet be in
            // cell.Value.
            dgvOverride.EndEdit();
            foreach (DataGridViewRow row in dgvOverride.Rows)
            {
                // Column 1 holds the values and its Tag the element name; rows without a tag or a
                // matching element are skipped.
                DataGridViewCell cell = row.Cells[1];
                if (cell.Tag == null)
                {
                    continue;
                }
                ISectionElement element = Utilities.GetSectionElement(overrideSection, cell.Tag.ToString());
                if (element == null)
                {
                    continue;
                }
                string value = Convert.ToString(cell.Value);
                DataGridViewComboBoxCell comboCell = cell as DataGridViewComboBoxCell;
                if (comboCell != null)
                {
                    // A list cell sends its position: with items Off, On, Auto, a chosen On
                    // becomes "1", and a value not among the items gives "-1".
                    value = comboCell.Items.IndexOf(cell.Value).ToString();
                }
                else if (!string.IsNullOrEmpty(element.Unit))
                {
                    // With unit Hz, "60 Hz" becomes "60"; the unit is removed only where a space
                    // comes before it.
                    value = value.Replace(" " + element.Unit, string.Empty).Trim();
                }
                overrideSection.UpdateSectionElement(element.Name, value);
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                // Send does nothing until a section has been read in a started session.
                if (!isOverrideStarted || overrideSection == null)
                {
                    return;
                }
                WriteOutputsToSection();
                microprocessorOverride.SetSectionInformation(overrideSection);
                // Reached only when SetSectionInformation returned without throwing.
                ShowStatusMessage(MessageResource.MicroprocessorOverride);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                if (isOverrideStarted)
                {
                    ReadOutputs();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                ((MainForm)ParentForm).CloseForm(this);
            }
            catch (Exception ex)
            {
                // Errors on closing are only logged, not shown to the user.
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Leaves override mode when the window of the form closes.
        /// </summary>
        public void MicroprocessorOverride_Closing(object sender, TabbedMdiWindowClosingEventArgs e)
        {
            try
            {
                // EndOverride is skipped when no controller is active, but the flag is still
                // cleared so a later closing event does nothing.
                if (isOverrideStarted && ControllerAdapter.ActiveController != null)
                {
                    microprocessorOverride.EndOverride();
                }
                isOverrideStarted = false;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        private void EnableButtons(bool enabled)
        {
            // Send and Refresh always share one state; Close is left enabled so the form can
            // always be left.
            btnSend.Enabled = btnRefresh.Enabled = enabled;
        }

        public override void Localize()
        {
            this.Text = ControlResource.MicroprocessorOverride_FrmHeader;
            btnRefresh.Text = ControlResource.MicroprocessorInfo_btnRefresh_Text;
            btnSend.Text = ControlResource.MicroprocessorInfo_btnSend_Text;
            btnClose.Text = ControlResource.MicroprocessorInfo_btnClose_Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dgvOverride;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOutput;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnClose;

        private void InitializeComponent()
        {
            this.dgvOverride = new System.Windows.Forms.DataGridView();
            this.colOutput = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOverride)).BeginInit();
            this.flpButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // colOutput
            // 
            this.colOutput.HeaderText = "Output";
            this.colOutput.Name = "colOutput";
            this.colOutput.ReadOnly = true;
            // 
            // colValue
            // 
            this.colValue.HeaderText = "Value";
            this.colValue.Name = "colValue";
            // 
            // dgvOverride
            // 
            this.dgvOverride.AllowUserToAddRows = false;
            this.dgvOverride.AllowUserToDeleteRows = false;
            this.dgvOverride.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvOverride.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvOverride.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colOutput,
            this.colValue});
            this.dgvOverride.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOverride.Name = "dgvOverride";
            this.dgvOverride.RowHeadersVisible = false;
            this.dgvOverride.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSend
            // 
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 1;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // flpButtons
            // 
            this.flpButtons.AutoSize = true;
            this.flpButtons.Controls.Add(this.btnClose);
            this.flpButtons.Controls.Add(this.btnSend);
            this.flpButtons.Controls.Add(this.btnRefresh);
            this.flpButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.TabIndex = 1;
            // 
            // MicroprocessorOverride
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 482);
            this.Controls.Add(this.dgvOverride);
            this.Controls.Add(this.flpButtons);
            this.Name = "MicroprocessorOverride";
            this.Text = "Override Control System";
            this.Load += new System.EventHandler(this.MicroprocessorOverride_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOverride)).EndInit();
            this.flpButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
