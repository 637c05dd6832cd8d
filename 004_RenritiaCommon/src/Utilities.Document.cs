using System.Collections.Generic;

namespace Renritia.Common
{
    public partial class Utilities
    {
        /// <summary>
        /// Set while the open data file is an advanced or data-link download (.dcx), clear for the
        /// .zdx and .zax formats.
        /// </summary>
        public static bool glblnIsDCXFile;

        /// <summary>
        /// Set while the open data file is a data-link download.
        /// </summary>
        public static bool glblnIsSummitDCXFile;

        /// <summary>
        /// The format of the data file last opened, as the name of its DCXFormatType.
        /// </summary>
        public static string checkFormat = string.Empty;

        /// <summary>
        /// Set when the diagnosis marker file is present: diagnosis-only events stay in the reports.
        /// </summary>
        public static bool blnIsDiagMode;

        /// <summary>
        /// Set while a .zax report is being exported.
        /// </summary>
        public static bool isZAXExport;

        /// <summary>
        /// Model numbers of the advanced ultra family; a model number they start with is looked
        /// up with a trailing "0".
        /// </summary>
        public static List<string> AdvUltModelList = new List<string>();
    }
}
