/*
 * Forwards the three event calls of ICWCCNAccessUnsolEvent to public delegate fields, each only
 * when its field is non-null. It mirrors the DICWCCNAccessUnsolEvent helper, except that the
 * message is an LIIMSG and bus monitor data is a long rather than a double.
 */
namespace COMCOSVRLib
{
  using Microsoft.Win32;
  using System.Runtime.InteropServices;

	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class ICWCCNAccessUnsolEvent_SinkHelper : COMCOSVRLib.ICWCCNAccessUnsolEvent
	{
		public COMCOSVRLib.ICWCCNAccessUnsolEvent_AlarmEventEventHandler m_AlarmEventDelegate;
		
		public COMCOSVRLib.ICWCCNAccessUnsolEvent_UnsolicitedEventEventHandler m_UnsolicitedEventDelegate;
		
		public COMCOSVRLib.ICWCCNAccessUnsolEvent_BusMonitorEventEventHandler m_BusMonitorEventDelegate;
		
		public int m_dwCookie;
		
		/// <summary>
		/// LIIMsg is passed by ref, so whatever the handler leaves in it is what the caller sees
		/// after the call returns.
		/// </summary>
		public void AlarmEvent(short SocketId, short AlarmCode, ref COMCOSVRLib.LIIMSG LIIMsg)
		{
			if ((m_AlarmEventDelegate != null)) {
				m_AlarmEventDelegate(SocketId, AlarmCode, ref LIIMsg);
				return;
			}
		}
		
		public void UnsolicitedEvent(short SocketId, short UnsolStatus, ref COMCOSVRLib.LIIMSG LIIMsg)
		{
			if ((m_UnsolicitedEventDelegate != null)) {
				m_UnsolicitedEventDelegate(SocketId, UnsolStatus, ref LIIMsg);
				return;
			}
		}
		
		public void BusMonitorEvent(short SocketId, long monData, ref COMCOSVRLib.LIIMSG LIIMsg)
		{
			if ((m_BusMonitorEventDelegate != null)) {
				m_BusMonitorEventDelegate(SocketId, monData, ref LIIMsg);
				return;
			}
		}
		
    /// <summary>
    /// The delegate fields start null, so every event is ignored until they are assigned.
    /// </summary>
    internal ICWCCNAccessUnsolEvent_SinkHelper()
    {
      m_dwCookie = 0;
      m_AlarmEventDelegate = null;
      m_UnsolicitedEventDelegate = null;
      m_BusMonitorEventDelegate = null;
    }
	}
}
