/*
 * Declares the managed bindings for a COM component that works with numbered devices, media,
 * projects, sizes and progress, along with the plumbing for receiving its progress event. The
 * types are marked ComImport and every member is an extern InternalCall, so the runtime forwards
 * each call on ASWrapComponentClass, or through IASWrapComponent, to the underlying COM object.
 * Each operation returns its own status in a trailing out int lRet. That status is separate from
 * the HRESULT, which the runtime turns into an exception when it reports failure. Progress can be
 * pulled by calling the component's ReportProgress, or pushed when the component calls
 * ReportProgress on _IASWrapComponentEvents. _IASWrapComponentEvents_SinkHelper implements that
 * event by forwarding it to its delegate field.
 */
namespace ASWRAPPERLib
{
    using System;


    // Class: _IASWrapComponentEvents_SinkHelper
    //-----------------------------
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IASWrapComponentEvents_SinkHelper : _IASWrapComponentEvents
    {
        /// <summary>
        /// ReportProgress forwards each event to this delegate. The field is public and mutable, so
        /// whoever holds the helper assigns it, and while it is null incoming events do nothing. If
        /// several handlers are combined into it, they all share the same ref arguments, so each
        /// handler sees any change the previous one made.
        /// </summary>
        public _IASWrapComponentEvents_ReportProgressEventHandler m_ReportProgressDelegate;
        /// <summary>
        /// Public integer carried by the helper. The constructor starts it at 0, and any other
        /// value has to be assigned by whoever holds the helper.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Invoked by the COM source through dispatch ID 1 of _IASWrapComponentEvents. The ref
        /// parameters are passed straight through, so any change a handler makes to lProgress or
        /// bstrTask is visible to the caller once the call returns.
        /// </summary>
        public void ReportProgress(ref double lProgress, ref string bstrTask)
        {
            // The null check means an event that arrives before any handler is assigned is
            // dropped. Without it, a NullReferenceException would be thrown back into the COM
            // caller.
            if ((this.m_ReportProgressDelegate != null))
            {
                // Exceptions thrown by the handler are not caught here, so they propagate out
                // through this method to the COM source that raised the event.
                this.m_ReportProgressDelegate(ref lProgress, ref bstrTask);
            }
        }
        
        // Constructor.
        internal _IASWrapComponentEvents_SinkHelper()
        {
            // The constructor is internal, so only code inside this assembly can create helpers.
            // Both fields start at their empty values, 0 and null, so a new helper forwards
            // nothing until a delegate is assigned.
            this.m_dwCookie = 0;
            this.m_ReportProgressDelegate = null;
        }
    }
    
