using System.Drawing;
using System.Windows.Forms;

namespace Renritia.ControlLibrary
{
    /// <summary>
    /// A tab control whose tab headers can be hidden, so that its pages are switched from code
    /// (for example by a TabStrip).
    /// </summary>
    public class TabControl : System.Windows.Forms.TabControl
    {
        private bool hideTabs;

        /// <summary>
        /// Gets or sets whether the tab headers are hidden.
        /// </summary>
        public bool HideTabs
        {
            get
            {
                return hideTabs;
            }
            set
            {
                hideTabs = value;
                if (hideTabs)
                {
                    this.Appearance = TabAppearance.FlatButtons;
                    this.ItemSize = new Size(0, 1);
                    this.SizeMode = TabSizeMode.Fixed;
                }
                else
                {
                    this.Appearance = TabAppearance.Normal;
                    this.SizeMode = TabSizeMode.Normal;
                }
            }
        }
    }
}
