/*
 * Handles several MainForm jobs: it spreads a scroll position across the open report windows, runs
 * the Export menu, loads saved PC setup values, and enables, disables, shows or hides menu items
 * and toolbar buttons based on user privileges, the loaded data and the connection state. Report
 * windows are always found in dockManager.ToolWindows by their ReportsType name, and the window's
 * first child control is cast to the matching report class. The methods share static state in
 * Utilities and Members, the FocusedReport entry in the cache, and the form's strExportPath field.
 * Export flags are raised in the Export click handler, read by the report controls it calls, and
 * lowered again before that handler returns.
 */
#region Namespace Inclusion

using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

using ActiproSoftware.UIStudio;
using ActiproSoftware.UIStudio.Dock;

using Microsoft.Win32;

using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.Controls;
using Renritia.DataLink;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;
using static Renritia.Document.Enumerations;
using Renritia.Framework;
#endregion

namespace Renritia.UI
{
    /// <summary>
    /// This file will take care of all the Initializations for the load of the application.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Pushes a scroll position from the report named by strKey to every other report that has
        /// a tool window and whose active document is visible. Each target is synced on its own new
        /// thread, so this method returns without waiting, and the targets may finish in any order.
        /// </summary>
        public void UpdateScroll(double dateTime, string strKey)
        {
            // The cache write comes before the InvokeRequired check. A call from a worker thread
            // therefore writes ScrollPostion here and again when the re-invoked call runs on the
            // UI thread.
            ZenithCache zenithCache = new ZenithCache();
            zenithCache.InsertToCache("ScrollPostion", dateTime);
            if (InvokeRequired)
            {
                // Invoke blocks until the UI thread has run this same method with the same
                // arguments, so the dockManager lookups below only ever run on the UI thread.
                Invoke(new UpdateUIHandlerWithKey(UpdateScroll), new object[] { dateTime, strKey });
            }
            else
            {
                // Every block below follows the same pattern. The tool window must exist, the
                // report must not be the one that started the scroll, and its active document must
                // be present and visible.
                if (dockManager.ToolWindows[ReportsType.Temperature.ToString()] != null)
                {
                    if (strKey != ReportsType.Temperature.ToString() && dockManager.ActiveDocuments[ReportsType.Temperature.ToString()] != null &&
                        dockManager.ActiveDocuments[ReportsType.Temperature.ToString()].Visible )
                    {
                        // FocusedReport is overwritten by every block that matches, so the last
                        // match wins. For example, if Temperature and RPM are both visible and
                        // strKey is Pressure, the value ends as RPM.
                        zenithCache.InsertToCache("FocusedReport", ReportsType.Temperature.ToString());
                        object[] parameters1 = new object[] { ReportsType.Temperature.ToString(), dateTime };
                        // Graph reports go through MainForm's own SyncScrollWithThread, which
                        // receives an object array of the report key and the scroll position.
                        Thread objThread1 = new Thread(new ParameterizedThreadStart(SyncScrollWithThread));
                        objThread1.Start(parameters1);
                    }
                }
                if (dockManager.ToolWindows[ReportsType.Pressure.ToString()] != null )
                {
                    if (strKey != ReportsType.Pressure.ToString() && dockManager.ActiveDocuments[ReportsType.Pressure.ToString()] != null &&
                        dockManager.ActiveDocuments[ReportsType.Pressure.ToString()].Visible)
                    {
                        zenithCache.InsertToCache("FocusedReport", ReportsType.Pressure.ToString());
                        object[] parameters2 = new object[] { ReportsType.Pressure.ToString(), dateTime };
                        Thread objThread2 = new Thread(new ParameterizedThreadStart(SyncScrollWithThread));
                        objThread2.Start(parameters2);
                    }
                }
                if (dockManager.ToolWindows[ReportsType.Voltage.ToString()] != null )
                {
                    if (strKey != ReportsType.Voltage.ToString() && dockManager.ActiveDocuments[ReportsType.Voltage.ToString()] != null &&
                        dockManager.ActiveDocuments[ReportsType.Voltage.ToString()].Visible)
                    {
                        zenithCache.InsertToCache("FocusedReport", ReportsType.Voltage.ToString());
                        object[] parameters3 = new object[] { ReportsType.Voltage.ToString(), dateTime };
                        Thread objThread3 = new Thread(new ParameterizedThreadStart(SyncScrollWithThread));
                        objThread3.Start(parameters3);
                    }
                }
                if (dockManager.ToolWindows[ReportsType.Percent.ToString()] != null )
                {
                    if (strKey != ReportsType.Percent.ToString() && dockManager.ActiveDocuments[ReportsType.Percent.ToString()] != null &&
                        dockManager.ActiveDocuments[ReportsType.Percent.ToString()].Visible)
                    {
                        zenithCache.InsertToCache("FocusedReport", ReportsType.Percent.ToString());
                        object[] parameters4 = new object[] { ReportsType.Percent.ToString(), dateTime };
                        Thread objThread4 = new Thread(new ParameterizedThreadStart(SyncScrollWithThread));
                        objThread4.Start(parameters4);
                    }
                }
                if (dockManager.ToolWindows[ReportsType.Current.ToString()] != null )
                {
                    if (strKey != ReportsType.Current.ToString() && dockManager.ActiveDocuments[ReportsType.Current.ToString()] != null &&
                        dockManager.ActiveDocuments[ReportsType.Current.ToString()].Visible)
                    {
                        zenithCache.InsertToCache("FocusedReport", ReportsType.Current.ToString());
                        object[] parameters5 = new object[] { ReportsType.Current.ToString(), dateTime };
                        Thread objThread5 = new Thread(new ParameterizedThreadStart(SyncScrollWithThread));
                        objThread5.Start(parameters5);
                    }
                }
                if (dockManager.ToolWindows[ReportsType.RPM.ToString()] != null )
                {
                    if (strKey != ReportsType.RPM.ToString() && dockManager.ActiveDocuments[ReportsType.RPM.ToString()] != null &&
                        dockManager.ActiveDocuments[ReportsType.RPM.ToString()].Visible)
                    {
                        zenithCache.InsertToCache("FocusedReport", ReportsType.RPM.ToString());
                        object[] parameters6 = new object[] { ReportsType.RPM.ToString(), dateTime };
                        Thread objThread6 = new Thread(new ParameterizedThreadStart(SyncScrollWithThread));
                        objThread6.Start(parameters6);
                    }
                }
                if (dockManager.ToolWindows[ReportsType.AllSensors.ToString()] != null )
                {
                    if (strKey != ReportsType.AllSensors.ToString() && dockManager.ActiveDocuments[ReportsType.AllSensors.ToString()] != null &&
                        dockManager.ActiveDocuments[ReportsType.AllSensors.ToString()].Visible)
                    {
                        zenithCache.InsertToCache("FocusedReport", ReportsType.AllSensors.ToString());
                        object[] parameters7 = new object[] { ReportsType.AllSensors.ToString(), dateTime };
                        Thread objThread7 = new Thread(new ParameterizedThreadStart(SyncScrollWithThread));
                        objThread7.Start(parameters7);
                    }
                }
                if (dockManager.ToolWindows[ReportsType.TextView_SensorsAndEvents.ToString()] != null )
                {
                    if (strKey != ReportsType.TextView_SensorsAndEvents.ToString() && dockManager.ActiveDocuments[ReportsType.TextView_SensorsAndEvents.ToString()] != null &&
                        dockManager.ActiveDocuments[ReportsType.TextView_SensorsAndEvents.ToString()].Visible)
                    {
                        zenithCache.InsertToCache("FocusedReport", ReportsType.TextView_SensorsAndEvents.ToString());
                        // Text views are synced through the control's own SyncScrollWithThread,
                        // which receives only the position. The as cast needs the window's first
                        // child to be a Reports_TextView, or no delegate can be built.
                        Reports_TextView obj1 = (dockManager.ToolWindows[ReportsType.TextView_SensorsAndEvents.ToString()].Controls[0] as Reports_TextView);
                        object[] parameters8 = new object[] { dateTime };
                        Thread objThread8 = new Thread(new ParameterizedThreadStart(obj1.SyncScrollWithThread));
                        objThread8.Start(parameters8);
                    }
                }
                if (dockManager.ToolWindows[ReportsType.TextView_Sensors.ToString()] != null )
                {
                    if (strKey != ReportsType.TextView_Sensors.ToString() && dockManager.ActiveDocuments[ReportsType.TextView_Sensors.ToString()] != null &&
                        dockManager.ActiveDocuments[ReportsType.TextView_Sensors.ToString()].Visible)
                    {
                        zenithCache.InsertToCache("FocusedReport", ReportsType.TextView_Sensors.ToString());
                        Reports_TextView obj2 = (dockManager.ToolWindows[ReportsType.TextView_Sensors.ToString()].Controls[0] as Reports_TextView);
                        object[] parameters9 = new object[] { dateTime };
                        Thread objThread9 = new Thread(new ParameterizedThreadStart(obj2.SyncScrollWithThread));
                        objThread9.Start(parameters9);
                    }
                }
                if (dockManager.ToolWindows[ReportsType.TextView_Events.ToString()] != null)
                {
                    if (strKey != ReportsType.TextView_Events.ToString() && dockManager.ActiveDocuments[ReportsType.TextView_Events.ToString()] != null &&
                        dockManager.ActiveDocuments[ReportsType.TextView_Events.ToString()].Visible)
                    {
                        zenithCache.InsertToCache("FocusedReport", ReportsType.TextView_Events.ToString());
                        Reports_TextView obj3 = (dockManager.ToolWindows[ReportsType.TextView_Events.ToString()].Controls[0] as Reports_TextView);
                        object[] parameters10 = new object[] { dateTime };
                        Thread objThread10 = new Thread(new ParameterizedThreadStart(obj3.SyncScrollWithThread));
                        objThread10.Start(parameters10);
                    }
                }
                if (dockManager.ToolWindows[ReportsType.TextView_TabularView.ToString()] != null )
                {
                    if (strKey != ReportsType.TextView_TabularView.ToString() && dockManager.ActiveDocuments[ReportsType.TextView_TabularView.ToString()] != null &&
                        dockManager.ActiveDocuments[ReportsType.TextView_TabularView.ToString()].Visible)
                    {
                        zenithCache.InsertToCache("FocusedReport", ReportsType.TextView_TabularView.ToString());
                        // The tabular view uses the same per-control pattern, but its first child
                        // control is cast to Reports_TabularEventsSensors.
                        Reports_TabularEventsSensors obj4 = (dockManager.ToolWindows[ReportsType.TextView_TabularView.ToString()].Controls[0] as Reports_TabularEventsSensors);
                        object[] parameters11 = new object[] { dateTime };
                        Thread objThread11 = new Thread(new ParameterizedThreadStart(obj4.SyncScrollWithThread));
                        objThread11.Start(parameters11);
                    }
                }
            }
        }

