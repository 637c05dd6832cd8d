/*
 * Lists the component-test elements of the active controller in a grid and switches each one on or
 * off from a button cell. Loading reads the ComponentTestMode section from the controller's file;
 * each row shows the element text and keeps the element name in its Tag. A click checks
 * runningComponents to decide between start and stop and sends the choice through WriteComponent.
 * The list and the button caption change only when an answer comes back. WriteComponent either
 * sends a CAN request or writes a one-element section through the active controller, and closing
 * the window switches off every name still in the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using Renritia.CANManager;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.DataLink;
using static Renritia.Common.Enumerations;

namespace Renritia.UI
{
    /// <summary>
    /// Runs the components of the connected unit one by one for testing: the components are the
    /// elements of the model's ComponentTestMode section; starting one writes 1 to it and
    /// stopping it writes 0. Over CAN the unit is asked instead to start ("Start") or cancel
    /// ("Cancel") the component test of the element's component (the EnumId of its CAN parameter
    /// id), and its answer is shown. Every component still running is stopped when the window
    /// closes.
    /// </summary>
    public class ComponentTestMode : BaseForm
    {
        /// <summary>
        /// These are the values written to a component element. WriteComponent also compares
        /// against ComponentOn to choose between the CAN "Start" and "Cancel" requests.
        /// </summary>
        private const string ComponentOn = "1";
        private const string ComponentOff = "0";

        /// <summary>
        /// Set on load from the active controller's file. It stays null when there is no controller
        /// or no section, and then the grid has no rows for WriteComponent to be called with.
        /// </summary>
        private ISection componentSection;
        /// <summary>
        /// Holds the names of the components that were started and not yet stopped. It decides
        /// whether a click starts or stops a component and which components closing must switch
        /// off.
        /// </summary>
        private readonly List<string> runningComponents = new List<string>();

        public ComponentTestMode()
        {
            InitializeComponent();
            MainForm.LoadIcon(this);
        }

        private void ComponentTestMode_Load(object sender, EventArgs e)
        {
            try
            {
                Localize();
                // Without an active controller only the status text is set and the grid stays
                // empty.
                if (ControllerAdapter.ActiveController == null)
                {
                    lblStatusValue.Text = ControlResource.ComponentTestSerial;
                    return;
                }
                componentSection = SectionReader.GetSection(SectionName.ComponentTestMode, ControllerAdapter.ActiveController.FileName, true);
                // A missing section and a section with no elements are both reported as
                // unsupported.
                ISectionElement[] components = componentSection == null ? null : componentSection.GetSectionElements();
                if (components == null || components.Length == 0)
                {
                    lblStatusValue.Text = ControlResource.ComponentTestNotsupported;
                    return;
                }
                foreach (ISectionElement component in components)
                {
                    int row = dgvComponents.Rows.Add(component.Text, ControlResource.ComponentStart);
                    // The element name, not the displayed text, identifies the component for
                    // WriteComponent and runningComponents.
                    dgvComponents.Rows[row].Tag = component.Name;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void dgvComponents_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header (row -1) and outside the button column are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != colAction.Index)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                string name = Convert.ToString(dgvComponents.Rows[e.RowIndex].Tag);
                // A name that is not in the list means the component is off, so this click starts
                // it.
                bool start = !runningComponents.Contains(name);
                string answer = WriteComponent(name, start ? ComponentOn : ComponentOff);
                // Only the CAN path returns null, when the unit gives no answer. The list and the
                // button are then left as they were.
                if (answer == null)
                {
                    lblStatusValue.Text = ControlResource.ComponentTestNotsupported;
                    return;
                }
                if (start)
                {
                    runningComponents.Add(name);
                    // Only starts are written to the audit log; stops are not.
                    AuditHandler.AuditLog(Privileges.ComponentTestMode.ToString(), (int)Privileges.ComponentTestMode);
                }
                else
                {
                    runningComponents.Remove(name);
                }
                // A running component shows the stop caption and a stopped one the start caption,
                // so the button always offers the opposite action.
                dgvComponents.Rows[e.RowIndex].Cells[colAction.Index].Value = start ? ControlResource.MicroprocessorMonitor_Button_Stop : ControlResource.ComponentStart;
                lblStatusValue.Text = answer;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Writes the value of one component to the controller; returns the status to show, null
        /// when the CAN unit gave no answer.
        /// </summary>
        private string WriteComponent(string name, string value)
        {
            ISectionElement element = Utilities.GetSectionElement(componentSection, name);
            if (Members.ConnectionType == ConnectionType.CAN)
            {
                // Takes the three characters at positions 4 to 6 of the CAN parameter id as the
                // component number; for example "012" there gives 12. An element that is not a
                // SectionElement, or an id shorter than seven characters, throws, and the caller's
                // handler catches it.
                int componentID = Convert.ToInt32(((SectionElement)element).CANParameterID.Substring(4, 3));
                byte[] answer = new CANSectionMapper().EnterComponentTestRequest(value == ComponentOn ? "Start" : "Cancel", componentID);
                // Skips the first byte of the answer and shows the rest as hex pairs separated by
                // spaces, so bytes 01 0A FF become "0A FF".
                return answer == null ? null : BitConverter.ToString(answer, 1).Replace("-", " ");
            }
            // The element gets the new value and is sent alone in a new section, so only this
            // component is written.
            element.Value = value;
            ArrayList elements = new ArrayList();
            elements.Add(element);
            Section request = new Section();
            request.SetSectionElements(elements);
            ControllerAdapter.ActiveController.SetInfo(request);
            // The serial path always reports success; a failure there shows up only as an
            // exception.
            return ControlResource.ComponentSuccess;
        }

        /// <summary>
        /// Stops every component still running before the window closes.
        /// </summary>
        public void OnComponentTestFormClosing(object sender, TabbedMdiWindowClosingEventArgs e)
        {
            try
            {
                // Nothing is written and no message is shown when no component is running or the
                // controller is gone. The list is cleared either way, unless an exception
                // interrupts the stopping.
                if (runningComponents.Count > 0 && ControllerAdapter.ActiveController != null)
                {
                    foreach (string name in runningComponents)
                    {
                        WriteComponent(name, ComponentOff);
                    }
                    MessageBox.Show(ControlResource.ComponentExit, ControlResource.ComponentTestMode, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                runningComponents.Clear();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Closing goes through the parent MainForm; if the parent is not a MainForm, the cast
        /// exception is only logged.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                ((MainForm)ParentForm).CloseForm(this);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        public override void Localize()
        {
            this.Text = ControlResource.ComponentTestMode;
            lblComponents.Text = ControlResource.ComponentLabel;
            colComponent.HeaderText = ControlResource.ComponentName;
            colAction.HeaderText = ControlResource.ColumnAction;
            lblStatus.Text = ControlResource.ComponentTestModeStatus;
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
        private System.Windows.Forms.Label lblComponents;
        private System.Windows.Forms.DataGridView dgvComponents;
        private System.Windows.Forms.DataGridViewTextBoxColumn colComponent;
        private System.Windows.Forms.DataGridViewButtonColumn colAction;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblStatusValue;
        private System.Windows.Forms.Button btnClose;

        private void InitializeComponent()
        {
            this.lblComponents = new System.Windows.Forms.Label();
            this.dgvComponents = new System.Windows.Forms.DataGridView();
            this.colComponent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAction = new System.Windows.Forms.DataGridViewButtonColumn();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblStatusValue = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvComponents)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            this.lblComponents.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblComponents.Name = "lblComponents";
            this.lblComponents.Size = new System.Drawing.Size(616, 22);
            this.lblComponents.Text = "Components";
            this.colComponent.HeaderText = "Component";
            this.colComponent.Name = "colComponent";
            this.colComponent.ReadOnly = true;
            this.colAction.HeaderText = "Action";
            this.colAction.Name = "colAction";
            this.colAction.FillWeight = 40F;
            this.dgvComponents.AllowUserToAddRows = false;
            this.dgvComponents.AllowUserToDeleteRows = false;
            this.dgvComponents.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvComponents.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvComponents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colComponent,
            this.colAction});
            this.dgvComponents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvComponents.Name = "dgvComponents";
            this.dgvComponents.RowHeadersVisible = false;
            this.dgvComponents.TabIndex = 0;
            this.dgvComponents.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvComponents_CellContentClick);
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(8, 12);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Status";
            this.lblStatusValue.AutoSize = true;
            this.lblStatusValue.Location = new System.Drawing.Point(100, 12);
            this.lblStatusValue.Name = "lblStatusValue";
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(533, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.pnlBottom.Controls.Add(this.lblStatus);
            this.pnlBottom.Controls.Add(this.lblStatusValue);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(616, 38);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 482);
            this.Controls.Add(this.dgvComponents);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.lblComponents);
            this.Name = "ComponentTestMode";
            this.Text = "Component Test Mode";
            this.Load += new System.EventHandler(this.ComponentTestMode_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvComponents)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
