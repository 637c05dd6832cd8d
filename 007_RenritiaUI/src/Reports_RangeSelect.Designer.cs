namespace Renritia.UI
{
  partial class Reports_RangeSelect
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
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
      this.rbEntireRng = new System.Windows.Forms.RadioButton();
      this.lblStartDate = new System.Windows.Forms.Label();
      this.lblEndDate = new System.Windows.Forms.Label();
      this.lblBeginDate = new System.Windows.Forms.Label();
      this.lblLastDate = new System.Windows.Forms.Label();
      this.rbCurrentDate = new System.Windows.Forms.RadioButton();
      this.lblCurrentDate = new System.Windows.Forms.Label();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.lblDateFormat = new System.Windows.Forms.Label();
      this.lblDtFormat = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // rbEntireRng
      // 
      this.rbEntireRng.AutoSize = true;
      this.rbEntireRng.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.rbEntireRng.Location = new System.Drawing.Point(17, 16);
      this.rbEntireRng.Name = "rbEntireRng";
      this.rbEntireRng.Size = new System.Drawing.Size(139, 17);
      this.rbEntireRng.TabIndex = 0;
      this.rbEntireRng.TabStop = true;
      this.rbEntireRng.Text = "Export Entire Range";
      this.rbEntireRng.UseVisualStyleBackColor = true;
      // 
      // lblStartDate
      // 
      this.lblStartDate.AutoSize = true;
      this.lblStartDate.Location = new System.Drawing.Point(85, 49);
      this.lblStartDate.Name = "lblStartDate";
      this.lblStartDate.Size = new System.Drawing.Size(58, 13);
      this.lblStartDate.TabIndex = 2;
      this.lblStartDate.Text = "Start Date:";
      // 
      // lblEndDate
      // 
      this.lblEndDate.AutoSize = true;
      this.lblEndDate.Location = new System.Drawing.Point(85, 79);
      this.lblEndDate.Name = "lblEndDate";
      this.lblEndDate.Size = new System.Drawing.Size(55, 13);
      this.lblEndDate.TabIndex = 3;
      this.lblEndDate.Text = "End Date:";
      // 
      // lblBeginDate
      // 
      this.lblBeginDate.AutoSize = true;
      this.lblBeginDate.Location = new System.Drawing.Point(178, 49);
      this.lblBeginDate.Name = "lblBeginDate";
      this.lblBeginDate.Size = new System.Drawing.Size(0, 13);
      this.lblBeginDate.TabIndex = 4;
      // 
      // lblLastDate
      // 
      this.lblLastDate.AutoSize = true;
      this.lblLastDate.Location = new System.Drawing.Point(178, 79);
      this.lblLastDate.Name = "lblLastDate";
      this.lblLastDate.Size = new System.Drawing.Size(0, 13);
      this.lblLastDate.TabIndex = 5;
      // 
      // rbCurrentDate
      // 
      this.rbCurrentDate.AutoSize = true;
      this.rbCurrentDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.rbCurrentDate.Location = new System.Drawing.Point(17, 109);
      this.rbCurrentDate.Name = "rbCurrentDate";
      this.rbCurrentDate.Size = new System.Drawing.Size(137, 17);
      this.rbCurrentDate.TabIndex = 6;
      this.rbCurrentDate.TabStop = true;
      this.rbCurrentDate.Text = "Export Current Date";
      this.rbCurrentDate.UseVisualStyleBackColor = true;
      // 
      // lblCurrentDate
      // 
      this.lblCurrentDate.AutoSize = true;
      this.lblCurrentDate.Location = new System.Drawing.Point(178, 109);
      this.lblCurrentDate.Name = "lblCurrentDate";
      this.lblCurrentDate.Size = new System.Drawing.Size(0, 13);
      this.lblCurrentDate.TabIndex = 7;
      // 
      // btnOK
      // 
      this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnOK.Location = new System.Drawing.Point(55, 147);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 8;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnCancel.Location = new System.Drawing.Point(171, 147);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(76, 23);
      this.btnCancel.TabIndex = 10;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // lblDateFormat
      // 
      this.lblDateFormat.AutoSize = true;
      this.lblDateFormat.Location = new System.Drawing.Point(178, 16);
      this.lblDateFormat.Name = "lblDateFormat";
      this.lblDateFormat.Size = new System.Drawing.Size(0, 13);
      this.lblDateFormat.TabIndex = 1;
      this.lblDateFormat.Visible = false;
      // 
      // lblDtFormat
      // 
      this.lblDtFormat.AutoSize = true;
      this.lblDtFormat.Location = new System.Drawing.Point(184, 13);
      this.lblDtFormat.Name = "lblDtFormat";
      this.lblDtFormat.Size = new System.Drawing.Size(0, 13);
      this.lblDtFormat.TabIndex = 11;
      // 
      // Reports_RangeSelect
      // 
      this.ClientSize = new System.Drawing.Size(310, 186);
      this.Controls.Add(this.lblDtFormat);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.lblCurrentDate);
      this.Controls.Add(this.rbCurrentDate);
      this.Controls.Add(this.lblLastDate);
      this.Controls.Add(this.lblBeginDate);
      this.Controls.Add(this.lblEndDate);
      this.Controls.Add(this.lblStartDate);
      this.Controls.Add(this.lblDateFormat);
      this.Controls.Add(this.rbEntireRng);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Reports_RangeSelect";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Range Select";
      this.Load += new System.EventHandler(this.Reports_RangeSelect_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.RadioButton rbEntireRng;
    private System.Windows.Forms.Label lblStartDate;
    private System.Windows.Forms.Label lblEndDate;
    private System.Windows.Forms.Label lblBeginDate;
    private System.Windows.Forms.Label lblLastDate;
    private System.Windows.Forms.RadioButton rbCurrentDate;
    private System.Windows.Forms.Label lblCurrentDate;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label lblDateFormat;
    private System.Windows.Forms.Label lblDtFormat;
  }
}
