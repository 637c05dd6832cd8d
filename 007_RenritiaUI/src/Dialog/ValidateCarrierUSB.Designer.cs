namespace Renritia.UI.Dialog
{
    partial class ValidateCarrierUSB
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.usbValidation = new System.Windows.Forms.Label();
            this.btnValidateCarrierUSB = new System.Windows.Forms.Button();
            this.lblHeaderText = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.usbValidation);
            this.groupBox1.Controls.Add(this.btnValidateCarrierUSB);
            this.groupBox1.Controls.Add(this.lblHeaderText);
            this.groupBox1.Location = new System.Drawing.Point(39, 25);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(480, 289);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // usbValidation
            // 
            this.usbValidation.AutoSize = true;
            this.usbValidation.Location = new System.Drawing.Point(136, 99);
            this.usbValidation.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.usbValidation.Name = "usbValidation";
            this.usbValidation.Size = new System.Drawing.Size(0, 15);
            this.usbValidation.TabIndex = 3;
            // 
            // btnValidateCarrierUSB
            // 
            this.btnValidateCarrierUSB.Location = new System.Drawing.Point(139, 225);
            this.btnValidateCarrierUSB.Margin = new System.Windows.Forms.Padding(2);
            this.btnValidateCarrierUSB.Name = "btnValidateCarrierUSB";
            this.btnValidateCarrierUSB.Size = new System.Drawing.Size(150, 23);
            this.btnValidateCarrierUSB.TabIndex = 2;
            this.btnValidateCarrierUSB.Text = "Validate APX USB";
            this.btnValidateCarrierUSB.UseVisualStyleBackColor = true;
            this.btnValidateCarrierUSB.Click += new System.EventHandler(this.btnValidateCarrierUSB_Click);
            // 
            // lblHeaderText
            // 
            this.lblHeaderText.AutoSize = true;
            this.lblHeaderText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderText.Location = new System.Drawing.Point(134, 27);
            this.lblHeaderText.Name = "lblHeaderText";
            this.lblHeaderText.Size = new System.Drawing.Size(277, 17);
            this.lblHeaderText.TabIndex = 1;
            this.lblHeaderText.Text = "CHECK CARRIER APX USB FUNCTIONING";
            // 
            // ValidateCarrierUSB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(531, 326);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.Name = "ValidateCarrierUSB";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "APX USB Validation";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblHeaderText;
        private System.Windows.Forms.Button btnValidateCarrierUSB;
        private System.Windows.Forms.Label usbValidation;
    }
}
