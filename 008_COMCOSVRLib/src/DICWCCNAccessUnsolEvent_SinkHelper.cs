/*
 * Receives three event calls through the DICWCCNAccessUnsolEvent interface and forwards each one
 * to its matching public delegate field with the same arguments. The constructor is internal, so
 * only code in the same assembly can create the object, and the delegates are assigned after it is
 * built.
 */
namespace COMCOSVRLib
{
	using System;
  using Microsoft.Win32;
  using System.Runtime.InteropServices;

	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class DICWCCNAccessUnsolEvent_SinkHelper : COMCOSVRLib.DICWCCNAccessUnsolEvent
	{
		public COMCOSVRLib.DICWCCNAccessUnsolEvent_AlarmEventEventHandler m_AlarmEventDelegate;
		
		public COMCOSVRLib.DICWCCNAccessUnsolEvent_UnsolicitedEventEventHandler m_UnsolicitedEventDelegate;
		
		public COMCOSVRLib.DICWCCNAccessUnsolEvent_BusMonitorEventEventHandler m_BusMonitorEventDelegate;
		
		/// <summary>
		/// Set to 0 by the constructor; nothing in this class reads or changes it afterward.
		/// </summary>
		public int m_dwCookie;
		
		public void AlarmEvent(short SocketId, short AlarmCode, ref System.Array LIIMsg)
		{
			// With no handler assigned, the event is dropped silently. LIIMsg goes by ref, so a
			// handler that replaces the array also changes the caller's reference.
			if ((m_AlarmEventDelegate != null)) {
				m_AlarmEventDelegate(SocketId, AlarmCode, ref LIIMsg);
				return;
			}
		}
		
		public void UnsolicitedEvent(short SocketId, short UnsolStatus, ref System.Array LIIMsg)
		{
			if ((m_UnsolicitedEventDelegate != null)) {
				m_UnsolicitedEventDelegate(SocketId, UnsolStatus, ref LIIMsg);
				return;
			}
		}
		
		public void BusMonitorEvent(short SocketId, double monData, ref System.Array LIIMsg)
		{
			if ((m_BusMonitorEventDelegate != null)) {
				m_BusMonitorEventDelegate(SocketId, monData, ref LIIMsg);
				return;
			}
		}
		
    internal DICWCCNAccessUnsolEvent_SinkHelper()
    {
      m_dwCookie = 0;
      m_AlarmEventDelegate = null;
      m_UnsolicitedEventDelegate = null;
      m_BusMonitorEventDelegate = null;
    }
	}
}
