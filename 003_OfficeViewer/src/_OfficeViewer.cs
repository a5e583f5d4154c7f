/*
 * Declares the COM interface through which .NET code drives an embedded viewer control that opens,
 * saves and prints documents, edits Word, Excel and slide-show content, and moves files over HTTP
 * and FTP. Calls pass through the runtime-callable wrapper. Each member is matched to the control
 * by its DispId and by its position in the interface. Strings cross as BSTRs, optional and loosely
 * typed arguments as VARIANTs, and bool arguments as VARIANT_BOOL, the default for COM interfaces.
 */
namespace OfficeViewer
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The runtime uses this GUID as the interface ID when it queries the control's object for the
    /// interface. If it differs from the registered type library, the cast to this interface fails.
    /// </summary>
    [Guid("F70AFF97-47E4-4E45-A21A-F90C9418C37A")]
    [TypeLibType((short)4176)]
    [ComImport]
    public interface _OfficeViewer
    {
        /// <summary>
        /// DispId gives the member number used for late-bound dispatch. With no InterfaceType
        /// attribute, the interface defaults to dual, so vtable slots also follow declaration
        /// order. Renaming a method is harmless, but adding, removing or reordering members, or
        /// changing a DispId, misroutes calls.
        /// </summary>
        [DispId(28)]
        void Activate();

        [DispId(32)]
        void CreateNew([MarshalAs(UnmanagedType.BStr), In] string ProgIdOrTemplate);

        /// <summary>
        /// Document is marshaled as a VARIANT, so the control, not the runtime, decides which value
        /// types it accepts. When C# callers omit the three optional arguments, the runtime passes
        /// Type.Missing, which reaches the control as a not-found parameter.
        /// </summary>
        [DispId(33)]
        void Open([MarshalAs(UnmanagedType.Struct), In] object Document, [Optional, MarshalAs(UnmanagedType.Struct), In] object ProgId, [Optional, MarshalAs(UnmanagedType.Struct), In] object WebUsername, [Optional, MarshalAs(UnmanagedType.Struct), In] object WebPassword);

        /// <summary>
        /// All four parameters are optional VARIANTs, so Save() with no arguments is a valid call.
        /// </summary>
        [DispId(34)]
        void Save([Optional, MarshalAs(UnmanagedType.Struct), In] object SaveAsDocument, [Optional, MarshalAs(UnmanagedType.Struct), In] object OverwriteExisting, [Optional, MarshalAs(UnmanagedType.Struct), In] object WebUsername, [Optional, MarshalAs(UnmanagedType.Struct), In] object WebPassword);

        [DispId(35)]
        void SaveAs([MarshalAs(UnmanagedType.BStr), In] string FilePath, [Optional, MarshalAs(UnmanagedType.Struct), In] object FileFormat);

        [DispId(36)]
        void OpenOfficeFileDialog();

        [DispId(37)]
        void SaveOfficeFileDialog();

        [DispId(38)]
        void Close();

        [DispId(39)]
        void PrintOut([Optional, MarshalAs(UnmanagedType.Struct), In] object PromptUser, [Optional, MarshalAs(UnmanagedType.Struct), In] object PrinterName, [Optional, MarshalAs(UnmanagedType.Struct), In] object Copies, [Optional, MarshalAs(UnmanagedType.Struct), In] object FromPage, [Optional, MarshalAs(UnmanagedType.Struct), In] object ToPage, [Optional, MarshalAs(UnmanagedType.Struct), In] object OutputFile);

        [DispId(40)]
        void PrintPreview();

        [DispId(41)]
        void PrintPreviewExit();

        [DispId(46)]
        void ShowDialog([In] ShowDialogType DlgType);

        /// <summary>
        /// The setter and getter share DispId 47 and form one indexed property keyed by
        /// FileCommandType. Declaring them as separate methods keeps two vtable slots in order, set
        /// then get. Swapping the declarations would send each call to the other accessor.
        /// </summary>
        [DispId(47)]
        void set_EnableFileCommand([In] FileCommandType Item, [In] bool pbool);

        [DispId(47)]
        bool get_EnableFileCommand([In] FileCommandType Item);

        /// <summary>
        /// OLECMDID is passed as a plain 32-bit integer. vInOutParam is marked both In and Out, so
        /// a value written by the control is copied back into the caller's variable. vInParam
        /// carries only In.
        /// </summary>
        [DispId(48)]
        void ExecOleCommand([In] int OLECMDID, [Optional, MarshalAs(UnmanagedType.Struct), In] object Options, [MarshalAs(UnmanagedType.Struct), Optional, In] ref object vInParam, [Optional, MarshalAs(UnmanagedType.Struct), Out, In] ref object vInOutParam);

        /// <summary>
        /// The return is a VARIANT converted to object by the marshaler. Callers must test its
        /// runtime type rather than assume a particular one.
        /// </summary>
        [TypeLibFunc((short)1024)]
        [DispId(49)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetDataObjectContent([MarshalAs(UnmanagedType.Struct), In] object ClipFormatNameOrNumber);

        /// <summary>
        /// ClipFormatNameOrNumber is a VARIANT, so either a string or a number marshals without a
        /// cast.
        /// </summary>
        [DispId(50)]
        [TypeLibFunc((short)1024)]
        void SetDataObjectContent([MarshalAs(UnmanagedType.Struct), In] object ClipFormatNameOrNumber, [MarshalAs(UnmanagedType.Struct), In] object DataByteArray);

        [DispId(51)]
        void HttpInit();

        [DispId(52)]
        void HttpAddpostString([MarshalAs(UnmanagedType.BStr), In] string Name, [MarshalAs(UnmanagedType.BStr), In] string Value);

        /// <summary>
        /// NewFileName is optional, so the call can be made with the local path alone.
        /// </summary>
        [DispId(53)]
        void HttpAddPostFile([MarshalAs(UnmanagedType.BStr), In] string LocalFilePath, [Optional, MarshalAs(UnmanagedType.Struct), In] object NewFileName);

        [DispId(54)]
        void HttpAddPostOpenedFile([Optional, MarshalAs(UnmanagedType.Struct), In] object NewFileName);

        [DispId(55)]
        void HttpPost([MarshalAs(UnmanagedType.BStr), In] string WebUrl, [Optional, MarshalAs(UnmanagedType.Struct), In] object WebUsername, [Optional, MarshalAs(UnmanagedType.Struct), In] object WebPassword);

        [DispId(56)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object HttpDownloadFileToTempDir([MarshalAs(UnmanagedType.BStr), In] string WebUrl, [MarshalAs(UnmanagedType.Struct), Optional, In] object WebUsername, [Optional, MarshalAs(UnmanagedType.Struct), In] object WebPassword);

        /// <summary>
        /// ProgId, WebUsername and WebPassword are all optional VARIANTs and can be omitted
        /// together. Only the URL is required.
        /// </summary>
        [DispId(57)]
        void HttpOpenFileFromServerDir([MarshalAs(UnmanagedType.BStr), In] string WebUrl, [MarshalAs(UnmanagedType.Struct), In, Optional] object ProgId, [MarshalAs(UnmanagedType.Struct), In, Optional] object WebUsername, [Optional, In, MarshalAs(UnmanagedType.Struct)] object WebPassword);

        [DispId(58)]
        void HttpOpenFileFromStream([MarshalAs(UnmanagedType.BStr), In] string WebUrl, [MarshalAs(UnmanagedType.Struct), Optional, In] object ProgId, [MarshalAs(UnmanagedType.Struct), Optional, In] object WebUsername, [Optional, MarshalAs(UnmanagedType.Struct), In] object WebPassword);

        [DispId(59)]
        void FtpConnect([MarshalAs(UnmanagedType.BStr), In] string WebUrl, [Optional, MarshalAs(UnmanagedType.Struct), In] object WebUsername, [Optional, MarshalAs(UnmanagedType.Struct), In] object WebPassword);

        [DispId(60)]
        void FtpDownloadFile([MarshalAs(UnmanagedType.BStr), In] string RemoteFile, [MarshalAs(UnmanagedType.BStr), In] string LocalFile);

        [DispId(61)]
        void FtpUploadFile([MarshalAs(UnmanagedType.BStr), In] string LocalFile, [MarshalAs(UnmanagedType.BStr), In] string RemoteFile);

        [DispId(62)]
        void FtpDisConnect();

        /// <summary>
        /// The bool marshals as VARIANT_BOOL, where true is -1 and false is 0, not as a C-style
        /// BOOL.
        /// </summary>
        [DispId(63)]
        void OfficeObjectVisable([In] bool Visible);

        [DispId(64)]
        void OfficeToolbarVisible([MarshalAs(UnmanagedType.BStr), In] string ToolbarName, [In] bool Visible);

        [DispId(65)]
        void OfficeDisplayRulers([In] bool Visible);

        [DispId(66)]
        void OfficeDisplayGridLines([In] bool Visible);

        /// <summary>
        /// The password is an optional VARIANT, so omitting it sends a missing-parameter marker
        /// instead of an empty string.
        /// </summary>
        [DispId(67)]
        void OfficeProtectDocument([MarshalAs(UnmanagedType.Struct), Optional, In] object Password);

        [DispId(68)]
        void OfficeUnProtectDocument([MarshalAs(UnmanagedType.Struct), Optional, In] object Password);

        [DispId(69)]
        void OfficeSwitchViewType([MarshalAs(UnmanagedType.Struct), In] object ViewType);

        [DispId(70)]
        void OfficeShowRevisions([In] bool bOfficeShowRevisions);

        /// <summary>
        /// ZoomFactor crosses as a plain 32-bit integer, and the shown code applies no range check.
        /// </summary>
        [DispId(71)]
        void OfficeViewZoomTo([In] int ZoomFactor);

        [DispId(72)]
        void WordCopyToClipboard();

        [DispId(73)]
        void WordCopyToClipboardAsPicture();

        [DispId(74)]
        void WordPasteFromClipboard();

        /// <summary>
        /// Enum arguments are passed as their underlying integer values, so the enum members must
        /// match the control's numbering.
        /// </summary>
        [DispId(75)]
        void WordPasteSpecialFromClipboard([In] WdPasteDataType lFormatType, [In] bool vFloatOverText);

        [DispId(76)]
        void WordInsertFile([MarshalAs(UnmanagedType.BStr), In] string FilePath);

        [DispId(77)]
        void WordInsertText([MarshalAs(UnmanagedType.BStr), In] string Text);

        [DispId(78)]
        void WordInsertPicture([MarshalAs(UnmanagedType.BStr), In] string FilePath, [In] bool InlineObject);

        [DispId(79)]
        void WordInsertBreak([In] WdBreakType BreakType);

        /// <summary>
        /// Count and Name are optional, while the two enum arguments are always required.
        /// </summary>
        [DispId(80)]
        void WordGotoItem([In] WdGoToItem What, [In] WdGoToDirection Which, [MarshalAs(UnmanagedType.Struct), Optional, In] object Count, [MarshalAs(UnmanagedType.Struct), Optional, In] object Name);

        [DispId(81)]
        void WordReplace([MarshalAs(UnmanagedType.BStr), In] string Text, [MarshalAs(UnmanagedType.BStr), In] string ReplaceText, [In] bool MatchWholeWord, [In] bool MatchCase);

        [DispId(82)]
        void WordMergeAndCompare([MarshalAs(UnmanagedType.BStr), In] string TargetFilePath);

        [DispId(83)]
        void ExcelAddWorkSheet([In] int Index);

        [DispId(84)]
        void ExcelDeleteWorkSheet([In] int Index);

        [DispId(85)]
        void ExcelActivateWorkSheet([In] int Index);

        /// <summary>
        /// Without PreserveSig, the runtime turns a failing HRESULT into an exception and returns
        /// the control's out value as the int result.
        /// </summary>
        [DispId(86)]
        int ExcelGetWorkSheetCount();

        [DispId(87)]
        void ExcelSetCellValue([In] int Column, [In] int Row, [MarshalAs(UnmanagedType.BStr), In] string Value);

        /// <summary>
        /// The returned BSTR is converted to a managed string by the marshaler. Column comes before
        /// Row in this signature, the reverse of the usual row-then-column order.
        /// </summary>
        [DispId(88)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExcelGetCellValue([In] int Column, [In] int Row);

        [DispId(89)]
        void ExcelSetRowHeight([In] int Row, [In] double Height);

        [DispId(90)]
        void ExcelSetColumnWidth([In] int Column, [In] double Width);

        [DispId(91)]
        void ExcelDeleteRow([In] int Row);

        [DispId(92)]
        void ExcelDeleteColumn([In] int Column);

        [DispId(93)]
        void ExcelInsertRow([In] int Row);

        [DispId(94)]
        void ExcelInsertColumn([In] int Column);

        [DispId(95)]
        void ExcelInsertPageBreakInRow([In] int Row);

        [DispId(96)]
        void ExcelInsertPageBreakInColumn([In] int Column);

        [DispId(97)]
        void ExcelCopyToClipboard();

        [DispId(98)]
        void ExcelPasteStringToWorksheet([MarshalAs(UnmanagedType.BStr), In] string bstText);

        /// <summary>
        /// The four bool flags are required positional arguments. Only the credentials after them
        /// may be omitted.
        /// </summary>
        [DispId(99)]
        void SlideShowOpenAndPlay([MarshalAs(UnmanagedType.Struct), In] object Document, [In] bool bFullScreen, [In] bool bShowWebToolbar, [In] bool bLoopUntilStopped, [In] bool bShowScrollBar, [MarshalAs(UnmanagedType.Struct), Optional, In] object WebUsername, [Optional, MarshalAs(UnmanagedType.Struct), In] object WebPassword);

        [DispId(100)]
        void SlideShowPlay([In] bool bFullScreen, [In] bool bShowWebToolbar, [In] bool bLoopUntilStopped, [In] bool bShowScrollBar);

        [DispId(101)]
        void SlideShowExit();

        [DispId(102)]
        void SlideGotoFirst();

        [DispId(103)]
        void SlideGotoPrevious();

        [DispId(104)]
        void SlideGotoNext();

        [DispId(105)]
        void SlideGotoLast();

        /// <summary>
        /// Without an explicit attribute, a by-value int is still marshaled in one direction, from
        /// caller to control.
        /// </summary>
        [DispId(106)]
        void SlideGotoPage(int nPage);

        [DispId(107)]
        int SlideGetCount();

        /// <summary>
        /// The path arrives as a BSTR converted to a managed string.
        /// </summary>
        [DispId(108)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTempFilePath();

        [DispId(109)]
        void ClearTempFiles();

        [DispId(110)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOpenedFileExt();

        /// <summary>
        /// The return value is the control's integer cast directly to OpenedFileType. A value with
        /// no matching enum member still arrives, just unnamed.
        /// </summary>
        [DispId(111)]
        OpenedFileType GetOpenedFileType();
    }
}
