// Stand-in for ActiproSoftware.UIStudio.TabStrip: a strip of tabs over a set of pages, with the
// page collection (by index and by key), the selected page, the selection event and the renderer
// classes that 007_RenritiaUI assigns. Written from those calls only; the tabs are drawn plainly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.Drawing;

namespace ActiproSoftware.UIStudio.TabStrip
{
    /// <summary>Base of the renderers; holds the fills of a hot (and pressed) tab button.</summary>
    public class TabStripRenderer
    {
        public BackgroundFill TabStripButtonHotBackgroundFill { get; set; }

        public BackgroundFill TabStripButtonHotPressedBackgroundFill { get; set; }
    }

    public class VisualStudio2005ToolWindowTabStripRenderer : TabStripRenderer { }

    public class VisualStudio2005DocumentWindowTabStripRenderer : VisualStudio2005ToolWindowTabStripRenderer { }

    public class VisualStudio2002ToolWindowTabStripRenderer : TabStripRenderer { }

    public class VisualStudio2002DocumentWindowTabStripRenderer : TabStripRenderer { }

    public class Office2003ToolWindowTabStripRenderer : TabStripRenderer { }

    public class Office2003DocumentWindowTabStripRenderer : TabStripRenderer { }

    public class Office2003VisualStudio2005Beta2ToolWindowTabStripRenderer : TabStripRenderer { }

    /// <summary>Data of a selection change: the page concerned.</summary>
    public class TabStripPageEventArgs : EventArgs
    {
        internal TabStripPageEventArgs(TabStripPage tabStripPage)
        {
            TabStripPage = tabStripPage;
        }

        public TabStripPage TabStripPage { get; private set; }
    }

    public delegate void TabStripPageEventHandler(object sender, TabStripPageEventArgs e);

    /// <summary>One page of a tab strip; its controls show while it is selected.</summary>
    public class TabStripPage : Panel
    {
        private BackgroundFill backgroundFill;

        public TabStripPage()
        {
            Visible = false;
        }

        /// <summary>Name the page is found by in its strip's Pages.</summary>
        public string Key { get; set; }

        public BackgroundFill BackgroundFill
        {
            get { return backgroundFill; }
            set
            {
                backgroundFill = value;
                Invalidate();
            }
        }

        /// <summary>The strip the page belongs to, if any.</summary>
        internal TabStrip TabStrip { get; set; }

        public bool IsSelected
        {
            get { return TabStrip != null && TabStrip.SelectedPage == this; }
            set
            {
                if (value && TabStrip != null)
                {
                    TabStrip.SelectedPage = this;
                }
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (TabStrip != null)
            {
                TabStrip.Invalidate();
            }
        }

        /// <summary>A disposed page leaves its strip's Pages.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && TabStrip != null)
            {
                TabStrip.Pages.Remove(this);
            }
            base.Dispose(disposing);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (backgroundFill != null)
            {
                backgroundFill.Draw(e.Graphics, ClientRectangle);
            }
            else
            {
                base.OnPaintBackground(e);
            }
        }
    }

    /// <summary>The pages of a strip, by position or by key.</summary>
    public class TabStripPageCollection : IEnumerable
    {
        private readonly TabStrip owner;
        private readonly List<TabStripPage> pages = new List<TabStripPage>();

        internal TabStripPageCollection(TabStrip owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return pages.Count; }
        }

        public TabStripPage this[int index]
        {
            get { return pages[index]; }
        }

        /// <summary>The page of that key, or null.</summary>
        public TabStripPage this[string key]
        {
            get { return pages.Find(p => p.Key == key); }
        }

        public int Add(TabStripPage page)
        {
            if (page.TabStrip != null && page.TabStrip != owner)
            {
                page.TabStrip.Pages.Remove(page);
            }
            pages.Add(page);
            page.TabStrip = owner;
            page.Dock = DockStyle.Fill;
            owner.Controls.Add(page);
            if (owner.SelectedPage == null)
            {
                owner.SelectedPage = page;
            }
            owner.Invalidate();
            return pages.Count - 1;
        }

        internal int IndexOf(TabStripPage page)
        {
            return pages.IndexOf(page);
        }

        internal void Remove(TabStripPage page)
        {
            int index = pages.IndexOf(page);
            if (index < 0)
            {
                return;
            }
            pages.RemoveAt(index);
            owner.Controls.Remove(page);
            page.TabStrip = null;
            if (owner.SelectedPage == page)
            {
                owner.SelectedPage = pages.Count == 0 ? null : pages[Math.Min(index, pages.Count - 1)];
            }
            owner.Invalidate();
        }

        public IEnumerator GetEnumerator()
        {
            return pages.ToArray().GetEnumerator();
        }
    }

    /// <summary>A row of tabs across the top; clicking a tab selects its page.</summary>
    public class TabStrip : Control
    {
        private const int TabHeight = 21;
        private TabStripPage selectedPage;

        public TabStrip()
        {
            Pages = new TabStripPageCollection(this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        public TabStripPageCollection Pages { get; private set; }

        /// <summary>
        /// The renderer is only stored: OnPaint never reads it or its hot-button fills, so
        /// assigning one changes nothing drawn here, whereas in UIStudio the renderer decides how
        /// the strip looks.
        /// </summary>
        public TabStripRenderer Renderer { get; set; }

        public event TabStripPageEventHandler SelectionChanged;

        public TabStripPage SelectedPage
        {
            get { return selectedPage; }
            set
            {
                if (selectedPage == value)
                {
                    return;
                }
                selectedPage = value;
                foreach (TabStripPage page in Pages)
                {
                    page.Visible = page == selectedPage;
                }
                Invalidate();
                SelectionChanged?.Invoke(this, new TabStripPageEventArgs(selectedPage));
            }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                var r = ClientRectangle;
                return new Rectangle(r.X, r.Y + TabHeight, r.Width, Math.Max(0, r.Height - TabHeight));
            }
        }

        private Rectangle TabBounds(Graphics g, int index)
        {
            int x = 0;
            for (int i = 0; i < Pages.Count; i++)
            {
                int w = TextRenderer.MeasureText(g, Pages[i].Text ?? string.Empty, Font).Width + 16;
                if (i == index)
                {
                    return new Rectangle(x, 0, w, TabHeight);
                }
                x += w;
            }
            return Rectangle.Empty;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.FillRectangle(SystemBrushes.Control, new Rectangle(0, 0, Width, TabHeight));
            for (int i = 0; i < Pages.Count; i++)
            {
                var bounds = TabBounds(e.Graphics, i);
                if (Pages[i] == selectedPage)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Window, bounds);
                }
                e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                TextRenderer.DrawText(e.Graphics, Pages[i].Text, Font, bounds, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Y >= TabHeight)
            {
                return;
            }
            using (var g = CreateGraphics())
            {
                for (int i = 0; i < Pages.Count; i++)
                {
                    if (TabBounds(g, i).Contains(e.Location))
                    {
                        SelectedPage = Pages[i];
                        return;
                    }
                }
            }
        }
    }
}
