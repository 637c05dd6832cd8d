/*
 * Menu and tool-window handlers for the main form, each opening, reusing or closing a docked
 * window that dockManager looks up by the hosted form's type full name. A screen handler creates
 * the window through CreateToolWindow only when the lookup returns null, attaches a Closed handler
 * that ends in CloseForm with the same key, then activates the window and calls
 * CloseAllButThisMenuEnabling. Device screens first reset the shared MessageAdapter.isMessage and
 * ControllerAdapter.isDontShowMessage flags, stop if OnlineOperationsON returns true, and call
 * tmpSerialObj.ConnectToCom before any window work. The QuickLink and report panels store their
 * auto-hide state in Utilities flags when closed, so the next open can restore it.
 */
using System;
using System.IO.Ports;
using System.Diagnostics;
using System.Timers;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using ActiproSoftware.ComponentModel;
using ActiproSoftware.UIStudio;
using ActiproSoftware.UIStudio.Dock;
using Renritia.DataLink;
using Renritia.DataAccess;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.UI.Properties;
using Renritia.Communication;

namespace Renritia.UI
{
    public partial class MainForm : Form
    {
        #region Events

        /// <summary>
        /// Static, so handlers attach to the type rather than to one MainForm instance and stay
        /// attached until removed.
        /// </summary>
        public static event StopRecordingDelegate StopRecordingOnOnlineFormClick;

         /// <summary>
         /// Toggles the QuickLink panel. The menu check is flipped first, and that new value
         /// decides the rest: an existing panel is docked as a tab again only when it is now
         /// checked, and a missing panel is built through CreateQuickWindow. The auto-hide state
         /// stored when the panel was last closed is then applied.
         /// </summary>
         public void OnToolboxMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                ToolWindow toolWindow = dockManager.ToolWindows[typeof(QuickLink).FullName];
                menuItemToolbox.Checked = !menuItemToolbox.Checked;
                // Called directly with null arguments so the menu item's own change logic runs for
                // the new checked value.
                menuItemToolbox_CheckedChanged(null, null);

                if (toolWindow != null&&menuItemToolbox.Checked==true)
                {
                    toolWindow.DockTo(dockManager, DockOperationType.DockAsTab);
                }

                if (toolWindow == null)
                {
                    // The QuickLink form receives this main form as its constructor argument.
                    Form form = new QuickLink(this);
                    toolWindow = CreateQuickWindow(form);

                    toolWindow.Closed += new TabbedMdiWindowEventHandler(OnQuickLinkToolWindowClosed);
                    toolWindow.DockChanged +=new EventHandler(OnToolWindowStyleChanged);
                    toolWindow.StyleChanged += new EventHandler(OnToolWindowQuickContextMenuChanged);
                    toolWindow.CanDrag = DefaultableBoolean.True;
                    toolWindow.CanFloat = DefaultableBoolean.True;
                    toolWindow.CanResize = DefaultableBoolean.True;
                    // CanAutoHide is set to False here, so the CanAutoHide != True checks below
                    // pass for a panel built by this method.
                    toolWindow.CanAutoHide = DefaultableBoolean.False;
                    toolWindow.CanClose = DefaultableBoolean.False;
                    toolWindow.CanAttach = DefaultableBoolean.False;
                }

