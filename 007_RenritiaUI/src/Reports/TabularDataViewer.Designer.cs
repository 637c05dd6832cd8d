namespace Renritia.UI.Reports
{
    partial class TabularDataViewer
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
            this.tabularReportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // tabularReportViewer
            // 
            this.tabularReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabularReportViewer.Location = new System.Drawing.Point(0, 0);
            this.tabularReportViewer.Name = "tabularReportViewer";
            this.tabularReportViewer.Size = new System.Drawing.Size(685, 560);
            this.tabularReportViewer.TabIndex = 0;
            this.tabularReportViewer.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.tabularReportViewer_RenderingComplete);
            this.tabularReportViewer.ReportError += new Microsoft.Reporting.WinForms.ReportErrorEventHandler(this.tabularReportViewer_ReportError);
            // 
            // TabularDataViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(685, 560);
            this.Controls.Add(this.tabularReportViewer);
            this.Name = "TabularDataViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tabular Data Viewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TabularDataViewer_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TabularDataViewer_FormClosed);
            this.Load += new System.EventHandler(this.TabularDataViewer_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer tabularReportViewer;
    }
}
