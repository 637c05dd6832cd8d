namespace Renritia.UI
{
    partial class ReferSetupLiveSendAdv
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.cbAllData = new System.Windows.Forms.CheckBox();
            this.cbDataRecorderData = new System.Windows.Forms.CheckBox();
            this.cbHourMeterData = new System.Windows.Forms.CheckBox();
            this.cbFunctionalData = new System.Windows.Forms.CheckBox();
            this.cbConfigData = new System.Windows.Forms.CheckBox();
            this.cbCustomMessageData = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(186, 165);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCancelButtonClick);
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Location = new System.Drawing.Point(76, 165);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 24);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnOKButtonClick);
            // 
            // cbAllData
            // 
            this.cbAllData.AutoSize = true;
            this.cbAllData.Location = new System.Drawing.Point(3, 118);
            this.cbAllData.Name = "cbAllData";
            this.cbAllData.Size = new System.Drawing.Size(70, 17);
            this.cbAllData.TabIndex = 12;
            this.cbAllData.Text = "Select All";
            this.cbAllData.UseVisualStyleBackColor = true;
            this.cbAllData.CheckedChanged += new System.EventHandler(this.OnAllDataCheckBoxCheckedChanged);
            // 
            // cbDataRecorderData
            // 
            this.cbDataRecorderData.AutoSize = true;
            this.cbDataRecorderData.Location = new System.Drawing.Point(3, 95);
            this.cbDataRecorderData.Name = "cbDataRecorderData";
            this.cbDataRecorderData.Size = new System.Drawing.Size(174, 17);
            this.cbDataRecorderData.TabIndex = 11;
            this.cbDataRecorderData.Text = "Send Data Recorder Data Only";
            this.cbDataRecorderData.UseVisualStyleBackColor = true;
            this.cbDataRecorderData.CheckedChanged += new System.EventHandler(this.OnDataRecorderDataCheckBoxCheckedChanged);
            // 
            // cbHourMeterData
            // 
            this.cbHourMeterData.AutoSize = true;
            this.cbHourMeterData.Location = new System.Drawing.Point(3, 49);
            this.cbHourMeterData.Name = "cbHourMeterData";
            this.cbHourMeterData.Size = new System.Drawing.Size(232, 17);
            this.cbHourMeterData.TabIndex = 10;
            this.cbHourMeterData.Text = "Send Microprocessor Hour Meter Data Only";
            this.cbHourMeterData.UseVisualStyleBackColor = true;
            this.cbHourMeterData.CheckedChanged += new System.EventHandler(this.OnHourMeterDataCheckBoxCheckedChanged);
            // 
            // cbFunctionalData
            // 
            this.cbFunctionalData.AutoSize = true;
            this.cbFunctionalData.Location = new System.Drawing.Point(3, 26);
            this.cbFunctionalData.Name = "cbFunctionalData";
            this.cbFunctionalData.Size = new System.Drawing.Size(228, 17);
            this.cbFunctionalData.TabIndex = 9;
            this.cbFunctionalData.Text = "Send Microprocessor Functional Data Only";
            this.cbFunctionalData.UseVisualStyleBackColor = true;
            this.cbFunctionalData.CheckedChanged += new System.EventHandler(this.OnFunctionalDataCheckBoxCheckedChanged);
            // 
            // cbConfigData
            // 
            this.cbConfigData.AutoSize = true;
            this.cbConfigData.Location = new System.Drawing.Point(3, 3);
            this.cbConfigData.Name = "cbConfigData";
            this.cbConfigData.Size = new System.Drawing.Size(241, 17);
            this.cbConfigData.TabIndex = 8;
            this.cbConfigData.Text = "Send Microprocessor Configuration Data Only";
            this.cbConfigData.UseVisualStyleBackColor = true;
            this.cbConfigData.CheckedChanged += new System.EventHandler(this.OnConfigDataCheckBoxCheckedChanged);
            // 
            // cbCustomMessageData
            // 
            this.cbCustomMessageData.AutoSize = true;
            this.cbCustomMessageData.Location = new System.Drawing.Point(3, 72);
            this.cbCustomMessageData.Name = "cbCustomMessageData";
            this.cbCustomMessageData.Size = new System.Drawing.Size(234, 17);
            this.cbCustomMessageData.TabIndex = 15;
            this.cbCustomMessageData.Text = "Send Microprocessor Custom Message Only";
            this.cbCustomMessageData.UseVisualStyleBackColor = true;
            this.cbCustomMessageData.CheckedChanged += new System.EventHandler(this.OnCustomMessageCheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.cbConfigData, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbCustomMessageData, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbFunctionalData, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbAllData, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cbHourMeterData, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbDataRecorderData, 0, 4);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(30, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(319, 147);
            this.tableLayoutPanel1.TabIndex = 16;
            // 
            // ReferSetupLiveSendAdv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 199);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReferSetupLiveSendAdv";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reefer Setup Live Send";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        public System.Windows.Forms.CheckBox cbAllData;
        public System.Windows.Forms.CheckBox cbDataRecorderData;
        public System.Windows.Forms.CheckBox cbHourMeterData;
        public System.Windows.Forms.CheckBox cbFunctionalData;
        public System.Windows.Forms.CheckBox cbConfigData;
        public System.Windows.Forms.CheckBox cbCustomMessageData;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
