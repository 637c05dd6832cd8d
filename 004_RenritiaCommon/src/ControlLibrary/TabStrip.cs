using System;
using System.Windows.Forms;

namespace Renritia.ControlLibrary
{
    /// <summary>
    /// A strip of TabStripButtons of which one at a time is selected.
    /// </summary>
    public class TabStrip : ToolStrip
    {
        private TabStripButton selectedTab;

        /// <summary>
        /// Raised when another button becomes the selected tab.
        /// </summary>
        public event EventHandler SelectedTabChanged;

        public TabStrip()
        {
            this.GripStyle = ToolStripGripStyle.Hidden;
        }

        /// <summary>
        /// Gets or sets the selected button. Setting it checks that button and unchecks the others;
        /// it does not raise the button's Click.
        /// </summary>
        public TabStripButton SelectedTab
        {
            get
            {
                return selectedTab;
            }
            set
            {
                foreach (ToolStripItem item in this.Items)
                {
                    TabStripButton button = item as TabStripButton;
                    if (button != null)
                    {
                        button.Checked = (button == value);
                    }
                }
                if (selectedTab != value)
                {
                    selectedTab = value;
                    if (SelectedTabChanged != null)
                    {
                        SelectedTabChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// A strip without a selection selects the first button added to it.
        /// </summary>
        protected override void OnItemAdded(ToolStripItemEventArgs e)
        {
            base.OnItemAdded(e);
            if (selectedTab == null && e.Item is TabStripButton)
            {
                this.SelectedTab = (TabStripButton)e.Item;
            }
        }
    }
}
