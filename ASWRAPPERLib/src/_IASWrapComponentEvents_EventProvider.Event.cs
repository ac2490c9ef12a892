/*
 * Connects ReportProgress handlers through the explicit interface event, which hands each add and
 * remove to add_ReportProgress and remove_ReportProgress, and tears the connection down in
 * Finalize. Finalize holds the provider's lock while it unadvises every sink helper by its cookie,
 * releases the connection point and clears it. Any exception is caught and dropped.
 */
#pragma warning disable 1591
namespace ASWRAPPERLib
{
    using System;
    using System.Runtime.InteropServices;


    internal sealed partial class _IASWrapComponentEvents_EventProvider
    {
        event _IASWrapComponentEvents_ReportProgressEventHandler _IASWrapComponentEvents_Event.ReportProgress
        {
            add
            {
                this.add_ReportProgress(value);
            }
            remove
            {
                this.remove_ReportProgress(value);
            }
        }
        public void Finalize()
        {
            // Every sink still advised is disconnected before the connection point is released.
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint != null)) {
                    for (int index = 0; (index < m_aEventSinkHelpers.Count); index = (index + 1)) {
                        _IASWrapComponentEvents_SinkHelper tmp = ((_IASWrapComponentEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    // Clearing the field makes a later call skip the loop and the release, so the
                    // connection point is released only once.
                    m_ConnectionPoint = null;
                }
            }
            catch (System.Exception) {
            }
            finally {
                // In finally, so the lock is freed even when an Unadvise or the release throws.
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
#pragma warning restore 1591
