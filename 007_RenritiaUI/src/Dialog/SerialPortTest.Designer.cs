namespace Renritia.UI.Dialog
{
    partial class SerialPortTest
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
            this.lblHeaderText = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboPorts = new System.Windows.Forms.ComboBox();
            this.lblCOMPort = new System.Windows.Forms.Label();
            this.rbAdvance = new System.Windows.Forms.RadioButton();
            this.lblDataTrak = new System.Windows.Forms.Label();
            this.lblCommMsg = new System.Windows.Forms.Label();
            this.btnTestSerialPort = new System.Windows.Forms.Button();
            this.rbSummit = new System.Windows.Forms.RadioButton();
            this.rbAPX = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeaderText
            // 
            this.lblHeaderText.AutoSize = true;
            this.lblHeaderText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderText.Location = new System.Drawing.Point(45, 27);
            this.lblHeaderText.Name = "lblHeaderText";
            this.lblHeaderText.Size = new System.Drawing.Size(280, 13);
            this.lblHeaderText.TabIndex = 0;
            this.lblHeaderText.Text = "Serial Port Check for Summit, Advance and APX";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboPorts);
            this.groupBox1.Controls.Add(this.lblCOMPort);
            this.groupBox1.Controls.Add(this.rbAdvance);
            this.groupBox1.Controls.Add(this.lblDataTrak);
            this.groupBox1.Controls.Add(this.lblCommMsg);
            this.groupBox1.Controls.Add(this.btnTestSerialPort);
            this.groupBox1.Controls.Add(this.rbSummit);
            this.groupBox1.Controls.Add(this.rbAPX);
            this.groupBox1.Controls.Add(this.lblHeaderText);
            this.groupBox1.Location = new System.Drawing.Point(39, 25);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(480, 289);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // cboPorts
            // 
            this.cboPorts.FormattingEnabled = true;
            this.cboPorts.Location = new System.Drawing.Point(201, 54);
            this.cboPorts.Name = "cboPorts";
            this.cboPorts.Size = new System.Drawing.Size(85, 21);
            this.cboPorts.TabIndex = 9;
            this.cboPorts.SelectedIndexChanged += new System.EventHandler(this.cboPorts_SelectedIndexChanged);
            // 
            // lblCOMPort
            // 
            this.lblCOMPort.AutoSize = true;
            this.lblCOMPort.Location = new System.Drawing.Point(45, 57);
            this.lblCOMPort.Name = "lblCOMPort";
            this.lblCOMPort.Size = new System.Drawing.Size(89, 13);
            this.lblCOMPort.TabIndex = 8;
            this.lblCOMPort.Text = "Select COM Port:";
            // 
            // rbAdvance
            // 
            this.rbAdvance.AutoSize = true;
            this.rbAdvance.Location = new System.Drawing.Point(48, 118);
            this.rbAdvance.Name = "rbAdvance";
            this.rbAdvance.Size = new System.Drawing.Size(68, 17);
            this.rbAdvance.TabIndex = 7;
            this.rbAdvance.TabStop = true;
            this.rbAdvance.Text = "Advance";
            this.rbAdvance.UseVisualStyleBackColor = true;
            // 
            // lblDataTrak
            // 
            this.lblDataTrak.AutoSize = true;
            this.lblDataTrak.Location = new System.Drawing.Point(8, 235);
            this.lblDataTrak.Name = "lblDataTrak";
            this.lblDataTrak.Size = new System.Drawing.Size(0, 13);
            this.lblDataTrak.TabIndex = 6;
            // 
            // lblCommMsg
            // 
            this.lblCommMsg.AutoSize = true;
            this.lblCommMsg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCommMsg.Location = new System.Drawing.Point(8, 210);
            this.lblCommMsg.Name = "lblCommMsg";
            this.lblCommMsg.Size = new System.Drawing.Size(0, 13);
            this.lblCommMsg.TabIndex = 5;
            // 
            // btnTestSerialPort
            // 
            this.btnTestSerialPort.Location = new System.Drawing.Point(48, 179);
            this.btnTestSerialPort.Name = "btnTestSerialPort";
            this.btnTestSerialPort.Size = new System.Drawing.Size(255, 23);
            this.btnTestSerialPort.TabIndex = 4;
            this.btnTestSerialPort.Text = "PRESS TO TEST SERIAL PORT";
            this.btnTestSerialPort.UseVisualStyleBackColor = true;
            this.btnTestSerialPort.Click += new System.EventHandler(this.TestSerialPort_Click);
            // 
            // rbSummit
            // 
            this.rbSummit.AutoSize = true;
            this.rbSummit.Location = new System.Drawing.Point(48, 141);
            this.rbSummit.Name = "rbSummit";
            this.rbSummit.Size = new System.Drawing.Size(59, 17);
            this.rbSummit.TabIndex = 3;
            this.rbSummit.TabStop = true;
            this.rbSummit.Text = "Summit";
            this.rbSummit.UseVisualStyleBackColor = true;
            // 
            // rbAPX
            // 
            this.rbAPX.AutoSize = true;
            this.rbAPX.Location = new System.Drawing.Point(48, 95);
            this.rbAPX.Name = "rbAPX";
            this.rbAPX.Size = new System.Drawing.Size(46, 17);
            this.rbAPX.TabIndex = 1;
            this.rbAPX.TabStop = true;
            this.rbAPX.Text = "APX";
            this.rbAPX.UseVisualStyleBackColor = true;
            // 
            // SerialPortTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(531, 326);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SerialPortTest";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SerialPortCheck";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SerialPortTest_FormClosed);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblHeaderText;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnTestSerialPort;
        private System.Windows.Forms.RadioButton rbSummit;
        private System.Windows.Forms.RadioButton rbAPX;
        private System.Windows.Forms.Label lblCommMsg;
        private System.Windows.Forms.Label lblDataTrak;
        private System.Windows.Forms.RadioButton rbAdvance;
        private System.Windows.Forms.ComboBox cboPorts;
        private System.Windows.Forms.Label lblCOMPort;
    }
}
