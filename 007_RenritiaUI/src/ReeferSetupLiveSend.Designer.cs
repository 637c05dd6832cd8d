namespace Renritia.UI
{
    partial class ReeferSetupLiveSend
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbConfigData = new System.Windows.Forms.CheckBox();
            this.cbFunctionalData = new System.Windows.Forms.CheckBox();
            this.cbHourMeterData = new System.Windows.Forms.CheckBox();
            this.cbDataRecorderData = new System.Windows.Forms.CheckBox();
            this.cbAllData = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbConfigData
            // 
            this.cbConfigData.AutoSize = true;
            this.cbConfigData.Location = new System.Drawing.Point(3, 3);
            this.cbConfigData.Name = "cbConfigData";
            this.cbConfigData.Size = new System.Drawing.Size(241, 17);
            this.cbConfigData.TabIndex = 0;
            this.cbConfigData.Text = "Send Microprocessor Configuration Data Only";
            this.cbConfigData.UseVisualStyleBackColor = true;
            this.cbConfigData.CheckedChanged += new System.EventHandler(this.OnConfigDataComboBoxCheckedChanged);
            // 
            // cbFunctionalData
            // 
            this.cbFunctionalData.AutoSize = true;
            this.cbFunctionalData.Location = new System.Drawing.Point(3, 26);
            this.cbFunctionalData.Name = "cbFunctionalData";
            this.cbFunctionalData.Size = new System.Drawing.Size(228, 17);
            this.cbFunctionalData.TabIndex = 1;
            this.cbFunctionalData.Text = "Send Microprocessor Functional Data Only";
            this.cbFunctionalData.UseVisualStyleBackColor = true;
            this.cbFunctionalData.CheckedChanged += new System.EventHandler(this.cbFunctionalData_CheckedChanged);
            // 
            // cbHourMeterData
            // 
            this.cbHourMeterData.AutoSize = true;
            this.cbHourMeterData.Location = new System.Drawing.Point(3, 49);
            this.cbHourMeterData.Name = "cbHourMeterData";
            this.cbHourMeterData.Size = new System.Drawing.Size(232, 17);
            this.cbHourMeterData.TabIndex = 2;
            this.cbHourMeterData.Text = "Send Microprocessor Hour Meter Data Only";
            this.cbHourMeterData.UseVisualStyleBackColor = true;
            this.cbHourMeterData.CheckedChanged += new System.EventHandler(this.cbHourMeterData_CheckedChanged);
            // 
            // cbDataRecorderData
            // 
            this.cbDataRecorderData.AutoSize = true;
            this.cbDataRecorderData.Location = new System.Drawing.Point(3, 72);
            this.cbDataRecorderData.Name = "cbDataRecorderData";
            this.cbDataRecorderData.Size = new System.Drawing.Size(174, 17);
            this.cbDataRecorderData.TabIndex = 4;
            this.cbDataRecorderData.Text = "Send Data Recorder Data Only";
            this.cbDataRecorderData.UseVisualStyleBackColor = true;
            this.cbDataRecorderData.CheckedChanged += new System.EventHandler(this.cbDataRecorderData_CheckedChanged);
            // 
            // cbAllData
            // 
            this.cbAllData.AutoSize = true;
            this.cbAllData.Location = new System.Drawing.Point(3, 95);
            this.cbAllData.Name = "cbAllData";
            this.cbAllData.Size = new System.Drawing.Size(70, 17);
            this.cbAllData.TabIndex = 5;
            this.cbAllData.Text = "Select All";
            this.cbAllData.UseVisualStyleBackColor = true;
            this.cbAllData.CheckedChanged += new System.EventHandler(this.OnAllDataComboBoxCheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Location = new System.Drawing.Point(94, 142);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 24);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnOKButtonClick);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(204, 142);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCancelButtonClick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.cbConfigData, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbFunctionalData, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbHourMeterData, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbAllData, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cbDataRecorderData, 0, 3);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(346, 113);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // ReeferSetupLiveSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 174);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReeferSetupLiveSend";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reefer Setup Live Send";
            this.Load += new System.EventHandler(this.OnReeferSetupLiveSendFormLoad);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox cbConfigData;
        private System.Windows.Forms.CheckBox cbFunctionalData;
        private System.Windows.Forms.CheckBox cbHourMeterData;
        private System.Windows.Forms.CheckBox cbDataRecorderData;
        private System.Windows.Forms.CheckBox cbAllData;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
