using System;
using System.Globalization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Renritia.Common.Resources;

namespace Renritia.Common
{
    /// <summary>
    /// The members of Utilities that the screens (007) use: the program-wide flags they share and
    /// the helpers they call.
    /// </summary>
    public partial class Utilities
    {
        #region Program-wide flags

        /// <summary>
        /// The program runs in demo mode: no controller is talked to.
        /// </summary>
        public static bool glblnAppInDemoMode = false;

        /// <summary>
        /// The range-protect parameters of the loaded settings have been read.
        /// </summary>
        public static bool glblnRangeProtectLoaded = false;

        /// <summary>
        /// The connected controller talks DataLink.
        /// </summary>
        public static bool glblnIsDataLink = false;

        /// <summary>
        /// The selected offline device is write protected.
        /// </summary>
        public static bool glblnIsWriteProtected = false;

        /// <summary>
        /// The default settings of the model are loaded rather than a file's.
        /// </summary>
        public static bool glblnIsDefaultSettings = false;

        /// <summary>
        /// The ZAX tabular view is being exported (to PDF or Excel).
        /// </summary>
        public static bool isZAXPDForExcelExport = false;

        /// <summary>
        /// The sensors and events tabular view is being exported.
        /// </summary>
        public static bool isSensorEventsTabExport = false;

        /// <summary>
        /// The reports' sensor filter has been applied.
        /// </summary>
        public static bool isSelectSensorFilter = false;

        /// <summary>
        /// The reports' events filter has been applied.
        /// </summary>
        public static bool isSelectEventsFilter = false;

        /// <summary>
        /// The computer belongs to the company's domain (unlocks the advanced device operations).
        /// </summary>
        public static bool isInCarrierDomain = false;

        /// <summary>
        /// IntelliSet files open in view mode.
        /// </summary>
        public static bool glblnLaunchIntellisetViewMode = false;

        /// <summary>
        /// The user cancelled the model picker.
        /// </summary>
        public static bool glblnIsSelectModelCancelled = false;

        /// <summary>
        /// The main window is minimized.
        /// </summary>
        public static bool glblnisAppMinimized = false;

        /// <summary>
        /// The USB page is being loaded.
        /// </summary>
        public static bool glblnPageLoadUSB = false;

        /// <summary>
        /// The program runs on a 64-bit system.
        /// </summary>
        public static bool glblnIs64Bit = false;

        /// <summary>
        /// The Summit model ("Standard 16" or "Standard 32") of the settings, or null.
        /// </summary>
        public static string glSummitModelNum = null;

        /// <summary>
        /// The name the trailer ID goes by on the connected controller.
        /// </summary>
        public static string glstrTrailerIDString = "Trailer ID";

        /// <summary>
        /// The model family chosen in the setup screen (0, 1 or 2).
        /// </summary>
        public static int glbiModelFamilySelected = 0;

        /// <summary>
        /// The number of USB devices shown.
        /// </summary>
        public static int glbIntUSBCount = 0;

        /// <summary>
        /// The size in bytes of the files to be written to a device.
        /// </summary>
        public static long totalDirSize = 0;

        /// <summary>
        /// The program's settings file (SelbeRel.ini in the common folder).
        /// </summary>
        public static IniFile glIniFileObj;

        #endregion

        #region Element functions

        /// <summary>
        /// Runs a function of the context's element. Each function handler of the element names a
        /// class (Property, default PropertyHandlers) in an assembly (Assembly, default this one);
        /// for the events OnSave, OnShow, OnValueChange and OnClick the handler names the method,
        /// for any other function the method has the function's name. The method takes the
        /// context; a handler whose class or method is not there is passed over.
        /// </summary>
        public static void ExecuteFunction(Enumerations.EnumFunction function, Context context)
        {
            if (context.Element == null)
            {
                return;
            }
            ISectionElementFunctionHandler[] handlers = context.Element.GetFunctionHandlers();
            if (handlers == null)
            {
                return;
            }
            foreach (ISectionElementFunctionHandler handler in handlers)
            {
                string methodName = HandlerMethodName(handler, function);
                if (string.IsNullOrEmpty(methodName))
                {
                    continue;
                }
                Type handlerType = typeof(PropertyHandlers);
                if (!string.IsNullOrEmpty(handler.Property))
                {
                    string typeName = string.IsNullOrEmpty(handler.Assembly) ? handler.Property : handler.Property + ", " + handler.Assembly;
                    handlerType = Type.GetType(typeName, false);
                }
                MethodInfo method = handlerType == null ? null : handlerType.GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, new Type[] { typeof(Context) }, null);
                if (method == null)
                {
                    continue;
                }
                object target = method.IsStatic ? null : Activator.CreateInstance(handlerType);
                method.Invoke(target, new object[] { context });
            }
        }

        private static string HandlerMethodName(ISectionElementFunctionHandler handler, Enumerations.EnumFunction function)
        {
            switch (function.ToString())
            {
                case "OnSave":
                    return handler.OnSave;
                case "OnShow":
                    return handler.OnShow;
                case "OnValueChange":
                    return handler.OnValueChange;
                case "OnClick":
                    return handler.OnClick;
                default:
                    return function.ToString();
            }
        }

        #endregion

        #region Conversions

