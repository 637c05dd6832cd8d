/*
 * Form that fetches one table/block from the controller via StandardMessageType.DLRead and lists
 * the reply as a hex dump. The Read button drives everything: the three spin boxes fill a
 * CMessage, the reply goes to FormatBytes, and any failure goes to the base form's handlers.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.DataLink;

namespace Renritia.UI
{
    /// <summary>
    /// Reads one block of one table of the connected DataLink controller and shows its bytes, for
    /// looking at the controller's tables directly.
    /// </summary>
    public class TableAndBlock : BaseForm
    {
        public TableAndBlock()
        {
            InitializeComponent();
            // This has to follow InitializeComponent, which sets the designer caption that this
            // resource text replaces.
            this.Text = ControlResource.MainForm_MenuItemTableandBlock;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            // The finally block restores the cursor on every path, including the early return and
            // a caught exception.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                CMessage message = new CMessage();
                // nudTable and nudBlock are hexadecimal spin boxes limited to 0..255 by the
                // designer code.
                message.table = (int)nudTable.Value;
                message.block = (int)nudBlock.Value;
                // nudLength runs from 1 to 255, so this cast to byte cannot overflow.
                message.messageLength = (byte)nudLength.Value;
                byte[] receiveBuffer = new byte[255];
                // A failed read or a null reply clears the previous dump, so old bytes are not
                // taken for this read's result.
                if (!StandardMessageType.DLRead(message, out receiveBuffer) || receiveBuffer == null)
                {
                    txtData.Clear();
                    HandleComErrorException();
                    return;
                }
                // Only messageLength bytes are shown, even though the buffer may hold more.
                txtData.Text = FormatBytes(receiveBuffer, message.messageLength);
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
        /// The first count bytes as hexadecimal, sixteen to a line, each line led by its offset.
        /// </summary>
        private static string FormatBytes(byte[] data, int count)
        {
            StringBuilder text = new StringBuilder();
            // The count is capped at the buffer length, so a short reply cannot index past its
            // end.
            count = Math.Min(count, data.Length);
            // For example, count 20 gives "0000: " with 16 bytes, then "0010: " with the last 4.
            for (int i = 0; i < count; i += 16)
            {
                text.AppendFormat("{0:X4}: ", i);
                for (int j = i; j < Math.Min(i + 16, count); j++)
                {
                    text.AppendFormat("{0:X2} ", data[j]);
                }
                text.AppendLine();
            }
            return text.ToString();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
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
        private System.Windows.Forms.Label lblTable;
        private System.Windows.Forms.Label lblBlock;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.NumericUpDown nudTable;
        private System.Windows.Forms.NumericUpDown nudBlock;
        private System.Windows.Forms.NumericUpDown nudLength;
        private System.Windows.Forms.TextBox txtData;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnClose;

        private void InitializeComponent()
        {
            this.lblTable = new System.Windows.Forms.Label();
            this.lblBlock = new System.Windows.Forms.Label();
            this.lblLength = new System.Windows.Forms.Label();
            this.nudTable = new System.Windows.Forms.NumericUpDown();
            this.nudBlock = new System.Windows.Forms.NumericUpDown();
            this.nudLength = new System.Windows.Forms.NumericUpDown();
            this.txtData = new System.Windows.Forms.TextBox();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLength)).BeginInit();
            this.SuspendLayout();
            this.lblTable.AutoSize = true;
            this.lblTable.Location = new System.Drawing.Point(12, 15);
            this.lblTable.Name = "lblTable";
            this.lblTable.Text = "Table";
            this.nudTable.Hexadecimal = true;
            this.nudTable.Location = new System.Drawing.Point(60, 12);
            this.nudTable.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudTable.Name = "nudTable";
            this.nudTable.Size = new System.Drawing.Size(60, 20);
            this.nudTable.TabIndex = 0;
            this.lblBlock.AutoSize = true;
            this.lblBlock.Location = new System.Drawing.Point(135, 15);
            this.lblBlock.Name = "lblBlock";
            this.lblBlock.Text = "Block";
            this.nudBlock.Hexadecimal = true;
            this.nudBlock.Location = new System.Drawing.Point(180, 12);
            this.nudBlock.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudBlock.Name = "nudBlock";
            this.nudBlock.Size = new System.Drawing.Size(60, 20);
            this.nudBlock.TabIndex = 1;
            this.lblLength.AutoSize = true;
            this.lblLength.Location = new System.Drawing.Point(255, 15);
            this.lblLength.Name = "lblLength";
            this.lblLength.Text = "Length";
            this.nudLength.Location = new System.Drawing.Point(305, 12);
            this.nudLength.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudLength.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudLength.Name = "nudLength";
            this.nudLength.Size = new System.Drawing.Size(60, 20);
            this.nudLength.TabIndex = 2;
            this.nudLength.Value = new decimal(new int[] { 20, 0, 0, 0 });
            this.btnRead.Location = new System.Drawing.Point(380, 10);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(75, 23);
            this.btnRead.TabIndex = 3;
            this.btnRead.Text = "Read";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            this.txtData.Font = new System.Drawing.Font("Courier New", 9F);
            this.txtData.Location = new System.Drawing.Point(12, 44);
            this.txtData.Multiline = true;
            this.txtData.Name = "txtData";
            this.txtData.ReadOnly = true;
            this.txtData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtData.Size = new System.Drawing.Size(443, 240);
            this.txtData.TabIndex = 4;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(380, 292);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(467, 325);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtData);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.nudLength);
            this.Controls.Add(this.lblLength);
            this.Controls.Add(this.nudBlock);
            this.Controls.Add(this.lblBlock);
            this.Controls.Add(this.nudTable);
            this.Controls.Add(this.lblTable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TableAndBlock";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Table and Block";
            ((System.ComponentModel.ISupportInitialize)(this.nudTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLength)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
