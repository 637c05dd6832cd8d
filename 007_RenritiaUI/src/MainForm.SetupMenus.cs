using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;
using Microsoft.VisualBasic;

using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms;
using ActiproSoftware.Drawing;
using ActiproSoftware.UIStudio.Dock;
using static Renritia.Document.Enumerations;
using Renritia.Common;
using Renritia.ControlLibrary;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.Driver;
using Renritia.DataLink;
using Renritia.Communication;

namespace Renritia.UI
{
    /// <summary>
	/// Represents the main form class of the application.
	/// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Event Handlers

        #region Setup Menu Events

        /// <summary>
        /// Launches the supported devices seup mode.
        /// </summary>
        /// <param name="sender"> The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void OnConfigurationMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                ISConfigClick = true;
                ToolWindow currentQuickLink = dockManager.ToolWindows[typeof(QuickLink).FullName];
                // if QuickLink is docked, then enable face plate buttons. 
                if (currentQuickLink != null)
                {
                    QuickLink quickLink = currentQuickLink.Controls[0] as QuickLink;
                    quickLink.EnableDisableSelbeRelQuicklinkItems(true);
                }

                // isIntelliSetItemClicked keeps a second click from rebuilding the window while
                // this block runs; it is cleared on the cancel path, at the end of the block and
                // in the catch below.
                // The mode flags below are set even when the block is skipped.
                if (!isIntelliSetItemClicked)
                {
                    isIntelliSetItemClicked = true;
                    
                    // Device and file name are captured before any window is disposed and written
                    // back just before the new setup form is constructed, so the form starts from
                    // the values that were current when the menu item was clicked.
                    DeviceInfo device = UIManager.CurrentDevice;
                    string loadedDotsetFileName = UIManager.DotSetFileName;

                    // Configuration and Maintenance share the key CreateEditDotSetFile, so only
                    // one of the two setup windows exists at a time.
                    ToolWindow currentDatamicroprocessorSetup = dockManager.ToolWindows["CreateEditDotSetFile"];

                    // if a device is present, dispose the existing window so that 
                    // newly created one can be made to focus.
                    if ((UIManager.CurrentDevice != null)&&(currentDatamicroprocessorSetup!=null))
                    {
                        currentDatamicroprocessorSetup.Dispose();
                        currentDatamicroprocessorSetup = null;
                    }

                    // Reuse depends on the tab text equalling the literal "Configuration". The
                    // text is later replaced by the resource string for the mode, so a window is
                    // reused only while that resource yields exactly this word; otherwise it is
                    // disposed and rebuilt.
                    if ((currentDatamicroprocessorSetup != null) && (currentDatamicroprocessorSetup.Text != "Configuration"))
                    {
                        currentDatamicroprocessorSetup.Dispose();
                        currentDatamicroprocessorSetup = null;
                    }

                    // At this point the window is always null when a device is loaded, so with a
                    // device the setup form is always rebuilt.
                    if (currentDatamicroprocessorSetup == null)
                    {
                        MainForm.isFromPCCard = false;

                        UIManager.CurrentDevice = device;
                        UIManager.DotSetFileName = loadedDotsetFileName;
                        BaseForm dataMicroProcessorSetup = new DataMicroprocessorSetup(EnumSetupModes.Configuration);
                        currentDatamicroprocessorSetup = CreateToolWindow(dataMicroProcessorSetup, "CreateEditDotSetFile");
                        currentDatamicroprocessorSetup.Closed += new TabbedMdiWindowEventHandler(CreateEditDotSetFileClosing);
                    }
                    else if ((OnSetupModeClicked != null) && (currentDatamicroprocessorSetup.Text != "Configuration"))
                    {
                        OnSetupModeClicked(EnumSetupModes.Configuration);
                    }

                    // if the Cancel button is pressed on the SelectModel window, close the tool window and return without further processing. 
                    if (Renritia.Common.Utilities.glblnIsSelectModelCancelled)
                    {
                        // The window is closed and disposed and the guard cleared before
                        // returning, so the next click is not blocked. The mode flags and menu
                        // items below keep their previous state.
                        currentDatamicroprocessorSetup.Close();
                        currentDatamicroprocessorSetup.Dispose();
                        isIntelliSetItemClicked = false;
                        return;
                    }

                    currentDatamicroprocessorSetup.Activate();

                    // The localized mode name replaces the tab text, and the literal comparison
                    // above checks this text on the next click.
                    currentDatamicroprocessorSetup.Text = ControlResource.ResourceManager.GetString(EnumSetupModes.Configuration.ToString());

                    UpdateOfflineStatus(currentDatamicroprocessorSetup.Text);

                    // For a resource value of "Configuration" the tooltip reads "Configuration
                    // Files".
                    currentDatamicroprocessorSetup.ToolTipText = currentDatamicroprocessorSetup.Text + " Files";

                    CloseAllButThisMenuEnabling();
                    isIntelliSetItemClicked = false;
                }

