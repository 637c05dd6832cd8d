using System;
using System.Collections.Generic;
using System.IO;

namespace Renritia.Common
{
    public partial class Members
    {
        /// <summary>
        /// The CAN adapter the user chose: "KVASER" or "PCAN_USB" (empty while none is chosen).
        /// </summary>
        public static string CANChannel = string.Empty;

        /// <summary>
        /// Development model numbers (key) and the model each stands for (value), from the
        /// engineering file.
        /// </summary>
        public static Dictionary<string, string> EngFileDevModelsNew = new Dictionary<string, string>();

        /// <summary>
        /// Set when the model the unit had before a model change was the blank model.
        /// </summary>
        public static bool IsPrevModelBlank;

        public static bool isDefaultConfigChecked;
        public static bool isPreviousConfigChecked;

        /// <summary>
        /// True when the driver library of the named CAN adapter ("KVASER" or "PCAN_USB") is
        /// installed beside the program.
        /// </summary>
        public static bool IsCANDriverDllFound(string canChannel)
        {
            string dllName = null;
            if (canChannel == "KVASER")
            {
                dllName = "canlibCLSNET.dll";
            }
            else if (canChannel == "PCAN_USB")
            {
                dllName = "Peak.Can.Basic.dll";
            }
            return dllName != null && File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dllName));
        }
    }
}
