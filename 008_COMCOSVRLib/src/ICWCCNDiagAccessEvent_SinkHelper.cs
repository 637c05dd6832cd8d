/*
 * Forwards the three diagnostic event calls of ICWCCNDiagAccessEvent to public delegate fields,
 * dropping any call whose delegate is null. It matches the DICWCCNDiagAccessEvent helper, except
 * that the message is an LIIMSG passed by ref and bus monitor data is a long. The internal
 * constructor keeps creation inside this assembly.
 */
namespace COMCOSVRLib
{
  using Microsoft.Win32;
  using System.Runtime.InteropServices;

	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class ICWCCNDiagAccessEvent_SinkHelper : COMCOSVRLib.ICWCCNDiagAccessEvent
	{
		public COMCOSVRLib.ICWCCNDiagAccessEvent_DiagAlarmEventEventHandler m_DiagAlarmEventDelegate;
		
		public COMCOSVRLib.ICWCCNDiagAccessEvent_DiagUnsolicitedEventEventHandler m_DiagUnsolicitedEventDelegate;
		
		public COMCOSVRLib.ICWCCNDiagAccessEvent_DiagBusMonitorEventEventHandler m_DiagBusMonitorEventDelegate;
		
		/// <summary>
		/// Zeroed in the constructor and not used again within this class.
		/// </summary>
		public int m_dwCookie;
		
		public void DiagAlarmEvent(int DiagHandle, short SocketId, short DiagStatus, ref COMCOSVRLib.LIIMSG LIIMsg)
		{
			if ((m_DiagAlarmEventDelegate != null)) {
				m_DiagAlarmEventDelegate(DiagHandle, SocketId, DiagStatus, ref LIIMsg);
				return;
			}
		}
		
		public void DiagUnsolicitedEvent(int DiagHandle, short SocketId, short DiagStatus, ref COMCOSVRLib.LIIMSG LIIMsg)
		{
			if ((m_DiagUnsolicitedEventDelegate != null)) {
				m_DiagUnsolicitedEventDelegate(DiagHandle, SocketId, DiagStatus, ref LIIMsg);
				return;
			}
		}
		
		/// <summary>
		/// Bus monitor events take no SocketId; the arguments reach the delegate in the order
		/// DiagHandle, DiagStatus, monData, LIIMsg.
		/// </summary>
		public void DiagBusMonitorEvent(int DiagHandle, short DiagStatus, long monData, ref COMCOSVRLib.LIIMSG LIIMsg)
		{
			if ((m_DiagBusMonitorEventDelegate != null)) {
				m_DiagBusMonitorEventDelegate(DiagHandle, DiagStatus, monData, ref LIIMsg);
				return;
			}
		}
		
    internal ICWCCNDiagAccessEvent_SinkHelper()
    {
      m_dwCookie = 0;
      m_DiagAlarmEventDelegate = null;
      m_DiagUnsolicitedEventDelegate = null;
      m_DiagBusMonitorEventDelegate = null;
    }
	}
}