                // Exactly one of the three mode flags is true after this handler.
                IsIntelliset = false;
                IsMaintanance = false;
                IsConfiguration = true;
                menuItemSelbeRelExport.Enabled = true;
                menuItemSelbeRelPrint.Enabled = true;
            }
            catch (Exception ex)
            {
                isIntelliSetItemClicked = false;
                // Only the stack trace is logged; the exception message and type are not.
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        /// <summary>
        /// Used to set up the SELBEREL Maintenance mode
        /// </summary>
        /// <param name="sender"> The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void OnMaintenanceMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                IsMaintaClick = true;
                ToolWindow currentQuickLink = dockManager.ToolWindows[typeof(QuickLink).FullName];
                // if QuickLink is docked, then enable face plate buttons. 
                if (currentQuickLink != null)
                {
                    QuickLink quickLink = currentQuickLink.Controls[0] as QuickLink;
                    quickLink.EnableDisableSelbeRelQuicklinkItems(true);
                }

                // Same sequence as OnConfigurationMenuItemClick, with Maintenance as the mode, the
                // compared literal and the flag that ends up true.
                if (!isIntelliSetItemClicked)
                {
                    isIntelliSetItemClicked = true;
                    
                    DeviceInfo device = UIManager.CurrentDevice;
                    string loadedDotsetFileName = UIManager.DotSetFileName;
                  
                    ToolWindow currentDatamicroprocessorSetup = dockManager.ToolWindows["CreateEditDotSetFile"];

                    // if a device is present, dispose the existing window so that 
                    // newly created one can be made to focus.
                    if ((UIManager.CurrentDevice != null) && (currentDatamicroprocessorSetup != null))
                    {
                        currentDatamicroprocessorSetup.Dispose();
                        currentDatamicroprocessorSetup = null;
                    }

                    // Reuse needs the tab text to equal the literal "Maintenance"; because the key
                    // is shared, an open Configuration window is disposed and replaced here.
                    if ((currentDatamicroprocessorSetup != null) && (currentDatamicroprocessorSetup.Text != "Maintenance"))
                    {
                        currentDatamicroprocessorSetup.Dispose();
                        currentDatamicroprocessorSetup = null;
                    }

                    if (currentDatamicroprocessorSetup == null)
                    {
                        MainForm.isFromPCCard = false;

                        UIManager.CurrentDevice = device;
                        UIManager.DotSetFileName = loadedDotsetFileName;
                      
                        BaseForm dataMicroProcessorSetup = new DataMicroprocessorSetup(EnumSetupModes.Maintenance);
                        currentDatamicroprocessorSetup = CreateToolWindow(dataMicroProcessorSetup, "CreateEditDotSetFile");
                        currentDatamicroprocessorSetup.Closed += new TabbedMdiWindowEventHandler(CreateEditDotSetFileClosing);
                    }
                    else if ((OnSetupModeClicked != null) && (currentDatamicroprocessorSetup.Text != "Maintenance"))
                    {
                        OnSetupModeClicked(EnumSetupModes.Maintenance);                       
                    }
                   

                    // if the Cancel button is pressed on the SelectModel window, close the tool window and return without further processing. 
                    if (Renritia.Common.Utilities.glblnIsSelectModelCancelled)
                    {
                        // Closed, disposed and guard cleared before returning, so the next click
                        // is not blocked and the mode flags stay unchanged.
                        currentDatamicroprocessorSetup.Close();
                        currentDatamicroprocessorSetup.Dispose();
                        isIntelliSetItemClicked = false;
                        return;
                    }

                    currentDatamicroprocessorSetup.Activate();

                    currentDatamicroprocessorSetup.Text = ControlResource.ResourceManager.GetString(EnumSetupModes.Maintenance.ToString());

                    UpdateOfflineStatus(currentDatamicroprocessorSetup.Text);

                    currentDatamicroprocessorSetup.ToolTipText = currentDatamicroprocessorSetup.Text + " Files";

                    CloseAllButThisMenuEnabling();
                    isIntelliSetItemClicked = false;
                }

                IsIntelliset = false;
                // Exactly one of the three mode flags is true after this handler.
                IsMaintanance = true;
                IsConfiguration = false;
                menuItemSelbeRelExport.Enabled = true;
                menuItemSelbeRelPrint.Enabled = true;
            }
            catch (Exception ex)
            {
                isIntelliSetItemClicked = false;
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        /// <summary>
        /// The Custom Messages feature has not been implemented.
        /// </summary>
        /// <param name="sender">The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void OnCustomMessagesMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                // Currently this functionality appears to be still under testing. Inform the user.
                MessageBox.Show(MessageResource.NotImplemented, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        /// <summary>
        /// Invokes the Set New Micro Hours window that gets the apex equipment trunning hours interval 
        /// on the Apex.
        /// </summary>
        /// <param name="sender">The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void OnSetNewMicroHoursMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                ControllerAdapter.isDontShowMessage = false;
                // A true result ends the handler before the serial port is connected and before
                // isMessage is touched.
                if (OnlineOperationsON("SetNewMicroHours"))
                    return;

                // The port is connected before the window lookup, so it is opened even when the
                // tool window already exists.
                tmpSerialObj.ConnectToCom();
                // isMessage starts false here and is set to true at the end; the warning below
                // appears only if something during this sequence set it to true. The early returns
                // leave it false.
                MessageAdapter.isMessage = false;
                ToolWindow currentApexOverdueHoursDetailsTW = dockManager.ToolWindows[typeof(SetNewMicroHours).FullName];
                if (currentApexOverdueHoursDetailsTW == null)
                {
                    // This instance is used only for the online confirmation dialog; a separate
                    // instance becomes the window content. Declining the dialog returns without
                    // creating a window.
                    SetNewMicroHours setMicroHours = new SetNewMicroHours();
                    if ((MessageAdapter.m_enum_MessageType == enum_MessageType.Online) && (!setMicroHours.ShowSetNewMicroHoursDialog()))
                        return;

                    BaseForm setNewMicroHours = new SetNewMicroHours();

                    currentApexOverdueHoursDetailsTW = CreateToolWindow(setNewMicroHours);
                    currentApexOverdueHoursDetailsTW.Closed += new TabbedMdiWindowEventHandler(OnSetNewMicroClosed);
                    // A window without a key is not selected in QuickLink and is closed below
                    // instead of being activated.
                    if (currentApexOverdueHoursDetailsTW.Key != null)
                    {
                        ToolWindow currentQuickLink = dockManager.ToolWindows[typeof(QuickLink).FullName];
                        if (currentQuickLink != null)
                        {
                            ((QuickLink)currentQuickLink.Controls[0]).hToolbox_Select(currentApexOverdueHoursDetailsTW.Text, currentApexOverdueHoursDetailsTW.Key);
                        }
                    }
                }

                if (currentApexOverdueHoursDetailsTW.Key != null)
                {
                    currentApexOverdueHoursDetailsTW.Activate();
                    currentApexOverdueHoursDetailsTW.ToolTipText = currentApexOverdueHoursDetailsTW.Text;
                }
                else
                {
                    currentApexOverdueHoursDetailsTW.Close();
                }

                CloseAllButThisMenuEnabling();
                // In demo mode the status bar states it once the window is shown.
                if (Renritia.Common.Utilities.glblnAppInDemoMode)
                {
                    statusLblMessage.Text = "Demo Mode";
                }

                if (MessageAdapter.isMessage)
                {
                    MessageBox.Show(this.MdiParent, MessageResource.ValidationForCCNDrivers, ControllerAdapter.strAppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                MessageAdapter.isMessage = true;
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        /// <summary>
        /// Resets the status to default status after the Set New Micro window is disposed.
        /// </summary>
        /// <param name="sender">The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void OnSetNewMicroClosed(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                // Status is reset before the window is removed by its type name.
                UpdateDefaultStatus();
                CloseForm(typeof(SetNewMicroHours).FullName);
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        /// <summary>
        /// Shows the printing dialog in preview mode.
        /// </summary>
        /// <param name="sender">The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void OnPrintPreviewMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                // PrintMode is written before the check, so it changes even when a PrintingDialog
                // window is already open and no new dialog is shown.
                Renritia.Common.Members.PrintMode = Renritia.Common.Enumerations.Printing.PrintPreview;
                if (dockManager.ToolWindows[typeof(PrintingDialog).FullName] == null)
                {
                    print.printDialog(MainDockManager);
                }
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        /// <summary>
        /// Shows the printing dialog in print mode.
        /// </summary>
        /// <param name="sender">The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void OnPrintMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                // As with preview, the mode is set even if a dialog is already open.
                Renritia.Common.Members.PrintMode = Renritia.Common.Enumerations.Printing.Print;
                if (dockManager.ToolWindows[typeof(PrintingDialog).FullName] == null)
                {
                    print.printDialog(MainDockManager);
                }
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        /// <summary>
        /// Shows the IntelliSet printing dialog in preview mode.
        /// </summary>
        /// <param name="sender">The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void OnPrintIntellisetPreviewClick(object sender, System.EventArgs e)
        {
            try
            {
                // PrintMode changes even when a PrintingDialog window already exists and no
                // IntelliSet dialog is opened.
                Renritia.Common.Members.PrintMode = Renritia.Common.Enumerations.Printing.PrintPreview;
                if (dockManager.ToolWindows[typeof(PrintingDialog).FullName] == null)
                {
                    print.PrintIntellisetDialog(MainDockManager);
                }
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        /// <summary>
        /// Shows the IntelliSet printing dialog in print mode.
        /// </summary>
        /// <param name="sender">The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void OnPrintIntellisetClick(object sender, System.EventArgs e)
        {
            try
            {
                Renritia.Common.Members.PrintMode = Renritia.Common.Enumerations.Printing.Print;
                if (dockManager.ToolWindows[typeof(PrintingDialog).FullName] == null)
                {
                    print.PrintIntellisetDialog(MainDockManager);
                }
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        private void StartPCCGoClsDriver()
        {
            try
            {
                ServiceController pccGoClsSC = new ServiceController("PcCGoCls");
                Boolean bPccGoClsStatus = false;
                // At most 10 attempts with a 200 ms pause each, so the UI thread can be held for
                // about 2 seconds. Start is issued only while the status read is not Running.
                for (int i = 1; i <= 10; i++)
                {
                    if (bPccGoClsStatus)
                        break;
                    if (pccGoClsSC != null && pccGoClsSC.Status != ServiceControllerStatus.Running)
                    {
                        pccGoClsSC.Start();
                    }
                    Thread.Sleep(200);
                    if (pccGoClsSC.Status == ServiceControllerStatus.Running)
                        bPccGoClsStatus = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends all attempts; it is only written to the trace, and the caller
                // goes on to open the window.
                Trace.WriteLine("Exception while Unloading the Drivers " + ex.Message);
            }
        }
        /// <summary>
        /// Invokes the Offline data download window.
        /// </summary>
        /// <param name="sender">The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void OnOfflineStorageOperationsToolStripMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                ToolWindow currentOfflineStorageDeviceOperationsTW = dockManager.ToolWindows[typeof(OfflineStorageDeviceOperations).FullName];
                // The window is rebuilt whenever UIManager reports the form closed, even if a tool
                // window is still registered under the key.
                if (UIManager.IsOfflineStorageDeviceFormClosed || currentOfflineStorageDeviceOperationsTW == null)
                {
                    // The service is started before the form is constructed.
                    StartPCCGoClsDriver();
                    // FromDownloadClick tells this entry apart from the download menu item, which
                    // sets it to true; it is written before the form is built.
                    UIManager.FromDownloadClick = false;
                    
                    BaseForm offlineStorageDeviceOperations = new OfflineStorageDeviceOperations(this);
                    currentOfflineStorageDeviceOperationsTW = CreateToolWindow(offlineStorageDeviceOperations);

                    currentOfflineStorageDeviceOperationsTW.Text = ControlResource.OfflineStorageDevice_FormName;

                    tSStatus.Text = ControlResource.OfflineStorageDevice_FormName;

                    currentOfflineStorageDeviceOperationsTW.Closing += new TabbedMdiWindowClosingEventHandler(((OfflineStorageDeviceOperations)offlineStorageDeviceOperations).OfflineStorageDeviceOperations_Closed);
                    // Closed goes to OnOfflineCardClosed here; the download path uses
                    // OnToolWindowClosed, which also refocuses the main form once no documents
                    // remain.
                    currentOfflineStorageDeviceOperationsTW.Closed += new TabbedMdiWindowEventHandler(OnOfflineCardClosed);
                }

                currentOfflineStorageDeviceOperationsTW.Activate();
                currentOfflineStorageDeviceOperationsTW.ToolTipText = currentOfflineStorageDeviceOperationsTW.Text;
                CloseAllButThisMenuEnabling();
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        /// <summary>
        /// Invokes the Validate Carrier USB data
        /// </summary>
        /// <param name="sender">The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void menuItemOfflineValidateCarrierUSBToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Shown modally; nothing is read back from the dialog once it closes.
            Renritia.UI.Dialog.ValidateCarrierUSB dlgValidateCarrierUsb = new Renritia.UI.Dialog.ValidateCarrierUSB();
            dlgValidateCarrierUsb.ShowDialog();
        }

        /// <summary>
        /// Resets the download window tool window to null after it is closed.
        /// </summary>
        /// <param name="sender">The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void OnOfflineCardClosed(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                ToolWindow currentOfflineStorageDeviceOperationsTW = dockManager.ToolWindows[typeof(OfflineStorageDeviceOperations).FullName];
                if (currentOfflineStorageDeviceOperationsTW != null)
                {
                    currentOfflineStorageDeviceOperationsTW.Dispose();
                    currentOfflineStorageDeviceOperationsTW = null;
                }
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        /// <summary>
        /// Invokes the Offline data download window.
        /// </summary>
        /// <param name="sender">The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void menuItemDownloadUSBPCCard_Click(object sender, System.EventArgs e)
        {
            try
            {
                ToolWindow currentOfflineStorageDeviceOperationsTW = dockManager.ToolWindows[typeof(OfflineStorageDeviceOperations).FullName];
                if (UIManager.IsOfflineStorageDeviceFormClosed || currentOfflineStorageDeviceOperationsTW == null)
                {
                    // Unlike the storage operations item, this entry does not start the service or
                    // set the window and status text.
                    UIManager.FromDownloadClick = true;
                    BaseForm offlineStorageDeviceOperations = new OfflineStorageDeviceOperations(this);
                    currentOfflineStorageDeviceOperationsTW = CreateToolWindow(offlineStorageDeviceOperations);
                    currentOfflineStorageDeviceOperationsTW.Closing += new TabbedMdiWindowClosingEventHandler(((OfflineStorageDeviceOperations)offlineStorageDeviceOperations).OfflineStorageDeviceOperations_Closed);
                    currentOfflineStorageDeviceOperationsTW.Closed += new TabbedMdiWindowEventHandler(this.OnToolWindowClosed);
                }
                currentOfflineStorageDeviceOperationsTW.Activate();
                currentOfflineStorageDeviceOperationsTW.ToolTipText = ConstantResource.DownloadUSBPCCard.ToString();
                CloseAllButThisMenuEnabling();
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        /// <summary>
        /// Invoked when the Current configuration menu item is clicked. Invokes the Current Configuration window and passes 
        /// the current configurations such as sensor info, and other dynamic types/changed since last download.
        /// </summary>
        /// <param name="sender">The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void menuItemCurrentConfiguration_Click(object sender, EventArgs e)
        {
            TabbedMdiWindow currentTabbedMdiWindow = dockManager.SelectedDocument;
            try
            {
                // Cursor.Current reverts once the message loop runs again, so the early return
                // paths leave no wait cursor behind.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                if (currentTabbedMdiWindow != null)
                {
                    // errorMessage starts empty so the Contains check below works on the graph and
                    // tabular paths, which never set it.
                    string errorMessage = "";
                    string toolWindowKeyGraphView = null;
                    string toolWindowKeyTextView = null;
                    string toolWindowKeyTabularReport = null;
                    DateTime config = new DateTime();
                    bool isConfigGranted = false;

                    #region Graph View

                    // Graph window keys are the GraphType names; any other key leaves this
                    // null.
                    switch (currentTabbedMdiWindow.Key)
                    {
                        case "Temperature":
                            toolWindowKeyGraphView = GraphType.Temperature.ToString();
                            break;

                        case "Pressure":
                            toolWindowKeyGraphView = GraphType.Pressure.ToString();
                            break;

                        case "Voltage":
                            toolWindowKeyGraphView = GraphType.Voltage.ToString();
                            break;

                        case "Percent":

                            toolWindowKeyGraphView = GraphType.Percent.ToString();
                            break;

                        case "Current":

                            toolWindowKeyGraphView = GraphType.Current.ToString();
                            break;
                        case "RPM":

                            toolWindowKeyGraphView = GraphType.RPM.ToString();
                            break;

                        case "AllSensors":
                            toolWindowKeyGraphView = GraphType.AllSensors.ToString();
                            break;

                        default:
                            toolWindowKeyGraphView = null;
                            break;
                    }

                    #endregion

                    #region TextView


                    // Text view and tabular keys are used unchanged as window keys.
                    switch (currentTabbedMdiWindow.Key)
                    {
                        case "TextView_SensorsAndEvents":
                            toolWindowKeyTextView = "TextView_SensorsAndEvents";
                            break;

                        case "TextView_Sensors":
                            toolWindowKeyTextView = "TextView_Sensors";
                            break;

                        case "TextView_Events":
                            toolWindowKeyTextView = "TextView_Events";
                            break;

                        default:
                            toolWindowKeyTextView = null;
                            break;

                    }

                    #endregion

                    #region TabularReports


                    switch (currentTabbedMdiWindow.Key)
                    {
                        case "TextView_TabularView":
                            toolWindowKeyTabularReport = "TextView_TabularView";
                            break;

                        default:
                            toolWindowKeyTabularReport = null;
                            break;

                    }
                    #endregion

                    // Only one source is used, in this order: graph, text, tabular. A document
                    // matching none leaves isConfigGranted false and the handler does nothing
                    // more.
                    if (toolWindowKeyGraphView != null)
                    {
                        config = GetGraphViewDateTime(toolWindowKeyGraphView);
                        isConfigGranted = true;
                    }
                    else if (toolWindowKeyTextView != null)
                    {
                        config = GetTextViewDateTime(toolWindowKeyTextView, out errorMessage);
                        isConfigGranted = true;
                    }
                    else if (toolWindowKeyTabularReport != null)
                    {
                        // The tabular tool window's first control must be
                        // Reports_TabularEventsSensors for this cast.
                        config = ((Reports_TabularEventsSensors)dockManager.ToolWindows[toolWindowKeyTabularReport].Controls[0]).GetConfigDateTime();
                        isConfigGranted = true;
                    }
                    if (isConfigGranted)
                    {

                        // Send a message to hide the event info window, if it is auto hidden.
                        ToolWindow evtInfoWindowTW = dockManager.ToolWindows["EventInfoWindow"];

                        if (evtInfoWindowTW != null)
                        {
                            evtInfoWindowTW.AutoHide(Sides.Right);
                        }
                        // Send a message to hide the acronym list window, if it is auto hidden.
                        ToolWindow acronymListWindowTW = dockManager.ToolWindows["AcronymListWindow"];

                        if (acronymListWindowTW != null)
                        {
                            acronymListWindowTW.AutoHide(Sides.Right);
                        }
                        // Matched by substring on the text from GetTextViewDateTime; the side
                        // windows are already auto-hidden when this returns.
                        if (errorMessage.Contains("Invalid Data found"))
                        {
                            MessageBox.Show(MessageResource.CannotDisplayCurrentConfigurationDetail, "Current Configuration", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }

                        // If a CurrentConfigWindow tool window is already registered, nothing is
                        // shown.
                        if (dockManager.ToolWindows["CurrentConfigWindow"] == null)
                        {

                            Reports_EventsInfo eventInfo = new Reports_EventsInfo(Renritia.Document.Enumerations.EventInfoWindow.CurrentConfig, this);

                            eventInfo.HelpButton = false;
                            eventInfo.ShowIcon = false;
                            eventInfo.ShowInTaskbar = true;
                            eventInfo.StartPosition = FormStartPosition.CenterParent;

                            // UnitModelNumber is read only after UpdateConfigInfo has run for the
                            // chosen date.
                            eventInfo.UpdateConfigInfo(config);

                            string unitModelNumber = eventInfo.UnitModelNumber;

                            // An empty model number or BLANKMODEL ends the handler silently,
                            // without showing the dialog.
                            if (string.IsNullOrEmpty(unitModelNumber) || unitModelNumber == "BLANKMODEL")
                            {
                                return;
                            }
                            else
                            {
                                eventInfo.Activate();
                                eventInfo.ShowDialog();
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // This handler logs the whole exception through ZenithExceptionHandler, not only
                // the stack trace.
                ZenithExceptionHandler.LogExceptions(ex);//To Handle Exception Publishing policy

            }
        }


        #endregion


        #region Tool Window Events

        /// <summary>
		/// Performs operations after the specified tool window is activated.
		/// </summary>
		/// <param name="sender"> The sender object of the event</param>
		/// <param name="e">Specific arguments for the event</param>
		private void OnToolWindowFocused(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                // The two quick-link panes are never recorded as the focused window, so
                // _currentFocusedWindowdKey keeps the last content window.
                if (e.TabbedMdiWindow.Key != "Renritia.UI.QuickLink" && e.TabbedMdiWindow.Key != "Renritia.UI.Reports_QuickLinks")
                {
                    _currentFocusedWindowdKey = e.TabbedMdiWindow.Key;
                }


                // The redirect below applies only to a registered tool window that sits in a
                // container.
                if (dockManager.ToolWindows[e.TabbedMdiWindow.Key] != null && ((TabbedMdiWindow)(dockManager.ToolWindows[e.TabbedMdiWindow.Key])).TabbedMdiContainer != null)
                {
                    // A container whose Y is above zero is not at the top of its parent. Focus
                    // then goes to the FocusedReport document whose container sits at Y <= 0, and
                    // the method returns whether or not such a document was found.
                    if (((TabbedMdiWindow)(dockManager.ToolWindows[e.TabbedMdiWindow.Key])).TabbedMdiContainer.Location.Y > 0)
                    {
                        for (int counter = dockManager.ActiveDocuments.Count - 1; counter >= 0; counter--)
                        {
                            // The first pass through this loop only consumes isReportClick and
                            // skips that index. With three documents and the flag set, index 2 is
                            // skipped and the flag cleared, and indexes 1 and 0 are then matched
                            // against FocusedReport.
                            if (isReportClick)
                            {
                                isReportClick = false;
                            }                          
                            else
                            {
                                // Only the document keyed FocusedReport is considered; every other
                                // index is passed over.
                                if (dockManager.ActiveDocuments[counter].Key.ToString() != FocusedReport)
                                {
                                    continue;
                                }
                                else
                                {
                                    if (dockManager.ActiveDocuments[counter] != null && !dockManager.ActiveDocuments[counter].Key.Equals(e.TabbedMdiWindow.Key))
                                    {
                                        if (dockManager.ActiveDocuments[counter].TabbedMdiContainer != null)
                                        {
                                            // The target must sit at the top and be able to take
                                            // focus; the first match is activated, selected and
                                            // ends the loop.
                                            if (dockManager.ActiveDocuments[counter].TabbedMdiContainer.Location.Y <= 0 && dockManager.ActiveDocuments[counter].CanFocus)
                                            {
                                                dockManager.ActiveDocuments[counter].Activate();
                                                dockManager.ActiveDocuments[counter].Select();
                                                break;
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        return;
                    }
                }

                // Otherwise a focused window that is also an active document is activated and
                // selected again; the quick-link panes are excluded.
                if (dockManager.ActiveDocuments != null && dockManager.ActiveDocuments.Count > 0 && !e.TabbedMdiWindow.Key.Equals("Renritia.UI.Reports_QuickLinks") && !e.TabbedMdiWindow.Key.Equals("Renritia.UI.QuickLink"))
                {
                    if (dockManager.ActiveDocuments[e.TabbedMdiWindow.Key] != null)
                    {
                        dockManager.ActiveDocuments[e.TabbedMdiWindow.Key].Activate();
                        dockManager.ActiveDocuments[e.TabbedMdiWindow.Key].Select();
                    }
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);//To Handle Exception Publishing policy
            }
        }


        /// <summary>
        /// Resets the download window tool window to null after it is closed.
        /// </summary>
        /// <param name="sender">The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void OnToolWindowClosed(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                ToolWindow currentOfflineStorageDeviceOperationsTW = dockManager.ToolWindows[typeof(OfflineStorageDeviceOperations).FullName];
                if (currentOfflineStorageDeviceOperationsTW != null)
                {
                    currentOfflineStorageDeviceOperationsTW.Dispose();
                    currentOfflineStorageDeviceOperationsTW = null;
                }
                // When the last document is gone, focus returns to the main form.
                if (dockManager.ActiveDocuments.Count == 0)
                {
                    this.Focus();
                }                
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        /// <summary>
        /// Launches the Reefer Setup Live window with the Configuration tab already selected.
        /// </summary>
        /// <param name="sender"> The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void menuItemOnlineConfiguration_Click(object sender, System.EventArgs e)
        {
            try
            {
                DisplayReeferSetupLivePage("Configuration");
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        /// <summary>
        /// Launches the Reefer Setup Live window with the Functional Test tab already selected.
        /// </summary>
        /// <param name="sender"> The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void menuItemOnlineFunctional_Click(object sender, System.EventArgs e)
        {
            try
            {
                DisplayReeferSetupLivePage("Functional");
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        /// <summary>
        /// Launches the Reefer Setup Live window with the Meters tab already selected.
        /// </summary>
        /// <param name="sender"> The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void menuItemOnlineMeters_Click(object sender, System.EventArgs e)
        {
            try
            {
                DisplayReeferSetupLivePage("Meters");
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        /// <summary>
		/// Launches the Reefer Setup Live window with the Load CustomMessages Dialog selected.
		/// </summary>
		/// <param name="sender"> The sender object of the event</param>
		/// <param name="e">Specific arguments for the event</param>

        private void menuItemOnlineCustomMessages_Click(object sender, EventArgs e)
        {
            try
            {
                DisplayReeferSetupLivePage("CustomMessages");
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        /// <summary>
		/// Launches the Reefer Setup Live Data recorded page page
		/// </summary>
		/// <param name="sender"> The sender object of the event</param>
		/// <param name="e">Specific arguments for the event</param>
        private void menuItemOnlineDataRecorder_Click(object sender, EventArgs e)
        {
            try
            {
                // The page is shown before the data link check, and also in demo mode, where the
                // check is skipped.
                DisplayReeferSetupLivePage("Datarecorder");

                if (!Renritia.Common.Utilities.glblnAppInDemoMode)
                {
                    // ActiveController is read again right after this call; the online check runs
                    // only if it is still non-null.
                    ControllerAdapter.setActiveControllerNull();   //Clear ActiveController object via this function call
                    if (ControllerAdapter.ActiveController != null)
                    {
                        // A parameterless DataMicroprocessorSetup is created only to call
                        // GetDataLinkInfo.
                        DataMicroprocessorSetup dms = new DataMicroprocessorSetup();
                        if (MessageAdapter.m_enum_MessageType == enum_MessageType.Online && (dms.GetDataLinkInfo()==false))
                        {
                            MessageBox.Show(MessageResource.DataRecDL_Message, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // After the message the status bar goes back to its default text,
                            // while the page shown above stays open.
                            UpdateDefaultStatus();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }


        /// <summary>
        /// When the Reefer Setup Live window is disposed, the ReeferSetupLive tool window is reset to null so
        /// that reference to the disposed object will be null and a new window is created correctly when 
        /// required.
        /// </summary>
        /// <param name="sender"> The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void OnReeferLiveClosing(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                // Status is reset first, then the window is disposed by its key so the next
                // request builds a new one, and only after that is the QuickLink selection
                // updated.
                UpdateDefaultStatus();
                ToolWindow currentReeferSetup = dockManager.ToolWindows["ReeferSetupLive"];
                if (currentReeferSetup != null)
                {
                    currentReeferSetup.Dispose();
                    currentReeferSetup = null;
                }
                SelectQuickLinkItemOnClose();

            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }



        #endregion

        #region Tools Menu Events

        /// <summary>
        /// Launches the Renritia Crash Viewer form.
        /// </summary>
        /// <param name="sender"> The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void renritiaCrashViewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RenritiaCrashViewer crashViewer = new RenritiaCrashViewer();
                // Shown modally, so the main window waits until the viewer is closed.
                crashViewer.ShowDialog();

            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        #endregion

        #region NotIfy Icon Events

        /// <summary>
        /// This shows the Balloon tip in the system tray with the program information
        /// </summary>
        /// <param name="sender"> The sender object of the event</param>
        /// <param name="e">Specific arguments for the event</param>
        private void ApexNotifyIcon_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (!isNotifyiconShown)
                {
                    // isNotifyiconShown is not set here, so the tip is requested on every mouse
                    // move while it stays false. The operating system applies its own limits to
                    // the 200 ms timeout.
                    ApexNotifyIcon.ShowBalloonTip(200);
                }
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        #endregion

        /// <summary>
        /// Index 0 feeds menuItemRecentFile1, index 1 the second item and index 2 the third. Length
        /// checks cover arrays shorter than three, and an empty or null entry hides its item.
        /// Example: {"a.dat", ""} shows only the first item, reading "a.dat".
        /// </summary>
        private void menuItemReports_DropDownOpened(object sender, EventArgs e)
        {
            try
            {
                if (strRecentFiles.Length > 2)
                {
                    if (string.IsNullOrEmpty(strRecentFiles[2]))
                    {
                        menuItemRecentFile3.Visible = false;
                    }
                    else
                    {
                        menuItemRecentFile3.Visible = true;
                        menuItemRecentFile3.Text = strRecentFiles[2];
                    }
                }
                else
                {
                    menuItemRecentFile3.Visible = false;
                }

                if (strRecentFiles.Length > 1)
                {
                    if (string.IsNullOrEmpty(strRecentFiles[1]))
                    {
                        menuItemRecentFile2.Visible = false;
                    }
                    else
                    {
                        menuItemRecentFile2.Visible = true;
                        menuItemRecentFile2.Text = strRecentFiles[1];
                    }
                }
                else
                {
                    menuItemRecentFile2.Visible = false;
                }

                if (strRecentFiles.Length > 0)
                {
                    if (string.IsNullOrEmpty(strRecentFiles[0]))
                    {
                        menuItemRecentFile1.Visible = false;
                    }
                    else
                    {
                        menuItemRecentFile1.Visible = true;
                        menuItemRecentFile1.Text = strRecentFiles[0];
                    }
                }
                else
                {
                    menuItemRecentFile1.Visible = false;
                }

            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        /// <summary>
        /// Toggles the global IconsOnOff flag. The menu text then names the opposite action, so
        /// turning icons off shows QuickLinkIconOn. The flag changes before either quick-link pane
        /// is refreshed.
        /// </summary>
        private void menuItemQuickLinkIconOff_Click(object sender, EventArgs e)
        {
            try
            {
                if (Renritia.Common.Members.IconsOnOff == true)
                {
                    Renritia.Common.Members.IconsOnOff = false;
                    menuItemQuickLinkIconOff.Text = ControlResource.QuickLinkIconOn;
                }
                else
                {
                    Renritia.Common.Members.IconsOnOff = true;
                    menuItemQuickLinkIconOff.Text = ControlResource.QuickLinkIconOff;
                }

                ToolWindow currentQuickLink = dockManager.ToolWindows[typeof(QuickLink).FullName];
                if (currentQuickLink != null)
                {
                    QuickLink quickLink = currentQuickLink.Controls[0] as QuickLink;
                    quickLink.QuicklinkIconOnOff();
                }

                // Both quick-link panes are refreshed; either one may be absent, and that pane is
                // then skipped.
                currentQuickLink = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
                if (currentQuickLink != null)
                {
                    Reports_QuickLinks quickLink = currentQuickLink.Controls[0] as Reports_QuickLinks;
                    quickLink.ReportsQuicklinkIconOnOff();
                }
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace); //To Handle Exception Publishing policy
            }
        }

        private void OnToolWindowQuickContextMenuChanged(object sender, EventArgs e)
        {
            try
            {
                // The QuickLink window must be registered; if it is absent the access throws and
                // is only logged. This handler only ever sets isDock to true; an undocked window
                // leaves both fields unchanged.
                if (dockManager.ToolWindows[typeof(QuickLink).FullName].Dock != DockStyle.None)
                {
                    isDock = true;
                    intToolWindow = 0;
                }

            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }


        /// <summary>
        /// Returns true if either database file carries the read-only attribute; folder permissions
        /// are not examined. The files live in Database-Filter under glCommonFolderLocationString,
        /// so C:\Data gives C:\Data\Database-Filter\Renritia.s3db.
        /// </summary>
        private bool CheckWhetherDatabasesAreReadOnly()
        {
            string folderPath = Renritia.Common.Utilities.glCommonFolderLocationString + "\\" + "Database-Filter";

            FileInfo databaseFile = new FileInfo(folderPath + "\\" + "Renritia.s3db");
            // The main database is checked first, and a read-only result there skips the audit
            // database. A missing file makes IsReadOnly throw, and nothing here catches it.
            if (databaseFile.IsReadOnly)
            {
                return true;
            }

            FileInfo auditDatabaseFile = new FileInfo(folderPath + "\\" + "RenritiaAudits.s3db");
            if (auditDatabaseFile.IsReadOnly)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The folder path is appended directly after ValidationForFolderWriteAccess, followed by a
        /// period, a space and the second text, e.g. "&lt;first text&gt;C:\Data. &lt;second
        /// text&gt;"; any spacing before the path must come from the first resource.
        /// </summary>
        private void ShowDBReadOnlyException()
        {
            StringBuilder validationMessage = new StringBuilder();
            validationMessage.Append(MessageResource.ValidationForFolderWriteAccess);
            validationMessage.Append(Renritia.Common.Utilities.glCommonFolderLocationString + ".");
            validationMessage.Append(" " + MessageResource.PleaseChangeThisAccessRestrictionByLocationFolder);
            MessageBox.Show(validationMessage.ToString(), UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK);
        }

        #endregion // End of Event Handlers
    }
}
