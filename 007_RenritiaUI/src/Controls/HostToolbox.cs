/*
 * Draws a scrollable tree of categories and items by hand and handles its own clicks. Every paint,
 * hit test and mouse move rebuilds the flat list of visible rows from the category tree, so row
 * positions always follow the current opened, visible and enabled state with no cached layout.
 * Selection is held as the selected item object plus the text of the selected category, and
 * setting the item opens every category above it. The category tree can be written to XML and read
 * back, and Save and Load wrap that in a file whose root element is Toolbox.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;

namespace Renritia.Controls
{
    /// <summary>
    /// A toolbox panel: a list of categories whose headers open and close, each showing its items.
    /// A click on an enabled item selects it and raises Click with the mouse arguments. The
    /// layout (categories, items, their state) is written to and read from XML by SaveXml and
    /// LoadXml, or to a file by Save and Load.
    /// </summary>
    public class HostToolbox : ScrollableControl
    {
        /// <summary>
        /// Every row has this fixed height, so all row positions and the scroll height are
        /// multiples of 22.
        /// </summary>
        private const int RowHeight = 22;
        /// <summary>
        /// Horizontal offset for each nesting level: an item in a top-level category starts 12
        /// pixels in, and one in a nested category 24.
        /// </summary>
        private const int Indent = 12;
        /// <summary>
        /// These element names are shared by WriteTabs and ReadTabs, and elements with any other
        /// name are skipped when reading.
        /// </summary>
        private const string TabElement = "Tab";
        private const string ItemElement = "Item";

        private readonly Toolbox.TabCollection categories;
        private readonly ToolTip toolTip = new ToolTip();
        /// <summary>
        /// Compared by reference when painting, so only this exact object is drawn as selected.
        /// </summary>
        private Toolbox.Item selectedItem;
        /// <summary>
        /// Compared by text, so two categories with the same text are both drawn as selected.
        /// </summary>
        private string selectedCategory = string.Empty;
        private BorderStyle borderStyle = BorderStyle.Fixed3D;
        /// <summary>
        /// Holds the Tab or Item under the mouse, or null. The pointer row also has a null target,
        /// so it never gets a hover highlight.
        /// </summary>
        private object hoverObject;

        /// <summary>
        /// Raised when the user asks for the toolbox to be reset from the category menu.
        /// </summary>
        public event EventHandler ResetToolbox;

        public HostToolbox()
            : this(false)
        {
        }

        /// <summary>
        /// With createMenus, the toolbox gets a category menu and an item menu holding
        /// "Reset Toolbox", which raises ResetToolbox.
        /// </summary>
        public HostToolbox(bool createMenus)
        {
            categories = new Toolbox.TabCollection(this);
            // All drawing is done here with double buffering, and ResizeRedraw repaints the whole
            // control on resize so the row widths follow ClientSize.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            // Standard click handling is turned off because OnMouseUp raises Click itself after
            // handling the row, so Click fires once for each mouse up of any button.
            this.SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, false);
            this.AutoScroll = true;
            this.BackColor = SystemColors.Window;
            this.ItemSelectColor = SystemColors.Highlight;
            this.ItemSelectBorderColor = SystemColors.Highlight;
            this.TabSelectColor = SystemColors.ControlDark;
            this.ShowIcons = true;
            if (createMenus)
            {
                TabMenu = new ContextMenuStrip();
                // Both menus share one handler, so resetting from either menu raises ResetToolbox.
                TabMenu.Items.Add("Reset Toolbox", null, OnResetMenuClick);
                ItemMenu = new ContextMenuStrip();
                ItemMenu.Items.Add("Reset Toolbox", null, OnResetMenuClick);
            }
        }

        #region Properties

        public Toolbox.TabCollection Categories
        {
            get { return categories; }
        }

        /// <summary>
        /// The menu shown on a right click on a category header; null for none.
        /// </summary>
        public ContextMenuStrip TabMenu { get; set; }

        /// <summary>
        /// The menu shown on a right click on an item; null for none.
        /// </summary>
        public ContextMenuStrip ItemMenu { get; set; }

        public Toolbox.Item SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                // Null clears the selected item but keeps the selected category as it was.
                if (value != null && value.Category != null)
                {
                    selectedCategory = value.Category.Text;
                    // Opens the item's category and every parent so the item gets a visible row.
                    // The loop runs until a Tab's Parent is null.
                    for (Toolbox.Tab tab = value.Category; tab != null; tab = tab.Parent)
                    {
                        tab.Opened = true;
                    }
                }
                Invalidate();
            }
        }

        /// <summary>
        /// The text of the selected category.
        /// </summary>
        public string SelectedCategory
        {
            get { return selectedCategory; }
            set
            {
                // Null is stored as empty text, so the text comparisons in painting never see
                // null.
                selectedCategory = value ?? string.Empty;
                Invalidate();
            }
        }

        public BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Shows disabled items greyed out; otherwise they are hidden.
        /// </summary>
        public bool ShowAll { get; set; }

        /// <summary>
        /// Draws the items' images.
        /// </summary>
        public bool ShowIcons { get; set; }

        /// <summary>
        /// Shows a "Pointer" row at the top of each open category; a click on it clears the
        /// selected item.
        /// </summary>
        public bool ShowPointer { get; set; }

        public Toolbox.ColorStyle TabColorStyle { get; set; }
        public Color TabSelectColor { get; set; }
        public Color ItemSelectColor { get; set; }
        public Color ItemSelectBorderColor { get; set; }

        #endregion

        #region Layout and painting

        /// <summary>
        /// One visible row: a category header, an item, or the pointer row of a category.
        /// </summary>
        private class Row
        {
            /// <summary>
            /// Target is a Tab for a header, an Item for an item, and null for the pointer row.
            /// </summary>
            public object Target;
            public Toolbox.Tab Category;
            public int Level;
            /// <summary>
            /// Only Y and Height are set here; X and the width come from Level and ClientSize at
            /// paint time.
            /// </summary>
            public Rectangle Bounds;
        }

        private List<Row> BuildRows()
        {
            List<Row> rows = new List<Row>();
            int y = 0;
            AddRows(categories, 0, rows, ref y);
            return rows;
        }

        /// <summary>
        /// Walks the tree depth first. Each visible category gives a header row, and if it is
        /// opened, a pointer row, its items and then its nested categories one level deeper. A
        /// closed category hides everything below it. For example, an opened top-level category
        /// with two enabled items and ShowPointer on gives rows at y 0, 22, 44 and 66.
        /// </summary>
        private void AddRows(Toolbox.TabCollection tabs, int level, List<Row> rows, ref int y)
        {
            foreach (Toolbox.Tab tab in tabs)
            {
                if (!tab.Visible)
                {
                    continue;
                }
                rows.Add(new Row { Target = tab, Category = tab, Level = level, Bounds = new Rectangle(0, y, 0, RowHeight) });
                y += RowHeight;
                if (!tab.Opened)
                {
                    continue;
                }
                if (ShowPointer)
                {
                    rows.Add(new Row { Target = null, Category = tab, Level = level + 1, Bounds = new Rectangle(0, y, 0, RowHeight) });
                    y += RowHeight;
                }
                foreach (Toolbox.Item item in tab.Items)
                {
                    // Hidden items are always skipped, and disabled ones are skipped unless
                    // ShowAll is set.
                    if (!item.Visible || (!item.Enabled && !ShowAll))
                    {
                        continue;
                    }
                    rows.Add(new Row { Target = item, Category = tab, Level = level + 1, Bounds = new Rectangle(0, y, 0, RowHeight) });
                    y += RowHeight;
                }
                AddRows(tab.Categories, level + 1, rows, ref y);
            }
        }

        private Row HitTest(Point location)
        {
            // Converts the point to content coordinates. AutoScrollPosition is negative when
            // scrolled, so with the view scrolled 44 down a click at y 10 becomes 54, which falls
            // in the third row (44 to 66).
            Point p = new Point(location.X - AutoScrollPosition.X, location.Y - AutoScrollPosition.Y);
            foreach (Row row in BuildRows())
            {
                // Only Y is tested, so a click anywhere across a row, including its indent, hits
                // that row.
                if (p.Y >= row.Bounds.Top && p.Y < row.Bounds.Bottom)
                {
                    return row;
                }
            }
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            List<Row> rows = BuildRows();
            // The scrollable height is the row count times 22, and it is assigned only when it
            // differs from the current value.
            int height = rows.Count * RowHeight;
            if (AutoScrollMinSize.Height != height)
            {
                AutoScrollMinSize = new Size(0, height);
            }
            Graphics g = e.Graphics;
            int width = ClientSize.Width;
            foreach (Row row in rows)
            {
                // Converts back to client coordinates and indents by level, narrowing the row by
                // the same amount so every row ends at the right edge.
                Rectangle r = new Rectangle(row.Level * Indent, row.Bounds.Y + AutoScrollPosition.Y, width - row.Level * Indent, RowHeight);
                // Rows outside the area being repainted are skipped.
                if (!e.ClipRectangle.IntersectsWith(r))
                {
                    continue;
                }
                Toolbox.Tab tab = row.Target as Toolbox.Tab;
                Toolbox.Item item = row.Target as Toolbox.Item;
                if (tab != null)
                {
                    Color back = tab.Text == selectedCategory ? TabSelectColor : SystemColors.Control;
                    // The gradient is used only for a positive width, because LinearGradientBrush
                    // throws on an empty rectangle.
                    if (TabColorStyle == Toolbox.ColorStyle.Gradient && r.Width > 0)
                    {
                        using (Brush brush = new LinearGradientBrush(r, ControlPaint.LightLight(back), back, LinearGradientMode.Vertical))
                        {
                            g.FillRectangle(brush, r);
                        }
                    }
                    else
                    {
                        using (Brush brush = new SolidBrush(back))
                        {
                            g.FillRectangle(brush, r);
                        }
                    }
                    // Width and height are reduced by one so the outline stays inside the row.
                    g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    string sign = tab.Opened ? "-" : "+";
                    // Headers are drawn in bold with "-" in front when opened and "+" when closed.
                    TextRenderer.DrawText(g, sign + " " + tab.Text, new Font(Font, FontStyle.Bold), r, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                }
                else
                {
                    bool selected = item != null && item == selectedItem;
                    // Selection takes precedence over hover: a selected item is filled with
                    // ItemSelectColor and a hovered one with ControlLight, and both get the select
                    // border.
                    if (selected || (row.Target == hoverObject && hoverObject != null))
                    {
                        Rectangle sel = new Rectangle(r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3);
                        using (Brush brush = new SolidBrush(selected ? ItemSelectColor : SystemColors.ControlLight))
                        {
                            g.FillRectangle(brush, sel);
                        }
                        using (Pen pen = new Pen(ItemSelectBorderColor))
                        {
                            g.DrawRectangle(pen, sel);
                        }
                    }
                    int textLeft = r.X + 4;
                    if (ShowIcons && item != null && item.Image != null)
                    {
                        // The 16 by 16 image is centred in the 22-pixel row: (22 - 16) / 2 puts it
                        // 3 pixels down.
                        Rectangle imageBounds = new Rectangle(r.X + 3, r.Y + (RowHeight - 16) / 2, 16, 16);
                        if (item.Enabled)
                        {
                            g.DrawImage(item.Image, imageBounds);
                        }
                        else
                        {
                            ControlPaint.DrawImageDisabled(g, item.Image, imageBounds.X, imageBounds.Y, BackColor);
                        }
                        // With an image the text starts at X + 3 + 16 + 4 = X + 23 instead of X +
                        // 4.
                        textLeft = imageBounds.Right + 4;
                    }
                    string text = item != null ? item.Text : "Pointer";
                    // Disabled items are grey, the pointer row counts as enabled, and selected
                    // text uses HighlightText.
                    Color fore = (item == null || item.Enabled) ? (selected ? SystemColors.HighlightText : ForeColor) : SystemColors.GrayText;
                    TextRenderer.DrawText(g, text, Font, new Rectangle(textLeft, r.Y, r.Right - textLeft, r.Height), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                }
            }
            // The border is drawn last, over the client area, so it does not scroll with the rows.
            if (borderStyle == BorderStyle.FixedSingle)
            {
                ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
            }
            else if (borderStyle == BorderStyle.Fixed3D)
            {
                ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken);
            }
        }

        #endregion

        #region Mouse

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Row row = HitTest(e.Location);
            object target = row == null ? null : row.Target;
            // Repaints and resets the tooltip only when the target changes, not on every move.
            // Headers and the pointer row clear the tooltip.
            if (target != hoverObject)
            {
                hoverObject = target;
                Toolbox.Item item = target as Toolbox.Item;
                toolTip.SetToolTip(this, item != null ? item.Tooltip : null);
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Clears the hover so no row stays highlighted after the mouse leaves.
            hoverObject = null;
            Invalidate();
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// A left click on a header opens or closes it; on an enabled item it selects the item; on
        /// the pointer row it clears the selection. A right click shows the matching menu. Click
        /// is then raised with the mouse arguments.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Row row = HitTest(e.Location);
            if (row != null)
            {
                Toolbox.Tab tab = row.Target as Toolbox.Tab;
                Toolbox.Item item = row.Target as Toolbox.Item;
                if (e.Button == MouseButtons.Left)
                {
                    if (tab != null)
                    {
                        // A click anywhere on a header toggles it and makes it the selected
                        // category, without changing the selected item.
                        tab.Opened = !tab.Opened;
                        selectedCategory = tab.Text;
                    }
                    else if (item != null)
                    {
                        // Returning here skips Invalidate and OnClick, so a click on a disabled
                        // item raises no Click.
                        if (!item.Enabled)
                        {
                            return;
                        }
                        SelectedItem = item;
                    }
                    else
                    {
                        // The pointer row clears the item through the property, which also
                        // repaints.
                        SelectedItem = null;
                    }
                    Invalidate();
                }
                else if (e.Button == MouseButtons.Right)
                {
                    // Items and the pointer row share ItemMenu, and headers use TabMenu.
                    ContextMenuStrip menu = tab != null ? TabMenu : ItemMenu;
                    if (menu != null)
                    {
                        menu.Show(this, e.Location);
                    }
                }
            }
            // Click is raised even for clicks below the last row and for other buttons, with the
            // MouseEventArgs passed as its EventArgs.
            OnClick(e);
        }

        private void OnResetMenuClick(object sender, EventArgs e)
        {
            if (ResetToolbox != null)
            {
                ResetToolbox(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Save and load

        /// <summary>
        /// Writes the categories, their items and nested categories under the given element.
        /// Images are not written.
        /// </summary>
        public void SaveXml(XmlElement root)
        {
            WriteTabs(root, categories);
        }

        private static void WriteTabs(XmlElement parent, Toolbox.TabCollection tabs)
        {
            XmlDocument doc = parent.OwnerDocument;
            foreach (Toolbox.Tab tab in tabs)
            {
                XmlElement tabElement = doc.CreateElement(TabElement);
                // A null text is written as empty and a tag as its ToString text, so any tag read
                // back is a string.
                tabElement.SetAttribute("Text", tab.Text ?? string.Empty);
                tabElement.SetAttribute("Opened", tab.Opened.ToString());
                tabElement.SetAttribute("Visible", tab.Visible.ToString());
                if (tab.Tag != null)
                {
                    tabElement.SetAttribute("Tag", tab.Tag.ToString());
                }
                foreach (Toolbox.Item item in tab.Items)
                {
                    XmlElement itemElement = doc.CreateElement(ItemElement);
                    itemElement.SetAttribute("Text", item.Text ?? string.Empty);
                    itemElement.SetAttribute("Tooltip", item.Tooltip ?? string.Empty);
                    itemElement.SetAttribute("Enabled", item.Enabled.ToString());
                    itemElement.SetAttribute("Visible", item.Visible.ToString());
                    if (item.Tag != null)
                    {
                        itemElement.SetAttribute("Tag", item.Tag.ToString());
                    }
                    tabElement.AppendChild(itemElement);
                }
                WriteTabs(tabElement, tab.Categories);
                // The element is appended after its content is built, so nested categories appear
                // as Tab elements inside their parent Tab, after its Item elements.
                parent.AppendChild(tabElement);
            }
        }

        /// <summary>
        /// Replaces the categories with those written by SaveXml under the given element.
        /// </summary>
        public void LoadXml(XmlElement root)
        {
            // The selected item is dropped because its object no longer belongs to the tree. The
            // selected category text is kept, so it still matches a loaded category that has the
            // same text.
            categories.Clear();
            selectedItem = null;
            ReadTabs(root, categories);
            Invalidate();
        }

        private static void ReadTabs(XmlElement parent, Toolbox.TabCollection tabs)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement tabElement = node as XmlElement;
                if (tabElement == null || tabElement.Name != TabElement)
                {
                    continue;
                }
                Toolbox.Tab tab = new Toolbox.Tab();
                // A missing Text attribute reads as empty. Opened defaults to false and Visible to
                // true.
                tab.Text = tabElement.GetAttribute("Text");
                tab.Opened = ReadBool(tabElement, "Opened", false);
                tab.Visible = ReadBool(tabElement, "Visible", true);
                if (tabElement.HasAttribute("Tag"))
                {
                    tab.Tag = tabElement.GetAttribute("Tag");
                }
                foreach (XmlNode child in tabElement.ChildNodes)
                {
                    XmlElement itemElement = child as XmlElement;
                    if (itemElement == null || itemElement.Name != ItemElement)
                    {
                        continue;
                    }
                    Toolbox.Item item = new Toolbox.Item();
                    item.Text = itemElement.GetAttribute("Text");
                    item.Tooltip = itemElement.GetAttribute("Tooltip");
                    // Enabled and Visible default to true when the attribute is missing or is not
                    // a boolean.
                    item.Enabled = ReadBool(itemElement, "Enabled", true);
                    item.Visible = ReadBool(itemElement, "Visible", true);
                    if (itemElement.HasAttribute("Tag"))
                    {
                        item.Tag = itemElement.GetAttribute("Tag");
                    }
                    tab.Items.Add(item);
                }
                ReadTabs(tabElement, tab.Categories);
                // A tab is added to the collection only after its items and nested tabs have been
                // read.
                tabs.Add(tab);
            }
        }

        private static bool ReadBool(XmlElement element, string name, bool defaultValue)
        {
            bool value;
            // bool.TryParse accepts the "True" and "False" written by ToString, in any case; any
            // other text falls back to the default.
            return element.HasAttribute(name) && bool.TryParse(element.GetAttribute(name), out value) ? value : defaultValue;
        }

        /// <summary>
        /// Writes the layout to a file.
        /// </summary>
        public void Save(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Toolbox");
            doc.AppendChild(root);
            SaveXml(root);
            // An existing file of the same name is overwritten.
            doc.Save(fileName);
        }

        /// <summary>
        /// Reads the layout from a file written by Save.
        /// </summary>
        public void Load(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            // A missing file or malformed XML throws here, before LoadXml clears the current
            // categories.
            doc.Load(fileName);
            LoadXml(doc.DocumentElement);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The tooltip is created by this control and disposed with it.
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
