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

        protected override Control.ControlCollection CreateControlsInstance()
        {
            return new PageCollection(this);
        }

        /// <summary>
        /// A page sent to the back keeps its tab's place, as the Windows control's own tab order
        /// does; Mono's tab order follows the pages' z-order.
        /// </summary>
        private class PageCollection : System.Windows.Forms.TabControl.ControlCollection
        {
            public PageCollection(TabControl owner) : base(owner)
            {
            }

            public override void SetChildIndex(Control child, int newIndex)
            {
                if (!(child is TabPage) || newIndex < Count)
                {
                    base.SetChildIndex(child, newIndex);
                }
            }
        }
    }
}
