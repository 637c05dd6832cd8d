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

        /// <summary>
        /// The README's data recorder: one record of 1 December 2026, a sensor (local sensor 1,
        /// two bytes in 1/32 degrees) logged every 15 minutes from 08:00.
        /// </summary>
        internal static readonly string[] Recorder =
        {
            "ccn 30 00 05 01 = \"DC123456\" 01 00 \"CS0001\" \"03305030\" \"TRAILER-01  \" 00 00 01 00 01 00",
            "ccn 30 00 03 01 = 0A 1E 00 0C 0D 1A",
            "ccn 30 00 05 03 = 0C 01 1A 08 00 64 00 00 00 0C 01 1A",
            "ccn 30 00 05 06 = 20*00 \"03305030\" \"CS0001\" \"TRAILER-01  \" 13*00",
            "ccn 30 00 0C 02 = 01",
            "ccn 30 00 0D 01 = 0F 00 06 0F 00 00 00 0F 00 39 00 08 00 0C 00",
            "ccn 30 00 0D 03 = 01 00 0C 01 1A B4 00 00 00 00 00 0C 00 00 00",
            "ccn 30 00 0D 04 = 01 00 \"TRAILER-01  \" \"CS0001\" \"03305030\" 00 00 0F 01 25*00",
            "ccn 30 00 0D 05 = 0A 7*00",
            "ccn 30 00 0D 06 = 20 40 FF 21 50 FF 22 60 FF 23 70 FF"
        };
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
