// Stand-in for ActiproSoftware.UIStudio.Dock: the dock manager that hosts the main window's tool
// windows and documents. Written from the calls in 007_RenritiaUI only. Windows are WinForms
// controls hosted in the manager's host form: documents as tabs of one or more tab groups in the
// middle, docked tool windows as tabs of a panel at a side, auto-hidden ones behind a button strip
// at a side, floating ones in a panel above them in the host, under a caption with a close
// button. Every window is keyed and tracked, so lookups by key or index, activation, closing, the
// selected document and the layout data work.
// The renderer and style settings are kept but do not change the plain look.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ActiproSoftware.ComponentModel;
using ActiproSoftware.Drawing;

namespace ActiproSoftware.UIStudio.Dock
{
    #region Enumerations

    /// <summary>Where a tool window is shown.</summary>
    public enum ToolWindowState
    {
        Hidden,
        Default,
        OriginalState,
        Normal,
        Docked,
        DockedSolidly,
        Dockable,
        ToolTabWell,
        AutoHide,
        Tray,
        Document,
        TabbedDocument,
        Floating,
        FreeFloating
    }

    /// <summary>The docking moves of DockTo.</summary>
    public enum DockOperationType
    {
        DockLeft,
        LeftOuter,
        DockableSplitLeftHostMajor,
        Top,
        DockAsTab,
        DockInMainRegion,
        FillDockingManager,
        FloatAsTabbedDocument,
        FloatAsMdiChildWindow
    }

    public enum DockGuideStyle
    {
        Extended,
        Flat,
        Sunken
    }

    public enum DockHintStyle
    {
        OutlineDotted,
        OutlineSolid,
        Translucent
    }

    public enum DocumentMdiStyle
    {
        None,
        Standard,
        Tabbed,
        ToolWindowInnerFill
    }

    public enum NextWindowNavigationType
    {
        DocumentWindow,
        ToolWindow,
        ToolAndDocumentWindow
    }

    public enum TabbedMdiContainerButtonStyle
    {
        None,
        DropDownButton,
        ScrollButtons
    }

    #endregion

    #region Renderers

    /// <summary>Base of the dock renderers; the settings are kept only.</summary>
    public class DockRenderer
    {
        public int SplitterExtent { get; set; } = 4;

        public BackgroundFill DockContainerTitleBarButtonHotBackgroundFill { get; set; }

        public BackgroundFill DockContainerTitleBarButtonHotPressedBackgroundFill { get; set; }
    }

    public class VisualStudio2005DockRenderer : DockRenderer { }

    public class VisualStudio2002DockRenderer : DockRenderer { }

    public class Office2003DockRenderer : DockRenderer { }

    public class Office2003VisualStudio2005Beta2DockRenderer : DockRenderer { }

    #endregion

    #region Event arguments and delegates

    public class TabbedMdiWindowEventArgs : EventArgs
    {
        internal TabbedMdiWindowEventArgs(TabbedMdiWindow tabbedMdiWindow)
        {
            TabbedMdiWindow = tabbedMdiWindow;
        }

        public TabbedMdiWindow TabbedMdiWindow { get; private set; }
    }

    public class TabbedMdiWindowClosingEventArgs : TabbedMdiWindowEventArgs
    {
        internal TabbedMdiWindowClosingEventArgs(TabbedMdiWindow tabbedMdiWindow) : base(tabbedMdiWindow) { }

        /// <summary>Set to keep the window open.</summary>
        public bool Cancel { get; set; }
    }

    public class TabbedMdiWindowContextMenuEventArgs : TabbedMdiWindowEventArgs
    {
        internal TabbedMdiWindowContextMenuEventArgs(TabbedMdiWindow tabbedMdiWindow, ContextMenu defaultContextMenu)
            : base(tabbedMdiWindow)
        {
            DefaultContextMenu = defaultContextMenu;
        }

        /// <summary>The menu about to be shown; handlers may change its items.</summary>
        public ContextMenu DefaultContextMenu { get; private set; }
    }

    /// <summary>Layout saving: the writer is inside the element that holds custom data.</summary>
    public class DockSaveCustomToolWindowLayoutDataEventArgs : EventArgs
    {
        internal DockSaveCustomToolWindowLayoutDataEventArgs(XmlWriter writer)
        {
            Writer = writer;
        }

        public XmlWriter Writer { get; private set; }
    }

    /// <summary>Layout loading: the reader is on the element that holds custom data.</summary>
    public class DockLoadCustomToolWindowLayoutDataEventArgs : EventArgs
    {
        internal DockLoadCustomToolWindowLayoutDataEventArgs(XmlReader reader)
        {
            Reader = reader;
        }

        public XmlReader Reader { get; private set; }
    }

    public delegate void TabbedMdiWindowEventHandler(object sender, TabbedMdiWindowEventArgs e);

    public delegate void TabbedMdiWindowClosingEventHandler(object sender, TabbedMdiWindowClosingEventArgs e);

    public delegate void TabbedMdiWindowContextMenuEventHandler(object sender, TabbedMdiWindowContextMenuEventArgs e);

    public delegate void DockSaveCustomToolWindowLayoutDataEventHandler(object sender, DockSaveCustomToolWindowLayoutDataEventArgs e);

    public delegate void DockLoadCustomToolWindowLayoutDataEventHandler(object sender, DockLoadCustomToolWindowLayoutDataEventArgs e);

    #endregion

    #region Collections

    /// <summary>Windows by position or by key (null when no window has the key).</summary>
    public class TabbedMdiWindowCollection : IEnumerable
    {
        internal readonly List<TabbedMdiWindow> items = new List<TabbedMdiWindow>();

        public int Count
        {
            get { return items.Count; }
        }

        public TabbedMdiWindow this[int index]
        {
            get { return items[index]; }
        }

        public TabbedMdiWindow this[string key]
        {
            get { return items.Find(w => w.Key == key); }
        }

        public bool Contains(string key)
        {
            return this[key] != null;
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }

    /// <summary>The tool windows of a manager, by position or by key (null when none has the key).</summary>
    public class ToolWindowCollection : IEnumerable
    {
        internal readonly List<ToolWindow> items = new List<ToolWindow>();

        public int Count
        {
            get { return items.Count; }
        }

