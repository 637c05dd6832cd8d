namespace Renritia.UI
{
    partial class DataDownloadStatus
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCaution = new System.Windows.Forms.Label();
            this.lblBytesTransferredName = new System.Windows.Forms.Label();
            this.lblBytesTransferredValue = new System.Windows.Forms.Label();
            this.lblPercentageCompleteName = new System.Windows.Forms.Label();
            this.lblPercentageCompletedValue = new System.Windows.Forms.Label();
            this.lblDownloadMethod = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblExtractionStatus = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblPercentCompleteSymbol = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCaution
            // 
            this.lblCaution.AutoSize = true;
            this.lblCaution.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaution.Location = new System.Drawing.Point(3, 15);
            this.lblCaution.Name = "lblCaution";
            this.lblCaution.Size = new System.Drawing.Size(394, 13);
            this.lblCaution.TabIndex = 0;
            this.lblCaution.Text = "CAUTION: Running any other application may interfere with the download process";
            // 
            // lblBytesTransferredName
            // 
            this.lblBytesTransferredName.AutoSize = true;
            this.lblBytesTransferredName.Location = new System.Drawing.Point(23, 55);
            this.lblBytesTransferredName.Name = "lblBytesTransferredName";
            this.lblBytesTransferredName.Size = new System.Drawing.Size(90, 13);
            this.lblBytesTransferredName.TabIndex = 1;
            this.lblBytesTransferredName.Text = "Bytes Transferred";
            // 
            // lblBytesTransferredValue
            // 
            this.lblBytesTransferredValue.AutoSize = true;
            this.lblBytesTransferredValue.Location = new System.Drawing.Point(164, 55);
            this.lblBytesTransferredValue.Name = "lblBytesTransferredValue";
            this.lblBytesTransferredValue.Size = new System.Drawing.Size(13, 13);
            this.lblBytesTransferredValue.TabIndex = 2;
            this.lblBytesTransferredValue.Text = "0";
            // 
            // lblPercentageCompleteName
            // 
            this.lblPercentageCompleteName.AutoSize = true;
            this.lblPercentageCompleteName.Location = new System.Drawing.Point(23, 79);
            this.lblPercentageCompleteName.Name = "lblPercentageCompleteName";
            this.lblPercentageCompleteName.Size = new System.Drawing.Size(115, 13);
            this.lblPercentageCompleteName.TabIndex = 3;
            this.lblPercentageCompleteName.Text = "Percentage Completed";
            // 
            // lblPercentageCompletedValue
            // 
            this.lblPercentageCompletedValue.AutoSize = true;
            this.lblPercentageCompletedValue.Location = new System.Drawing.Point(164, 79);
            this.lblPercentageCompletedValue.Name = "lblPercentageCompletedValue";
            this.lblPercentageCompletedValue.Size = new System.Drawing.Size(13, 13);
            this.lblPercentageCompletedValue.TabIndex = 4;
            this.lblPercentageCompletedValue.Text = "0";
            // 
            // lblDownloadMethod
            // 
            this.lblDownloadMethod.AutoSize = true;
            this.lblDownloadMethod.Location = new System.Drawing.Point(23, 103);
            this.lblDownloadMethod.Name = "lblDownloadMethod";
            this.lblDownloadMethod.Size = new System.Drawing.Size(94, 13);
            this.lblDownloadMethod.TabIndex = 6;
            this.lblDownloadMethod.Text = "Download Method";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(147, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblExtractionStatus
            // 
            this.lblExtractionStatus.AutoSize = true;
            this.lblExtractionStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtractionStatus.Location = new System.Drawing.Point(23, 31);
            this.lblExtractionStatus.Name = "lblExtractionStatus";
            this.lblExtractionStatus.Size = new System.Drawing.Size(0, 17);
            this.lblExtractionStatus.TabIndex = 8;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(424, 252);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblCaution);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(418, 44);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblPercentCompleteSymbol);
            this.panel2.Controls.Add(this.lblExtractionStatus);
            this.panel2.Controls.Add(this.lblPercentageCompleteName);
            this.panel2.Controls.Add(this.lblBytesTransferredName);
            this.panel2.Controls.Add(this.lblDownloadMethod);
            this.panel2.Controls.Add(this.lblBytesTransferredValue);
            this.panel2.Controls.Add(this.lblPercentageCompletedValue);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 53);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(418, 144);
            this.panel2.TabIndex = 1;
            // 
            // lblPercentCompleteSymbol
            // 
            this.lblPercentCompleteSymbol.AutoSize = true;
            this.lblPercentCompleteSymbol.Location = new System.Drawing.Point(187, 79);
            this.lblPercentCompleteSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.lblPercentCompleteSymbol.Name = "lblPercentCompleteSymbol";
            this.lblPercentCompleteSymbol.Size = new System.Drawing.Size(15, 13);
            this.lblPercentCompleteSymbol.TabIndex = 9;
            this.lblPercentCompleteSymbol.Text = "%";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 203);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(418, 46);
            this.panel3.TabIndex = 2;
            // 
            // DataDownloadStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 256);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataDownloadStatus";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DataDownloadStatus";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataDownloadStatus_FormClosing);
            this.Load += new System.EventHandler(this.DataDownloadStatus_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblCaution;
        private System.Windows.Forms.Label lblBytesTransferredName;
        private System.Windows.Forms.Label lblBytesTransferredValue;
        private System.Windows.Forms.Label lblPercentageCompleteName;
        private System.Windows.Forms.Label lblPercentageCompletedValue;
        private System.Windows.Forms.Label lblDownloadMethod;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblExtractionStatus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblPercentCompleteSymbol;
    }
}