                // glbQuicklinkAutohidden is written by OnQuickLinkToolWindowClosed. A panel closed
                // while auto-hidden (flag true) reopens in AutoHide; one closed in Default (flag
                // false) reopens in Default.
                if (Utilities.glbQuicklinkAutohidden)
                {
                    if (toolWindow != null && toolWindow.CanAutoHide != DefaultableBoolean.True && menuItemToolbox.Checked==true)
                    {
                        toolWindow.State = ToolWindowState.AutoHide;
                    }
                }
                else
                {
                    if (toolWindow != null && toolWindow.CanAutoHide != DefaultableBoolean.True && menuItemToolbox.Checked==true)
                    {
                        toolWindow.State = ToolWindowState.Default;
                    }
                }
                // Removing before adding leaves exactly one subscription. Delegate removal matches
                // on target and method, so the freshly built delegate removes the earlier one. For
                // a new panel, the subscriptions added above are removed and added again, with a
                // net count of one.
                toolWindow.DockChanged -= new EventHandler(OnToolWindowStyleChanged);
                toolWindow.DockChanged += new EventHandler(OnToolWindowStyleChanged);
               toolWindow.StyleChanged -= new EventHandler(OnToolWindowQuickContextMenuChanged);
               toolWindow.StyleChanged += new EventHandler(OnToolWindowQuickContextMenuChanged);
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }
         /// <summary>
         /// Runs when the QuickLink panel's dock changes. It acts only when both the QuickLink and
         /// the report panels exist, QuickLink is docked on the right, and the report panel is
         /// auto-hidden.
         /// </summary>
         public void OnToolWindowStyleChanged(object sender, EventArgs e)
         {
             try
             {
                 // The literal keys have the same form as the typeof(...).FullName keys used
                 // elsewhere in this class, so they find the same windows.
                 ToolWindow windowReport = dockManager.ToolWindows["Renritia.UI.Reports_QuickLinks"];
                 ToolWindow quickLink = dockManager.ToolWindows["Renritia.UI.QuickLink"];
                 // Removes DriverNotFound and adds it again, so repeated dock events leave a
                 // single DriverNotFound subscription.
                 MessageAdapter.eventCloseWaitWindow -= new MessageAdapter.CloseWaitWindow(DriverNotFound);
                 MessageAdapter.eventCloseWaitWindow += new MessageAdapter.CloseWaitWindow(DriverNotFound);              
                 if (quickLink != null && windowReport != null)
                 {
                     if (quickLink.Dock ==DockStyle.Right)
                     {
                         if (windowReport.State == ToolWindowState.AutoHide)
                         {
                             // intToolWindow alternates on each qualifying event, so the hide
                             // logic runs only every other time: 0 becomes 1 and runs, then 1
                             // becomes 0 and does nothing, then 0 becomes 1 and runs again.
                             if (intToolWindow == 0)
                             {
                                 intToolWindow = 1;
                                 // isDock gates the hide once. Clearing it below stops later
                                 // events from hiding the report panel again until other code sets
                                 // it.
                                 if (isDock)
                                 {
                                     if (windowReport != null)
                                     {
                                         if (windowReport.Active)
                                         {
                                             windowReport.Hide();
                                             // The reports auto-hide flag is saved before the
                                             // write and restored after it, so the Hide call
                                             // leaves the stored value as it was.
                                             bool currentSelectedTabIndex = Utilities.glbReportsAutohidden;
                                             Utilities.glbReportsAutohidden = true;
                                             Utilities.glbReportsAutohidden = currentSelectedTabIndex;
                                         }
                                     }
                                     else
                                     {
                                         this.menuItemReportsQuickLink_Click(null, null);
                                     }
                                     isDock = false;
                                 }

                             }
                             else
                             {
                                 intToolWindow = 0;
                             }

                         }
                          
                     }
                     
                 }
             }
             catch (Exception ex)
             {

                 AuditHandler.LogError(ex.StackTrace);
             }
         }

