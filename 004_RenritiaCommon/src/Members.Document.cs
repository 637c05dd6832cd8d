namespace Renritia.Common
{
    public partial class Members
    {
        /// <summary>
        /// Set when the open download comes from a multi-temperature unit (a model number ending
        /// in 2 or 3).
        /// </summary>
        public static bool IsMultiTempDownload;
    }
}
