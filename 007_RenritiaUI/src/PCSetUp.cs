/*
 * Runs a settings dialog where the user picks temperature, pressure and date units, a serial port
 * or CAN channel, a mode of operation and a region, then saves them. The constructor reads
 * one-shot flags on the main form to hide groups of controls and shrink the window, and clears
 * each flag it uses. On load it localizes the texts and fills the combo boxes from Members and
 * Utilities, finding COM ports and CAN adapters through WMI queries on Win32_PnPEntity. OK
 * compares every control with the current settings; if any differ, it writes them through
 * ApplicationSettingsManager and copies them into Members. If the port changed, it also tears down
 * the active connection and then refreshes the main form's port status. The outcome is left in the
 * public result field and the three public changed flags.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO.Compression;

using Renritia.Common;
using static Renritia.Common.Enumerations;

using Renritia.Communication;
using Renritia.DataAccess;
using Renritia.DataLink;
using Renritia.Framework;
using System.Management;
#endregion
namespace Renritia.UI
{
    /// <summary>
    /// This class is used to configure and set the application properties like temperature unit, pressure unit, connection mode etc.
    /// </summary>
    /// <seealso cref="BaseForm"/>
    public class PCSetUp : BaseForm
    {
        #region PCSetup Events

        /// <summary>
        /// Initializes the PC setup window for the given main form.
        /// </summary>
        /// <param name="mainform">mainform is the reference of the main form</param>
        public PCSetUp(MainForm mainform)
        {
            // mainForm must be assigned before the layout branches below, because they read and
            // clear its flags.
            mainForm = mainform;
            InitializeComponent();

            // There are three layouts: unit-only (connection group and mode hidden),
            // connection-only (every unit row and mode hidden), or full without port and mode.
            // Each flag that is used is reset, so the next dialog opens fully unless the caller
            // sets a flag again.
            if (mainForm.isTrueView == true)
            {
                if (mainForm.isTrueViewSetupUnitMode == true)
                {
                    gbConnectionType.Visible = false;
                    lblMode.Visible = cbModeofOperation.Visible = false;
                    mainForm.isTrueViewSetupUnitMode = false;

                    // The designer gives row 0 an absolute height of 311; it shrinks to 100 here,
                    // with the form cut to 205 pixels high, so the hidden rows leave no blank
                    // space.
                    if (tableLayoutPanel1.RowStyles.Count >= 1)
                    {
                        tableLayoutPanel1.RowStyles[0].Height = 100;
                        tableLayoutPanel1.Height = 150;
                        this.Height = 205;
                    }

                }
                else if (mainForm.isTrueViewConnectionMode == true)
                {
                    gbConnectionType.Visible = true;
                    lblPort.Visible = cbPort.Visible = true;
                    
                    lblTemperature.Visible = cbTemperature.Visible = false;
                    lblPressure.Visible = cbPressure.Visible = false;
                    lblDate.Visible = cbDate.Visible = false;
                    lblMode.Visible = cbModeofOperation.Visible = false;
                    mainForm.isTrueViewConnectionMode = false;

                    if (tableLayoutPanel1.RowStyles.Count >= 1)
                    {
                        // The unit rows above the connection group are hidden here, so the group
                        // moves to the top of its parent box.
                        gbConnectionType.Location = new Point(14, 8);
                        tableLayoutPanel1.RowStyles[0].Height = 100;
                        tableLayoutPanel1.Height = 150;
                        this.Height = 205;
                    }
                }
                else
                {
                    // The port row is hidden here, but the connection radio buttons stay visible.
                    lblPort.Visible = cbPort.Visible = false;
                  
                    lblMode.Visible = cbModeofOperation.Visible = false;
                }

                // Cleared last, so that only this one opening of the dialog uses the reduced
                // layout.
                mainForm.isTrueView = false;
            }

            MainForm.LoadIcon(this);
        }

        /// <summary>
        /// This function Populates PC Setup Window and localizes controls contained in it,
        /// according to ControlResource constants.
        /// </summary>
        /// <param name=sender></param>
        /// <param name=e></param>
        private void OnPCSetUpLoad(Object sender, System.EventArgs e)
        {
            try
            {
                // Texts are localized before the combo boxes are filled, so the localized labels
                // are in place when the values are loaded.
                Localize();
                LoadComboboxValue();
                // The designer leaves rbCAN unchecked. Setting true raises CheckedChanged, which
                // swaps the port controls for the CAN channel controls; setting false changes
                // nothing, so the serial layout stays.
                rbCAN.Checked = (Members.ConnectionType == ConnectionType.CAN);
                // If the stored channel is not among the detected devices, LoadComboboxValue's
                // choice of index 0 stays selected.
                if (cbCANChannel.Items.Contains(Members.CANChannel))
                {
                    cbCANChannel.SelectedItem = Members.CANChannel;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// This function on Clicking OK Button in PC SetUp window,
        /// saves the selected settings and updates the members with them.
        /// </summary>
        /// <param name=sender></param>
        /// <param name=e></param>
        private void OnOkButtonClick(Object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //cbModeOfOperation inherit Mode of operation
                if (cbModeofOperation.SelectedIndex == 1)
                {
                    // Index 1 is "Demo Mode" in the designer list. This global flag is set on
                    // every OK, even when nothing else changed.
                    Utilities.glblnAppInDemoMode = true;
                }
                else
                {
                    Utilities.glblnAppInDemoMode = false;
                }
                // Any single difference triggers a full save. The unit checks cast the combo index
                // straight to the enum, so each designer item list must keep the same order as its
                // enum; for example, cbPressure index 2 ("kPa") compares as Pressure value 2.
                if (Members.TemperatureUnit != (Temperature)cbTemperature.SelectedIndex ||
                    Members.PressureUnit != (Pressure)cbPressure.SelectedIndex ||
                    Members.DateUnit != (Date)cbDate.SelectedIndex ||
                   Members.PortID != (string)cbPort.SelectedItem.ToString() ||
                   Members.ModeOfOperation != cbModeofOperation.SelectedItem.ToString() ||
                   Members.ConnectionType != ((rbCAN.Checked) ? ConnectionType.CAN : ConnectionType.Serial) ||
                   Members.CANChannel != cbCANChannel.SelectedItem.ToString() ||
                    Utilities.RegionData != cbRegion.SelectedIndex)
                {
                    try
                    {
                        // The active controller is cleared whenever any setting differs, not only
                        // when the connection changes.
                        ControllerAdapter.setActiveControllerNull();
                        
                        // These flags are only ever set to true here, so once set they stay true
                        // for the life of this form instance.
                        if (Members.PortID != cbPort.SelectedItem.ToString())
                        {
                            isCOMPortChanged = true;
                        }
                        if (Members.ModeOfOperation != cbModeofOperation.SelectedItem.ToString())
                        {
                            isModeofOperationChanged = true;
                        }
                        ConnectionType tempConnectionType = (rbCAN.Checked) ? ConnectionType.CAN : ConnectionType.Serial;
                        if (Members.ConnectionType != tempConnectionType)
                        {
                            isConnectionTypeChanged = true;
                        }
                        // The message only informs the user; the save continues with the new date
                        // format.
                        if (Members.DateUnit != (Date)cbDate.SelectedIndex)
                        {
                            MessageBox.Show(Renritia.Common.Resources.MessageResource.DateFormatChangeMessage, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            
                        }
                        // Units are saved as enum names, the connection type as "1" for CAN or "0"
                        // for serial, and the region as its index string under the literal key
                        // "Region".
                        ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.TemperatureUnit.ToString(), ((Temperature)(byte)cbTemperature.SelectedIndex).ToString());
                        ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.PressureUnit.ToString(), ((Pressure)(byte)cbPressure.SelectedIndex).ToString());
                        ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.DateUnit.ToString(), ((Date)(byte)cbDate.SelectedIndex).ToString());
                        ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.COMPORT.ToString(), cbPort.SelectedItem.ToString());
                        ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.ConnectionType.ToString(), (rbCAN.Checked) ? "1" : "0");
                        ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.CANChannel.ToString(), cbCANChannel.SelectedItem.ToString());
                        ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.ModeOfOperation.ToString(), cbModeofOperation.SelectedItem.ToString());
                        ApplicationSettingsManager.UpdatePCSetupData("Region", cbRegion.SelectedIndex.ToString());                        

                        //If the values are updated, the Members need the most recent values.
                        Members.TemperatureUnit = (Temperature)(int)((byte)cbTemperature.SelectedIndex);
                        // Each index is cast to byte before int, so the in-memory value takes the
                        // same path as the persisted one above.
                        Members.PressureUnit = (Pressure)(int)((byte)cbPressure.SelectedIndex);
                        Members.DateUnit = (Date)(int)((byte)cbDate.SelectedIndex);
                        Members.PortID = (string)cbPort.SelectedItem;
                        Members.ModeOfOperation = cbModeofOperation.SelectedItem.ToString();
                        Members.ConnectionType = (rbCAN.Checked == true) ? ConnectionType.CAN : ConnectionType.Serial;
                        Members.CANChannel = cbCANChannel.SelectedItem.ToString();
                        Utilities.RegionData = cbRegion.SelectedIndex;
                        // When the port changes, an open connection is told about the new port,
                        // the cached message type is dropped, and the connection is disconnected
                        // and released. Any failure here is swallowed, so the new settings stay
                        // saved.
                        if (isCOMPortChanged)
                        {
                            try
                            {
                                if (CommAdapter.ActiveConnection != null)
                                {
                                    CommAdapter.ActiveConnection.ChangePortId();

                                    //Reset MessageType object as Message Version changes with port change.
                                    MessageAdapter.m_MessageType = null;
                                    //call disconnect logic to do after communication closed...
                                    CommAdapter.ActiveConnection.Disconnect();
                                    // Clearing the reference after Disconnect means no further
                                    // code can reuse the closed connection.
                                    CommAdapter.ActiveConnection = null;
                                }
                            }
                            catch
                            {
                                //do not show any message - this is user convenience..
                            }
                        }
                        // This runs after Members holds the new values, so the main form shows the
                        // updated port and connection.
                        mainForm.UpdatePortStatus();

                        // OK is set only when the save finished without an exception. If it threw,
                        // result keeps its earlier value, which is None on a fresh form.
                        result = DialogResult.OK;
                    }
                    catch (Exception ex)
                    {
                        HandleException(ex);
                    }
                }
                else
                {
                    // Nothing differed, so the caller sees Cancel even though OK was clicked.
                    result = DialogResult.Cancel;
                }

                // The audit entry is written on both the changed and unchanged paths before the
                // dialog closes.
                AuditHandler.AuditLog(Privileges.PCSetUp.ToString(), (int)Privileges.PCSetUp);
                Close();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// This function on Clicking Cancel Button in PC SetUp window, Closes it without changing any settings.
        /// </summary>
        /// <param name=sender></param>
        /// <param name=e></param>
        private void OnCancelButtonClick(Object sender, System.EventArgs e)
        {
            try
            {
                // No settings are touched; only the result is set before closing.
                result = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// This method triggers on change of selecting port drop down list. 
        /// </summary>
        private void OnPortComboBoxSelectedIndexChanged(Object sender, System.EventArgs e)
        {
            try
            {
                // These literals must equal the resource texts that PopulatePorts adds as heading
                // rows, or picking a heading would be stored as a port.
                if (cbPort.SelectedItem.ToString() == "--Previously Selected Item--" ||
                    cbPort.SelectedItem.ToString() == "--Available List Of Ports--")
                {
                    // Picking a heading row reverts to the last real port. In a DropDownList,
                    // setting Text selects the matching item, which raises this event again with a
                    // real port.
                    cbPort.SelectedText = selectedItem;
                    cbPort.Text = selectedItem;
                    
                }
                else
                {
                    // Remembers the last real port, so a later pick of a heading row can fall back
                    // to it.
                    selectedItem = (string)cbPort.SelectedItem;
                }
            }

            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        #endregion
        #region CAN DEVICE
        /// <summary>
        /// Maps a channel key to the prefix of its Plug and Play device name and searches the
        /// device list. Any other key leaves the prefix empty, which every name starts with. Names
        /// are uppercased, and two Kvaser driver entries are skipped. The first matching device
        /// with a non-null status decides the result: "OK", "Degraded" and "Pred Fail" count as
        /// connected.
        /// </summary>
        public bool IsCANDeviceConnected(string canDevice)
        {
            bool deviceFound = false;
            string prefixName = "";

            try
            {
                switch (canDevice)
                {
                    case "KVASER":
                        prefixName = "KVASER";
                        break;
                    case "PCAN_USB":
                        prefixName = "PCAN-USB";
                        break;
                }

                ManagementObjectSearcher objCon = new ManagementObjectSearcher("Select Name, Status from Win32_PnPEntity");
                if (objCon != null)
                {
                    foreach (ManagementObject queryObj in objCon.Get())
                    {
                        if (queryObj != null)
                        {
                            object name = queryObj.GetPropertyValue("Name");
                            if (name != null)
                            {
                                string nameString = name.ToString().ToUpper();
                                if (nameString.StartsWith(prefixName) && nameString != "KVASER NETWORK ENUMERATOR" && nameString != "KVASER VIRTUAL CAN DRIVER")
                                {
                                    object status = queryObj.GetPropertyValue("Status");
                                    if (status != null)
                                    {
                                        deviceFound = (status.ToString() == "OK" || status.ToString() == "Degraded" || status.ToString() == "Pred Fail");
                                        // The loop stops at the first match even when its status
                                        // is not one of the accepted ones, so a later device with
                                        // the same prefix is never checked.
                                        break;
                                    }
                                }
                            }

                        }
                    }
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
            return deviceFound;
        }
        #endregion

        #region Validation and Selection
        /// <summary>
        /// This method is to Load Combobox Unit Values when PC Setup Window is loaded
        /// </summary>
        private void LoadComboboxValue()
        {
            // The stored enum values are used directly as list indexes, so they rely on the
            // designer item order, e.g. Fahrenheit = 1.
            cbTemperature.SelectedIndex = (int)Members.TemperatureUnit;
            cbPressure.SelectedIndex = (int)Members.PressureUnit;
            cbDate.SelectedIndex = (int)Members.DateUnit;
            PopulatePorts();


            // The channel list is rebuilt on each load. A device is offered only when its driver
            // DLL is found and WMI reports it. KVASER is added first, so it becomes index 0 when
            // both are present.
            cbCANChannel.Items.Clear();
            if (Members.IsCANDriverDllFound("KVASER") && IsCANDeviceConnected("KVASER"))
            {
                cbCANChannel.Items.Add("KVASER");
            }
            
            if (Members.IsCANDriverDllFound("PCAN_USB") && IsCANDeviceConnected("PCAN_USB"))
            {
                cbCANChannel.Items.Add("PCAN_USB");
            }
            if (cbCANChannel.Items != null && cbCANChannel.Items.Count > 0)
            {
                cbCANChannel.SelectedIndex = 0;                
            }
            else
            {
                // With no device, this placeholder text becomes the selected channel and would be
                // saved as the CAN channel if OK finds a change.
                cbCANChannel.Items.Add("No CAN Device Found");
                cbCANChannel.SelectedIndex = 0;
            }
           
            cbModeofOperation.SelectedItem = Members.ModeOfOperation;
            cbRegion.SelectedIndex = Utilities.RegionData;
            // This only sets demo mode on; leaving it off is left to OnOkButtonClick.
            if (cbModeofOperation.SelectedItem != null)
            {
                if (cbModeofOperation.SelectedItem.ToString() == "Demo Mode")
                {
                    Utilities.glblnAppInDemoMode = true;
                }
            }
        }

        /// <summary>
        /// This method is to populate the prt Numbers.
        /// </summary>
        private void PopulatePorts()
        {
            // Builds the port list. If the stored port is not detected, a "previously selected"
            // heading and that port come first, then the "available" heading and the detected
            // ports. For example, stored COM7 with COM3 and COM4 detected gives [heading, COM7,
            // heading, COM3, COM4].
            ArrayList list = GetPorts();

            if (!list.Contains(Members.PortID))
            {
                cbPort.Items.Add(Renritia.Common.Resources.ControlResource.PCSetup_PreviouslySelectedItem);
                cbPort.Items.Add(Members.PortID);
            }
            cbPort.Items.Add(Renritia.Common.Resources.ControlResource.PCSetup_AvailableListOfPorts);

            for (int i = 0; i < list.Count; i++)
            {
                cbPort.Items.Add(list[i].ToString());
            }
            // Seeds the fallback before Text is set, so the selection event that follows has a
            // real port to return to.
            selectedItem = Members.PortID;

            // In a DropDownList, setting Text selects the item with that text, so the stored port
            // appears selected.
            cbPort.Text = Members.PortID;
        }

        /// <summary>
        /// This method helps in getting the port name.
        /// </summary>
        /// <returns> Array List of ports</returns>
        public static ArrayList GetPorts()
        {
            // Scans every Plug and Play device whose name contains "(COM" and cuts out the port.
            // For example, "USB Serial Port (COM12)" is cut to "(COM12)", then ')' at index 6
            // gives "COM12". It is kept because "12" parses as an integer. On error the message is
            // reported through a new BaseForm, and the ports found so far are still returned.
            ArrayList listofports = new ArrayList();
            try
            {
                ManagementObjectSearcher searcher =
                  new ManagementObjectSearcher("Select * From Win32_PnPEntity");
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    if (queryObj != null && queryObj["Name"] != null && queryObj["Name"].ToString().Contains("(COM"))
                    {
                        #region Condition to check whether comPort is in proper Range : 1 to 255
                        string com = queryObj["Name"].ToString();
                        com = com.Substring(com.IndexOf("(COM"));    //Indexing based on (COM.
                        int index = com.IndexOf(')');
                        com = com.Substring(1, index - 1);

                        string portNumberString = com.Substring(3);
                        int portNumber = -1;
                        if (int.TryParse(portNumberString, out portNumber))
                        {
                            listofports.Add(com);
                        }
                        #endregion
                    }
                }
            }

            catch (Exception ex)
            {
                BaseForm frm = new BaseForm();
                frm.HandleException(ex.Message);
            }
            return listofports;
        }
        #endregion
        #region Localize
        /// <summary>
        /// This function localizes words in the screen.
        /// </summary>
        public override void Localize()
        {
            // Only these texts come from resources; the radio buttons, mode, port and channel
            // labels keep their designer text.
            this.Text = Renritia.Common.Resources.ControlResource.PCSetup_Text;
            lblTemperature.Text = Renritia.Common.Resources.ControlResource.PCSetup_lblTemperature_Text;
            lblPressure.Text = Renritia.Common.Resources.ControlResource.PCSetup_lblPressure_Text;
            lblDate.Text = Renritia.Common.Resources.ControlResource.PCSetup_lblDate_Text;
            btnOk.Text = Renritia.Common.Resources.ControlResource.PCSetup_btnOk_Text;
            btnCancel.Text = Renritia.Common.Resources.ControlResource.PCSetup_btnCancel_Text;
            labelRegion.Text = Renritia.Common.Resources.ControlResource.RegionName;
            WarningLabel.Text = Renritia.Common.Resources.ControlResource.PCSetup_warning;
        }
        #endregion
        #region Event
       
        /// <summary>
        /// This method allows the user select the port or can.
        /// </summary>
        private void rbCAN_CheckedChanged(object sender, EventArgs e)
        {
            // Exactly one of the port or channel rows is visible. The channel controls take the
            // port controls' position, so both occupy the same slot in the group box.
            lblPort.Visible = !rbCAN.Checked;
            cbPort.Visible = !rbCAN.Checked;
            lblChannel.Visible = rbCAN.Checked;
            cbCANChannel.Visible = rbCAN.Checked;
            lblChannel.Location = lblPort.Location;
            cbCANChannel.Location = cbPort.Location;
        }

        /// <summary>
        /// This method gets the selected channel name.
        /// </summary>
        private string GetChannelNumber(int selectedIndex)
        {
            // Maps index 0 to "KVASER" and 1 to "PCAN_USB". Any other index gives an empty string.
            string channeladdr = string.Empty;
            switch (selectedIndex)
            {
                case 0:
                    channeladdr = "KVASER";
                    break;
                case 1:
                    channeladdr = "PCAN_USB";
                    break;
            }
            return channeladdr;
        }
        #endregion
        #region GUI Variables and Handles

        /// <summary>
        /// Used to set and get the result (whether the result is OK or Cancel)
        /// </summary>
        public DialogResult result;

        /// <summary>
        /// check whether connection type is changed or not.
        /// </summary>
        public bool isConnectionTypeChanged;

        /// <summary>
        /// check whether COMPort is changed or not.
        /// </summary>
        public bool isCOMPortChanged;

        /// <summary>
        /// check whether modeofOperation is changed or not.
        /// </summary>
        public bool isModeofOperationChanged;

        /// <summary>
        /// Used to set the unit i.e, temperature 
        /// </summary>
        public delegate void UnitChanging();

        /// <summary>
        /// Used to set (or) (change)the unit
        /// </summary>
        public delegate void UnitChanged();

        /// <summary>
        /// Used to set the selected item in the combobox
        /// </summary>
        private string selectedItem;

        /// <summary>
        /// Used to get the main form
        /// </summary>
        private MainForm mainForm;

        /// <summary>
        /// This designer container is never assigned in InitializeComponent, so it stays null and
        /// Dispose skips it.
        /// </summary>
        private IContainer components;
        private GroupBox gbPCSetup;
        private ComboBox cbDate;
        private Label lblDate;
        private ComboBox cbPressure;
        private Label lblPressure;
        private ComboBox cbTemperature;
        private Label lblTemperature;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Button btnCancel;
        private Button btnOk;
        private ComboBox cbModeofOperation;
        private Label lblMode;
        private GroupBox gbConnectionType;
        private RadioButton rbSerial;
        private RadioButton rbCAN;
        private ComboBox cbPort;
        private Label lblPort;
        private ComboBox cbCANChannel;
        private Label lblChannel;
        private ComboBox cbRegion;
        private Label labelRegion;
        private Label WarningLabel;

        #endregion
        #region Component Designer generated code

        /// <summary>
        /// disposes the components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Clean up any resources being used.
            if (disposing && (components != null))
                components.Dispose();

            // The base form releases the controls and the rest of its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls of the window.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbPCSetup = new GroupBox();
            this.cbRegion = new ComboBox();
            this.labelRegion = new Label();
            this.gbConnectionType = new GroupBox();
            this.cbCANChannel = new ComboBox();
            this.lblChannel = new Label();
            this.rbSerial = new RadioButton();
            this.rbCAN = new RadioButton();
            this.cbPort = new ComboBox();
            this.lblPort = new Label();
            this.cbModeofOperation = new ComboBox();
            this.lblMode = new Label();
            this.cbDate = new ComboBox();
            this.lblDate = new Label();
            this.cbPressure = new ComboBox();
            this.lblPressure = new Label();
            this.cbTemperature = new ComboBox();
            this.lblTemperature = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.WarningLabel = new Label();
            this.gbPCSetup.SuspendLayout();
            this.gbConnectionType.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbPCSetup
            // 
            this.gbPCSetup.Controls.Add(this.cbRegion);
            this.gbPCSetup.Controls.Add(this.labelRegion);
            this.gbPCSetup.Controls.Add(this.gbConnectionType);
            this.gbPCSetup.Controls.Add(this.cbModeofOperation);
            this.gbPCSetup.Controls.Add(this.lblMode);
            this.gbPCSetup.Controls.Add(this.cbDate);
            this.gbPCSetup.Controls.Add(this.lblDate);
            this.gbPCSetup.Controls.Add(this.cbPressure);
            this.gbPCSetup.Controls.Add(this.lblPressure);
            this.gbPCSetup.Controls.Add(this.cbTemperature);
            this.gbPCSetup.Controls.Add(this.lblTemperature);
            this.gbPCSetup.Dock = DockStyle.Fill;
            this.gbPCSetup.Location = new Point(16, 4);
            this.gbPCSetup.Margin = new Padding(4);
            this.gbPCSetup.Name = "gbPCSetup";
            this.gbPCSetup.Padding = new Padding(4);
            this.gbPCSetup.Size = new Size(360, 303);
            this.gbPCSetup.TabIndex = 3;
            this.gbPCSetup.TabStop = false;
            // 
            // cbRegion
            // 
            this.cbRegion.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbRegion.FormattingEnabled = true;
            this.cbRegion.Items.AddRange(new object[] { "EMEA", "NAO" });
            this.cbRegion.Location = new Point(137, 258);
            this.cbRegion.Margin = new Padding(4);
            this.cbRegion.Name = "cbRegion";
            this.cbRegion.Size = new Size(199, 24);
            this.cbRegion.TabIndex = 18;
            // 
            // labelRegion
            // 
            this.labelRegion.AutoSize = true;
            this.labelRegion.Location = new Point(45, 263);
            this.labelRegion.Margin = new Padding(4, 0, 4, 0);
            this.labelRegion.Name = "labelRegion";
            this.labelRegion.Size = new Size(57, 17);
            this.labelRegion.TabIndex = 17;
            this.labelRegion.Text = "Region:";
            // 
            // gbConnectionType
            // 
            this.gbConnectionType.Controls.Add(this.cbCANChannel);
            this.gbConnectionType.Controls.Add(this.lblChannel);
            this.gbConnectionType.Controls.Add(this.rbSerial);
            this.gbConnectionType.Controls.Add(this.rbCAN);
            this.gbConnectionType.Controls.Add(this.cbPort);
            this.gbConnectionType.Controls.Add(this.lblPort);
            this.gbConnectionType.Location = new Point(33, 118);
            this.gbConnectionType.Margin = new Padding(4);
            this.gbConnectionType.Name = "gbConnectionType";
            this.gbConnectionType.Padding = new Padding(4);
            this.gbConnectionType.Size = new Size(319, 96);
            this.gbConnectionType.TabIndex = 16;
            this.gbConnectionType.TabStop = false;
            this.gbConnectionType.Text = "Connection Type";
            // 
            // cbCANChannel
            // 
            this.cbCANChannel.CausesValidation = false;
            this.cbCANChannel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCANChannel.Location = new Point(104, 41);
            this.cbCANChannel.Margin = new Padding(4);
            this.cbCANChannel.Name = "cbCANChannel";
            this.cbCANChannel.Size = new Size(199, 24);
            this.cbCANChannel.TabIndex = 18;
            this.cbCANChannel.Visible = false;
            // 
            // lblChannel
            // 
            this.lblChannel.AutoSize = true;
            this.lblChannel.Location = new Point(12, 46);
            this.lblChannel.Margin = new Padding(4, 0, 4, 0);
            this.lblChannel.Name = "lblChannel";
            this.lblChannel.Size = new Size(64, 17);
            this.lblChannel.TabIndex = 17;
            this.lblChannel.Text = "Channel:";
            this.lblChannel.Visible = false;
            // 
            // rbSerial
            // 
            this.rbSerial.AutoSize = true;
            this.rbSerial.Checked = true;
            this.rbSerial.Location = new Point(16, 25);
            this.rbSerial.Margin = new Padding(4);
            this.rbSerial.Name = "rbSerial";
            this.rbSerial.Size = new Size(65, 21);
            this.rbSerial.TabIndex = 16;
            this.rbSerial.TabStop = true;
            this.rbSerial.Text = "Serial";
            this.rbSerial.UseVisualStyleBackColor = true;
            // 
            // rbCAN
            // 
            this.rbCAN.AutoSize = true;
            this.rbCAN.Location = new Point(152, 25);
            this.rbCAN.Margin = new Padding(4);
            this.rbCAN.Name = "rbCAN";
            this.rbCAN.Size = new Size(57, 21);
            this.rbCAN.TabIndex = 16;
            this.rbCAN.Text = "CAN";
            this.rbCAN.UseVisualStyleBackColor = true;
            this.rbCAN.CheckedChanged += new EventHandler(this.rbCAN_CheckedChanged);
            // 
            // cbPort
            // 
            this.cbPort.CausesValidation = false;
            this.cbPort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPort.Location = new Point(104, 63);
            this.cbPort.Margin = new Padding(4);
            this.cbPort.Name = "cbPort";
            this.cbPort.Size = new Size(199, 24);
            this.cbPort.TabIndex = 15;
            this.cbPort.SelectedIndexChanged += new EventHandler(this.OnPortComboBoxSelectedIndexChanged);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new Point(12, 68);
            this.lblPort.Margin = new Padding(4, 0, 4, 0);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new Size(38, 17);
            this.lblPort.TabIndex = 14;
            this.lblPort.Text = "Port:";
            // 
            // cbModeofOperation
            // 
            this.cbModeofOperation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbModeofOperation.FormattingEnabled = true;
            this.cbModeofOperation.Items.AddRange(new object[] { "Normal/Connected Mode", "Demo Mode" });
            this.cbModeofOperation.Location = new Point(137, 222);
            this.cbModeofOperation.Margin = new Padding(4);
            this.cbModeofOperation.Name = "cbModeofOperation";
            this.cbModeofOperation.Size = new Size(199, 24);
            this.cbModeofOperation.TabIndex = 15;
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Location = new Point(45, 225);
            this.lblMode.Margin = new Padding(4, 0, 4, 0);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new Size(47, 17);
            this.lblMode.TabIndex = 14;
            this.lblMode.Text = "Mode:";
            // 
            // cbDate
            // 
            this.cbDate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbDate.FormattingEnabled = true;
            this.cbDate.Items.AddRange(new object[] { "mm/dd/yyyy", "dd/mm/yyyy" });
            this.cbDate.Location = new Point(137, 82);
            this.cbDate.Margin = new Padding(4);
            this.cbDate.Name = "cbDate";
            this.cbDate.Size = new Size(199, 24);
            this.cbDate.TabIndex = 11;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new Point(45, 87);
            this.lblDate.Margin = new Padding(4, 0, 4, 0);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new Size(42, 17);
            this.lblDate.TabIndex = 10;
            this.lblDate.Text = "Date:";
            // 
            // cbPressure
            // 
            this.cbPressure.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPressure.FormattingEnabled = true;
            this.cbPressure.Items.AddRange(new object[] { "psig", "bars", "kPa" });
            this.cbPressure.Location = new Point(137, 49);
            this.cbPressure.Margin = new Padding(4);
            this.cbPressure.Name = "cbPressure";
            this.cbPressure.Size = new Size(199, 24);
            this.cbPressure.TabIndex = 9;
            // 
            // lblPressure
            // 
            this.lblPressure.AutoSize = true;
            this.lblPressure.Location = new Point(45, 54);
            this.lblPressure.Margin = new Padding(4, 0, 4, 0);
            this.lblPressure.Name = "lblPressure";
            this.lblPressure.Size = new Size(69, 17);
            this.lblPressure.TabIndex = 8;
            this.lblPressure.Text = "Pressure:";
            // 
            // cbTemperature
            // 
            this.cbTemperature.DisplayMember = "Value";
            this.cbTemperature.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTemperature.FormattingEnabled = true;
            this.cbTemperature.Items.AddRange(new object[] { "Celsius", "Fahrenheit" });
            this.cbTemperature.Location = new Point(137, 16);
            this.cbTemperature.Margin = new Padding(4);
            this.cbTemperature.Name = "cbTemperature";
            this.cbTemperature.Size = new Size(199, 24);
            this.cbTemperature.TabIndex = 7;
            // 
            // lblTemperature
            // 
            this.lblTemperature.AutoSize = true;
            this.lblTemperature.Location = new Point(45, 21);
            this.lblTemperature.Margin = new Padding(4, 0, 4, 0);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new Size(94, 17);
            this.lblTemperature.TabIndex = 6;
            this.lblTemperature.Text = "Temperature:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 3.300022F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 96.69998F));
            this.tableLayoutPanel1.Controls.Add(this.gbPCSetup, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 1);
            this.tableLayoutPanel1.Location = new Point(6, 71);
            this.tableLayoutPanel1.Margin = new Padding(4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 311F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(380, 385);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Location = new Point(16, 315);
            this.panel1.Margin = new Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(360, 66);
            this.panel1.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.None;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Location = new Point(185, 21);
            this.btnCancel.Margin = new Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(100, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.OnCancelButtonClick);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.None;
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.Location = new Point(76, 21);
            this.btnOk.Margin = new Padding(4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(100, 28);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.OnOkButtonClick);
            // 
            // WarningLabel
            // 
            this.WarningLabel.ForeColor = Color.Red;
            this.WarningLabel.Location = new Point(20, 11);
            this.WarningLabel.Name = "WarningLabel";
            this.WarningLabel.Size = new Size(397, 56);
            this.WarningLabel.TabIndex = 5;
            this.WarningLabel.Text = "Warning! Intelliset values will be lost if any unsaved files were opened please save the file and click OK";
            // 
            // PCSetUp
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(430, 471);
            this.Controls.Add(this.WarningLabel);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PCSetUp";
            this.Padding = new Padding(0, 5, 0, 0);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PC Set Up";
            this.Load += new EventHandler(this.OnPCSetUpLoad);
            this.gbPCSetup.ResumeLayout(false);
            this.gbPCSetup.PerformLayout();
            this.gbConnectionType.ResumeLayout(false);
            this.gbConnectionType.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
