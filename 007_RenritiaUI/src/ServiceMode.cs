using System;
using Renritia.Common.Resources;

namespace Renritia.UI
{
    /// <summary>
    /// The Service Mode screen that the Service menu opens, docks and tracks by its type name.
    /// Nothing in the project says what it shows, so it holds only its title.
    /// </summary>
    public class ServiceMode : BaseForm
    {
        public ServiceMode()
        {
            InitializeComponent();
            MainForm.LoadIcon(this);
            Localize();
        }

        public override void Localize()
        {
            this.Text = ControlResource.ServiceMode;
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 482);
            this.Name = "ServiceMode";
            this.Text = "Service Mode";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
