/*
 * Holds one static choice of message protocol for the whole program and routes read, write and
 * poll calls to it. PollMessage finds the protocol by polling: first the current one, then
 * AdvancedMessageType, PriveDorType and StandardMessageType in that order. The advanced and
 * standard types are tried only when SerialConnection.blnCCNInstalled is set. The type that
 * answers is kept in m_MessageType, with its kind in m_enum_MessageType, and the
 * StandardController and menu events tell listeners which kind is connected.
 */
using System;
using System.Windows.Forms;
using Renritia.Communication;
using System.Threading;
using COMCOSVRLib;
using Renritia.Driver;
namespace Renritia.DataLink
{
    public class MessageAdapter
    {
        /// <summary>
        /// Null until a poll succeeds and set back to null when every poll fails; ReadMessage and
        /// WriteMessage do nothing while it is null.
        /// </summary>
        public static BaseMessageType m_MessageType;
        public static enum_MessageType m_enum_MessageType;

        public static bool isMessage = false;

        /// <summary>
        /// The implementation's own return value is discarded; the caller gets back the object it
        /// passed in, with whatever the implementation filled into it. WriteMessage below behaves
        /// the same way.
        /// </summary>
        public static CMessage ReadMessage(CMessage ipCMessage)
        {
            if (null != m_MessageType)
            {
                m_MessageType.ReadMessage(ipCMessage);
            }
            return ipCMessage;
        }

        public static CMessage WriteMessage(CMessage ipCMessage)
        {
            if (null != m_MessageType)
            {
                m_MessageType.WriteMessage(ipCMessage);
            }
            return ipCMessage;
        }

        /// <summary>
        /// Returns true as soon as one message type answers, with ipCMessage filled by that poll.
        /// On failure, ipCMessage holds whatever the last poll left in it.
        /// </summary>
        public static bool PollMessage(out CMessage ipCMessage)
        {
            ipCMessage = new CMessage();
            bool bMsg = false;
            DriverContainer driverContainer = null;
            try
            {
                if (SerialConnection.blnCCNInstalled)
                {
                    if (null != m_MessageType)
                    {
                        // A type that is already selected is polled first. For the standard kind,
                        // listeners get StandardController(false); the other kinds return here
                        // without raising any event.
                        if (m_MessageType.PollMessage(out ipCMessage))
                        {
                            if (m_enum_MessageType == enum_MessageType.STANDARD)
                            {
                                if (null != StandardController)
                                    StandardController(false);
                                else
                                {
                                    if(null != StandardController)
                                        StandardController(true);
                                    if (null != EnableMenuItemsWhileConnectedWithNonSummit)
                                        EnableMenuItemsWhileConnectedWithNonSummit();
                                }
                            }
                            return true;
                        }
                        else
                        {
                            // After a failed poll of the current type, it waits 200 ms and drops
                            // the active communication connection before probing the other types.
                            Thread.Sleep(200);
                            if (null != CommAdapter.ActiveConnection)
                            {
                                CommAdapter.ActiveConnection.Disconnect();
                                CommAdapter.ActiveConnection = null;
                            }
                        }
                    }
                    driverContainer = DriverContainer.GetCCNDriverContainer();
                    m_MessageType = new AdvancedMessageType();
                    driverContainer = DriverContainer.GetCCNDriverContainer();

                    // The CCN driver is disconnected before the advanced poll. A null driver
                    // container skips that poll and sets bMsg, which may later close the wait
                    // window.
                    if (null != driverContainer)
                    {
                        driverContainer.Disconnect();
                        if (m_MessageType.PollMessage(out ipCMessage))
                        {
                            m_enum_MessageType = enum_MessageType.ADVANCED;
                            if (null != StandardController)
                                StandardController(true);

                            if (null != EnableMenuItemsWhileConnectedWithNonSummit)
                                EnableMenuItemsWhileConnectedWithNonSummit();

                            return true;
                        }
                    }
                    else
                        bMsg = true;
                }
            }
            catch (Exception)
            {
            }

            // Exceptions from the CCN probes are caught and ignored above, so this PriveDor probe
            // runs in every case, whether or not CCN is installed.
            m_MessageType = new PriveDorType();
            if (m_MessageType.PollMessage(out ipCMessage))
            {
                if (null != StandardController)
                    StandardController(true);

                if (null != EnableMenuItemsWhileConnectedWithNonSummit)
                    EnableMenuItemsWhileConnectedWithNonSummit();
                m_enum_MessageType = enum_MessageType.ZENITH;
                
                return true;

            }

            try
            {
                if (SerialConnection.blnCCNInstalled)
                {
                    // Standard is the last type tried, and it raises StandardController(false),
                    // while the advanced and PriveDor types pass true.
                    m_MessageType = new StandardMessageType();
                    driverContainer = DriverContainer.GetCCNDriverContainer();
                    if (null != driverContainer)
                    {
                        driverContainer.Disconnect();
                        if (m_MessageType.PollMessage(out ipCMessage))
                        {
                            m_enum_MessageType = enum_MessageType.STANDARD;
                            if (null != StandardController)
                                StandardController(false);
                            
                            return true;
                        }
                    }
                    else
                        bMsg = true;
                }
            }
            catch (Exception)
            {
            }
            // bMsg is set only when a CCN driver container was missing. The wait-window event is
            // then raised once, because isDontShowMessage stays set for later failed polls, and it
            // is not raised at all under the one excluded application name.
            if (bMsg && !ControllerAdapter.isDontShowMessage && ControllerAdapter.strAppName != "BRIROREN-View")
            {
                ControllerAdapter.isDontShowMessage = true;
                if (null != eventCloseWaitWindow)
                {
                    eventCloseWaitWindow();
                }
            }
            // Every probe failed, so no type stays selected, and listeners get the non-standard
            // signals before false is returned.
            m_MessageType = null;

            if (null != StandardController)
                StandardController(true);
            if (null != EnableMenuItemsWhileConnectedWithNonSummit)
                EnableMenuItemsWhileConnectedWithNonSummit();
            return false;
        }

        public delegate void CloseWaitWindow();
        public static event CloseWaitWindow eventCloseWaitWindow;

        public delegate void ControllerStandard(bool value);
        /// <summary>
        /// Raised with false when the standard type is selected, and with true for the other types
        /// and when no type answers.
        /// </summary>
        public static event ControllerStandard StandardController;

        public delegate void EnableMenuLinks();
        public static event EnableMenuLinks EnableMenuItemsWhileConnectedWithNonSummit;
    }
}