        public ToolWindow this[int index]
        {
            get { return items[index]; }
        }

        public ToolWindow this[string key]
        {
            get { return items.Find(w => w.Key == key); }
        }

        public bool Contains(string key)
        {
            return this[key] != null;
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }

    #endregion

    #region Containers

    /// <summary>The panel a tool window sits in wherever it is shown (side, pop-up, floating panel).</summary>
    public class ToolWindowContainer : Panel
    {
        internal ToolWindowContainer(ToolWindow window)
        {
            Window = window;
            Dock = DockStyle.Fill;
        }

        internal ToolWindow Window { get; private set; }

        /// <summary>Moves the window into the auto-hide strip of its side.</summary>
        public void AutoHide()
        {
            Window.State = ToolWindowState.AutoHide;
        }
    }

    /// <summary>A tab group of documents.</summary>
    public class TabbedMdiContainer : TabControl
    {
        internal TabbedMdiContainer()
        {
            ShowToolTips = true;
        }

        internal bool Horizontal { get; set; }
    }

    /// <summary>The tool windows auto-hidden at one side: a button each in the strip, and a group.</summary>
    public class AutoHideTabGroup
    {
        internal readonly List<ToolWindow> windows = new List<ToolWindow>();

        public bool ContainsToolWindow(ToolWindow window)
        {
            return windows.Contains(window);
        }

        /// <summary>Docks every window of the group back at its side.</summary>
        public void ChangeAllToolWindowsToDockable()
        {
            foreach (var window in windows.ToArray())
            {
                window.State = ToolWindowState.Dockable;
            }
        }
    }

    public class AutoHideTabGroupCollection : IEnumerable
    {
        internal readonly List<AutoHideTabGroup> items = new List<AutoHideTabGroup>();

        public int Count
        {
            get { return items.Count; }
        }

