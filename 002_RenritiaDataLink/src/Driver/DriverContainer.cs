using System;
using COMCOSVRLib;
using Renritia.Common;

namespace Renritia.Driver
{
    /// <summary>
    /// Holds the one CCN COM server object (CWCCNAccess) of the application. It is created by its
    /// ProgId the first time it is asked for; when the server is not installed
    /// GetCCNDriverContainer returns null.
    /// </summary>
    public class DriverContainer
    {
        private const string CCN_ACCESS_PROGID = "COMCOSVR.CWCCNAccess";

        private static DriverContainer driverCont;

        private CWCCNAccess ccnDriver;

        private DriverContainer(CWCCNAccess ccnDriver)
        {
            this.ccnDriver = ccnDriver;
        }

        /// <summary>
        /// The container made so far, or null when none was made.
        /// </summary>
        public static DriverContainer DriverCont
        {
            get { return driverCont; }
        }

        public static DriverContainer GetCCNDriverContainer()
        {
            if (driverCont == null)
            {
                try
                {
                    CWCCNAccess server = Microsoft.VisualBasic.Interaction.CreateObject(CCN_ACCESS_PROGID, string.Empty) as CWCCNAccess;
                    if (server != null)
                    {
                        driverCont = new DriverContainer(server);
                    }
                }
                catch (Exception ex)
                {
                    AuditHandler.Trace("CCN server not available: " + ex.Message);
                }
            }
            return driverCont;
        }

        public CWCCNAccess GetCCNDriver()
        {
            return ccnDriver;
        }

        /// <summary>
        /// Closes the server's port.
        /// </summary>
        public void Disconnect()
        {
            ccnDriver.DisconnectPort();
        }
    }
}
