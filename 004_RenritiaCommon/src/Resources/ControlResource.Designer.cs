namespace Renritia.Common.Resources
{
    using System;


    /// A strongly-typed resource class, for looking up localized strings, etc.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ControlResource
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ControlResource()
        {
        }

        /// Returns the cached ResourceManager instance used by this class.
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Renritia.Common.Resources.ControlResource", typeof(ControlResource).Assembly);
                }
                return resourceMan;
            }
        }

        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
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

        public static string About
        {
            get
            {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }

        public static string AddUser
        {
            get
            {
                return ResourceManager.GetString("AddUser", resourceCulture);
            }
        }

        public static string AddUser_AddUser_Text
        {
            get
            {
                return ResourceManager.GetString("AddUser_AddUser_Text", resourceCulture);
            }
        }

        public static string AddUser_btnCancel_Text
        {
            get
            {
                return ResourceManager.GetString("AddUser_btnCancel_Text", resourceCulture);
            }
        }

        public static string AddUser_btnSave_Text
        {
            get
            {
                return ResourceManager.GetString("AddUser_btnSave_Text", resourceCulture);
            }
        }

        public static string AddUser_chkStatus_Text
        {
            get
            {
                return ResourceManager.GetString("AddUser_chkStatus_Text", resourceCulture);
            }
        }
        public static string AddUser_lblPassword_Text
        {
            get
            {
                return ResourceManager.GetString("AddUser_lblPassword_Text", resourceCulture);
            }
        }

        public static string AddUser_lblSecurityLevel_Text
        {
            get
            {
                return ResourceManager.GetString("AddUser_lblSecurityLevel_Text", resourceCulture);
            }
        }

        public static string AddUser_lblUserName_Text
        {
            get
            {
                return ResourceManager.GetString("AddUser_lblUserName_Text", resourceCulture);
            }
        }

        public static string AuditManagement
        {
            get
            {
                return ResourceManager.GetString("AuditManagement", resourceCulture);
            }
        }

        public static string AuditManagement_AuditList_Text
        {
            get
            {
                return ResourceManager.GetString("AuditManagement_AuditList_Text", resourceCulture);
            }
        }
        public static string AuditManagement_btnDeleteAllAudits_Text
        {
            get
            {
                return ResourceManager.GetString("AuditManagement_btnDeleteAllAudits_Text", resourceCulture);
            }
        }

        public static string AuditManagement_btnDeleteAudits_Text
        {
            get
            {
                return ResourceManager.GetString("AuditManagement_btnDeleteAudits_Text", resourceCulture);
            }
        }

        public static string AuditManagement_btnSearchAudits_Text
        {
            get
            {
                return ResourceManager.GetString("AuditManagement_btnSearchAudits_Text", resourceCulture);
            }
        }

        public static string AuditManagement_dgAudits_AuditID_HeaderText
        {
            get
            {
                return ResourceManager.GetString("AuditManagement_dgAudits_AuditID_HeaderText", resourceCulture);
            }
        }
        public static string AuditManagement_dgAudits_AuditOperation_HeaderText
        {
            get
            {
                return ResourceManager.GetString("AuditManagement_dgAudits_AuditOperation_HeaderText", resourceCulture);
            }
        }

        public static string AuditManagement_dgAudits_AuditUserName_HeaderText
        {
            get
            {
                return ResourceManager.GetString("AuditManagement_dgAudits_AuditUserName_HeaderText", resourceCulture);
            }
        }

        public static string AuditManagement_dgAudits_UpdatedOn_HeaderText
        {
            get
            {
                return ResourceManager.GetString("AuditManagement_dgAudits_UpdatedOn_HeaderText", resourceCulture);
            }
        }
        public static string AuditManagement_grpAudit_Text
        {
            get
            {
                return ResourceManager.GetString("AuditManagement_grpAudit_Text", resourceCulture);
            }
        }

        public static string AuditManagement_grpAuditFilter_Text
        {
            get
            {
                return ResourceManager.GetString("AuditManagement_grpAuditFilter_Text", resourceCulture);
            }
        }

        public static string AuditManagement_lblAuditFromDate_Text
        {
            get
            {
                return ResourceManager.GetString("AuditManagement_lblAuditFromDate_Text", resourceCulture);
            }
        }
        public static string AuditManagement_lblAuditOperations_Text
        {
            get
            {
                return ResourceManager.GetString("AuditManagement_lblAuditOperations_Text", resourceCulture);
            }
        }

        public static string AuditManagement_lblAuditToDate_Text
        {
            get
            {
                return ResourceManager.GetString("AuditManagement_lblAuditToDate_Text", resourceCulture);
            }
        }

        public static string Back
        {
            get
            {
                return ResourceManager.GetString("Back", resourceCulture);
            }
        }

        public static string Cancel
        {
            get
            {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        public static string ChangePassword_ChangePassword
        {
            get
            {
                return ResourceManager.GetString("ChangePassword_ChangePassword", resourceCulture);
            }
        }

        public static string ChangePassword_lblNewPassword_Text
        {
            get
            {
                return ResourceManager.GetString("ChangePassword_lblNewPassword_Text", resourceCulture);
            }
        }

        public static string ChangePassword_lblOldPassword_Text
        {
            get
            {
                return ResourceManager.GetString("ChangePassword_lblOldPassword_Text", resourceCulture);
            }
        }
        public static string ChangePassword_lblVerifyPassword_Text
        {
            get
            {
                return ResourceManager.GetString("ChangePassword_lblVerifyPassword_Text", resourceCulture);
            }
        }

        public static string Close
        {
            get
            {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }

        public static string Commands
        {
            get
            {
                return ResourceManager.GetString("Commands", resourceCulture);
            }
        }

        public static string Commands_btnManualDefrost_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_btnManualDefrost_Text", resourceCulture);
            }
        }
        public static string Commands_btnPreTrip_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_btnPreTrip_Text", resourceCulture);
            }
        }

        public static string Commands_btnTimeSet_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_btnTimeSet_Text", resourceCulture);
            }
        }
        public static string Commands_btnTripStart_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_btnTripStart_Text", resourceCulture);
            }
        }

        public static string Commands_Commands_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_Commands_Text", resourceCulture);
            }
        }

        public static string Commands_grpComment_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_grpComment_Text", resourceCulture);
            }
        }
        public static string Commands_grpManualDefrost_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_grpManualDefrost_Text", resourceCulture);
            }
        }

        public static string Commands_grpPreTrip_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_grpPreTrip_Text", resourceCulture);
            }
        }
        public static string Commands_grpTimeSet_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_grpTimeSet_Text", resourceCulture);
            }
        }

        public static string Commands_grpTripStart_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_grpTripStart_Text", resourceCulture);
            }
        }

        public static string Commands_lblDate_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_lblDate_Text", resourceCulture);
            }
        }

        public static string Commands_lblManualDefrost_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_lblManualDefrost_Text", resourceCulture);
            }
        }
        public static string Commands_lblMicroprocessor_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_lblMicroprocessor_Text", resourceCulture);
            }
        }

        public static string Commands_lblPCDateTime_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_lblPCDateTime_Text", resourceCulture);
            }
        }
        public static string Commands_lblPreTrip_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_lblPreTrip_Text", resourceCulture);
            }
        }

        public static string Commands_lblTime_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_lblTime_Text", resourceCulture);
            }
        }

        public static string Commands_lblTripComment_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_lblTripComment_Text", resourceCulture);
            }
        }
        public static string Commands_lblTripStart_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_lblTripStart_Text", resourceCulture);
            }
        }

        public static string Commands_lblUserDateTime_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_lblUserDateTime_Text", resourceCulture);
            }
        }

        public static string Commands_rdPCTime_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_rdPCTime_Text", resourceCulture);
            }
        }
        public static string Commands_rdUserTime_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_rdUserTime_Text", resourceCulture);
            }
        }

        public static string Configuration
        {
            get
            {
                return ResourceManager.GetString("Configuration", resourceCulture);
            }
        }

        public static string ConvertToZenDotSet_btnCancel_Text
        {
            get
            {
                return ResourceManager.GetString("ConvertToZenDotSet_btnCancel_Text", resourceCulture);
            }
        }

        public static string ConvertToZenDotSet_btnOk_Text
        {
            get
            {
                return ResourceManager.GetString("ConvertToZenDotSet_btnOk_Text", resourceCulture);
            }
        }

        public static string ConvertToZenDotSet_FormName
        {
            get
            {
                return ResourceManager.GetString("ConvertToZenDotSet_FormName", resourceCulture);
            }
        }

        public static string ConvertToZenDotSet_lblCovertTo_Text
        {
            get
            {
                return ResourceManager.GetString("ConvertToZenDotSet_lblCovertTo_Text", resourceCulture);
            }
        }
        public static string ConvertToZenDotSet_lblCurModelNo_Text
        {
            get
            {
                return ResourceManager.GetString("ConvertToZenDotSet_lblCurModelNo_Text", resourceCulture);
            }
        }

        public static string ConvertToZenDotSet_lblCurrModelFly_Text
        {
            get
            {
                return ResourceManager.GetString("ConvertToZenDotSet_lblCurrModelFly_Text", resourceCulture);
            }
        }

        public static string CurrentFile
        {
            get
            {
                return ResourceManager.GetString("CurrentFile", resourceCulture);
            }
        }

        public static string DataLink_Label
        {
            get
            {
                return ResourceManager.GetString("DataLink_Label", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_btnClose_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_btnClose_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_btnConvertZenDotSet_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_btnConvertZenDotSet_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_btnIntelliset_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_btnIntelliset_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_btnRefresh_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_btnRefresh_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_btnSave_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_btnSave_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_btnSend_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_btnSend_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_chkCustomDisplayMessage_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_chkCustomDisplayMessage_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_chkWriteProductShieldParameters_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_chkWriteProductShieldParameters_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_dgvConfigurationElement_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_dgvConfigurationElement_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_dgvConfigurationIncludeOnCard_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_dgvConfigurationIncludeOnCard_Text", resourceCulture);
            }
        }


        public static string DataMicroprocessorSetup_dgvConfigurationLogging_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_dgvConfigurationLogging_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_dgvConfigurationUseForAllIntellisets_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_dgvConfigurationUseForAllIntellisets_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_dgvConfigurationValue_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_dgvConfigurationValue_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_dgvFunctionalDefaultValue_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_dgvFunctionalDefaultValue_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_dgvFunctionalElement_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_dgvFunctionalElement_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_dgvFunctionalLocked_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_dgvFunctionalLocked_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_dgvFunctionalLoggingValue
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_dgvFunctionalLoggingValue", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_dgvFunctionalMyLogging
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_dgvFunctionalMyLogging", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_dgvFunctionalMySetting_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_dgvFunctionalMySetting_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_dgvFunctionalSettingValues_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_dgvFunctionalSettingValues_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_dgvFunctionalValue_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_dgvFunctionalValue_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_gbConfiguration_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_gbConfiguration_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_lblModelFamily_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_lblModelFamily_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_lblModelNumber_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_lblModelNumber_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_rbCardConfiguration
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_rbCardConfiguration", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_rbDefaultConfiguration_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_rbDefaultConfiguration_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_rbPreviousConfiguration_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_rbPreviousConfiguration_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_tbtnDataRecorder_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tbtnDataRecorder_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_tbtnMicroprocessor_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tbtnMicroprocessor_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_tlblSetup_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tlblSetup_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_tpConfiguration_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tpConfiguration_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_tpDataRecorder_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tpDataRecorder_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_tpEvents_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tpEvents_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_tpFunctional_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tpFunctional_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_tpIntervals_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tpIntervals_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_tpMessages_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tpMessages_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_tpMeters_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tpMeters_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_tpMicroprocessor_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tpMicroprocessor_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_tpPrinter_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tpPrinter_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_tpSensors_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tpSensors_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_tsbConfiguration_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tsbConfiguration_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_tsbEvents_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tsbEvents_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_tsbFunctional_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tsbFunctional_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_tsbIntervals_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tsbIntervals_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_tsbMessages_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tsbMessages_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_tsbMeters_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tsbMeters_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_tsbOptions_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tsbOptions_Text", resourceCulture);
            }
        }

        public static string DataMicroprocessorSetup_tsbPrinter_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tsbPrinter_Text", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_tsbSensors_Text
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tsbSensors_Text", resourceCulture);
            }
        }

        public static string DataRecMonitor_Alarms
        {
            get
            {
                return ResourceManager.GetString("DataRecMonitor_Alarms", resourceCulture);
            }
        }

        public static string DataRecMonitor_btnClose
        {
            get
            {
                return ResourceManager.GetString("DataRecMonitor_btnClose", resourceCulture);
            }
        }

        public static string DataRecMonitor_btnResetAlarms
        {
            get
            {
                return ResourceManager.GetString("DataRecMonitor_btnResetAlarms", resourceCulture);
            }
        }

        public static string DataRecMonitor_dgv_ColLogging
        {
            get
            {
                return ResourceManager.GetString("DataRecMonitor_dgv_ColLogging", resourceCulture);
            }
        }
        public static string DataRecMonitor_dgv_ColName
        {
            get
            {
                return ResourceManager.GetString("DataRecMonitor_dgv_ColName", resourceCulture);
            }
        }
        public static string DataRecMonitor_dgv_ColValue
        {
            get
            {
                return ResourceManager.GetString("DataRecMonitor_dgv_ColValue", resourceCulture);
            }
        }
        public static string DataRecMonitor_FrmHeader
        {
            get
            {
                return ResourceManager.GetString("DataRecMonitor_FrmHeader", resourceCulture);
            }
        }
        public static string DataRecMonitor_lblDateHeader
        {
            get
            {
                return ResourceManager.GetString("DataRecMonitor_lblDateHeader", resourceCulture);
            }
        }

        public static string DataRecMonitor_lblModelHeader
        {
            get
            {
                return ResourceManager.GetString("DataRecMonitor_lblModelHeader", resourceCulture);
            }
        }

        public static string DataRecMonitor_lblTimeHeader
        {
            get
            {
                return ResourceManager.GetString("DataRecMonitor_lblTimeHeader", resourceCulture);
            }
        }

        public static string DataRecMonitor_Sensors
        {
            get
            {
                return ResourceManager.GetString("DataRecMonitor_Sensors", resourceCulture);
            }
        }

        public static string DataRecorderDownload
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload", resourceCulture);
            }
        }

        public static string DataRecorderDownload_btnClose_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_btnClose_Text", resourceCulture);
            }
        }

        public static string DataRecorderDownload_btnCreate_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_btnCreate_Text", resourceCulture);
            }
        }

        public static string DataRecorderDownload_btnDownload_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_btnDownload_Text", resourceCulture);
            }
        }

        public static string DataRecorderDownload_gbDownloadMethod_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_gbDownloadMethod_Text", resourceCulture);
            }
        }
        public static string DataRecorderDownload_gbRecorderInformation_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_gbRecorderInformation_Text", resourceCulture);
            }
        }

        public static string DataRecorderDownload_gbUnitInformation_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_gbUnitInformation_Text", resourceCulture);
            }
        }

        public static string DataRecorderDownload_lblEndDate_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_lblEndDate_Text", resourceCulture);
            }
        }
        public static string DataRecorderDownload_lblFirstRecord_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_lblFirstRecord_Text", resourceCulture);
            }
        }
        public static string DataRecorderDownload_lblLastRecord_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_lblLastRecord_Text", resourceCulture);
            }
        }

        public static string DataRecorderDownload_lblLastTripStart_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_lblLastTripStart_Text", resourceCulture);
            }
        }
        public static string DataRecorderDownload_lblMicroprocessorSerial_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_lblMicroprocessorSerial_Text", resourceCulture);
            }
        }
        public static string DataRecorderDownload_lblMicroprocessVersion_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_lblMicroprocessVersion_Text", resourceCulture);
            }
        }
        public static string DataRecorderDownload_lblRecordingInterval_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_lblRecordingInterval_Text", resourceCulture);
            }
        }

        public static string DataRecorderDownload_lblStartDate_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_lblStartDate_Text", resourceCulture);
            }
        }

        public static string DataRecorderDownload_lblTrailerID_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_lblTrailerID_Text", resourceCulture);
            }
        }

        public static string DataRecorderDownload_lblUnitModelNo_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_lblUnitModelNo_Text", resourceCulture);
            }
        }

        public static string DataRecorderDownload_lblUnitSerialNumber_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_lblUnitSerialNumber_Text", resourceCulture);
            }
        }

        public static string DataRecorderDownload_rbAllData_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_rbAllData_Text", resourceCulture);
            }
        }

        public static string DataRecorderDownload_rbByDate_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_rbByDate_Text", resourceCulture);
            }
        }
        public static string DataRecorderDownload_rbByTrip_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_rbByTrip_Text", resourceCulture);
            }
        }
        public static string DataRecorderDownload_rbLast30days_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_rbLast30days_Text", resourceCulture);
            }
        }

        public static string DataRecorderDownload_rbSinceLastDownloadEvent_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_rbSinceLastDownloadEvent_Text", resourceCulture);
            }
        }

        public static string DataRecorderDownload_rbSinceLstDwnldReserved_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_rbSinceLstDwnldReserved_Text", resourceCulture);
            }
        }

        public static string DataRecorderMonitor
        {
            get
            {
                return ResourceManager.GetString("DataRecorderMonitor", resourceCulture);
            }
        }

        public static string Document_Enumeration_AllSensors
        {
            get
            {
                return ResourceManager.GetString("Document_Enumeration_AllSensors", resourceCulture);
            }
        }

        public static string Document_Enumeration_Current
        {
            get
            {
                return ResourceManager.GetString("Document_Enumeration_Current", resourceCulture);
            }
        }

        public static string Document_Enumeration_Percent
        {
            get
            {
                return ResourceManager.GetString("Document_Enumeration_Percent", resourceCulture);
            }
        }

        public static string Document_Enumeration_Pressure
        {
            get
            {
                return ResourceManager.GetString("Document_Enumeration_Pressure", resourceCulture);
            }
        }

        public static string Document_Enumeration_RPM
        {
            get
            {
                return ResourceManager.GetString("Document_Enumeration_RPM", resourceCulture);
            }
        }

        public static string Document_Enumeration_Temperature
        {
            get
            {
                return ResourceManager.GetString("Document_Enumeration_Temperature", resourceCulture);
            }
        }

        public static string Document_Enumeration_Voltage
        {
            get
            {
                return ResourceManager.GetString("Document_Enumeration_Voltage", resourceCulture);
            }
        }

        public static string DownloadStatus_btnCancel_Text
        {
            get
            {
                return ResourceManager.GetString("DownloadStatus_btnCancel_Text", resourceCulture);
            }
        }

        public static string DownloadStatus_lblBytesTransferredName_Text
        {
            get
            {
                return ResourceManager.GetString("DownloadStatus_lblBytesTransferredName_Text", resourceCulture);
            }
        }
        public static string DownloadStatus_lblCaution_Text
        {
            get
            {
                return ResourceManager.GetString("DownloadStatus_lblCaution_Text", resourceCulture);
            }
        }

        public static string DownloadStatus_lblPercentageCompleteName_Text
        {
            get
            {
                return ResourceManager.GetString("DownloadStatus_lblPercentageCompleteName_Text", resourceCulture);
            }
        }
        public static string DownloadStatus_Text
        {
            get
            {
                return ResourceManager.GetString("DownloadStatus_Text", resourceCulture);
            }
        }
        public static string DownloadUSBPCCard_FormName
        {
            get
            {
                return ResourceManager.GetString("DownloadUSBPCCard_FormName", resourceCulture);
            }
        }
        public static string EditUser
        {
            get
            {
                return ResourceManager.GetString("EditUser", resourceCulture);
            }
        }
        public static string EnterTripStartComment_Text
        {
            get
            {
                return ResourceManager.GetString("EnterTripStartComment_Text", resourceCulture);
            }
        }

        public static string Event
        {
            get
            {
                return ResourceManager.GetString("Event", resourceCulture);
            }
        }

        public static string Events
        {
            get
            {
                return ResourceManager.GetString("Events", resourceCulture);
            }
        }
        public static string EventSearch
        {
            get
            {
                return ResourceManager.GetString("EventSearch", resourceCulture);
            }
        }

        public static string Extraction_Date
        {
            get
            {
                return ResourceManager.GetString("Extraction_Date", resourceCulture);
            }
        }

        public static string Extraction_Time
        {
            get
            {
                return ResourceManager.GetString("Extraction_Time", resourceCulture);
            }
        }

        public static string FindNext
        {
            get
            {
                return ResourceManager.GetString("FindNext", resourceCulture);
            }
        }

        public static string Help
        {
            get
            {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }

        public static string Hide
        {
            get
            {
                return ResourceManager.GetString("Hide", resourceCulture);
            }
        }

        public static string Intelliset
        {
            get
            {
                return ResourceManager.GetString("Intelliset", resourceCulture);
            }
        }
        public static string ViewCopyIntelliset
        {
            get
            {
                return ResourceManager.GetString("ViewCopyIntelliset", resourceCulture);
            }
        }

        public static string Load
        {
            get
            {
                return ResourceManager.GetString("Load", resourceCulture);
            }
        }

        public static string LogOn
        {
            get
            {
                return ResourceManager.GetString("LogOn", resourceCulture);
            }
        }
        public static string MainForm
        {
            get
            {
                return ResourceManager.GetString("MainForm", resourceCulture);
            }
        }

        public static string MainForm_MainForm_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_MainForm_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemAbout_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemAbout_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemAnalyzeDownload
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemAnalyzeDownload", resourceCulture);
            }
        }
        public static string MainForm_menuItemAuditManagement_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemAuditManagement_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemChangePassword_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemChangePassword_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemClose_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemClose_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemCloseAll_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemCloseAll_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemCloseAllButThisOne_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemCloseAllButThisOne_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemCommands_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemCommands_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemConfiguration_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemConfiguration_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemContents_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemContents_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemViewCopyDotSetFiles_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemViewCopyDotSetFiles_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemCreateEditDotSetFiles_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemCreateEditDotSetFiles_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemCreateEditFiles
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemCreateEditFiles", resourceCulture);
            }
        }

        public static string MainForm_menuItemCustomMessages_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemCustomMessages_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemDataMicroprocessorSetup_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemDataMicroprocessorSetup_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemDataRecordDownload_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemDataRecordDownload_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemDataRecorder_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemDataRecorder_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemDataRecorderMonitor_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemDataRecorderMonitor_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemDownloadUSBPCCard
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemDownloadUSBPCCard", resourceCulture);
            }
        }
        public static string MainForm_menuItemExit_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemExit_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemExitWithoutSavingLayout_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemExitWithoutSavingLayout_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemFile_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemFile_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemHelp_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemHelp_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemHelpIndex_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemHelpIndex_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemIntelliset_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemIntelliset_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemViewIntelliset_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemViewIntelliset_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemMaintenance_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemMaintenance_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemMicroprocessor_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemMicroprocessor_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemMicroprocessorInformation_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemMicroprocessorInformation_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemMicroprocessorMonitor_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemMicroprocessorMonitor_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemMicroprocessorOverride_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemMicroprocessorOverride_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemMonitorLive_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemMonitorLive_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemOfflineStorageOperations_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemOfflineStorageOperations_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemOnlineConfiguration
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemOnlineConfiguration", resourceCulture);
            }
        }
        public static string MainForm_menuItemOnlineCustomMessages
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemOnlineCustomMessages", resourceCulture);
            }
        }
        public static string MainForm_menuItemOnlineDataRecorder
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemOnlineDataRecorder", resourceCulture);
            }
        }

        public static string MainForm_menuItemOnlineFunctional
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemOnlineFunctional", resourceCulture);
            }
        }

        public static string MainForm_menuItemOnlineMeters
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemOnlineMeters", resourceCulture);
            }
        }

        public static string MainForm_menuItemOnlinePrinter
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemOnlinePrinter", resourceCulture);
            }
        }

        public static string MainForm_menuItemPcSetup_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemPcSetup_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemPreferences
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemPreferences", resourceCulture);
            }
        }
        public static string MainForm_menuItemPrint_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemPrint_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemPrintPreview_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemPrintPreview_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemPrintSetup_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemPrintSetup_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemPrintToFile_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemPrintToFile_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemReadWritePCCard
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemReadWritePCCard", resourceCulture);
            }
        }

        public static string MainForm_menuItemReeferSetupLive
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemReeferSetupLive", resourceCulture);
            }
        }
        public static string MainForm_menuItemRolesPrivileges_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemRolesPrivileges_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemSearch_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemSearch_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemSecurity_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemSecurity_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemSerialOperations_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemSerialOperations_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemService_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemService_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemSetNewMicroHours_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemSetNewMicroHours_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemSetPrintHeader_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemSetPrintHeader_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemSetup_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemSetup_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemSetupTools_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemSetupTools_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemStatusBar_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemStatusBar_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemSystem_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemSystem_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemSystemTools_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemSystemTools_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemToolBar_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemToolBar_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemToolbox_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemToolbox_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemTools_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemTools_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemOpenDownloadFile_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemOpenDownloadFile_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemAnalyzeDownloadBrirorenView_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemAnalyzeDownloadBrirorenView_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemSerialOperationsBrirorenViewOnly_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemSerialOperationsBrirorenViewOnly_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemDataRecorderDownloadBrirorenView_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemDataRecorderDownloadBrirorenView_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemDownloadUSBPCCardBrirorenView_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemDownloadUSBPCCardBrirorenView_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemGeneral_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemGeneral_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItem_SynchronizedScrollingOn_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItem_SynchronizedScrollingOn_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItem_SynchronizedScrollingOff_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItem_SynchronizedScrollingOff_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemExport_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemExport_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemSetupUnit_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemSetupUnit_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemFileSummary_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemFileSummary_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemCurrentConfig_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemCurrentConfig_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemDataFilter_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemDataFilter_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemDateRange_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemDateRange_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemSelectSensors_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemSelectSensors_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemSelectEvents_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemSelectEvents_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemEnhancedData_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemEnhancedData_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemShowMultiTempCompartments_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemShowMultiTempCompartments_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemSyncCompartmentInfo
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemSyncCompartmentInfo", resourceCulture);
            }
        }
        public static string MainForm_menuItemSyncSetpoints
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemSyncSetpoints", resourceCulture);
            }
        }
        public static string MainForm_menuItemGraphs_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemGraphs_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemTemperature_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemTemperature_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemCurrent_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemCurrent_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemPressure_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemPressure_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemPercents_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemPercents_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemRPM_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemRPM_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemAllSensors_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemAllSensors_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemText_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemText_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemSensorEvent_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemSensorEvent_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemSensorData_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemSensorData_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemEventData_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemEventData_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemSensorEventTabular_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemSensorEventTabular_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemVoltage_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemVoltage_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemUserManagement_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemUserManagement_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemView_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemView_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemWindow_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemWindow_Text", resourceCulture);
            }
        }

        public static string MainForm_statusBar_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_statusBar_Text", resourceCulture);
            }
        }

        public static string MainForm_toolBtnAbout_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnAbout_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnAuditManagement_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnAuditManagement_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnChangePassword_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnChangePassword_ToolTip", resourceCulture);
            }
        }

        public static string MainForm_toolBtnClose_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnClose_ToolTip", resourceCulture);
            }
        }

        public static string MainForm_toolBtnCloseAll_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnCloseAll_ToolTip", resourceCulture);
            }
        }

        public static string MainForm_toolBtnCloseAllButThisOne_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnCloseAllButThisOne_ToolTip", resourceCulture);
            }
        }

        public static string MainForm_toolBtnCommands_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnCommands_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnContents_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnContents_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnCustomMessages_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnCustomMessages_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnDataMicroprocessorSetup_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnDataMicroprocessorSetup_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnDataRecordDownload_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnDataRecordDownload_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnDataRecorder_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnDataRecorder_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnDataRecorderMonitor_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnDataRecorderMonitor_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnExit_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnExit_ToolTip", resourceCulture);
            }
        }

        public static string MainForm_toolBtnExitWithoutSavingLayout_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnExitWithoutSavingLayout_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnMicroprocessorInformation_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnMicroprocessorInformation_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnSetNewMicroHours_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnSetNewMicroHours_ToolTip", resourceCulture);
            }
        }

        public static string MainForm_toolBtnCommandTripStart_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnCommandTripStart_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnOnlineDataRecorder_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnOnlineDataRecorder", resourceCulture);
            }
        }
        public static string MainForm_toolBtnMicroprocessorMonitor_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnMicroprocessorMonitor_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnMicroprocessorOverride_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnMicroprocessorOverride_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnMonitorOverride_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnMonitorOverride_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnPCCardOperations_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnPCCardOperations_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnPcSetup_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnPcSetup_ToolTip", resourceCulture);
            }
        }

        public static string MainForm_toolBtnPrint_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnPrint_ToolTip", resourceCulture);
            }
        }

        public static string MainForm_toolBtnPrintPreview_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnPrintPreview_ToolTip", resourceCulture);
            }
        }

        public static string MainForm_toolBtnPrintSetup_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnPrintSetup_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnPrintToFile_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnPrintToFile_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnRolesPrivileges_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnRolesPrivileges_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnSearch_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnSearch_ToolTip", resourceCulture);
            }
        }
        public static string MainForm_toolBtnStatusBar_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnStatusBar_ToolTip", resourceCulture);
            }
        }

        public static string MainForm_toolBtnToolBar_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnToolBar_ToolTip", resourceCulture);
            }
        }

        public static string MainForm_toolBtnToolbox_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnToolbox_ToolTip", resourceCulture);
            }
        }

        public static string MainForm_toolBtnTools_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnTools_ToolTip", resourceCulture);
            }
        }

        public static string MainForm_toolBtnUserManagement_ToolTip
        {
            get
            {
                return ResourceManager.GetString("MainForm_toolBtnUserManagement_ToolTip", resourceCulture);
            }
        }

        public static string Maintenance
        {
            get
            {
                return ResourceManager.GetString("Maintenance", resourceCulture);
            }
        }

        public static string MaxMinErrorMessage
        {
            get
            {
                return ResourceManager.GetString("MaxMinErrorMessage", resourceCulture);
            }
        }

        public static string MicroprocessorInfo
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorInfo", resourceCulture);
            }
        }

        public static string MicroprocessorInfo_btnClose_Text
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorInfo_btnClose_Text", resourceCulture);
            }
        }

        public static string MicroprocessorInfo_btnRefresh_Text
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorInfo_btnRefresh_Text", resourceCulture);
            }
        }
        public static string MicroprocessorInfo_btnSend_Text
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorInfo_btnSend_Text", resourceCulture);
            }
        }

        public static string MicroprocessorInfo_gbMicroprocessorInfo_Text
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorInfo_gbMicroprocessorInfo_Text", resourceCulture);
            }
        }

        public static string MicroprocessorInfo_lblError_Text
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorInfo_lblError_Text", resourceCulture);
            }
        }

        public static string MicroprocessorInfo_Text
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorInfo_Text", resourceCulture);
            }
        }
        public static string MicroprocessorMonitor
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor", resourceCulture);
            }
        }
        public static string MicroprocessorMonitor_Button_Close
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_Button_Close", resourceCulture);
            }
        }
        public static string MicroprocessorMonitor_Button_Open
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_Button_Open", resourceCulture);
            }
        }
        public static string MicroprocessorMonitor_Button_Pause
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_Button_Pause", resourceCulture);
            }
        }
        public static string MicroprocessorMonitor_Button_Reset
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_Button_Reset", resourceCulture);
            }
        }
        public static string MicroprocessorMonitor_Button_save
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_Button_save", resourceCulture);
            }
        }
        public static string MicroprocessorMonitor_Button_start
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_Button_start", resourceCulture);
            }
        }
        public static string MicroprocessorMonitor_Button_Stop
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_Button_Stop", resourceCulture);
            }
        }
        public static string MicroprocessorMonitor_dg_column_Acronym
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_dg_column_Acronym", resourceCulture);
            }
        }
        public static string MicroprocessorMonitor_dg_column_Parameter
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_dg_column_Parameter", resourceCulture);
            }
        }
        public static string MicroprocessorMonitor_dg_column_Record
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_dg_column_Record", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_dg_column_RemoveRow
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_dg_column_RemoveRow", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_dg_column_Value
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_dg_column_Value", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_FrmHeader
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_FrmHeader", resourceCulture);
            }
        }



        public static string MicroprocessorMonitor_groupbox_DataRecord
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_groupbox_DataRecord", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_groupbox_LogProfile
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_groupbox_LogProfile", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_groupbox_RstAlarms
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_groupbox_RstAlarms", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_lbl_File
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_lbl_File", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_lbl_FileSize
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_lbl_FileSize", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_lbl_Status
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_lbl_Status", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_lbl_TimeElapsed
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_lbl_TimeElapsed", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_RB_Active
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_RB_Active", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_RB_All
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_RB_All", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_Resume
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_Resume", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_TSButton_Alarms
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_TSButton_Alarms", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_TSButton_Electrical
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_TSButton_Electrical", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_TSButton_Engine
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_TSButton_Engine", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_TSButton_HoursCycles
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_TSButton_HoursCycles", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_TSButton_Inputs
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_TSButton_Inputs", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_TSButton_Ouputs
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_TSButton_Ouputs", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_TSButton_Refrig
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_TSButton_Refrig", resourceCulture);
            }
        }

        public static string MicroprocessorMonitor_TSButton_Temp
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitor_TSButton_Temp", resourceCulture);
            }
        }

        public static string MicroprocessorMonitorAlarms
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitorAlarms", resourceCulture);
            }
        }

        public static string MicroprocessorMonitorU16Alarms
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitorU16Alarms", resourceCulture);
            }
        }

        public static string MicroprocessorMonitorCustomView
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitorCustomView", resourceCulture);
            }
        }

        public static string MicroprocessorMonitorElectrical
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitorElectrical", resourceCulture);
            }
        }

        public static string MicroprocessorMonitorEngine
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitorEngine", resourceCulture);
            }
        }

        public static string MicroprocessorMonitorHoursCycles
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitorHoursCycles", resourceCulture);
            }
        }

        public static string MicroprocessorMonitorInputs
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitorInputs", resourceCulture);
            }
        }

        public static string MicroprocessorMonitorOutputs
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitorOutputs", resourceCulture);
            }
        }

        public static string MicroprocessorMonitorRefrigeration
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitorRefrigeration", resourceCulture);
            }
        }

        public static string MicroprocessorMonitorTemperatures
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorMonitorTemperatures", resourceCulture);
            }
        }

        public static string MicroprocessorOverride
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorOverride", resourceCulture);
            }
        }

        public static string MicroprocessorOverride_FrmHeader
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorOverride_FrmHeader", resourceCulture);
            }
        }

        public static string MicroprocessorUnitInfo_gbUnitInfo
        {
            get
            {
                return ResourceManager.GetString("MicroprocessorUnitInfo_gbUnitInfo", resourceCulture);
            }
        }

        public static string No
        {
            get
            {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        public static string NotApplicable
        {
            get
            {
                return ResourceManager.GetString("NotApplicable", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_btnClose
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_btnClose", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_btnScanForDevice
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_btnScanForDevice", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_btnWriteToCard
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_btnWriteToCard", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_btnWriteToDevice
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_btnWriteToDevice", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_colFile
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_colFile", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_colFileType
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_colFileType", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_colSize
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_colSize", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_CreateExtractionCard
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_CreateExtractionCard", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_RepairAttribute
        {
            get
            {
                return ResourceManager.GetString("Repair_AttributeMemory", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_CreateIntellisetCard
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_CreateIntellisetCard", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_CreateMaintanaceCard
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_CreateMaintanaceCard", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_CreateProgramAndIntellisetCard
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_CreateProgramAndIntellisetCard", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_CreateProgramOnlyCard
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_CreateProgramOnlyCard", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_FormName
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_FormName", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_gbCardInfo
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_gbCardInfo", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_gbExtractData
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_gbExtractData", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_gbIntelisetData
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_gbIntelisetData", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_gbPgmData
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_gbPgmData", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_gbSettingFiles
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_gbSettingFiles", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_grbCardInformation
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_grbCardInformation", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_grbSettingsFolder
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_grbSettingsFolder", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_grbStatus
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_grbStatus", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_grpBoxEditPCCardData
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_grpBoxEditPCCardData", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_lblCardSlotNo
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lblCardSlotNo", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_lblCardType
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lblCardType", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_lblCurrDrive
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lblCurrDrive", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_lblCurrentPgm
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lblCurrentPgm", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_lblFileName
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lblFileName", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_lblFreeSpace
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lblFreeSpace", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_lblNoOfDwnlds
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lblNoOfDwnlds", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_lblSetFiles
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lblSetFiles", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_lblSoftwareVersion
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lblSoftwareVersion", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_lblTotalSpace
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lblTotalSpace", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_lblUSBDev
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lblUSBDev", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_lblUSBDriveName
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lblUSBDriveName", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_lnkAddNewInteliset
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lnkAddNewInteliset", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_lnkAddNewMaintenance
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lnkAddNewMaintenance", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_lnkAddProgram
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lnkAddProgram", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_lnkAddProgramWithZip
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lnkAddProgramWithZip", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_lnkDeleteFile
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lnkDeleteFile", resourceCulture);
            }
        }

        public static string MainForm_MenuItemLog
        {
            get
            {
                return ResourceManager.GetString("MainForm_MenuItemLog", resourceCulture);
            }
        }

        public static string MainForm_MenuItemTableandBlock
        {
            get
            {
                return ResourceManager.GetString("MainForm_MenuItemTableandBlock", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_lnkDeleteProgram
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lnkDeleteProgram", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_lnkEditIntelliset
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lnkEditIntelliset", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_lnkViewIntelliset
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lnkViewIntelliset", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_lnkAddNewConfiguration
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_lnkAddNewConfiguration", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_tnCreateUsbProgramFolderNode
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_tnCreateUsbProgramFolderNode", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_tnCreateUsbSETFolderNode
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_tnCreateUsbSETFolderNode", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_tnOfflineStorageDevices
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_tnOfflineStorageDevices", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_tnPCMCIA
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_tnPCMCIA", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_tnOmniPCMCIA
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_tnOmniPCMCIA", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_tnUSB
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_tnUSB", resourceCulture);
            }
        }

        public static string OfflineStorageDeviceOperations
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDeviceOperations", resourceCulture);
            }
        }

        public static string OfflineStrorageDevice_gbStatus
        {
            get
            {
                return ResourceManager.GetString("OfflineStrorageDevice_gbStatus", resourceCulture);
            }
        }

        public static string OfflineStrorageDevice_lblStatus
        {
            get
            {
                return ResourceManager.GetString("OfflineStrorageDevice_lblStatus", resourceCulture);
            }
        }

        public static string OK
        {
            get
            {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }

        public static string OpenSavedFile
        {
            get
            {
                return ResourceManager.GetString("OpenSavedFile", resourceCulture);
            }
        }

        public static string PCCardDownload
        {
            get
            {
                return ResourceManager.GetString("PCCardDownload", resourceCulture);
            }
        }

        public static string PCCardDownload_grbExtractionList
        {
            get
            {
                return ResourceManager.GetString("PCCardDownload_grbExtractionList", resourceCulture);
            }
        }

        public static string PCSetup_btnCancel_Text
        {
            get
            {
                return ResourceManager.GetString("PCSetup_btnCancel_Text", resourceCulture);
            }
        }

        public static string PCSetup_btnOk_Text
        {
            get
            {
                return ResourceManager.GetString("PCSetup_btnOk_Text", resourceCulture);
            }
        }

        public static string PCSetup_lblDate_Text
        {
            get
            {
                return ResourceManager.GetString("PCSetup_lblDate_Text", resourceCulture);
            }
        }

        public static string PCSetup_lblPressure_Text
        {
            get
            {
                return ResourceManager.GetString("PCSetup_lblPressure_Text", resourceCulture);
            }
        }

        public static string PCSetup_lblTemperature_Text
        {
            get
            {
                return ResourceManager.GetString("PCSetup_lblTemperature_Text", resourceCulture);
            }
        }

        public static string PCSetup_Text
        {
            get
            {
                return ResourceManager.GetString("PCSetup_Text", resourceCulture);
            }
        }

        public static string Print_CurrentSetting
        {
            get
            {
                return ResourceManager.GetString("Print_CurrentSetting", resourceCulture);
            }
        }

        public static string Print_DefaultVal
        {
            get
            {
                return ResourceManager.GetString("Print_DefaultVal", resourceCulture);
            }
        }

        public static string Print_Events
        {
            get
            {
                return ResourceManager.GetString("Print_Events", resourceCulture);
            }
        }

        public static string Print_IncludeOnCard
        {
            get
            {
                return ResourceManager.GetString("Print_IncludeOnCard", resourceCulture);
            }
        }

        public static string Print_Locked
        {
            get
            {
                return ResourceManager.GetString("Print_Locked", resourceCulture);
            }
        }

        public static string Print_Logging
        {
            get
            {
                return ResourceManager.GetString("Print_Logging", resourceCulture);
            }
        }

        public static string Print_MyLogging
        {
            get
            {
                return ResourceManager.GetString("Print_MyLogging", resourceCulture);
            }
        }

        public static string Print_MySetting
        {
            get
            {
                return ResourceManager.GetString("Print_MySetting", resourceCulture);
            }
        }

        public static string Print_Parameter
        {
            get
            {
                return ResourceManager.GetString("Print_Parameter", resourceCulture);
            }
        }

        public static string Print_Sensors
        {
            get
            {
                return ResourceManager.GetString("Print_Sensors", resourceCulture);
            }
        }

        public static string Print_Setting
        {
            get
            {
                return ResourceManager.GetString("Print_Setting", resourceCulture);
            }
        }

        public static string Print_UseForAllIntellisets
        {
            get
            {
                return ResourceManager.GetString("Print_UseForAllIntellisets", resourceCulture);
            }
        }

        public static string Print_Value
        {
            get
            {
                return ResourceManager.GetString("Print_Value", resourceCulture);
            }
        }

        public static string PrintDialog_BlankWorksheet
        {
            get
            {
                return ResourceManager.GetString("PrintDialog_BlankWorksheet", resourceCulture);
            }
        }

        public static string PrintDialog_btnCancel_Text
        {
            get
            {
                return ResourceManager.GetString("PrintDialog_btnCancel_Text", resourceCulture);
            }
        }

        public static string PrintDialog_btnHelp_Text
        {
            get
            {
                return ResourceManager.GetString("PrintDialog_btnHelp_Text", resourceCulture);
            }
        }

        public static string PrintDialog_btnOk_Text
        {
            get
            {
                return ResourceManager.GetString("PrintDialog_btnOk_Text", resourceCulture);
            }
        }

        public static string PrintDialog_CurrentSetFile
        {
            get
            {
                return ResourceManager.GetString("PrintDialog_CurrentSetFile", resourceCulture);
            }
        }

        public static string PrintDialog_MicroprocessorDataSetup
        {
            get
            {
                return ResourceManager.GetString("PrintDialog_MicroprocessorDataSetup", resourceCulture);
            }
        }

        public static string PrintDialog_PreviewErrorMsg
        {
            get
            {
                return ResourceManager.GetString("PrintDialog_PreviewErrorMsg", resourceCulture);
            }
        }

        public static string PrintDialog_PreviewText
        {
            get
            {
                return ResourceManager.GetString("PrintDialog_PreviewText", resourceCulture);
            }
        }

        public static string PrintDialog_PrintErrorMsg
        {
            get
            {
                return ResourceManager.GetString("PrintDialog_PrintErrorMsg", resourceCulture);
            }
        }

        public static string PrintDialog_PrintText
        {
            get
            {
                return ResourceManager.GetString("PrintDialog_PrintText", resourceCulture);
            }
        }

        public static string PrintDialog_rbConfigFile_Text
        {
            get
            {
                return ResourceManager.GetString("PrintDialog_rbConfigFile_Text", resourceCulture);
            }
        }

        public static string PrintDialog_rbIntellisetFile_Text
        {
            get
            {
                return ResourceManager.GetString("PrintDialog_rbIntellisetFile_Text", resourceCulture);
            }
        }

        public static string PrintDialog_rbMaintenanceFile_Text
        {
            get
            {
                return ResourceManager.GetString("PrintDialog_rbMaintenanceFile_Text", resourceCulture);
            }
        }

        public static string Privilege_btnCheckAll_Text
        {
            get
            {
                return ResourceManager.GetString("Privilege_btnCheckAll_Text", resourceCulture);
            }
        }

        public static string Privilege_btnClose_Text
        {
            get
            {
                return ResourceManager.GetString("Privilege_btnClose_Text", resourceCulture);
            }
        }
        public static string Privilege_btnSave_Text
        {
            get
            {
                return ResourceManager.GetString("Privilege_btnSave_Text", resourceCulture);
            }
        }
        public static string Privilege_btnUncheckAll_Text
        {
            get
            {
                return ResourceManager.GetString("Privilege_btnUncheckAll_Text", resourceCulture);
            }
        }
        public static string Privilege_lblRoles_Text
        {
            get
            {
                return ResourceManager.GetString("Privilege_lblRoles_Text", resourceCulture);
            }
        }

        public static string Privilege_Privilege_Text
        {
            get
            {
                return ResourceManager.GetString("Privilege_Privilege_Text", resourceCulture);
            }
        }

        public static string PrivilegeList
        {
            get
            {
                return ResourceManager.GetString("PrivilegeList", resourceCulture);
            }
        }

        public static string QuickLink
        {
            get
            {
                return ResourceManager.GetString("QuickLink", resourceCulture);
            }
        }

        public static string QuickLink_AnalyzeDownload
        {
            get
            {
                return ResourceManager.GetString("QuickLink_AnalyzeDownload", resourceCulture);
            }
        }

        public static string QuickLink_AuditManagement
        {
            get
            {
                return ResourceManager.GetString("QuickLink_AuditManagement", resourceCulture);
            }
        }
        public static string QuickLink_ChangePassword
        {
            get
            {
                return ResourceManager.GetString("QuickLink_ChangePassword", resourceCulture);
            }
        }
        public static string QuickLink_Commands
        {
            get
            {
                return ResourceManager.GetString("QuickLink_Commands", resourceCulture);
            }
        }
        public static string QuickLink_CommandTripStart
        {
            get
            {
                return ResourceManager.GetString("QuickLink_CommandTripStart", resourceCulture);
            }
        }

        public static string QuickLink_Configuration
        {
            get
            {
                return ResourceManager.GetString("QuickLink_Configuration", resourceCulture);
            }
        }

        public static string QuickLink_CustomMessages
        {
            get
            {
                return ResourceManager.GetString("QuickLink_CustomMessages", resourceCulture);
            }
        }

        public static string QuickLink_DataMicroprocessorSetup
        {
            get
            {
                return ResourceManager.GetString("QuickLink_DataMicroprocessorSetup", resourceCulture);
            }
        }

        public static string QuickLink_DataRecorderDownload
        {
            get
            {
                return ResourceManager.GetString("QuickLink_DataRecorderDownload", resourceCulture);
            }
        }

        public static string QuickLink_DataRecorderMonitor
        {
            get
            {
                return ResourceManager.GetString("QuickLink_DataRecorderMonitor", resourceCulture);
            }
        }
        public static string QuickLink_Default
        {
            get
            {
                return ResourceManager.GetString("QuickLink_Default", resourceCulture);
            }
        }
        public static string QuickLink_DownloadUSBPCCard
        {
            get
            {
                return ResourceManager.GetString("QuickLink_DownloadUSBPCCard", resourceCulture);
            }
        }
        public static string QuickLink_ViewIntelliset
        {
            get
            {
                return ResourceManager.GetString("QuickLink_ViewIntelliset", resourceCulture);
            }
        }
        public static string QuickLink_Intelliset
        {
            get
            {
                return ResourceManager.GetString("QuickLink_Intelliset", resourceCulture);
            }
        }
        public static string QuickLink_Maintenance
        {
            get
            {
                return ResourceManager.GetString("QuickLink_Maintenance", resourceCulture);
            }
        }

        public static string QuickLink_MicroprocessorInfo
        {
            get
            {
                return ResourceManager.GetString("QuickLink_MicroprocessorInfo", resourceCulture);
            }
        }

        public static string QuickLink_MicroprocessorMonitor
        {
            get
            {
                return ResourceManager.GetString("QuickLink_MicroprocessorMonitor", resourceCulture);
            }
        }

        public static string QuickLink_MicroprocessorOverride
        {
            get
            {
                return ResourceManager.GetString("QuickLink_MicroprocessorOverride", resourceCulture);
            }
        }

        public static string QuickLink_OfflineStorageOperations
        {
            get
            {
                return ResourceManager.GetString("QuickLink_OfflineStorageOperations", resourceCulture);
            }
        }

        public static string QuickLink_OnlineConfiguration
        {
            get
            {
                return ResourceManager.GetString("QuickLink_OnlineConfiguration", resourceCulture);
            }
        }

        public static string QuickLink_OnlineCustomMessages
        {
            get
            {
                return ResourceManager.GetString("QuickLink_OnlineCustomMessages", resourceCulture);
            }
        }
        public static string QuickLink_OnlineDataRecorder
        {
            get
            {
                return ResourceManager.GetString("QuickLink_OnlineDataRecorder", resourceCulture);
            }
        }

        public static string QuickLink_OnlineFunctional
        {
            get
            {
                return ResourceManager.GetString("QuickLink_OnlineFunctional", resourceCulture);
            }
        }

        public static string QuickLink_OnlineMeters
        {
            get
            {
                return ResourceManager.GetString("QuickLink_OnlineMeters", resourceCulture);
            }
        }

        public static string QuickLink_OnlinePrinter
        {
            get
            {
                return ResourceManager.GetString("QuickLink_OnlinePrinter", resourceCulture);
            }
        }

        public static string QuickLink_PCCardOperations
        {
            get
            {
                return ResourceManager.GetString("QuickLink_PCCardOperations", resourceCulture);
            }
        }

        public static string QuickLink_PCSetUp
        {
            get
            {
                return ResourceManager.GetString("QuickLink_PCSetUp", resourceCulture);
            }
        }

        public static string QuickLink_PrivilegeList
        {
            get
            {
                return ResourceManager.GetString("QuickLink_PrivilegeList", resourceCulture);
            }
        }

        public static string QuickLink_QucikcLInk_Text
        {
            get
            {
                return ResourceManager.GetString("QuickLink_QucikcLInk_Text", resourceCulture);
            }
        }
        public static string QuickLink_RolesPrivileges
        {
            get
            {
                return ResourceManager.GetString("QuickLink_RolesPrivileges", resourceCulture);
            }
        }

        public static string QuickLink_SetNewMicroHours
        {
            get
            {
                return ResourceManager.GetString("QuickLink_SetNewMicroHours", resourceCulture);
            }
        }
        public static string QuickLink_System
        {
            get
            {
                return ResourceManager.GetString("QuickLink_System", resourceCulture);
            }
        }

        public static string QuickLink_UserManagement
        {
            get
            {
                return ResourceManager.GetString("QuickLink_UserManagement", resourceCulture);
            }
        }

        public static string QuickLinkIconOff
        {
            get
            {
                return ResourceManager.GetString("QuickLinkIconOff", resourceCulture);
            }
        }

        public static string QuickLinkIconOn
        {
            get
            {
                return ResourceManager.GetString("QuickLinkIconOn", resourceCulture);
            }
        }

        public static string ReeferSetupLiveSend_AllData
        {
            get
            {
                return ResourceManager.GetString("ReeferSetupLiveSend_AllData", resourceCulture);
            }
        }

        public static string ReeferSetupLiveSend_ConfigData
        {
            get
            {
                return ResourceManager.GetString("ReeferSetupLiveSend_ConfigData", resourceCulture);
            }
        }

        public static string ReeferSetupLiveSend_CustomMsgs
        {
            get
            {
                return ResourceManager.GetString("ReeferSetupLiveSend_CustomMsgs", resourceCulture);
            }
        }

        public static string ReeferSetupLiveSend_DataRec
        {
            get
            {
                return ResourceManager.GetString("ReeferSetupLiveSend_DataRec", resourceCulture);
            }
        }

        public static string ReeferSetupLiveSend_Events
        {
            get
            {
                return ResourceManager.GetString("ReeferSetupLiveSend_Events", resourceCulture);
            }
        }

        public static string ReeferSetupLiveSend_FuncData
        {
            get
            {
                return ResourceManager.GetString("ReeferSetupLiveSend_FuncData", resourceCulture);
            }
        }

        public static string ReeferSetupLiveSend_HourMeter
        {
            get
            {
                return ResourceManager.GetString("ReeferSetupLiveSend_HourMeter", resourceCulture);
            }
        }

        public static string ReeferSetupLiveSend_Interval
        {
            get
            {
                return ResourceManager.GetString("ReeferSetupLiveSend_Interval", resourceCulture);
            }
        }

        public static string ReeferSetupLiveSend_Sensors
        {
            get
            {
                return ResourceManager.GetString("ReeferSetupLiveSend_Sensors", resourceCulture);
            }
        }

        public static string Reports_AcronymList
        {
            get
            {
                return ResourceManager.GetString("Reports_AcronymList", resourceCulture);
            }
        }

        public static string Reports_DateFilter_btnCancel
        {
            get
            {
                return ResourceManager.GetString("Reports_DateFilter_btnCancel", resourceCulture);
            }
        }

        public static string Reports_DateFilter_btnHelp
        {
            get
            {
                return ResourceManager.GetString("Reports_DateFilter_btnHelp", resourceCulture);
            }
        }

        public static string Reports_DateFilter_btnOk
        {
            get
            {
                return ResourceManager.GetString("Reports_DateFilter_btnOk", resourceCulture);
            }
        }

        public static string Reports_DateFilter_Frm
        {
            get
            {
                return ResourceManager.GetString("Reports_DateFilter_Frm", resourceCulture);
            }
        }

        public static string Reports_DateFilter_lblEndDate
        {
            get
            {
                return ResourceManager.GetString("Reports_DateFilter_lblEndDate", resourceCulture);
            }
        }

        public static string Reports_DateFilter_lblFileEndDate
        {
            get
            {
                return ResourceManager.GetString("Reports_DateFilter_lblFileEndDate", resourceCulture);
            }
        }

        public static string Reports_DateFilter_lblFileStartDate
        {
            get
            {
                return ResourceManager.GetString("Reports_DateFilter_lblFileStartDate", resourceCulture);
            }
        }

        public static string Reports_DateFilter_lblStartDate
        {
            get
            {
                return ResourceManager.GetString("Reports_DateFilter_lblStartDate", resourceCulture);
            }
        }

        public static string Reports_DateFilter_rdbtnDispDatRange
        {
            get
            {
                return ResourceManager.GetString("Reports_DateFilter_rdbtnDispDatRange", resourceCulture);
            }
        }

        public static string Reports_DateFilter_rdbtnDispEntFile
        {
            get
            {
                return ResourceManager.GetString("Reports_DateFilter_rdbtnDispEntFile", resourceCulture);
            }
        }

        public static string Reports_DateFilter_rdbtnDispTrip
        {
            get
            {
                return ResourceManager.GetString("Reports_DateFilter_rdbtnDispTrip", resourceCulture);
            }
        }

        public static string Reports_EndDate
        {
            get
            {
                return ResourceManager.GetString("Reports_EndDate", resourceCulture);
            }
        }

        public static string Reports_EventInfo_btnClose
        {
            get
            {
                return ResourceManager.GetString("Reports_EventInfo_btnClose", resourceCulture);
            }
        }

        public static string Reports_EventInfo_btnHelp
        {
            get
            {
                return ResourceManager.GetString("Reports_EventInfo_btnHelp", resourceCulture);
            }
        }

        public static string Reports_EventInfo_btnHide
        {
            get
            {
                return ResourceManager.GetString("Reports_EventInfo_btnHide", resourceCulture);
            }
        }

        public static string Reports_EventInfo_CurrentConfig
        {
            get
            {
                return ResourceManager.GetString("Reports_EventInfo_CurrentConfig", resourceCulture);
            }
        }

        public static string Reports_EventInfo_EventInfo
        {
            get
            {
                return ResourceManager.GetString("Reports_EventInfo_EventInfo", resourceCulture);
            }
        }

        public static string Reports_EventInfo_FileSummary
        {
            get
            {
                return ResourceManager.GetString("Reports_EventInfo_FileSummary", resourceCulture);
            }
        }

        public static string Reports_EventInfo_lblEventDate
        {
            get
            {
                return ResourceManager.GetString("Reports_EventInfo_lblEventDate", resourceCulture);
            }
        }

        public static string Reports_EventsFilter
        {
            get
            {
                return ResourceManager.GetString("Reports_EventsFilter", resourceCulture);
            }
        }

        public static string Reports_EventsFilter_Acronym
        {
            get
            {
                return ResourceManager.GetString("Reports_EventsFilter_Acronym", resourceCulture);
            }
        }

        public static string Reports_EventsFilter_DisplayState
        {
            get
            {
                return ResourceManager.GetString("Reports_EventsFilter_DisplayState", resourceCulture);
            }
        }

        public static string Reports_EventsFilter_EventName
        {
            get
            {
                return ResourceManager.GetString("Reports_EventsFilter_EventName", resourceCulture);
            }
        }

        public static string Reports_ExportCurrentDate
        {
            get
            {
                return ResourceManager.GetString("Reports_ExportCurrentDate", resourceCulture);
            }
        }

        public static string Reports_ExportEntireRange
        {
            get
            {
                return ResourceManager.GetString("Reports_ExportEntireRange", resourceCulture);
            }
        }

        public static string Reports_GraphView_2DView
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_2DView", resourceCulture);
            }
        }

        public static string Reports_GraphView_3DView
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_3DView", resourceCulture);
            }
        }

        public static string Reports_GraphView_AcronymOff
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_AcronymOff", resourceCulture);
            }
        }

        public static string Reports_GraphView_AcronymOn
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_AcronymOn", resourceCulture);
            }
        }

        public static string Reports_GraphView_AutoScale
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_AutoScale", resourceCulture);
            }
        }

        public static string Reports_GraphView_BreaksOff
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_BreaksOff", resourceCulture);
            }
        }

        public static string Reports_GraphView_BreaksOn
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_BreaksOn", resourceCulture);
            }
        }

        public static string Reports_GraphView_BtnAcronymList
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_BtnAcronymList", resourceCulture);
            }
        }

        public static string Reports_GraphView_BtnAcronymListOff
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_BtnAcronymListOff", resourceCulture);
            }
        }

        public static string Reports_GraphView_BtnAcronymListOn
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_BtnAcronymListOn", resourceCulture);
            }
        }

        public static string Reports_GraphView_CrossHairOff
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_CrossHairOff", resourceCulture);
            }
        }

        public static string Reports_GraphView_CrossHairOn
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_CrossHairOn", resourceCulture);
            }
        }

        public static string Reports_GraphView_EventsOff
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_EventsOff", resourceCulture);
            }
        }

        public static string Reports_GraphView_EventsOn
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_EventsOn", resourceCulture);
            }
        }

        public static string Reports_GraphView_lblCursor
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_lblCursor", resourceCulture);
            }
        }

        public static string Reports_GraphView_LegendOff
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_LegendOff", resourceCulture);
            }
        }

        public static string Reports_GraphView_LegendOn
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_LegendOn", resourceCulture);
            }
        }

        public static string Reports_GraphView_LegendProp
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_LegendProp", resourceCulture);
            }
        }

        public static string Reports_GraphView_LegendProperties
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_LegendProperties", resourceCulture);
            }
        }

        public static string Reports_GraphView_TimeScale
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_TimeScale", resourceCulture);
            }
        }

        public static string Reports_GraphView_YScale
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_YScale", resourceCulture);
            }
        }

        public static string Reports_LegendProperties
        {
            get
            {
                return ResourceManager.GetString("Reports_LegendProperties", resourceCulture);
            }
        }

        public static string Reports_LegendProperties_btnApply
        {
            get
            {
                return ResourceManager.GetString("Reports_LegendProperties_btnApply", resourceCulture);
            }
        }

        public static string Reports_LegendProperties_lblLineColor
        {
            get
            {
                return ResourceManager.GetString("Reports_LegendProperties_lblLineColor", resourceCulture);
            }
        }

        public static string Reports_LegendProperties_lblLineStyle
        {
            get
            {
                return ResourceManager.GetString("Reports_LegendProperties_lblLineStyle", resourceCulture);
            }
        }

        public static string Reports_LegendProperties_lblLineWidth
        {
            get
            {
                return ResourceManager.GetString("Reports_LegendProperties_lblLineWidth", resourceCulture);
            }
        }

        public static string Reports_LegendProperties_lblSeries
        {
            get
            {
                return ResourceManager.GetString("Reports_LegendProperties_lblSeries", resourceCulture);
            }
        }

        public static string Reports_LegendProperties_txtCondition
        {
            get
            {
                return ResourceManager.GetString("Reports_LegendProperties_txtCondition", resourceCulture);
            }
        }

        public static string Reports_OpenDCX
        {
            get
            {
                return ResourceManager.GetString("Reports_OpenDCX", resourceCulture);
            }
        }

        public static string Reports_OpenDCX_OpeningMessage
        {
            get
            {
                return ResourceManager.GetString("Reports_OpenDCX_OpeningMessage", resourceCulture);
            }
        }

        public static string Reports_PrintCurrentDate
        {
            get
            {
                return ResourceManager.GetString("Reports_PrintCurrentDate", resourceCulture);
            }
        }

        public static string Reports_PrintEntireRange
        {
            get
            {
                return ResourceManager.GetString("Reports_PrintEntireRange", resourceCulture);
            }
        }

        public static string Reports_QuickLink
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLink", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_AllSensors
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_AllSensors", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_AllSensors_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_AllSensors_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Current
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Current", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Current_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Current_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_CurrentConfiguration
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_CurrentConfiguration", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_CurrentConfiguration_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_CurrentConfiguration_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_DataFilter
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_DataFilter", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_DataFilter_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_DataFilter_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_DateRange
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_DateRange", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_DateRange_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_DateRange_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_EnhanceData
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_EnhanceData", resourceCulture);
            }
        }
        public static string Reports_QuickLinks_ShowMultiTempCompartmentsOn
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_ShowMultiTempCompartmentsOn", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_ShowMultiTempCompartmentsOff
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_ShowMultiTempCompartmentsOff", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_ShowMultiTempCompartments
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_ShowMultiTempCompartments", resourceCulture);
            }
        }
        public static string Reports_QuickLinks_SyncCompartmentInfoOn
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SyncCompartmentInfoOn", resourceCulture);
            }
        }
        public static string Reports_QuickLinks_SyncCompartmentInfoOff
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SyncCompartmentInfoOff", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_SyncCompartmentInfo
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SyncCompartmentInfo", resourceCulture);
            }
        }
        public static string Reports_QuickLinks_SyncSetpointsOn
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SyncSetpointsOn", resourceCulture);
            }
        }
        public static string Reports_QuickLinks_SyncSetpointsOff
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SyncSetpointsOff", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_SyncSetpoints
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SyncSetpoints", resourceCulture);
            }
        }
        public static string Reports_QuickLinks_EventData
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_EventData", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_EventData_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_EventData_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_ExitReports
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_ExitReports", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_ExitReports_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_ExitReports_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Export
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Export", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Export_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Export_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_TVPrint
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_TVPrint", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_TVPrint_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_TVPrint_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_FileSummary
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_FileSummary", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_FileSummary_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_FileSummary_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_General
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_General", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_ZAX
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_ZAX", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_ZAX_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_ZAX_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Graphs
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Graphs", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Graphs_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Graphs_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_OpenDcxFile
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_OpenDcxFile", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_OpenDcxFile_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_OpenDcxFile_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Percents
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Percents", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Percents_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Percents_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Pressure
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Pressure", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Pressure_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Pressure_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_RPM
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_RPM", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_RPM_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_RPM_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Search
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Search", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Search_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Search_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_SelectEvents
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SelectEvents", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_SelectEvents_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SelectEvents_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_SelectSensors
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SelectSensors", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_SelectSensors_Filter
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SelectSensors_Filter", resourceCulture);
            }
        }
        public static string Reports_QuickLinks_SelectEvents_Filter
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SelectEvents_Filter", resourceCulture);
            }
        }
        public static string Reports_QuickLinks_SelectSensors_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SelectSensors_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_SensorAndEvents
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SensorAndEvents", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_SensorAndEvents_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SensorAndEvents_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_SensorAndEventsTabular
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SensorAndEventsTabular", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_SensorAndEventsTabular_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SensorAndEventsTabular_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_SensorData
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SensorData", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_SensorData_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SensorData_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_SynchronizedScrolling
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SynchronizedScrolling", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_SynchronizedScrolling_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SynchronizedScrolling_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_SynchronizedScrollingOff
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SynchronizedScrollingOff", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_SynchronizedScrollingOn
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_SynchronizedScrollingOn", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Temperature
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Temperature", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Temperature_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Temperature_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Text
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Text", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Text_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Text_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Tools
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Tools", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Units
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Units", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Units_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Units_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_View
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_View", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_View_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_View_Tag", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Voltage
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Voltage", resourceCulture);
            }
        }

        public static string Reports_QuickLinks_Voltage_Tag
        {
            get
            {
                return ResourceManager.GetString("Reports_QuickLinks_Voltage_Tag", resourceCulture);
            }
        }

        public static string Reports_RangeSelect
        {
            get
            {
                return ResourceManager.GetString("Reports_RangeSelect", resourceCulture);
            }
        }

        public static string Reports_Search
        {
            get
            {
                return ResourceManager.GetString("Reports_Search", resourceCulture);
            }
        }

        public static string Reports_Search_CurrentPosition
        {
            get
            {
                return ResourceManager.GetString("Reports_Search_CurrentPosition", resourceCulture);
            }
        }

        public static string Reports_Search_gbEventSearchFrom
        {
            get
            {
                return ResourceManager.GetString("Reports_Search_gbEventSearchFrom", resourceCulture);
            }
        }

        public static string Reports_Search_lblAlarmSearchCriteria
        {
            get
            {
                return ResourceManager.GetString("Reports_Search_lblAlarmSearchCriteria", resourceCulture);
            }
        }

        public static string Reports_Search_lblEvents
        {
            get
            {
                return ResourceManager.GetString("Reports_Search_lblEvents", resourceCulture);
            }
        }

        public static string Reports_Search_lblSearchTitle
        {
            get
            {
                return ResourceManager.GetString("Reports_Search_lblSearchTitle", resourceCulture);
            }
        }

        public static string Reports_Search_lblSensors
        {
            get
            {
                return ResourceManager.GetString("Reports_Search_lblSensors", resourceCulture);
            }
        }

        public static string Reports_Search_lblSensorSearchCriteria
        {
            get
            {
                return ResourceManager.GetString("Reports_Search_lblSensorSearchCriteria", resourceCulture);
            }
        }

        public static string Reports_Search_lnklEvent
        {
            get
            {
                return ResourceManager.GetString("Reports_Search_lnklEvent", resourceCulture);
            }
        }

        public static string Reports_Search_lnklSensor
        {
            get
            {
                return ResourceManager.GetString("Reports_Search_lnklSensor", resourceCulture);
            }
        }

        public static string Reports_Search_rbBeginingOfFile
        {
            get
            {
                return ResourceManager.GetString("Reports_Search_rbBeginingOfFile", resourceCulture);
            }
        }

        public static string Reports_SensorFilter
        {
            get
            {
                return ResourceManager.GetString("Reports_SensorFilter", resourceCulture);
            }
        }

        public static string Reports_SensorFilter_DisplayState
        {
            get
            {
                return ResourceManager.GetString("Reports_SensorFilter_DisplayState", resourceCulture);
            }
        }

        public static string Reports_SensorFilter_GraphType
        {
            get
            {
                return ResourceManager.GetString("Reports_SensorFilter_GraphType", resourceCulture);
            }
        }

        public static string Reports_SensorFilter_Legend
        {
            get
            {
                return ResourceManager.GetString("Reports_SensorFilter_Legend", resourceCulture);
            }
        }

        public static string Reports_SensorFilter_SensorName
        {
            get
            {
                return ResourceManager.GetString("Reports_SensorFilter_SensorName", resourceCulture);
            }
        }

        public static string Reports_SetupUnits
        {
            get
            {
                return ResourceManager.GetString("Reports_SetupUnits", resourceCulture);
            }
        }

        public static string Reports_StartDate
        {
            get
            {
                return ResourceManager.GetString("Reports_StartDate", resourceCulture);
            }
        }

        public static string Reports_TabularEventsSensors_CurrenyDate
        {
            get
            {
                return ResourceManager.GetString("Reports_TabularEventsSensors_CurrenyDate", resourceCulture);
            }
        }

        public static string Reports_TabularEventsSensors_EventColumn
        {
            get
            {
                return ResourceManager.GetString("Reports_TabularEventsSensors_EventColumn", resourceCulture);
            }
        }

        public static string Reports_TabularEventsSensors_FilePath
        {
            get
            {
                return ResourceManager.GetString("Reports_TabularEventsSensors_FilePath", resourceCulture);
            }
        }

        public static string Reports_TabularEventsSensors_TimeColumn
        {
            get
            {
                return ResourceManager.GetString("Reports_TabularEventsSensors_TimeColumn", resourceCulture);
            }
        }

        public static string Reports_TabularEventsSensors_Title
        {
            get
            {
                return ResourceManager.GetString("Reports_TabularEventsSensors_Title", resourceCulture);
            }
        }

        public static string Reports_TextView_FrmEvents
        {
            get
            {
                return ResourceManager.GetString("Reports_TextView_FrmEvents", resourceCulture);
            }
        }

        public static string Reports_TextView_FrmSensors
        {
            get
            {
                return ResourceManager.GetString("Reports_TextView_FrmSensors", resourceCulture);
            }
        }

        public static string Reports_TextView_FrmSensorsEvents
        {
            get
            {
                return ResourceManager.GetString("Reports_TextView_FrmSensorsEvents", resourceCulture);
            }
        }

        public static string Reports_TextView_TsbEndDate
        {
            get
            {
                return ResourceManager.GetString("Reports_TextView_TsbEndDate", resourceCulture);
            }
        }

        public static string Reports_TextView_TsbNextDay
        {
            get
            {
                return ResourceManager.GetString("Reports_TextView_TsbNextDay", resourceCulture);
            }
        }

        public static string Reports_TextView_TsbPrevDay
        {
            get
            {
                return ResourceManager.GetString("Reports_TextView_TsbPrevDay", resourceCulture);
            }
        }

        public static string Reports_TextView_TsbStartDate
        {
            get
            {
                return ResourceManager.GetString("Reports_TextView_TsbStartDate", resourceCulture);
            }
        }

        public static string Reports_TextView_TslblCurDate
        {
            get
            {
                return ResourceManager.GetString("Reports_TextView_TslblCurDate", resourceCulture);
            }
        }

        public static string Reports_TextView_TslblFilPath
        {
            get
            {
                return ResourceManager.GetString("Reports_TextView_TslblFilPath", resourceCulture);
            }
        }

        public static string Reports_TimeScale
        {
            get
            {
                return ResourceManager.GetString("Reports_TimeScale", resourceCulture);
            }
        }

        public static string Reports_TimeScale_AutoScale
        {
            get
            {
                return ResourceManager.GetString("Reports_TimeScale_AutoScale", resourceCulture);
            }
        }

        public static string Reports_TimeScale_DaysWindow
        {
            get
            {
                return ResourceManager.GetString("Reports_TimeScale_DaysWindow", resourceCulture);
            }
        }

        public static string Reports_GraphView_TimeScaletooltip
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_TimeScaletooltip", resourceCulture);
            }
        }
        public static string Reports_GraphView_YScaletooltip
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_YScaletooltip", resourceCulture);
            }
        }
        public static string Reports_GraphView_AutoScaletooltip
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_AutoScaletooltip", resourceCulture);
            }
        }
        public static string Reports_GraphView_CrossHairtooltip
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_CrossHairtooltip", resourceCulture);
            }
        }
        public static string Reports_GraphView_Eventtooltip
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_Eventtooltip", resourceCulture);
            }
        }

        public static string Reports_GraphView_Acronymstooltip
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_Acronymstooltip", resourceCulture);
            }
        }
        public static string Reports_GraphView_Legendtooltip
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_Legendtooltip", resourceCulture);
            }
        }
        public static string Reports_GraphView_LegendPropertytooltip
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_LegendPropertytooltip", resourceCulture);
            }
        }
        public static string Reports_GraphView_Breaktooltip
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_Breaktooltip", resourceCulture);
            }
        }
        public static string Reports_GraphView_AcronymsListtooltip
        {
            get
            {
                return ResourceManager.GetString("Reports_GraphView_AcronymsListtooltip", resourceCulture);
            }
        }
        public static string Reports_TimeScale_HoursWindow
        {
            get
            {
                return ResourceManager.GetString("Reports_TimeScale_HoursWindow", resourceCulture);
            }
        }

        public static string Reports_TimeScale_UserInput
        {
            get
            {
                return ResourceManager.GetString("Reports_TimeScale_UserInput", resourceCulture);
            }
        }

        public static string Reports_TimeScale_UserScale
        {
            get
            {
                return ResourceManager.GetString("Reports_TimeScale_UserScale", resourceCulture);
            }
        }

        public static string Reports_YScale
        {
            get
            {
                return ResourceManager.GetString("Reports_YScale", resourceCulture);
            }
        }

        public static string Reports_YScale_AutoScale
        {
            get
            {
                return ResourceManager.GetString("Reports_YScale_AutoScale", resourceCulture);
            }
        }

        public static string Reports_YScale_LowerLimit
        {
            get
            {
                return ResourceManager.GetString("Reports_YScale_LowerLimit", resourceCulture);
            }
        }

        public static string Reports_YScale_UpperLimit
        {
            get
            {
                return ResourceManager.GetString("Reports_YScale_UpperLimit", resourceCulture);
            }
        }

        public static string Reports_YScale_UserScale
        {
            get
            {
                return ResourceManager.GetString("Reports_YScale_UserScale", resourceCulture);
            }
        }

        public static string ReportViewer_txtRoleValue
        {
            get
            {
                return ResourceManager.GetString("ReportViewer_txtRoleValue", resourceCulture);
            }
        }

        public static string ReportViewer_txtStatusValue
        {
            get
            {
                return ResourceManager.GetString("ReportViewer_txtStatusValue", resourceCulture);
            }
        }

        public static string ReportViewer_txtUpdateDateValue
        {
            get
            {
                return ResourceManager.GetString("ReportViewer_txtUpdateDateValue", resourceCulture);
            }
        }

        public static string ReportViewer_txtUserListValue
        {
            get
            {
                return ResourceManager.GetString("ReportViewer_txtUserListValue", resourceCulture);
            }
        }

        public static string ReportViewer_txtUserNameValue
        {
            get
            {
                return ResourceManager.GetString("ReportViewer_txtUserNameValue", resourceCulture);
            }
        }

        public static string SaveAs
        {
            get
            {
                return ResourceManager.GetString("SaveAs", resourceCulture);
            }
        }

        public static string Search
        {
            get
            {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }

        public static string Sensor
        {
            get
            {
                return ResourceManager.GetString("Sensor", resourceCulture);
            }
        }

        public static string Sensors
        {
            get
            {
                return ResourceManager.GetString("Sensors", resourceCulture);
            }
        }

        public static string SensorSearch
        {
            get
            {
                return ResourceManager.GetString("SensorSearch", resourceCulture);
            }
        }

        public static string SetDateTime_Text
        {
            get
            {
                return ResourceManager.GetString("SetDateTime_Text", resourceCulture);
            }
        }

        public static string SetNewMicroHours
        {
            get
            {
                return ResourceManager.GetString("SetNewMicroHours", resourceCulture);
            }
        }

        public static string SetNewMicroHours_btnClose_Text
        {
            get
            {
                return ResourceManager.GetString("SetNewMicroHours_btnClose_Text", resourceCulture);
            }
        }

        public static string SetNewMicroHours_btnSend_Text
        {
            get
            {
                return ResourceManager.GetString("SetNewMicroHours_btnSend_Text", resourceCulture);
            }
        }

        public static string SetNewMicroHours_dgvMicroHoursParameter_Text
        {
            get
            {
                return ResourceManager.GetString("SetNewMicroHours_dgvMicroHoursParameter_Text", resourceCulture);
            }
        }

        public static string SetNewMicroHours_dgvMicroHoursValue_Text
        {
            get
            {
                return ResourceManager.GetString("SetNewMicroHours_dgvMicroHoursValue_Text", resourceCulture);
            }
        }

        public static string SetNewMicroHours_lblNotes_ForDL_Text
        {
            get
            {
                return ResourceManager.GetString("SetNewMicroHours_lblNotes_ForDL_Text", resourceCulture);
            }
        }
        public static string SetNewMicroHours_lblNotes_APX_Text
        {
            get
            {
                return ResourceManager.GetString("SetNewMicroHours_lblNotes_APX_Text", resourceCulture);
            }
        }

        public static string SetNewMicroHours_lblNotes_Text
        {
            get
            {
                return ResourceManager.GetString("SetNewMicroHours_lblNotes_Text", resourceCulture);
            }
        }

        public static string TabPageSetPointAndRangeLock
        {
            get
            {
                return ResourceManager.GetString("TabPageSetPointAndRangeLock", resourceCulture);
            }
        }

        public static string TsbACPowerSettings
        {
            get
            {
                return ResourceManager.GetString("TsbACPowerSettings", resourceCulture);
            }
        }

        public static string TsbAlarmSettings
        {
            get
            {
                return ResourceManager.GetString("TsbAlarmSettings", resourceCulture);
            }
        }
        public static string TsbAutoFreshAirSettings
        {
            get
            {
                return ResourceManager.GetString("TsbAutoFreshAirSettings", resourceCulture);
            }
        }
        public static string TsbCapacitySettings
        {
            get
            {
                return ResourceManager.GetString("TsbCapacitySettings", resourceCulture);
            }
        }

        public static string TsbDisplayAllParameters
        {
            get
            {
                return ResourceManager.GetString("TsbDisplayAllParameters", resourceCulture);
            }
        }

        public static string TsbEconomySettings
        {
            get
            {
                return ResourceManager.GetString("TsbEconomySettings", resourceCulture);
            }
        }
        public static string TsbEngineSettings
        {
            get
            {
                return ResourceManager.GetString("TsbEngineSettings", resourceCulture);
            }
        }
        public static string TsbFunctionalOtherSettings
        {
            get
            {
                return ResourceManager.GetString("TsbFunctionalOtherSettings", resourceCulture);
            }
        }

        public static string TsbIntellisetProductShieldSettings
        {
            get
            {
                return ResourceManager.GetString("TsbIntellisetProductShieldSettings", resourceCulture);
            }
        }

        public static string TsbMeters
        {
            get
            {
                return ResourceManager.GetString("TsbMeters", resourceCulture);
            }
        }
        public static string TsbOtherSettings
        {
            get
            {
                return ResourceManager.GetString("TsbOtherSettings", resourceCulture);
            }
        }
        public static string TsbOverrides
        {
            get
            {
                return ResourceManager.GetString("TsbOverrides", resourceCulture);
            }
        }
        public static string TsbRailSettings
        {
            get
            {
                return ResourceManager.GetString("TsbRailSettings", resourceCulture);
            }
        }

        public static string TsbRemoteSensorsAndSwitches
        {
            get
            {
                return ResourceManager.GetString("TsbRemoteSensorsAndSwitches", resourceCulture);
            }
        }
        public static string TsbResetMaintenanceHourMeters
        {
            get
            {
                return ResourceManager.GetString("TsbResetMaintenanceHourMeters", resourceCulture);
            }
        }
        public static string TsbSetpointRangeLock
        {
            get
            {
                return ResourceManager.GetString("TsbSetpointRangeLock", resourceCulture);
            }
        }

        public static string TsbStartOrStopSettings
        {
            get
            {
                return ResourceManager.GetString("TsbStartOrStopSettings", resourceCulture);
            }
        }

        public static string TsbStartStopSettings
        {
            get
            {
                return ResourceManager.GetString("TsbStartStopSettings", resourceCulture);
            }
        }
        public static string TsbTemperatureControlSettigns
        {
            get
            {
                return ResourceManager.GetString("TsbTemperatureControlSettigns", resourceCulture);
            }
        }
        public static string TsbViewingPreferences
        {
            get
            {
                return ResourceManager.GetString("TsbViewingPreferences", resourceCulture);
            }
        }

        public static string UnitInfo_btnCancel
        {
            get
            {
                return ResourceManager.GetString("UnitInfo_btnCancel", resourceCulture);
            }
        }

        public static string UnitInfo_btnOK
        {
            get
            {
                return ResourceManager.GetString("UnitInfo_btnOK", resourceCulture);
            }
        }

        public static string UnitInfo_btnSelectAll
        {
            get
            {
                return ResourceManager.GetString("UnitInfo_btnSelectAll", resourceCulture);
            }
        }

        public static string UnitInfo_chkC2EvapConfig
        {
            get
            {
                return ResourceManager.GetString("UnitInfo_chkC2EvapConfig", resourceCulture);
            }
        }

        public static string UnitInfo_chkC3EvapConfig
        {
            get
            {
                return ResourceManager.GetString("UnitInfo_chkC3EvapConfig", resourceCulture);
            }
        }

        public static string UnitInfo_chkModelNumber
        {
            get
            {
                return ResourceManager.GetString("UnitInfo_chkModelNumber", resourceCulture);
            }
        }

        public static string UnitInfo_chkSerialNumber
        {
            get
            {
                return ResourceManager.GetString("UnitInfo_chkSerialNumber", resourceCulture);
            }
        }

        public static string UnitInfo_chkTrailerID
        {
            get
            {
                return ResourceManager.GetString("UnitInfo_chkTrailerID", resourceCulture);
            }
        }

        public static string UserManagement
        {
            get
            {
                return ResourceManager.GetString("UserManagement", resourceCulture);
            }
        }

        public static string UserManagement_btnAddUser_Text
        {
            get
            {
                return ResourceManager.GetString("UserManagement_btnAddUser_Text", resourceCulture);
            }
        }

        public static string UserManagement_btnClose_Text
        {
            get
            {
                return ResourceManager.GetString("UserManagement_btnClose_Text", resourceCulture);
            }
        }

        public static string UserManagement_btnDeleteUser_Text
        {
            get
            {
                return ResourceManager.GetString("UserManagement_btnDeleteUser_Text", resourceCulture);
            }
        }

        public static string UserManagement_btnEditUser_Text
        {
            get
            {
                return ResourceManager.GetString("UserManagement_btnEditUser_Text", resourceCulture);
            }
        }

        public static string UserManagement_btnPrintUsers_Text
        {
            get
            {
                return ResourceManager.GetString("UserManagement_btnPrintUsers_Text", resourceCulture);
            }
        }

        public static string UserManagement_btnPrintUsersToFile_Text
        {
            get
            {
                return ResourceManager.GetString("UserManagement_btnPrintUsersToFile_Text", resourceCulture);
            }
        }

        public static string UserManagement_dgUsers_Id_HeadText
        {
            get
            {
                return ResourceManager.GetString("UserManagement_dgUsers_Id_HeadText", resourceCulture);
            }
        }

        public static string UserManagement_dgUsers_Password_HeadText
        {
            get
            {
                return ResourceManager.GetString("UserManagement_dgUsers_Password_HeadText", resourceCulture);
            }
        }

        public static string UserManagement_dgUsers_RoleId_HeadText
        {
            get
            {
                return ResourceManager.GetString("UserManagement_dgUsers_RoleId_HeadText", resourceCulture);
            }
        }

        public static string UserManagement_dgUsers_RoleName_HeadText
        {
            get
            {
                return ResourceManager.GetString("UserManagement_dgUsers_RoleName_HeadText", resourceCulture);
            }
        }

        public static string UserManagement_dgUsers_Status_HeadText
        {
            get
            {
                return ResourceManager.GetString("UserManagement_dgUsers_Status_HeadText", resourceCulture);
            }
        }

        public static string UserManagement_dgUsers_UpdatedOn_HeadText
        {
            get
            {
                return ResourceManager.GetString("UserManagement_dgUsers_UpdatedOn_HeadText", resourceCulture);
            }
        }

        public static string UserManagement_dgUsers_UserName_HeadText
        {
            get
            {
                return ResourceManager.GetString("UserManagement_dgUsers_UserName_HeadText", resourceCulture);
            }
        }

        public static string UserManagement_grpUserList_Text
        {
            get
            {
                return ResourceManager.GetString("UserManagement_grpUserList_Text", resourceCulture);
            }
        }

        public static string UserManagement_tlblUserList_Text
        {
            get
            {
                return ResourceManager.GetString("UserManagement_tlblUserList_Text", resourceCulture);
            }
        }

        public static string UserManagement_UsersList_Text
        {
            get
            {
                return ResourceManager.GetString("UserManagement_UsersList_Text", resourceCulture);
            }
        }

        public static string Version
        {
            get
            {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }

        public static string WriteToUSB
        {
            get
            {
                return ResourceManager.GetString("WriteToUSB", resourceCulture);
            }
        }
        public static string ShowPassword
        {
            get
            {
                return ResourceManager.GetString("UserManagement_ShowPwd", resourceCulture);
            }
        }
        public static string DataRecMonitor_lblDateFormatDDMM
        {
            get
            {
                return ResourceManager.GetString("DataRecMonitor_lblDateFormat1", resourceCulture);
            }
        }
        public static string DataRecMonitor_lblDateFormatMMDD
        {
            get
            {
                return ResourceManager.GetString("DataRecMonitor_lblDateFormat2", resourceCulture);
            }
        }
        public static string Commands_btnComment_Text
        {
            get
            {
                return ResourceManager.GetString("Commands_btnComment_Text", resourceCulture);
            }
        }
        public static string DataRecorderDownload_lblMicroprocessVersionDatalink
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_lblMicroprocessVersionDatalink", resourceCulture);
            }
        }
        public static string DataRecorderDownload_lblMicroprocessVersionStd
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_lblMicroprocessVersionStd", resourceCulture);
            }
        }
        public static string DataRecorderDownload_lblMicroprocessVersionStdU2
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_lblMicroprocessVersionStdU2", resourceCulture);
            }
        }
        public static string ConfirmSave
        {
            get
            {
                return ResourceManager.GetString("ConfirmSave", resourceCulture);
            }
        }

        public static string PrintIntellisetDialog_Text
        {
            get
            {
                return ResourceManager.GetString("PrintIntellisetDialog_Text", resourceCulture);
            }
        }
        public static string PrintIntellisetDialog_Preview_Text
        {
            get
            {
                return ResourceManager.GetString("PrintIntellisetDialog_Preview_Text", resourceCulture);
            }
        }
        public static string PrintIntellisetDialog_btnCancel
        {
            get
            {
                return ResourceManager.GetString("PrintIntellisetDialog_btnCancel", resourceCulture);
            }
        }
        public static string PrintIntellisetDialog_btnOk
        {
            get
            {
                return ResourceManager.GetString("PrintIntellisetDialog_btnOk", resourceCulture);
            }
        }
        public static string PrintIntellisetDialog_rbCurrentIntelliSet
        {
            get
            {
                return ResourceManager.GetString("PrintIntellisetDialog_rbCurrentIntelliSet", resourceCulture);
            }
        }
        public static string PrintIntellisetDialog_rbDealerWorksheet
        {
            get
            {
                return ResourceManager.GetString("PrintIntellisetDialog_rbDealerWorksheet", resourceCulture);
            }
        }
        public static string PrintIntellisetDialog_rbCustomerWorksheet
        {
            get
            {
                return ResourceManager.GetString("PrintIntellisetDialog_rbCustomerWorksheet", resourceCulture);
            }
        }
        public static string PrintIntellisetDialog_rbReportTypeWithOptions
        {
            get
            {
                return ResourceManager.GetString("PrintIntellisetDialog_rbReportTypeWithOptions", resourceCulture);
            }
        }
        public static string PrintIntellisetDialog_rbReportTypeWithoutOptions
        {
            get
            {
                return ResourceManager.GetString("PrintIntellisetDialog_rbReportTypeWithoutOptions", resourceCulture);
            }
        }
        public static string MainForm_menuItemPrintIntelliSet_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemPrintIntelliSet_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemPrintIntelliSetPreview_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemPrintIntelliSetPreview_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemPrintIntelliSet_Config_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemPrintIntelliSet_Config_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemPrintIntelliSet_Maint_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemPrintIntelliSet_Maint_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemPrintIntelliSetPreview_Config_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemPrintIntelliSetPreview_Config_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemPrintIntelliSetPreview_Maint_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemPrintIntelliSetPreview_Maint_Text", resourceCulture);
            }
        }
        public static string PrintIntellisetDialog_Config_Text
        {
            get
            {
                return ResourceManager.GetString("PrintIntellisetDialog_Config_Text", resourceCulture);
            }
        }
        public static string PrintIntellisetDialog_Maint_Text
        {
            get
            {
                return ResourceManager.GetString("PrintIntellisetDialog_Maint_Text", resourceCulture);
            }
        }

        public static string PrintIntellisetDialog_Preview_Config_Text
        {
            get
            {
                return ResourceManager.GetString("PrintIntellisetDialog_Preview_Config_Text", resourceCulture);
            }
        }

        public static string PrintIntellisetDialog_Preview_Maint_Text
        {
            get
            {
                return ResourceManager.GetString("PrintIntellisetDialog_Preview_Maint_Text", resourceCulture);
            }
        }

        public static string PrintIntellisetDialog_Preview_ReeferLive_Text
        {
            get
            {
                return ResourceManager.GetString("PrintIntellisetDialog_Preview_ReeferLive_Text", resourceCulture);
            }
        }

        public static string PrintIntellisetDialog_Maint_ReeferLive_Text
        {
            get
            {
                return ResourceManager.GetString("PrintIntellisetDialog_Maint_ReeferLive_Text", resourceCulture);
            }
        }

        public static string MainForm_menuItemPrintIntelliSet_ReeferLive_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemPrintIntelliSet_ReeferLive_Text", resourceCulture);
            }
        }
        public static string MainForm_menuItemPrintIntelliSetPreview_ReeferLive_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemPrintIntelliSetPreview_ReeferLive_Text", resourceCulture);
            }
        }
        public static string QuickLinks_DataRecord_Tag
        {
            get
            {
                return ResourceManager.GetString("QuickLinks_DataRecord_Tag", resourceCulture);
            }
        }
        public static string QuickLink_DownloadUSBPCCard_Tag
        {
            get
            {
                return ResourceManager.GetString("QuickLink_DownloadUSBPCCard_Tag", resourceCulture);
            }
        }
        public static string QuickLink_AnalyzeDownload_Tag
        {
            get
            {
                return ResourceManager.GetString("QuickLink_AnalyzeDownload_Tag", resourceCulture);
            }
        }
        public static string UnCheckRecordedSensors
        {
            get
            {
                return ResourceManager.GetString("UnCheckRecordedSensors", resourceCulture);
            }
        }
        public static string PCCardOperations_CarrierPCCard
        {
            get
            {
                return ResourceManager.GetString("PCCardOperations_CarrierPCCard", resourceCulture);
            }
        }
        public static string Explore_BRIRORENView_Files
        {
            get
            {
                return ResourceManager.GetString("Explore_BRIRORENView_Files", resourceCulture);
            }
        }
        public static string Explore_SelbeRel_Files
        {
            get
            {
                return ResourceManager.GetString("Explore_SelbeRel_Files", resourceCulture);
            }
        }
        public static string Quick_Download
        {
            get
            {
                return ResourceManager.GetString("Quick_Download", resourceCulture);
            }
        }
        public static string Enter_Next_Maint_Alarm_1
        {
            get
            {
                return ResourceManager.GetString("Enter_Next_Maint_Alarm_1", resourceCulture);
            }
        }
        public static string Enter_Next_Maint_Alarm_2
        {
            get
            {
                return ResourceManager.GetString("Enter_Next_Maint_Alarm_2", resourceCulture);
            }
        }
        public static string ZAX_Print_Preview
        {
            get
            {
                return ResourceManager.GetString("ZAX_Print_Preview", resourceCulture);
            }
        }
        public static string Tabular_Print_Preview
        {
            get
            {
                return ResourceManager.GetString("Tabular_Print_Preview", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_CreateConfigurationCard
        { 
            get; 
            set; 
        }
        public static string DataMicroprocessorSetup_Button_Open
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_Button_Open", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_dgvCustomMessagesElement
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_dgvCustomMessagesElement", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_dgvCustomMessagesValue
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_dgvCustomMessagesValue", resourceCulture);
            }
        }
        public static string MainForm_menuItemRecentFiles
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemRecentFiles", resourceCulture);
            }
        }
        public static string MainForm_saveSettingsOnExitToolStripMenuItem
        {
            get
            {
                return ResourceManager.GetString("MainForm_saveSettingsOnExitToolStripMenuItem", resourceCulture);
            }
        }
        public static string MainForm_qlItemService_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_qlItemService_Text", resourceCulture);
            }
        }
        public static string MainForm_qlItemGeneral_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_qlItemGeneral_Text", resourceCulture);
            }
        }
        public static string MainForm_qlItemViewCopyDotSetFiles_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_qlItemViewCopyDotSetFiles_Text", resourceCulture);
            }
        }
        public static string MainForm_qlItemCreateEditDotSetFiles_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_qlItemCreateEditDotSetFiles_Text", resourceCulture);
            }
        }
        public static string MainForm_qlItemSerialOperations_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_qlItemSerialOperations_Text", resourceCulture);
            }
        }
        public static string MainForm_qlItemReadWritePCCard
        {
            get
            {
                return ResourceManager.GetString("MainForm_qlItemReadWritePCCard", resourceCulture);
            }
        }
        public static string MainForm_qlItemMonitorLive_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_qlItemMonitorLive_Text", resourceCulture);
            }
        }
        public static string Intelliset_down
        {
            get
            {
                return ResourceManager.GetString("Intelliset_down", resourceCulture);
            }
        }
        public static string Intelliset_up
        {
            get
            {
                return ResourceManager.GetString("Intelliset_up", resourceCulture);
            }
        }
        public static string Intelliset_SortAtoZ
        {
            get
            {
                return ResourceManager.GetString("Intelliset_SortAtoZ", resourceCulture);
            }
        }
        public static string Intelliset_SortZtoA
        {
            get
            {
                return ResourceManager.GetString("Intelliset_SortZtoA", resourceCulture);
            }
        }

        public static string Intelliset_menuItemCopy
        {
            get
            {
                return ResourceManager.GetString("Intelliset_menuItemCopy", resourceCulture);
            }
        }

        public static string Intelliset_menuItemDelete
        {
            get
            {
                return ResourceManager.GetString("Intelliset_menuItemDelete", resourceCulture);
            }
        }

        public static string Intelliset_menuItemRename
        {
            get
            {
                return ResourceManager.GetString("Intelliset_menuItemRename", resourceCulture);
            }
        }

        public static string Intelliset_menuItemAddRangeProtect
        {
            get
            {
                return ResourceManager.GetString("Intelliset_menuItemAddRangeProtect", resourceCulture);
            }
        }

        public static string Intelliset_menuItemAddRemoveMoist
        {
            get
            {
                return ResourceManager.GetString("Intelliset_menuItemAddRemoveMoist", resourceCulture);
            }
        }
        public static string Intelliset_menuItemAddIntelliSleep
        {
            get
            {
                return ResourceManager.GetString("Intelliset_menuItemAddIntelliSleep", resourceCulture);
            }
        }

        public static string Intelliset_menuItemPaste
        {
            get
            {
                return ResourceManager.GetString("Intelliset_menuItemPaste", resourceCulture);
            }
        }
        public static string PCSetup_AvailableListOfPorts
        {
            get
            {
                return ResourceManager.GetString("PCSetup_AvailableListOfPorts", resourceCulture);
            }
        }
        public static string PCSetup_PreviouslySelectedItem
        {
            get
            {
                return ResourceManager.GetString("PCSetup_PreviouslySelectedItem", resourceCulture);
            }
        }
        public static string PCSetup_NormalConnectedMode
        {
            get
            {
                return ResourceManager.GetString("PCSetup_NormalConnectedMode", resourceCulture);
            }
        }
        public static string ZipFile
        {
            get
            {
                return ResourceManager.GetString("ZipFile", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_CreateMaintenanceUSB
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_CreateMaintenanceUSB", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_CreateProgramAndIntellisetUSB
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_CreateProgramAndIntellisetUSB", resourceCulture);
            }
        }

        public static string OfflineStorageDevice_CreateIntellisetUSB
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_CreateIntellisetUSB", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_CreateProgramOnlyUSB
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_CreateProgramOnlyUSB", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_CreateExtractionUSB
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_CreateExtractionUSB", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_AdvanceUSBOperations
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_AdvanceUSBOperations", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_CreateConfigurationUSB
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_CreateConfigurationUSB", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_MeterTabText
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_MeterTabText", resourceCulture);
            }
        }
        public static string PCCardOperations_USBInformation
        {
            get
            {
                return ResourceManager.GetString("PCCardOperations_USBInformation", resourceCulture);
            }
        }
        public static string PCCardOperations_USBData
        {
            get
            {
                return ResourceManager.GetString("PCCardOperations_USBData", resourceCulture);
            }
        }
        public static string GraphView_ShowGridLines
        {
            get
            {
                return ResourceManager.GetString("GraphView_ShowGridLines", resourceCulture);
            }
        }
        public static string GraphView_ShowChartValues
        {
            get
            {
                return ResourceManager.GetString("GraphView_ShowChartValues", resourceCulture);
            }
        }
        public static string GraphView_HideGridLines
        {
            get
            {
                return ResourceManager.GetString("GraphView_HideGridLines", resourceCulture);
            }
        }
        public static string GraphView_HideChartValues
        {
            get
            {
                return ResourceManager.GetString("GraphView_HideChartValues", resourceCulture);
            }
        }
        public static string GraphView_HideLegendValues
        {
            get
            {
                return ResourceManager.GetString("GraphView_HideLegendValues", resourceCulture);
            }
        }
        public static string GraphView_ShowLegendValues
        {
            get
            {
                return ResourceManager.GetString("GraphView_ShowLegendValues", resourceCulture);
            }
        }
        public static string WaitScreen_Reading
        {
            get
            {
                return ResourceManager.GetString("WaitScreen_Reading", resourceCulture);
            }
        }
        public static string MicroproUnitInfo_SendUnitInformation
        {
            get
            {
                return ResourceManager.GetString("MicroproUnitInfo_SendUnitInformation", resourceCulture);
            }
        }
        public static string PCCard_ReadingDeviceInfo
        {
            get
            {
                return ResourceManager.GetString("PCCard_ReadingDeviceInfo", resourceCulture);
            }
        }
        public static string DataRecorderDownload_7Days
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_7Days", resourceCulture);
            }
        }
        public static string DataRecorderDownload_DownloadingData
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_DownloadingData", resourceCulture);
            }
        }
        public static string DataRecorderDownload_InitializingExtraction
        {
            get
            {
                return ResourceManager.GetString("DataRecorderDownload_InitializingExtraction", resourceCulture);
            }
        }
        public static string PCCardOperations_WriteFiletoUSB
        {
            get
            {
                return ResourceManager.GetString("PCCardOperations_WriteFiletoUSB", resourceCulture);
            }
        }
        public static string PCCardOpterations_SettingsAndProgramsFolder
        {
            get
            {
                return ResourceManager.GetString("PCCardOpterations_SettingsAndProgramsFolder", resourceCulture);
            }
        }
        public static string PCCardOpterations_ProgramsFolder
        {
            get
            {
                return ResourceManager.GetString("PCCardOpterations_ProgramsFolder", resourceCulture);
            }
        }
        public static string PCCardOperations_USBDownload
        {
            get
            {
                return ResourceManager.GetString("PCCardOperations_USBDownload", resourceCulture);
            }
        }
        public static string SoftWareUpgrade_Warning
        {
            get
            {
                return ResourceManager.GetString("SoftWareUpgrade_Warning", resourceCulture);
            }
        }
        public static string SoftWareUpgrade_SoftwareLocation
        {
            get
            {
                return ResourceManager.GetString("SoftWareUpgrade_SoftwareLocation", resourceCulture);
            }
        }
        public static string SoftWareUpgrade_SWVersiontoLoad
        {
            get
            {
                return ResourceManager.GetString("SoftWareUpgrade_SWVersiontoLoad", resourceCulture);
            }
        }
        public static string SoftWareUpgrade_SWVersionOnController
        {
            get
            {
                return ResourceManager.GetString("SoftWareUpgrade_SWVersionOnController", resourceCulture);
            }
        }
        public static string SoftWareUpgrade_Browse
        {
            get
            {
                return ResourceManager.GetString("SoftWareUpgrade_Browse", resourceCulture);
            }
        }
        public static string SoftWareUpgrade_board
        {
            get
            {
                return ResourceManager.GetString("SoftWareUpgrade_board", resourceCulture);
            }
        }
        public static string SoftWareUpgrade_InstallStatus
        {
            get
            {
                return ResourceManager.GetString("SoftWareUpgrade_InstallStatus", resourceCulture);
            }
        }
        public static string SoftWareUpgrade_Update
        {
            get
            {
                return ResourceManager.GetString("SoftWareUpgrade_Update", resourceCulture);
            }
        }
        public static string SoftWareUpgrade_DontDiscCANadapter
        {
            get
            {
                return ResourceManager.GetString("SoftWareUpgrade_DontDiscCANadapter", resourceCulture);
            }
        }
        public static string SoftWareUpgrade_LogCANMessages
        {
            get
            {
                return ResourceManager.GetString("SoftWareUpgrade_LogCANMessages", resourceCulture);
            }
        }
        public static string MicroProcessorOnfo_ModifyOptions
        {
            get
            {
                return ResourceManager.GetString("MicroProcessorOnfo_ModifyOptions", resourceCulture);
            }
        }
        public static string MainForm_qlItemReeferSetupLive
        {
            get
            {
                return ResourceManager.GetString("MainForm_qlItemReeferSetupLive", resourceCulture);
            }
        }
        public static string InstallOptions_lblCarrierUSBThumbDrive
        {
            get
            {
                return ResourceManager.GetString("InstallOptions_lblCarrierUSBThumbDrive", resourceCulture);
            }
        }
        public static string InstallOptions_lblWarning
        {
            get
            {
                return ResourceManager.GetString("InstallOptions_lblWarning", resourceCulture);
            }
        }
        public static string InstallOptions_grpAvailableOptions
        {
            get
            {
                return ResourceManager.GetString("InstallOptions_grpAvailableOptions", resourceCulture);
            }
        }
        public static string InstallOptions_Action
        {
            get
            {
                return ResourceManager.GetString("InstallOptions_Action", resourceCulture);
            }
        }
        public static string InstallOptions_Option
        {
            get
            {
                return ResourceManager.GetString("InstallOptions_Option", resourceCulture);
            }
        }
        public static string InstallOptions_TotalClicks
        {
            get
            {
                return ResourceManager.GetString("InstallOptions_TotalClicks", resourceCulture);
            }
        }
        public static string InstallOptions_RemainingClicks
        {
            get
            {
                return ResourceManager.GetString("InstallOptions_RemainingClicks", resourceCulture);
            }
        }
        public static string InstallOptions_lblProgressStatus
        {
            get
            {
                return ResourceManager.GetString("InstallOptions_lblProgressStatus", resourceCulture);
            }
        }
        public static string InstallOptions_btnInstallAll
        {
            get
            {
                return ResourceManager.GetString("InstallOptions_btnInstallAll", resourceCulture);
            }
        }
        public static string InstallOptions_btnRemoveAll
        {
            get
            {
                return ResourceManager.GetString("InstallOptions_btnRemoveAll", resourceCulture);
            }
        }
        public static string InstallOptions_btnRefresh
        {
            get
            {
                return ResourceManager.GetString("InstallOptions_btnRefresh", resourceCulture);
            }
        }
        public static string InstallOptions_btnClose
        {
            get
            {
                return ResourceManager.GetString("InstallOptions_btnClose", resourceCulture);
            }
        }
        public static string InstallOptions_Install
        {
            get
            {
                return ResourceManager.GetString("InstallOptions_Install", resourceCulture);
            }
        }
        public static string InstallOptions_Remove
        {
            get
            {
                return ResourceManager.GetString("InstallOptions_Remove", resourceCulture);
            }
        }
        public static string ReferSetupLiveSendAdv_ReeferSetupLiveSend
        {
            get
            {
                return ResourceManager.GetString("ReferSetupLiveSendAdv_ReeferSetupLiveSend", resourceCulture);
            }
        }
        public static string DataMicroprocessorSetup_tsbSensorCalibrationOffsets
        {
            get
            {
                return ResourceManager.GetString("DataMicroprocessorSetup_tsbSensorCalibrationOffsets", resourceCulture);
            }
        }
        public static string DotSetConversionInfo_ConfigurationFunctional
        {
            get
            {
                return ResourceManager.GetString("DotSetConversionInfo_ConfigurationFunctional", resourceCulture);
            }
        }
        public static string DotSetConversionInfo_DataRecorderSensors
        {
            get
            {
                return ResourceManager.GetString("DotSetConversionInfo_DataRecorderSensors", resourceCulture);
            }
        }
        public static string DotSetConversionInfo_Default
        {
            get
            {
                return ResourceManager.GetString("DotSetConversionInfo_Default", resourceCulture);
            }
        }
        public static string DotSetConversionInfo_ParameterName
        {
            get
            {
                return ResourceManager.GetString("DotSetConversionInfo_ParameterName", resourceCulture);
            }
        }
        public static string DotSetConversionInfo_AdvanceValue
        {
            get
            {
                return ResourceManager.GetString("DotSetConversionInfo_AdvanceValue", resourceCulture);
            }
        }
        public static string DotSetConversionInfo_APXMinMax
        {
            get
            {
                return ResourceManager.GetString("DotSetConversionInfo_APXMinMax", resourceCulture);
            }
        }
        public static string DotSetConversionInfo_APXDefault
        {
            get
            {
                return ResourceManager.GetString("DotSetConversionInfo_APXDefault", resourceCulture);
            }
        }
        public static string DotSetConversionInfo_lblHeader_OutOfRangeValues
        {
            get
            {
                return ResourceManager.GetString("DotSetConversionInfo_lblHeader_OutOfRangeValues", resourceCulture);
            }
        }
        public static string DotSetConversionInfo_lblHeader_NewlyAddedforModel
        {
            get
            {
                return ResourceManager.GetString("DotSetConversionInfo_lblHeader_NewlyAddedforModel", resourceCulture);
            }
        }
        public static string DotSetConversionInfo_lblHeader_ParametershavingSameValues
        {
            get
            {
                return ResourceManager.GetString("DotSetConversionInfo_lblHeader_ParametershavingSameValues", resourceCulture);
            }
        }
        public static string DotSetConversionInfo_lblHeader_WillNotBeSavedInChildIntellisets
        {
            get
            {
                return ResourceManager.GetString("DotSetConversionInfo_lblHeader_WillNotBeSavedInChildIntellisets", resourceCulture);
            }
        }
        public static string DotSetConversionInfo_DefaultValue
        {
            get
            {
                return ResourceManager.GetString("DotSetConversionInfo_DefaultValue", resourceCulture);
            }
        }
        public static string DotSetConversionInfo_Value
        {
            get
            {
                return ResourceManager.GetString("DotSetConversionInfo_Value", resourceCulture);
            }
        }
        public static string DotSetConversionInfo_RangeMinMax
        {
            get
            {
                return ResourceManager.GetString("DotSetConversionInfo_RangeMinMax", resourceCulture);
            }
        }
        public static string Print_CarrierSellenixTruckReports
        {
            get
            {
                return ResourceManager.GetString("Print_CarrierSellenixTruckReports", resourceCulture);
            }
        }
        public static string Print_ModelFamily
        {
            get
            {
                return ResourceManager.GetString("Print_ModelFamily", resourceCulture);
            }
        }
        public static string Print_ModelNumber
        {
            get
            {
                return ResourceManager.GetString("Print_ModelNumber", resourceCulture);
            }
        }
        public static string Print_ParameterName
        {
            get
            {
                return ResourceManager.GetString("Print_ParameterName", resourceCulture);
            }
        }
        public static string Print_ConfigurationParameters
        {
            get
            {
                return ResourceManager.GetString("Print_ConfigurationParameters", resourceCulture);
            }
        }
        public static string Print_FunctionalParameters
        {
            get
            {
                return ResourceManager.GetString("Print_FunctionalParameters", resourceCulture);
            }
        }
        public static string Print_Meters
        {
            get
            {
                return ResourceManager.GetString("Print_Meters", resourceCulture);
            }
        }
        public static string Print_Intervals
        {
            get
            {
                return ResourceManager.GetString("Print_Intervals", resourceCulture);
            }
        }
        public static string Print_CustomMessages
        {
            get
            {
                return ResourceManager.GetString("Print_CustomMessages", resourceCulture);
            }
        }
        public static string Print_Current
        {
            get
            {
                return ResourceManager.GetString("Print_Current", resourceCulture);
            }
        }
        public static string Print_DealerWorksheetfor
        {
            get
            {
                return ResourceManager.GetString("Print_DealerWorksheetfor", resourceCulture);
            }
        }
        public static string Print_CustomerWorksheet
        {
            get
            {
                return ResourceManager.GetString("Print_CustomerWorksheet", resourceCulture);
            }
        }
        public static string Print_Write_On_Card
        {
            get
            {
                return ResourceManager.GetString("Print_Write_On_Card", resourceCulture);
            }
        }
        public static string Print_Use_For_All_IntelliSets
        {
            get
            {
                return ResourceManager.GetString("Print_Use_For_All_IntelliSets", resourceCulture);
            }
        }
        public static string Print_Lock_Value
        {
            get
            {
                return ResourceManager.GetString("Print_Lock_Value", resourceCulture);
            }
        }
        public static string Print_Settings_Value
        {
            get
            {
                return ResourceManager.GetString("Print_Settings_Value", resourceCulture);
            }
        }
        public static string Print_Default_Values
        {
            get
            {
                return ResourceManager.GetString("Print_Default_Values", resourceCulture);
            }
        }
        public static string MainForm_menuItemSysInfo
        {
            get
            {
                return ResourceManager.GetString("MainForm_menuItemSysInfo", resourceCulture);
            }
        }
        public static string Language
        {
            get
            {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        public static string Login
        {
            get
            {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        public static string Select
        {
            get
            {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        public static string SelectLanguage
        {
            get
            {
                return ResourceManager.GetString("SelectLanguage", resourceCulture);
            }
        }
        public static string DataRecordingControl_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecordingControl_Text", resourceCulture);
            }
        }
        public static string DataRecordingControl_gbRecordingProfile_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecordingControl_gbRecordingProfile_Text", resourceCulture);
            }
        }
        public static string DataRecordingControl_lblFileToBeRecorded_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecordingControl_lblFileToBeRecorded_Text", resourceCulture);
            }
        }
        public static string DataRecordingControl_lblFileComment_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecordingControl_lblFileComment_Text", resourceCulture);
            }
        }
        public static string DataRecordingControl_gpRecordingOptions_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecordingControl_gpRecordingOptions_Text", resourceCulture);
            }
        }
        public static string DataRecordingControl_lblRecordingInterval_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecordingControl_lblRecordingInterval_Text", resourceCulture);
            }
        }
        public static string DataRecordingControl_rbRecordEveryTimeInterval_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecordingControl_rbRecordEveryTimeInterval_Text", resourceCulture);
            }
        }
        public static string DataRecordingControl_rbRecordOutputsChanged_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecordingControl_rbRecordOutputsChanged_Text", resourceCulture);
            }
        }
        public static string DataRecordingControl_rbRecordInputsChanged_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecordingControl_rbRecordInputsChanged_Text", resourceCulture);
            }
        }
        public static string DataRecordingControl_rbRecordInputsOutputsChanged_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecordingControl_rbRecordInputsOutputsChanged_Text", resourceCulture);
            }
        }
        public static string DataRecordingControl_btnStartRecording_Text
        {
            get
            {
                return ResourceManager.GetString("DataRecordingControl_btnStartRecording_Text", resourceCulture);
            }
        }
        public static string RegionName
        {
            get
            {
                return ResourceManager.GetString("RegionName", resourceCulture);
            }
        }
        public static string ControlTypeName
        {
            get
            {
                return ResourceManager.GetString("ControlTypeName", resourceCulture);
            }
        }
        public static string SerialPortCheck
        {
            get
            {
                return ResourceManager.GetString("SerialPortCheck", resourceCulture);
            }
        }
        public static string SerialPortTestBtn
        {
            get
            {
                return ResourceManager.GetString("SerialPortTestBtn", resourceCulture);
            }
        }
        public static string SerialPortMsgText
        {
            get
            {
                return ResourceManager.GetString("SerialPortMsgText", resourceCulture);
            }
        }
        public static string SerialPortErrorMsgText
        {
            get
            {
                return ResourceManager.GetString("SerialPortErrorMsgText", resourceCulture);
            }
        }
        public static string SerialPortDataTrakInstalled
        {
            get
            {
                return ResourceManager.GetString("SerialPortDataTrakInstalled", resourceCulture);
            }
        }
        public static string SerialPortDataTrakNotInstalled
        {
            get
            {
                return ResourceManager.GetString("SerialPortDataTrakNotInstalled", resourceCulture);
            }
        }
        public static string SerialPortSelection
        {
            get
            {
                return ResourceManager.GetString("SerialPortSelection", resourceCulture);
            }
        }
        public static string QuickLink_SerialPortCheck
        {
            get
            {
                return ResourceManager.GetString("QuickLink_SerialPortCheck", resourceCulture);
            }
        }
        public static string CheckingBaudRate
        {
            get
            {
                return ResourceManager.GetString("CheckingBaudRate", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_BrowseProgramFolders
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_BrowseProgramFolders", resourceCulture);
            }
        }
        public static string OfflineStorageDevice_BrowseBEXFiles
        {
            get
            {
                return ResourceManager.GetString("OfflineStorageDevice_BrowseBEXFiles", resourceCulture);
            }
        }
        public static string ModuleName
        {
            get
            {
                return ResourceManager.GetString("ModuleName", resourceCulture);
            }
        }
        public static string GettingModuleVersions
        {
            get
            {
                return ResourceManager.GetString("GettingModuleVersions", resourceCulture);
            }
        }
        public static string GetModuleVersion
        {
            get
            {
                return ResourceManager.GetString("GetModuleVersion", resourceCulture);
            }
        }
        public static string SupraPreInspection
        {
            get
            {
                return ResourceManager.GetString("SupraPreInspection", resourceCulture);
            }
        }
        public static string CarrierUSBValidation
        {
            get
            {
                return ResourceManager.GetString("CarrierUSBValidation", resourceCulture);
            }
        }
        public static string USBValidation_CheckUSB
        {
            get
            {
                return ResourceManager.GetString("USBValidation_CheckUSB", resourceCulture);
            }
        }
        public static string USBValidation_ValidateUSB
        {
            get
            {
                return ResourceManager.GetString("USBValidation_ValidateUSB", resourceCulture);
            }
        }
        public static string Program_Advance_Micro
        {
            get
            {
                return ResourceManager.GetString("Program_Advance_Micro", resourceCulture);
            }
        }
        public static string Version_Number
        {
            get
            {
                return ResourceManager.GetString("Version_Number", resourceCulture);
            }
        }
        public static string Load_File
        {
            get
            {
                return ResourceManager.GetString("Load_File", resourceCulture);
            }
        }
        public static string Boot_Loader
        {
            get
            {
                return ResourceManager.GetString("Boot_Loader", resourceCulture);
            }
        }
        public static string Extended_Flash
        {
            get
            {
                return ResourceManager.GetString("Extended_Flash", resourceCulture);
            }
        }
        public static string Application
        {
            get
            {
                return ResourceManager.GetString("Application", resourceCulture);
            }
        }
        public static string System_Prep
        {
            get
            {
                return ResourceManager.GetString("System_Prep", resourceCulture);
            }
        }
        public static string Error
        {
            get
            {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        public static string CheckCables
        {
            get
            {
                return ResourceManager.GetString("CheckCables", resourceCulture);
            }
        }
        public static string CommunicationError
        {
            get
            {
                return ResourceManager.GetString("CommunicationError", resourceCulture);
            }
        }
        public static string InvalidRecord
        {
            get
            {
                return ResourceManager.GetString("InvalidRecord", resourceCulture);
            }
        }
        public static string MicroWillRestart
        {
            get
            {
                return ResourceManager.GetString("MicroWillRestart", resourceCulture);
            }
        }
        public static string Seconds
        {
            get
            {
                return ResourceManager.GetString("Seconds", resourceCulture);
            }
        }
        public static string VersionInformation
        {
            get
            {
                return ResourceManager.GetString("VersionInformation", resourceCulture);
            }
        }
        public static string MicroVersion
        {
            get
            {
                return ResourceManager.GetString("MicroVersion", resourceCulture);
            }
        }
        public static string BEXFileVersion
        {
            get
            {
                return ResourceManager.GetString("BEXFileVersion", resourceCulture);
            }
        }
        public static string CheckMicroVersion
        {
            get
            {
                return ResourceManager.GetString("CheckMicroVersion", resourceCulture);
            }
        }
        public static string ValidatingBexFile
        {
            get
            {
                return ResourceManager.GetString("ValidatingBexFile", resourceCulture);
            }
        }
        public static string FileValid
        {
            get
            {
                return ResourceManager.GetString("FileValid", resourceCulture);
            }
        }
        public static string ProgrammingAdvanceMicro
        {
            get
            {
                return ResourceManager.GetString("ProgrammingAdvanceMicro", resourceCulture);
            }
        }
        public static string ProgrammingSystemPreparation
        {
            get
            {
                return ResourceManager.GetString("ProgrammingSystemPreparation", resourceCulture);
            }
        }
        public static string ProgrammingBootLoader
        {
            get
            {
                return ResourceManager.GetString("ProgrammingBootLoader", resourceCulture);
            }
        }
        public static string ProgramAdvanceMicroCompleted
        {
            get
            {
                return ResourceManager.GetString("ProgramAdvanceMicroCompleted", resourceCulture);
            }
        }
        public static string ProgramCompletedMessage
        {
            get
            {
                return ResourceManager.GetString("ProgramCompletedMessage", resourceCulture);
            }
        }
        public static string ProgramMicro
        {
            get
            {
                return ResourceManager.GetString("ProgramMicro", resourceCulture);
            }
        }
        public static string TestingCommMessage
        {
            get
            {
                return ResourceManager.GetString("TestingCommMessage", resourceCulture);
            }
        }
        
        public static string AdvMicroProgramFailed
        {
            get 
            {
                return ResourceManager.GetString("AdvMicroProgramFailed",resourceCulture);
            }
        }

        public static string AdvMicroWarningMsg
        {
            get
            {
                return ResourceManager.GetString("AdvMicroWarningMsg", resourceCulture);
            }
        }

        public static string MicroVersionInformation
        {
            get
            {
                return ResourceManager.GetString("MicroVersionInformation", resourceCulture);
            }
        }

        public static string GettingVersionData
        {
            get
            {
                return ResourceManager.GetString("GettingVersionData", resourceCulture);
            }
        }

        public static string Production_Line_Screen
        {
            get
            {
                return ResourceManager.GetString("Production_Line_Screen", resourceCulture);
            }
        }

        public static string ComponentTestMode
        {
            get
            {
                return ResourceManager.GetString("ComponentTestMode", resourceCulture);
            }
        }
        public static string ServiceMode
        {
            get
            {
                return ResourceManager.GetString("QuickLink_ServiceMode", resourceCulture);
            }
        }

        public static string FailedForceCommand
        {
            get
            {
                return ResourceManager.GetString("Failed_Force_Command", resourceCulture);
            }
        }

        public static string ForceBoot_Success
        {
            get
            {
                return ResourceManager.GetString("ForceBoot_Success", resourceCulture);
            }
        }
        public static string FailedToConnect_Controller
        {
            get
            {
                return ResourceManager.GetString("FailedToConnect_Controller", resourceCulture);
            }
        }
        public static string ForceBootLoadCommand
        {
            get
            {
                return ResourceManager.GetString("ForceBootLoadCommand", resourceCulture);
            }
        }
        public static string Advance_Readyrequest
        {
            get
            {
                return ResourceManager.GetString("Advance_ReadyRequest", resourceCulture);
            }
        }

        public static string ValuesToSetGroupBox
        {
            get
            {
                return ResourceManager.GetString("ValuesToSetGroupBox", resourceCulture);
            }
        }

        public static string LabelRegion
        {
            get
            {
                return ResourceManager.GetString("LabelRegion", resourceCulture);
            }
        }

        public static string LoadValuesFromFile
        {
            get
            {
                return ResourceManager.GetString("LoadValuesFromFile", resourceCulture);
            }
        }

        public static string LabelFamily
        {
            get
            {
                return ResourceManager.GetString("LabelFamily", resourceCulture);
            }
        }

        public static string LabelModelNumber
        {
            get
            {
                return ResourceManager.GetString("LabelModelNumber", resourceCulture);
            }
        }

        public static string UnitSerialNumber
        {
            get
            {
                return ResourceManager.GetString("UnitSerialNumber", resourceCulture);
            }
        }

        public static string LabelC2E
        {
            get
            {
                return ResourceManager.GetString("LabelC2E", resourceCulture);
            }
        }

        public static string LabelC3E
        {
            get
            {
                return ResourceManager.GetString("LabelC3E", resourceCulture);
            }
        }

        public static string GrpBoxTime
        {
            get
            {
                return ResourceManager.GetString("GrpBoxTime", resourceCulture);
            }
        }

        public static string rdbUserDateTime
        {
            get
            {
                return ResourceManager.GetString("rdbUserDateTime", resourceCulture);
            }
        }

        public static string rbtPcDateTime
        {
            get
            {
                return ResourceManager.GetString("rbtPcDateTime", resourceCulture);
            }
        }

        public static string plsBtnOpenFile
        {
            get
            {
                return ResourceManager.GetString("plsBtnOpenFile", resourceCulture);
            }
        }

        public static string plsBtnClose
        {
            get
            {
                return ResourceManager.GetString("plsBtnClose", resourceCulture);
            }
        }

        public static string plsBtnSave
        {
            get
            {
                return ResourceManager.GetString("plsBtnSave", resourceCulture);
            }
        }

        public static string plsBtnSend
        {
            get
            {
                return ResourceManager.GetString("plsBtnSend", resourceCulture);
            }
        }

        public static string plsBtn_Refresh
        {
            get
            {
                return ResourceManager.GetString("plsBtn_Refresh", resourceCulture);
            }
        }

        public static string ValuesControlGroup
        {
            get
            {
                return ResourceManager.GetString("ValuesControlGroup", resourceCulture);
            }
        }

        public static string LabelSWVer
        {
            get
            {
                return ResourceManager.GetString("LabelSWVer", resourceCulture);
            }
        }

        public static string LabelUnitModelNumber
        {
            get
            {
                return ResourceManager.GetString("LabelUnitModelNumber", resourceCulture);
            }
        }

        public static string LabelUnitSerialNumber
        {
            get
            {
                return ResourceManager.GetString("LabelUnitSerialNumber", resourceCulture);
            }
        }

        public static string LabelReadC2E
        {
            get
            {
                return ResourceManager.GetString("LabelReadC2E", resourceCulture);
            }
        }

        public static string LabelReadC3E
        {
            get
            {
                return ResourceManager.GetString("LabelReadC3E", resourceCulture);
            }
        }

        public static string LabelReadDateTime
        {
            get
            {
                return ResourceManager.GetString("LabelReadDateTime", resourceCulture);
            }
        }
        public static string labelReadIntelliset
        {
            get
            {
                return ResourceManager.GetString("labelReadIntelliset", resourceCulture);
            }
        }

        public static string ReadDataTrack
        {
            get
            {
                return ResourceManager.GetString("ReadDataTrack", resourceCulture);
            }
        }
        public static string ReadDataTrackOpt
        {
            get
            {
                return ResourceManager.GetString("ReadDataTrackOpt", resourceCulture);
            }
        }

        public static string LabelSoftware
        {
            get
            {
                return ResourceManager.GetString("LabelSoftware", resourceCulture);
            }
        }

        public static string LabelControlType
        {
            get
            {
                return ResourceManager.GetString("LabelControlType", resourceCulture);
            }
        }
        
        public static string plsSerialPortCheck
        {
            get
            {
                return ResourceManager.GetString("plsSerialPortCheck", resourceCulture);
            }
        }
        public static string plsProLineScreen
        {
            get
            {
                return ResourceManager.GetString("plsProLineScreen", resourceCulture);
            }
        }
        public static string PCSetup_warning
        {
            get
            {
                return ResourceManager.GetString("PCSetup_warning", resourceCulture);
            }
        }
        public static string PrintIntellisetDialog_lblSelect_Text
        {
            get
            {
                return ResourceManager.GetString("PrintIntellisetDialog_lblSelect_Text", resourceCulture);
            }
        }
        public static string PrintIntellisetDialog_IntellisetSet1Name
        {
            get
            {
                return ResourceManager.GetString("PrintIntellisetDialog_IntellisetSet1Name", resourceCulture);
            }
        }
        public static string PrintIntellisetDialog_NoOfIntelliset
        {
            get
            {
                return ResourceManager.GetString("PrintIntellisetDialog_NoOfIntelliset", resourceCulture);
            }
        }

        public static string strDateFormat
        {
            get
            {
                return ResourceManager.GetString("strDateFormat", resourceCulture);
            }
        }
     
        public static string AboutDialogProductName 
        {
            get
            {
                return ResourceManager.GetString("AboutDialogProductName", resourceCulture);
            }
        }

        public static string AboutDialogCopyright
        {
            get
            {
                return ResourceManager.GetString("AboutDialogCopyright", resourceCulture);
            }
        }

        public static string AboutDialogCompanyName
        {
            get
            {
                return ResourceManager.GetString("AboutDialogCompanyName", resourceCulture);
            }
        }

        public static string ComponentLabel 
        {
            get
            {
                return ResourceManager.GetString("ComponentLabel", resourceCulture);
            }
        }

        public static string ComponentName 
        {
            get
            {
                return ResourceManager.GetString("ComponentName", resourceCulture);
            }
        }

        public static string ColumnAction
        {
            get
            {
                return ResourceManager.GetString("ColumnAction", resourceCulture);
            }
        }

        public static string ResetTimer 
        {
            get
            {
                return ResourceManager.GetString("ResertTimer", resourceCulture);
            }
        }

        public static string Status 
        {
            get
            {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        public static string ComponentTestModeStatus 
        {
             get
            {
                return ResourceManager.GetString("ComponentTestModeStatus", resourceCulture);
            }
        }

        public static string ServiceModeStatus 
        {
             get
            {
                return ResourceManager.GetString("ServiceModeStatus", resourceCulture);
            }
        }

        public static string ComponentTestNotsupported
        {
            get
            {
                return ResourceManager.GetString("ComponentTestNotsupported", resourceCulture);
            }
        }

        public static string ServiceModeNotsupported
        {
            get
            {
                return ResourceManager.GetString("ServiceModeNotsupported", resourceCulture);
            }
        }

        public static string ComponentTestSerial 
        {
            get
            {
                return ResourceManager.GetString("ComponentTestSerial", resourceCulture);
            }
        }

        public static string ServiceModeSerial 
        {
            get
            {
                return ResourceManager.GetString("ServiceModeSerial", resourceCulture);
            }
        }

        public static string ComponentStart 
        {
            get
            {
                return ResourceManager.GetString("ComponentStart", resourceCulture);
            }
        }

        public static string ComponentSuccess 
        {
            get
            {
                return ResourceManager.GetString("ComponentSuccess", resourceCulture);
            }
        }

        public static string ComponentCancelbyUser
        {
            get
            {
                return ResourceManager.GetString("ComponentCancelbyUser", resourceCulture);
            }
        }

        public static string ComponentExit 
        {
            get
            {
                return ResourceManager.GetString("ComponentExit", resourceCulture);
            }
        }

        public static string ServiceStep1
        {
            get
            {
                return ResourceManager.GetString("ServiceStep1", resourceCulture);
            }
        }
        public static string ServiceStep2
        {
            get
            {
                return ResourceManager.GetString("ServiceStep2", resourceCulture);
            }
        }
        public static string ServiceStep3
        {
            get
            {
                return ResourceManager.GetString("ServiceStep3", resourceCulture);
            }
        }
        public static string ServiceStep4 
        {
            get
            {
                return ResourceManager.GetString("ServiceStep4", resourceCulture);
            }
        }
        public static string ServiceStep1Status
        {
            get
            {
                return ResourceManager.GetString("ServiceStep1Status", resourceCulture);
            }
        }
        public static string ServiceStep2Status
        {
            get
            {
                return ResourceManager.GetString("ServiceStep2Status", resourceCulture);
            }
        }
        public static string ServiceStep3Status
        {
            get
            {
                return ResourceManager.GetString("ServiceStep3Status", resourceCulture);
            }
        }
        public static string ServiceStep4Status 
        {
            get
            {
                return ResourceManager.GetString("ServiceStep4Status", resourceCulture);
            }
        }
        public static string ServiceExit 
        {
            get
            {
                return ResourceManager.GetString("ServiceExit", resourceCulture);
            }
        }
    }
}
