using System;
using System.Windows.Forms;

namespace Renritia.ControlLibrary
{
    /// <summary>
    /// A button of a TabStrip. The selected button of its strip is shown checked.
    /// </summary>
    public class TabStripButton : ToolStripButton
    {
        /// <summary>
        /// Gets or sets whether this button is the selected tab of its strip.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this.Checked;
            }
            set
            {
                TabStrip strip = this.Owner as TabStrip;
                if (value && strip != null)
                {
                    strip.SelectedTab = this;
                }
                else
                {
                    this.Checked = value;
                }
            }
        }

        /// <summary>
        /// A click selects the button in its strip before the Click handlers run.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            TabStrip strip = this.Owner as TabStrip;
            if (strip != null)
            {
                strip.SelectedTab = this;
            }
            base.OnClick(e);
        }
    }
}
