/*
 * Forwards the three diagnostic event calls of DICWCCNDiagAccessEvent to public delegate fields,
 * passing DiagHandle and the other arguments on unchanged. Each call does nothing while its
 * delegate is null, so any event that arrives before handlers are assigned is lost. Only code in
 * the same assembly can construct it.
 */
namespace COMCOSVRLib
{
	using System;
  using Microsoft.Win32;
  using System.Runtime.InteropServices;

	/// <summary>
	/// FHidden keeps the class out of type library browsing. ClassInterfaceType.None gives COM no
	/// class interface, so only the implemented event interface is exposed.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class DICWCCNDiagAccessEvent_SinkHelper : COMCOSVRLib.DICWCCNDiagAccessEvent
	{
		public COMCOSVRLib.DICWCCNDiagAccessEvent_DiagAlarmEventEventHandler m_DiagAlarmEventDelegate;
		
		public COMCOSVRLib.DICWCCNDiagAccessEvent_DiagUnsolicitedEventEventHandler m_DiagUnsolicitedEventDelegate;
		
		public COMCOSVRLib.DICWCCNDiagAccessEvent_DiagBusMonitorEventEventHandler m_DiagBusMonitorEventDelegate;
		
		public int m_dwCookie;
		
		public void DiagAlarmEvent(int DiagHandle, short SocketId, short DiagStatus, ref System.Array LIIMsg)
		{
			if ((m_DiagAlarmEventDelegate != null)) {
				m_DiagAlarmEventDelegate(DiagHandle, SocketId, DiagStatus, ref LIIMsg);
				return;
			}
		}
		
		public void DiagUnsolicitedEvent(int DiagHandle, short SocketId, short DiagStatus, ref System.Array LIIMsg)
		{
			if ((m_DiagUnsolicitedEventDelegate != null)) {
				m_DiagUnsolicitedEventDelegate(DiagHandle, SocketId, DiagStatus, ref LIIMsg);
				return;
			}
		}
		
		/// <summary>
		/// Unlike the other two events, this one carries no SocketId; the arguments keep the
		/// delegate's order of DiagHandle, DiagStatus, monData.
		/// </summary>
		public void DiagBusMonitorEvent(int DiagHandle, short DiagStatus, double monData, ref System.Array LIIMsg)
		{
			if ((m_DiagBusMonitorEventDelegate != null)) {
				m_DiagBusMonitorEventDelegate(DiagHandle, DiagStatus, monData, ref LIIMsg);
				return;
			}
		}
		
    internal DICWCCNDiagAccessEvent_SinkHelper()
    {
      m_dwCookie = 0;
      m_DiagAlarmEventDelegate = null;
      m_DiagUnsolicitedEventDelegate = null;
      m_DiagBusMonitorEventDelegate = null;
    }
	}
}