    // Class: ASWrapComponentClass
    //-------------------------
    [System.Runtime.InteropServices.TypeLibType(((System.Int16)(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)))]
    [System.Runtime.InteropServices.GuidAttribute("81F0237C-E2FD-49E6-8E99-1434D6E13375")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("ASWRAPPERLib._IASWrapComponentEvents\0\0")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class ASWrapComponentClass : IASWrapComponent
    {
        
        /// <summary>
        /// Extern with InternalCall means the method has no managed body, and the runtime routes
        /// the call to the COM object created for this class. Its CLSID is the Guid attribute, and
        /// its event interface is named in ComSourceInterfaces as a list ending in two null
        /// characters. Init hands back only a status in lRet.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void Init(out int lRet);
        
        /// <summary>
        /// lDevNumber is ref, so the caller must pass a variable. bstrDevName is an In/Out BSTR:
        /// the caller's string goes to the component, and the string that comes back replaces it.
        /// lDevType and lIsWriter return integers whose encodings are not defined in this binding.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void GetDriveName(ref int lDevNumber, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref string bstrDevName, out int lDevType, out int lIsWriter, out int lRet);
        
        /// <summary>
        /// Both the count and the status are out parameters, so the caller needs no initial values
        /// and both are written by the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void GetDeviceCount(out int lDevCount, out int lRet);
        
        /// <summary>
        /// The device is passed here as a by-value int named lDevSel, unlike the ref lDevNumber
        /// used by most device calls, so a literal or expression can be passed directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void GetSpeedCount([System.Runtime.InteropServices.In()] int lDevSel, out int lSpeedCount, out int lRet);
        
        /// <summary>
        /// Two by-value integers select what to read, and the result arrives by replacing
        /// bstrSpeedValue. Because that parameter is In/Out, whatever string the caller passes in
        /// is also marshaled to the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void GetSpeedValues([System.Runtime.InteropServices.In()] int lDevSel, [System.Runtime.InteropServices.In()] int lSpeedCounter, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref string bstrSpeedValue, out int lRet);
        
        /// <summary>
        /// Every input is ref and marked [In], so each argument must be a variable. The filename
        /// travels as a BSTR, and lRet is the only declared output.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void BurnToDevice([System.Runtime.InteropServices.In()] ref int lDevNumber, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] ref string bstrPrefFilename, [System.Runtime.InteropServices.In()] ref int lWriteSpeed, out int lRet);
        
        /// <summary>
        /// The two integer codes are interpreted by the component. Nothing in this declaration
        /// limits their range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void CreateProject([System.Runtime.InteropServices.In()] ref int lProjectType, [System.Runtime.InteropServices.In()] ref int lProjectFormat, out int lRet);
        
        /// <summary>
        /// Returns only a status, with no other output parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void CloseProject(out int lRet);
        
        /// <summary>
        /// The size comes back as an int, so whatever unit the component uses, this signature
        /// cannot carry a value above 2,147,483,647.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void EstimateSize([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] ref string bstrPrefFilename, out int lSize, out int lRet);
        
        /// <summary>
        /// Returns only a status. The managed wrapper for the COM object is a separate object whose
        /// lifetime the runtime manages.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void Quit(out int lRet);
        
        /// <summary>
        /// A pull-style counterpart of the event: it returns the same double-and-string pair as out
        /// parameters. The marshaler converts the returned BSTR to a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void ReportProgress(out double nProgress, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string bstrTask, out int lRet);
        
        /// <summary>
        /// The device is passed by ref with [In], the same pattern BurnToDevice uses for its device
        /// argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern void CancelBurning([System.Runtime.InteropServices.In()] ref int lDevNumber, out int lRet);
        
        /// <summary>
        /// There is no result parameter besides lRet, so whatever this check yields has to be read
        /// from lRet itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void CheckMediaErase(ref int lDevNumber, out int lRet);
        
        /// <summary>
        /// As in CheckMediaErase and IsBlank, lDevNumber here is a plain ref without [In], and lRet
        /// is the only thing this call returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void EraseMedia(ref int lDevNumber, out int lRet);
        
        /// <summary>
        /// The answer to the blank check, like its status, can arrive only through lRet, because
        /// the signature has no other output.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern void IsBlank(ref int lDevNumber, out int lRet);
        
        /// <summary>
        /// The device state comes back as an integer code in lDevState, separate from the call's
        /// status in lRet.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern void GetDeviceState([System.Runtime.InteropServices.In()] ref int lDevNumber, out int lDevState, out int lRet);
        
        /// <summary>
        /// Same shape as GetDeviceState, but it fills lMediaState for the given device.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern void GetMediaState([System.Runtime.InteropServices.In()] ref int lDevNumber, out int lMediaState, out int lRet);
        
        /// <summary>
        /// Same shape again; the media type arrives as an integer in lMediaType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern void GetMediaType([System.Runtime.InteropServices.In()] ref int lDevNumber, out int lMediaType, out int lRet);
        
        /// <summary>
        /// lWriteDevice carries the answer and lRet the status. CheckDVDSupport uses the same
        /// signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern void CheckVCDSupport([System.Runtime.InteropServices.In()] ref int lDevNumber, out int lWriteDevice, out int lRet);
        
        /// <summary>
        /// Mirrors CheckVCDSupport parameter for parameter, so code that handles one result can
        /// handle the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern void CheckDVDSupport([System.Runtime.InteropServices.In()] ref int lDevNumber, out int lWriteDevice, out int lRet);
        
        /// <summary>
        /// The device is selected by value, and the capacity comes back as a double despite its l
        /// prefix. It can therefore hold fractional values and values beyond the int range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern void GetMediaCapacity([System.Runtime.InteropServices.In()] int lDevSel, out double lCapacity, out int lRet);
        
        /// <summary>
        /// The path is a by-value string, unlike the ref strings in EstimateSize and BurnToDevice,
        /// so a literal can be passed. The duration returns as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern void GetAudioLength([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string strAudioPath, out int audioDuration, out int lRet);
    }
    
    // Interface: IASWrapComponent
    //-----------------------------
    [System.Runtime.InteropServices.TypeLibType(((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual))))]
    [System.Runtime.InteropServices.GuidAttribute("291D4C18-BBFF-47B2-BCFC-DB6957ECEF0A")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IASWrapComponent
    {
        
        /// <summary>
        /// IASWrapComponent has no InterfaceType attribute, so it defaults to dual and early-bound
        /// calls go through vtable slots in declaration order after IDispatch's. Reordering or
        /// inserting members here would send calls to the wrong native method. The class above
        /// mirrors every member with the same DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Init(out int lRet);
        
        /// <summary>
        /// The In/Out BSTR and the ref device number must match the class declaration exactly,
        /// because the class implements this interface member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void GetDriveName(ref int lDevNumber, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref string bstrDevName, out int lDevType, out int lIsWriter, out int lRet);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void GetDeviceCount(out int lDevCount, out int lRet);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void GetSpeedCount([System.Runtime.InteropServices.In()] int lDevSel, out int lSpeedCount, out int lRet);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void GetSpeedValues([System.Runtime.InteropServices.In()] int lDevSel, [System.Runtime.InteropServices.In()] int lSpeedCounter, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref string bstrSpeedValue, out int lRet);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void BurnToDevice([System.Runtime.InteropServices.In()] ref int lDevNumber, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] ref string bstrPrefFilename, [System.Runtime.InteropServices.In()] ref int lWriteSpeed, out int lRet);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void CreateProject([System.Runtime.InteropServices.In()] ref int lProjectType, [System.Runtime.InteropServices.In()] ref int lProjectFormat, out int lRet);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void CloseProject(out int lRet);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void EstimateSize([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] ref string bstrPrefFilename, out int lSize, out int lRet);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void Quit(out int lRet);
        
        /// <summary>
        /// Same out triple as the class member with DispId 11. The progress is a double, matching
        /// the double the event delivers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void ReportProgress(out double nProgress, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string bstrTask, out int lRet);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void CancelBurning([System.Runtime.InteropServices.In()] ref int lDevNumber, out int lRet);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void CheckMediaErase(ref int lDevNumber, out int lRet);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void EraseMedia(ref int lDevNumber, out int lRet);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void IsBlank(ref int lDevNumber, out int lRet);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void GetDeviceState([System.Runtime.InteropServices.In()] ref int lDevNumber, out int lDevState, out int lRet);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void GetMediaState([System.Runtime.InteropServices.In()] ref int lDevNumber, out int lMediaState, out int lRet);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        void GetMediaType([System.Runtime.InteropServices.In()] ref int lDevNumber, out int lMediaType, out int lRet);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        void CheckVCDSupport([System.Runtime.InteropServices.In()] ref int lDevNumber, out int lWriteDevice, out int lRet);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        void CheckDVDSupport([System.Runtime.InteropServices.In()] ref int lDevNumber, out int lWriteDevice, out int lRet);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        void GetMediaCapacity([System.Runtime.InteropServices.In()] int lDevSel, out double lCapacity, out int lRet);
        
        /// <summary>
        /// The last vtable slot. A new member appended here would also need a matching extern on
        /// ASWrapComponentClass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        void GetAudioLength([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string strAudioPath, out int audioDuration, out int lRet);
    }
    
    // Interface: _IASWrapComponentEvents
    //-----------------------------
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibType(((System.Int16)(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [System.Runtime.InteropServices.GuidAttribute("05217E2E-5BC1-4B48-8147-2F91D4A73BB5")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface _IASWrapComponentEvents
    {
        
        /// <summary>
        /// The event interface is IDispatch-only, so the component reaches a sink through Invoke
        /// with DISPID 1. Here the DispId matters rather than member order, and the sink's method
        /// must keep this ref double and ref BSTR signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void ReportProgress([System.Runtime.InteropServices.In()] ref double lProgress, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] ref string bstrTask);
    }

    // Delegate: _IASWrapComponentEvents_ReportProgressEventHandler
    //-------------------------------------------------------
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IASWrapComponentEvents_ReportProgressEventHandler([System.Runtime.InteropServices.In()] ref double lProgress, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] ref string bstrTask);
}