        public AutoHideTabGroup this[int index]
        {
            get { return items[index]; }
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>The strip of buttons, one per auto-hidden window of a side.</summary>
    public class AutoHideTabStripPanel : FlowLayoutPanel
    {
        internal AutoHideTabStripPanel()
        {
            TabGroups = new AutoHideTabGroupCollection();
            TabGroups.items.Add(new AutoHideTabGroup());
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = SystemColors.ControlDark;
        }

        public AutoHideTabGroupCollection TabGroups { get; private set; }
    }

    /// <summary>One side's auto-hide area: the button strip and the pop-up that shows a window.</summary>
    public class AutoHideContainer
    {
        internal AutoHideContainer(Sides side)
        {
            Side = side;
            AutoHideTabStripPanel = new AutoHideTabStripPanel { Visible = false };
            Popup = new Panel { Visible = false, BorderStyle = BorderStyle.FixedSingle, Width = 250, Height = 200 };
            bool vertical = side == Sides.Left || side == Sides.Right;
            AutoHideTabStripPanel.FlowDirection = vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
            AutoHideTabStripPanel.Dock = Popup.Dock = ToDockStyle(side);
        }

        internal Sides Side { get; private set; }

        public AutoHideTabStripPanel AutoHideTabStripPanel { get; private set; }

        internal Panel Popup { get; private set; }

        internal ToolWindow Expanded { get; set; }

        internal static DockStyle ToDockStyle(Sides side)
        {
            switch (side)
            {
                case Sides.Right:
                    return DockStyle.Right;
                case Sides.Top:
                    return DockStyle.Top;
                case Sides.Bottom:
                    return DockStyle.Bottom;
                default:
                    return DockStyle.Left;
            }
        }
    }

    #endregion

    #region Windows

    /// <summary>A window the manager hosts: a document tab, or (as ToolWindow) a tool window.</summary>
    public class TabbedMdiWindow : ContainerControl
    {
        private string key;
        private string toolTipText;
        private SimpleBorder border;
        private DockManager dockManager;

        internal TabbedMdiWindow()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>Name the window is found by in the manager's collections.</summary>
        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        public string ToolTipText
        {
            get { return toolTipText; }
            set
            {
                toolTipText = value;
                if (Page != null)
                {
                    Page.ToolTipText = value;
                }
            }
        }

        public SimpleBorder Border
        {
            get { return border; }
            set
            {
                border = value;
                Padding = value == null ? Padding.Empty : new Padding(1);
                Invalidate();
            }
        }

        /// <summary>True while the window is open (not hidden or closed).</summary>
        public bool Active
        {
            get { return Placement != ToolWindowState.Hidden; }
        }

        /// <summary>The manager hosting the window; setting it registers the window (hidden until shown).</summary>
        public DockManager DockManager
        {
            get { return dockManager; }
            set
            {
                if (dockManager == value)
                {
                    return;
                }
                if (dockManager != null)
                {
                    dockManager.Unregister((ToolWindow)this);
                }
                dockManager = value;
                if (dockManager != null)
                {
                    dockManager.Register((ToolWindow)this);
                }
            }
        }

        /// <summary>The tab group holding the window while it is a document, else null.</summary>
        public TabbedMdiContainer TabbedMdiContainer
        {
            get { return Page == null ? null : Page.Parent as TabbedMdiContainer; }
        }

        internal ToolWindowState Placement { get; set; } = ToolWindowState.Hidden;

        internal TabPage Page { get; set; }

        public event TabbedMdiWindowClosingEventHandler Closing;

        public event TabbedMdiWindowEventHandler Closed;

        /// <summary>Shows the window where it was last shown and gives it the focus.</summary>
        public void Activate()
        {
            if (dockManager != null)
            {
                dockManager.ActivateWindow((ToolWindow)this);
            }
        }

        /// <summary>Shows the window; the flag says whether it takes the focus too, which the
        /// window always does here.</summary>
        public void Activate(bool focus)
        {
            Activate();
        }

        /// <summary>Closes the window: it is hidden and stays registered until disposed.</summary>
        public void Close()
        {
            if (dockManager != null)
            {
                dockManager.CloseWindow((ToolWindow)this);
            }
            else
            {
                var e = new TabbedMdiWindowClosingEventArgs(this);
                OnClosing(e);
                if (!e.Cancel)
                {
                    OnClosed(new TabbedMdiWindowEventArgs(this));
                }
            }
        }

        public void MoveToNewHorizontalTabbedMdiContainer()
        {
            if (dockManager != null)
            {
                dockManager.MoveToNewGroup((ToolWindow)this, true);
            }
        }

        public void MoveToNewVerticalTabbedMdiContainer()
        {
            if (dockManager != null)
            {
                dockManager.MoveToNewGroup((ToolWindow)this, false);
            }
        }

        public void MoveToNextTabbedMdiContainer()
        {
            if (dockManager != null)
            {
                dockManager.MoveToAdjacentGroup((ToolWindow)this, 1);
            }
        }

        public void MoveToPreviousTabbedMdiContainer()
        {
            if (dockManager != null)
            {
                dockManager.MoveToAdjacentGroup((ToolWindow)this, -1);
            }
        }

        protected internal virtual void OnClosing(TabbedMdiWindowClosingEventArgs e)
        {
            Closing?.Invoke(this, e);
        }

        protected internal virtual void OnClosed(TabbedMdiWindowEventArgs e)
        {
            Closed?.Invoke(this, e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (dockManager != null)
            {
                dockManager.UpdateCaption((ToolWindow)this);
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (dockManager != null)
            {
                dockManager.OnWindowFocused((ToolWindow)this);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (border != null)
            {
                border.Draw(e.Graphics, ClientRectangle);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && dockManager != null)
            {
                var manager = dockManager;
                dockManager = null;
                manager.Unregister((ToolWindow)this);
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A tool window: docks at a side, auto-hides, floats or becomes a document.</summary>
    public class ToolWindow : TabbedMdiWindow
    {
        private ToolWindowState state = ToolWindowState.Hidden;
        private Point floatingLocation;
        private Size floatingSize;

        public ToolWindow()
        {
            ToolWindowContainer = new ToolWindowContainer(this);
            FloatingSize = new Size(300, 300);
        }

        /// <summary>The size of its content (the first control added) when it was added.</summary>
        internal Size ContentSize { get; private set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (Controls.Count == 1)
            {
                ContentSize = e.Control.Size;
            }
        }

        public DefaultableBoolean CanAttach { get; set; }

        public DefaultableBoolean CanAutoHide { get; set; }

        public DefaultableBoolean CanBecomeDocument { get; set; }

        public DefaultableBoolean CanClose { get; set; }

        public DefaultableBoolean CanDockHostBottom { get; set; }

        public DefaultableBoolean CanDockHostLeft { get; set; }

        public DefaultableBoolean CanDockHostRight { get; set; }

        public DefaultableBoolean CanDockHostTop { get; set; }

        public DefaultableBoolean CanDrag { get; set; }

        public DefaultableBoolean CanFloat { get; set; }

        public DefaultableBoolean CanResize { get; set; }

        /// <summary>Where the window floats, on the screen; a floating window moves there.</summary>
        public Point FloatingLocation
        {
            get { return floatingLocation; }
            set { floatingLocation = value; DockManager?.PlaceFloating(this); }
        }

        public Size FloatingSize
        {
            get { return floatingSize; }
            set { floatingSize = value; DockManager?.PlaceFloating(this); }
        }

        /// <summary>The panel the window sits in while shown at a side, in a pop-up or floating.</summary>
        public ToolWindowContainer ToolWindowContainer { get; private set; }

        /// <summary>The auto-hide area of its side while the window is auto-hidden, else null.</summary>
        public AutoHideContainer AutoHideContainer
        {
            get { return Placement == ToolWindowState.AutoHide && DockManager != null ? DockManager.AutoHideArea(Side) : null; }
        }

        /// <summary>The side the window docks and auto-hides at.</summary>
        internal Sides Side { get; set; } = Sides.Left;

        /// <summary>Where the window is shown before it was last hidden.</summary>
        internal ToolWindowState LastShown { get; set; } = ToolWindowState.Hidden;

        /// <summary>True from its closing until it is shown again.</summary>
        internal bool IsClosed { get; set; }

        /// <summary>The state last asked for (OriginalState reads as the place kept), or Hidden while
        /// closed; a closed window stays closed until it is shown.</summary>
        public ToolWindowState State
        {
            get { return Placement == ToolWindowState.Hidden ? ToolWindowState.Hidden : state; }
            set
            {
                state = value;
                if (DockManager != null && !IsClosed)
                {
                    DockManager.Place(this, value);
                }
            }
        }

        internal void SetStateValue(ToolWindowState value)
        {
            state = value;
        }

        /// <summary>Raises DockChanged when the window moves to another place.</summary>
        internal void OnDockStateChanged()
        {
            OnDockChanged(EventArgs.Empty);
        }

        /// <summary>Auto-hides the window at its current side.</summary>
        public void AutoHide()
        {
            State = ToolWindowState.AutoHide;
        }

        /// <summary>Auto-hides the window at the given side.</summary>
        public void AutoHide(Sides side)
        {
            Side = side;
            State = ToolWindowState.AutoHide;
        }

        /// <summary>Hosts the window in the manager by the given move.</summary>
        public void DockTo(DockManager manager, DockOperationType operation)
        {
            DockManager = manager;
            switch (operation)
            {
                case DockOperationType.Top:
                    Side = Sides.Top;
                    State = ToolWindowState.Docked;
                    break;
                case DockOperationType.DockLeft:
                case DockOperationType.LeftOuter:
                case DockOperationType.DockableSplitLeftHostMajor:
                case DockOperationType.DockAsTab:
                case DockOperationType.FillDockingManager:
                    Side = Sides.Left;
                    State = ToolWindowState.Docked;
                    break;
                case DockOperationType.FloatAsMdiChildWindow:
                    State = ToolWindowState.Floating;
                    break;
                default:
                    State = ToolWindowState.Document;
                    break;
            }
        }

        public new void Hide()
        {
            State = ToolWindowState.Hidden;
        }

        public new void Show()
        {
            Activate();
        }
    }

    #endregion

    /// <summary>Hosts tool windows and documents in its host form and keeps track of them.</summary>
    public class DockManager : Component, ISupportInitialize
    {
        private ContainerControl host;
        private Panel documentArea;
        private readonly List<TabbedMdiContainer> groups = new List<TabbedMdiContainer>();
        private readonly Dictionary<Sides, TabControl> sites = new Dictionary<Sides, TabControl>();
        private readonly Dictionary<Sides, Splitter> splitters = new Dictionary<Sides, Splitter>();
        private readonly Dictionary<Sides, AutoHideContainer> autoHideAreas = new Dictionary<Sides, AutoHideContainer>();
        private readonly Dictionary<ToolWindow, Control> floatingForms = new Dictionary<ToolWindow, Control>();
        private TabbedMdiWindow selectedDocument;
        private TabbedMdiContainer currentGroup;
        private XmlDocument layoutData;
        private Panel parking;

        public DockManager() { }

        // The designer code brackets its settings with these; nothing waits for the end.
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public DockManager(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        #region Settings (kept only)

        public DockRenderer DockRenderer { get; set; } = new VisualStudio2005DockRenderer();

        public ActiproSoftware.UIStudio.TabStrip.TabStripRenderer TabbedMdiContainerTabStripRenderer { get; set; }

        public ActiproSoftware.UIStudio.TabStrip.TabStripRenderer ToolWindowContainerTabStripRenderer { get; set; }

        public DocumentMdiStyle DocumentMdiStyle { get; set; } = DocumentMdiStyle.Tabbed;

        /// <summary>
        /// No window can be dragged here, so the dock guides and drop hints these two settings
        /// style are never drawn. In the library, dragging a tool window brings up such guides to
        /// pick where it docks.
        /// </summary>
        public DockGuideStyle DockGuideStyle { get; set; }

        public DockHintStyle DockHintStyle { get; set; }

        public NextWindowNavigationType NextWindowNavigationType { get; set; }

        public bool NextWindowNavigationEnabled { get; set; } = true;

        public TabbedMdiContainerButtonStyle TabbedMdiContainerButtonStyle { get; set; }

        public bool TabbedMdiDragDropEnabled { get; set; } = true;

        public bool TabbedMdiTabImagesVisible { get; set; } = true;

        public int TabbedMdiMaximumTabExtent { get; set; }

        /// <summary>
        /// The snap distances are only stored here; floating panels are placed only by
        /// FloatingLocation and FloatingSize and never snap to each other or to the host's edges.
        /// </summary>
        public int MagnetismSnapDistance { get; set; }

        public int MagnetismGapDistance { get; set; }

        #endregion

        #region Events

        public event TabbedMdiWindowEventHandler SelectedDocumentChanged;

        public event TabbedMdiWindowEventHandler WindowFocused;

        public event TabbedMdiWindowClosingEventHandler WindowClosing;

        public event TabbedMdiWindowEventHandler WindowClosed;

        public event TabbedMdiWindowContextMenuEventHandler WindowContextMenu;

        public event DockSaveCustomToolWindowLayoutDataEventHandler SaveCustomToolWindowLayoutData;

        public event DockLoadCustomToolWindowLayoutDataEventHandler LoadCustomToolWindowLayoutData;

        #endregion

        /// <summary>The form (or container) the windows are shown in.</summary>
        public ContainerControl HostContainerControl
        {
            get { return host; }
            set { host = value; }
        }

        /// <summary>All tool windows registered with the manager, shown or not.</summary>
        public ToolWindowCollection ToolWindows { get; } = new ToolWindowCollection();

        /// <summary>The windows shown as documents, in tab order.</summary>
        public TabbedMdiWindowCollection ActiveDocuments { get; } = new TabbedMdiWindowCollection();

        /// <summary>The selected tab of the current document group, or null.</summary>
        public TabbedMdiWindow SelectedDocument
        {
            get { return selectedDocument; }
        }

        /// <summary>The tool window that last got the focus.</summary>
        public ToolWindow FocusedToolWindow { get; private set; }

        #region Layout data

        /// <summary>
        /// The layout as XML: one element per tool window (key, caption, state, side, flags) and an
        /// element for the data the Save/LoadCustomToolWindowLayoutData handlers write and read.
        /// Setting it recreates the windows it names (without contents) in their saved places.
        /// </summary>
        public XmlDocument ToolWindowLayoutData
        {
            get { return SaveLayout(); }
            set
            {
                layoutData = value;
                LoadLayout(value);
            }
        }

        private XmlDocument SaveLayout()
        {
            var doc = new XmlDocument();
            var sb = new System.Text.StringBuilder();
            using (var writer = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("ToolWindowLayout");
                foreach (ToolWindow window in ToolWindows)
                {
                    writer.WriteStartElement("ToolWindow");
                    writer.WriteAttributeString("Key", window.Key ?? string.Empty);
                    writer.WriteAttributeString("Text", window.Text ?? string.Empty);
                    writer.WriteAttributeString("State", window.State.ToString());
                    writer.WriteAttributeString("Side", window.Side.ToString());
                    writer.WriteAttributeString("CanBecomeDocument", window.CanBecomeDocument.ToString());
                    writer.WriteAttributeString("CanFloat", window.CanFloat.ToString());
                    writer.WriteAttributeString("CanAutoHide", window.CanAutoHide.ToString());
                    writer.WriteAttributeString("CanClose", window.CanClose.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteStartElement("CustomData");
                SaveCustomToolWindowLayoutData?.Invoke(this, new DockSaveCustomToolWindowLayoutDataEventArgs(writer));
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            doc.LoadXml(sb.ToString());
            return doc;
        }

        private void LoadLayout(XmlDocument doc)
        {
            if (doc == null || doc.DocumentElement == null)
            {
                return;
            }
            foreach (XmlNode node in doc.DocumentElement.SelectNodes("ToolWindow"))
            {
                var element = (XmlElement)node;
                string key = element.GetAttribute("Key");
                ToolWindow window = ToolWindows[key];
                if (window == null)
                {
                    window = new ToolWindow { Key = key };
                    window.DockManager = this;
                }
                window.Text = element.GetAttribute("Text");
                window.CanBecomeDocument = ParseFlag(element.GetAttribute("CanBecomeDocument"));
                window.CanFloat = ParseFlag(element.GetAttribute("CanFloat"));
                window.CanAutoHide = ParseFlag(element.GetAttribute("CanAutoHide"));
                window.CanClose = ParseFlag(element.GetAttribute("CanClose"));
                Sides side;
                if (Enum.TryParse(element.GetAttribute("Side"), out side))
                {
                    window.Side = side;
                }
                ToolWindowState state;
                if (Enum.TryParse(element.GetAttribute("State"), out state))
                {
                    window.State = state;
                }
            }
            var custom = doc.DocumentElement.SelectSingleNode("CustomData");
            if (custom != null)
            {
                using (var reader = new XmlNodeReader(custom))
                {
                    reader.MoveToContent();
                    LoadCustomToolWindowLayoutData?.Invoke(this, new DockLoadCustomToolWindowLayoutDataEventArgs(reader));
                }
            }
        }

        private static DefaultableBoolean ParseFlag(string text)
        {
            DefaultableBoolean value;
            return Enum.TryParse(text, out value) ? value : DefaultableBoolean.Default;
        }

        #endregion

        #region Document commands

        /// <summary>Closes every document (each may still refuse in its Closing handlers).</summary>
        public void CloseAllActiveDocuments(bool closeAll)
        {
            foreach (TabbedMdiWindow window in ActiveDocuments)
            {
                window.Close();
            }
        }

        public void CloseAllButSelectedActiveDocuments()
        {
            foreach (TabbedMdiWindow window in ActiveDocuments)
            {
                if (window != selectedDocument)
                {
                    window.Close();
                }
            }
        }

        /// <summary>Brings every document back into one tab group.</summary>
        public void CascadeDocuments()
        {
            foreach (TabbedMdiWindow window in ActiveDocuments)
            {
                if (window.TabbedMdiContainer != null && groups.Count > 0 && window.TabbedMdiContainer != groups[0])
                {
                    MoveToGroup((ToolWindow)window, groups[0]);
                }
            }
        }

        /// <summary>Gives every document a tab group of its own, one above the other.</summary>
        public void TileDocumentsHorizontally()
        {
            Tile(true);
        }

        /// <summary>Gives every document a tab group of its own, side by side.</summary>
        public void TileDocumentsVertically()
        {
            Tile(false);
        }

        private void Tile(bool horizontal)
        {
            CascadeDocuments();
            var documents = new List<TabbedMdiWindow>();
            foreach (TabbedMdiWindow window in ActiveDocuments)
            {
                documents.Add(window);
            }
            for (int i = 1; i < documents.Count; i++)
            {
                MoveToNewGroup((ToolWindow)documents[i], horizontal);
            }
        }

        /// <summary>Auto-hides every tool window docked at a side of the host.</summary>
        public void AutoHideAllToolWindowsDockedInHost()
        {
            foreach (ToolWindow window in ToolWindows)
            {
                if (window.Placement == ToolWindowState.Docked)
                {
                    window.State = ToolWindowState.AutoHide;
                }
            }
        }

        #endregion

        #region Registration and placement

        internal void Register(ToolWindow window)
        {
            if (!ToolWindows.items.Contains(window))
            {
                ToolWindows.items.Add(window);
            }
            Park(window);
        }

        /// <summary>
        /// Keeps a window that is not on view (hidden, or auto-hidden and not expanded) in a hidden
        /// panel of the host, so that it stays in the host's control tree, as the windows of the
        /// host do, and can marshal calls to the host's thread (Invoke).
        /// </summary>
        private void Park(ToolWindow window)
        {
            if (host == null || host.IsDisposed)
            {
                return;
            }
            if (window.Parent == null)
            {
                window.ToolWindowContainer.Controls.Add(window);
            }
            if (window.ToolWindowContainer.Parent == null)
            {
                if (parking == null)
                {
                    parking = new Panel { Visible = false };
                    host.Controls.Add(parking);
                }
                parking.Controls.Add(window.ToolWindowContainer);
            }
        }

        internal void Unregister(ToolWindow window)
        {
            Unplace(window);
            window.Placement = ToolWindowState.Hidden;
            ToolWindows.items.Remove(window);
            if (FocusedToolWindow == window)
            {
                FocusedToolWindow = null;
            }
            if (host != null && !host.IsDisposed && window.ToolWindowContainer.Parent != null)
            {
                window.ToolWindowContainer.Parent.Controls.Remove(window.ToolWindowContainer);
            }
        }

        internal AutoHideContainer AutoHideArea(Sides side)
        {
            EnsureHost();
            AutoHideContainer area;
            if (!autoHideAreas.TryGetValue(side, out area))
            {
                area = new AutoHideContainer(side);
                autoHideAreas[side] = area;
                host.Controls.Add(area.AutoHideTabStripPanel);
                host.Controls.Add(area.Popup);
                ArrangeHost();
            }
            return area;
        }

        /// <summary>Shows the window according to the state asked for.</summary>
        internal void Place(ToolWindow window, ToolWindowState state)
        {
            ToolWindowState target;
            switch (state)
            {
                case ToolWindowState.Hidden:
                    target = ToolWindowState.Hidden;
                    break;
                case ToolWindowState.AutoHide:
                case ToolWindowState.Tray:
                    target = ToolWindowState.AutoHide;
                    break;
                case ToolWindowState.Document:
                case ToolWindowState.TabbedDocument:
                    target = ToolWindowState.Document;
                    break;
                case ToolWindowState.Floating:
                case ToolWindowState.FreeFloating:
                    target = ToolWindowState.Floating;
                    break;
                case ToolWindowState.OriginalState:
                    // Stays where it is (or where it was last shown); the state reads as that place.
                    target = window.Placement != ToolWindowState.Hidden ? window.Placement : window.LastShown;
                    if (target == ToolWindowState.Hidden)
                    {
                        target = ToolWindowState.Docked;
                    }
                    window.SetStateValue(target);
                    break;
                default:
                    target = ToolWindowState.Docked;
                    break;
            }
            if (target == window.Placement)
            {
                return;
            }
            if (host == null)
            {
                window.Placement = target;
                return;
            }
            EnsureHost();
            Unplace(window);
            window.Placement = target;
            if (target != ToolWindowState.Hidden)
            {
                window.LastShown = target;
            }
            window.Dock = DockStyle.Fill;
            if (window.Parent != window.ToolWindowContainer)
            {
                window.ToolWindowContainer.Controls.Add(window);
            }
            switch (target)
            {
                case ToolWindowState.Document:
                    AddToGroup(window, currentGroup ?? groups[0]);
                    break;
                case ToolWindowState.Docked:
                    AddToSite(window);
                    break;
                case ToolWindowState.AutoHide:
                    AddToAutoHide(window);
                    break;
                case ToolWindowState.Floating:
                    AddToFloating(window);
                    break;
            }
            window.Visible = target != ToolWindowState.Hidden;
            Park(window);
            window.OnDockStateChanged();
        }

        /// <summary>Takes the window out of wherever it is shown.</summary>
        private void Unplace(ToolWindow window)
        {
            switch (window.Placement)
            {
                case ToolWindowState.Document:
                    var group = window.TabbedMdiContainer;
                    var page = window.Page;
                    window.Page = null;
                    ActiveDocuments.items.Remove(window);
                    if (group != null && page != null)
                    {
                        page.Controls.Remove(window.ToolWindowContainer);
                        group.TabPages.Remove(page);
                        page.Dispose();
                        RemoveEmptyGroup(group);
                    }
                    UpdateSelectedDocument();
                    break;
                case ToolWindowState.Docked:
                    if (window.Page != null)
                    {
                        var site = window.Page.Parent as TabControl;
                        window.Page.Controls.Remove(window.ToolWindowContainer);
                        if (site != null)
                        {
                            site.TabPages.Remove(window.Page);
                            UpdateSiteVisibility(site);
                        }
                        window.Page.Dispose();
                        window.Page = null;
                    }
                    break;
                case ToolWindowState.AutoHide:
                    foreach (var area in autoHideAreas.Values)
                    {
                        var groupOfSide = area.AutoHideTabStripPanel.TabGroups[0];
                        if (groupOfSide.windows.Remove(window))
                        {
                            foreach (Control button in area.AutoHideTabStripPanel.Controls)
                            {
                                if (button.Tag == window)
                                {
                                    area.AutoHideTabStripPanel.Controls.Remove(button);
                                    button.Dispose();
                                    break;
                                }
                            }
                            if (area.Expanded == window)
                            {
                                area.Popup.Controls.Remove(window.ToolWindowContainer);
                                area.Popup.Visible = false;
                                area.Expanded = null;
                            }
                            area.AutoHideTabStripPanel.Visible = groupOfSide.windows.Count > 0;
                        }
                    }
                    break;
                case ToolWindowState.Floating:
                    Control form;
                    if (floatingForms.TryGetValue(window, out form))
                    {
                        floatingForms.Remove(window);
                        form.Controls.Remove(window.ToolWindowContainer);
                        form.Dispose();
                    }
                    break;
            }
        }

        private void AddToGroup(ToolWindow window, TabbedMdiContainer group)
        {
            var page = new TabPage(window.Text) { Tag = window, ToolTipText = window.ToolTipText };
            page.Controls.Add(window.ToolWindowContainer);
            window.Page = page;
            group.TabPages.Add(page);
            ActiveDocuments.items.Add(window);
            currentGroup = group;
            group.SelectedTab = page;
            UpdateSelectedDocument();
        }

        private void MoveToGroup(ToolWindow window, TabbedMdiContainer target)
        {
            var source = window.TabbedMdiContainer;
            if (source == null || source == target)
            {
                return;
            }
            var page = window.Page;
            // The group's next page is selected (and so shown) before the selected page leaves:
            // Mono's TabControl, when it loses its selected page, leaves the page that takes that
            // index hidden.
            if (source.SelectedTab == page && source.TabCount > 1)
            {
                int index = source.SelectedIndex;
                source.SelectedIndex = index == source.TabCount - 1 ? index - 1 : index + 1;
            }
            source.TabPages.Remove(page);
            target.TabPages.Add(page);
            target.SelectedTab = page;
            currentGroup = target;
            RemoveEmptyGroup(source);
            UpdateSelectedDocument();
        }

        internal void MoveToNewGroup(ToolWindow window, bool horizontal)
        {
            if (window.Placement != ToolWindowState.Document || window.TabbedMdiContainer == null)
            {
                return;
            }
            if (window.TabbedMdiContainer.TabPages.Count < 2)
            {
                return;
            }
            var group = NewGroup(horizontal);
            MoveToGroup(window, group);
        }

        internal void MoveToAdjacentGroup(ToolWindow window, int step)
        {
            var source = window.TabbedMdiContainer;
            if (source == null)
            {
                return;
            }
            int index = groups.IndexOf(source) + step;
            if (index >= 0 && index < groups.Count)
            {
                MoveToGroup(window, groups[index]);
            }
        }

        private TabbedMdiContainer NewGroup(bool horizontal)
        {
            var group = new TabbedMdiContainer { Horizontal = horizontal };
            if (groups.Count == 0)
            {
                group.Dock = DockStyle.Fill;
            }
            else if (horizontal)
            {
                group.Dock = DockStyle.Bottom;
                group.Height = Math.Max(documentArea.Height / (groups.Count + 1), 50);
            }
            else
            {
                group.Dock = DockStyle.Right;
                group.Width = Math.Max(documentArea.Width / (groups.Count + 1), 50);
            }
            group.SelectedIndexChanged += OnGroupSelectedIndexChanged;
            group.MouseUp += OnGroupMouseUp;
            group.Enter += OnGroupEnter;
            groups.Add(group);
            documentArea.Controls.Add(group);
            groups[0].BringToFront();
            return group;
        }

        private void RemoveEmptyGroup(TabbedMdiContainer group)
        {
            if (group.TabPages.Count > 0 || groups.IndexOf(group) <= 0)
            {
                return;
            }
            groups.Remove(group);
            documentArea.Controls.Remove(group);
            if (currentGroup == group)
            {
                currentGroup = groups[0];
            }
            group.Dispose();
        }

        private void AddToSite(ToolWindow window)
        {
            var site = Site(window.Side);
            var page = new TabPage(window.Text) { Tag = window, ToolTipText = window.ToolTipText };
            page.Controls.Add(window.ToolWindowContainer);
            window.Page = page;
            site.TabPages.Add(page);
            site.SelectedTab = page;
            UpdateSiteVisibility(site);
        }

        private void AddToAutoHide(ToolWindow window)
        {
            var area = AutoHideArea(window.Side);
            area.AutoHideTabStripPanel.TabGroups[0].windows.Add(window);
            var button = new Button { Text = window.Text, Tag = window, AutoSize = true, FlatStyle = FlatStyle.Flat };
            button.Click += (sender, e) => ToggleAutoHide(area, window);
            area.AutoHideTabStripPanel.Controls.Add(button);
            area.AutoHideTabStripPanel.Visible = true;
        }

        private void ToggleAutoHide(AutoHideContainer area, ToolWindow window)
        {
            if (area.Expanded == window && area.Popup.Visible)
            {
                area.Popup.Visible = false;
                return;
            }
            ExpandAutoHide(area, window);
        }

        private void ExpandAutoHide(AutoHideContainer area, ToolWindow window)
        {
            if (area.Expanded != null && area.Expanded != window)
            {
                area.Popup.Controls.Remove(area.Expanded.ToolWindowContainer);
                Park(area.Expanded);
            }
            area.Expanded = window;
            if (window.ToolWindowContainer.Parent != area.Popup)
            {
                area.Popup.Controls.Add(window.ToolWindowContainer);
            }
            area.Popup.Visible = true;
        }

        /// <summary>
        /// Floats the window above the docked windows inside the host, so that the form of the
        /// screen it shows (ParentForm) is the host's form.
        /// </summary>
        private void AddToFloating(ToolWindow window)
        {
            // A floating tool window is a bordered panel inside the host here, and PlaceFloating
            // keeps its top-left corner inside the host's client area. In the library, a floating
            // tool window has a separate top-level window that can be moved outside the host form.
            var form = new Panel { Text = window.Text, BorderStyle = BorderStyle.FixedSingle, Tag = window };
            // Its caption: the window's text, and a close button that closes the window.
            var caption = new Label { Text = window.Text, Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
            var close = new Button { Text = "X", Dock = DockStyle.Right, Width = 22, Padding = Padding.Empty, BackColor = SystemColors.Control, ForeColor = SystemColors.ControlText, TabStop = false, Visible = window.CanClose != DefaultableBoolean.False };
            close.Click += (sender, e) => window.Close();
            form.TextChanged += (sender, e) => caption.Text = form.Text;
            caption.Controls.Add(close);
            form.Controls.Add(window.ToolWindowContainer);
            form.Controls.Add(caption);
            floatingForms[window] = form;
            host.Controls.Add(form);
            form.BringToFront();
            PlaceFloating(window);
            // The content is laid out in the floating window once the caller is done (at the
            // size that the window's AutoScroll settings then ask); until then it has the size it
            // was added at, which callers read for AutoScrollMinSize.
            if (window.Controls.Count > 0 && host.IsHandleCreated)
            {
                window.SuspendLayout();
                window.Controls[0].Size = window.ContentSize;
                host.BeginInvoke(new MethodInvoker(() => { if (!window.IsDisposed) window.ResumeLayout(); }));
            }
        }

        /// <summary>Lays a floating window at its floating location and size, inside the host.</summary>
        internal void PlaceFloating(ToolWindow window)
        {
            Control form;
            if (floatingForms.TryGetValue(window, out form))
            {
                Point location = host.PointToClient(window.FloatingLocation);
                form.Bounds = new Rectangle(Math.Max(0, location.X), Math.Max(0, location.Y), window.FloatingSize.Width, window.FloatingSize.Height);
            }
        }

        private TabControl Site(Sides side)
        {
            TabControl site;
            if (!sites.TryGetValue(side, out site))
            {
                site = new TabControl { Dock = AutoHideContainer.ToDockStyle(side), Alignment = TabAlignment.Bottom, ShowToolTips = true, Visible = false, Width = 250, Height = 200 };
                site.MouseUp += OnSiteMouseUp;
                var splitter = new Splitter { Dock = site.Dock, Visible = false };
                sites[side] = site;
                splitters[side] = splitter;
                host.Controls.Add(site);
                host.Controls.Add(splitter);
                ArrangeHost();
            }
            return site;
        }

        private void UpdateSiteVisibility(TabControl site)
        {
            site.Visible = site.TabPages.Count > 0;
            foreach (var pair in sites)
            {
                if (pair.Value == site)
                {
                    splitters[pair.Key].Visible = site.Visible;
                }
            }
        }

        /// <summary>Creates the document area in the host on first use.</summary>
        private void EnsureHost()
        {
            if (documentArea != null || host == null)
            {
                return;
            }
            documentArea = new Panel { Dock = DockStyle.Fill };
            host.Controls.Add(documentArea);
            currentGroup = NewGroup(true);
            ArrangeHost();
        }

        /// <summary>
        /// Orders the added controls so that the host's own docked bars lay out first, then the
        /// auto-hide strips, the side panels with their splitters, the pop-ups, and the document
        /// area fills the rest.
        /// </summary>
        private void ArrangeHost()
        {
            foreach (var area in autoHideAreas.Values)
            {
                area.AutoHideTabStripPanel.BringToFront();
            }
            foreach (var pair in sites)
            {
                pair.Value.BringToFront();
                splitters[pair.Key].BringToFront();
            }
            foreach (var area in autoHideAreas.Values)
            {
                area.Popup.BringToFront();
            }
            if (documentArea != null)
            {
                documentArea.BringToFront();
            }
            foreach (var form in floatingForms.Values)
            {
                form.BringToFront();
            }
        }

        #endregion

        #region Activation, closing, selection

        internal void ActivateWindow(ToolWindow window)
        {
            window.IsClosed = false;
            if (window.Placement == ToolWindowState.Hidden)
            {
                var target = window.LastShown;
                if (target == ToolWindowState.Hidden)
                {
                    target = window.CanBecomeDocument == DefaultableBoolean.True ? ToolWindowState.Document : ToolWindowState.Docked;
                }
                window.SetStateValue(target);
                Place(window, target);
            }
            switch (window.Placement)
            {
                case ToolWindowState.Document:
                    var group = window.TabbedMdiContainer;
                    if (group != null)
                    {
                        currentGroup = group;
                        group.SelectedTab = window.Page;
                        UpdateSelectedDocument();
                    }
                    break;
                case ToolWindowState.Docked:
                    if (window.Page != null && window.Page.Parent is TabControl)
                    {
                        ((TabControl)window.Page.Parent).SelectedTab = window.Page;
                    }
                    break;
                case ToolWindowState.AutoHide:
                    ExpandAutoHide(AutoHideArea(window.Side), window);
                    break;
                case ToolWindowState.Floating:
                    Control form;
                    if (floatingForms.TryGetValue(window, out form))
                    {
                        form.BringToFront();
                    }
                    break;
            }
            // The focus goes into the window's content. Mono raises no Enter on a form hosted as a
            // control, so the window raises it, as the focus entering the form does on Windows.
            bool entering = !window.ContainsFocus;
            if (entering && !window.SelectNextControl(null, true, true, true, false))
            {
                window.Focus();
            }
            if (entering && window.ContainsFocus)
            {
                foreach (Control content in window.Controls)
                {
                    if (content is Form)
                    {
                        typeof(Control).GetMethod("OnEnter", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(content, new object[] { EventArgs.Empty });
                    }
                }
            }
            OnWindowFocused(window);
        }

        internal void OnWindowFocused(ToolWindow window)
        {
            // Raised when the focus moves to a window, not when the focused one is activated again.
            if (FocusedToolWindow == window)
            {
                return;
            }
            FocusedToolWindow = window;
            WindowFocused?.Invoke(this, new TabbedMdiWindowEventArgs(window));
        }

        internal void CloseWindow(ToolWindow window)
        {
            var closing = new TabbedMdiWindowClosingEventArgs(window);
            window.OnClosing(closing);
            if (closing.Cancel)
            {
                return;
            }
            WindowClosing?.Invoke(this, closing);
            if (closing.Cancel)
            {
                return;
            }
            Unplace(window);
            window.Placement = ToolWindowState.Hidden;
            window.IsClosed = true;
            window.Visible = false;
            var closed = new TabbedMdiWindowEventArgs(window);
            window.OnClosed(closed);
            WindowClosed?.Invoke(this, closed);
        }

        internal void UpdateCaption(ToolWindow window)
        {
            if (window.Page != null)
            {
                window.Page.Text = window.Text;
            }
            Control form;
            if (floatingForms.TryGetValue(window, out form))
            {
                form.Text = window.Text;
            }
            foreach (var area in autoHideAreas.Values)
            {
                foreach (Control button in area.AutoHideTabStripPanel.Controls)
                {
                    if (button.Tag == window)
                    {
                        button.Text = window.Text;
                    }
                }
            }
        }

        private void UpdateSelectedDocument()
        {
            TabbedMdiWindow selected = null;
            var group = currentGroup != null && groups.Contains(currentGroup) ? currentGroup : (groups.Count > 0 ? groups[0] : null);
            if (group != null && group.SelectedTab != null)
            {
                selected = group.SelectedTab.Tag as TabbedMdiWindow;
            }
            if (selected == null && ActiveDocuments.Count > 0)
            {
                selected = ActiveDocuments[ActiveDocuments.Count - 1];
            }
            if (selected != selectedDocument)
            {
                selectedDocument = selected;
                SelectedDocumentChanged?.Invoke(this, new TabbedMdiWindowEventArgs(selected));
            }
        }

        private void OnGroupSelectedIndexChanged(object sender, EventArgs e)
        {
            currentGroup = (TabbedMdiContainer)sender;
            UpdateSelectedDocument();
        }

        private void OnGroupEnter(object sender, EventArgs e)
        {
            currentGroup = (TabbedMdiContainer)sender;
            UpdateSelectedDocument();
        }

        /// <summary>Right click on a document tab: the menu of that document.</summary>
        private void OnGroupMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            var group = (TabbedMdiContainer)sender;
            for (int i = 0; i < group.TabCount; i++)
            {
                if (!group.GetTabRect(i).Contains(e.Location))
                {
                    continue;
                }
                var window = (ToolWindow)group.TabPages[i].Tag;
                var menu = new ContextMenu();
                menu.MenuItems.Add("Close", (s, a) => window.Close());
                menu.MenuItems.Add("-");
                menu.MenuItems.Add("New Horizontal Tab Group", (s, a) => window.MoveToNewHorizontalTabbedMdiContainer());
                menu.MenuItems.Add("New Vertical Tab Group", (s, a) => window.MoveToNewVerticalTabbedMdiContainer());
                menu.MenuItems.Add("Move to Next Tab Group", (s, a) => window.MoveToNextTabbedMdiContainer());
                menu.MenuItems.Add("Move to Previous Tab Group", (s, a) => window.MoveToPreviousTabbedMdiContainer());
                ShowMenu(window, menu, group, e.Location);
                return;
            }
        }

        /// <summary>Right click on a docked tool window's tab: close, auto-hide, float, document.</summary>
        private void OnSiteMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            var site = (TabControl)sender;
            for (int i = 0; i < site.TabCount; i++)
            {
                if (!site.GetTabRect(i).Contains(e.Location))
                {
                    continue;
                }
                var window = (ToolWindow)site.TabPages[i].Tag;
                var menu = new ContextMenu();
                if (window.CanFloat != DefaultableBoolean.False)
                {
                    menu.MenuItems.Add("Floating", (s, a) => window.State = ToolWindowState.Floating);
                }
                if (window.CanAutoHide != DefaultableBoolean.False)
                {
                    menu.MenuItems.Add("Auto Hide", (s, a) => window.State = ToolWindowState.AutoHide);
                }
                if (window.CanBecomeDocument != DefaultableBoolean.False)
                {
                    menu.MenuItems.Add("Tabbed Document", (s, a) => window.State = ToolWindowState.TabbedDocument);
                }
                if (window.CanClose != DefaultableBoolean.False)
                {
                    menu.MenuItems.Add("Close", (s, a) => window.Close());
                }
                ShowMenu(window, menu, site, e.Location);
                return;
            }
        }

        private void ShowMenu(ToolWindow window, ContextMenu menu, Control control, Point location)
        {
            var args = new TabbedMdiWindowContextMenuEventArgs(window, menu);
            WindowContextMenu?.Invoke(this, args);
            if (menu.MenuItems.Count > 0)
            {
                menu.Show(control, location);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var form in new List<Control>(floatingForms.Values))
                {
                    form.Dispose();
                }
                floatingForms.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
