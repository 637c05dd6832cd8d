using System;
using System.IO;
using Renritia.Common;
using Renritia.Communication;
using Renritia.DataLink;

namespace Renritia.Tests
{
    /// <summary>
    /// A unit of the unit file (see README) beside the program, that a test's live jobs talk to:
    /// the file is written, the link chosen and the controller found anew; Dispose removes it.
    /// </summary>
    internal sealed class TestUnit : IDisposable
    {
        internal static readonly string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Unit.txt");
        private readonly ControllerAdapter.Connected connected = delegate { };
        private readonly ControllerAdapter.DisConnected disconnected = delegate { };

        /// <summary>A unit on the serial link (COM3, the COM server stand-in).</summary>
        internal TestUnit(params string[] lines) : this(Enumerations.ConnectionType.Serial, lines)
        {
        }

        /// <summary>A unit on the serial link, or on CAN through the Kvaser adapter.</summary>
        internal TestUnit(Enumerations.ConnectionType connection, params string[] lines)
        {
            File.WriteAllLines(FileName, lines);
            Members.ConnectionType = connection;
            if (connection == Enumerations.ConnectionType.Serial)
            {
                Members.PortID = "COM3";
                new SerialConnection().ConnectToCom();
            }
            else
            {
                Members.CANChannel = "KVASER";
            }
            ControllerAdapter.OnConnected += connected;
            ControllerAdapter.OnDisConnected += disconnected;
            ControllerAdapter.setActiveControllerNull();
        }

        public void Dispose()
        {
            ControllerAdapter.OnConnected -= connected;
            ControllerAdapter.OnDisConnected -= disconnected;
            ControllerAdapter.setActiveControllerNull();
            Members.ConnectionType = Enumerations.ConnectionType.Serial;
            File.Delete(FileName);
        }
    }
}
