using System;
using System.Collections.Generic;
using System.Globalization;

namespace Renritia.Common
{
    public partial class Utilities
    {
        /// <summary>
        /// The UI culture the user chose; worker threads take it over.
        /// </summary>
        public static CultureInfo dynamicCulture = CultureInfo.CurrentUICulture;

        /// <summary>
        /// Controller generation read from the unit (0 while unknown).
        /// </summary>
        public static int GenType;

        public static bool ISLatestAPX;
        public static bool IsNewNDTPModel;
        public static bool IsSCF48NDTPModel;
        public static bool IsSCF53NDTPModel;

        public static string currentModelNumber = string.Empty;
        public static string SelbeRelVersion = string.Empty;

        /// <summary>
        /// Elements the user picked for the monitor's custom view.
        /// </summary>
        public static Dictionary<SectionElement, string> iCustomViewItems = new Dictionary<SectionElement, string>();

        /// <summary>
        /// Seconds since 1 January 2009 (the controller clock) to a date.
        /// </summary>
        public static DateTime ZenithManagedDateTimeConvertor(uint time)
        {
            return new DateTime(2009, 1, 1, 0, 0, 0).AddSeconds(time);
        }
    }
}
