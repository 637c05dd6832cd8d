namespace COMCOSVRLib
{

//------------------------------------------------------------------------------
//this is EventProvider class. if you want to advise an event,just call the
//add_EventName method, if you want to remove the event notification from
//event source,just call the remove_EventName method
//where EventName is the Method which you advised interested.
//------------------------------------------------------------------------------
	//wrapper class for handling callbacks 
	internal sealed partial class DICWCCNAccessUnsolEvent_EventProvider : 
		DICWCCNAccessUnsolEvent_Event, 
		System.IDisposable
	{
		//Connection point container
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer 
			m_ConnectionPointContainer;
		//Event helper class instances
		private System.Collections.ArrayList m_aEventSinkHelpers; 
		//IConnectionPoint
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint 
			m_ConnectionPoint;

		//find the connection point of the event interface on the COM object
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = 
				null;

			// This identifies the outgoing event interface whose connection point is requested
			// from the server.
			System.Guid tmpguid = new System.Guid(new byte[] {
															   (byte)0xD2,(byte)0x70,(byte)0xBE,(byte)0x7E,(byte)0x2C,(byte)0xAD,(byte)0xD1,
															   (byte)0x11,(byte)0xA8,(byte)0x3F,(byte)0x00,(byte)0xC0,(byte)0x4F, (byte)0xD8,
															   (byte)0xF2,(byte)0x1A});
			// A failing lookup raises an exception before m_ConnectionPoint is set, so the next
			// add tries again.
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpguid, out 
				tempConnectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) 
				tempConnectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

			
		//add event handler
		public void add_AlarmEvent(DICWCCNAccessUnsolEvent_AlarmEventEventHandler handler)
		{
			// All add and remove methods lock the same object because they share the sink list and
			// the connection point.
			System.Threading.Monitor.Enter(this);
			try
			{
				// The connection point is found lazily on the first add, and found again after the
				// last removal has released it.
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				DICWCCNAccessUnsolEvent_SinkHelper tmpEventSinkHelper = new 
					DICWCCNAccessUnsolEvent_SinkHelper();
				int tmpCookie = 0;
				// Each handler gets its own sink and its own cookie, so adding the same handler
				// twice advises the server twice.
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpCookie);
				// The cookie is kept on the sink because Unadvise needs it to disconnect this one
				// sink alone.
				tmpEventSinkHelper.m_dwCookie = tmpCookie;
				tmpEventSinkHelper.m_AlarmEventDelegate = handler;
				//add element to hlper array.
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

			
		//remove event handler
		public void remove_AlarmEvent(DICWCCNAccessUnsolEvent_AlarmEventEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					//get length of helper array
					int tmpLength = m_aEventSinkHelpers.Count;

					//scan Helper array to look for the Delegate
					for (int i = 0;i < tmpLength; i++)
					{
						DICWCCNAccessUnsolEvent_SinkHelper tmpEventSinkHelper = 
							(DICWCCNAccessUnsolEvent_SinkHelper) m_aEventSinkHelpers[i];
						//if Delegate equal, remove this Delegate and its connection point
						if ( tmpEventSinkHelper.m_AlarmEventDelegate != null && 
							tmpEventSinkHelper.m_AlarmEventDelegate.Equals(handler) == true)
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
							// tmpLength is the count before removal and covers sinks of all three
							// event kinds, so the connection point is released only when the
							// removed sink was the last one of any kind.
							if (tmpLength == 1) 
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject
									(m_ConnectionPoint);
								m_ConnectionPoint = null;
								// Clearing the list makes a later remove do nothing, and clearing
								// the connection point makes the next add run Init again.
								m_aEventSinkHelpers = null;
							}
							// Only the first matching sink is removed per call, so a handler added
							// twice needs two removals.
							break;
						}
					}

				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

			
		//add event handler
		public void 
			add_UnsolicitedEvent(DICWCCNAccessUnsolEvent_UnsolicitedEventEventHandler 
			handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				DICWCCNAccessUnsolEvent_SinkHelper tmpEventSinkHelper = new 
					DICWCCNAccessUnsolEvent_SinkHelper();
				int tmpCookie = 0;
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpCookie);
				tmpEventSinkHelper.m_dwCookie = tmpCookie;
				tmpEventSinkHelper.m_UnsolicitedEventDelegate = handler;
				//add element to hlper array.
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

			
		//remove event handler
		public void 
			remove_UnsolicitedEvent(DICWCCNAccessUnsolEvent_UnsolicitedEventEventHandler 
			handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					//get length of helper array
					int tmpLength = m_aEventSinkHelpers.Count;

					//scan Helper array to look for the Delegate
					for (int i = 0;i < tmpLength; i++)
					{
						DICWCCNAccessUnsolEvent_SinkHelper tmpEventSinkHelper = 
							(DICWCCNAccessUnsolEvent_SinkHelper) m_aEventSinkHelpers[i];
						//if Delegate equal, remove this Delegate and its connection point
						if ( tmpEventSinkHelper.m_UnsolicitedEventDelegate != null && 
							tmpEventSinkHelper.m_UnsolicitedEventDelegate.Equals(handler) == true)
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
							if (tmpLength == 1) 
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject
									(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}

				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

			
		//add event handler
		public void 
			add_BusMonitorEvent(DICWCCNAccessUnsolEvent_BusMonitorEventEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				DICWCCNAccessUnsolEvent_SinkHelper tmpEventSinkHelper = new 
					DICWCCNAccessUnsolEvent_SinkHelper();
				int tmpCookie = 0;
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpCookie);
				tmpEventSinkHelper.m_dwCookie = tmpCookie;
				tmpEventSinkHelper.m_BusMonitorEventDelegate = handler;
				//add element to hlper array.
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

			
		//remove event handler
		public void 
			remove_BusMonitorEvent(DICWCCNAccessUnsolEvent_BusMonitorEventEventHandler 
			handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					//get length of helper array
					int tmpLength = m_aEventSinkHelpers.Count;

					//scan Helper array to look for the Delegate
					for (int i = 0;i < tmpLength; i++)
					{
						DICWCCNAccessUnsolEvent_SinkHelper tmpEventSinkHelper = 
							(DICWCCNAccessUnsolEvent_SinkHelper) m_aEventSinkHelpers[i];
						//if Delegate equal, remove this Delegate and its connection point
						if ( tmpEventSinkHelper.m_BusMonitorEventDelegate != null && 
							tmpEventSinkHelper.m_BusMonitorEventDelegate.Equals(handler) == true)
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
							if (tmpLength == 1) 
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject
									(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}

				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}


//Constructor,store the IConnectionPointContainer instance
		public DICWCCNAccessUnsolEvent_EventProvider(object pConnectionPointContainer)
		{
			// The cast fails at once if the object is not a connection point container; nothing is
			// looked up until the first add.
			m_ConnectionPointContainer = 
				(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) 
				pConnectionPointContainer;
		}

		//implement dispose
		public void Dispose()
		{
			//run the finalizer now
			typeof(object).GetMethod("Finalize", 
				System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(this, null);
			//no need to finalize again later
			System.GC.SuppressFinalize(this);
		}
	}

}
