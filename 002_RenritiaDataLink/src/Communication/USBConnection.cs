using Renritia.Driver;
using static Renritia.Common.Enumerations;

namespace Renritia.Communication
{
    /// <summary>
    /// The link to a USB controller through the USB serial adapter on the configured port.
    /// </summary>
    public class USBConnection : CommAdapter
    {
        public override bool Connect()
        {
            USBDriver driver = USBDriverContainer.GetUSBDriver();
            return driver != null && driver.Port != null && driver.Port.IsOpen;
        }

        public override void Disconnect()
        {
            if (USBDriver.zenithDriver != null)
            {
                USBDriver.zenithDriver.Disconnect();
            }
        }

        public override void ChangeBaudRate(BaudRateEnum baudRate)
        {
            if (USBDriver.zenithDriver != null && USBDriver.zenithDriver.Port != null)
            {
                USBDriver.zenithDriver.Port.BaudRate = (int)baudRate;
            }
        }

        /// <summary>
        /// Drops the driver, so the next use opens the port now configured.
        /// </summary>
        public override void ChangePortId()
        {
            Disconnect();
        }
    }
}
