using System.ComponentModel;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;

namespace Renritia.UI
{
    public partial class DataMicroprocessorSetup : BaseForm
    {
        /// <summary>
        /// Gets or Sets the button Name
        /// </summary>
        public Button ButtonName
        {
            get
            {
                return btnClose;
            }
        }

        #region Windows Forms Designer generated code

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbCardConfiguration;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.TextBox txtSettingsFileName;
        private System.Windows.Forms.RadioButton rbDefaultConfiguration;
        private System.Windows.Forms.ComboBox cbModelNumber;
        private System.Windows.Forms.Label lblModelFamily;
        private System.Windows.Forms.Label lblModelNumber;
        private System.Windows.Forms.ComboBox cbModelFamily;
        private ControlLibrary.TabControl tcSetupDetails;
        private System.Windows.Forms.TabPage tpConfiguration;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.DataGridView dgvConfiguration;
        private ControlLibrary.TabStripButton tsbEngineSettings;
        private ControlLibrary.TabStripButton tsbAutoFreshAirSettings;
        private ControlLibrary.TabStrip tsConfiguration;
        private ControlLibrary.TabStripButton tsbRailSettings;
        private ControlLibrary.TabStripButton tsbIntellisetAndProductShieldSettings;
        private ControlLibrary.TabStripButton tsbStartStopSetting;
        private ControlLibrary.TabStripButton tsbOtherSettings;
        private ControlLibrary.TabStripButton tsbMeters;
        private ControlLibrary.TabStripButton tsbSetPointAndRangeLock;
        private ControlLibrary.TabStripButton tsbAlarmSettings;
        private ControlLibrary.TabStripButton tsbDisplayAllParameters;
        private ControlLibrary.TabStripButton tsbRemoteSensorsAndSwitches;
        private System.Windows.Forms.TabPage tpFunctional;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.DataGridView dgvFunctional;
        private ControlLibrary.TabStrip tsFunctional;
        private ControlLibrary.TabStripButton tsbEconomySettings;
        private ControlLibrary.TabStripButton tsbTemperatureControlSettings;
        private ControlLibrary.TabStripButton tsbStartStopSettingsFunctional;
        private ControlLibrary.TabStripButton tsbOverrides;
        private ControlLibrary.TabStripButton tsbViewingPreferences;
        private ControlLibrary.TabStripButton tsbDisplayAllParametersFunctional;
        private System.Windows.Forms.TabPage tpMeters;
        private System.Windows.Forms.DataGridView dgvMeters;
        private System.Windows.Forms.TabPage tpCustomMessages;
        private System.Windows.Forms.DataGridView dgvCustomMessages;
        private System.Windows.Forms.TabPage tpPrinter;
        private System.Windows.Forms.DataGridView dgvPrinter;
        private System.Windows.Forms.TabPage tpDataRecorder;
        private Renritia.ControlLibrary.TabControl tcDataRecorder;
        private System.Windows.Forms.TabPage tpSensors;
        private System.Windows.Forms.DataGridView dgvSensors;
        private System.Windows.Forms.TabPage tpIntervals;
        private System.Windows.Forms.DataGridView dgvIntervals;
        private ControlLibrary.TabStrip tsDataRecorder;
        private ControlLibrary.TabStripButton tsbSensors;
        private ControlLibrary.TabStripButton tsbIntervals;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnWritetoDev;
        private System.Windows.Forms.Button btnIntelliset;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.TableLayoutPanel tlpSetup;
        private System.Windows.Forms.ImageList imageListSetupDetails;
        private System.Windows.Forms.TabPage tpEvents;
        private ControlLibrary.TabStripButton tsbEvents;
        private System.Windows.Forms.DataGridView dgvEvents;
        private System.Windows.Forms.CheckBox chkCustomDisplayMessage;
        private System.Windows.Forms.CheckBox chkWriteProductShieldParameters;
        private System.Windows.Forms.Panel pnlContainer;
        private Renritia.ControlLibrary.TabStripButton tsbResetMaintenanceHourMeters;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvFunctionalElement;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvFunctionalValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvFunctionalLocked;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvMetersUseForAllIntellisets;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvMetersElement;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgvMetersValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvPrinterUseForAllIntellisets;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvPrinterElement;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgvPrinterValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvEventsUseForAllIntellisets;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvEventsElement;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgvEventsValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvSensorsUseForAllIntellisets;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvSensorsElement;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgvSensorsValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvIntervalsUseForAllIntellisets;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvIntervalsElement;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgvIntervalsValue;
        private ControlLibrary.TabStripButton tsbFunctionalOtherSettings;
        private ControlLibrary.TabStripButton tsbACPowerSettings;
        private ControlLibrary.TabStripButton tsbCapacitySettings;
        private ControlLibrary.TabStripButton tsbSensorCalibrationOffsets;
        private System.Windows.Forms.Button btnConvertZenDotSet;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvFunctionalUseForAllIntelliSets;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvCustomMessagesUseForAllIntellisets;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvCustomMessagesElement;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgvCustomMessagesValue;
        private System.Windows.Forms.Label lblCurrentFile;
        private System.Windows.Forms.ContextMenuStrip tempContextMenuStrip;
        private System.Windows.Forms.Label lblMeterTabText;
        private System.Windows.Forms.Label lblResetHourMeterTabText;
        private System.Windows.Forms.ToolTip tlTipEvap;
        private System.Windows.Forms.Button btnAdditionalInfo;
        private ControlLibrary.TabStripButton tsbContSensors;
        private ControlLibrary.TabStripButton tsbRecSensors;
        private System.Windows.Forms.RadioButton rbCurrentConfiguration;
        private ControlLibrary.TabStripButton tsbDisplayAllParametersDataRecorder;
        private System.Windows.Forms.TabPage tpDisplayAllParametersDataRecorder;
        private System.Windows.Forms.DataGridView dgvEventsAndIntervals;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.DataGridView dataGridView3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.DataGridView dataGridView4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.DataGridView dataGridView5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.DataGridView dataGridView6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvEventsAndIntervalsUseForAllIntellisets;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvEventsAndIntervalsElement;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvEventsAndIntervalsValue;
        private System.Windows.Forms.Label lblDealerVersion;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.RadioButton rbPreviousConfiguration;
        private System.Windows.Forms.Button btnBrowseSettingsFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvConfigurationUseForAllIntellisets;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvConfigurationIncludeOnCard;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvConfigurationElement;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvConfigurationValue;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;

        // Controls for controller options and location options
        private System.Windows.Forms.Label lbl_Location;

        private System.Windows.Forms.ComboBox cbLocations;
        private System.Windows.Forms.Label lblControlType;
        private System.Windows.Forms.ComboBox cbControllerType;

        #endregion Windows Forms Designer generated code
    }
}
