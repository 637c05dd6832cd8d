/*
 * Dialog that checks whether a device answers on a chosen serial port. The constructor fills the
 * port list and keeps the test button disabled until a port is picked. A click switches
 * Members.ConnectionType to Serial, drops the shared static driver, opens the port through a fresh
 * USBDriver and sends one fixed request. The APX path retries this over a list of baud rates,
 * while the other path uses one rate chosen by radio button. SendThirdPartySetPointCommand scans
 * the reply and sets the portChecked and correctResponse fields, which the click handler reads and
 * then resets in its finally block. Closing the dialog reopens the port stored in Members.PortID.
 */
using System;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Driver;
using System.IO.Ports;
using System.Collections.Generic;
using static Renritia.Common.Enumerations;
using Renritia.DataLink;

namespace Renritia.UI.Dialog
{
    /// <summary>
    /// For Serial port Test Form.
    /// </summary>
    public partial class SerialPortTest : Form
    {
        /// <summary>
        /// Driver created on each test click and opened by the test paths; the finally block closes
        /// it and FormClosed reopens it.
        /// </summary>
        USBDriver objUSB = null;
        /// <summary>
        /// Set true by the reply parser when a reply is accepted. GetBaudRate reads it to stop
        /// trying further rates, and the click handler reads it to choose the error text, then
        /// resets it to false.
        /// </summary>
        private bool portChecked = false;
        /// <summary>
        /// True once the reply contains a recognised start pattern. While it stays false, the
        /// parser falls back to a length check. It is reset after each click.
        /// </summary>
        private bool correctResponse = false;
        string selectedPort = null;
        /// <summary>
        /// Connection type saved at the start of a test and restored in the finally block, so a
        /// test leaves Members.ConnectionType as it found it.
        /// </summary>
        private Renritia.Common.Enumerations.ConnectionType previousConnectionType;

        public SerialPortTest()
        {
            InitializeComponent();
            Localize();
            foreach (string Port in PCSetUp.GetPorts())
                cboPorts.Items.Add(Port);
            // No port is preselected; the SelectedIndexChanged handler enables the button once one
            // is chosen.
            cboPorts.SelectedIndex = -1;
            btnTestSerialPort.Enabled = false;
        }

        private void TestSerialPort_Click(object sender, EventArgs e)
        {
            // With no selection, selectedPort keeps the value from the previous click, or null on
            // the first.
            if (cboPorts.SelectedIndex > -1)
            {
                selectedPort = cboPorts.SelectedItem.ToString();

            }

            try
            {
                btnTestSerialPort.Enabled = false;
                previousConnectionType = Members.ConnectionType;
                Members.ConnectionType = Renritia.Common.Enumerations.ConnectionType.Serial;
                lblCommMsg.Text = string.Empty;
                lblDataTrak.Text = string.Empty;

                Renritia.Communication.USBConnection usbConnection = new Renritia.Communication.USBConnection();
                objUSB = new USBDriver();
                
                // APX tries several baud rates in turn; Advance and Summit each use one fixed
                // rate.
                if (rbAPX.Checked)   // The Second Gen Hardware.
                {
                    GetBaudRate();
                }
                else                    //  Hardware prior to gen 2.
                {
                    PrepareCOMPort();
                }
            }
            finally
            {
                // Runs whether or not a reply was found. It closes the port, shows the error texts
                // in red when no reply was accepted, and resets both flags so the next click
                // starts clean.
                Cursor.Current = Cursors.Default;
                objUSB.ClosePort();
                correctResponse = false;
                if (!portChecked)
                {
                    lblCommMsg.Text = Renritia.Common.Resources.ControlResource.SerialPortErrorMsgText;
                    lblDataTrak.Text = Renritia.Common.Resources.ControlResource.SerialPortDataTrakNotInstalled;
                    lblCommMsg.ForeColor = System.Drawing.Color.Red;
                    lblDataTrak.ForeColor = System.Drawing.Color.Red;
                }
                portChecked = false;
                Members.ConnectionType = previousConnectionType;
                btnTestSerialPort.Enabled = true;
            }
        }

