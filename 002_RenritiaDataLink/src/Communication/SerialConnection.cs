using System;
using COMCOSVRLib;
using Renritia.Common;
using Renritia.DataLink;
using Renritia.Driver;
using static Renritia.Common.Enumerations;

namespace Renritia.Communication
{
    /// <summary>
    /// The serial link through the CCN COM server: the server opens the configured port and
    /// carries the CCN messages of the Standard and Advanced controllers.
    /// </summary>
    public class SerialConnection : CommAdapter
    {
        private const int CCNACCESS_SUCCESS = 30001;
        private const int CCNACCESS_SUCCESS_PORTWASOPEN = 30007;

        /// <summary>
        /// The baud rate the link was last set to.
        /// </summary>
        public static BaudRateEnum BaudRate = BaudRateEnum.BaudRate1200;

        /// <summary>
        /// Whether the CCN COM server is installed; found by ConnectToCom.
        /// </summary>
        public static bool blnCCNInstalled = false;

        /// <summary>
        /// Looks for the CCN COM server before an online screen opens. When it is missing on a
        /// serial connection, MessageAdapter.isMessage is set so that the screen warns about the
        /// drivers.
        /// </summary>
        public void ConnectToCom()
        {
            blnCCNInstalled = DriverContainer.GetCCNDriverContainer() != null;
            if (!blnCCNInstalled && Members.ConnectionType == ConnectionType.Serial)
            {
                MessageAdapter.isMessage = true;
            }
        }

        public override bool Connect()
        {
            DriverContainer container = DriverContainer.GetCCNDriverContainer();
            if (container == null)
            {
                return false;
            }
            CWCCNAccess driver = container.GetCCNDriver();
            driver.CCNPortID = GetPortNumber(Members.PortID);
            driver.BaudRate = (int)BaudRate;
            int status = driver.ConnectPort();
            AuditHandler.Trace("CCN ConnectPort status:" + status);
            return status >= CCNACCESS_SUCCESS && status <= CCNACCESS_SUCCESS_PORTWASOPEN;
        }

        public override void Disconnect()
        {
            DriverContainer container = DriverContainer.GetCCNDriverContainer();
            if (container != null)
            {
                container.Disconnect();
            }
        }

        public override void ChangeBaudRate(BaudRateEnum baudRate)
        {
            DriverContainer container = DriverContainer.GetCCNDriverContainer();
            if (container != null)
            {
                CWCCNAccess driver = container.GetCCNDriver();
                driver.BaudRate = (int)baudRate;
                driver.ModifyPort();
            }
        }

        public override void ChangePortId()
        {
            DriverContainer container = DriverContainer.GetCCNDriverContainer();
            if (container != null)
            {
                CWCCNAccess driver = container.GetCCNDriver();
                driver.CCNPortID = GetPortNumber(Members.PortID);
                driver.ModifyPort();
            }
        }

        /// <summary>
        /// The number of a port name: "COM3" gives 3, a bare "COM" gives 1.
        /// </summary>
        private static int GetPortNumber(string portId)
        {
            int number;
            if (portId != null && portId.StartsWith("COM", StringComparison.OrdinalIgnoreCase) && int.TryParse(portId.Substring(3), out number))
            {
                return number;
            }
            return 1;
        }
    }
}
