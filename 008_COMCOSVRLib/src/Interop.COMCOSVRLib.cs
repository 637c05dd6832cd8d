/*
 * Connects COM connection-point events to .NET delegates for three event source interfaces. There
 * is one provider class per interface, and the classes differ only in the Guid they ask for and
 * the handler and helper types they use. Each provider wraps an object cast to
 * IConnectionPointContainer. The first add_ call runs Init under the instance lock, which finds
 * the connection point for that Guid and creates the list of sink helpers. Every add_ then advises
 * a new sink helper, stores the returned cookie and the delegate in it, and appends it to the
 * shared list. A remove_ call unadvises the first helper whose delegate equals the given one; if
 * that helper was the only entry, it also releases the connection point and clears both fields, so
 * the next add_ starts again with Init.
 */
using System;

namespace COMCOSVRLib {
    
    
    /// <summary>EventProvider is a class which can be used to manage connection points</summary>
    internal sealed class ICWCCNDiagAccessEvent_EventProvider : ICWCCNDiagAccessEvent_Event, IDisposable {
        
        /// <summary>
        /// Assigned once in the constructor and never cleared. Init queries it again each time the
        /// connection point has been released and must be found anew.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds one sink helper for each successful add_ call across all three events of this
        /// provider, so the total Count, not a per-event count, decides when the connection point
        /// is released. It is null before the first Init and again after the last helper is
        /// removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null until Init runs and again after the last helper is removed. The add_ methods treat
        /// null as the signal to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only from the add_ methods while they hold the lock on this instance, so the
        /// lookup and list creation cannot interleave with another add_ or remove_ on the same
        /// provider.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // These sixteen bytes form the interface ID passed to FindConnectionPoint. The other
            // two providers in this file pass different bytes here, so each attaches to a
            // different outgoing interface.
            System.Guid tmp = new System.Guid(new byte[] {
                        66,
                        48,
                        218,
                        163,
                        136,
                        194,
                        209,
                        17,
                        168,
                        78,
                        0,
                        192,
                        79,
                        216,
                        242,
                        26});


