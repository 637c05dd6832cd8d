using System;
using System.Drawing;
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

        private bool flipButtons;
        private bool useVisualStyles = true;

        public TabStrip()
        {
            this.GripStyle = ToolStripGripStyle.Hidden;
            this.RendererChanged += new EventHandler(OnTabStripRendererChanged);
            OnTabStripRendererChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Draws the selected tab open towards the top instead of the bottom, for a strip docked
        /// below its pages.
        /// </summary>
        public bool FlipButtons
        {
            get { return flipButtons; }
            set
            {
                flipButtons = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The renderer the strip is painted with.
        /// </summary>
        public ToolStripRenderMode RenderStyle
        {
            get { return this.RenderMode; }
            set { this.RenderMode = value; }
        }

        /// <summary>
        /// With visual styles off, the selected tab is painted flat in the control colour.
        /// </summary>
        public bool UseVisualStyles
        {
            get { return useVisualStyles; }
            set
            {
                useVisualStyles = value;
                Invalidate();
            }
        }

        private void OnTabStripRendererChanged(object sender, EventArgs e)
        {
            this.Renderer.RenderButtonBackground -= new ToolStripItemRenderEventHandler(OnRenderTabButton);
            this.Renderer.RenderButtonBackground += new ToolStripItemRenderEventHandler(OnRenderTabButton);
        }

        /// <summary>
        /// Outlines the selected button as a tab: open on the side of the pages (the bottom, or
        /// the top when FlipButtons is set).
        /// </summary>
        private void OnRenderTabButton(object sender, ToolStripItemRenderEventArgs e)
        {
            TabStripButton button = e.Item as TabStripButton;
            if (button == null || !button.Checked || e.ToolStrip != this)
            {
                return;
            }
            Rectangle r = new Rectangle(Point.Empty, button.Size);
            r.Width -= 1;
            r.Height -= 1;
            if (!useVisualStyles)
            {
                e.Graphics.FillRectangle(SystemBrushes.Control, r);
            }
            Pen pen = SystemPens.ControlDark;
            e.Graphics.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom);
            e.Graphics.DrawLine(pen, r.Right, r.Top, r.Right, r.Bottom);
            if (flipButtons)
            {
                e.Graphics.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Bottom);
            }
            else
            {
                e.Graphics.DrawLine(pen, r.Left, r.Top, r.Right, r.Top);
            }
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
