/*
 * This partial of the main form handles four jobs. It tears down an open reports file, and it
 * creates, loads, saves and reads the global ini object in Utilities.glIniFileObj. It toggles the
 * acronym list window and refreshes each view's acronym button text. It also runs find, highlight
 * and synchronized scrolling across the report windows. Every report window is found in
 * dockManager by a fixed string key, and the report chosen to act on comes from the FocusedReport
 * string or the selected document's Key. For synchronized scrolling, UpdateScroll starts one
 * worker thread per other visible report window, and SyncScrollWithThread marshals each graph
 * update back onto the UI thread through Invoke.
 */
#region Using

using System;
using System.Windows.Forms;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;
using static Renritia.Document.Enumerations;
using Renritia.Framework;
using ActiproSoftware.Drawing;
using ActiproSoftware.UIStudio;
using ActiproSoftware.UIStudio.Dock;
using System.Threading;
using System.Collections.Generic;

using Renritia.CANManager;

#endregion

namespace Renritia.UI
{
    /// <summary>
    /// This is the Main form for the CAN Work Bench...
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Close the currently open reports file
        /// </summary>
        public void CloseReportsFile()
        {
            // Callers may be on a worker thread, so the whole teardown is re-run on the UI thread,
            // which owns the dock windows and menus.
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateUIHandlerWithNoParam(CloseReportsFile));
                // Returns after the marshalled call has finished; Invoke blocks this thread until
                // the UI thread completes CloseReportsFile.
                return;
            }

                // Sets the flag before the menus are disabled and the pages closed, so other
                // members reading it see the reports as unavailable during teardown.
                isReportsControlsDisabled = true;
                EnableDisableReportsMenuItems(false);

                // Tool windows are keyed by the full type name here, while report tabs use short
                // string keys such as "Temperature".
                ToolWindow tabQuickLink = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
                // The quick links window may never have been opened; in that case the quick links
                // step is skipped.
                if (tabQuickLink != null)
                {
                    ((tabQuickLink.Controls[0] as Reports_QuickLinks)).EnableDisableQuicklinkItems(false);
                }

                // Resets the shared filter so a file opened next starts unfiltered.
                UIManager.dataFilter = DataFilter.NoFilter;

                CloseReportsPages();

                //Set the text of the form to Zenith -CAN Interpreter
                if (Members.InstalledApplicationType == ApplicationType.Viewer || Members.InstalledApplicationType == ApplicationType.Integrated)
                {
                    // Viewer and Integrated installs show the build version in the title; every
                    // other install type shows only the application name.
                    this.Text = string.Format("{0} (v {1})", UIManager.AppName, MainForm.BuildVersion);
                }
                else
                {
                    this.Text = UIManager.AppName;
                }

                // The search field lists and database elements are cleared before the data objects
                // are disposed on the lines that follow.
                CData.ClearSearchFieldList();
            CData.ClearDatabaseElements();
            

                CData.ClearSensorSearchFieldList();
                // Repaints the form after the pages are closed and the title is reset, before the
                // data objects are released.
                this.Refresh();
                CData.Dispose();
                CDataZAX.Dispose();
                // Forces a collection right after both data objects are disposed, so memory held
                // by the closed file is reclaimed now rather than later.
                GC.Collect();
                // Runs last, once all report pages are closed, so the menu state reflects the
                // remaining documents.
                CloseAllButThisMenuEnabling();
            
        }

       

        /// <summary>
        /// Makes sure the ini object has content on startup. A missing file is created by
        /// IniFileHandler.CreateIniFile. An existing file is loaded, and if it loads with zero
        /// entries it is recreated and the in-memory object cleared. Otherwise the ENGINEERING
        /// section gains a LiteVersion key of "0" when absent, and that is saved at once.
        /// </summary>
        private void CreateIniFile()
        {
            try
            {
                if (!Utilities.glIniFileObj.Exists())
                {
                   IniFileHandler.CreateIniFile(Utilities.glIniFileObj);
                }
                else
                {
                    Utilities.glIniFileObj.Load();

                    // A file that exists but loads zero entries is treated the same as a missing
                    // one and written again with the handler's defaults.
                    if (Utilities.glIniFileObj.Count == 0)
                    {
                        IniFileHandler.CreateIniFile(Utilities.glIniFileObj);
                        Utilities.glIniFileObj.Clear();
                    }
                    else
                    {
                        // Only adds LiteVersion when the key is absent, so a value already stored
                        // in the file is never overwritten.
                        if (!Utilities.glIniFileObj["ENGINEERING"].ContainsKey("LiteVersion"))
                        {
                            Utilities.glIniFileObj["ENGINEERING"]["LiteVersion"] = "0";
                            // Saves right away so the added key persists even if the later save on
                            // exit does not run.
                            Utilities.glIniFileObj.Save();
                        }
                    }
                }
            }
            catch 
            {
                // Any failure in any step is reported as this one exception type with a fixed
                // message; the original exception is not kept.
                throw new ZenithApplicationException() { Message = "Application failed to create ini file" };
            }


        }

        /// <summary>
        /// Writes the current settings through IniFileHandler.SaveIniFile, and only when the ini
        /// file already exists. It passes the "save settings on exit" check state, the recent files
        /// string, and the dock state text of the reports quick links and quick links windows. A
        /// window that is not open contributes an empty string.
        /// </summary>
        private void SaveIniFile()
        {
            try
            {
                if (Utilities.glIniFileObj.Exists())
                {
                    bool currentStatus = saveSettingsOnExitToolStripMenuItem.Checked;
                    //save the status of reprts quicklink toolwindow
                    string reportsquickLinkStatus = string.Empty;
                    //save the status of quicklink toolwindow
                    string quickLinkStatus = string.Empty;

                    // State.ToString() gives the dock state's name, and that text is what gets
                    // stored for the window.
                    ToolWindow reportsquickLinkTool = DockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
                    if (reportsquickLinkTool != null)
                    {
                        reportsquickLinkStatus = reportsquickLinkTool.State.ToString();
                    }
                    //save the status of quicklink toolwindow
                    reportsquickLinkTool = DockManager.ToolWindows[typeof(QuickLink).FullName];
                    if (reportsquickLinkTool != null)
                    {
                        quickLinkStatus = reportsquickLinkTool.State.ToString();
                    }
                    // The order of arguments must match IniFileHandler.SaveIniFile: ini object,
                    // save-on-exit flag, recent files, reports quick links state, then quick links
                    // state.
                    IniFileHandler.SaveIniFile(Utilities.glIniFileObj, currentStatus, strRecentFiles, reportsquickLinkStatus, quickLinkStatus);
                }
            }
            catch
            {
                throw new ZenithApplicationException() { Message = "Application failed to save ini file" };
            }
        }

        /// <summary>
        /// Loads the units, port id and recent files from the ini object into this form's fields.
        /// On any exception it logs the error and resets the listed Utilities globals to defaults.
        /// The finally block then turns engineering and audit mode on for the SelbeRelEngineering
        /// install type whatever the ini said, including after a failed read.
        /// </summary>
        private void ReadIniFile()
        {
            try
            {
                // The out parameters are filled in the order temperature unit, pressure unit, date
                // unit, port id, recent files, and each lands in a form field used elsewhere.
                IniFileHandler.ReadFromIniFile(Utilities.glIniFileObj, out lvenTempunit, out lvenPressunit, out lvenDateunit,out strLvPortId, out strRecentFiles);
                // glblnIsNewVersion only ever moves from false to true here: an empty audit store
                // marks the run as a new version, and a flag already true is left alone.
                if (!Utilities.glblnIsNewVersion)
                {
                    if (AuditManager.GetAuditCount() == 0)
                    {
                        Utilities.glblnIsNewVersion = true;
                    }
                }
            }
            catch (Exception Error)
            {
                // The read failure is logged rather than rethrown, so startup continues with the
                // defaults set below.
                CANLogger.WriteLog("Exception occured at While ReadIniFile" + Error.ToString());
                Utilities.gliDisplayInSecs = 0;
                Utilities.blnIsEngineeringMode = false;
                Utilities.blnIsAuditEnabled = false;
                Utilities.gliCurrModelFamily = 0;
                Utilities.gliCurrModelNumber = 0;
                Utilities.glblnIsNewVersion = false;
            }
            finally
            {
                // Runs after both success and failure, so this install type always ends with
                // engineering mode and auditing on.
                if (Members.InstalledApplicationType == ApplicationType.SelbeRelEngineering)
                {
                    Utilities.blnIsEngineeringMode = true;
                    Utilities.blnIsAuditEnabled = true;
                }
            }
        }

        /// <summary>
        /// Acronyms List window in reports
        /// </summary>
        public void GraphAcronymList()
        {
            // Works as a toggle. If the acronym window is docked it is disposed. Otherwise the
            // list opens as a modal dialog. Either way, every open view's button text is refreshed
            // afterwards.
            ToolWindow tabAcronyms = dockManager.ToolWindows["AcronymListWindow"];
            if (tabAcronyms != null)
            {
                // Disposing the tool window removes it from the dock, so the next call takes the
                // opening branch.
                tabAcronyms.Dispose();
                tabAcronyms= null;
            }
            else if (tabAcronyms == null)
            {
                //Dont show Event Info & Current Config Info window in front of Acronyms list windows
                //In Dynamic theme, while Acronyms list windows popos up it disappears
                //Event Info & Current Config Info
                ToolWindow tabEventInfo = dockManager.ToolWindows["EventInfoWindow"];
                if (tabEventInfo != null)
                {
                    // Auto-hides the event info and current config windows to the left so they do
                    // not sit in front of the acronym list.
                    tabEventInfo.AutoHide(Sides.Left);
                }

                ToolWindow tabConfigInfo = dockManager.ToolWindows["CurrentConfigWindow"];
                if (tabConfigInfo != null)
                {
                    tabConfigInfo.AutoHide(Sides.Left);
                }
                //Acronym List
                Renritia.UI.Reports_AcronymList acronymListWindow = new Renritia.UI.Reports_AcronymList(this);
                // ShowDialog blocks here until the user closes the acronym list, so
                // ChangeAcronymButtomText below runs only after the dialog is gone.
                acronymListWindow.Activate();
                acronymListWindow.ShowDialog();
            }
            // Runs on both branches so button text matches whether the list was just closed or
            // just shown.
            ChangeAcronymButtomText();
        }

        /// <summary>
        /// ChangeAcronymButtomText to Show Hide depending on the tabs opened
        /// </summary>
        private void ChangeAcronymButtomText()
        {
            // Checks each of the seven graph keys in turn. A window that is present must hold a
            // Reports_GraphView as Controls[0], because UpdateAcronymListText casts to it without
            // a null check.
            if (dockManager.ToolWindows["Temperature"] != null)
            {
                UpdateAcronymListText("Temperature");
            }
            if (dockManager.ToolWindows["Pressure"] != null)
            {
                UpdateAcronymListText("Pressure");
            }
            if (dockManager.ToolWindows["Voltage"] != null)
            {
                UpdateAcronymListText("Voltage");
            }
            if (dockManager.ToolWindows["Percent"] != null)
            {
                UpdateAcronymListText("Percent");
            }   
            if (dockManager.ToolWindows["Current"] != null)
            {
                UpdateAcronymListText("Current");
            }
            if (dockManager.ToolWindows["RPM"] != null)
            {
                UpdateAcronymListText("RPM");
            }
            if (dockManager.ToolWindows["AllSensors"] != null)
            {
                UpdateAcronymListText("AllSensors");

            }
            // The tabular view is handled on its own because its first control is a
            // Reports_TabularEventsSensors rather than a graph view.
            if (dockManager.ToolWindows["TextView_TabularView"] != null)
            {
                (dockManager.ToolWindows["TextView_TabularView"].Controls[0] as Reports_TabularEventsSensors).UpdateAcronymListText();
            }
        }

            /// <summary>
            /// To Update the Text of the Acronym List depending on the Tab opened
            /// </summary>
            /// <param name="graphType">Graph Type</param>
            private void UpdateAcronymListText(string graphType)
            {
                (dockManager.ToolWindows[graphType].Controls[0] as Reports_GraphView).UpdateAcronymListText();
            }

            /// <summary>
            /// Event handler for the acronym window closing. It takes the first control of the
            /// docked "AcronymListWindow", casts it to Reports_AcronymList, and hands it to
            /// CloseAcronymListWindow as a BaseForm. The window must still be in the dock when this
            /// runs.
            /// </summary>
            public void Reports_AcronymList_Closed(object sender, TabbedMdiWindowEventArgs e)
            {
                BaseForm form = dockManager.ToolWindows["AcronymListWindow"].Controls[0] as Renritia.UI.Reports_AcronymList;
                CloseAcronymListWindow(form);
            }

            /// <summary>
            /// Slides the docked acronym list to the left edge when it is present, and does nothing
            /// when it is absent.
            /// </summary>
            public void AutoHideAcronymList()
            {
                ToolWindow AcronymListWindow = dockManager.ToolWindows["AcronymListWindow"];
                if (AcronymListWindow != null)
                {
                    AcronymListWindow.AutoHide(Sides.Left);
                }
     
            }
         /// <summary>
            /// To Check whether the Active Tab is a Report Tabs
            /// </summary>
            /// <returns>Returns TRUE if the Active Tab is a Report Tabs and FALSE otherwise</returns>
            private bool IsReportsFormOpen()
            {
                // Answers from the selected document only, not from FocusedReport.
                TabbedMdiWindow tabbedMdiWindow = dockManager.SelectedDocument;
                if (tabbedMdiWindow != null)
                {
                    // Exactly eleven keys count as report tabs: the seven graph keys and the four
                    // TextView keys. Any other key, or no selected document, gives false.
                    if ((tabbedMdiWindow.Key == "Temperature" || tabbedMdiWindow.Key == "Pressure" || tabbedMdiWindow.Key == "Voltage"
                        || tabbedMdiWindow.Key == "Percent" || tabbedMdiWindow.Key == "Current" || tabbedMdiWindow.Key == "RPM"
                        || tabbedMdiWindow.Key == "AllSensors" || tabbedMdiWindow.Key == "TextView_SensorsAndEvents" || tabbedMdiWindow.Key == "TextView_Sensors"
                        || tabbedMdiWindow.Key == "TextView_Events" || tabbedMdiWindow.Key == "TextView_TabularView"))
                    {
                        //Report Tab is Active
                        return true;
                    }
                }
                //Report Tab is Not Active
                return false;
            }

            /// <summary>
            /// To Get the Graph Type for the Active Report Tab
            /// </summary>
            /// <param name="graphType">Returns the Graph Type</param>
            public void GetGraphType(out GraphType graphType)
            {
                // Temperature is the default, and it is what the caller gets when no document is
                // selected.
                graphType = GraphType.Temperature;
                TabbedMdiWindow tabbedMdiWindow = dockManager.SelectedDocument;

                if (tabbedMdiWindow != null)
                {
                    if (tabbedMdiWindow.Key == "Temperature")
                    {
                        graphType = GraphType.Temperature;
                    }
                    else if (tabbedMdiWindow.Key == "Pressure")
                    {
                        graphType = GraphType.Pressure;
                    }
                    else if (tabbedMdiWindow.Key == "Voltage")
                    {
                        graphType = GraphType.Voltage;
                    }
                    else if (tabbedMdiWindow.Key == "Percent")
                    {
                        graphType = GraphType.Percent;
                    }
                    else if (tabbedMdiWindow.Key == "Current")
                    {
                        graphType = GraphType.Current;
                    }
                    else if (tabbedMdiWindow.Key == "RPM")
                    {
                        graphType = GraphType.RPM;
                    }
                    else
                    {
                        // Any selected key other than the six named graphs maps to AllSensors. For
                        // example, "Voltage" gives Voltage, while "AllSensors" or
                        // "TextView_Events" both give AllSensors.
                        graphType = GraphType.AllSensors;
                    }
                }
            }

            /// <summary>
            /// Used for finding and Highlighting a value
            /// </summary>
            /// <param name="windowType">Window Key / Type or Name</param>
            /// <param name="dateTime">Date and Time of the Sensor/Event</param>
            /// <param name="value">Value of the Field</param>
            public void HighLightAtPosition(string windowType, DateTime dateTime, double value, string fieldID, string subField, bool eventsSearch)
            {
                // Routes a find result to one view. It tries the text view named by FocusedReport
                // first, then the tabular view, and only then the graph whose key equals
                // windowType and is selected. The value and eventsSearch arguments reach only the
                // graph branch, and the tabular branch receives only the time.
                ToolWindow tabGraphView = null;
                TabbedMdiWindow tabbedMdiWindow = dockManager.SelectedDocument;
                if (tabbedMdiWindow != null)
                {
                    // All four text views are looked up up front; whether a window exists and
                    // whether it is the focused report must both hold for its branch to run.
                    ToolWindow tabSensorAndEvents = dockManager.ToolWindows["TextView_SensorsAndEvents"];
                    ToolWindow tabSensors = dockManager.ToolWindows["TextView_Sensors"];
                    ToolWindow tabEvents = dockManager.ToolWindows["TextView_Events"];
                    ToolWindow tabTabularView = dockManager.ToolWindows["TextView_TabularView"];

                    // The first match wins. If FocusedReport names an open text view, a graph
                    // selected with a matching windowType is not touched.
                    if (tabSensorAndEvents != null && FocusedReport == "TextView_SensorsAndEvents")
                    {
                        (tabSensorAndEvents.Controls[0] as Reports_TextView).HighLightAtPosition(dateTime, fieldID, subField);
                    }
                    else if (tabSensors != null && FocusedReport == "TextView_Sensors")
                    {
                        (tabSensors.Controls[0] as Reports_TextView).HighLightAtPosition(dateTime, fieldID, subField);
                    }
                    else if (tabEvents != null && FocusedReport == "TextView_Events")
                    {
                        (tabEvents.Controls[0] as Reports_TextView).HighLightAtPosition(dateTime, fieldID, subField);
                    }
                    else if (tabTabularView != null && FocusedReport == "TextView_TabularView")
                    {
                        (tabTabularView.Controls[0] as Reports_TabularEventsSensors).HighLightAtPosition(dateTime);
                    }
                    else if (tabbedMdiWindow.Key == windowType)
                    {
                        // This branch runs only when windowType equals the selected document's
                        // key, so only the graph being viewed gets a crosshair.
                        tabGraphView = dockManager.ToolWindows[windowType];
                        if (tabGraphView != null)
                        {
                            (tabGraphView.Controls[0] as Reports_GraphView).DrawCrossHairAtPos(dateTime, value, eventsSearch);
                        }
                    }
                }

                // With synchronized scrolling on, the found position is also sent to the other
                // report windows through UpdateScroll.
                if(UIManager.SynchronizedScroll == true)
                {
                    
                    // The sub-field is stored in a static shared by all Reports_TextView
                    // instances, so every text view sees the same sub-search text.
                    Reports_TextView.SubSearchText = subField;
                    // The focused report names the scroll source when set; otherwise the selected
                    // document's key does.
                    if (FocusedReport != "")
                        UpdateScroll(dateTime.ToOADate(), FocusedReport);
                    else
                    UpdateScroll(dateTime.ToOADate(), tabbedMdiWindow.Key.ToString());
                }

                
            }

            /// <summary>
            /// To get whether the Find has to search for entire field or only for Event/Sensor field
            /// </summary>
            /// <param name="eventOnlySearch">EventOnlyflag set to True if the active tab is an Event Panel</param>
            /// <param name="sensorOnlySearch">Sensor OnlyflagSet set to True if the active tab is an Sensor Panel</param>
            public void GetActiveScreen(out bool eventOnlySearch, out bool sensorOnlySearch)
            {
                // Both flags start false, and both stay false for the combined sensors-and-events
                // view, any graph and no selected document, meaning the whole field set is
                // searched.
                eventOnlySearch = false;
                sensorOnlySearch = false;

                // The flags are only set when a document is selected, even if FocusedReport names
                // a text view.
                TabbedMdiWindow tabbedMdiWindow = dockManager.SelectedDocument;

                if (tabbedMdiWindow != null)
                {
                    // The sensors check comes first. With "TextView_Events" selected but
                    // FocusedReport "TextView_Sensors", sensorOnlySearch is true and
                    // eventOnlySearch stays false.
                    if ((tabbedMdiWindow.Key == "TextView_Sensors") || (FocusedReport == "TextView_Sensors"))
                    {
                        sensorOnlySearch = true;
                    }
                    else if ((tabbedMdiWindow.Key == "TextView_Events") || (FocusedReport == "TextView_Events"))
                    {
                        eventOnlySearch = true;
                    }
                }
            }

            /// <summary>
            /// Returns whatever the focused combined or events text view reports as its highlighted
            /// field. It returns null when neither of those two views is open and focused, which
            /// includes the sensors-only and tabular views.
            /// </summary>
            public object GetHighlightedField()
            {

                Reports_TextView textViewControl = null;

                ToolWindow tabSensorAndEvents = dockManager.ToolWindows["TextView_SensorsAndEvents"];
                ToolWindow tabEvents = dockManager.ToolWindows["TextView_Events"];

                // Only the combined and events-only views are consulted, and FocusedReport must
                // name the one that is open.
                if (tabSensorAndEvents != null && FocusedReport=="TextView_SensorsAndEvents")
                {
                    textViewControl = (tabSensorAndEvents.Controls[0]) as Reports_TextView;
                }
                else if (tabEvents != null && FocusedReport == "TextView_Events")
                {
                    textViewControl = (tabEvents.Controls[0]) as Reports_TextView;
                }
                if (textViewControl != null)
                    return textViewControl.GetHighlightedField();

                return null;

            }

            /// <summary>
            /// Checks whether the high light is on
            /// </summary>
            /// <param name="windowType">Type of window / Graph View / Report</param>
            /// <param name="value">Returns the value if its on</param>
            /// <returns>Returns true if the HighLight is on</returns>
            public bool IsHighLightOn(string windowType, out double value, bool backwardSearch)
            {
                // Follows the same order as HighLightAtPosition. The focused text views always
                // report true with their highlight position, and the tabular view is told the
                // search direction. A graph matching windowType reports its crosshair state, and
                // its X value only when the crosshair is on.
                bool status = false;
                value = 0;
                ToolWindow tabGraphView = null;
                TabbedMdiWindow tabbedMdiWindow = dockManager.SelectedDocument;
                if (tabbedMdiWindow != null)
                {
                    ToolWindow tabSensorAndEvents = dockManager.ToolWindows["TextView_SensorsAndEvents"];
                    ToolWindow tabSensors = dockManager.ToolWindows["TextView_Sensors"];
                    ToolWindow tabEvents = dockManager.ToolWindows["TextView_Events"];
                    ToolWindow tabTabularView = dockManager.ToolWindows["TextView_TabularView"];

                    if (tabSensorAndEvents != null && FocusedReport == "TextView_SensorsAndEvents")
                    {
                        status = true;
                        Reports_TextView textEdit = (tabSensorAndEvents.Controls[0] as Reports_TextView);
                        value = textEdit.GetHighLightPosition();
                    }
                    else if (tabSensors != null && FocusedReport == "TextView_Sensors")
                    {
                        status = true;
                        Reports_TextView textEdit = (tabSensors.Controls[0] as Reports_TextView);
                        value = textEdit.GetHighLightPosition();
                    }
                    else if (tabEvents != null && FocusedReport == "TextView_Events")
                    {
                        status = true;
                        Reports_TextView textEdit = (tabEvents.Controls[0] as Reports_TextView);
                        value = textEdit.GetHighLightPosition();
                    }
                    else if (tabTabularView != null && FocusedReport == "TextView_TabularView")
                    {
                        status = true;
                        Reports_TabularEventsSensors tabularTextEdit = (tabTabularView.Controls[0] as Reports_TabularEventsSensors);
                        value = tabularTextEdit.GetHighLightPosition(backwardSearch);
                    }
                    else if (tabbedMdiWindow.Key == windowType)
                    {
                        tabGraphView = dockManager.ToolWindows[windowType];
                        if (tabGraphView != null)
                        {
                            Reports_GraphView graphview = (tabGraphView.Controls[0] as Reports_GraphView);
                            status = graphview.isCrossHairOn();
                            if (status)
                            {
                                value = graphview.GetCrossHairXVal();
                            }

                        }
                    }
                    else if (tabGraphView == null)
                    {
                        // tabGraphView is assigned only in the branch above, so it is still null
                        // here and this fallback runs whenever no earlier branch matched. It
                        // returns true, reading the position from the selected text or tabular
                        // view itself. For any other key value stays 0.
                        status = true;
                        if (tabbedMdiWindow.Key == "TextView_SensorsAndEvents" || tabbedMdiWindow.Key=="TextView_Sensors" || tabbedMdiWindow.Key=="TextView_Events")
                        {
                            Reports_TextView textEdit = (tabbedMdiWindow.Controls[0] as Reports_TextView);
                            value = textEdit.GetHighLightPosition();
                        }
                        else if (tabbedMdiWindow.Key == "TextView_TabularView")
                        {
                            Reports_TabularEventsSensors tabularTextEdit = (tabbedMdiWindow.Controls[0] as Reports_TabularEventsSensors);
                            value = tabularTextEdit.GetHighLightPosition(backwardSearch);
                        }                   
                    }
                }
                // value is 0 whenever status is false, because it is set to 0 at the start and
                // only overwritten alongside a true status.
                return status;
            }

            /// <summary>
            /// To pop up synchronized scrolling 
            /// </summary>
            /// <param name="sender">Button/Menu item</param>
            /// <param name="e">EventArgs</param>
            private void menuItemSynchronizedScrolling_Click(object sender, EventArgs e)
            {
                // Flips the shared flag; every other member reads UIManager.SynchronizedScroll for
                // the new state.
                if (UIManager.SynchronizedScroll == true)
                {
                    UIManager.SynchronizedScroll = false;
                }
                else
                {
                    UIManager.SynchronizedScroll = true;
                }

                // Turning sync on switches on the crosshair in each open graph so there is a
                // marker to follow. Turning it off leaves the crosshairs as they are.
                if (UIManager.SynchronizedScroll == true)
                {
                    if (dockManager.ToolWindows["Temperature"] != null)
                    {
                        SwitchOnCrossHair("Temperature");
                    }
                    if (dockManager.ToolWindows["Pressure"] != null)
                    {
                        SwitchOnCrossHair("Pressure");
                    }
                    if (dockManager.ToolWindows["Voltage"] != null)
                    {
                        SwitchOnCrossHair("Voltage");
                    }
                    if (dockManager.ToolWindows["Percent"] != null)
                    {
                        SwitchOnCrossHair("Percent");
                    }
                    if (dockManager.ToolWindows["Current"] != null)
                    {
                        SwitchOnCrossHair("Current");
                    }
                    if (dockManager.ToolWindows["RPM"] != null)
                    {
                        SwitchOnCrossHair("RPM");
                    }
                    if (dockManager.ToolWindows["AllSensors"] != null)
                    {
                        SwitchOnCrossHair("AllSensors");
                    }
                }

                // The quick links window shows the sync state too, so it is refreshed whenever
                // that window is open.
                ToolWindow tabQuickLink = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
                if (tabQuickLink != null)
                {
                    (tabQuickLink.Controls[0] as Reports_QuickLinks).updateSyncScrollStatus();
                }

                //Change button text
                if (UIManager.SynchronizedScroll == true)
                {
                    // The menu text names the action of the next click, so while sync is on it
                    // shows the "off" text.
                    menuItemSynchronizedScrolling.Text = ControlResource.MainForm_menuItem_SynchronizedScrollingOff_Text;
                }
                else
                {
                    menuItemSynchronizedScrolling.Text = ControlResource.MainForm_menuItem_SynchronizedScrollingOn_Text;
                }

                //Save the value at global
                Renritia.Common.Utilities.glbReportsSyncScrollState = UIManager.SynchronizedScroll;
               
            }

            /// <summary>
            /// To Switch on Cross Hair (AS WE have used SynchronizedScrolling)
            /// </summary>
            /// <param name="graphType">Graph Type</param>
            private void SwitchOnCrossHair(string graphType)
            {
                (dockManager.ToolWindows[graphType].Controls[0] as Reports_GraphView).SwitchOnCrossHair();
            }


            /// <summary>
            /// Synchronized scroll for all other graphs
            /// </summary>
            /// <param name="graphType">The graph that's been sroll</param>
            /// <param name="dateTime">Position in OLE Automation date format for the graph scrolling</param>
            private void SyncScroll(string graphType, double dateTime)
            {
                // Moves one graph to an OLE Automation date, showing a wait cursor during the
                // update.
                Cursor.Current = Cursors.WaitCursor;
                ToolWindow tabGraphView = dockManager.ToolWindows[graphType];
                if (tabGraphView != null)
                {
                    Reports_GraphView grphView = tabGraphView.Controls[0] as Reports_GraphView;

                    if (grphView != null)
                    {
                        // Exact double comparison with the graph's last scroll value. A new
                        // position moves the crosshair, records the value and scrolls the graph. A
                        // repeat of the same value only turns the crosshair on, so a second
                        // request at one point still shows it.
                        if (dateTime != grphView.currentScroll)
                        {
                            // The crosshair time is set before currentScroll and SyncScroll, so
                            // the graph scrolls with the new crosshair position already in place.
                            grphView.curCrossHairPos = DateTime.FromOADate(dateTime);
                            grphView.currentScroll = dateTime;
                            grphView.SyncScroll(dateTime);
                        }
                        else
                        {
                            //If the X coordinates of the scroll position and the cross hair position were the same,
                            //Then also for the Synchronized scrolling show the cross hair position...
                            grphView.CrossHairOn();
                        }
                    }
                }
                
                // Restored only on normal return; this method has no finally block.
                Cursor.Current = Cursors.Default;
            }


            /// <summary>
            /// SyncScroll with New thread. Used to scroll the corresponding Chart/Text display with Synchronized scrolling when the particular position is choosen for another chart.
            /// </summary>
            /// <param name="param">Array holding the graph to be synchronized and the particular position</param>
            public void SyncScrollWithThread(object param)
            {
                // Entry point for the worker threads that UpdateScroll starts for graphs. param
                // must be an object[] holding the graph key string and the OLE date double. Any
                // exception, including a bad cast or one raised on the UI thread through Invoke,
                // is written to the audit trace instead of ending the thread with an error.
                try
                {

                    if (this.InvokeRequired)
                    {
                        // Re-enters this method on the UI thread with the same argument. Invoke
                        // blocks the worker until the graph update is done, and the worker then
                        // returns.
                        this.Invoke(new UpdateUIHandlerWithThread(SyncScrollWithThread), new object[] { param });
                        return;
                    }

                    // Element 0 is the graph key and element 1 the date. UpdateScroll builds
                    // arrays in this exact order, for example { "Pressure", 45000.5 }.
                    object[] vecTemp = (object[])param;
                    string graphType = (string)vecTemp[0];
                    double dateTime = (double)vecTemp[1];
                    SyncScroll(graphType, dateTime);
                }
                catch (Exception ex)
                {
                    Renritia.Common.AuditHandler.Trace("Exception during Exit Reports : " + ex.Message.ToString());
                }

            }


            /// <summary>
            /// To synchronously scroll the window based on Sync Scroll Menu Status
            /// </summary>
            /// <param name="dateTime">Date Time Position to which the Text needs to be updated.</param>
            //Create thread to improve the performance and reduce the UI blockage issue
            public void UpdateScroll(double dateTime)
            {
                // Stores the position in the cache before the thread check. A call from a worker
                // thread therefore stores it once there and again when it re-enters on the UI
                // thread.
                ZenithCache c = new ZenithCache();
                c.InsertToCache("ScrollPostion", dateTime);
                if (this.InvokeRequired)
                {
                    // Re-runs on the UI thread, because the dock window lookups below read UI
                    // state.
                    this.Invoke(new UpdateUIHandler(UpdateScroll), new object[] { dateTime });
                    return;
                }


                // Without a selected document nothing is scrolled; the selected one is also the
                // source and is skipped in every check below.
                TabbedMdiWindow tabbedMdiWindow = dockManager.SelectedDocument;
                if (tabbedMdiWindow != null)
                {
                    // A graph is scrolled only when its tool window exists, it is not the selected
                    // document, and its document is present and visible.
                    if ((dockManager.ToolWindows["Temperature"] != null) && (tabbedMdiWindow.Key != "Temperature")
                        && (dockManager.ActiveDocuments["Temperature"] != null && dockManager.ActiveDocuments["Temperature"].Visible))
                    {
                        object[] vecTemp = { "Temperature", dateTime };
                        // Each target gets its own thread, so the graph updates are started
                        // without waiting on one another. The threads are neither joined nor
                        // tracked, and each one ends after its Invoke returns.
                        Thread SyncScrollThread = new Thread(new ParameterizedThreadStart(SyncScrollWithThread));
                        SyncScrollThread.Start(vecTemp);
                    }
                    if ((dockManager.ToolWindows["Pressure"] != null) && (tabbedMdiWindow.Key != "Pressure")
                        && (dockManager.ActiveDocuments["Pressure"] != null && dockManager.ActiveDocuments["Pressure"].Visible))
                    {
                        object[] vecTemp = { "Pressure", dateTime };
                        Thread SyncScrollThread = new Thread(new ParameterizedThreadStart(SyncScrollWithThread));
                        SyncScrollThread.Start(vecTemp);
                    }
                    if ((dockManager.ToolWindows["Voltage"] != null) && (tabbedMdiWindow.Key != "Voltage")
                        && (dockManager.ActiveDocuments["Voltage"] != null && dockManager.ActiveDocuments["Voltage"].Visible))
                    {
                        object[] vecTemp = { "Voltage", dateTime };
                        Thread SyncScrollThread = new Thread(new ParameterizedThreadStart(SyncScrollWithThread));
                        SyncScrollThread.Start(vecTemp);
                    }
                    if ((dockManager.ToolWindows["Percent"] != null) && (tabbedMdiWindow.Key != "Percent")
                        && (dockManager.ActiveDocuments["Percent"] != null && dockManager.ActiveDocuments["Percent"].Visible))
                    {
                        object[] vecTemp = { "Percent", dateTime };
                        Thread SyncScrollThread = new Thread(new ParameterizedThreadStart(SyncScrollWithThread));
                        SyncScrollThread.Start(vecTemp);
                    }
                    if ((dockManager.ToolWindows["Current"] != null) && (tabbedMdiWindow.Key != "Current")
                        && (dockManager.ActiveDocuments["Current"] != null && dockManager.ActiveDocuments["Current"].Visible))
                    {
                        object[] vecTemp = { "Current", dateTime };
                        Thread SyncScrollThread = new Thread(new ParameterizedThreadStart(SyncScrollWithThread));
                        SyncScrollThread.Start(vecTemp);
                    }
                    if ((dockManager.ToolWindows["RPM"] != null) && (tabbedMdiWindow.Key != "RPM")
                        && (dockManager.ActiveDocuments["RPM"] != null && dockManager.ActiveDocuments["RPM"].Visible))
                    {
                        object[] vecTemp = { "RPM", dateTime };
                        Thread SyncScrollThread = new Thread(new ParameterizedThreadStart(SyncScrollWithThread));
                        SyncScrollThread.Start(vecTemp);
                    }
                    if ((dockManager.ToolWindows["AllSensors"] != null) && (tabbedMdiWindow.Key != "AllSensors")
                        && (dockManager.ActiveDocuments["AllSensors"] != null && dockManager.ActiveDocuments["AllSensors"].Visible))
                    {
                        object[] vecTemp = { "AllSensors", dateTime };
                        Thread SyncScrollThread = new Thread(new ParameterizedThreadStart(SyncScrollWithThread));
                        SyncScrollThread.Start(vecTemp);
                    }
                    // Text views are scrolled through their own SyncScrollWithThread. Their array
                    // holds only the date, because the view already knows which window it is.
                    if ((dockManager.ToolWindows["TextView_SensorsAndEvents"] != null) && (tabbedMdiWindow.Key != "TextView_SensorsAndEvents")
                        && (dockManager.ActiveDocuments["TextView_SensorsAndEvents"] != null && dockManager.ActiveDocuments["TextView_SensorsAndEvents"].Visible))
                    {
                        Reports_TextView textGraph = (dockManager.ToolWindows["TextView_SensorsAndEvents"].Controls[0] as Reports_TextView);
                        object[] vecTemp = { dateTime };
                        Thread SyncScrollThread = new Thread(new ParameterizedThreadStart(textGraph.SyncScrollWithThread));
                        SyncScrollThread.Start(vecTemp);
                    }

                    if ((dockManager.ToolWindows["TextView_Sensors"] != null) && (tabbedMdiWindow.Key != "TextView_Sensors")
                       && (dockManager.ActiveDocuments["TextView_Sensors"] != null && dockManager.ActiveDocuments["TextView_Sensors"].Visible))
                    {
                        Reports_TextView textGraph = (dockManager.ToolWindows["TextView_Sensors"].Controls[0] as Reports_TextView);
                        object[] vecTemp = { dateTime };
                        Thread SyncScrollThread = new Thread(new ParameterizedThreadStart(textGraph.SyncScrollWithThread));
                        SyncScrollThread.Start(vecTemp);
                    }

                    if ((dockManager.ToolWindows["TextView_Events"] != null) && (tabbedMdiWindow.Key != "TextView_Events")
                       && (dockManager.ActiveDocuments["TextView_Events"] != null && dockManager.ActiveDocuments["TextView_Events"].Visible))
                    {
                        Reports_TextView textGraph = (dockManager.ToolWindows["TextView_Events"].Controls[0] as Reports_TextView);
                        object[] vecTemp = { dateTime };
                        Thread SyncScrollThread = new Thread(new ParameterizedThreadStart(textGraph.SyncScrollWithThread));
                        SyncScrollThread.Start(vecTemp);
                    }

                    // The tabular view follows the same rule: it must exist, not be selected and
                    // be visible, and its array carries only the date.
                    if ((dockManager.ToolWindows["TextView_TabularView"] != null) && (tabbedMdiWindow.Key != "TextView_TabularView")
                      && (dockManager.ActiveDocuments["TextView_TabularView"] != null && dockManager.ActiveDocuments["TextView_TabularView"].Visible))
                    {
                        Reports_TabularEventsSensors tabularTextGraph = (dockManager.ToolWindows["TextView_TabularView"].Controls[0] as Reports_TabularEventsSensors);
                        object[] vecTemp = { dateTime };
                        Thread SyncScrollThread = new Thread(new ParameterizedThreadStart(tabularTextGraph.SyncScrollWithThread));
                        SyncScrollThread.Start(vecTemp);
                    }
                }
            }
        }
    }