        //This method is for Advance and Summit
        // Use of COMPort object instead of using USBDriver.Port for Advance and Summit.
        private void PrepareCOMPort()
        {
            COMPort comPort = new COMPort();
            // If neither Advance nor Summit is checked, BaudRate keeps whatever COMPort sets by
            // default.
            if (rbAdvance.Checked)
            {
                comPort.BaudRate = 9600;
            }
            else if (rbSummit.Checked)
            {
                comPort.BaudRate = 1200;
            }

            comPort.ComPortNumber = selectedPort;
            comPort.DataBits = 8;
            comPort.Parity = Parity.None;
            comPort.StopBits = StopBits.One;
            // The shared static driver is dropped before Open. As in GetBaudRate, an open port on
            // it is disconnected first.
            if (USBDriver.zenithDriver != null)
            {
                if (USBDriver.zenithDriver.Port != null && USBDriver.zenithDriver.Port.IsOpen)
                {
                    USBDriver.zenithDriver.Disconnect();
                    ControllerAdapter.setActiveControllerNull();
                }
                USBDriver.zenithDriver = null;
            }

            // Opens with true, whereas FormClosed makes the same call with false. The request is
            // sent only if the open succeeds.
            if (objUSB.Open(comPort, true))
            {
                SendThirdPartyRequest();
            }
        }

        private void SendThirdPartyRequest()
        {
            // Sends through the driver returned by USBDriverContainer rather than through objUSB.
            USBDriver objUSBDriver = USBDriverContainer.GetUSBDriver();
            byte[] requestMessage = new byte[7] { 0x86, 0x03, 0x07, 0x50, 0xAA, 0x00, 0x8A };
            int count = 0;

            SendThirdPartySetPointCommand(objUSBDriver, requestMessage, count);

        }

        private bool SendThirdPartySetPointCommand(USBDriver objUSBDriver, byte[] requestMessage, int count)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Waits 300 ms after sending so the reply has time to arrive before it is read; the UI
            // thread is blocked during the wait.
            objUSBDriver.Send(requestMessage);
            System.Threading.Thread.Sleep(300);
            byte[] resposneMessage = objUSBDriver.ReceiveDataFromThirdParty();

            // A null reply means nothing was read. In that case objUSB's port is closed and
            // portChecked is left unchanged.
            if (resposneMessage != null)
            {
                // Scans for a reply start. Example: for reply {0x86, 0x03, 0x87}, index 0 matches
                // the longer pattern and sets the blue installed text. For {0x00, 0x03, 0x87},
                // index 1 matches the else branch and sets the not-installed text.
                for (int resIndex = 0; resIndex < resposneMessage.Length; resIndex++)
                {
                    // A 0x86 byte marks the reply as correct even when the next two bytes don't
                    // match; the scan then moves on to later bytes.
                    if (resposneMessage[resIndex] == 0x86)
                    {
                        correctResponse = true;
                        // The index check keeps the two look-ahead reads inside the array.
                        if (resIndex + 2 < resposneMessage.Length && resposneMessage[resIndex + 1] == 0x3 && (resposneMessage[resIndex + 2] == 0x87))
                        {
                            portChecked = true;
                            lblCommMsg.Text = Renritia.Common.Resources.ControlResource.SerialPortMsgText;
                            lblCommMsg.ForeColor = System.Drawing.Color.Blue;                                
                            lblDataTrak.Text = Renritia.Common.Resources.ControlResource.SerialPortDataTrakInstalled;
                            lblDataTrak.ForeColor = System.Drawing.Color.Blue;
                            Cursor.Current = Cursors.Default;
                            break;
                        }
                        else
                            continue;
                    }
                    else if (resIndex + 1 < resposneMessage.Length && resposneMessage[resIndex] == 0x3 && resposneMessage[resIndex + 1] == 0x87)
                    {
                        // A 0x03 followed by 0x87, without a 0x86 match first, is read as a reply
                        // with DataTrak not installed.
                        correctResponse = true;
                        lblCommMsg.Text = Renritia.Common.Resources.ControlResource.SerialPortMsgText;
                        lblCommMsg.ForeColor = System.Drawing.Color.Blue;
                        lblDataTrak.Text = Renritia.Common.Resources.ControlResource.SerialPortDataTrakNotInstalled;
                        lblDataTrak.ForeColor = System.Drawing.Color.Red;
                        portChecked = true;
                        break;
                    }
                }
                // Fallback when no start pattern matched: find the last 0x00 byte and count the
                // bytes from it to the end. Example: in a 10-byte reply whose last zero is at
                // index 6, 4 bytes remain, which is under 6, so the reply is accepted as
                // not-installed. With no zero at all, index_0 stays 0 and the whole length is
                // counted.
                if (!correctResponse)
                {
                    int index_0 = 0;
                    for (int resIndex = 0; resIndex < resposneMessage.Length; resIndex++)
                    {
                        if (resposneMessage[resIndex] == 0x0)
                            index_0 = resIndex;
                    }

                    int remainingData = resposneMessage.Length - index_0;
                    if (remainingData < 6)
                    {
                        lblCommMsg.Text = Renritia.Common.Resources.ControlResource.SerialPortMsgText;
                        lblCommMsg.ForeColor = System.Drawing.Color.Blue;
                        lblDataTrak.Text = Renritia.Common.Resources.ControlResource.SerialPortDataTrakNotInstalled;
                        lblDataTrak.ForeColor = System.Drawing.Color.Red;
                        portChecked = true;
                    }
                }
            }
            else
            {
                objUSB.ClosePort();
            }
            // Returns the field portChecked rather than a local result.
            return portChecked;

        }

