/*
 * Bridges a COM connection point to .NET event subscription for the ReportProgress event. The
 * constructor keeps the container, and the first add looks up the connection point and creates the
 * sink list. Each add advises one new sink helper carrying one delegate. Each remove unadvises the
 * first matching sink and, when the last sink goes, releases the connection point so a later add
 * looks it up again. Add and remove lock on the instance, so subscriptions from different threads
 * are serialized.
 */
#pragma warning disable 1591
namespace ASWRAPPERLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    internal sealed partial class _IASWrapComponentEvents_EventProvider : _IASWrapComponentEvents_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Called only while the lock is held and the connection point is null; the fixed Guid
        /// selects which connection point the container returns.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint pCP = null;
            Guid tmp = new Guid(new byte[] { 46, 126, 33, 5, 193, 91, 72, 75, 129, 71, 47, 145, 212, 167, 59, 181 });
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            m_ConnectionPoint = ((UCOMIConnectionPoint)(pCP));
            m_aEventSinkHelpers = new ArrayList();
        }
        public void add_ReportProgress(_IASWrapComponentEvents_ReportProgressEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try {
                // Lazy setup, so no COM lookup happens until someone subscribes.
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IASWrapComponentEvents_SinkHelper tmp = new _IASWrapComponentEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise returns the cookie that Unadvise later needs, so the cookie is stored on
                // the helper that owns the subscription.
                m_ConnectionPoint.Advise(tmp, out pdwCookie);
                tmp.m_dwCookie = pdwCookie;
                tmp.m_ReportProgressDelegate = h;
                m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_ReportProgress(_IASWrapComponentEvents_ReportProgressEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try {
                // The sink list is null before the first add and after the last removal.
                int count = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                int index = 0;
                if ((0 < count)) {
                    for (
                    ; (index < count); 
                    index = (index + 1)) {
                        _IASWrapComponentEvents_SinkHelper tmp = ((_IASWrapComponentEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Only the first sink whose delegate equals h is removed; an unknown
                        // handler leaves everything unchanged.
                        if (((tmp.m_ReportProgressDelegate != null) 
                                    && tmp.m_ReportProgressDelegate.Equals(h))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                            // With other sinks still listed, the connection point stays open.
                            if ((count > 1)) {
                                break;
                            }
                            // This was the last sink, so the connection point is released and both
                            // fields are reset, letting the next add call Init again.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        public _IASWrapComponentEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = ((UCOMIConnectionPointContainer)(container));
        }
        public void Dispose()
        {
            this.Finalize();
            // Prevents the runtime from running the finalizer again after it was invoked directly
            // above.
            GC.SuppressFinalize(this);
        }
    }
}
#pragma warning restore 1591
