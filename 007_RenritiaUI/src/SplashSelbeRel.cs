using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Renritia.UI.Properties;
using Renritia.Common;

namespace Renritia.UI
{
    public class SplashSelbeRel : Form
    {

        private const string assemblyVerNum = "01.00.19";

        public bool SplashUnloaded = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblVersionNum;

        public string AssemblyVersion
        {
            get
            {
                Version m_Version = Assembly.GetExecutingAssembly().GetName().Version;
                // Revision is dropped. A part above 99 keeps all its digits, so 1.0.123 shows "v
                // 01.00.123".
                return string.Format("v {0:00}.{1:00}.{2:00}", m_Version.Major, m_Version.Minor, m_Version.Build);
            }
        }

        /// <summary>
        /// Constructor for the Class with default parameters
        /// </summary>
        public SplashSelbeRel()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so the designer's setup cannot overwrite it.
            this.BackgroundImage = Resources.BRIROREN_Tech_Spalsh;

        }

        /// <summary>
        /// Splash Timer Tick
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        public void splashTimer_Tick(object source, EventArgs e)
        {
            try
            {
                SplashUnloaded = true;
                
            }
            catch(Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        private void OnSplashSelbeRelPaint(object sender, PaintEventArgs e)
        {
            try
            {
                // Set on every paint, replacing the designer placeholder "v 00.00.00".
                lblVersionNum.Text = AssemblyVersion;
            }
            catch (Exception ex)
            {
                lblVersionNum.Text = "v 01.00.19";
            }
        }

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

        private void InitializeComponent()
        {
            this.lblVersionNum = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblVersionNum
            // 
            this.lblVersionNum.AutoSize = true;
            this.lblVersionNum.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersionNum.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblVersionNum.Location = new System.Drawing.Point(138, 51);
            this.lblVersionNum.Name = "lblVersionNum";
            this.lblVersionNum.Size = new System.Drawing.Size(68, 13);
            this.lblVersionNum.TabIndex = 2;
            this.lblVersionNum.Text = "v 00.00.00";
            // 
            // SplashSelbeRel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(767, 193);
            this.ControlBox = false;
            this.Controls.Add(this.lblVersionNum);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashSelbeRel";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashSelbeRel";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnSplashSelbeRelPaint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
