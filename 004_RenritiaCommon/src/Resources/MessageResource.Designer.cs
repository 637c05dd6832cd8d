namespace Renritia.Common.Resources {
    using System.Diagnostics;
    using System.Resources;


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class MessageResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MessageResource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Renritia.Common.Resources.MessageResource", typeof(MessageResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AddUser {
            get {
                return ResourceManager.GetString("AddUser", resourceCulture);
            }
        }
        
        public static string AddUserFailed {
            get {
                return ResourceManager.GetString("AddUserFailed", resourceCulture);
            }
        }
        
        public static string AddUserSuccess {
            get {
                return ResourceManager.GetString("AddUserSuccess", resourceCulture);
            }
        }
        
        public static string AdmindDelete {
            get {
                return ResourceManager.GetString("AdmindDelete", resourceCulture);
            }
        }
        
        public static string AdminEdit {
            get {
                return ResourceManager.GetString("AdminEdit", resourceCulture);
            }
        }
        
        public static string AnyAlaram {
            get {
                return ResourceManager.GetString("AnyAlaram", resourceCulture);
            }
        }
        
        public static string AuditInvalidDate {
            get {
                return ResourceManager.GetString("AuditInvalidDate", resourceCulture);
            }
        }
        
        public static string WaitScreenMessageReeferLive {
            get {
                return ResourceManager.GetString("WaitScreenMessageReeferLive", resourceCulture);
            }
        }

        public static string WaitScreenMessageMonitirLive {
            get {
                return ResourceManager.GetString("WaitScreenMessageMonitirLive", resourceCulture);
            }
        }

        public static string WaitScreenMessageOverrideRefeerControlSystem {
            get {
                return ResourceManager.GetString("WaitScreenMessageOverrideRefeerControlSystem", resourceCulture);
            }
        }

        public static string WaitScreenMessageDataRecorderLive {
            get {
                return ResourceManager.GetString("WaitScreenMessageDataRecorderLive", resourceCulture);
            }
        }

        public static string AuditLabelRecord {
            get {
                return ResourceManager.GetString("AuditLabelRecord", resourceCulture);
            }
        }
        
        public static string AuditList {
            get {
                return ResourceManager.GetString("AuditList", resourceCulture);
            }
        }
        
        public static string AuditsDeletedScuccess {
            get {
                return ResourceManager.GetString("AuditsDeletedScuccess", resourceCulture);
            }
        }
        
        public static string AuditsDeletedFailure {
            get {
                return ResourceManager.GetString("AuditsDeletedFailure", resourceCulture);
            }
        }
        
        public static string BaseFormDisplayMessage {
            get {
                return ResourceManager.GetString("BaseFormDisplayMessage", resourceCulture);
            }
        }
        
        public static string BexFolderDoesntExist {
            get {
                return ResourceManager.GetString("BexFolderDoesntExist", resourceCulture);
            }
        }
        
        public static string CantCloseWhenReadWriteInProgress {
            get {
                return ResourceManager.GetString("CantCloseWhenReadWriteInProgress", resourceCulture);
            }
        }
        
        public static string Card {
            get {
                return ResourceManager.GetString("Card", resourceCulture);
            }
        }
        
        public static string ChangeUnitModelNoConfirmation {
            get {
                return ResourceManager.GetString("ChangeUnitModelNoConfirmation", resourceCulture);
            }
        }
        
        public static string ChangPasswordFailed {
            get {
                return ResourceManager.GetString("ChangPasswordFailed", resourceCulture);
            }
        }
        
        public static string Click {
            get {
                return ResourceManager.GetString("Click", resourceCulture);
            }
        }
        
        public static string CloseCorrespondingConfigWindow {
            get {
                return ResourceManager.GetString("CloseCorrespondingConfigWindow", resourceCulture);
            }
        }
        
        public static string CloseCorrespondingExtractionWindow {
            get {
                return ResourceManager.GetString("CloseCorrespondingExtractionWindow", resourceCulture);
            }
        }
        
        public static string ComboboxNoValue {
            get {
                return ResourceManager.GetString("ComboboxNoValue", resourceCulture);
            }
        }
        
        public static string CommunicationLost {
            get {
                return ResourceManager.GetString("CommunicationLost", resourceCulture);
            }
        }
        
        public static string COMPortError {
            get {
                return ResourceManager.GetString("COMPortError", resourceCulture);
            }
        }
        
        public static string ConfigurationNotUpdated {
            get {
                return ResourceManager.GetString("ConfigurationNotUpdated", resourceCulture);
            }
        }
        
        public static string Connected {
            get {
                return ResourceManager.GetString("Connected", resourceCulture);
            }
        }
        
        public static string ConnectionParamtersMissing {
            get {
                return ResourceManager.GetString("ConnectionParamtersMissing", resourceCulture);
            }
        }
        
        public static string ConnectionSectionNotFound {
            get {
                return ResourceManager.GetString("ConnectionSectionNotFound", resourceCulture);
            }
        }
        
        public static string ConnectionSettingsNotFound {
            get {
                return ResourceManager.GetString("ConnectionSettingsNotFound", resourceCulture);
            }
        }
        
        public static string CopyOf {
            get {
                return ResourceManager.GetString("CopyOf", resourceCulture);
            }
        }
        
        public static string CreateNew {
            get {
                return ResourceManager.GetString("CreateNew", resourceCulture);
            }
        }
        
        public static string CreatingExtractionCard {
            get {
                return ResourceManager.GetString("CreatingExtractionCard", resourceCulture);
            }
        }
        
        public static string CreatingIntellisetCard {
            get {
                return ResourceManager.GetString("CreatingIntellisetCard", resourceCulture);
            }
        }
        
        public static string CreatingMaintenanceCard {
            get {
                return ResourceManager.GetString("CreatingMaintenanceCard", resourceCulture);
            }
        }
        
        public static string CreatingProgramAndIntellisetCard {
            get {
                return ResourceManager.GetString("CreatingProgramAndIntellisetCard", resourceCulture);
            }
        }
        
        public static string CreatingProgramCard {
            get {
                return ResourceManager.GetString("CreatingProgramCard", resourceCulture);
            }
        }
        
        public static string DatabaseException {
            get {
                return ResourceManager.GetString("DatabaseException", resourceCulture);
            }
        }
        
        public static string DatabaseFileMissing {
            get {
                return ResourceManager.GetString("DatabaseFileMissing", resourceCulture);
            }
        }
        
        public static string DataLinkFormatNotImplemented {
            get {
                return ResourceManager.GetString("DataLinkFormatNotImplemented", resourceCulture);
            }
        }
        
        public static string DataLinkNotConnected_SetDataTime {
            get {
                return ResourceManager.GetString("DataLinkNotConnected_SetDataTime", resourceCulture);
            }
        }
        
        public static string DataLinkNotConnected_TripStart {
            get {
                return ResourceManager.GetString("DataLinkNotConnected_TripStart", resourceCulture);
            }
        }
        
        public static string DataRecMonitor_Message {
            get {
                return ResourceManager.GetString("DataRecMonitor_Message", resourceCulture);
            }
        }

        public static string DataRecDL_Message {
            get {
                return ResourceManager.GetString("DataRecDL_Message", resourceCulture);
            }
        }

        public static string DataWouldBeErased {
            get {
                return ResourceManager.GetString("DataWouldBeErased", resourceCulture);
            }
        }
        
        public static string DateTimeCmdSent {
            get {
                return ResourceManager.GetString("DateTimeCmdSent", resourceCulture);
            }
        }
        
        public static string DDMMYYYYFormat {
            get {
                return ResourceManager.GetString("DDMMYYYYFormat", resourceCulture);
            }
        }
        
        public static string TripsTimeFormat {
            get {
                return ResourceManager.GetString("TripsTimeFormat", resourceCulture);
            }
        }
        
        public static string DecimalPTCheckForParamsMessage {
            get {
                return ResourceManager.GetString("DecimalPTCheckForParamsMessage", resourceCulture);
            }
        }
        
        public static string DefaultFamilyDisplay {
            get {
                return ResourceManager.GetString("DefaultFamilyDisplay", resourceCulture);
            }
        }
        
        public static string DeleteAllAuditsConfirmation {
            get {
                return ResourceManager.GetString("DeleteAllAuditsConfirmation", resourceCulture);
            }
        }
        
        public static string DeleteAudits {
            get {
                return ResourceManager.GetString("DeleteAudits", resourceCulture);
            }
        }
        
        public static string DeleteAuditsConfirmation {
            get {
                return ResourceManager.GetString("DeleteAuditsConfirmation", resourceCulture);
            }
        }
        
        public static string DeleteFail {
            get {
                return ResourceManager.GetString("DeleteFail", resourceCulture);
            }
        }
        
        public static string DeleteUser {
            get {
                return ResourceManager.GetString("DeleteUser", resourceCulture);
            }
        }
        
        public static string DeleteUserConfirmation {
            get {
                return ResourceManager.GetString("DeleteUserConfirmation", resourceCulture);
            }
        }
        
        public static string DeviceNotSupported {
            get {
                return ResourceManager.GetString("DeviceNotSupported", resourceCulture);
            }
        }
        
        public static string Disconnected {
            get {
                return ResourceManager.GetString("Disconnected", resourceCulture);
            }
        }
        
        public static string Document {
            get {
                return ResourceManager.GetString("Document", resourceCulture);
            }
        }
        
        public static string DownloadAllData {
            get {
                return ResourceManager.GetString("DownloadAllData", resourceCulture);
            }
        }
        
        public static string DownloadByDate {
            get {
                return ResourceManager.GetString("DownloadByDate", resourceCulture);
            }
        }
        
        public static string DownloadByLastDownload {
            get {
                return ResourceManager.GetString("DownloadByLastDownload", resourceCulture);
            }
        }
        
        public static string DownloadByTrip {
            get {
                return ResourceManager.GetString("DownloadByTrip", resourceCulture);
            }
        }
        
        public static string DownloadComplete {
            get {
                return ResourceManager.GetString("DownloadComplete", resourceCulture);
            }
        }
        
        public static string DownloadEvents {
            get {
                return ResourceManager.GetString("DownloadEvents", resourceCulture);
            }
        }
        
        public static string DownloadEventsComplete {
            get {
                return ResourceManager.GetString("DownloadEventsComplete", resourceCulture);
            }
        }
        
        public static string DownloadExtractingCI {
            get {
                return ResourceManager.GetString("DownloadExtractingCI", resourceCulture);
            }
        }
        
        public static string DownloadExtractingRecordedData {
            get {
                return ResourceManager.GetString("DownloadExtractingRecordedData", resourceCulture);
            }
        }
        
        public static string DownloadInitiateExtraction {
            get {
                return ResourceManager.GetString("DownloadInitiateExtraction", resourceCulture);
            }
        }
        
        public static string DownloadLast30Days {
            get {
                return ResourceManager.GetString("DownloadLast30Days", resourceCulture);
            }
        }
        
        public static string DownloadPreparingForExtraction {
            get {
                return ResourceManager.GetString("DownloadPreparingForExtraction", resourceCulture);
            }
        }
        
        public static string Downloads {
            get {
                return ResourceManager.GetString("Downloads", resourceCulture);
            }
        }
        
        public static string DownloadSearchingInfo {
            get {
                return ResourceManager.GetString("DownloadSearchingInfo", resourceCulture);
            }
        }
        
        public static string DownloadSearchStatus {
            get {
                return ResourceManager.GetString("DownloadSearchStatus", resourceCulture);
            }
        }
        
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        public static string EditUser {
            get {
                return ResourceManager.GetString("EditUser", resourceCulture);
            }
        }
        
        public static string EngineOilPressShutdownMessage {
            get {
                return ResourceManager.GetString("EngineOilPressShutdownMessage", resourceCulture);
            }
        }
        
        public static string EngineSleepGrtSwitchOnSleep {
            get {
                return ResourceManager.GetString("EngineSleepGrtSwitchOnSleep", resourceCulture);
            }
        }
        
        public static string EngProtectValueGrtSwitOnProtect {
            get {
                return ResourceManager.GetString("EngProtectValueGrtSwitOnProtect", resourceCulture);
            }
        }
        
        public static string EnterValidAlarmName {
            get {
                return ResourceManager.GetString("EnterValidAlarmName", resourceCulture);
            }
        }
        
        public static string EnterValidEvent {
            get {
                return ResourceManager.GetString("EnterValidEvent", resourceCulture);
            }
        }
        
        public static string EnterValidSensor {
            get {
                return ResourceManager.GetString("EnterValidSensor", resourceCulture);
            }
        }
        
        public static string EnterValidValueForSearch {
            get {
                return ResourceManager.GetString("EnterValidValueForSearch", resourceCulture);
            }
        }
        
        public static string EqualTo {
            get {
                return ResourceManager.GetString("EqualTo", resourceCulture);
            }
        }
        
        public static string ErasingCardData {
            get {
                return ResourceManager.GetString("ErasingCardData", resourceCulture);
            }
        }
        
        public static string ErrorMessageWhenDataNotSelected {
            get {
                return ResourceManager.GetString("ErrorMessageWhenDataNotSelected", resourceCulture);
            }
        }
        
        public static string EventInfoMessage {
            get {
                return ResourceManager.GetString("EventInfoMessage", resourceCulture);
            }
        }
        
        public static string EventSearch {
            get {
                return ResourceManager.GetString("EventSearch", resourceCulture);
            }
        }
        
        public static string EventsOnlyScreen {
            get {
                return ResourceManager.GetString("EventsOnlyScreen", resourceCulture);
            }
        }
        
        public static string OppositeEndSearch {
            get {
                return ResourceManager.GetString("OppositeEndSearch", resourceCulture);
            }
        }
        
        public static string ExitMesagePopup {
            get {
                return ResourceManager.GetString("ExitMesagePopup", resourceCulture);
            }
        }
        
        public static string ExitSettingsMessage {
            get {
                return ResourceManager.GetString("ExitSettingsMessage", resourceCulture);
            }
        }
        
        public static string ExtractionComplete {
            get {
                return ResourceManager.GetString("ExtractionComplete", resourceCulture);
            }
        }
        
        public static string FailedToFindSearchObject {
            get {
                return ResourceManager.GetString("FailedToFindSearchObject", resourceCulture);
            }
        }
        
        public static string FieldCannotBeEmpty {
            get {
                return ResourceManager.GetString("FieldCannotBeEmpty", resourceCulture);
            }
        }
        
        public static string FileDoesntExist {
            get {
                return ResourceManager.GetString("FileDoesntExist", resourceCulture);
            }
        }
        
        public static string FileExistOverwriteConfirm {
            get {
                return ResourceManager.GetString("FileExistOverwriteConfirm", resourceCulture);
            }
        }
        
        public static string FIleNameLessThan31Char {
            get {
                return ResourceManager.GetString("FIleNameLessThan31Char", resourceCulture);
            }
        }
        
        public static string Files {
            get {
                return ResourceManager.GetString("Files", resourceCulture);
            }
        }
        
        public static string FolderDoesNotExist {
            get {
                return ResourceManager.GetString("FolderDoesNotExist", resourceCulture);
            }
        }
        
        public static string SelectFolder {
            get {
                return ResourceManager.GetString("SelectFolder", resourceCulture);
            }
        }
        
        public static string Found {
            get {
                return ResourceManager.GetString("Found", resourceCulture);
            }
        }
        
        public static string GetDataCompleted {
            get {
                return ResourceManager.GetString("GetDataCompleted", resourceCulture);
            }
        }
        
        public static string GetDataStarted {
            get {
                return ResourceManager.GetString("GetDataStarted", resourceCulture);
            }
        }
        
        public static string GetUserListFail {
            get {
                return ResourceManager.GetString("GetUserListFail", resourceCulture);
            }
        }
        
        public static string GreaterThan {
            get {
                return ResourceManager.GetString("GreaterThan", resourceCulture);
            }
        }
        
        public static string HighEngineTempShutdownMessage {
            get {
                return ResourceManager.GetString("HighEngineTempShutdownMessage", resourceCulture);
            }
        }
        
        public static string HighSpeedHrsGrtTotEngHrs {
            get {
                return ResourceManager.GetString("HighSpeedHrsGrtTotEngHrs", resourceCulture);
            }
        }
        
        public static string IncorrectOldPassword {
            get {
                return ResourceManager.GetString("IncorrectOldPassword", resourceCulture);
            }
        }
        
        public static string IncrementCheckForPMIntervalParamsMessage {
            get {
                return ResourceManager.GetString("IncrementCheckForPMIntervalParamsMessage", resourceCulture);
            }
        }
        
        public static string InitializingDownload {
            get {
                return ResourceManager.GetString("InitializingDownload", resourceCulture);
            }
        }
        
        public static string InstallCommunicationDriver {
            get {
                return ResourceManager.GetString("InstallCommunicationDriver", resourceCulture);
            }
        }
        
        public static string IntellisetCannotCopyMessage {
            get {
                return ResourceManager.GetString("IntellisetCannotCopyMessage", resourceCulture);
            }
        }
        
        public static string IntellisetCanoutUse {
            get {
                return ResourceManager.GetString("IntellisetCanoutUse", resourceCulture);
            }
        }
        
        public static string IntellisetDeleteMessage {
            get {
                return ResourceManager.GetString("IntellisetDeleteMessage", resourceCulture);
            }
        }
        
        public static string IntellisetExcceds {
            get {
                return ResourceManager.GetString("IntellisetExcceds", resourceCulture);
            }
        }
        
        public static string IntellisetInUse {
            get {
                return ResourceManager.GetString("IntellisetInUse", resourceCulture);
            }
        }
        
        public static string IntellisetLength {
            get {
                return ResourceManager.GetString("IntellisetLength", resourceCulture);
            }
        }
        
        public static string IntellisetLoaded {
            get {
                return ResourceManager.GetString("IntellisetLoaded", resourceCulture);
            }
        }
        
        public static string IntellisetRenamed {
            get {
                return ResourceManager.GetString("IntellisetRenamed", resourceCulture);
            }
        }
        
        public static string InvalidCharacterInput {
            get {
                return ResourceManager.GetString("InvalidCharacterInput", resourceCulture);
            }
        }
        
        public static string InvalidConnectionParamters {
            get {
                return ResourceManager.GetString("InvalidConnectionParamters", resourceCulture);
            }
        }
        
        public static string InvalidFileType {
            get {
                return ResourceManager.GetString("InvalidFileType", resourceCulture);
            }
        }
        
        public static string InvalidFileType1 {
            get {
                return ResourceManager.GetString("InvalidFileType1", resourceCulture);
            }
        }
        
        public static string InvalidInput {
            get {
                return ResourceManager.GetString("InvalidInput", resourceCulture);
            }
        }
        
        public static string InvalidInputFormat {
            get {
                return ResourceManager.GetString("InvalidInputFormat", resourceCulture);
            }
        }
        
        public static string InvalidIntegerInput {
            get {
                return ResourceManager.GetString("InvalidIntegerInput", resourceCulture);
            }
        }
        
        public static string InvalidLengthGreaterThan80 {
            get {
                return ResourceManager.GetString("InvalidLengthGreaterThan80", resourceCulture);
            }
        }
        
        public static string InvalidModelName {
            get {
                return ResourceManager.GetString("InvalidModelName", resourceCulture);
            }
        }
        
        public static string InvalidNewPassword {
            get {
                return ResourceManager.GetString("InvalidNewPassword", resourceCulture);
            }
        }
        
        public static string InvalidOldNewPassword {
            get {
                return ResourceManager.GetString("InvalidOldNewPassword", resourceCulture);
            }
        }
        
        public static string InvalidPassword {
            get {
                return ResourceManager.GetString("InvalidPassword", resourceCulture);
            }
        }
        
        public static string InvalidRow {
            get {
                return ResourceManager.GetString("InvalidRow", resourceCulture);
            }
        }
        
        public static string InvalidSerialNumber {
            get {
                return ResourceManager.GetString("InvalidSerialNumber", resourceCulture);
            }
        }
        
        public static string InvalidStringLength {
            get {
                return ResourceManager.GetString("InvalidStringLength", resourceCulture);
            }
        }
        
        public static string InvalidTrailerID {
            get {
                return ResourceManager.GetString("InvalidTrailerID", resourceCulture);
            }
        }
        
        public static string InvalidUser {
            get {
                return ResourceManager.GetString("InvalidUser", resourceCulture);
            }
        }
        
        public static string LegendProperties {
            get {
                return ResourceManager.GetString("LegendProperties", resourceCulture);
            }
        }
        
        public static string LegendPropMessage {
            get {
                return ResourceManager.GetString("LegendPropMessage", resourceCulture);
            }
        }
        
        public static string DiscardFilterSetting {
            get {
                return ResourceManager.GetString("DiscardFilterSetting", resourceCulture);
            }
        }
        
        public static string LessThan {
            get {
                return ResourceManager.GetString("LessThan", resourceCulture);
            }
        }
        
        public static string LoadSecurityLevelFail {
            get {
                return ResourceManager.GetString("LoadSecurityLevelFail", resourceCulture);
            }
        }
        
        public static string LoadUserFail {
            get {
                return ResourceManager.GetString("LoadUserFail", resourceCulture);
            }
        }
        
        public static string MainFormDocument {
            get {
                return ResourceManager.GetString("MainFormDocument", resourceCulture);
            }
        }
        
        public static string MainFormHasAlreadyOpened {
            get {
                return ResourceManager.GetString("MainFormHasAlreadyOpened", resourceCulture);
            }
        }
        
        public static string MainFormTemperature {
            get {
                return ResourceManager.GetString("MainFormTemperature", resourceCulture);
            }
        }
        
        public static string MainformTemperatureText {
            get {
                return ResourceManager.GetString("MainformTemperatureText", resourceCulture);
            }
        }
        
        public static string ManualDefrostCmdSent {
            get {
                return ResourceManager.GetString("ManualDefrostCmdSent", resourceCulture);
            }
        }
        
        public static string MaxSetPoint {
            get {
                return ResourceManager.GetString("MaxSetPoint", resourceCulture);
            }
        }
        
        public static string MessageBoxTitle {
            get {
                return ResourceManager.GetString("MessageBoxTitle", resourceCulture);
            }
        }
        
        public static string MicroInfoSentSuccess {
            get {
                return ResourceManager.GetString("MicroInfoSentSuccess", resourceCulture);
            }
        }
        
        public static string MicroprocessorInformation {
            get {
                return ResourceManager.GetString("MicroprocessorInformation", resourceCulture);
            }
        }
        
        public static string MicroprocessorMonitorControllerNotConnected {
            get {
                return ResourceManager.GetString("MicroprocessorMonitorControllerNotConnected", resourceCulture);
            }
        }
        
        public static string MicroprocessorOverride {
            get {
                return ResourceManager.GetString("MicroprocessorOverride", resourceCulture);
            }
        }
        
        public static string MicroprocessorUnitInfo {
            get {
                return ResourceManager.GetString("MicroprocessorUnitInfo", resourceCulture);
            }
        }
        
        public static string MicroprocessorUnitInfoText {
            get {
                return ResourceManager.GetString("MicroprocessorUnitInfoText", resourceCulture);
            }
        }
        
        public static string MinMaxValue {
            get {
                return ResourceManager.GetString("MinMaxValue", resourceCulture);
            }
        }
        
        public static string MinSetPoint {
            get {
                return ResourceManager.GetString("MinSetPoint", resourceCulture);
            }
        }
        
        public static string MMDDYYYYFormat {
            get {
                return ResourceManager.GetString("MMDDYYYYFormat", resourceCulture);
            }
        }
        
        public static string Modify {
            get {
                return ResourceManager.GetString("Modify", resourceCulture);
            }
        }
        
        public static string ModifyUserFailed {
            get {
                return ResourceManager.GetString("ModifyUserFailed", resourceCulture);
            }
        }
        
        public static string MustSelectASensor {
            get {
                return ResourceManager.GetString("MustSelectASensor", resourceCulture);
            }
        }
        
        public static string NoDataAvailable {
            get {
                return ResourceManager.GetString("NoDataAvailable", resourceCulture);
            }
        }
        
        public static string NoDownloads {
            get {
                return ResourceManager.GetString("NoDownloads", resourceCulture);
            }
        }
        
        public static string NoDownloadsFound {
            get {
                return ResourceManager.GetString("NoDownloadsFound", resourceCulture);
            }
        }
        
        public static string DeviceNotFound {
            get {
                return ResourceManager.GetString("DeviceNotFound", resourceCulture);
            }
        }
        
        public static string NoFileSelected {
            get {
                return ResourceManager.GetString("NoFileSelected", resourceCulture);
            }
        }
        
        public static string NoLastDownload {
            get {
                return ResourceManager.GetString("NoLastDownload", resourceCulture);
            }
        }
        
        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        public static string NoPrivileges {
            get {
                return ResourceManager.GetString("NoPrivileges", resourceCulture);
            }
        }
        
        public static string NotImplemented {
            get {
                return ResourceManager.GetString("NotImplemented", resourceCulture);
            }
        }
        
        public static string NoTripAvailable {
            get {
                return ResourceManager.GetString("NoTripAvailable", resourceCulture);
            }
        }
        
        public static string Offline {
            get {
                return ResourceManager.GetString("Offline", resourceCulture);
            }
        }
        
        public static string on {
            get {
                return ResourceManager.GetString("on", resourceCulture);
            }
        }
        
        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        public static string OpenFolder {
            get {
                return ResourceManager.GetString("OpenFolder", resourceCulture);
            }
        }
        
        public static string OperationFail {
            get {
                return ResourceManager.GetString("OperationFail", resourceCulture);
            }
        }
        
        public static string Option {
            get {
                return ResourceManager.GetString("Option", resourceCulture);
            }
        }
        
        public static string PasswordChangedSuccesfully {
            get {
                return ResourceManager.GetString("PasswordChangedSuccesfully", resourceCulture);
            }
        }
        
        public static string PCCardOpsWriteFailed {
            get {
                return ResourceManager.GetString("PCCardOpsWriteFailed", resourceCulture);
            }
        }
        
        public static string PCCardOpsWriteFailedGeneral {
            get {
                return ResourceManager.GetString("PCCardOpsWriteFailedGeneral", resourceCulture);
            }
        }
        
        public static string PCCardOpsWriteFailedBex {
            get {
                return ResourceManager.GetString("PCCardOpsWriteFailedBex", resourceCulture);
            }
        }
        
        public static string PCMCIAStorageDevice {
            get {
                return ResourceManager.GetString("PCMCIAStorageDevice", resourceCulture);
            }
        }
        
        public static string PCSetupLoadMessage {
            get {
                return ResourceManager.GetString("PCSetupLoadMessage", resourceCulture);
            }
        }
        
        public static string PCUnitChangeMessage {
            get {
                return ResourceManager.GetString("PCUnitChangeMessage", resourceCulture);
            }
        }

        public static string DateFormatChangeMessage {
            get {
                return ResourceManager.GetString("DateFormatChangeMessage", resourceCulture);
            }
        }
        
        public static string InvalidNewPasswordLength {
            get {
                return ResourceManager.GetString("InvalidNewPasswordLength", resourceCulture);
            }
        }
        
        public static string PortChangeMessage {
            get {
                return ResourceManager.GetString("PortChangeMessage", resourceCulture);
            }
        }
        
        public static string PreTripInitiateCmdSent {
            get {
                return ResourceManager.GetString("PreTripInitiateCmdSent", resourceCulture);
            }
        }
        
        public static string PrintFail {
            get {
                return ResourceManager.GetString("PrintFail", resourceCulture);
            }
        }
        
        public static string PrintToFileFail {
            get {
                return ResourceManager.GetString("PrintToFileFail", resourceCulture);
            }
        }
        
        public static string PrivilegeList {
            get {
                return ResourceManager.GetString("PrivilegeList", resourceCulture);
            }
        }
        
        public static string PrivilegeLoadingError {
            get {
                return ResourceManager.GetString("PrivilegeLoadingError", resourceCulture);
            }
        }
        
        public static string PrivilegesModifiedSuccessfully {
            get {
                return ResourceManager.GetString("PrivilegesModifiedSuccessfully", resourceCulture);
            }
        }
        
        public static string Processed {
            get {
                return ResourceManager.GetString("Processed", resourceCulture);
            }
        }
        
        public static string ProductShieldEconoMinMaxTempValueDifference {
            get {
                return ResourceManager.GetString("ProductShieldEconoMinMaxTempValueDifference", resourceCulture);
            }
        }
        
        public static string ProductShieldEconoMinTempValueChangeCelesius {
            get {
                return ResourceManager.GetString("ProductShieldEconoMinTempValueChangeCelesius", resourceCulture);
            }
        }
        
        public static string ProductShieldEconoMinTempValueChangeFarenheit {
            get {
                return ResourceManager.GetString("ProductShieldEconoMinTempValueChangeFarenheit", resourceCulture);
            }
        }
        
        public static string ProductShieldEconoMinTempValueChangeFarenheit1 {
            get {
                return ResourceManager.GetString("ProductShieldEconoMinTempValueChangeFarenheit1", resourceCulture);
            }
        }
        
        public static string ProductShieldHighAirMinMaxMessage {
            get {
                return ResourceManager.GetString("ProductShieldHighAirMinMaxMessage", resourceCulture);
            }
        }
        
        public static string Range1MaximumMessage {
            get {
                return ResourceManager.GetString("Range1MaximumMessage", resourceCulture);
            }
        }
        
        public static string Range1MinimumMessage {
            get {
                return ResourceManager.GetString("Range1MinimumMessage", resourceCulture);
            }
        }
        
        public static string Range2MaximumMessage {
            get {
                return ResourceManager.GetString("Range2MaximumMessage", resourceCulture);
            }
        }
        
        public static string Range2MinimumMessage {
            get {
                return ResourceManager.GetString("Range2MinimumMessage", resourceCulture);
            }
        }
        
        public static string RangeMessage {
            get {
                return ResourceManager.GetString("RangeMessage", resourceCulture);
            }
        }
        
        public static string RangeWholeNumber {
            get {
                return ResourceManager.GetString("RangeWholeNumber", resourceCulture);
            }
        }
        
        public static string RangeProtectMinErrorMessage {
            get {
                return ResourceManager.GetString("RangeProtectMinErrorMessage", resourceCulture);
            }
        }
        
        public static string RangeProtectMaxErrorMessage {
            get {
                return ResourceManager.GetString("RangeProtectMaxErrorMessage", resourceCulture);
            }
        }
        
        public static string RangeProtectMinDiffErrMessage {
            get {
                return ResourceManager.GetString("RangeProtectMinDiffErrMessage", resourceCulture);
            }
        }
        
        public static string ReadingDataFromCard {
            get {
                return ResourceManager.GetString("ReadingDataFromCard", resourceCulture);
            }
        }
        
        public static string ReadWriteInProgress {
            get {
                return ResourceManager.GetString("ReadWriteInProgress", resourceCulture);
            }
        }
        
        public static string RefreshFolder {
            get {
                return ResourceManager.GetString("RefreshFolder", resourceCulture);
            }
        }
        
        public static string BrowseSettingsFiles {
            get {
                return ResourceManager.GetString("BrowseSettingsFiles", resourceCulture);
            }
        }
        
        public static string Remaining {
            get {
                return ResourceManager.GetString("Remaining", resourceCulture);
            }
        }
        
        public static string Reports {
            get {
                return ResourceManager.GetString("Reports", resourceCulture);
            }
        }
        
        public static string Reports_DateFilter_END_LESS_START_DATE {
            get {
                return ResourceManager.GetString("Reports_DateFilter_END_LESS_START_DATE", resourceCulture);
            }
        }
        
        public static string Reports_DateFilter_NO_EVENTS_OCC_SEL_DATE {
            get {
                return ResourceManager.GetString("Reports_DateFilter_NO_EVENTS_OCC_SEL_DATE", resourceCulture);
            }
        }
        
        public static string Reports_Search_SelectAEvent {
            get {
                return ResourceManager.GetString("Reports_Search_SelectAEvent", resourceCulture);
            }
        }
        
        public static string Reports_Search_SelectASensor {
            get {
                return ResourceManager.GetString("Reports_Search_SelectASensor", resourceCulture);
            }
        }
        
        public static string Reports_TabularEventsSensors_ToolTipEndDate {
            get {
                return ResourceManager.GetString("Reports_TabularEventsSensors_ToolTipEndDate", resourceCulture);
            }
        }
        
        public static string Reports_TabularEventsSensors_ToolTipNextDate {
            get {
                return ResourceManager.GetString("Reports_TabularEventsSensors_ToolTipNextDate", resourceCulture);
            }
        }
        
        public static string Reports_TabularEventsSensors_ToolTipPreviousDate {
            get {
                return ResourceManager.GetString("Reports_TabularEventsSensors_ToolTipPreviousDate", resourceCulture);
            }
        }
        
        public static string Reports_TabularEventsSensors_ToolTipStartDate {
            get {
                return ResourceManager.GetString("Reports_TabularEventsSensors_ToolTipStartDate", resourceCulture);
            }
        }
        
        public static string ReportsTimeScale {
            get {
                return ResourceManager.GetString("ReportsTimeScale", resourceCulture);
            }
        }
        
        public static string ReportsTimeScaleRange {
            get {
                return ResourceManager.GetString("ReportsTimeScaleRange", resourceCulture);
            }
        }
        
        public static string ReportsYScale {
            get {
                return ResourceManager.GetString("ReportsYScale", resourceCulture);
            }
        }
        
        public static string ReportsYScaleHigherRange {
            get {
                return ResourceManager.GetString("ReportsYScaleHigherRange", resourceCulture);
            }
        }
        
        public static string ReportsYScaleLimitValidation {
            get {
                return ResourceManager.GetString("ReportsYScaleLimitValidation", resourceCulture);
            }
        }
        
        public static string ReportsYScaleLowerRange {
            get {
                return ResourceManager.GetString("ReportsYScaleLowerRange", resourceCulture);
            }
        }
        
        public static string ResetActiveAlarmsMessage {
            get {
                return ResourceManager.GetString("ResetActiveAlarmsMessage", resourceCulture);
            }
        }
        
        public static string ResetAllAlarmsMessage {
            get {
                return ResourceManager.GetString("ResetAllAlarmsMessage", resourceCulture);
            }
        }
        
        public static string CopyIntelliset {
            get {
                return ResourceManager.GetString("CopyIntelliset", resourceCulture);
            }
        }
        
        public static string CopySuccesfullMessage {
            get {
                return ResourceManager.GetString("CopySuccesfullMessage", resourceCulture);
            }
        }
        
        public static string SaveSuccesfullMessage {
            get {
                return ResourceManager.GetString("SaveSuccesfullMessage", resourceCulture);
            }
        }
        
        public static string SaveFileNameLimitation {
            get {
                return ResourceManager.GetString("SaveFileNameLimitation", resourceCulture);
            }
        }
        
        public static string Scanning {
            get {
                return ResourceManager.GetString("Scanning", resourceCulture);
            }
        }
        
        public static string SelectAFile {
            get {
                return ResourceManager.GetString("SelectAFile", resourceCulture);
            }
        }
        
        public static string SelectAnEvent {
            get {
                return ResourceManager.GetString("SelectAnEvent", resourceCulture);
            }
        }
        
        public static string SelectAnExtract {
            get {
                return ResourceManager.GetString("SelectAnExtract", resourceCulture);
            }
        }
        
        public static string SendDataCompleted {
            get {
                return ResourceManager.GetString("SendDataCompleted", resourceCulture);
            }
        }
        
        public static string SendDataStarted {
            get {
                return ResourceManager.GetString("SendDataStarted", resourceCulture);
            }
        }
        
        public static string SendingSelectedInfoToController {
            get {
                return ResourceManager.GetString("SendingSelectedInfoToController", resourceCulture);
            }
        }
        
        public static string SensorOnlyScreen {
            get {
                return ResourceManager.GetString("SensorOnlyScreen", resourceCulture);
            }
        }
        
        public static string SensorOrEventFiltered {
            get {
                return ResourceManager.GetString("SensorOrEventFiltered", resourceCulture);
            }
        }
        
        public static string EventFiltered {
            get {
                return ResourceManager.GetString("EventFiltered", resourceCulture);
            }
        }
        
        public static string SensorFiltered {
            get {
                return ResourceManager.GetString("SensorFiltered", resourceCulture);
            }
        }
        
        public static string SensorSearch {
            get {
                return ResourceManager.GetString("SensorSearch", resourceCulture);
            }
        }
        
        public static string SetNewMicroHours {
            get {
                return ResourceManager.GetString("SetNewMicroHours", resourceCulture);
            }
        }
        
        public static string SetNewMicroHoursNotSupported {
            get {
                return ResourceManager.GetString("SetNewMicroHoursNotSupported", resourceCulture);
            }
        }
        
        public static string SetPointMax {
            get {
                return ResourceManager.GetString("SetPointMax", resourceCulture);
            }
        }
        
        public static string SetPointMin {
            get {
                return ResourceManager.GetString("SetPointMin", resourceCulture);
            }
        }
        
        public static string SetPointValueChangeMessage {
            get {
                return ResourceManager.GetString("SetPointValueChangeMessage", resourceCulture);
            }
        }
        
        public static string SettingFolderDoesntExist {
            get {
                return ResourceManager.GetString("SettingFolderDoesntExist", resourceCulture);
            }
        }
        
        public static string SetupInfoSentSuccess {
            get {
                return ResourceManager.GetString("SetupInfoSentSuccess", resourceCulture);
            }
        }
        
        public static string SetUpSelectedIsDifferent {
            get {
                return ResourceManager.GetString("SetUpSelectedIsDifferent", resourceCulture);
            }
        }
        
        public static string SpaceAtStartNotAllowed {
            get {
                return ResourceManager.GetString("SpaceAtStartNotAllowed", resourceCulture);
            }
        }
        
        public static string StartDateSmallerThanEndDate {
            get {
                return ResourceManager.GetString("StartDateSmallerThanEndDate", resourceCulture);
            }
        }
        
        public static string StatusBarInitialMessage {
            get {
                return ResourceManager.GetString("StatusBarInitialMessage", resourceCulture);
            }
        }
        
        public static string StatusBarText {
            get {
                return ResourceManager.GetString("StatusBarText", resourceCulture);
            }
        }
        
        public static string StorageDevice {
            get {
                return ResourceManager.GetString("StorageDevice", resourceCulture);
            }
        }
        
        public static string SuctionPressureValueChange {
            get {
                return ResourceManager.GetString("SuctionPressureValueChange", resourceCulture);
            }
        }
        
        public static string TotalEngineGrtTotalSwitch {
            get {
                return ResourceManager.GetString("TotalEngineGrtTotalSwitch", resourceCulture);
            }
        }
        
        public static string TrailerIDSent_Datalink {
            get {
                return ResourceManager.GetString("TrailerIDSent_Datalink", resourceCulture);
            }
        }
        
        public static string TripCommentCmdSent {
            get {
                return ResourceManager.GetString("TripCommentCmdSent", resourceCulture);
            }
        }
        
        public static string TripStartCmdSent {
            get {
                return ResourceManager.GetString("TripStartCmdSent", resourceCulture);
            }
        }
        
        public static string TRUviewSearch {
            get {
                return ResourceManager.GetString("TRUviewSearch", resourceCulture);
            }
        }
        
        public static string Uninstall {
            get {
                return ResourceManager.GetString("Uninstall", resourceCulture);
            }
        }
        
        public static string unit {
            get {
                return ResourceManager.GetString("unit", resourceCulture);
            }
        }
        
        public static string UnitIsInPreTrip {
            get {
                return ResourceManager.GetString("UnitIsInPreTrip", resourceCulture);
            }
        }
        
        public static string CCNNotInstalled {
            get {
                return ResourceManager.GetString("CCNNotInstalled", resourceCulture);
            }
        }
        
        public static string Unlimited {
            get {
                return ResourceManager.GetString("Unlimited", resourceCulture);
            }
        }
        
        public static string USBStorageDevice {
            get {
                return ResourceManager.GetString("USBStorageDevice", resourceCulture);
            }
        }
        
        public static string UserAlreadyExists {
            get {
                return ResourceManager.GetString("UserAlreadyExists", resourceCulture);
            }
        }
        
        public static string UserDeletedSuccess {
            get {
                return ResourceManager.GetString("UserDeletedSuccess", resourceCulture);
            }
        }
        
        public static string UserList {
            get {
                return ResourceManager.GetString("UserList", resourceCulture);
            }
        }
        
        public static string UserManagement {
            get {
                return ResourceManager.GetString("UserManagement", resourceCulture);
            }
        }
        
        public static string UserModified {
            get {
                return ResourceManager.GetString("UserModified", resourceCulture);
            }
        }
        
        public static string UsersReport {
            get {
                return ResourceManager.GetString("UsersReport", resourceCulture);
            }
        }
        
        public static string ValidateErrorMessage {
            get {
                return ResourceManager.GetString("ValidateErrorMessage", resourceCulture);
            }
        }
        
        public static string ValidateErrorMessageForSave {
            get {
                return ResourceManager.GetString("ValidateErrorMessageForSave", resourceCulture);
            }
        }
        
        public static string ValidationForIncrementsOf5ValueChange {
            get {
                return ResourceManager.GetString("ValidationForIncrementsOf5ValueChange", resourceCulture);
            }
        }
        
        public static string ValidationForIncrementsOfOne {
            get {
                return ResourceManager.GetString("ValidationForIncrementsOfOne", resourceCulture);
            }
        }
        
        public static string ValidationForIncrementsOfPoint5ValueChange {
            get {
                return ResourceManager.GetString("ValidationForIncrementsOfPoint5ValueChange", resourceCulture);
            }
        }
        
        public static string ValidationForIncrementsOf1ValueChange {
            get {
                return ResourceManager.GetString("ValidationForIncrementsOf1ValueChange", resourceCulture);
            }
        }
        
        public static string ValidationForIncrementsOf10ValueChange {
            get {
                return ResourceManager.GetString("ValidationForIncrementsOf10ValueChange", resourceCulture);
            }
        }
        
        public static string ValidationForIncrementsOf15ValueChange {
            get {
                return ResourceManager.GetString("ValidationForIncrementsOf15ValueChange", resourceCulture);
            }
        }
        
        public static string ValidationForOneByteFloat {
            get {
                return ResourceManager.GetString("ValidationForOneByteFloat", resourceCulture);
            }
        }
        
        public static string ValidationForOneByteFloatMessage {
            get {
                return ResourceManager.GetString("ValidationForOneByteFloatMessage", resourceCulture);
            }
        }
        
        public static string ValidationForOneDigitAfterDecimalMessage {
            get {
                return ResourceManager.GetString("ValidationForOneDigitAfterDecimalMessage", resourceCulture);
            }
        }
        
        public static string ValidationForZeroAcceptanceMessage {
            get {
                return ResourceManager.GetString("ValidationForZeroAcceptanceMessage", resourceCulture);
            }
        }
        
        public static string WarningForStdControllerRestart {
            get {
                return ResourceManager.GetString("WarningForStdControllerRestart", resourceCulture);
            }
        }
        
        public static string ErroLoadingSETFileWhenConnected {
            get {
                return ResourceManager.GetString("ErroLoadingSETFileWhenConnected", resourceCulture);
            }
        }
        
        public static string WarningForStdControllerShutdown {
            get {
                return ResourceManager.GetString("WarningForStdControllerShutdown", resourceCulture);
            }
        }
        
        public static string WriteFailedLowDiskSpace {
            get {
                return ResourceManager.GetString("WriteFailedLowDiskSpace", resourceCulture);
            }
        }
        
        public static string WritingMicroProgram {
            get {
                return ResourceManager.GetString("WritingMicroProgram", resourceCulture);
            }
        }
        
        public static string WrittingFileToStorageDevice {
            get {
                return ResourceManager.GetString("WrittingFileToStorageDevice", resourceCulture);
            }
        }
        
        public static string WrittingFileToPCCard {
            get {
                return ResourceManager.GetString("WrittingFileToPCCard", resourceCulture);
            }
        }
        
        public static string WrittingFileToUSBDevice {
            get {
                return ResourceManager.GetString("WrittingFileToUSBDevice", resourceCulture);
            }
        }
        
        public static string Renritia {
            get {
                return ResourceManager.GetString("Renritia", resourceCulture);
            }
        }
        
        public static string PCCOMChangeMessage {
            get {
                return ResourceManager.GetString("PCCOMChangeMessage", resourceCulture);
            }
        }
        
        public static string ProductShieldEconoMinMaxTempValueDifferenceMin {
            get {
                return ResourceManager.GetString("ProductShieldEconoMinMaxTempValueDifferenceMin", resourceCulture);
            }
        }
        
        public static string ProductShieldHighAirMinMaxMessageMax {
            get {
                return ResourceManager.GetString("ProductShieldHighAirMinMaxMessageMax", resourceCulture);
            }
        }
        
        public static string RefreshBeforeSaving {
            get {
                return ResourceManager.GetString("RefreshBeforeSaving", resourceCulture);
            }
        }
        
        public static string RefreshBeforeConverting {
            get {
                return ResourceManager.GetString("RefreshBeforeConverting", resourceCulture);
            }
        }
        
        public static string OnlineMultipleOperation {
            get {
                return ResourceManager.GetString("OnlineMultipleOperation", resourceCulture);
            }
        }
        
        public static string NoPrivilege {
            get {
                return ResourceManager.GetString("NoPrivilege", resourceCulture);
            }
        }
        
        public static string CannotOpenReports {
            get {
                return ResourceManager.GetString("CannotOpenReports", resourceCulture);
            }
        }
        
        public static string InvalidFileFormat {
            get {
                return ResourceManager.GetString("InvalidFileFormat", resourceCulture);
            }
        }
        
        public static string PrintIntelliSetPrerequisites {
            get {
                return ResourceManager.GetString("PrintIntelliSetPrerequisites", resourceCulture);
            }
        }
        
        public static string PrintIntelliSetPreview {
            get {
                return ResourceManager.GetString("PrintIntelliSetPreview", resourceCulture);
            }
        }
        
        public static string UnitModelNotChanged {
            get {
                return ResourceManager.GetString("UnitModelNotChanged", resourceCulture);
            }
        }
        
        public static string OverrideMessageForRenritiaANDAdvanced {
            get {
                return ResourceManager.GetString("OverrideMessageForRenritiaANDAdvanced", resourceCulture);
            }
        }
        
        public static string FileCorrupt {
            get {
                return ResourceManager.GetString("FileCorrupt", resourceCulture);
            }
        }
        
        public static string InvalidSensorAndEventData {
            get {
                return ResourceManager.GetString("InvalidSensorAndEventData", resourceCulture);
            }
        }
        
        public static string InvalidSensorData {
            get {
                return ResourceManager.GetString("InvalidSensorData", resourceCulture);
            }
        }
        
        public static string InvalidEventData {
            get {
                return ResourceManager.GetString("InvalidEventData", resourceCulture);
            }
        }
        
        public static string StopRecordingOnClose {
            get {
                return ResourceManager.GetString("StopRecordingOnClose", resourceCulture);
            }
        }
        
        public static string WriteFailedInvalidModel {
            get {
                return ResourceManager.GetString("WriteFailedInvalidModel", resourceCulture);
            }
        }
        
        public static string ControllerDisconnected {
            get {
                return ResourceManager.GetString("ControllerDisconnected", resourceCulture);
            }
        }
        
        public static string ReeferSetupLive {
            get {
                return ResourceManager.GetString("ReeferSetupLive", resourceCulture);
            }
        }
        
        public static string MonitorReeferLive {
            get {
                return ResourceManager.GetString("MonitorReeferLive", resourceCulture);
            }
        }
        
        public static string InvalidFileName {
            get {
                return ResourceManager.GetString("InvalidFileName", resourceCulture);
            }
        }
        
        public static string ConnectionLost {
            get {
                return ResourceManager.GetString("ConnectionLost", resourceCulture);
            }
        }
        
        public static string MonitorReeferLiveIdleTimeOut {
            get {
                return ResourceManager.GetString("MonitorReeferLiveIdleTimeOut", resourceCulture);
            }
        }
        
        public static string CannotAddFile {
            get {
                return ResourceManager.GetString("CannotAddFile", resourceCulture);
            }
        }
        
        public static string DriveContainsMaxSetFiles {
            get {
                return ResourceManager.GetString("DriveContainsMaxSetFiles", resourceCulture);
            }
        }
        
        public static string FileLoad {
            get {
                return ResourceManager.GetString("FileLoad", resourceCulture);
            }
        }
        
        public static string ProcessingDownload {
            get {
                return ResourceManager.GetString("ProcessingDownload", resourceCulture);
            }
        }
        
        public static string CreatingDownloadDisplay {
            get {
                return ResourceManager.GetString("CreatingDownloadDisplay", resourceCulture);
            }
        }
        
        public static string CANModelNotSupported {
            get {
                return ResourceManager.GetString("CANModelNotSupported", resourceCulture);
            }
        }
        
        public static string CANAdapterSelected {
            get {
                return ResourceManager.GetString("CANAdapterSelected", resourceCulture);
            }
        }
        
        public static string DemoMode {
            get {
                return ResourceManager.GetString("DemoMode", resourceCulture);
            }
        }
        
        public static string INIFileCreationFailed {
            get {
                return ResourceManager.GetString("INIFileCreationFailed", resourceCulture);
            }
        }
        
        public static string INIFileSaveFailed {
            get {
                return ResourceManager.GetString("INIFileSaveFailed", resourceCulture);
            }
        }
        
        public static string NoActiveMaintHourMeters {
            get {
                return ResourceManager.GetString("NoActiveMaintHourMeters", resourceCulture);
            }
        }
        
        public static string NoMeterResetRequire {
            get {
                return ResourceManager.GetString("NoMeterResetRequire", resourceCulture);
            }
        }
        
        public static string ResetAvailableOnSerial {
            get {
                return ResourceManager.GetString("ResetAvailableOnSerial", resourceCulture);
            }
        }
        
        public static string DownloadFolderLocation {
            get {
                return ResourceManager.GetString("DownloadFolderLocation", resourceCulture);
            }
        }
        
        public static string SetFileUpdateHeader {
            get {
                return ResourceManager.GetString("SetFileUpdateHeader", resourceCulture);
            }
        }
        
        public static string SetFileUpdateFooter {
            get {
                return ResourceManager.GetString("SetFileUpdateFooter", resourceCulture);
            }
        }
        
        public static string GeneratingReport {
            get {
                return ResourceManager.GetString("GeneratingReport", resourceCulture);
            }
        }
        
        public static string GeneratingPreview {
            get {
                return ResourceManager.GetString("GeneratingPreview", resourceCulture);
            }
        }
        
        public static string Printing {
            get {
                return ResourceManager.GetString("Printing", resourceCulture);
            }
        }
        
        public static string Previewing {
            get {
                return ResourceManager.GetString("Previewing", resourceCulture);
            }
        }
        
        public static string ControllerSoftwareVersionInvalid {
            get {
                return ResourceManager.GetString("ControllerSoftwareVersionInvalid", resourceCulture);
            }
        }
        
        public static string USBSoftwareVersionInvalid {
            get {
                return ResourceManager.GetString("USBSoftwareVersionInvalid", resourceCulture);
            }
        }
        
        public static string SoftwareVersionOld {
            get {
                return ResourceManager.GetString("SoftwareVersionOld", resourceCulture);
            }
        }
        
        public static string SoftwareUpgradeCompleted {
            get {
                return ResourceManager.GetString("SoftwareUpgradeCompleted", resourceCulture);
            }
        }
        
        public static string CANDisconnectWarning {
            get {
                return ResourceManager.GetString("CANDisconnectWarning", resourceCulture);
            }
        }
        
        public static string ValueRangeLimit {
            get {
                return ResourceManager.GetString("ValueRangeLimit", resourceCulture);
            }
        }
        
        public static string SummitMeterReadingWarning {
            get {
                return ResourceManager.GetString("SummitMeterReadingWarning", resourceCulture);
            }
        }
        
        public static string NoCANHardwareConnected {
            get {
                return ResourceManager.GetString("NoCANHardwareConnected", resourceCulture);
            }
        }
        
        public static string DestinationPathCannotEmpty {
            get {
                return ResourceManager.GetString("DestinationPathCannotEmpty", resourceCulture);
            }
        }
        
        public static string ExtractionCancelled {
            get {
                return ResourceManager.GetString("ExtractionCancelled", resourceCulture);
            }
        }
        
        public static string ExtractionStarted {
            get {
                return ResourceManager.GetString("ExtractionStarted", resourceCulture);
            }
        }
        
        public static string ExtractionCompleted {
            get {
                return ResourceManager.GetString("ExtractionCompleted", resourceCulture);
            }
        }
        
        public static string WriteTrailerIDFailed {
            get {
                return ResourceManager.GetString("WriteTrailerIDFailed", resourceCulture);
            }
        }
        
        public static string WriteSerialNumFailed {
            get {
                return ResourceManager.GetString("WriteSerialNumFailed", resourceCulture);
            }
        }
        
        public static string WriteModelNumFailed {
            get {
                return ResourceManager.GetString("WriteModelNumFailed", resourceCulture);
            }
        }
        
        public static string WriteUnitInfoSuccess {
            get {
                return ResourceManager.GetString("WriteUnitInfoSuccess", resourceCulture);
            }
        }
        
        public static string BlankModelMessage {
            get {
                return ResourceManager.GetString("BlankModelMessage", resourceCulture);
            }
        }
        
        public static string SetMicroLoading {
            get {
                return ResourceManager.GetString("SetMicroLoading", resourceCulture);
            }
        }
        
        public static string ConnectingToController {
            get {
                return ResourceManager.GetString("ConnectingToController", resourceCulture);
            }
        }
        
        public static string ValidationForCustomisedMode {
            get {
                return ResourceManager.GetString("ValidationForCustomisedMode", resourceCulture);
            }
        }
        
        public static string ValidationForEcoFuelMode {
            get {
                return ResourceManager.GetString("ValidationForEcoFuelMode", resourceCulture);
            }
        }
        
        public static string ValidationForOptiColdMode {
            get {
                return ResourceManager.GetString("ValidationForOptiColdMode", resourceCulture);
            }
        }
        
        public static string ValidationForRangeLockSettings {
            get {
                return ResourceManager.GetString("ValidationForRangeLockSettings", resourceCulture);
            }
        }
        
        public static string ValidationForDateforRenritia {
            get {
                return ResourceManager.GetString("ValidationForDateforRenritia", resourceCulture);
            }
        }
        
        public static string ValidationForCCNDrivers {
            get {
                return ResourceManager.GetString("ValidationForCCNDrivers", resourceCulture);
            }
        }
        
        public static string ValidationForPCSetUpScreen {
            get {
                return ResourceManager.GetString("ValidationForPCSetUpScreen", resourceCulture);
            }
        }
        
        public static string ValidationForFolderWriteAccess {
            get {
                return ResourceManager.GetString("ValidationForFolderWriteAccess", resourceCulture);
            }
        }
        
        public static string ValidationForFileOpen {
            get {
                return ResourceManager.GetString("ValidationForFileOpen", resourceCulture);
            }
        }
        
        public static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        
        public static string ValidationForCommonFolder {
            get {
                return ResourceManager.GetString("ValidationForCommonFolder", resourceCulture);
            }
        }
        
        public static string ApplicationNotInstalled {
            get {
                return ResourceManager.GetString("ApplicationNotInstalled", resourceCulture);
            }
        }
        
        public static string ValidationForLoggedInUser {
            get {
                return ResourceManager.GetString("ValidationForLoggedInUser", resourceCulture);
            }
        }
        
        public static string ValidationForUserDeletion {
            get {
                return ResourceManager.GetString("ValidationForUserDeletion", resourceCulture);
            }
        }
        
        public static string ValidationForDataRecorderDownload {
            get {
                return ResourceManager.GetString("ValidationForDataRecorderDownload", resourceCulture);
            }
        }
        
        public static string DownloadCompleted {
            get {
                return ResourceManager.GetString("DownloadCompleted", resourceCulture);
            }
        }
        
        public static string ValidationForReset {
            get {
                return ResourceManager.GetString("ValidationForReset", resourceCulture);
            }
        }
        
        public static string RefreshButtonNotAvailable {
            get {
                return ResourceManager.GetString("RefreshButtonNotAvailable", resourceCulture);
            }
        }
        
        public static string ValidationForMicroProcessorConnected {
            get {
                return ResourceManager.GetString("ValidationForMicroProcessorConnected", resourceCulture);
            }
        }
        
        public static string InvalidFile {
            get {
                return ResourceManager.GetString("InvalidFile", resourceCulture);
            }
        }
        
        public static string ValueReset {
            get {
                return ResourceManager.GetString("ValueReset", resourceCulture);
            }
        }
        
        public static string ValidateSensorsConfigForSummit {
            get {
                return ResourceManager.GetString("ValidateSensorsConfigForSummit", resourceCulture);
            }
        }
        
        public static string ValidationForFuncParamFreshProtect {
            get {
                return ResourceManager.GetString("ValidationForFuncParamFreshProtect", resourceCulture);
            }
        }
        
        public static string ValidationForConfigParamProductShieldFresh {
            get {
                return ResourceManager.GetString("ValidationForConfigParamProductShieldFresh", resourceCulture);
            }
        }
        
        public static string ValidationForCustomMessage {
            get {
                return ResourceManager.GetString("ValidationForCustomMessage", resourceCulture);
            }
        }
        
        public static string ValidationForPCCardForStandardMicro {
            get {
                return ResourceManager.GetString("ValidationForPCCardForStandardMicro", resourceCulture);
            }
        }
        
        public static string InvalidFileName1 {
            get {
                return ResourceManager.GetString("InvalidFileName1", resourceCulture);
            }
        }
        
        public static string FileNotPresent {
            get {
                return ResourceManager.GetString("FileNotPresent", resourceCulture);
            }
        }
        
        public static string OfflineStorageOperationClosed {
            get {
                return ResourceManager.GetString("OfflineStorageOperationClosed", resourceCulture);
            }
        }
        
        public static string OfflineStorageDeviceRemoved {
            get {
                return ResourceManager.GetString("OfflineStorageDeviceRemoved", resourceCulture);
            }
        }
        
        public static string InvalidAPXModel {
            get {
                return ResourceManager.GetString("InvalidAPXModel", resourceCulture);
            }
        }
        
        public static string InvalidAdvanceModel {
            get {
                return ResourceManager.GetString("InvalidAdvanceModel", resourceCulture);
            }
        }
        
        public static string ValidationForFileOnUSBDrive {
            get {
                return ResourceManager.GetString("ValidationForFileOnUSBDrive", resourceCulture);
            }
        }
        
        public static string WriteSuccessToUSB {
            get {
                return ResourceManager.GetString("WriteSuccessToUSB", resourceCulture);
            }
        }
        
        public static string ValidationForFileExistsOnUSB {
            get {
                return ResourceManager.GetString("ValidationForFileExistsOnUSB", resourceCulture);
            }
        }
        
        public static string ErrorWhileReadingMeterData {
            get {
                return ResourceManager.GetString("ErrorWhileReadingMeterData", resourceCulture);
            }
        }
        
        public static string ValidationForDataRecorderSettings {
            get {
                return ResourceManager.GetString("ValidationForDataRecorderSettings", resourceCulture);
            }
        }
        
        public static string ValidationForRemoveMoistureSetFile {
            get {
                return ResourceManager.GetString("ValidationForRemoveMoistureSetFile", resourceCulture);
            }
        }
        
        public static string ValidationForCarrierUniversalFlashDrive {
            get {
                return ResourceManager.GetString("ValidationForCarrierUniversalFlashDrive", resourceCulture);
            }
        }
        
        public static string ValidationForRangeProtectIntelliset {
            get {
                return ResourceManager.GetString("ValidationForRangeProtectIntelliset", resourceCulture);
            }
        }
        
        public static string RangeProtectIntellisetDialog {
            get {
                return ResourceManager.GetString("RangeProtectIntellisetDialog", resourceCulture);
            }
        }
        
        public static string DataRecorderDownloadForStandard {
            get {
                return ResourceManager.GetString("DataRecorderDownloadForStandard", resourceCulture);
            }
        }
        
        public static string DataRecorderDownloadForAPX {
            get {
                return ResourceManager.GetString("DataRecorderDownloadForAPX", resourceCulture);
            }
        }
        
        public static string DateRangeValidation {
            get {
                return ResourceManager.GetString("DateRangeValidation", resourceCulture);
            }
        }
        
        public static string LoggingConfigurationParameter {
            get {
                return ResourceManager.GetString("LoggingConfigurationParameter", resourceCulture);
            }
        }
        
        public static string ReportsYScaleLowerandUpperLimitValidation {
            get {
                return ResourceManager.GetString("ReportsYScaleLowerandUpperLimitValidation", resourceCulture);
            }
        }
        
        public static string ReportsYScaleLowerLimitValidation {
            get {
                return ResourceManager.GetString("ReportsYScaleLowerLimitValidation", resourceCulture);
            }
        }
        
        public static string ReportsYScaleUpperLimitValidation {
            get {
                return ResourceManager.GetString("ReportsYScaleUpperLimitValidation", resourceCulture);
            }
        }
        
        public static string ReportsYScaleRightLowerandUpperLimitValidation {
            get {
                return ResourceManager.GetString("ReportsYScaleRightLowerandUpperLimitValidation", resourceCulture);
            }
        }
        
        public static string ReportsYScaleRightLowerLimitValidation {
            get {
                return ResourceManager.GetString("ReportsYScaleRightLowerLimitValidation", resourceCulture);
            }
        }
        
        public static string ReportsYScaleRightUpperLimitValidation {
            get {
                return ResourceManager.GetString("ReportsYScaleRightUpperLimitValidation", resourceCulture);
            }
        }
        
        public static string ValidationForTrailerIDLength {
            get {
                return ResourceManager.GetString("ValidationForTrailerIDLength", resourceCulture);
            }
        }

        public static string MainForm_StatusBar_NoCANDeviceFound {
            get {
                return ResourceManager.GetString("MainForm_StatusBar_NoCANDeviceFound", resourceCulture);
            }
        }

        public static string MainForm_StatusBar_User {
            get {
                return ResourceManager.GetString("MainForm_StatusBar_User", resourceCulture);
            }
        }

        public static string MainFor_StatusBar_File {
            get {
                return ResourceManager.GetString("MainFor_StatusBar_File", resourceCulture);
            }
        }

        public static string NotInstalled {
            get {
                return ResourceManager.GetString("Not Installed", resourceCulture);
            }
        }

        public static string InvalidEventIDFound {
            get {
                return ResourceManager.GetString("InvalidEventIDFound", resourceCulture);
            }
        }

        public static string InvalidDatafound {
            get {
                return ResourceManager.GetString("InvalidDatafound", resourceCulture);
            }
        }

        public static string LengthofEventislessthanthedefinitionby {
            get {
                return ResourceManager.GetString("LengthofEventislessthanthedefinitionby", resourceCulture);
            }
        }

        public static string bytes {
            get {
                return ResourceManager.GetString("bytes", resourceCulture);
            }
        }

        public static string EventID {
            get {
                return ResourceManager.GetString("EventID", resourceCulture);
            }
        }

        public static string Length {
            get {
                return ResourceManager.GetString("Length", resourceCulture);
            }
        }

        public static string Data {
            get {
                return ResourceManager.GetString("Data", resourceCulture);
            }
        }

        public static string LengthofEventexceededthedefinitionby {
            get {
                return ResourceManager.GetString("LengthofEventexceededthedefinitionby", resourceCulture);
            }
        }

        public static string InvalidSensorID {
            get {
                return ResourceManager.GetString("InvalidSensorID", resourceCulture);
            }
        }

        public static string UnabletoDisplay {
            get {
                return ResourceManager.GetString("UnabletoDisplay", resourceCulture);
            }
        }

        public static string ErrorTailerTag {
            get {
                return ResourceManager.GetString("ErrorTailerTag", resourceCulture);
            }
        }

        public static string Invalid {
            get {
                return ResourceManager.GetString("Invalid", resourceCulture);
            }
        }

        public static string EventDataFound {
            get {
                return ResourceManager.GetString("EventDataFound", resourceCulture);
            }
        }

        public static string LengthofthefieldismorethanActualLength {
            get {
                return ResourceManager.GetString("LengthofthefieldismorethanActualLength", resourceCulture);
            }
        }

        public static string ModelNoDataLinkModel {
            get {
                return ResourceManager.GetString("ModelNoDataLinkModel", resourceCulture);
            }
        }

        public static string Invaliddateencountered {
            get {
                return ResourceManager.GetString("Invaliddateencountered", resourceCulture);
            }
        }

        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }

        public static string LengthoftheDailyRecord {
            get {
                return ResourceManager.GetString("LengthoftheDailyRecord", resourceCulture);
            }
        }

        public static string ValidationForCardMayCorrupt {
            get {
                return ResourceManager.GetString("ValidationForCardMayCorrupt", resourceCulture);
            }
        }
        public static string CannotDisplayCurrentConfigurationDetail {
            get {
                return ResourceManager.GetString("CannotDisplayCurrentConfigurationDetail", resourceCulture);
            }
        }
        public static string WindowsManagementServiceNotRunning {
            get {
                return ResourceManager.GetString("WindowsManagementServiceNotRunning", resourceCulture);
            }
        }
        public static string FileIsEmpty {
            get {
                return ResourceManager.GetString("FileIsEmpty", resourceCulture);
            }
        }
        public static string ComServiceWasNotInstalledLowerUAC {
            get {
                return ResourceManager.GetString("ComServiceWasNotInstalledLowerUAC", resourceCulture);
            }
        }
        public static string ComServiceWasNotInstalledReInstallSelbeRel {
            get {
                return ResourceManager.GetString("ComServiceWasNotInstalledReInstallSelbeRel", resourceCulture);
            }
        }

        public static string FileContainsImportantUpdatesSaveingFileAgain {
            get {
                return ResourceManager.GetString("FileContainsImportantUpdatesSaveingFileAgain", resourceCulture);
            }
        }
        public static string Controllernotconnected {
            get {
                return ResourceManager.GetString("Controllernotconnected", resourceCulture);
            }
        }
        public static string EnteraFileName {
            get {
                return ResourceManager.GetString("EnteraFileName", resourceCulture);
            }
        }
        public static string FileNameInvalid {
            get {
                return ResourceManager.GetString("FileNameInvalid", resourceCulture);
            }
        }
        public static string FlieExistsClickYes {
            get {
                return ResourceManager.GetString("FlieExistsClickYes", resourceCulture);
            }
        }
        public static string FileUseCloseTheFile {
            get {
                return ResourceManager.GetString("FileUseCloseTheFile", resourceCulture);
            }
        }
        public static string EnterIntelliSetName {
            get {
                return ResourceManager.GetString("EnterIntelliSetName", resourceCulture);
            }
        }       
        public static string SystemInfoCollectedWantToOpen {
            get {
                return ResourceManager.GetString("SystemInfoCollectedWantToOpen", resourceCulture);
            }
        }
        public static string SureWantToInstallFollowingOptions {
            get {
                return ResourceManager.GetString("SureWantToInstallFollowingOptions", resourceCulture);
            }
        }
        public static string SureWantToRemoveFollowingOptions {
            get {
                return ResourceManager.GetString("SureWantToRemoveFollowingOptions", resourceCulture);
            }
        }
        public static string WaitActivatingOption {
            get {
                return ResourceManager.GetString("WaitActivatingOption", resourceCulture);
            }
        }
        public static string IntelliSetNameCanNotStartWithRP {
            get {
                return ResourceManager.GetString("IntelliSetNameCanNotStartWithRP", resourceCulture);
            }
        }
        public static string SendingDataToMicProcessFailed {
            get {
                return ResourceManager.GetString("SendingDataToMicProcessFailed", resourceCulture);
            }
        }
        public static string WarDeactivatingOverrideModeNowRestart {
            get {
                return ResourceManager.GetString("WarDeactivatingOverrideModeNowRestart", resourceCulture);
            }
        }
        public static string DownloadDateShouldBeInFirstLastRecDates {
            get {
                return ResourceManager.GetString("DownloadDateShouldBeInFirstLastRecDates", resourceCulture);
            }
        }
        public static string CloseAppWhileReadMayCurrupCardWantTo {
            get {
                return ResourceManager.GetString("CloseAppWhileReadMayCurrupCardWantTo", resourceCulture);
            }
        }
        public static string ReadingDatafromUSB {
            get {
                return ResourceManager.GetString("ReadingDatafromUSB", resourceCulture);
            }
        }
        public static string LoadingSetMicroHours {
            get {
                return ResourceManager.GetString("LoadingSetMicroHours", resourceCulture);
            }
        }
        public static string LoadingSupraPreInspection {
            get {
                return ResourceManager.GetString("LoadingSupra", resourceCulture);
            }
        }

        public static string SelectedDirectoryNotExists {
            get {
                return ResourceManager.GetString("SelectedDirectoryNotExists", resourceCulture);
            }
        }
        public static string CANDeviceInitializationComplete {
            get {
                return ResourceManager.GetString("CANDeviceInitializationComplete", resourceCulture);
            }
        }
        public static string PROGRAMDirectory {
            get {
                return ResourceManager.GetString("PROGRAMDirectory", resourceCulture);
            }
        }
        public static string PROGRAMSWVersion {
            get {
                return ResourceManager.GetString("PROGRAMSWVersion", resourceCulture);
            }
        }
        public static string InvalidPROGRAMdirectory {
            get {
                return ResourceManager.GetString("InvalidPROGRAMdirectory", resourceCulture);
            }
        }
        public static string ParentFolderShouldBeProgramDirectory {
            get {
                return ResourceManager.GetString("ParentFolderShouldBeProgramDirectory", resourceCulture);
            }
        }
        public static string CANCommunication {
            get {
                return ResourceManager.GetString("CANCommunication", resourceCulture);
            }
        }
        public static string SoftwareUpgrade {
            get {
                return ResourceManager.GetString("SoftwareUpgrade", resourceCulture);
            }
        }
        public static string UnableToConnectContMakeSurePowerIsOn {
            get {
                return ResourceManager.GetString("UnableToConnectContMakeSurePowerIsOn", resourceCulture);
            }
        }
        public static string Programmed {
            get {
                return ResourceManager.GetString("Programmed", resourceCulture);
            }
        }        
        public static string Reports_DateFilter_START_DATE_CHANGE_WARNING {
            get {
                return ResourceManager.GetString("Reports_DateFilter_START_DATE_CHANGE_WARNING", resourceCulture);
            }
        }        
        public static string FileSystemTypeIsNotFat32 {
            get {
                return ResourceManager.GetString("FileSystemTypeIsNotFat32", resourceCulture);
            }
        }        
        public static string WriteOperationFailedFileIsNotPresentInAppFolder {
            get {
                return ResourceManager.GetString("WriteOperationFailedFileIsNotPresentInAppFolder", resourceCulture);
            }
        }        
        public static string OperationCanNotPCCardIsWriteProtected {
            get {
                return ResourceManager.GetString("OperationCanNotPCCardIsWriteProtected", resourceCulture);
            }
        }        
        public static string AttributeMemoryRepairCompleted {
            get {
                return ResourceManager.GetString("AttributeMemoryRepairCompleted", resourceCulture);
            }
        }        
        public static string USBNotUsedToDownloadData {
            get {
                return ResourceManager.GetString("USBNotUsedToDownloadData", resourceCulture);
            }
        }        
        public static string CardisnotanExtractioncard {
            get {
                return ResourceManager.GetString("CardisnotanExtractioncard", resourceCulture);
            }
        }        
        public static string Writeoperationsucceeded {
            get {
                return ResourceManager.GetString("Writeoperationsucceeded", resourceCulture);
            }
        }        
        public static string WillDeleteExistingFileWantoToContinue {
            get {
                return ResourceManager.GetString("WillDeleteExistingFileWantoToContinue", resourceCulture);
            }
        }        
        public static string USBDriveHasSameBin {
            get {
                return ResourceManager.GetString("USBDriveHasSameBin", resourceCulture);
            }
        }        
        public static string StdSetFilesNotValidForPCCardOperations {
            get {
                return ResourceManager.GetString("StdSetFilesNotValidForPCCardOperations", resourceCulture);
            }
        }        
        public static string SelectedFileDeletedOrMoved {
            get {
                return ResourceManager.GetString("SelectedFileDeletedOrMoved", resourceCulture);
            }
        }        
        public static string InvalidProgramFolder {
            get {
                return ResourceManager.GetString("InvalidProgramFolder", resourceCulture);
            }
        }        
        public static string ProgramExistWantToOverWrite {
            get {
                return ResourceManager.GetString("ProgramExistWantToOverWrite", resourceCulture);
            }
        }        
        public static string ProgramDirDeletedOrMoved {
            get {
                return ResourceManager.GetString("ProgramDirDeletedOrMoved", resourceCulture);
            }
        }        
        public static string FileSuccessfullyWrittenToUSB {
            get {
                return ResourceManager.GetString("FileSuccessfullyWrittenToUSB", resourceCulture);
            }
        }        
        public static string SureWantoDeleteSetFile {
            get {
                return ResourceManager.GetString("SureWantoDeleteSetFile", resourceCulture);
            }
        }        
        public static string SuccessDeletedSetFile {
            get {
                return ResourceManager.GetString("SuccessDeletedSetFile", resourceCulture);
            }
        }        
        public static string EraseSetfilefailed {
            get {
                return ResourceManager.GetString("EraseSetfilefailed", resourceCulture);
            }
        }        
        public static string DownloadFormClosedAutomatically {
            get {
                return ResourceManager.GetString("DownloadFormClosedAutomatically", resourceCulture);
            }
        }        
        public static string SucessfullyErasedDownloadedData {
            get {
                return ResourceManager.GetString("SucessfullyErasedDownloadedData", resourceCulture);
            }
        }        
        public static string ErrorErasingDownloadedDataMakeSureFileNotOpened {
            get {
                return ResourceManager.GetString("ErrorErasingDownloadedDataMakeSureFileNotOpened", resourceCulture);
            }
        }        
        public static string WriteOperationFailedZipShouldContainSW {
            get {
                return ResourceManager.GetString("WriteOperationFailedZipShouldContainSW", resourceCulture);
            }
        }        
        public static string WriteOperationFailedZipShouldContainProgramSW {
            get {
                return ResourceManager.GetString("WriteOperationFailedZipShouldContainProgramSW", resourceCulture);
            }
        }        
        public static string SelectedZipCorruptedSelecValidZip {
            get {
                return ResourceManager.GetString("SelectedZipCorruptedSelecValidZip", resourceCulture);
            }
        }        
        public static string WirteOperationFiailSelectedFolderShouldContainSW {
            get {
                return ResourceManager.GetString("WirteOperationFiailSelectedFolderShouldContainSW", resourceCulture);
            }
        }        
        public static string WirteOperationFiailSelectedFolderShouldContainProgramSW {
            get {
                return ResourceManager.GetString("WirteOperationFiailSelectedFolderShouldContainProgramSW", resourceCulture);
            }
        }        
        public static string AnotherProgramVerExistsYouWishToOverWrite {
            get {
                return ResourceManager.GetString("AnotherProgramVerExistsYouWishToOverWrite", resourceCulture);
            }
        }        
        public static string ProgramFolderhasbeendeletedormoved {
            get {
                return ResourceManager.GetString("ProgramFolderhasbeendeletedormoved", resourceCulture);
            }
        }        
        public static string Areyousureyouwanttodeletetheprogramdata {
            get {
                return ResourceManager.GetString("Areyousureyouwanttodeletetheprogramdata", resourceCulture);
            }
        }        
        public static string SucessfullydeletedtheProgramFolder {
            get {
                return ResourceManager.GetString("SucessfullydeletedtheProgramFolder", resourceCulture);
            }
        }        
        public static string Deleteoperationfailed {
            get {
                return ResourceManager.GetString("Deleteoperationfailed", resourceCulture);
            }
        }        
        public static string ProgramFolderDoesntexists {
            get {
                return ResourceManager.GetString("ProgramFolderDoesntexists", resourceCulture);
            }
        }        
        public static string WriteoperationfailedPleaseselectvalidfile {
            get {
                return ResourceManager.GetString("WriteoperationfailedPleaseselectvalidfile", resourceCulture);
            }
        }        
        public static string WriteoperationfailedInvalidSettingsfile {
            get {
                return ResourceManager.GetString("WriteoperationfailedInvalidSettingsfile", resourceCulture);
            }
        }        
        public static string FileAlreadyExistsDoyouwishtooverwrite {
            get {
                return ResourceManager.GetString("FileAlreadyExistsDoyouwishtooverwrite", resourceCulture);
            }
        }        
        public static string WriteoperationfailedFilehasbeendeletedormoved {
            get {
                return ResourceManager.GetString("WriteoperationfailedFilehasbeendeletedormoved", resourceCulture);
            }
        }        
        public static string WriteOperationFailedInvalidProgramFolder {
            get {
                return ResourceManager.GetString("WriteOperationFailedInvalidProgramFolder", resourceCulture);
            }
        }        
        public static string WriteoperationfailedTheDirectoryhasbeendeletedormoved {
            get {
                return ResourceManager.GetString("WriteoperationfailedTheDirectoryhasbeendeletedormoved", resourceCulture);
            }
        }        
        public static string AnotherInstanceOfSelbeRelRunning {
            get {
                return ResourceManager.GetString("AnotherInstanceOfSelbeRelRunning", resourceCulture);
            }
        }        
        public static string CurrentConfigurationwillnotbeshownforBLANKMODEL {
            get {
                return ResourceManager.GetString("CurrentConfigurationwillnotbeshownforBLANKMODEL", resourceCulture);
            }
        }        
        public static string InvalidFileFormat1 {
            get {
                return ResourceManager.GetString("InvalidFileFormat1", resourceCulture);
            }
        }        
        public static string TabularDataPrintPreview {
            get {
                return ResourceManager.GetString("TabularDataPrintPreview", resourceCulture);
            }
        }        
        public static string Pleasewaitwhilereportloadedcompletely {
            get {
                return ResourceManager.GetString("Pleasewaitwhilereportloadedcompletely", resourceCulture);
            }
        }        
        public static string Hourmetersettingsarelocked {
            get {
                return ResourceManager.GetString("Hourmetersettingsarelocked", resourceCulture);
            }
        }        
        public static string PleaseRestartyourSystemandTryagain {
            get {
                return ResourceManager.GetString("PleaseRestartyourSystemandTryagain", resourceCulture);
            }
        }        
        public static string PleaseChangeThisAccessRestrictionByLocationFolder {
            get {
                return ResourceManager.GetString("PleaseChangeThisAccessRestrictionByLocationFolder", resourceCulture);
            }
        }        
        public static string PleaseSelectValidProgarmSWZipFile {
            get {
                return ResourceManager.GetString("PleaseSelectValidProgarmSWZipFile", resourceCulture);
            }
        }        
        public static string Theoperationcannotbecompleted {
            get {
                return ResourceManager.GetString("Theoperationcannotbecompleted", resourceCulture);
            }
        }        
        public static string InvalidEventFoundInFile {
            get {
                return ResourceManager.GetString("InvalidEventFoundInFile", resourceCulture);
            }
        }        
        public static string Modeldoesnotsupportthisfeature {
            get {
                return ResourceManager.GetString("Modeldoesnotsupportthisfeature", resourceCulture);
            }
        }        
        public static string Couldnotwritehelpmappingfile {
            get {
                return ResourceManager.GetString("Couldnotwritehelpmappingfile", resourceCulture);
            }
        }        
        public static string ContextHelpMadeEasy {
            get {
                return ResourceManager.GetString("ContextHelpMadeEasy", resourceCulture);
            }
        }        
        public static string Couldnotreadhelpmappingfile {
            get {
                return ResourceManager.GetString("Couldnotreadhelpmappingfile", resourceCulture);
            }
        }        
        public static string DDMMYYYYFormatForParsing {
            get {
                return ResourceManager.GetString("DDMMYYYYFormatForParsing", resourceCulture);
            }
        }        
        public static string MMDDYYYYFormatForParsing {
            get {
                return ResourceManager.GetString("MMDDYYYYFormatForParsing", resourceCulture);
            }
        }               
        public static string SelbeRelWillNeedToRestartToApplayLanguage {
            get {
                return ResourceManager.GetString("SelbeRelWillNeedToRestartToApplayLanguage", resourceCulture);
            }
        }        
        public static string AutoDetectConnectionStarted {
            get {
                return ResourceManager.GetString("AutoDetectConnectionStarted", resourceCulture);
            }
        }        
        public static string AutoDetectConnectionCompleted {
            get {
                return ResourceManager.GetString("AutoDetectConnectionCompleted", resourceCulture);
            }
        }
        public static string SetpointCannotbeChangedDuringDefrost {
            get {
                return ResourceManager.GetString("SetpointCannotbeChangedDuringDefrost", resourceCulture);
            }
        }
        public static string PCCardInsertedinReverse {
            get {
                return ResourceManager.GetString("PCCardInsertedinReverse", resourceCulture);
            }
        }
        public static string SetpointNotChangedDueToCNF27setToON {
            get {
                return ResourceManager.GetString("SetpointNotChangedDueToCNF27setToON", resourceCulture);
            }
        }
        public static string UnabledToWriteIntellisetsizeLargerthan32KB {
            get {
                return ResourceManager.GetString("UnabledToWriteIntellisetsizeLargerthan32KB", resourceCulture);
            }
        }
        public static string UnabledToSaveIntellisetsizeLargerthan32KB {
            get {
                return ResourceManager.GetString("UnabledToSaveIntellisetsizeLargerthan32KB", resourceCulture);
            }
        }
        public static string InvalidPinCode {
            get {
                return ResourceManager.GetString("InvalidPinCode", resourceCulture);
            }
        }
        public static string ConnectOnlyOneCarrierUSB {
            get {
                return ResourceManager.GetString("ConnectOnlyOneCarrierUSB", resourceCulture);
            }
        }
        public static string READ1DATFileInUse {
            get {
                return ResourceManager.GetString("READ1DATFileInUse", resourceCulture);
            }
        }
        public static string READ1DATFileNotPresent
        {
            get {
                return ResourceManager.GetString("READ1DATFileNotPresent", resourceCulture);
            }
        }
        public static string READ2DATFileInUse {
            get {
                return ResourceManager.GetString("READ2DATFileInUse", resourceCulture);
            }
        }
        public static string READ2DATFileNotPresent
        {
            get {
                return ResourceManager.GetString("READ2DATFileNotPresent", resourceCulture);
            }
        }
        public static string CarrierFolderNotPresent {
            get {
                return ResourceManager.GetString("CarrierFolderNotPresent", resourceCulture);
            }
        }
        public static string NoOptionsFolderPresent {
            get {
                return ResourceManager.GetString("NoOptionsFolderPresent", resourceCulture);
            }
        }
        public static string FileInUse {
            get {
                return ResourceManager.GetString("FileInUse", resourceCulture);
            }
        }
        public static string READ1DATFileCorrupted
        {
            get {
                return ResourceManager.GetString("READ1DATFileCorrupted", resourceCulture);
            }
        }                
        public static string FileCorrupted {
            get {
                return ResourceManager.GetString("FileCorrupted", resourceCulture);
            }
        }
        public static string DatFileNotPresent
        {
            get {
                return ResourceManager.GetString("DatFileNotPresent", resourceCulture);
            }
        }
        public static string SecureCRCValidationFailed {
            get {
                return ResourceManager.GetString("SecureCRCValidationFailed", resourceCulture);
            }
        }
        public static string CRCValidation {
            get {
                return ResourceManager.GetString("CRCValidation", resourceCulture);
            }
        }
        public static string DeviceSerialNumberValidationfailed {
            get {
                return ResourceManager.GetString("DeviceSerialNumberValidationfailed", resourceCulture);
            }
        }
        public static string DeviceSerialNumberValidation {
            get {
                return ResourceManager.GetString("DeviceSerialNumberValidation", resourceCulture);
            }
        }
        public static string READ2DATDataCRCFailed {
            get {
                return ResourceManager.GetString("READ2DATDataCRCFailed", resourceCulture);
            }
        }
        public static string NOCARRIERFOLDERPRESENT {
            get {
                return ResourceManager.GetString("NOCARRIERFOLDERPRESENT", resourceCulture);
            }
        }
        public static string USBValidationSuccessful {
            get {
                return ResourceManager.GetString("USBValidationSuccessful", resourceCulture);
            }
        }
        public static string CarrierUSBValidation {
            get {
                return ResourceManager.GetString("CarrierUSBValidation", resourceCulture);
            }
        }
        public static string USBValidationFailed {
            get {
                return ResourceManager.GetString("USBValidationFailed", resourceCulture);
            }
        }
        public static string FailedToConnect {
            get {
                return ResourceManager.GetString("FailedToConnect", resourceCulture);
            }
        }
        public static string ChangeConnectionType {
            get {
                return ResourceManager.GetString("ChangeConnectionType", resourceCulture);
            }
        }
        public static string LanguagePackSelection {
            get {
                return ResourceManager.GetString("LanguagePackSelection", resourceCulture);
            }
        }
        public static string C2C3Evap
        {
            get
            {
                return ResourceManager.GetString("C2C3Evap", resourceCulture);
            }
        }
    }
}