            // A failure HRESULT from FindConnectionPoint is raised as an exception before
            // m_ConnectionPoint is assigned, so the field stays null and the next add_ call tries
            // Init again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);

            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            // A new list is made on every Init, because remove_ sets this field to null at the
            // same time as it releases the connection point.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Subscribes h by giving the COM source a sink of its own. Adding the same delegate twice
        /// advises two helpers with two cookies, and each needs its own remove_ call.
        /// </summary>
        public void add_DiagAlarmEvent(ICWCCNDiagAccessEvent_DiagAlarmEventEventHandler h) {
            // Locks on the provider instance itself. Every add_ and remove_ in this class takes
            // the same lock, so changes to the list and the connection point happen one at a time.
            System.Threading.Monitor.Enter(this);
            try {
                // True on the first subscription and after a remove_ has released the connection
                // point.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                ICWCCNDiagAccessEvent_SinkHelper helper = new ICWCCNDiagAccessEvent_SinkHelper();
                int cookie = 0;
                // Advise hands the helper to the COM source and returns the cookie for this one
                // connection. If Advise throws, the helper is never stored.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is kept on the helper because remove_ later needs it to Unadvise
                // exactly this connection.
                helper.m_dwCookie = cookie;
                helper.m_DiagAlarmEventDelegate = h;
                // The helper is added only after Advise succeeds, so every entry in the list
                // carries a cookie from the source.
                this.m_aEventSinkHelpers.Add(helper);

            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes h by scanning the shared helper list in order. A handler that was never
        /// added, or any call before the first add_, leaves all state unchanged.
        /// </summary>
        public void remove_DiagAlarmEvent(ICWCCNDiagAccessEvent_DiagAlarmEventEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                // Null means nothing is subscribed: either Init never ran or the last helper was
                // removed.
                if ((this.m_aEventSinkHelpers != null)) {
                    // n is read before any removal, so it still holds the old size when it is
                    // tested after RemoveAt. Example: with two helpers, n is 2; the match is
                    // removed, n > 1 holds, and the loop ends with one helper left and the
                    // connection point kept.
                    int n = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < n)) {
                        do  {
                            ICWCCNDiagAccessEvent_SinkHelper helper = (ICWCCNDiagAccessEvent_SinkHelper)(this.m_aEventSinkHelpers[i]);
                            // A helper is considered only if it holds a delegate for this event,
                            // because helpers added for the other two events leave this field
                            // null. Delegate.Equals compares target and method, so a separately
                            // created delegate for the same method on the same object still
                            // matches.
                            if (((helper.m_DiagAlarmEventDelegate != null)
                                        && helper.m_DiagAlarmEventDelegate.Equals(h))) {
                                // Only the first match is removed, and the loop ends in both
                                // branches, so one remove_ undoes one add_.
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                // The helper is taken out of the list before Unadvise runs, so it
                                // is no longer listed even if Unadvise throws.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Other helpers remain, possibly for other events of this
                                // provider, so the connection point stays advised-capable and is
                                // kept.
                                if ((n > 1)) {
                                    break;
                                }
                                // Reached only when n was 1, which means the list is now empty.
                                // The connection point wrapper is released and both fields are
                                // cleared, so the next add_ for any event runs Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            // Advances only past a helper that did not match, because every match
                            // breaks out of the loop.
                            i = (i + 1);
                        }
                        while ((i < n));
                    }
                }

            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_DiagAlarmEvent, except the delegate goes into
        /// m_DiagUnsolicitedEventDelegate, the field remove_DiagUnsolicitedEvent matches on.
        /// </summary>
        public void add_DiagUnsolicitedEvent(ICWCCNDiagAccessEvent_DiagUnsolicitedEventEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                ICWCCNDiagAccessEvent_SinkHelper helper = new ICWCCNDiagAccessEvent_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DiagUnsolicitedEventDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);

            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Mirrors remove_DiagAlarmEvent but matches on m_DiagUnsolicitedEventDelegate. Because n
        /// counts helpers of all three events, one alarm helper plus one unsolicited helper gives n
        /// = 2, so removing the unsolicited one keeps the connection point.
        /// </summary>
        public void remove_DiagUnsolicitedEvent(ICWCCNDiagAccessEvent_DiagUnsolicitedEventEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int n = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < n)) {
                        do  {
                            ICWCCNDiagAccessEvent_SinkHelper helper = (ICWCCNDiagAccessEvent_SinkHelper)(this.m_aEventSinkHelpers[i]);
                            if (((helper.m_DiagUnsolicitedEventDelegate != null)
                                        && helper.m_DiagUnsolicitedEventDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                // Unadvise uses the cookie that Advise returned in
                                // add_DiagUnsolicitedEvent for this helper.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((n > 1)) {
                                    break;
                                }
                                // Runs only when this was the last helper of any event in this
                                // provider.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < n));
                    }
                }

            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern for the bus monitor event. The helper stores the delegate in
        /// m_DiagBusMonitorEventDelegate, and its other two delegate fields stay unset.
        /// </summary>
        public void add_DiagBusMonitorEvent(ICWCCNDiagAccessEvent_DiagBusMonitorEventEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                ICWCCNDiagAccessEvent_SinkHelper helper = new ICWCCNDiagAccessEvent_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DiagBusMonitorEventDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);

            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Mirrors the other remove_ methods, matching on m_DiagBusMonitorEventDelegate. A delegate
        /// registered for another event is never matched here, even if it targets the same method.
        /// </summary>
        public void remove_DiagBusMonitorEvent(ICWCCNDiagAccessEvent_DiagBusMonitorEventEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int n = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < n)) {
                        do  {
                            ICWCCNDiagAccessEvent_SinkHelper helper = (ICWCCNDiagAccessEvent_SinkHelper)(this.m_aEventSinkHelpers[i]);
                            if (((helper.m_DiagBusMonitorEventDelegate != null)
                                        && helper.m_DiagBusMonitorEventDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((n > 1)) {
                                    break;
                                }
                                // List empty after this removal: release the wrapper and reset to
                                // the state before the first add_.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < n));
                    }
                }

            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Stores the container and does nothing else; the connection point is looked up only when
        /// the first handler is added. The cast throws if the object does not implement
        /// IConnectionPointContainer.
        /// </summary>
        public ICWCCNDiagAccessEvent_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Invokes the Finalize method declared on Object through reflection, then tells the
        /// garbage collector not to run this instance's finalizer. Unadvising and releasing the
        /// connection point happen only in the remove_ methods.
        /// </summary>
        public void Dispose() {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>EventProvider is a class which can be used to manage connection points</summary>
    internal sealed class ICWCCNAccessUnsolEvent_EventProvider : ICWCCNAccessUnsolEvent_Event, IDisposable {
        
        /// <summary>
        /// Same role as in the first provider: the source object, cast once in the constructor and
        /// queried by Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Shared by the alarm, unsolicited and bus monitor subscriptions of this provider. Its
        /// total count decides when the connection point is released.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null is the signal for the add_ methods below to run Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Same lazy lookup as in the first provider, but with a different interface ID.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // Different bytes from the first provider, so this provider asks the container for a
            // different outgoing interface.
            System.Guid tmp = new System.Guid(new byte[] {
                        4,
                        22,
                        242,
                        121,
                        43,
                        173,
                        209,
                        17,
                        168,
                        63,
                        0,
                        192,
                        79,
                        216,
                        242,
                        26});


            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);

            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Advises a new ICWCCNAccessUnsolEvent_SinkHelper for each call and keeps its cookie for a
        /// later Unadvise. Adding the same delegate twice creates two independent connections.
        /// </summary>
        public void add_AlarmEvent(ICWCCNAccessUnsolEvent_AlarmEventEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                ICWCCNAccessUnsolEvent_SinkHelper helper = new ICWCCNAccessUnsolEvent_SinkHelper();
                int cookie = 0;
                // If Advise throws, the finally block still releases the lock and the helper is
                // never listed.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AlarmEventDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);

            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose alarm delegate equals h. If nothing matches, or nothing
        /// was ever added, nothing changes.
        /// </summary>
        public void remove_AlarmEvent(ICWCCNAccessUnsolEvent_AlarmEventEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    // Count before removal. With three helpers, n is 3, so one match is removed
                    // and the connection point stays.
                    int n = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < n)) {
                        do  {
                            ICWCCNAccessUnsolEvent_SinkHelper helper = (ICWCCNAccessUnsolEvent_SinkHelper)(this.m_aEventSinkHelpers[i]);
                            if (((helper.m_AlarmEventDelegate != null)
                                        && helper.m_AlarmEventDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Other helpers are still advised, so the connection point is
                                // kept.
                                if ((n > 1)) {
                                    break;
                                }
                                // Last helper gone: release the connection point wrapper and clear
                                // both fields so Init runs on the next add_.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < n));
                    }
                }

            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_AlarmEvent, storing the delegate in m_UnsolicitedEventDelegate.
        /// </summary>
        public void add_UnsolicitedEvent(ICWCCNAccessUnsolEvent_UnsolicitedEventEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                ICWCCNAccessUnsolEvent_SinkHelper helper = new ICWCCNAccessUnsolEvent_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_UnsolicitedEventDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);

            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches on m_UnsolicitedEventDelegate only. Helpers for alarm or bus monitor events
        /// leave that field null and are skipped.
        /// </summary>
        public void remove_UnsolicitedEvent(ICWCCNAccessUnsolEvent_UnsolicitedEventEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int n = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < n)) {
                        do  {
                            ICWCCNAccessUnsolEvent_SinkHelper helper = (ICWCCNAccessUnsolEvent_SinkHelper)(this.m_aEventSinkHelpers[i]);
                            if (((helper.m_UnsolicitedEventDelegate != null)
                                        && helper.m_UnsolicitedEventDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                // Unadvise uses the cookie recorded when this helper was advised.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((n > 1)) {
                                    break;
                                }
                                // Runs only when this was the single remaining helper across all
                                // three events.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < n));
                    }
                }

            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_AlarmEvent, storing the delegate in m_BusMonitorEventDelegate.
        /// </summary>
        public void add_BusMonitorEvent(ICWCCNAccessUnsolEvent_BusMonitorEventEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                ICWCCNAccessUnsolEvent_SinkHelper helper = new ICWCCNAccessUnsolEvent_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BusMonitorEventDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);

            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one bus monitor subscription equal to h, using the same scan and release rule as
        /// the other remove_ methods.
        /// </summary>
        public void remove_BusMonitorEvent(ICWCCNAccessUnsolEvent_BusMonitorEventEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int n = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < n)) {
                        do  {
                            ICWCCNAccessUnsolEvent_SinkHelper helper = (ICWCCNAccessUnsolEvent_SinkHelper)(this.m_aEventSinkHelpers[i]);
                            if (((helper.m_BusMonitorEventDelegate != null)
                                        && helper.m_BusMonitorEventDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((n > 1)) {
                                    break;
                                }
                                // List empty after this removal: release and reset so a later add_
                                // looks up the connection point again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < n));
                    }
                }

            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Keeps the container for Init; nothing is advised until a handler is added.
        /// </summary>
        public ICWCCNAccessUnsolEvent_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Same as Dispose in the first provider: the Object-level Finalize is invoked by
        /// reflection and finalization is suppressed. Subscriptions are not touched here.
        /// </summary>
        public void Dispose() {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>EventProvider is a class which can be used to manage connection points</summary>
    internal sealed class DICWCCNDiagAccessEvent_EventProvider : DICWCCNDiagAccessEvent_Event, IDisposable {
        
        /// <summary>
        /// Source object cast once in the constructor and used by Init each time the connection
        /// point must be found.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// One helper per advised handler across this provider's three events. Null before Init and
        /// after the last removal.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null until Init and again after the last helper is removed.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs under the caller's lock, from the add_ methods only.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // A third interface ID, different from both providers above, so this provider attaches
            // to its own outgoing interface.
            System.Guid tmp = new System.Guid(new byte[] {
                        24,
                        57,
                        121,
                        173,
                        169,
                        196,
                        209,
                        17,
                        168,
                        86,
                        0,
                        192,
                        79,
                        216,
                        242,
                        26});


            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);

            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Creates and advises a DICWCCNDiagAccessEvent_SinkHelper for h and keeps its cookie for a
        /// later Unadvise.
        /// </summary>
        public void add_DiagAlarmEvent(DICWCCNDiagAccessEvent_DiagAlarmEventEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                DICWCCNDiagAccessEvent_SinkHelper helper = new DICWCCNDiagAccessEvent_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DiagAlarmEventDelegate = h;
                // Listed only after Advise succeeds, so every entry has a cookie.
                this.m_aEventSinkHelpers.Add(helper);

            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose alarm delegate equals h, unadvising it by its cookie.
        /// </summary>
        public void remove_DiagAlarmEvent(DICWCCNDiagAccessEvent_DiagAlarmEventEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    // n is the size before removal. With n = 1 the branch below releases the
                    // connection point; with more it only removes the one entry.
                    int n = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < n)) {
                        do  {
                            DICWCCNDiagAccessEvent_SinkHelper helper = (DICWCCNDiagAccessEvent_SinkHelper)(this.m_aEventSinkHelpers[i]);
                            if (((helper.m_DiagAlarmEventDelegate != null)
                                        && helper.m_DiagAlarmEventDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Other helpers remain, so the connection point is kept.
                                if ((n > 1)) {
                                    break;
                                }
                                // Last helper gone: the wrapper is released and both fields are
                                // nulled so the next add_ runs Init.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < n));
                    }
                }

            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_DiagAlarmEvent, storing the delegate in
        /// m_DiagUnsolicitedEventDelegate.
        /// </summary>
        public void add_DiagUnsolicitedEvent(DICWCCNDiagAccessEvent_DiagUnsolicitedEventEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                DICWCCNDiagAccessEvent_SinkHelper helper = new DICWCCNDiagAccessEvent_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DiagUnsolicitedEventDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);

            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches on m_DiagUnsolicitedEventDelegate; helpers for the other two events are skipped.
        /// </summary>
        public void remove_DiagUnsolicitedEvent(DICWCCNDiagAccessEvent_DiagUnsolicitedEventEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int n = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < n)) {
                        do  {
                            DICWCCNDiagAccessEvent_SinkHelper helper = (DICWCCNDiagAccessEvent_SinkHelper)(this.m_aEventSinkHelpers[i]);
                            if (((helper.m_DiagUnsolicitedEventDelegate != null)
                                        && helper.m_DiagUnsolicitedEventDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((n > 1)) {
                                    break;
                                }
                                // Reached only when the list held exactly one helper before this
                                // removal.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < n));
                    }
                }

            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_DiagAlarmEvent, storing the delegate in m_DiagBusMonitorEventDelegate.
        /// </summary>
        public void add_DiagBusMonitorEvent(DICWCCNDiagAccessEvent_DiagBusMonitorEventEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                DICWCCNDiagAccessEvent_SinkHelper helper = new DICWCCNDiagAccessEvent_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DiagBusMonitorEventDelegate = h;
                this.m_aEventSinkHelpers.Add(helper);

            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one bus monitor subscription equal to h, with the same release rule as the other
        /// remove_ methods.
        /// </summary>
        public void remove_DiagBusMonitorEvent(DICWCCNDiagAccessEvent_DiagBusMonitorEventEventHandler h) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int n = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < n)) {
                        do  {
                            DICWCCNDiagAccessEvent_SinkHelper helper = (DICWCCNDiagAccessEvent_SinkHelper)(this.m_aEventSinkHelpers[i]);
                            if (((helper.m_DiagBusMonitorEventDelegate != null)
                                        && helper.m_DiagBusMonitorEventDelegate.Equals(h))) {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((n > 1)) {
                                    break;
                                }
                                // List now empty: release the connection point wrapper and reset
                                // both fields.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            i = (i + 1);
                        }
                        while ((i < n));
                    }
                }

            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only stores the container; the connection point is looked up on the first add_. The cast
        /// throws if the object lacks IConnectionPointContainer.
        /// </summary>
        public DICWCCNDiagAccessEvent_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Invokes Object's Finalize through reflection and then suppresses finalization. Advised
        /// connections are released only through the remove_ methods.
        /// </summary>
        public void Dispose() {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}
