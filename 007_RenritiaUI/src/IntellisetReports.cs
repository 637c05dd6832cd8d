using System;
using ActiproSoftware.UIStudio.Dock;
using Renritia.Common;
using static Renritia.Common.Enumerations;

namespace Renritia.UI
{
    /// <summary>
    /// Prints the IntelliSet reports (current IntelliSets, dealer and customer worksheets) of the
    /// settings shown in the dock manager's selected setup window, through the report viewer.
    /// </summary>
    public class IntellisetReports
    {
        private readonly DockManager dockManager;

        public IntellisetReports(DockManager dockManager)
        {
            this.dockManager = dockManager;
        }

        /// <summary>
        /// Builds the report of that type for the given number of IntelliSets and shows or prints
        /// it, as the PC setup's print mode says.
        /// </summary>
        public void PrintIntellisetReport(IntellisetReportType reportType, int noOfIntellisets, string intelliset1Name)
        {
            try
            {
                using (ReportViewer reportViewer = new ReportViewer(noOfIntellisets, dockManager, reportType, intelliset1Name))
                {
                    reportViewer.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
    }
}
