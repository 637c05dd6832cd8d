using System;
using static Renritia.Common.Enumerations;

namespace Renritia.Communication
{
    /// <summary>
    /// The link to the unit. ActiveConnection is the one open connection of the application;
    /// Initialize opens a connection of the named class (SerialConnection over the CCN COM
    /// server, USBConnection over the USB serial adapter) and makes it active.
    /// </summary>
    public abstract class CommAdapter
    {
        public static CommAdapter ActiveConnection;

        /// <summary>
        /// Opens a connection of the class named (in this namespace). False when it cannot be
        /// opened; ActiveConnection is then left as it was.
        /// </summary>
        public static bool Initialize(string connectionName)
        {
            Type type = Type.GetType(typeof(CommAdapter).Namespace + "." + connectionName);
            if (type == null || !typeof(CommAdapter).IsAssignableFrom(type))
            {
                return false;
            }
            CommAdapter connection = Activator.CreateInstance(type) as CommAdapter;
            if (!connection.Connect())
            {
                return false;
            }
            ActiveConnection = connection;
            return true;
        }

        /// <summary>
        /// Opens the link; true when it is open.
        /// </summary>
        public abstract bool Connect();

        public abstract void Disconnect();

        /// <summary>
        /// Sets the link's baud rate.
        /// </summary>
        public abstract void ChangeBaudRate(BaudRateEnum baudRate);

        /// <summary>
        /// Moves the link to the port now configured (Members.PortID).
        /// </summary>
        public abstract void ChangePortId();
    }
}
