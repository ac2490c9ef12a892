namespace ASWRAPPERLib
{
    using System;


    // Interface: ASWrapComponent
    //-----------------------------
    /// <summary>
    /// The coclass interface of the burning engine: the dispatch members of IASWrapComponent and
    /// the ReportProgress event. new ASWrapComponent() creates ASWrapComponentClass.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("291D4C18-BBFF-47B2-BCFC-DB6957ECEF0A")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(ASWrapComponentClass))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ASWrapComponent : IASWrapComponent, _IASWrapComponentEvents_Event
    {
    }

    // Interface: _IASWrapComponentEvents_Event
    //-----------------------------
    /// <summary>
    /// The managed form of _IASWrapComponentEvents; handlers are connected through
    /// _IASWrapComponentEvents_EventProvider.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_IASWrapComponentEvents), typeof(_IASWrapComponentEvents_EventProvider))]
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface _IASWrapComponentEvents_Event
    {
        event _IASWrapComponentEvents_ReportProgressEventHandler ReportProgress;
    }
}
