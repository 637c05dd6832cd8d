namespace Renritia.UI.Properties
{
    using System.Reflection;
    using System.Resources;
    using System.Diagnostics;
    using System.Globalization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;

    [DebuggerNonUserCode, CompilerGenerated, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Zenith.UI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap AboutDialog
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("AboutDialog", resourceCulture);
            }
        }

        internal static Bitmap Add
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Add", resourceCulture);
            }
        }

        internal static Bitmap Ascending
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Ascending", resourceCulture);
            }
        }

        internal static Bitmap AuditManagement
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("AuditManagement", resourceCulture);
            }
        }

        internal static Bitmap Carrier_Sellenix
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Carrier_Sellenix", resourceCulture);
            }
        }

        internal static Bitmap CarrierPCCard
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("CarrierPCCard", resourceCulture);
            }
        }

        internal static Bitmap ChangePassword
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ChangePassword", resourceCulture);
            }
        }

        internal static Bitmap ClearAll
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ClearAll", resourceCulture);
            }
        }

        internal static Bitmap CloseIcon
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("CloseIcon", resourceCulture);
            }
        }

        internal static Bitmap Commands
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Commands", resourceCulture);
            }
        }

        internal static Bitmap CommandTripStart
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("CommandTripStart", resourceCulture);
            }
        }

        internal static Bitmap ComponentTestMode
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ComponentTestMode", resourceCulture);
            }
        }

        internal static Bitmap Configuration
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Configuration", resourceCulture);
            }
        }

        internal static Bitmap Connected
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Connected", resourceCulture);
            }
        }

        internal static Bitmap ConnectedInMainform
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ConnectedInMainform", resourceCulture);
            }
        }

        internal static Bitmap CustomMessages
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("CustomMessages", resourceCulture);
            }
        }

        internal static Bitmap DataMicroprocessorSetup
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("DataMicroprocessorSetup", resourceCulture);
            }
        }

        internal static Bitmap DataRecorderDownload
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("DataRecorderDownload", resourceCulture);
            }
        }

        internal static Bitmap DataRecorderMonitor
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("DataRecorderMonitor", resourceCulture);
            }
        }

        internal static Bitmap Decending
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Decending", resourceCulture);
            }
        }

        internal static Bitmap Disconnected
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Disconnected", resourceCulture);
            }
        }

        internal static Bitmap Down
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Down", resourceCulture);
            }
        }

        internal static Bitmap DownloadUSBPCCard
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("DownloadUSBPCCard", resourceCulture);
            }
        }

        internal static Bitmap Folder
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Folder", resourceCulture);
            }
        }

        internal static Bitmap GetModuleVersion
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("GetModuleVersion", resourceCulture);
            }
        }

        internal static Bitmap Info
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Info", resourceCulture);
            }
        }

        internal static Bitmap InfoSmall
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("InfoSmall", resourceCulture);
            }
        }

        internal static Bitmap Intelliset
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Intelliset", resourceCulture);
            }
        }

        internal static Bitmap Left
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Left", resourceCulture);
            }
        }

        internal static Bitmap LeftMost
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("LeftMost", resourceCulture);
            }
        }

        internal static Bitmap lefty
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("lefty", resourceCulture);
            }
        }

        internal static Bitmap Login
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Login", resourceCulture);
            }
        }

        internal static Bitmap Maintenance
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Maintenance", resourceCulture);
            }
        }

        internal static Bitmap MicroprocessorInfo
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("MicroprocessorInfo", resourceCulture);
            }
        }

        internal static Bitmap MicroprocessorMonitor
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("MicroprocessorMonitor", resourceCulture);
            }
        }

        internal static Bitmap MicroprocessorOverride
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("MicroprocessorOverride", resourceCulture);
            }
        }

        internal static Bitmap OfflineStorageOperations
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("OfflineStorageOperations", resourceCulture);
            }
        }

        internal static Bitmap OnlineConfiguration
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("OnlineConfiguration", resourceCulture);
            }
        }

        internal static Bitmap OnlineCustomMessages
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("OnlineCustomMessages", resourceCulture);
            }
        }

        internal static Bitmap OnlineDataRecorder
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("OnlineDataRecorder", resourceCulture);
            }
        }

        internal static Bitmap OnlineFunctional
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("OnlineFunctional", resourceCulture);
            }
        }

        internal static Bitmap OnlineMeters
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("OnlineMeters", resourceCulture);
            }
        }

        internal static Bitmap OnlinePrinter
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("OnlinePrinter", resourceCulture);
            }
        }

        internal static Bitmap PCMCIA1
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("PCMCIA1", resourceCulture);
            }
        }

        internal static Bitmap PCSetUp
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("PCSetUp", resourceCulture);
            }
        }

        internal static Bitmap PrintHeaderImage
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("PrintHeaderImage", resourceCulture);
            }
        }

        internal static Bitmap PrintHeaderImage__APX
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("PrintHeaderImage__APX", resourceCulture);
            }
        }

        internal static Bitmap PrintHeaderImage_New
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("PrintHeaderImage_New", resourceCulture);
            }
        }

        internal static Bitmap PrintHeaderImage_Summit
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("PrintHeaderImage_Summit", resourceCulture);
            }
        }

        internal static Bitmap PrivilegeList
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("PrivilegeList", resourceCulture);
            }
        }

        internal static Bitmap ProductionLineScreen
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ProductionLineScreen", resourceCulture);
            }
        }

        internal static Bitmap ProgramAdvanceMicro
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ProgramAdvanceMicro", resourceCulture);
            }
        }

        internal static Bitmap RefreshDisable
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("RefreshDisable", resourceCulture);
            }
        }

        internal static Bitmap RefreshEnable
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("RefreshEnable", resourceCulture);
            }
        }

        internal static Bitmap Reports
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Reports", resourceCulture);
            }
        }

        internal static Bitmap Right
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Right", resourceCulture);
            }
        }

        internal static Bitmap RightArrow
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("RightArrow", resourceCulture);
            }
        }

        internal static Bitmap RightMost
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("RightMost", resourceCulture);
            }
        }

        internal static Bitmap Search
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Search", resourceCulture);
            }
        }

        internal static Bitmap SearchIcon
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("SearchIcon", resourceCulture);
            }
        }

        internal static Bitmap SerialPortCheck
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("SerialPortCheck", resourceCulture);
            }
        }

        internal static Bitmap ServiceMode
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ServiceMode", resourceCulture);
            }
        }

        internal static Bitmap SetNewMicroHours
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("SetNewMicroHours", resourceCulture);
            }
        }

        internal static Bitmap SupraPreInspection
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("SupraPreInspection", resourceCulture);
            }
        }

        internal static Bitmap TabConfiguration
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("TabConfiguration", resourceCulture);
            }
        }

        internal static Bitmap TabEvents
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("TabEvents", resourceCulture);
            }
        }

        internal static Bitmap TabFunctional
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("TabFunctional", resourceCulture);
            }
        }

        internal static Bitmap TabInterval
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("TabInterval", resourceCulture);
            }
        }

        internal static Bitmap TabMessages
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("TabMessages", resourceCulture);
            }
        }

        internal static Bitmap TabMeters
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("TabMeters", resourceCulture);
            }
        }

        internal static Bitmap TabOption
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("TabOption", resourceCulture);
            }
        }

        internal static Bitmap TabPrinter
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("TabPrinter", resourceCulture);
            }
        }

        internal static Bitmap TabSensors
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("TabSensors", resourceCulture);
            }
        }

        internal static Bitmap BRIROREN_Tech
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("BRIROREN_Tech", resourceCulture);
            }
        }

        internal static Bitmap BRIROREN_Tech_Spalsh
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("BRIROREN_Tech_Spalsh", resourceCulture);
            }
        }

        internal static Bitmap BRIROREN_View
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("BRIROREN_View", resourceCulture);
            }
        }

        internal static Bitmap BRIROREN_View_Splash
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("BRIROREN_View_Splash", resourceCulture);
            }
        }

        internal static Bitmap SelbeRelExport
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("SelbeRelExport", resourceCulture);
            }
        }

        internal static Bitmap SelbeRelPrint
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("SelbeRelPrint", resourceCulture);
            }
        }

        internal static Bitmap Up
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Up", resourceCulture);
            }
        }

        internal static Bitmap USB2_64x64
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("USB2-64x64", resourceCulture);
            }
        }

        internal static Bitmap UserManagement
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("UserManagement", resourceCulture);
            }
        }

        internal static Bitmap ValidateCarrierUSB
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ValidateCarrierUSB", resourceCulture);
            }
        }

        internal static Bitmap ViewIntelliset
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ViewIntelliset", resourceCulture);
            }
        }

        internal static Bitmap ZipFile
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ZipFile", resourceCulture);
            }
        }
    }
}