        /// <summary>
        /// Records how the QuickLink panel was left when it closed. Default stores false, and any
        /// other state stores true, which OnToolboxMenuItemClick reads on the next open. The menu
        /// check is cleared to match the closed panel.
        /// </summary>
        private void OnQuickLinkToolWindowClosed(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                ToolWindow toolWindow = dockManager.ToolWindows[typeof(QuickLink).FullName];
                if (toolWindow != null)
                {
                    if (toolWindow.State == ToolWindowState.Default)
                    {
                        Utilities.glbQuicklinkAutohidden = false;
                    }
                    else
                    {
                        Utilities.glbQuicklinkAutohidden = true;
                    }
                    Renritia.UI.QuickLink form = toolWindow.Controls[0] as QuickLink;

                       
                    menuItemToolbox.Checked = false;

                }
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// The same state recording for the report QuickLink panel, using glbReportsAutohidden.
        /// FormClose is set on the hosted form before CloseReportsQuickLink receives it.
        /// </summary>
        private void OnQuickLinkReportsClosed(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                ToolWindow toolWindow = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
                if (toolWindow != null)
                {
                    if (toolWindow.State == ToolWindowState.Default)
                    {
                        Utilities.glbReportsAutohidden = false;
                    }
                    else
                    {
                        Utilities.glbReportsAutohidden = true;
                    }

                    (toolWindow.Controls[0] as Reports_QuickLinks).FormClose = true;
                    BaseForm objForm= toolWindow.Controls[0] as Reports_QuickLinks;
                    CloseReportsQuickLink(objForm);
                    menuItemTRUviewQuickLink.Checked = false;
                        
                    // The state is reset to Default only after it has been recorded above, so the
                    // stored flag keeps the closing state while the window itself returns to
                    // Default.
                    toolWindow.State = ToolWindowState.Default;

                }
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }
         /// <summary>
         /// Opens or reuses the user management window. On a Combo install, the two view flags are
         /// set before the window is built.
         /// </summary>
         private void OnUserManagementMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                if (Members.InstalledApplicationType == Renritia.Common.Enumerations.ApplicationType.Combo)
                {
                    isTrueView = true;
                    isTrueViewConnectionMode = true;
                }
                ToolWindow window = dockManager.ToolWindows[typeof(UserManagement).FullName];
                if (window == null)
                {
                    BaseForm form = new UserManagement();
                    window = CreateToolWindow(form);
                    // Closed is attached only when the window is created, so a reused window is
                    // not subscribed twice.
                    window.Closed += new TabbedMdiWindowEventHandler(OnUserManagementClose);
                }
                window.Activate();
                // The tooltip copies the window caption, so a hidden or tabbed window shows its
                // title on hover.
                window.ToolTipText = window.Text;
                CloseAllButThisMenuEnabling();
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Removes the user management form by the same type-name key used to find its window.
        /// </summary>
        private void OnUserManagementClose(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                CloseForm(typeof(UserManagement).FullName);
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }
         /// <summary>
         /// Same open-or-reuse pattern as user management, without the Combo flags.
         /// </summary>
         private void OnAuditManagementMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                ToolWindow window = dockManager.ToolWindows[typeof(AuditManagement).FullName];
                if (window == null)
                {
                    BaseForm form = new AuditManagement();
                    window = CreateToolWindow(form);
                    window.Closed += new TabbedMdiWindowEventHandler(OnAuditManagementClosed);
                }
                window.Activate();
                window.ToolTipText = window.Text;
                CloseAllButThisMenuEnabling();
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        private void OnAuditManagementClosed(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                CloseForm(typeof(AuditManagement).FullName);
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Same open-or-reuse pattern, for the privilege list window.
        /// </summary>
        private void OnPrivilegeListMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                ToolWindow window = dockManager.ToolWindows[typeof(PrivilegeList).FullName];
                if (window == null)
                {
                    BaseForm form = new PrivilegeList();
                    window = CreateToolWindow(form);
                    window.Closed += new TabbedMdiWindowEventHandler(OnPrivilegeClosed);
                }
                window.Activate();
                window.ToolTipText = window.Text;
                CloseAllButThisMenuEnabling();
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        private void OnPrivilegeClosed(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                CloseForm(typeof(PrivilegeList).FullName);
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// The chained assignment flips the menu check and gives the toolbar the new value. For
        /// example, a checked item becomes unchecked and the toolbar is hidden.
        /// </summary>
        private void menuItemToolBar_Click(object sender, EventArgs e)
        {
            try
            {
                toolBar.Visible = menuItemToolBar.Checked = !menuItemToolBar.Checked;
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Same chained toggle for the status bar.
        /// </summary>
        private void menuItemStatusBar_Click(object sender, EventArgs e)
        {
            try
            {
                statusBar.Visible = menuItemStatusBar.Checked = !menuItemStatusBar.Checked;
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }
        

        /// <summary>
        /// Opens the microprocessor info screen. isMessage is cleared before the connection and
        /// window setup, so if it is true afterwards, something during ConnectToCom or window
        /// creation set it, and the driver warning is shown once. The flag is then set back to
        /// true.
        /// </summary>
        private void menuItemMicroprocessorInfo_Click(object sender, EventArgs e)
        {
            try
            {
                MessageAdapter.isMessage = false;
                ControllerAdapter.isDontShowMessage = false;
                // A true result means an online operation blocks this screen, so nothing is
                // connected or opened.
                if (OnlineOperationsON("MicroprocessorInfo"))
                {
                    return;
                }
                // The COM connection is attempted before the window lookup, so it runs even when
                // the window already exists.
                tmpSerialObj.ConnectToCom();
                ToolWindow window = dockManager.ToolWindows[typeof(MicroprocessorInfo).FullName];
                if (window == null)
                {
                    BaseForm form = new MicroprocessorInfo();
                    window = CreateToolWindow(form);
                    window.Closed += new TabbedMdiWindowEventHandler(OnMicroprocessorInfoClosed);
                    // The QuickLink panel is notified only when it is open. The direct cast
                    // expects Controls[0] to be a QuickLink. Any other control throws
                    // InvalidCastException, which the catch below logs.
                    ToolWindow quickLink = dockManager.ToolWindows[typeof(QuickLink).FullName];
                    if (quickLink != null)
                    {
                        ((QuickLink)quickLink.Controls[0]).hToolbox_Select(window.Text, window.Key);

                    }
                }
                else
                {
                    // When the window already exists, it is not activated. Instead, the first tool
                    // window with a null Key is closed and disposed, and the method returns. The
                    // break stops enumeration right after Close, so at most one window is removed.
                    foreach(ToolWindow form in dockManager.ToolWindows)
                    {
                        if (form.Key == null)
                        {
                            form.Close();
                            form.Dispose();
                            break;
                        }
                    }
                    
                    return;
                }

                window.Activate();
                window.ToolTipText = window.Text;
                CloseAllButThisMenuEnabling();
                if (Utilities.glblnAppInDemoMode)
                {
                    // In demo mode, the status label is overwritten after
                    // CloseAllButThisMenuEnabling has run.
                    statusLblMessage.Text = "Demo Mode";
                }
                if (MessageAdapter.isMessage == true)
                {
                    MessageBox.Show(MdiParent, MessageResource.ValidationForCCNDrivers, ControllerAdapter.strAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                MessageAdapter.isMessage = true;
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Same flow as microprocessor info, with a different OnlineOperationsON key. This handler
        /// has no demo-mode status text.
        /// </summary>
        private void menuItemProductLineScreen_Click(object sender, EventArgs e)
        {
            try
            {
                MessageAdapter.isMessage = false;
                ControllerAdapter.isDontShowMessage = false;
                if (OnlineOperationsON("Product Line Screen"))
                {
                    return;
                }
                tmpSerialObj.ConnectToCom();
                ToolWindow window = dockManager.ToolWindows[typeof(ProductionLineScreen).FullName];
                if (window == null)
                {
                    BaseForm form = new ProductionLineScreen();
                    window = CreateToolWindow(form);
                    window.Closed += new TabbedMdiWindowEventHandler(OnProductionLineClosed);
                    ToolWindow quickLink = dockManager.ToolWindows[typeof(QuickLink).FullName];
                    if (quickLink != null)
                    {
                        ((QuickLink)quickLink.Controls[0]).hToolbox_Select(window.Text, window.Key);

                    }
                }
                else
                {
                    foreach (ToolWindow form in dockManager.ToolWindows)
                    {
                        if (form.Key == null)
                        {
                            form.Close();
                            form.Dispose();
                            break;
                        }
                    }
                    return;
                }

                window.Activate();
                window.ToolTipText = window.Text;
                CloseAllButThisMenuEnabling();
                if (MessageAdapter.isMessage == true)
                {
                    MessageBox.Show(MdiParent, MessageResource.ValidationForCCNDrivers, ControllerAdapter.strAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                MessageAdapter.isMessage = true;
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Restores the default status before removing the form. The other device-screen close
        /// handlers use the same order.
        /// </summary>
        private void OnProductionLineClosed(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                UpdateDefaultStatus();
                CloseForm(typeof(ProductionLineScreen).FullName);
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Same flow as microprocessor info, plus a Closing handler from the form itself.
        /// </summary>
        private void menuItemComponentTestMode_Click(object sender, EventArgs e)
        {
            try
            {
                MessageAdapter.isMessage = false;
                ControllerAdapter.isDontShowMessage = false;
                if (OnlineOperationsON("Component Test Mode"))
                {
                    return;
                }
                tmpSerialObj.ConnectToCom();
                ToolWindow window = dockManager.ToolWindows[typeof(ComponentTestMode).FullName];
                if (window == null)
                {
                    BaseForm form = new ComponentTestMode();
                    window = CreateToolWindow(form);
                    window.Closed += new TabbedMdiWindowEventHandler(OnComponentTestModeClosed);
                    // Closing is raised before Closed, so the form's own handler runs before
                    // OnComponentTestModeClosed calls CloseForm.
                    window.Closing += new TabbedMdiWindowClosingEventHandler((form as ComponentTestMode).OnComponentTestFormClosing);
                    ToolWindow quickLink = dockManager.ToolWindows[typeof(QuickLink).FullName];
                    if (quickLink != null)
                    {
                        ((QuickLink)quickLink.Controls[0]).hToolbox_Select(window.Text, window.Key);

                    }
                }
                else
                {
                    foreach (ToolWindow form in dockManager.ToolWindows)
                    {
                        if (form.Key == null)
                        {
                            form.Close();
                            form.Dispose();
                            break;
                        }
                    }
                    return;
                }

                window.Activate();
                window.ToolTipText = window.Text;
                CloseAllButThisMenuEnabling();
                if (MessageAdapter.isMessage == true)
                {
                    MessageBox.Show(MdiParent, MessageResource.ValidationForCCNDrivers, ControllerAdapter.strAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                MessageAdapter.isMessage = true;
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        private void OnComponentTestModeClosed(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                UpdateDefaultStatus();
                CloseForm(typeof(ComponentTestMode).FullName);
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Same flow as product line screen, for service mode.
        /// </summary>
        private void menuItemServiceMode_Click(object sender, EventArgs e)
        {
            try
            {
                MessageAdapter.isMessage = false;
                ControllerAdapter.isDontShowMessage = false;
                if (OnlineOperationsON("Service Mode"))
                {
                    return;
                }
                tmpSerialObj.ConnectToCom();
                ToolWindow window = dockManager.ToolWindows[typeof(ServiceMode).FullName];
                if (window == null)
                {
                    BaseForm form = new ServiceMode();
                    window = CreateToolWindow(form);
                    window.Closed += new TabbedMdiWindowEventHandler(OnServiceModeClosed);
                    ToolWindow quickLink = dockManager.ToolWindows[typeof(QuickLink).FullName];
                    if (quickLink != null)
                    {
                        ((QuickLink)quickLink.Controls[0]).hToolbox_Select(window.Text, window.Key);
                    }
                }
                else
                {
                    foreach (ToolWindow form in dockManager.ToolWindows)
                    {
                        if (form.Key == null)
                        {
                            form.Close();
                            form.Dispose();
                            break;
                        }
                    }
                    return;
                }

                window.Activate();
                window.ToolTipText = window.Text;
                CloseAllButThisMenuEnabling();
                if (MessageAdapter.isMessage == true)
                {
                    MessageBox.Show(MdiParent, MessageResource.ValidationForCCNDrivers, ControllerAdapter.strAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                MessageAdapter.isMessage = true;
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        private void OnServiceModeClosed(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                UpdateDefaultStatus();
                CloseForm(typeof(ServiceMode).FullName);
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }
        /// <summary>
        /// Close handler for the pre-inspection form: resets the default status, then removes the
        /// form by its type-name key.
        /// </summary>
        private void OnSupraPreInspectionClosed(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                UpdateDefaultStatus();
                CloseForm(typeof(SupraPreInspection).FullName);
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Close handler paired with menuItemMicroprocessorInfo_Click.
        /// </summary>
        private void OnMicroprocessorInfoClosed(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                UpdateDefaultStatus();
                CloseForm(typeof(MicroprocessorInfo).FullName);
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens the data recorder download screen. Unlike the other device screens, it leaves the
        /// message flags untouched and simply activates an existing window instead of returning.
        /// </summary>
        private void menuItemDataRecorderDownload_Click(object sender, EventArgs e)
        {
            try
            {

                if (OnlineOperationsON("DataRecorderDownload"))
                {
                    return;
                }
                tmpSerialObj.ConnectToCom();
                ToolWindow window = dockManager.ToolWindows[typeof(DataRecorderDownload).FullName];
                if (window == null)
                {
                    // The form receives this main form. Its menu-link event is routed to
                    // SetQuickLinkForSummit, so the form can drive main-form menu state.
                    BaseForm form = new DataRecorderDownload(this);//to download the data from recorder
                    ((DataRecorderDownload)form).DisableMenuLinkWhenConnectedWithSummit += new DataRecorderDownload.SetMenuLinksDisableWhenConnectedWithSummit(SetQuickLinkForSummit);
                    window = CreateToolWindow(form);
                    // This is the only handler here that checks CreateToolWindow for null. On
                    // null, the first keyless tool window is closed and disposed, and nothing is
                    // activated.
                    if (window != null)
                    {
                        window.Closed += new TabbedMdiWindowEventHandler(OnDataRecorderClosed);
                    }
                    else
                    {
                        foreach (ToolWindow subForm in dockManager.ToolWindows)
                        {
                            if (subForm.Key == null)
                            {
                                subForm.Close();
                                subForm.Dispose();
                                break;
                            }
                        }
                        return;
                    }
                     ToolWindow quickLink = dockManager.ToolWindows[typeof(QuickLink).FullName];
                    if (quickLink != null)
                    {
                       
                        ((QuickLink)quickLink.Controls[0]).hToolbox_Select(window.Text, window.Key);

                    }
                }
                window.Activate();
                window.ToolTipText = window.Text;
                CloseAllButThisMenuEnabling();
                if (Utilities.glblnAppInDemoMode)
                {
                    statusLblMessage.Text = "Demo Mode";
                }
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Close handler paired with menuItemDataRecorderDownload_Click.
        /// </summary>
        private void OnDataRecorderClosed(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                UpdateDefaultStatus();
                CloseForm(typeof(DataRecorderDownload).FullName);
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Applies one enabled state to the override entry in three places: the QuickLink panel
        /// when it is open, the toolbar button and the menu item.
        /// </summary>
        private void SetOverrideMenuStatus(bool status)
        {
            try
            {
                ToolWindow toolWindow = dockManager.ToolWindows[typeof(QuickLink).FullName];
                if (toolWindow != null)
                {
                    // The as cast returns null for a non-QuickLink control, and that case skips
                    // only the panel update.
                    QuickLink tmpQuickLink = toolWindow.Controls[0] as QuickLink;

                    if (tmpQuickLink != null)
                    {
                        tmpQuickLink.SetOverrideQuicklinkStatus(status);
                    }
                }

                toolBtnMicroprocessorOverride.Enabled = status;
                menuItemMicroprocessorOverride.Enabled = status;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the override screen under a wait cursor, and every early exit restores the default
        /// cursor. Outside demo mode, the active controller is reset first. If a controller is
        /// still active and the message type is ZENITH or ADVANCED, an information box is shown,
        /// the status is reset and the screen is not opened.
        /// </summary>
        private void OnMicroprocessorOverrideMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (OnlineOperationsON("MicroprocessorOverride"))
                {
                    Cursor.Current = Cursors.Default;                
                    return;
                }
                tmpSerialObj.ConnectToCom();
                ToolWindow window = dockManager.ToolWindows[typeof(MicroprocessorOverride).FullName];
                if (!Utilities.glblnAppInDemoMode)
                {
                    // The reset runs before the ActiveController read, so the null check sees the
                    // state after setActiveControllerNull.
                    ControllerAdapter.setActiveControllerNull();
                    if (ControllerAdapter.ActiveController != null)
                    {
                        if (MessageAdapter.m_enum_MessageType == enum_MessageType.ZENITH || MessageAdapter.m_enum_MessageType == enum_MessageType.ADVANCED)
                        {
                            MessageBox.Show(MessageResource.OverrideMessageForRenritiaANDAdvanced, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            UpdateDefaultStatus();
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }
                }
                if (window == null)
                {
                    BaseForm form = new MicroprocessorOverride();
                    // isDontShowMessage is true only while the window is being built, so messages
                    // gated by that flag are held back during construction and docking.
                    ControllerAdapter.isDontShowMessage = true;
                    window = CreateToolWindow(form);
                    ControllerAdapter.isDontShowMessage = false;
                    // The form's own closing handler is attached before Closed, so it runs before
                    // OnMicroprocessorOverrideClosed removes the form.
                    window.Closing += new TabbedMdiWindowClosingEventHandler((form as MicroprocessorOverride).MicroprocessorOverride_Closing);
                    window.Closed += new TabbedMdiWindowEventHandler(OnMicroprocessorOverrideClosed);
                    ToolWindow quickLink = dockManager.ToolWindows[typeof(QuickLink).FullName];
                    if (quickLink != null)
                    {
                        ((QuickLink)quickLink.Controls[0]).hToolbox_Select(ConstantResource.OverrideControlSystem.ToString(), window.Key);

                    }
                }
                window.Activate();
                // The tooltip uses the override resource text rather than the window caption,
                // matching the text given to the QuickLink panel above.
                window.ToolTipText = ConstantResource.OverrideControlSystem.ToString();
                CloseAllButThisMenuEnabling();
                if (Utilities.glblnAppInDemoMode)
                {
                    statusLblMessage.Text = "Demo Mode";
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Close handler paired with OnMicroprocessorOverrideMenuItemClick: resets the default
        /// status, then removes the form.
        /// </summary>
        private void OnMicroprocessorOverrideClosed(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                UpdateDefaultStatus();
                CloseForm(typeof(MicroprocessorOverride).FullName);
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }
        #endregion
    }
}
