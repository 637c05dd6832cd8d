/*
 * Edits the report header line and the "print file summary first" flag, which are held in static
 * UIManager properties. Load copies the stored values into the controls, OK writes both back and
 * closes, and Cancel closes without writing, so the stored values stay unchanged.
 */
using System;
using System.Windows.Forms;
using Renritia.Common;

namespace Renritia.UI
{
    public partial class PrintHeaderLine : Form
    {
        public PrintHeaderLine(bool showFileSummaryChkbox)
        {
            InitializeComponent();
            MainForm.LoadIcon(this);
            this.StartPosition = FormStartPosition.CenterScreen;
            // A hidden checkbox is still loaded and saved; because it cannot be changed, OK writes
            // back the same flag it loaded.
            this.chbPrintFileSummary.Visible = showFileSummaryChkbox;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The header text is limited to 70 characters by the text box's MaxLength.
                UIManager.HeaderLine = this.tbHeaderLine.Text;
                UIManager.PrintFileSummary = this.chbPrintFileSummary.Checked;
                this.Close();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        private void PrintHeaderLine_Load(object sender, EventArgs e)
        {
            try
            {
                this.tbHeaderLine.Text = UIManager.HeaderLine;
                this.chbPrintFileSummary.Checked = UIManager.PrintFileSummary;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is written to UIManager, so the previous header and flag remain.
                this.Close();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            HelpUtility.ProcessHelpRequest(this);
        }
        
    }
}
