namespace Renritia.UI
{
    partial class QuickLink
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickLink));
            this.htToolbox = new Renritia.Controls.HostToolbox(true);
            this.SuspendLayout();
            // 
            // htToolbox
            // 
            this.htToolbox.AllowDrop = true;
            this.htToolbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htToolbox.ItemSelectBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.htToolbox.ItemSelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.htToolbox.Location = new System.Drawing.Point(0, 0);
            this.htToolbox.Name = "htToolbox";
            this.htToolbox.SelectedCategory = "";
            this.htToolbox.ShowPointer = false;
            this.htToolbox.Size = new System.Drawing.Size(227, 783);
            this.htToolbox.TabIndex = 0;
            this.htToolbox.TabSelectColor = System.Drawing.Color.LightBlue;
            this.htToolbox.Text = "hostToolbox1";
            this.htToolbox.ResetToolbox += new System.EventHandler(this.htToolbox_ResetToolbox);
            this.htToolbox.Click += new System.EventHandler(this.htToolbox_Click);
            this.htToolbox.MouseLeave += new System.EventHandler(this.htToolbox_MouseLeave);
            // 
            // QuickLink
            // 
            this.ClientSize = new System.Drawing.Size(229, 785);
            this.Controls.Add(this.htToolbox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "QuickLink";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 2, 2);
            this.Text = "SelbeRel Quicklink";
            this.Load += new System.EventHandler(this.QuickLink_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Renritia.Controls.HostToolbox htToolbox;
    }
}
