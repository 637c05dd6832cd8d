using System;
using Renritia.Common.Resources;

namespace Renritia.UI
{
    /// <summary>
    /// The Production Line Screen that the Service menu opens, docks and tracks by its type name.
    /// Nothing in the project says what it shows, so it holds only its title.
    /// </summary>
    public class ProductionLineScreen : BaseForm
    {
        public ProductionLineScreen()
        {
            InitializeComponent();
            MainForm.LoadIcon(this);
            Localize();
        }

        public override void Localize()
        {
            this.Text = ControlResource.Production_Line_Screen;
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 482);
            this.Name = "ProductionLineScreen";
            this.Text = "Production Line Screen";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
