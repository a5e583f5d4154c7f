/*
 * Exposes a COM control to managed code. The class declares no fields or managed bodies, so
 * constructing it has the runtime create the COM object named by its GUID, and every method and
 * event is extern and forwarded to that object through the interfaces the class lists. Callers
 * hold one instance and make document, spreadsheet, slide, printing, clipboard, HTTP and FTP calls
 * on it; any state kept between those calls lives in the COM object. Strings cross the boundary as
 * BSTRs and object parameters as VARIANTs, and the control reports back through the events at the
 * end of the class.
 */
namespace OfficeViewer
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this GUID as the class ID makes new OfficeViewerClass() create the COM object
    /// instead of a managed one. ClassInterfaceType.None means no class interface is generated, so
    /// calls go through _OfficeViewer and OfficeViewer. ComSourceInterfaces takes a null-separated
    /// list of source interface names, which is why the string ends in null characters; that list
    /// ties the events below to _DOfficeViewerEvents. The type library flags mark the class as
    /// creatable and as a control.
    /// </summary>
    [ComImport, Guid("6BA21C22-53A5-463F-BBE8-5CF7FFA0132B"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("OfficeViewer._DOfficeViewerEvents\x0\0")]
    public class OfficeViewerClass : _OfficeViewer, OfficeViewer, _DOfficeViewerEvents_Event
    {
        /// <summary>
        /// Each extern InternalCall member has no managed body; the runtime forwards the call to
        /// the COM object. The DispId is the dispatch ID used when the call goes through IDispatch,
        /// so it must match the control's type library.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        public virtual extern void Activate();
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearTempFiles();
        [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Close();
        /// <summary>
        /// ProgIdOrTemplate is marshalled as a BSTR; a null string is passed as a null BSTR, and
        /// what values are accepted is decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        public virtual extern void CreateNew([In, MarshalAs(UnmanagedType.BStr)] string ProgIdOrTemplate);
        /// <summary>
        /// The index is passed as a plain 32-bit int with no range check on the managed side, so a
        /// bad index can only be rejected by the COM object, and a failing HRESULT surfaces as an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x55)]
        public virtual extern void ExcelActivateWorkSheet([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x53)]
        public virtual extern void ExcelAddWorkSheet([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x61)]
        public virtual extern void ExcelCopyToClipboard();
        [DispId(0x5c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExcelDeleteColumn([In] int Column);
        [DispId(0x54), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExcelDeleteWorkSheet([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5b)]
        public virtual extern void ExcelDeleteRow([In] int Row);
        /// <summary>
        /// Column comes before Row here and in ExcelSetCellValue, so (2, 5) names column 2 of row
        /// 5, and swapping the arguments addresses a different cell. The returned BSTR is turned
        /// into a managed string by the marshaler.
        /// </summary>
        [DispId(0x58), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ExcelGetCellValue([In] int Column, [In] int Row);
        /// <summary>
        /// The count arrives as the method's int result; the underlying HRESULT is hidden and
        /// turned into an exception on failure.
        /// </summary>
        [DispId(0x56), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ExcelGetWorkSheetCount();
        [DispId(0x5e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExcelInsertColumn([In] int Column);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60)]
        public virtual extern void ExcelInsertPageBreakInColumn([In] int Column);
        [DispId(0x5f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExcelInsertPageBreakInRow([In] int Row);
        [DispId(0x5d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExcelInsertRow([In] int Row);
        [DispId(0x62), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExcelPasteStringToWorksheet([In, MarshalAs(UnmanagedType.BStr)] string bstText);
        [DispId(0x57), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExcelSetCellValue([In] int Column, [In] int Row, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        /// <summary>
        /// Width here and Height in ExcelSetRowHeight are doubles passed unchanged; their units are
        /// those of the COM object.
        /// </summary>
        [DispId(90), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExcelSetColumnWidth([In] int Column, [In] double Width);
        [DispId(0x59), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExcelSetRowHeight([In] int Row, [In] double Height);
        /// <summary>
        /// OLECMDID is a plain int, so any command number can be sent. vInParam is passed by ref
        /// but marked only [In], so a value the control writes into it is not copied back, while
        /// vInOutParam is [In, Out] and does receive the control's value on return.
        /// </summary>
        [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExecOleCommand([In] int OLECMDID, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Options, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object vInParam, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object vInOutParam);
        /// <summary>
        /// WebUsername and WebPassword are optional VARIANTs, not strings; passing Type.Missing
        /// sends them as missing arguments.
        /// </summary>
        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FtpConnect([In, MarshalAs(UnmanagedType.BStr)] string WebUrl, [In, MarshalAs(UnmanagedType.Struct), Optional] object WebUsername, [Optional, MarshalAs(UnmanagedType.Struct), In] object WebPassword);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)]
        public virtual extern void FtpDisConnect();
        /// <summary>
        /// FtpDownloadFile takes RemoteFile first and LocalFile second.
        /// </summary>
        [DispId(0x3c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FtpDownloadFile([In, MarshalAs(UnmanagedType.BStr)] string RemoteFile, [MarshalAs(UnmanagedType.BStr), In] string LocalFile);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetOpenedFileExt();
        /// <summary>
        /// TypeLibFunc 0x400 marks this method non-browsable in the type library. Both the format
        /// selector and the result are VARIANTs, so the selector can hold a string or a number and
        /// the caller must cast the returned object itself.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(0x400)]
        public virtual extern object GetDataObjectContent([In, MarshalAs(UnmanagedType.Struct)] object ClipFormatNameOrNumber);
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTempFilePath();
        [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void HttpAddpostString([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        /// <summary>
        /// NewFileName is an optional VARIANT, as in HttpAddPostOpenedFile, so both calls can be
        /// made without it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        public virtual extern void HttpAddPostFile([MarshalAs(UnmanagedType.BStr), In] string LocalFilePath, [Optional, In, MarshalAs(UnmanagedType.Struct)] object NewFileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
        public virtual extern void HttpAddPostOpenedFile([In, MarshalAs(UnmanagedType.Struct), Optional] object NewFileName);
        /// <summary>
        /// The result is a VARIANT, so the caller must check the returned object's runtime type
        /// before using it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object HttpDownloadFileToTempDir([In, MarshalAs(UnmanagedType.BStr)] string WebUrl, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WebUsername, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WebPassword);
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void HttpInit();
        /// <summary>
        /// ProgId and the credentials are optional VARIANTs, as in HttpOpenFileFromStream, so only
        /// WebUrl is required.
        /// </summary>
        [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void HttpOpenFileFromServerDir([In, MarshalAs(UnmanagedType.BStr)] string WebUrl, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ProgId, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WebUsername, [MarshalAs(UnmanagedType.Struct), In, Optional] object WebPassword);
        [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void HttpOpenFileFromStream([In, MarshalAs(UnmanagedType.BStr)] string WebUrl, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ProgId, [MarshalAs(UnmanagedType.Struct), Optional, In] object WebUsername, [Optional, MarshalAs(UnmanagedType.Struct), In] object WebPassword);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)]
        public virtual extern void HttpPost([MarshalAs(UnmanagedType.BStr), In] string WebUrl, [MarshalAs(UnmanagedType.Struct), Optional, In] object WebUsername, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WebPassword);
        /// <summary>
        /// A bool parameter on these COM methods marshals by default as VARIANT_BOOL, where true is
        /// -1 and false is 0.
        /// </summary>
        [DispId(0x42), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OfficeDisplayGridLines([In] bool Visible);
        [DispId(0x41), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OfficeDisplayRulers([In] bool Visible);
        [DispId(0x3f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OfficeObjectVisable([In] bool Visible);
        /// <summary>
        /// Password is an optional VARIANT here and in OfficeUnProtectDocument, so both calls can
        /// be made with no password argument.
        /// </summary>
        [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OfficeProtectDocument([Optional, In, MarshalAs(UnmanagedType.Struct)] object Password);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x46)]
        public virtual extern void OfficeShowRevisions([In] bool bOfficeShowRevisions);
        /// <summary>
        /// ViewType is a VARIANT, not an enum, so the managed side does not check its value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)]
        public virtual extern void OfficeSwitchViewType([In, MarshalAs(UnmanagedType.Struct)] object ViewType);
        [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OfficeToolbarVisible([In, MarshalAs(UnmanagedType.BStr)] string ToolbarName, [In] bool Visible);
        [DispId(0x44), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OfficeUnProtectDocument([Optional, In, MarshalAs(UnmanagedType.Struct)] object Password);
        [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OfficeViewZoomTo([In] int ZoomFactor);
        /// <summary>
        /// Document is a VARIANT, so its accepted contents are decided by the COM object; ProgId
        /// and the credentials may be omitted.
        /// </summary>
        [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Open([In, MarshalAs(UnmanagedType.Struct)] object Document, [MarshalAs(UnmanagedType.Struct), Optional, In] object ProgId, [MarshalAs(UnmanagedType.Struct), In, Optional] object WebUsername, [Optional, MarshalAs(UnmanagedType.Struct), In] object WebPassword);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        public virtual extern void OpenOfficeFileDialog();
        /// <summary>
        /// All six parameters are optional VARIANTs, so a caller can pass only the ones it needs by
        /// name and leave the rest missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)]
        public virtual extern void PrintOut([In, MarshalAs(UnmanagedType.Struct), Optional] object PromptUser, [Optional, In, MarshalAs(UnmanagedType.Struct)] object PrinterName, [MarshalAs(UnmanagedType.Struct), Optional, In] object Copies, [Optional, MarshalAs(UnmanagedType.Struct), In] object FromPage, [Optional, MarshalAs(UnmanagedType.Struct), In] object ToPage, [Optional, MarshalAs(UnmanagedType.Struct), In] object OutputFile);
        /// <summary>
        /// DispId(40) is decimal, that is 0x28, which sits between PrintOut at 0x27 and
        /// PrintPreviewExit at 0x29.
        /// </summary>
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PrintPreview();
        [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PrintPreviewExit();
        /// <summary>
        /// Every parameter is an optional VARIANT, so Save can be called with no arguments at all.
        /// </summary>
        [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.Struct), Optional, In] object SaveAsDocument, [Optional, MarshalAs(UnmanagedType.Struct), In] object OverwriteExisting, [Optional, In, MarshalAs(UnmanagedType.Struct)] object WebUsername, [Optional, MarshalAs(UnmanagedType.Struct), In] object WebPassword);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
        public virtual extern void SaveAs([MarshalAs(UnmanagedType.BStr), In] string FilePath, [Optional, MarshalAs(UnmanagedType.Struct), In] object FileFormat);
        [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveOfficeFileDialog();
        /// <summary>
        /// Also non-browsable. A managed byte array placed in DataByteArray is marshalled as a
        /// VARIANT holding a SAFEARRAY of bytes.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(0x400)]
        public virtual extern void SetDataObjectContent([In, MarshalAs(UnmanagedType.Struct)] object ClipFormatNameOrNumber, [In, MarshalAs(UnmanagedType.Struct)] object DataByteArray);
        /// <summary>
        /// The ShowDialogType enum crosses the boundary as its underlying integer value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
        public virtual extern void ShowDialog([In] ShowDialogType DlgType);
        [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SlideGetCount();
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SlideGotoFirst();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)]
        public virtual extern void SlideGotoLast();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)]
        public virtual extern void SlideGotoNext();
        /// <summary>
        /// nPage has no [In] attribute, but a by-value int is passed in only anyway.
        /// </summary>
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SlideGotoPage(int nPage);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)]
        public virtual extern void SlideGotoPrevious();
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SlideShowExit();
        /// <summary>
        /// Four VARIANT_BOOL flags are followed by optional credentials; the flags appear in the
        /// same order as in SlideShowPlay.
        /// </summary>
        [DispId(0x63), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SlideShowOpenAndPlay([In, MarshalAs(UnmanagedType.Struct)] object Document, [In] bool bFullScreen, [In] bool bShowWebToolbar, [In] bool bLoopUntilStopped, [In] bool bShowScrollBar, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WebUsername, [Optional, In, MarshalAs(UnmanagedType.Struct)] object WebPassword);
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SlideShowPlay([In] bool bFullScreen, [In] bool bShowWebToolbar, [In] bool bLoopUntilStopped, [In] bool bShowScrollBar);
        /// <summary>
        /// Argument order is LocalFile then RemoteFile, the reverse of FtpDownloadFile, so mixing
        /// up the two calls swaps source and destination.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
        public virtual extern void FtpUploadFile([In, MarshalAs(UnmanagedType.BStr)] string LocalFile, [MarshalAs(UnmanagedType.BStr), In] string RemoteFile);
        [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WordCopyToClipboard();
        [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WordCopyToClipboardAsPicture();
        /// <summary>
        /// What and Which are enums passed as integers; Count and Name are optional VARIANTs and
        /// may be left missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(80)]
        public virtual extern void WordGotoItem([In] WdGoToItem What, [In] WdGoToDirection Which, [In, MarshalAs(UnmanagedType.Struct), Optional] object Count, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Name);
        [DispId(0x4f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WordInsertBreak([In] WdBreakType BreakType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4c)]
        public virtual extern void WordInsertFile([MarshalAs(UnmanagedType.BStr), In] string FilePath);
        [DispId(0x4e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WordInsertPicture([MarshalAs(UnmanagedType.BStr), In] string FilePath, [In] bool InlineObject);
        [DispId(0x4d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WordInsertText([In, MarshalAs(UnmanagedType.BStr)] string Text);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x52)]
        public virtual extern void WordMergeAndCompare([MarshalAs(UnmanagedType.BStr), In] string TargetFilePath);
        [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WordPasteFromClipboard();
        /// <summary>
        /// vFloatOverText is a plain bool despite its prefix, so it marshals as VARIANT_BOOL rather
        /// than as a VARIANT.
        /// </summary>
        [DispId(0x4b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WordPasteSpecialFromClipboard([In] WdPasteDataType lFormatType, [In] bool vFloatOverText);
        /// <summary>
        /// The two flags are independent: MatchWholeWord and MatchCase can be set in any
        /// combination.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x51)]
        public virtual extern void WordReplace([MarshalAs(UnmanagedType.BStr), In] string Text, [In, MarshalAs(UnmanagedType.BStr)] string ReplaceText, [In] bool MatchWholeWord, [In] bool MatchCase);

        /// <summary>
        /// set_EnableFileCommand and get_EnableFileCommand share DispId 0x2f because they are the
        /// put and get halves of one indexed property keyed by FileCommandType. C# cannot declare
        /// an indexed property, so both are exposed as SpecialName accessor methods, for example
        /// set_EnableFileCommand(item, false) then get_EnableFileCommand(item).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x2f)]
        public virtual extern void set_EnableFileCommand([In] FileCommandType Item, [In] bool pbool);
        [DispId(0x2f), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_EnableFileCommand([In] FileCommandType Item);
        /// <summary>
        /// The enum result is converted from the integer value the COM object returns.
        /// </summary>
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern OpenedFileType GetOpenedFileType();

        /// <summary>
        /// The control's events: the runtime routes add and remove to _DOfficeViewerEvents_EventProvider.
        /// </summary>
        public virtual extern event _DOfficeViewerEvents_NotifyCtrlReadyEventHandler NotifyCtrlReady;
        /// <summary>
        /// Each remaining event has its own delegate type, so a handler must match the signature of
        /// that event's delegate, not that of NotifyCtrlReady.
        /// </summary>
        public virtual extern event _DOfficeViewerEvents_OnSaveCompletedEventHandler OnSaveCompleted;
        public virtual extern event _DOfficeViewerEvents_OnPrintPreviewExitEventHandler OnPrintPreviewExit;
        public virtual extern event _DOfficeViewerEvents_BeforeDocumentSavedEventHandler BeforeDocumentSaved;
        public virtual extern event _DOfficeViewerEvents_BeforeDocumentClosedEventHandler BeforeDocumentClosed;
        public virtual extern event _DOfficeViewerEvents_OnActivationChangeEventHandler OnActivationChange;
        public virtual extern event _DOfficeViewerEvents_OnDocumentClosedEventHandler OnDocumentClosed;
        public virtual extern event _DOfficeViewerEvents_OnDocumentOpenedEventHandler OnDocumentOpened;
        public virtual extern event _DOfficeViewerEvents_OnFileCommandEventHandler OnFileCommand;
    }
}