        /// <summary>
        /// Picks the first port from PCSetUp.GetPorts() that differs from Members.PortID, stores it
        /// in Members.PortID, runs one test for the selected hardware and stops.
        /// </summary>
        private void AutoDetectPorts()
        {
            foreach (string Port in PCSetUp.GetPorts())
            {
                if (Members.PortID != Port.ToString())
                {
                    Members.PortID = Port.ToString();
                    if (rbAPX.Checked)
                        GetBaudRate();
                    else
                        PrepareCOMPort();
                    return;
                }
            }
        }

        private void GetBaudRate()
        {
            // Baud rates are tried in this order, lowest first. The loop stops at the first rate
            // whose reply the parser accepts.
            List<int> baudRateList = new List<int>();
            baudRateList.Add(9600);
            baudRateList.Add(14400);
            baudRateList.Add(19200);
            baudRateList.Add(28800);
            baudRateList.Add(38400);
            baudRateList.Add(56000);
            baudRateList.Add(57600);
            COMPort comPort = new Driver.COMPort();
            comPort.DataBits = 8;
            comPort.Parity = Parity.None;
            comPort.StopBits = StopBits.One;
            comPort.ComPortNumber = selectedPort;
            foreach (int portNumber in baudRateList)
            {
                // Each iteration drops the shared static driver, disconnecting it first if its
                // port is open, so the port is free before Open.
                if (USBDriver.zenithDriver != null)
                {
                    if (USBDriver.zenithDriver.Port != null && USBDriver.zenithDriver.Port.IsOpen)
                    {
                        USBDriver.zenithDriver.Disconnect();
                        ControllerAdapter.setActiveControllerNull();
                    }
                    USBDriver.zenithDriver = null;
                }
                comPort.BaudRate = portNumber;
                if (objUSB.Open(comPort, true))
                {
                    // Shows the rate being tried, and DoEvents lets the form repaint before the
                    // blocking send and 300 ms wait.
                    lblCommMsg.ForeColor = System.Drawing.Color.Black;                
                    lblCommMsg.Text = Renritia.Common.Resources.ControlResource.CheckingBaudRate + " " + comPort.BaudRate.ToString();
                    System.Windows.Forms.Application.DoEvents();
                    SendThirdPartyRequest();
                    // The port is closed after each rate so the next Open starts fresh.
                    objUSB.ClosePort();
                    if (portChecked)
                    {
                        return;
                    }
                }
                else
                {
                    // A failed Open leaves portChecked unchanged, so the loop moves on to the next
                    // rate.
                    if (portChecked)
                    {
                        return;                        
                    }
                }
            }
        }

        private void Localize()
        {
            // Replaces the designer's default texts with resource strings. It must run after
            // InitializeComponent, which creates the controls.
            Text = Renritia.Common.Resources.ControlResource.QuickLink_SerialPortCheck;
            lblHeaderText.Text = Renritia.Common.Resources.ControlResource.SerialPortCheck;
            btnTestSerialPort.Text = Renritia.Common.Resources.ControlResource.SerialPortTestBtn;
            lblCOMPort.Text = Renritia.Common.Resources.ControlResource.SerialPortSelection;
        }

        private void SerialPortTest_FormClosed(object sender, FormClosedEventArgs e)
        {
            // On close, the shared static driver is cleared and objUSB reopens the port in
            // Members.PortID with 8 data bits, no parity and one stop bit. No baud rate is set
            // here, and nothing is reopened while objUSB is null, that is before any test.
            Renritia.Driver.USBDriver.zenithDriver = null;

            Renritia.Driver.COMPort comPort = new Renritia.Driver.COMPort();
            comPort.ComPortNumber = Members.PortID;
            comPort.DataBits = 8;
            comPort.Parity = Parity.None;
            comPort.StopBits = StopBits.One;
            if (objUSB != null)
            {
                objUSB.Open(comPort, false);
            }
        }

        private void cboPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection never disables the button again; only a selection changes its
            // state.
            if (cboPorts.SelectedIndex > -1)
            {
                btnTestSerialPort.Enabled = true;
            }
        }
    }
}