        /// <summary>
        /// Exports the selected document. Each report key is sorted into a graph, text or tabular
        /// kind, and that kind decides the dialogs shown and the export routine called.
        /// </summary>
        private void menuItemExport_Click(object sender, EventArgs e)
        {
            // If no document is selected, the handler does nothing.
            TabbedMdiWindow activeDocument = dockManager.SelectedDocument;
            if (activeDocument != null)
            {
                // The if-else chain below sets at most one of these three. An unrecognised key
                // leaves all three null, and the handler then returns without showing any dialog.
                string graphType = null;
                string textType = null;
                string tabularType = null;
                if (activeDocument.Key == ReportsType.Temperature.ToString())
                {
                    graphType = ReportsType.Temperature.ToString();
                }
                else if (activeDocument.Key == ReportsType.Pressure.ToString())
                {
                    graphType = ReportsType.Pressure.ToString();
                }
                else if (activeDocument.Key == ReportsType.Voltage.ToString())
                {
                    graphType = ReportsType.Voltage.ToString();
                }
                else if (activeDocument.Key == ReportsType.Percent.ToString())
                {
                    graphType = ReportsType.Percent.ToString();
                }
                else if (activeDocument.Key == ReportsType.Current.ToString())
                {
                    graphType = ReportsType.Current.ToString();
                }
                else if (activeDocument.Key == ReportsType.RPM.ToString())
                {
                    graphType = ReportsType.RPM.ToString();
                }
                else if (activeDocument.Key == ReportsType.AllSensors.ToString())
                {
                    graphType = ReportsType.AllSensors.ToString();
                }
                else if (activeDocument.Key == ReportsType.TextView_SensorsAndEvents.ToString())
                {
                    textType = ReportsType.TextView_SensorsAndEvents.ToString();
                }
                else if (activeDocument.Key == ReportsType.TextView_Sensors.ToString())
                {
                    textType = ReportsType.TextView_Sensors.ToString();
                }
                else if (activeDocument.Key == ReportsType.TextView_Events.ToString())
                {
                    textType = ReportsType.TextView_Events.ToString();
                }
                else if (activeDocument.Key == ReportsType.TextView_TabularView.ToString())
                {
                    tabularType = ReportsType.TextView_TabularView.ToString();
                }
                //ZAX
                else if (activeDocument.Key == ReportsType.TextView_TabularZAXView.ToString())
                {
                    tabularType = ReportsType.TextView_TabularZAXView.ToString();
                    // These static flags are read elsewhere while the ZAX export runs. Every path
                    // that leaves the ZAX branch below lowers both of them again.
                    Utilities.isZAXExport = true;
                    Utilities.isZAXPDForExcelExport = true;
                }

                if (activeDocument.Key == ReportsType.TextView_TabularView.ToString())
                {
                    // This flag sends the sensors-and-events tabular view into its own export path
                    // just below.
                    Utilities.isSensorEventsTabExport = true;
                }
                               
                // ZAX and sensors-and-events tabular exports end inside their own blocks. They
                // show only the range dialog and leave file handling to the report control, so
                // they never reach the save dialog further down.
                if (Utilities.isZAXPDForExcelExport)
                {
                    Reports_ZAX activeForm = activeDocument.Controls[0] as Reports_ZAX;
                    // The range dialog is modal. Its result field, not the ShowDialog return
                    // value, decides whether the export goes ahead.
                    Reports_RangeSelect frmRange = new Reports_RangeSelect(activeForm, this, true);
                    frmRange.ShowDialog();
                    if (frmRange.result == DialogResult.Cancel)
                    {                        
                        // The flags are lowered before returning on cancel, so a later export of
                        // another report does not take the ZAX path.
                        Utilities.isZAXExport = false;
                        Utilities.isZAXPDForExcelExport = false;
                        return;
                    }
                    // ExportZAXTabular runs while both flags are still true. They are lowered only
                    // after it returns.
                    activeForm.ExportZAXTabular();
                    Utilities.isZAXExport = false;
                    Utilities.isZAXPDForExcelExport = false;
                    return;
                }
                else if (Utilities.isSensorEventsTabExport)
                {
                    // The active document's first child must be a Reports_TabularEventsSensors for
                    // the range dialog and the export call to work.
                    Reports_TabularEventsSensors activeForm = activeDocument.Controls[0] as Reports_TabularEventsSensors;
                    Reports_RangeSelect frmRange = new Reports_RangeSelect(activeForm, this, true);
                    frmRange.ShowDialog();
                    if (frmRange.result == DialogResult.Cancel)
                    {                        
                        Utilities.isSensorEventsTabExport = false;
                        return;
                    }
                    // The flag is lowered after the export finishes, just as on the cancel path.
                    activeForm.ExportSenEventsTabular();
                    Utilities.isSensorEventsTabExport = false;
                    return;
                }

                // From here on, graph, text and tabular exports share one save dialog. Only its
                // filter changes with the report kind.
                SaveFileDialog dlgSave = new SaveFileDialog();
                // Text and tabular kinds ask for a range first, while graphs go straight to the
                // save dialog.
                if (textType != null || tabularType != null)
                {
                    Reports_RangeSelect frmRange = null;
                    if (textType != null)
                    {
                        frmRange = new Reports_RangeSelect((dockManager.ToolWindows[textType].Controls[0] as Reports_TextView), this, true);
                        // The range dialog for a text report is built from the tool window's
                        // control, not from the active document.
                        dlgSave.Filter = EXPORT_TEXT_FILTER_TYPE;
                    }
                    else if (tabularType != null)
                    {
                        ToolWindow selFrm = dockManager.ToolWindows[tabularType];
                        if (activeDocument != null && activeDocument.Key == ReportsType.TextView_TabularZAXView.ToString())
                        {
                            // The tool window key decides whether its first control is treated as
                            // a ZAX report or as a sensors-and-events tabular report. Both use the
                            // tabular file filter.
                            frmRange = new Reports_RangeSelect((selFrm.Controls[0] as Reports_ZAX), this, true);
                            dlgSave.Filter = EXPORT_TAB_FILTER_TYPE;
                        }
                        else
                        {
                            frmRange = new Reports_RangeSelect((selFrm.Controls[0] as Reports_TabularEventsSensors), this, true);
                            dlgSave.Filter = EXPORT_TAB_FILTER_TYPE;
                        }
                    }

                    // Cancelling the range dialog ends the export before the save dialog opens.
                    frmRange.ShowDialog();
                    if (frmRange.result == DialogResult.Cancel)
                    {                        
                        return;
                    }
                }
                else if (graphType != null)
                {
                    // Graphs skip the range dialog entirely and only set the graph file filter.
                    dlgSave.Filter = EXPORT_GRAPH_FILTER_TYPE;
                }
                else
                {                    
                    return;
                }

                FileInfo dummyPDFFile;
                if (activeDocument != null && activeDocument.Key == ReportsType.TextView_TabularZAXView.ToString())
                {
                    dummyPDFFile = new FileInfo(Renritia.Document.CDataZAX.FileName);
                }
                else
                {
                    dummyPDFFile = new FileInfo(Renritia.Document.CData.FileName);
                }
                               
                string fileName = Path.GetFileNameWithoutExtension(Renritia.Document.CData.FileName);

                // The first export starts in the Export subfolder of the common folder. Later
                // exports start from whatever strExportPath was set to at the end of the last
                // successful save.
                if (strExportPath == null)
                {
                    strExportPath = Utilities.glCommonFolderLocationString + @"\Export\";
                }
                dlgSave.InitialDirectory = strExportPath;
                dlgSave.FileName = fileName;
                
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes, so browsing in the dialog does not change relative paths used elsewhere.
                dlgSave.RestoreDirectory = true;
                // AddExtension makes the dialog append the filter's extension when the user types
                // none. This gives the Substring below a leading dot to strip.
                dlgSave.AddExtension = true;

                if (dlgSave.ShowDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    FileInfo pdfFile = new FileInfo(dlgSave.FileName);
                    // strExportPath now holds the full path of the chosen file, and the next
                    // export passes it as the dialog's initial directory.
                    strExportPath = dlgSave.FileName;  

                    // The extension without its dot is passed on as the format name. For example,
                    // report.pdf gives pdf.
                    string fileExtn = Path.GetExtension(pdfFile.Name).Substring(1);

                    String filePathName = pdfFile.FullName;

                    try
                    {
                        // Any existing file at the target path is removed first. FileInfo.Delete
                        // does nothing when the file does not exist.
                        pdfFile.Delete();
                        pdfFile = null;
                        // The report kind chosen earlier selects the export routine. Each routine
                        // finds the report window again by its key.
                        if (graphType != null)
                        {
                            ExportGraph(graphType, filePathName, fileExtn);
                        }
                        else if (textType != null)
                        {
                            ExportText(textType, filePathName, fileExtn);
                        }
                        else if (tabularType != null)
                        {
                            ExportTabular(tabularType, filePathName, fileExtn);
                        }
                    }
                    catch (IOException ioexp)
                    {
                        
                        // Only IOException is reported to the user, and other exceptions pass on
                        // to the caller. The wait cursor set above is not reset in this handler.
                        MessageBox.Show(ioexp.Message, "Export", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }    
                    
                    
                }
            }
        }

        /// <summary>
        /// Acts only when the focused report is the set-file editor or the live reefer setup. It
        /// runs the print-preview handler with Members.IsSelbeRelExport raised for the length of
        /// that call.
        /// </summary>
        private void menuItemSelbeRelExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (FocusedReport != null)
                {
                    if (FocusedReport == ReportsType.CreateEditDotSetFile.ToString() 
                        || FocusedReport == ReportsType.ReeferSetupLive.ToString())
                    {
                        Members.IsSelbeRelExport = true;

                        OnPrintIntellisetPreviewClick(sender, e);
                        // If the preview handler throws, this reset is skipped and the empty catch
                        // swallows the exception.
                        Members.IsSelbeRelExport = false;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Uses the same two-report check as the export handler, but calls the print handler
        /// directly with no flag. Any exception is swallowed.
        /// </summary>
        private void menuItemSelbeRelPrint_Click(object sender, EventArgs e)
        {
            try
            {                
                if (FocusedReport != null)
                {
                    if (FocusedReport == ReportsType.CreateEditDotSetFile.ToString() 
                        || FocusedReport == ReportsType.ReeferSetupLive.ToString())
                    {
                        OnPrintIntellisetClick(sender, e);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hands the export to the graph control in the named tool window, passing the full path
        /// and the extension without its dot.
        /// </summary>
        private void ExportGraph(string graphType, string filePathName, string fileExtn)
        {
            (dockManager.ToolWindows[graphType].Controls[0] as Reports_GraphView).ExportGraph(filePathName, fileExtn);
        }

        /// <summary>
        /// The form's ExportEntireFile field is passed through, together with a fixed false for the
        /// last argument.
        /// </summary>
        private void ExportText(string textType, string filePathName, string fileExtn)
        {
            (dockManager.ToolWindows[textType].Controls[0] as Reports_TextView).ExportText(filePathName, fileExtn, ExportEntireFile, false);
        }

        /// <summary>
        /// ZAX and sensors-and-events tabular windows share this entry point. The tool window's key
        /// decides which control class exports the data.
        /// </summary>
        private void ExportTabular(string tabularType, string filePathName, string fileExtn)
        {
            ToolWindow selectedFrm = dockManager.ToolWindows[tabularType];
            // If selectedFrm is null, the else branch below is taken and dereferences it.
            if (selectedFrm != null && selectedFrm.Key == ReportsType.TextView_TabularZAXView.ToString())
            {
                (selectedFrm.Controls[0] as Reports_ZAX).ExportTabular(filePathName, fileExtn, ExportEntireFile);
            }
            else
            {
                (selectedFrm.Controls[0] as Reports_TabularEventsSensors).ExportTabular(filePathName, fileExtn, ExportEntireFile);
            }
        }

        /// <summary>
        /// This function will enable the menus based on the privileges for the logged in user.
        /// </summary>        
        private void EnableMenuItems(ToolStripItemCollection menuItems, DataSet dsPrivileges)
        {
            // Walks a menu tree depth first. Each item is processed before its drop-down children,
            // so a child can later hide its parent, but a parent never overrides its children.
            foreach (ToolStripItem item in menuItems)
            {
                if (item is ToolStripMenuItem)
                {
                    ToolStripMenuItem menuItem = item as ToolStripMenuItem;

                    // The privilege name is the item name with a fixed prefix cut off: for a
                    // prefix P, an item named P plus X gives X. An item whose name is shorter than
                    // the prefix makes Remove throw.
                    string privilegeValue = item.Name.Remove(0, ConstantResource.MenuItem.Length);

                    // Only names that exactly match a Privileges member are controlled by the
                    // privilege table. Other items keep their current state, apart from the fixed
                    // rules further down.
                    if (Enum.IsDefined(typeof(Privileges), privilegeValue))
                    {
                        string filterCriteria = ConstantResource.PrivilegeName + "=" + @"'" + privilegeValue + @"'";
                        // The privilege name is put inside single quotes in a DataTable filter
                        // expression that matches it against the privilege-name column of the
                        // first table.
                        DataRow[] rows = dsPrivileges.Tables[0].Select(filterCriteria);
                        ToolStripItem toolStrip = toolBar.Items[ConstantResource.ToolButtonName + privilegeValue];
                        // An item is shown only when exactly one row matches. Zero rows or
                        // duplicate rows both hide it.
                        bool blnVisible = rows.Length == 1;
                        if (toolStrip != null)
                        {
                            // A matching toolbar button is enabled only when permitted. When
                            // hidden, its Enabled state is left as it was.
                            if (blnVisible)
                            {
                                toolStrip.Enabled = blnVisible;
                            }
                            toolStrip.Visible = blnVisible;
                        }
                        if (menuItem != null)
                        {
                            menuItem.Visible = blnVisible;
                            menuItem.Enabled = blnVisible;
                            // Audit management also needs auditing switched on and the carrier
                            // domain, so the privilege alone is not enough to show it. The toolbar
                            // button is hidden along with the menu item.
                            if (menuItem.Text == menuItemAuditManagement.Text)
                            {
                                if (!Utilities.blnIsAuditEnabled || !Utilities.isInCarrierDomain)
                                {
                                    menuItem.Visible = false;
                                    menuItem.Enabled = false;
                                    toolStrip.Visible = false;
                                    toolStrip.Enabled = false;
                                }
                            }
                            // When a denied item is the last entry of its menu, the whole menu is
                            // checked. If no entry in it is enabled, the parent menu itself is
                            // hidden and disabled.
                            if (!blnVisible)
                            {
                                //Based on the privileges the File menu will be enabled or disabled.
                                int menuCount = menuItem.Owner.Items.Count;
                                // The last entry is found by comparing display text, so an earlier
                                // entry with the same text as the last one would also trigger the
                                // check.
                                if (menuItem.Text == menuItem.Owner.Items[menuCount - 1].Text)
                                {
                                    // The loop stops at the first enabled sibling. It reaches the
                                    // hiding step only when every sibling, up to and including the
                                    // last, is disabled. For example, in a three-entry menu with
                                    // all entries disabled, index 2 is reached and the parent is
                                    // hidden.
                                    for (int subLoop = 0; subLoop < menuCount; subLoop++)
                                    {
                                        if (menuItem.Owner.Items[subLoop].Enabled)
                                        {
                                            break;
                                        }
                                        if (subLoop == menuCount - 1)
                                        {
                                            ToolStripItem TSI = menuItem.OwnerItem;
                                            TSI.Enabled = false;
                                            TSI.Visible = false;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The toolbar toggle item is always shown and enabled, whatever the privilege
                    // table says.
                    if (item.Text == "Too&lBar")
                    {
                        menuItem.Visible = true;
                        menuItem.Enabled = true;
                    }
                    // Export and Print always start disabled here. Other code, such as
                    // EnableTVPrint, enables them once a report allows it.
                    if (item.Text == ControlResource.MainForm_menuItemExport_Text || item.Text ==ControlResource.MainForm_menuItemPrint_Text)
                    {
                        menuItem.Enabled = false;
                    }
                    // The recursion receives the same privilege DataSet for every level of the
                    // menu tree.
                    if (menuItem.DropDownItems.Count > 0)
                    {
                        EnableMenuItems(menuItem.DropDownItems, dsPrivileges);
                    }
                }
            }
        }

        /// <summary>
        /// Switches the report-related menu items on or off together when data is loaded or closed.
        /// The items below that depend on the data use extra conditions.
        /// </summary>
        private void EnableDisableReportsMenuItems(bool value)
        {
            menuView.Enabled = value;
            menuItemCurrentConfiguration.Enabled = value;
            menuItemFileSummary.Enabled = value;
            menugraph.Enabled = value;
            menuItemTemperature.Enabled = value;
            menuItemVoltage.Enabled = value;
            menuItemPressure.Enabled = value;
            menuItemCurrent.Enabled = value;
            menuItemPercents.Enabled = value;
            menuItemRPM.Enabled = value;
            menuItemAllSensors.Enabled = value;
            menuItemExitReports.Enabled = value;
            menutext.Enabled = value;
            menuItemSensorsAndEvents.Enabled = value;
            menuItemSensorsAndEventsTab.Enabled = value;
            menuItemEventData.Enabled = value;
            menuItemSensorData.Enabled = value;
            menudatafilter.Enabled = value;
            menuItemDateRange.Enabled = value;
            menuItemSelectEvents.Enabled = value;
            menuItemSelectSensors.Enabled = value;
            // Enhance-data stays disabled unless the loaded file is in the enhanced data format,
            // even when value is true.
            menuEnhanceData.Enabled = CData.DCXFileFormat == DCXFormatType.EnhancedData ? value : false;
            // Multi-temp items follow the download type when enabling and are always disabled when
            // disabling. For example, value true with IsMultiTempDownload false leaves them
            // disabled.
            menuItemShowMultiTempCompartments.Enabled = value ? Members.IsMultiTempDownload : value;
            menuItemSyncCompartmentInfo.Enabled = value ? Members.IsMultiTempDownload : value;
            menuItemSyncSetpoints.Enabled = value ;
            menuItemSearch.Enabled = value;
            menuItemSynchronizedScrolling.Enabled = value;
            menuItemExport.Enabled = value;
            menuReportsUnits.Enabled = value;
            menuItemTRUviewPrintReports.Enabled = value;
            menupreferences.Enabled = value;
            acronymnToolStripMenuItem.Enabled = value;
            horizontalToolStripMenuItem.Enabled = value;
            verticalToolStripMenuItem.Enabled = value;
            // This block added to avoid Maintenance form and other buttons appear in TRUview
            if (Members.InstalledApplicationType == ApplicationType.BRIRORENView)
            {
                // These visibility changes are made whenever this method runs under BRIRORENView,
                // whatever value is. Nothing here reverses them.
                menuItemSystem.Visible = false;
                menuItemToolbox.Visible = false;
                menuItemSerialOperationsBrirorenViewOnly.Visible = true;
            }
        }
        /// <summary>
        /// Toggles only the smaller set of report menus that a ZAX file uses, and leaves all other
        /// items as they are.
        /// </summary>
        private void EnableDisableReportsMenuItemsForZAX(bool value)
        {
            menutext.Enabled = value;
            menuItemSensorsAndEventsTab.Enabled = value;
            menuReportsUnits.Enabled = value;
            menuItemExport.Enabled = value;
            menuItemExitReports.Enabled = value;
            menuItemTRUviewPrintReports.Enabled = value;
        }

        /// <summary>
        /// This function will enable the DataRecorder menu items in the Tools for non-Summit domain.
        /// </summary>
        private void EnableMenuItemForNonSummit()
        {
            // Both data recorder items are enabled unconditionally.
            menuItemDataRecorderMonitor.Enabled = true;
            menuItemDataRecorderDownload.Enabled = true;
            ToolWindow toolWindow = dockManager.ToolWindows[typeof(QuickLink).FullName];
            if (toolWindow != null)
            {
                // Every call adds another subscription, so after repeated calls the handlers run
                // once for each call made.
                toolWindow.DockChanged += new EventHandler(OnToolWindowStyleChanged);
                toolWindow.StyleChanged += new EventHandler(OnToolWindowQuickContextMenuChanged);
                (toolWindow.Controls[0] as QuickLink).DisableQuickLinksForSummit(true);
            }
        }

        private void CloseAllButThisMenuEnabling()
        {
            // Enabled only when more than one document is open. For example, one open document
            // disables the item and two enable it.
            if (dockManager.ActiveDocuments.Count > 1)
            {
                menuItemCloseAllButThisOne.Enabled = true;
            }
            else
            {
                menuItemCloseAllButThisOne.Enabled = false;
            }
        }

        // This method added to disable other buttons when application type is trvview 
        private void DisableMenuItem()
        {
            // When appType is "02", this applies the same visibility changes as the BRIRORENView
            // block in EnableDisableReportsMenuItems.
            if (appType == "02")
            {
                menuItemSystem.Visible = false;
                menuItemSerialOperationsBrirorenViewOnly.Visible = true;
                menuItemToolbox.Visible = false;
            }
        }

        private void menuItemSolutionExplorer_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This function will enable the Print menu in the reports BRIRORENView.
        /// </summary>
        public void EnableTVPrint()
        {
            // This changes only the Enabled state. Visibility set by EnableMenuItems is left as it
            // is.
            menuItemPrint.Enabled = true;
        }

        /// <summary>
        /// This function will take care of loading the Personal Computer Setup details from the Local Datastore. 
        /// It will save into the respective global variable thereby a better perfornmance can be achieved.
        /// </summary>
        private void LoadPCData()
        {
            // Copies saved setup values into static members. Nothing is loaded if the DataSet is
            // null, has no tables or its first table has no rows.
            DataSet dsLocalSetupData = Renritia.Framework.ApplicationSettingsManager.GetPCSetupData();
            if (dsLocalSetupData != null && dsLocalSetupData.Tables.Count > 0 && dsLocalSetupData.Tables[0].Rows.Count > 0)
            {
                // Each setting is a row whose name column equals the setting's enum name, and the
                // value is read from the type column. Indexing [0] throws when that row is
                // missing, except for the two settings below that supply defaults.
                DataRow[] temperatureUnit = dsLocalSetupData.Tables[0].Select(ConstantResource.PCDataName + " = '" + ApplicationSettings.TemperatureUnit.ToString() + "'");
                // Enum.Parse is called with ignoreCase true, so the stored text may differ in case
                // from the enum member name.
                Members.TemperatureUnit = (Temperature)Enum.Parse(typeof(Temperature), temperatureUnit[0][ConstantResource.PCDataType].ToString(), true);
                DataRow[] pressux = dsLocalSetupData.Tables[0].Select(ConstantResource.PCDataName + " = '" + ApplicationSettings.PressureUnit.ToString() + "'");
                Members.PressureUnit = (Pressure)Enum.Parse(typeof(Pressure), pressux[0][ConstantResource.PCDataType].ToString(), true);
                DataRow[] dateunit = dsLocalSetupData.Tables[0].Select(ConstantResource.PCDataName + " = '" + ApplicationSettings.DateUnit.ToString() + "'");
                Members.DateUnit = (Date)Enum.Parse(typeof(Date), dateunit[0][ConstantResource.PCDataType].ToString(), true);
                // bool.Parse accepts only True or False in any case. Any other stored text throws
                // a FormatException.
                Members.IconsOnOff = bool.Parse(dsLocalSetupData.Tables[0].Select(ConstantResource.PCDataName + " = '" + ApplicationSettings.IconsOnOff.ToString() + "'")[0][ConstantResource.PCDataType].ToString());
                dsLocalSetupData.Tables[0].Select(ConstantResource.PCDataName + " = '" + ApplicationSettings.CommandOptions.ToString() + "'");
                UIManager.ReportsName = dsLocalSetupData.Tables[0].Select(ConstantResource.PCDataName + " = '" + ApplicationSettings.FalconSiteType.ToString() + "'")[0][ConstantResource.PCDataType].ToString();
                Members.PortID = dsLocalSetupData.Tables[0].Select(ConstantResource.PCDataName + " = '" + ApplicationSettings.COMPORT.ToString() + "'")[0][ConstantResource.PCDataType].ToString();
                DataRow[] connType = dsLocalSetupData.Tables[0].Select(ConstantResource.PCDataName + " = '" + ApplicationSettings.ConnectionType.ToString() + "'");
                if (connType != null && connType.Length > 0)
                {
                    // The value is read from column index 1 rather than by column name. A stored 0
                    // means Serial, and any other number means CAN.
                    Members.ConnectionType = Convert.ToInt32(connType[0][1]) == 0 ? ConnectionType.Serial : ConnectionType.CAN;
                }
                else
                {
                    Members.ConnectionType = ConnectionType.Serial;
                }
                DataRow[] pcCanChannel = dsLocalSetupData.Tables[0].Select(ConstantResource.PCDataName + " = '" + ApplicationSettings.CANChannel.ToString() + "'");
                if (pcCanChannel != null && pcCanChannel.Length > 0)
                {
                    Members.CANChannel = pcCanChannel[0][1].ToString();
                }
                else
                {
                    // If no CAN channel row exists, this fixed channel name is used.
                    Members.CANChannel = "PCAN_USB";
                }

                dsLocalSetupData.Tables[0].Select(ConstantResource.PCDataName + " = '" + ApplicationSettings.TTViewInputType.ToString() + "'");
                Members.TTQuicklink = bool.Parse(dsLocalSetupData.Tables[0].Select(ConstantResource.PCDataName + " = '" + ApplicationSettings.TTQuicklink.ToString() + "'")[0][ConstantResource.PCDataType].ToString());
                Members.TVQuicklink = bool.Parse(dsLocalSetupData.Tables[0].Select(ConstantResource.PCDataName + " = '" + ApplicationSettings.TVQuicklink.ToString() + "'")[0][ConstantResource.PCDataType].ToString());
                Members.ToolBar = bool.Parse(dsLocalSetupData.Tables[0].Select(ConstantResource.PCDataName + " = '" + ApplicationSettings.ToolBar.ToString() + "'")[0][ConstantResource.PCDataType].ToString());
                Members.StatusBar = bool.Parse(dsLocalSetupData.Tables[0].Select(ConstantResource.PCDataName + " = '" + ApplicationSettings.StatusBar.ToString() + "'")[0][ConstantResource.PCDataType].ToString());
                Members.ModeOfOperation = dsLocalSetupData.Tables[0].Select(ConstantResource.PCDataName + " = '" + ApplicationSettings.ModeOfOperation.ToString() + "'")[0][ConstantResource.PCDataType].ToString();
                // The Region row is looked up by a literal name and converted to an integer, and
                // it throws if the row is missing.
                Utilities.RegionData = Convert.ToInt32(dsLocalSetupData.Tables[0].Select(ConstantResource.PCDataName + " = 'Region'")[0][ConstantResource.PCDataType]);
                // Demo mode is switched on only for an exact, case-sensitive match of the mode
                // text.
                Utilities.glblnAppInDemoMode = Members.ModeOfOperation == "Demo Mode";
            }
        }

        /// <summary>
        /// This function will eanble/disable the selective menus based on whether the communication port is connected.
        /// </summary>
        /// <param name="value">True - Enable/ False - Disable.</param>
        private void CreateStandardController(bool value)
        {
            // value switches the device-dependent items on or off together.
            menuItemDownloadUSBPCCard.Enabled = value;
            menuItemViewCopyIntelliset.Enabled = value;
            menuItemIntelliset.Enabled = value;
            menuItemMaintenance.Enabled = value;
            menuItemReadWritePCCard.Enabled = value;
            menuItemOfflineStorageOperations.Enabled = value;
            menuItemOnlineCustomMessages.Enabled = value;
            // With a data link, the command and data recorder items are always enabled. Otherwise
            // they follow value like the rest.
            if (!Utilities.glblnIsDataLink)
            {
                menuItemCommands.Enabled = value;
                menuItemCommandTripStart.Enabled = value;
                menuItemOnlineDataRecorder.Enabled = value;
                menuItemDataRecorderMonitor.Enabled = value;
            }
            else
            {
                menuItemCommands.Enabled = true;
                menuItemCommandTripStart.Enabled = true;
                menuItemOnlineDataRecorder.Enabled = true;
                menuItemDataRecorderMonitor.Enabled = true;
            }
            ToolWindow toolWindow = dockManager.ToolWindows[typeof(QuickLink).FullName];
            if (toolWindow != null)
            {
                // As in EnableMenuItemForNonSummit, each call adds another subscription for both
                // handlers.
                toolWindow.DockChanged += new EventHandler(OnToolWindowStyleChanged);
                toolWindow.StyleChanged += new EventHandler(OnToolWindowQuickContextMenuChanged);
                (toolWindow.Controls[0] as QuickLink).DisableCategories(value);
                // The three toolbar buttons are updated only when the QuickLink window exists.
                // Otherwise they keep their previous state.
                toolBtnViewIntelliset.Enabled = value;			
                toolBtnIntelliset.Enabled = value;
                toolBtnMaintenance.Enabled = value;
            }
        }

        /// <summary>
        /// This function will refresh the opened screens when the common connectivity is specified.
        /// </summary>
        private void RefreshOtherScreens()
        {
            // Each open management window reloads its data. A window that is not open is skipped.
            ToolWindow toolWindow = dockManager.ToolWindows[typeof(UserManagement).FullName];
            if (toolWindow != null)
            {
                (toolWindow.Controls[0] as UserManagement).RefreshLoadUsers();
            }
            toolWindow = dockManager.ToolWindows[typeof(AuditManagement).FullName];
            if (toolWindow != null)
            {
                (toolWindow.Controls[0] as AuditManagement).RefreshAuditRecords();
            }
           
            toolWindow = dockManager.ToolWindows[ReportsType.CreateEditDotSetFile.ToString()];
            if (toolWindow != null)
            {
                DataMicroprocessorSetup dotsetWindow = (toolWindow.Controls[0] as DataMicroprocessorSetup);
                // The set-file screen is reloaded only when it is in neither fast download mode.
                // Either fast download mode leaves it, and its cursor, unchanged.
                if (dotsetWindow.SetupModes != EnumSetupModes.Fast_Download && dotsetWindow.SetupModes != EnumSetupModes.Fast_DownloadZAX )
                {
                    dotsetWindow.ReloadScreen();
                    // The cursor is reset after ReloadScreen returns.
                    dotsetWindow.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// This method will display the cannot find the device message for USBCAN driver uninstallation
        /// </summary>
        private void DriverNotFound()
        {
            // The first call only sets the flag without showing anything. Each later call shows
            // the warning, because this method never clears the flag.
            if (MessageAdapter.isMessage)
            {
                MessageBox.Show(MdiParent, MessageResource.ValidationForCCNDrivers, ControllerAdapter.strAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageAdapter.isMessage = true;
            }
        }

        /// <summary>
        /// This method will create the registry entry of the PcCGoCls driver service when it is not present.
        /// </summary>
        private void CheckRegistry()
        {
            try
            {
                // The service key is created only when it is missing. An existing key is left
                // untouched, even if some of its values are absent.
                RegistryKey driverKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\PcCGoCls");
                if (driverKey == null)
                {
                    // Writing under HKEY_LOCAL_MACHINE normally needs elevated rights. Any
                    // exception, including access denial, is swallowed by the empty catch below,
                    // and no message is shown.
                    driverKey = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\PcCGoCls");
                    driverKey.SetValue("DisplayName", "PcCGoCls", RegistryValueKind.String);
                    // A single byte array is reused for every DWORD value, so the order matters.
                    // Each SetValue stores the byte as it is at that moment. ErrorControl gets 0
                    // from the zero-filled new array.
                    byte[] keyValue = new byte[1];
                    driverKey.SetValue("ErrorControl", (int)keyValue[0], RegistryValueKind.DWord);
                    driverKey.SetValue("ImagePath", @"\SystemRoot\PcCGoCls.sys", RegistryValueKind.String);
                    // Start is written as the DWORD 3, then Type as the DWORD 1.
                    keyValue[0] = 3;
                    driverKey.SetValue("Start", (int)keyValue[0], RegistryValueKind.DWord);
                    keyValue[0] = 1;
                    driverKey.SetValue("Type", (int)keyValue[0], RegistryValueKind.DWord);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
