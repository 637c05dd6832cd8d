/*
 * Opens data files and manages the report windows that show them. It closes or keeps earlier
 * report windows depending on the new file's type, refreshes graph and text reports after a filter
 * change, and saves which report windows are active. Every report window is looked up in the dock
 * manager by a string key such as "Temperature" or "TextView_Sensors" and hosts its report control
 * as Controls[0], which the methods cast to the type they expect. Calls that may come from other
 * threads are moved onto the UI thread with Invoke or BeginInvoke. The is...Open flags are shared:
 * SetOpenedReportScreens fills them from the dock windows and SaveReportSetting writes them to the
 * report settings.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;
using static Renritia.Document.Enumerations;
using Renritia.Framework;

namespace Renritia.UI
{
    public partial class MainForm : Form
    {
        #region Reports_QuickLinks_MenuItemTextUpdate
        /// <summary>
        /// Brings the Select Sensors and Select Events menu captions in line with the global filter
        /// flags in Utilities, then has the quick-links panel refresh its own filter status.
        /// </summary>
        public void ChangeEventandSensorFilterText()
        {
            // Invoke blocks until the delegate has run on the UI thread, so both captions are set
            // before the quick-links panel is updated below; called from the UI thread itself, the
            // delegate runs inline.
            this.Invoke(new MethodInvoker(
                     delegate()
                     {
                         if (Utilities.isSelectSensorFilter)
                         {
                             menuItemSelectSensors.Text = ControlResource.Reports_QuickLinks_SelectSensors_Filter;                             
                         }
                         else
                         {
                             menuItemSelectSensors.Text = ControlResource.Reports_QuickLinks_SelectSensors;                             
                         }
                     }
                     ));

            this.Invoke(new MethodInvoker(
                     delegate()
                     {
                         if (Utilities.isSelectEventsFilter)
                         {
                             menuItemSelectEvents.Text = ControlResource.Reports_QuickLinks_SelectEvents_Filter;                             
                         }
                         else
                         {
                             menuItemSelectEvents.Text = ControlResource.Reports_QuickLinks_SelectEvents;                             
                         }
                     }
                     ));

            // The quick-links panel is keyed by its control's full type name; the lookup is null
            // when that panel is not docked, and then only the menu captions change.
            ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
            if (toolWindow != null)
            {
                // Relies on the panel hosting a Reports_QuickLinks as its first control.
                Reports_QuickLinks quickLinks = toolWindow.Controls[0] as Reports_QuickLinks;
                quickLinks.updateEventFilterStatus();
                quickLinks.updateSensorFilterStatus();
            }
        }
        #endregion

        #region OpenFile
        /// <summary>
        /// Opens the file named by UIManager.DCXFileName. It stops early if the databases are
        /// read-only, if the file is missing or in use, or if the file is empty. Otherwise it
        /// resets per-file options, records the path, closes reports that the new file replaces,
        /// and enables the report menus and quick links. It then schedules the open dialog, adds
        /// the file to the recent list and applies saved scroll syncing on the first open. A
        /// ThreadAbortException is logged and cancelled rather than rethrown.
        /// </summary>
        public void OpenFile()
        {
            try
            {
                // The read-only check comes first, so nothing, not even report settings, is loaded
                // when the databases cannot be written.
                if (CheckWhetherDatabasesAreReadOnly())
                {
                    ShowDBReadOnlyException();
                    return;
                }

                LoadReportSettings();
                string dcxFileName = UIManager.DCXFileName;
                // A missing or in-use file returns silently; only an empty file gets a message.
                if (!File.Exists(dcxFileName))
                {
                    return;
                }
                if (IsFileInUse(dcxFileName))
                {
                    return;
                }
                if (new FileInfo(dcxFileName).Length == 0)
                {
                    MessageBox.Show(MessageResource.FileIsEmpty, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // This flag is cleared again below, after the open dialog has only been queued
                // with BeginInvoke, so it is false again before the dialog actually runs.
                UIManager.DCXOpenInProgress = true;

                // The test reads the format currently recorded in CData. For new-format and
                // Sensaphone files, the multi-temp and sync options are reset, with each menu
                // check and its Members flag set together so the two always agree.
                if ((CData.DCXFileFormat == DCXFormatType.DCXNewFormat) || (CData.DCXFileFormat == DCXFormatType.Sensaphone))
                {
                    Members.IsMultiTempDownload = false;

                    //Multi temp units & Show Compartment info (for standard DCX file): when DCX is opened, this should be set as checked
                    menuItemShowMultiTempCompartments.Checked = true;
                    Members.IsShowMultiTempCompartment = true;

                    menuItemSyncCompartmentInfo.Checked = false;
                    Members.IsSyncCompartmentInfo = false;

                    menuItemSyncSetpoints.Checked = false;
                    Members.IsSyncSetpoints = false;
                }
                // The extension is lower-cased before comparing, so "log.ZAX" and "log.zax" both
                // go to strExecutablePathZAX; every other extension goes to strExecutablePath.
                if (Path.GetExtension(UIManager.DCXFileName).ToLower() == ".zax")
                {
                    strExecutablePathZAX = UIManager.DCXFileName;
                }
                else
                {
                    strExecutablePath = UIManager.DCXFileName;
                }

                // Runs before the menus are enabled, so windows belonging to the previous file are
                // gone before the new file's reports can be chosen.
                ClosePreviouslyOpenedReports();

                isReportsControlsDisabled = false;

                EnableDisableReportsMenuItems(true);

                ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
                if (toolWindow != null)
                {
                    Reports_QuickLinks quickLinks = toolWindow.Controls[0] as Reports_QuickLinks;
                    quickLinks.EnableDisableQuicklinkItems(true);
                }


                // The dialog is only created when no open-DCX tool window is docked; otherwise the
                // title is left unchanged and nothing new is opened here.
                if (dockManager.ToolWindows[typeof(Reports_OpenDCX).FullName] == null)
                {
                    Reports_OpenDCX openDCX = new Reports_OpenDCX(this, dcxFileName);
                    // The two IS application types show the build version in the title, e.g.
                    // "AppName (v BuildVersion): a.dcx"; the others show "AppName : a.dcx".
                    if (Members.InstalledApplicationType == ApplicationType.SelbeRel_IS || Members.InstalledApplicationType == ApplicationType.SelbeRelPlus_IS)
                    {
                        this.Text = string.Format("{0} (v {1}): {2}", UIManager.AppName, BuildVersion, dcxFileName);
                    }
                    else
                    {
                        this.Text = string.Format("{0} : {1}", UIManager.AppName, dcxFileName);
                    }
                    // Loading is not waited for: the dialog runs on the UI thread once this
                    // returns. On a thread of its own, its message loop would take the X11 events
                    // that the UI thread waits for while it builds the report windows.
                    BeginInvoke(new MethodInvoker(openDCX.ShowOpenDCX));
                }
                UIManager.DCXOpenInProgress = false;

                // The file goes into the recent list as soon as the dialog is queued, before its
                // load has finished.
                ShiftRecentFiles(dcxFileName);

                // On the first open only, the synchronized-scrolling menu handler is replayed when
                // the global flag is set. isFirstLoad is cleared afterwards so later opens don't
                // trigger it again.
                if (isFirstLoad)
                {
                    if (Utilities.glbReportsSyncScrollState) {
                        menuItemSynchronizedScrolling_Click(null, null);
                    }
                }
                isFirstLoad = false;

                CloseAllButThisMenuEnabling();
            }
            catch (ThreadAbortException threadAbortException)
            {
                // ResetAbort cancels the pending abort so the exception is not raised again at the
                // end of this catch block and the thread keeps running.
                Thread.ResetAbort();
                AuditHandler.LogError(threadAbortException.StackTrace);
            }
        }

        /// <summary>
        /// Does nothing unless a data file or a ZAX file is open. The choice depends on the new
        /// file's extension, compared upper-cased and including the dot. Opening a .DCX always
        /// closes all reports. A .ZDX closes them when a new- or old-format data file (a .dcx or
        /// .zdx) is open. A .ZAX or .ZDX closes them when a Sensaphone file is open. Opening a .ZAX
        /// while a ZAX file is open drops only the ZAX tabular window and its data.
        /// </summary>
        private void ClosePreviouslyOpenedReports()
        {
            // Nothing is closed unless a data file or a ZAX file is already open.
            if (CData.DCXFileOpened || CDataZAX.DCXFileOpened)
            {
                if (System.IO.Path.GetExtension(UIManager.DCXFileName).ToUpper() == ".DCX")
                {
                    ExitReports(null, null);
                }
                else if ((System.IO.Path.GetExtension(UIManager.DCXFileName).ToUpper() == ".ZDX")
                    && (CData.DCXFileFormat == DCXFormatType.DCXNewFormat || CData.DCXFileFormat == DCXFormatType.Advanced || CData.DCXFileFormat == DCXFormatType.DataLink) && CData.DCXFileOpened)
                {
                    // This branch and the next do the same thing; they differ only in which group
                    // of data-file formats they accept.
                    ExitReports(null, null);
                }
                else if ((System.IO.Path.GetExtension(UIManager.DCXFileName).ToUpper() == ".ZDX")
                    && (CData.DCXFileFormat == DCXFormatType.DCXOldFormat || CData.DCXFileFormat == DCXFormatType.Renritia) && CData.DCXFileOpened)
                {
                    ExitReports(null, null);
                }
                else
                {
                    // Reached for a .ZAX, for a .ZDX whose open CData format matched neither
                    // branch above, and for any other extension.
                    if ((System.IO.Path.GetExtension(UIManager.DCXFileName).ToUpper() == ".ZAX")
                        || (System.IO.Path.GetExtension(UIManager.DCXFileName).ToUpper() == ".ZDX"))
                    {
                        // An open Sensaphone file closes every report and returns, so the ZAX-only
                        // cleanup below is skipped.
                        if ((CData.DCXFileFormat == DCXFormatType.Sensaphone) && CData.DCXFileOpened)
                        {
                            ExitReports(null, null);
                            return;
                        }
                    }
                    // Here only the ZAX side is reset; reports for an open CData file stay in
                    // place.
                    if ((System.IO.Path.GetExtension(UIManager.DCXFileName).ToUpper() == ".ZAX") && CDataZAX.DCXFileOpened)
                    {

                        if (dockManager.ToolWindows["TextView_TabularZAXView"] != null)
                        {
                            DisposeReportsTextTabScreens("TextView_TabularZAXView");
                        }
                        // The flag and the data are both reset, so later checks of
                        // CDataZAX.DCXFileOpened report no ZAX file until the new one loads.
                        CDataZAX.DCXFileOpened = false;
                        CDataZAX.Dispose();
                    }
                }
            }
        }
        #endregion

        #region SetOpenedReportScreens
        /// <summary>
        /// Sets each is...Open flag to the Active state of the matching tabbed window; a window
        /// that does not exist leaves its flag false. The ZAX tabular window is not tracked.
        /// </summary>
        private void SetOpenedReportScreens()
        {
            // All flags are cleared first, so a window closed since the last call cannot leave a
            // stale true behind.
            isTempGraphOpen = isPressureGraphOpen = isVoltageGraphOpen = isPercentGraphOpen = isCurrentGraphOpen = isRPMGraphOpen = isAllSensorsGraphOpen = isSensorsAndEventsOpen = isSensorsOpen = isEventsOpen = false;
            isSensorsAndEventsTabularOpen = false;
            if (dockManager.ToolWindows["Temperature"] != null)
            {
                isTempGraphOpen = (dockManager.ToolWindows["Temperature"] as ActiproSoftware.UIStudio.Dock.TabbedMdiWindow).Active;
            }
            if (dockManager.ToolWindows["Pressure"] != null)
            {
                isPressureGraphOpen = (dockManager.ToolWindows["Pressure"] as ActiproSoftware.UIStudio.Dock.TabbedMdiWindow).Active;
            }
            if (dockManager.ToolWindows["Voltage"] != null)
            {
                isVoltageGraphOpen = (dockManager.ToolWindows["Voltage"] as ActiproSoftware.UIStudio.Dock.TabbedMdiWindow).Active;
            }
            if (dockManager.ToolWindows["Percent"] != null)
            {
                isPercentGraphOpen = (dockManager.ToolWindows["Percent"] as ActiproSoftware.UIStudio.Dock.TabbedMdiWindow).Active;
            }
            if (dockManager.ToolWindows["Current"] != null)
            {
                isCurrentGraphOpen = (dockManager.ToolWindows["Current"] as ActiproSoftware.UIStudio.Dock.TabbedMdiWindow).Active;
            }
            if (dockManager.ToolWindows["RPM"] != null)
            {
                isRPMGraphOpen = (dockManager.ToolWindows["RPM"] as ActiproSoftware.UIStudio.Dock.TabbedMdiWindow).Active;
            }
            if (dockManager.ToolWindows["AllSensors"] != null)
            {
                isAllSensorsGraphOpen = (dockManager.ToolWindows["AllSensors"] as ActiproSoftware.UIStudio.Dock.TabbedMdiWindow).Active;
            }
            if (dockManager.ToolWindows["TextView_SensorsAndEvents"] != null)
            {
                isSensorsAndEventsOpen = (dockManager.ToolWindows["TextView_SensorsAndEvents"] as ActiproSoftware.UIStudio.Dock.TabbedMdiWindow).Active;
            }
            if (dockManager.ToolWindows["TextView_Sensors"] != null)
            {
                isSensorsOpen = (dockManager.ToolWindows["TextView_Sensors"] as ActiproSoftware.UIStudio.Dock.TabbedMdiWindow).Active;
            }
            if (dockManager.ToolWindows["TextView_Events"] != null)
            {
                isEventsOpen = (dockManager.ToolWindows["TextView_Events"] as ActiproSoftware.UIStudio.Dock.TabbedMdiWindow).Active;
            }
            if (dockManager.ToolWindows["TextView_TabularView"] != null)
            {
                isSensorsAndEventsTabularOpen = (dockManager.ToolWindows["TextView_TabularView"] as ActiproSoftware.UIStudio.Dock.TabbedMdiWindow).Active;
            }

            // When no tracked window is active, the Temperature graph and the sensors-and-events
            // text view are chosen. This matches the defaults that SaveReportSetting writes when
            // saving on exit is off.
            if (!isTempGraphOpen && !isPressureGraphOpen && !isVoltageGraphOpen && !isPercentGraphOpen && !isCurrentGraphOpen && !isRPMGraphOpen && !isAllSensorsGraphOpen && !isSensorsAndEventsOpen && !isSensorsOpen && !isEventsOpen && !isSensorsAndEventsTabularOpen)
            {
                isTempGraphOpen = isSensorsAndEventsOpen = true;
            }
        }
        #endregion

        /// <summary>
        /// The caller must pass the key of an open graph window; the date comes from that window's
        /// Reports_GraphView.
        /// </summary>
        private DateTime GetGraphViewDateTime(string graphType)
        {
            return (dockManager.ToolWindows[graphType].Controls[0] as Reports_GraphView).GetConfigDateTime();
        }

        /// <summary>
        /// elementText is set to "" first, as the language requires of out parameters, and then
        /// replaced by the text the text view returns with its configured date.
        /// </summary>
        private DateTime GetTextViewDateTime(string textType, out string elementText)
        {
            Reports_TextView textView = dockManager.ToolWindows[textType].Controls[0] as Reports_TextView;
            string tempElementText = elementText = "";
            DateTime timeConfig = textView.GetConfigDateTime(out tempElementText);
            elementText = tempElementText;
            return timeConfig;
        }

        #region UpdateEventInfo
        /// <summary>
        /// Method to update event info.
        /// </summary>
        public void UpdateEventInfo(DateTime fromDate, DateTime toDate, DateTime virtualDate)
        {
            // The configuration and acronym windows are auto-hidden to the top edge before the
            // event info is shown, so they do not cover it.
            if (dockManager.ToolWindows["CurrentConfigWindow"] != null)
            {
                dockManager.ToolWindows["CurrentConfigWindow"].AutoHide(ActiproSoftware.Drawing.Sides.Top);
            }
            if (dockManager.ToolWindows["AcronymListWindow"] != null)
            {
                dockManager.ToolWindows["AcronymListWindow"].AutoHide(ActiproSoftware.Drawing.Sides.Top);
            }
            // The modal dialog is only built when no docked window uses the EventInfoWindow key.
            if (dockManager.ToolWindows["EventInfoWindow"] == null)
            {
                Reports_EventsInfo eventsInfo = new Reports_EventsInfo(EventInfoWindow.EventInfo, this);
                eventsInfo.FormBorderStyle = FormBorderStyle.FixedDialog;
                eventsInfo.MinimizeBox = false;
                eventsInfo.MaximizeBox = false;
                eventsInfo.HelpButton = false;
                eventsInfo.ShowIcon = false;
                eventsInfo.ShowInTaskbar = false;
                eventsInfo.Text = ControlResource.Reports_EventInfo_EventInfo;
                eventsInfo.StartPosition = FormStartPosition.CenterParent;
                // The dialog is filled with the date range before it is shown; ShowDialog then
                // blocks here until the user closes it.
                eventsInfo.UpdateEventInfo(fromDate, toDate,virtualDate);
                eventsInfo.Activate();
                eventsInfo.ShowDialog();
            }
        }
        #endregion

        /// <summary>
        /// Auto-hides the docked window with the given key to the top edge; an unknown key does
        /// nothing.
        /// </summary>
        public void AutoHideEventConfigInfo(string eventConfig)
        {
            if (dockManager.ToolWindows[eventConfig] != null)
            {
                dockManager.ToolWindows[eventConfig].AutoHide(ActiproSoftware.Drawing.Sides.Top);
            }
        }

        /// <summary>
        /// Refreshes every open graph window except the one named by activeWindow, each through
        /// UpdateView and the current UIManager.dataFilter. For example, "Pressure" refreshes all
        /// other open graphs but not Pressure. Text and tabular windows are not touched.
        /// </summary>
        public void RefreshReportScreens(string activeWindow)
        {
            if (dockManager.ToolWindows["Temperature"] != null)
            {
                if (activeWindow != "Temperature")
                    this.UpdateView("Temperature");
            }
            if (dockManager.ToolWindows["Pressure"] != null)
            {
                if (activeWindow != "Pressure")
                    this.UpdateView("Pressure");
            }
            if (dockManager.ToolWindows["Voltage"] != null)
            {
                if (activeWindow != "Voltage")
                    this.UpdateView("Voltage");
            }
            if (dockManager.ToolWindows["Percent"] != null)
            {
                if (activeWindow != "Percent")
                    this.UpdateView("Percent");
            }
            if (dockManager.ToolWindows["Current"] != null)
            {
                if (activeWindow != "Current")
                    this.UpdateView("Current");
            }
            if (dockManager.ToolWindows["RPM"] != null)
            {
                if (activeWindow != "RPM")
                    this.UpdateView("RPM");
            }
            if (dockManager.ToolWindows["AllSensors"] != null)
            {
                if (activeWindow != "AllSensors")
                    this.UpdateView("AllSensors");
            }

        }

        /// <summary>
        /// Rebuilds graph windows by closing them and reopening them through their menu handlers.
        /// When the selected document is AllSensors, each open single-type graph is rebuilt.
        /// Otherwise only the AllSensors graph is rebuilt.
        /// </summary>
        private void ResrtartGraph()
        {
            if (dockManager.SelectedDocument.Key == "AllSensors")
            {
                if (dockManager.ToolWindows["Temperature"] != null)
                {
                    ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow = dockManager.ToolWindows["Temperature"];
                    // The graph view is taken from the dock window before that window is closed,
                    // so it can still be closed and disposed afterwards.
                    Reports_GraphView graphView = toolWindow.Controls[0] as Reports_GraphView;
                    toolWindow.Close();
                    toolWindow.Dispose();
                    graphView.Close();
                    graphView.Dispose();

                    // The menu handler opens a fresh Temperature graph in place of the one just
                    // disposed.
                    menuItemTemperature_Click(menuItemTemperature, null);
                }
                if (dockManager.ToolWindows["Pressure"] != null)
                {
                    ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow = dockManager.ToolWindows["Pressure"];
                    Reports_GraphView graphView = toolWindow.Controls[0] as Reports_GraphView;
                    toolWindow.Close();
                    toolWindow.Dispose();
                    graphView.Close();
                    graphView.Dispose();
                    menuItemPressure_Click(menuItemPressure, null);
                }
                if (dockManager.ToolWindows["Voltage"] != null)
                {
                    ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow = dockManager.ToolWindows["Voltage"];
                    Reports_GraphView graphView = toolWindow.Controls[0] as Reports_GraphView;
                    toolWindow.Close();
                    toolWindow.Dispose();
                    graphView.Close();
                    graphView.Dispose();
                    menuItemVoltage_Click(menuItemVoltage, null);
                }
                if (dockManager.ToolWindows["Percent"] != null)
                {
                    ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow = dockManager.ToolWindows["Percent"];
                    Reports_GraphView graphView = toolWindow.Controls[0] as Reports_GraphView;
                    toolWindow.Close();
                    toolWindow.Dispose();
                    graphView.Close();
                    graphView.Dispose();
                    menuItemPercents_Click(menuItemPercents, null);
                }
                if (dockManager.ToolWindows["Current"] != null)
                {
                    ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow = dockManager.ToolWindows["Current"];
                    Reports_GraphView graphView = toolWindow.Controls[0] as Reports_GraphView;
                    toolWindow.Close();
                    toolWindow.Dispose();
                    graphView.Close();
                    graphView.Dispose();
                    menuItemCurrent_Click(menuItemCurrent, null);
                }
                if (dockManager.ToolWindows["RPM"] != null)
                {
                    ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow = dockManager.ToolWindows["RPM"];
                    Reports_GraphView graphView = toolWindow.Controls[0] as Reports_GraphView;
                    toolWindow.Close();
                    toolWindow.Dispose();
                    graphView.Close();
                    graphView.Dispose();
                    menuItemRPM_Click(menuItemRPM, null);
                    return;
                }


            }
            else
            {
                if (dockManager.ToolWindows["AllSensors"] != null)
                {
                    ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow = dockManager.ToolWindows["AllSensors"];
                    Reports_GraphView graphView = toolWindow.Controls[0] as Reports_GraphView;
                    toolWindow.Close();
                    toolWindow.Dispose();
                    graphView.Close();
                    graphView.Dispose();
                    menuItemAllSensors_Click(menuItemAllSensors, null);
                }
            }
        }

        /// <summary>
        /// Refreshes all open graph windows through UpdateView. Then, unless only legend properties
        /// changed, it clears the sensor search list and refreshes each open text and tabular
        /// report.
        /// </summary>
        public void RefreshReportScreens()
        {
            if (dockManager.ToolWindows["Temperature"] != null)
            {
                this.UpdateView("Temperature");
            }
            if (dockManager.ToolWindows["Pressure"] != null)
            {
                this.UpdateView("Pressure");
            }
            if (dockManager.ToolWindows["Voltage"] != null)
            {
                this.UpdateView("Voltage");
            }
            if (dockManager.ToolWindows["Percent"] != null)
            {
                this.UpdateView("Percent");
            }
            if (dockManager.ToolWindows["Current"] != null)
            {
                this.UpdateView("Current");
            }
            if (dockManager.ToolWindows["RPM"] != null)
            {
                this.UpdateView("RPM");
            }
            if (dockManager.ToolWindows["AllSensors"] != null)
            {
                this.UpdateView("AllSensors");
            }
            // A legend property change only alters how graphs are drawn, so the text and tabular
            // views and the sensor search list are left as they are.
            if (UIManager.dataFilter != DataFilter.LegendPropChanged)
            {
                CData.ClearSensorSearchFieldList();
                if (dockManager.ToolWindows["TextView_SensorsAndEvents"] != null)
                {
                    (dockManager.ToolWindows["TextView_SensorsAndEvents"].Controls[0] as Reports_TextView).UpdateView();
                }
                if (dockManager.ToolWindows["TextView_Sensors"] != null)
                {
                    (dockManager.ToolWindows["TextView_Sensors"].Controls[0] as Reports_TextView).UpdateView();
                }
                if (dockManager.ToolWindows["TextView_Events"] != null)
                {
                    (dockManager.ToolWindows["TextView_Events"].Controls[0] as Reports_TextView).UpdateView();
                }
                if (dockManager.ToolWindows["TextView_TabularView"] != null)
                {
                    (dockManager.ToolWindows["TextView_TabularView"].Controls[0] as Reports_TabularEventsSensors).UpdateView();
                }
                if (dockManager.ToolWindows["TextView_TabularZAXView"] != null)
                {
                    ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow = dockManager.ToolWindows["TextView_TabularZAXView"];
                    // The ZAX tabular view is refreshed only when CDataZAX holds a file whose
                    // extension is .zax, compared in lower case.
                    if (Path.GetExtension(CDataZAX.FileName).ToLower() == ".zax")
                    {
                        (toolWindow.Controls[0] as Reports_ZAX).UpdateView();
                    }
                }
            }
        }

        /// <summary>
        /// Picks the refresh the graph needs from UIManager.dataFilter. For example, DateRange
        /// calls UpdateDateRangeView, and any value not listed falls back to a full UpdateView. The
        /// key must name an open graph window.
        /// </summary>
        private void UpdateView(string graphType)
        {
            Reports_GraphView graphView = dockManager.ToolWindows[graphType].Controls[0] as Reports_GraphView;
            switch (UIManager.dataFilter)
            {
                case DataFilter.SensorFilter:
                    graphView.UpdateSensorView();
                    break;
                case DataFilter.EventFilter:
                    graphView.UpdateEventView();
                    break;
                case DataFilter.DateRange:
                    graphView.UpdateDateRangeView();
                    break;
                case DataFilter.LegendPropChanged:
                    graphView.UpdateLegendPropChanged();
                    break;
                default:
                    graphView.UpdateView();
                    break;
            }
        }

        #region ShowView
        /// <summary>
        /// Each Show...View method runs its menu handler on the UI thread, with null sender and
        /// arguments, only when called from another thread. Called on the UI thread it does
        /// nothing, so such callers must use the handler directly.
        /// </summary>
        private void ShowTemperatureView()
        {
            if (InvokeRequired)
            {
                Invoke(new UpdateForm(this.menuItemTemperature_Click), new object[] { null, null });
            }
        }

        private void ShowSensorsAndEventsTabularView()
        {
            if (InvokeRequired)
            {
                Invoke(new UpdateForm(this.menuItemSensorsAndEventsTab_Click), new object[] { null, null });
            }
        }

        /// <summary>
        /// The new thread only marshals menuItemZAXTab_Click onto the UI thread.
        /// CloseAllButThisMenuEnabling runs right after Start without waiting for it. Called from
        /// the UI thread, the handler cannot run until the UI thread is free, so it runs after this
        /// method returns.
        /// </summary>
        public void ShowZAXTabularReport()
        {
            // Start a thread to make UI responsive
            Thread showReportsThread = new Thread(new ThreadStart(ShowZAXReport));
            while (showReportsThread.IsAlive) ;
            showReportsThread.Start();
            CloseAllButThisMenuEnabling();
        }

        private void ShowZAXReport()
        {
            if (InvokeRequired)
            {
                Invoke(new UpdateForm(this.menuItemZAXTab_Click), new object[] { null, null });
            }
        }



        private void ShowPressureView()
        {
            if (InvokeRequired)
            {
                Invoke(new UpdateForm(this.menuItemPressure_Click), new object[] { null, null });
            }
        }

        private void ShowVoltageView()
        {
            if (InvokeRequired)
            {
                Invoke(new UpdateForm(this.menuItemVoltage_Click), new object[] { null, null });
            }
        }

        private void ShowCurrentView()
        {
            if (InvokeRequired)
            {
                Invoke(new UpdateForm(this.menuItemCurrent_Click), new object[] { null, null });
            }
        }

        private void ShowPercentView()
        {
            if (InvokeRequired)
            {
                Invoke(new UpdateForm(this.menuItemPercents_Click), new object[] { null, null });
            }
        }

        private void ShowRPMView()
        {
            if (InvokeRequired)
            {
                Invoke(new UpdateForm(this.menuItemRPM_Click), new object[] { null, null });
            }
        }

        private void ShowAllSensorsView()
        {
            if (InvokeRequired)
            {
                Invoke(new UpdateForm(this.menuItemAllSensors_Click), new object[] { null, null });
            }
        }

        private void ShowSensorsAndEventsView()
        {
            if (InvokeRequired)
            {
                Invoke(new UpdateForm(this.menuItemSensorsAndEvents_Click), new object[] { null, null });
            }
        }

        private void ShowSensorsView()
        {
            if (InvokeRequired)
            {
                Invoke(new UpdateForm(this.menuItemSensorData_Click), new object[] { null, null });
            }
        }

        private void ShowEventsView()
        {
            if (InvokeRequired)
            {
                Invoke(new UpdateForm(this.menuItemEventData_Click), new object[] { null, null });
            }
        }
        #endregion

        /// <summary>
        /// Shows the legend properties dialog modally for the given graph type, but only when no
        /// docked window is keyed by Reports_LegendProperties' full type name.
        /// </summary>
        public void ShowLegendProperty(string graphType)
        {
            if (dockManager.ToolWindows[typeof(Reports_LegendProperties).FullName] == null)
            {
                Reports_LegendProperties legendProperties = new Reports_LegendProperties(this, graphType);
                legendProperties.ShowDialog();
            }
        }

        /// <summary>
        /// SaveReportSetting
        /// </summary>
        public void SaveReportSetting()
        {
            // With saving on exit checked, SetOpenedReportScreens first records which windows are
            // active, and the flags are then stored through bool.ToString(), which gives "True" or
            // "False".
            if (saveSettingsOnExitToolStripMenuItem.Checked)
            {
                SetOpenedReportScreens();

                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.SaveSettingsOnExit, saveSettingsOnExitToolStripMenuItem.Checked.ToString());
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.ReportFieldAcronym, UIManager.ReportSettingsAcronym.ToString());
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.ReportFieldCrossHair, UIManager.ReportSettingsCrossHair.ToString());
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.ReportFieldEvent, UIManager.ReportSettingsEvents.ToString());
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.ReportFieldLegends, UIManager.ReportSettingsLegends.ToString());
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.ReportFieldBreaks, UIManager.ReportSettingsBreaks.ToString());

                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepSensorsAndEvents, isSensorsAndEventsOpen.ToString());
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepSensors, isSensorsOpen.ToString());
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepEventsGraph, isEventsOpen.ToString());
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepTempGraph, isTempGraphOpen.ToString());
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepPressureGraph, isPressureGraphOpen.ToString());
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepVoltageGraph, isVoltageGraphOpen.ToString());
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepPercentGraph, isPercentGraphOpen.ToString());
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepCurrentGraph, isCurrentGraphOpen.ToString());
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepRPMGraph, isRPMGraphOpen.ToString());
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepAllSensorsGraph, isAllSensorsGraphOpen.ToString());
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepSensorsAndEventsTabular, isSensorsAndEventsTabularOpen.ToString());
            }
            else
            {
                // With saving off, lower-case defaults are written instead: every option is off,
                // and only the sensors-and-events text view and the Temperature graph are marked
                // open.
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.SaveSettingsOnExit, saveSettingsOnExitToolStripMenuItem.Checked.ToString());
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.ReportFieldAcronym, "false");
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.ReportFieldCrossHair, "false");
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.ReportFieldEvent, "false");
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.ReportFieldLegends, "false");
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.ReportFieldBreaks, "false");

                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepSensorsAndEvents, "true");
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepSensors, "false");
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepEventsGraph, "false");
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepTempGraph, "true");
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepPressureGraph, "false");
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepVoltageGraph, "false");
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepPercentGraph, "false");
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepCurrentGraph, "false");
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepRPMGraph, "false");
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepAllSensorsGraph, "false");
                ApplicationSettingsManager.UpdateReportSettings(ConstantResource.RepSensorsAndEventsTabular, "false");
            }
        }

        #region Dispose Reports Screen

        /// <summary>
        /// Disposes the docked window with the given key if it exists; an unknown key does nothing.
        /// </summary>
        private void DisposeReportsTextTabScreens(string window)
        {
            ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow = dockManager.ToolWindows[window];
            if (toolWindow != null)
            {
                toolWindow.Dispose();
            }
            toolWindow = null;
        }

        /// <summary>
        /// Clears the graph's variables, then the using block disposes the dock window. The key is
        /// expected to name an open graph window.
        /// </summary>
        private void DisposeReportsGraphScreens(string window)
        {
            using (ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow = dockManager.ToolWindows[window])
            {
                Reports_GraphView graphView = toolWindow.Controls[0] as Reports_GraphView;

                graphView.ClearGraphVariables();
            }
        }

        #endregion

    }
}