        /// <summary>
        /// A Celsius value as text in the unit chosen by the user (one decimal in Fahrenheit);
        /// text that is not a number is given back as it is.
        /// </summary>
        public static string ConvertTemp(ISectionElement element, string value)
        {
            double celsius;
            if (Members.TemperatureUnit != Enumerations.Temperature.FAHRENHEIT
                || !double.TryParse(value, NumberStyles.Number, culture, out celsius))
            {
                return value;
            }
            return Math.Round(celsius * 1.8 + 32, 1).ToString(culture);
        }

        /// <summary>
        /// A psig value as text in the unit chosen by the user (bars or kPa, two decimals); text
        /// that is not a number is given back as it is.
        /// </summary>
        public static string ConvertPressure(ISectionElement element, string value)
        {
            double psig;
            if (!double.TryParse(value, NumberStyles.Number, culture, out psig))
            {
                return value;
            }
            if (Members.PressureUnit == Enumerations.Pressure.BARS)
            {
                return Math.Round(psig / 14.503, 2).ToString(culture);
            }
            if (Members.PressureUnit == Enumerations.Pressure.KPa)
            {
                return Math.Round(psig * 6.894757, 2).ToString(culture);
            }
            return value;
        }

        /// <summary>
        /// A number of minutes as whole hours (e.g. 150 gives "2"); text that is not a whole number
        /// is given back as it is.
        /// </summary>
        public static string ConvertMinuteToHour(ISectionElement element, string value)
        {
            int minutes;
            if (!int.TryParse(value, NumberStyles.Integer, culture, out minutes))
            {
                return value;
            }
            return (minutes / 60).ToString(culture);
        }

        /// <summary>
        /// The time a controller of this product counts in seconds from 1 January 2009.
        /// </summary>
        public static DateTime RenritiaManagedDateTimeConvertor(uint seconds)
        {
            return new DateTime(2009, 1, 1, 0, 0, 0).AddSeconds(seconds);
        }

        /// <summary>
        /// An XML document as UTF-8 bytes (to be stored in the profile database).
        /// </summary>
        public static byte[] XmlToByte(XmlDocument document)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                document.Save(stream);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// The XML document stored as bytes by XmlToByte.
        /// </summary>
        public static XmlDocument ByteToXml(byte[] data)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            using (MemoryStream stream = new MemoryStream(data))
            {
                document.Load(stream);
            }
            return document;
        }

        #endregion

        #region Files and text

        /// <summary>
        /// The size in bytes of a file, or of all the files under a folder.
        /// </summary>
        public static long GetDirectorySize(string path)
        {
            if (File.Exists(path))
            {
                return new FileInfo(path).Length;
            }
            long size = 0;
            if (Directory.Exists(path))
            {
                foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                {
                    size += new FileInfo(file).Length;
                }
            }
            return size;
        }

        /// <summary>
        /// Clears the read-only attribute of a file, so that it can be overwritten; nothing when the
        /// file is not there.
        /// </summary>
        public static void RemoveReadOnlyAttribute(string filePath)
        {
            if (File.Exists(filePath))
            {
                FileAttributes attributes = File.GetAttributes(filePath);
                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(filePath, attributes & ~FileAttributes.ReadOnly);
                }
            }
        }

        /// <summary>
        /// A file size as text: bytes below 1 KB, else KB below 1 MB, else MB (two decimals).
        /// </summary>
        public static string GetSize(long bytes)
        {
            if (bytes < 1024)
            {
                return bytes.ToString(culture) + " Bytes";
            }
            if (bytes < 1024 * 1024)
            {
                return (bytes / 1024.0).ToString("0.00", culture) + " KB";
            }
            return (bytes / (1024.0 * 1024.0)).ToString("0.00", culture) + " MB";
        }

        /// <summary>
        /// Deletes the files that the report viewer left in the user's isolated storage.
        /// </summary>
        public static void DeleteIsolatedStorageData()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForDomain())
            {
                foreach (string file in store.GetFileNames("*"))
                {
                    store.DeleteFile(file);
                }
            }
        }

        /// <summary>
        /// A report definition (.rdlc) whose fixed texts are replaced by their entries in
        /// ControlResource; null when the file is not there.
        /// </summary>
        public static XmlDocument LocalizeReport(string reportPath)
        {
            if (!File.Exists(reportPath))
            {
                return null;
            }
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(reportPath);
            foreach (XmlNode node in document.GetElementsByTagName("Value"))
            {
                string text = node.InnerText;
                if (text.Length == 0 || text.StartsWith("="))
                {
                    continue;
                }
                string localized = ControlResource.ResourceManager.GetString(text, ControlResource.Culture);
                if (!string.IsNullOrEmpty(localized))
                {
                    node.InnerText = localized;
                }
            }
            return document;
        }

        /// <summary>
        /// True when the text holds letters and digits only (and is not empty).
        /// </summary>
        public static bool IsAlphaNumeric(string text)
        {
            return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, "^[A-Za-z0-9]+$");
        }

        /// <summary>
        /// True when the text holds letters, digits and spaces only (and is not empty).
        /// </summary>
        public static bool IsAlphaNumericWhiteSpace(string text)
        {
            return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, "^[A-Za-z0-9 ]+$");
        }

        #endregion
    }
}
