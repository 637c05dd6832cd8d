/*
 * Process-wide static boolean flags that any code can read or set; each one starts false.
 */
namespace Renritia.UI
{
    sealed class PrintDependency
    {
        public static bool ProductFreshOff;
        public static bool IsSSParamTogether = false;
        public static bool IsCityPiekMode = false;
        public static bool IsCityPiekModeTimer = false;
    }
}
