using System.IO.Ports;
using Renritia.Common;

namespace Renritia.Driver
{
    /// <summary>
    /// The settings of the serial port a driver opens. A new COMPort starts on the configured
    /// port (Members.PortID) at 9600 baud, 8 data bits, no parity and one stop bit.
    /// </summary>
    public class COMPort
    {
        private int baudRate = 9600;
        private string comPortNumber = Members.PortID;
        private int dataBits = 8;
        private Parity parity = Parity.None;
        private StopBits stopBits = StopBits.One;

        public int BaudRate
        {
            get { return baudRate; }
            set { baudRate = value; }
        }

        /// <summary>
        /// The port name, for example "COM3".
        /// </summary>
        public string ComPortNumber
        {
            get { return comPortNumber; }
            set { comPortNumber = value; }
        }

        public int DataBits
        {
            get { return dataBits; }
            set { dataBits = value; }
        }

        public Parity Parity
        {
            get { return parity; }
            set { parity = value; }
        }

        public StopBits StopBits
        {
            get { return stopBits; }
            set { stopBits = value; }
        }
    }
}
