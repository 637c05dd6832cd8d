/*
 * Routes a print or print-preview request to the report view that is the selected document in the
 * docking manager, choosing the view by the document's key. Graph reports print at once. Text,
 * tabular and ZAX views first show a range-selection dialog and stop if it is cancelled. Any other
 * key opens a general printing dialog. The shared Members.PrintMode setting decides print versus
 * preview, and the main form's ExportEntireFile value is read only after the range dialog has
 * closed.
 */
using System.Windows.Forms;
using Renritia.Common;

namespace Renritia.UI
{
    internal sealed class Print
    {
        /// <summary>
        /// Passed to the range dialogs; its ExportEntireFile value is read at print time.
        /// </summary>
        private MainForm mainForm;

        /// <summary>
        /// constructor is used to init objects
        /// </summary>
        public Print(MainForm mainForm)
        {
            this.mainForm = mainForm;
        }

        #region public methods

        /// <summary>
        /// public method to call printing dialog
        /// </summary>
        public void printDialog(ActiproSoftware.UIStudio.Dock.DockManager dockManager)
        {
            // With no selected document, neither method does anything.
            ActiproSoftware.UIStudio.Dock.TabbedMdiWindow document = dockManager.SelectedDocument;
            if ((document != null))
            {

                // The document key is also used as the key of the tool window whose first control
                // is the report view.
                if (document.Key == "Temperature" || document.Key == "Pressure" || document.Key == "Voltage" || document.Key == "Percent" ||
                    document.Key == "Current" || document.Key == "RPM" || document.Key == "AllSensors")
                {
                    // The view is the first control in the tool window that has the same key as
                    // the selected document.
                    Reports_GraphView control = dockManager.ToolWindows[document.Key.ToString()].Controls[0] as Reports_GraphView;
                    // In this branch any mode other than Print falls through to preview.
                    if (Members.PrintMode == Enumerations.Printing.Print )
                    {
                        control.PrintGraph(true);
                    }
                    else
                    {
                        //Print Preview
                        control.PrintGraph(false);
                    }
                }
                else if (document.Key == "TextView_SensorsAndEvents" || document.Key == "TextView_Sensors" || document.Key == "TextView_Events")
                {
                    Reports_TextView control = dockManager.ToolWindows[document.Key.ToString()].Controls[0] as Reports_TextView;
                    // The dialog is shown modally, and its result field is read after it has been
                    // disposed.
                    Reports_RangeSelect frm = new Reports_RangeSelect(control, mainForm, false);
                    frm.ShowDialog();
                    frm.Dispose();

                    //Check the result
                    if (frm.result == DialogResult.Cancel)
                    {
                        // A cancelled range selection ends the request without printing.
                        return;
                    }

                    if (Members.PrintMode == Enumerations.Printing.Print)
                    {
                        // The first argument picks print (true) or preview (false).
                        // ExportEntireFile is read after the range dialog has closed.
                        control.PrintText(true,mainForm.ExportEntireFile); 
                    }
                    else
                    {
                        //Print Preview
                        control.PrintText(false, mainForm.ExportEntireFile); 
                    }
                }
                else if (document.Key == "TextView_TabularView")
                {
                    ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow = dockManager.ToolWindows[document.Key.ToString()];
                    Reports_TabularEventsSensors control = null;
                    control = toolWindow.Controls[0] as Reports_TabularEventsSensors;
                    Reports_RangeSelect frm = new Reports_RangeSelect(control, mainForm, false);
                    frm.ShowDialog();
                    frm.Dispose();

                    //Check the result
                    if (frm.result == DialogResult.Cancel)
                    {
                        return;
                    }

                        // Unlike the graph and text branches, only Print and PrintPreview act
                        // here; any other mode does nothing.
                        if (Members.PrintMode == Enumerations.Printing.Print)
                        {
                            control.PrintEntireTabularFile(mainForm.ExportEntireFile);
                        }
                        else if (Members.PrintMode == Enumerations.Printing.PrintPreview)
                        {
                            //Print Preview
                            control.ShowPrintPreview(mainForm.ExportEntireFile);
                        }
                }
                else if (document.Key == "TextView_TabularZAXView")
                {
                    Reports_ZAX control = dockManager.ToolWindows[document.Key.ToString()].Controls[0] as Reports_ZAX;
                    // The flag is true only while the range dialog is open. It is cleared before
                    // the cancel check, so a cancel returns with it already false.
                    Utilities.isZAXExport = true;
                    Reports_RangeSelect frm = new Reports_RangeSelect(control, mainForm, false);
                    frm.ShowDialog();
                    frm.Dispose();
                    Utilities.isZAXExport = false;
                    //Check the result
                    if (frm.result == DialogResult.Cancel)
                    {
                        return;
                    }
                    // It is set again only for the print or preview call and cleared right after
                    // it.
                    Utilities.isZAXExport = true;
                        if (Members.PrintMode == Enumerations.Printing.Print)
                        {
                            control.PrintEntireTabularFile(mainForm.ExportEntireFile);
                        }
                        else if (Members.PrintMode == Enumerations.Printing.PrintPreview)
                        {
                            //Print Preview
                            control.ShowPrintPreview(mainForm.ExportEntireFile);
                        }
                    Utilities.isZAXExport = false;
                }
                else
                {
                    // Any key not matched above goes to the general printing dialog, built from
                    // the same docking manager.
                    PrintingDialog frm = new PrintingDialog(dockManager);
                    frm.DisplayDialog(false);
                }
            }
        }

        /// <summary>
        /// public method to call Intelliset printing dialog.
        /// </summary>
        public void PrintIntellisetDialog(ActiproSoftware.UIStudio.Dock.DockManager dockManager)
        {
            // This opens only when a document is selected; the dialog receives the docking manager
            // itself.
            if ((dockManager.SelectedDocument != null))
            {
                PrintIntellisetDialog frm = new PrintIntellisetDialog(dockManager);
                frm.ShowDialog();
            }
        }

        #endregion 
    }
}
