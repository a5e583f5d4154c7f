/*
 * Declares the COM types of the Office viewer control: its outgoing dispinterface, the coclass
 * interface, a .NET event interface over the dispinterface, the provider behind those events,
 * their delegates and the enums its methods take. Adding a handler to an event of
 * _DOfficeViewerEvents_Event reaches the provider's Add. Add looks up the control's connection
 * point once, then connects a new sink helper holding just that handler. Removing the handler
 * finds the helper whose field for that event equals it and disconnects it. All nine events share
 * the provider's connection point and helper list, guarded by a lock on the provider.
 */
namespace OfficeViewer
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// The control's outgoing event interface, called through IDispatch by DispId. The GUID is a new
    /// one: no file of the type library gives it.
    /// </summary>
    [Guid("D83E686D-8BA9-4250-B774-A72F6F8FD4F3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType((short)4112)]
    [ComImport]
    public interface _DOfficeViewerEvents
    {
        /// <summary>
        /// The control invokes these methods through IDispatch by DispId, so each number must stay
        /// as the control sends it; changing one routes that event to another method or to none.
        /// </summary>
        [DispId(1)]
        void NotifyCtrlReady();

        [DispId(2)]
        void OnSaveCompleted([MarshalAs(UnmanagedType.IDispatch), In] object Document, [MarshalAs(UnmanagedType.BStr), In] string DocName, [MarshalAs(UnmanagedType.BStr), In] string FullFileLocation);

        [DispId(3)]
        void OnPrintPreviewExit();

        /// <summary>
        /// Cancel is passed both ways: the value a handler leaves in it is marshalled back to the
        /// control on return. The same holds for BeforeDocumentClosed and OnFileCommand.
        /// </summary>
        [DispId(4)]
        void BeforeDocumentSaved([MarshalAs(UnmanagedType.IDispatch), In] object Document, [MarshalAs(UnmanagedType.BStr), In] string Location, [In, Out] ref bool Cancel);

        [DispId(5)]
        void BeforeDocumentClosed([MarshalAs(UnmanagedType.IDispatch), In] object Document, [In, Out] ref bool Cancel);

        [DispId(6)]
        void OnActivationChange([In] bool fGoingActive);

        [DispId(7)]
        void OnDocumentClosed();

        [DispId(8)]
        void OnDocumentOpened([MarshalAs(UnmanagedType.BStr), In] string File, [MarshalAs(UnmanagedType.IDispatch), In] object Document);

        [DispId(9)]
        void OnFileCommand([In] FileCommandType Item, [In, Out] ref bool Cancel);
    }

    /// <summary>
    /// The coclass interface: what `new OfficeViewer()` creates is an OfficeViewerClass.
    /// </summary>
    [Guid("F70AFF97-47E4-4E45-A21A-F90C9418C37A")]
    [CoClass(typeof(OfficeViewerClass))]
    [ComImport]
    public interface OfficeViewer : _OfficeViewer, _DOfficeViewerEvents_Event
    {
    }

    /// <summary>
    /// The control's events as .NET events; the runtime hands add and remove to the provider named here.
    /// </summary>
    [ComEventInterface(typeof(_DOfficeViewerEvents), typeof(_DOfficeViewerEvents_EventProvider))]
    [TypeLibType((short)16)]
    [ComVisible(false)]
    public interface _DOfficeViewerEvents_Event
    {
        /// <summary>
        /// Adding or removing a handler on any event here is routed to the provider event of the
        /// same name, which keeps the handler in one sink helper per subscription.
        /// </summary>
        event _DOfficeViewerEvents_NotifyCtrlReadyEventHandler NotifyCtrlReady;
        event _DOfficeViewerEvents_OnSaveCompletedEventHandler OnSaveCompleted;
        event _DOfficeViewerEvents_OnPrintPreviewExitEventHandler OnPrintPreviewExit;
        event _DOfficeViewerEvents_BeforeDocumentSavedEventHandler BeforeDocumentSaved;
        event _DOfficeViewerEvents_BeforeDocumentClosedEventHandler BeforeDocumentClosed;
        event _DOfficeViewerEvents_OnActivationChangeEventHandler OnActivationChange;
        event _DOfficeViewerEvents_OnDocumentClosedEventHandler OnDocumentClosed;
        event _DOfficeViewerEvents_OnDocumentOpenedEventHandler OnDocumentOpened;
        event _DOfficeViewerEvents_OnFileCommandEventHandler OnFileCommand;
    }

    /// <summary>
    /// Connects one _DOfficeViewerEvents_SinkHelper per added handler to the control's connection
    /// point, and disconnects it when that handler is removed.
    /// </summary>
    internal sealed class _DOfficeViewerEvents_EventProvider : _DOfficeViewerEvents_Event, IDisposable
    {
        /// <summary>
        /// The control's COM object itself, as handed to the constructor.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Null until the first handler is added, and again once the last one is removed or Dispose
        /// runs. It and m_aEventSinkHelpers are set and cleared together.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// One connected helper per added handler, in order of adding; each helper has exactly one
        /// delegate field set.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        public _DOfficeViewerEvents_EventProvider(object obj)
        {
            // The cast throws InvalidCastException when obj does not implement
            // IConnectionPointContainer.
            m_ConnectionPointContainer = (IConnectionPointContainer)obj;
        }

        private void Add(Action<_DOfficeViewerEvents_SinkHelper> setDelegate)
        {
            // Add, Remove and Dispose all lock the provider, so the lookup, the list and the
            // cookies change under one lock.
            lock (this)
            {
                // The connection point is looked up only on the first Add and on the first Add
                // after a Release; the list is created with it.
                if (m_ConnectionPoint == null)
                {
                    Guid riid = typeof(_DOfficeViewerEvents).GUID;
                    // The riid is the GUID on _DOfficeViewerEvents, so it must equal the IID of
                    // the control's connection point; a failing HRESULT surfaces as an exception
                    // from this call.
                    m_ConnectionPointContainer.FindConnectionPoint(ref riid, out m_ConnectionPoint);
                    m_aEventSinkHelpers = new ArrayList();
                }
                _DOfficeViewerEvents_SinkHelper helper = new _DOfficeViewerEvents_SinkHelper();
                int cookie;
                // Advise returns the cookie that Unadvise later needs. Every Add connects a fresh
                // helper, so adding the same handler twice makes two connections and the handler
                // runs twice per event.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only now is the handler stored, in the helper's field for this event; helpers
                // made for other events keep that field null.
                setDelegate(helper);
                m_aEventSinkHelpers.Add(helper);
            }
        }

        private void Remove(Func<_DOfficeViewerEvents_SinkHelper, Delegate> getDelegate, Delegate value)
        {
            lock (this)
            {
                // Removing null, or removing from a provider with no connections, does nothing.
                if (m_aEventSinkHelpers == null || value == null)
                {
                    return;
                }
                for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
                {
                    _DOfficeViewerEvents_SinkHelper helper = (_DOfficeViewerEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Delegate equality compares target and method. A helper made for another
                    // event returns null here and fails the test, so only helpers of this event
                    // can match.
                    if (value.Equals(getDelegate(helper)))
                    {
                        // Only the first match is removed. With a handler added twice, one removal
                        // leaves one connection and the handler still runs once per event.
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (m_aEventSinkHelpers.Count == 0)
                        {
                            // With no connection left the point is dropped, so the next Add looks
                            // it up again.
                            Release();
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Lets go of the connection point once no sink is connected.
        /// </summary>
        private void Release()
        {
            // Clears references only and does not Unadvise, so Remove and Dispose disconnect
            // before calling it.
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }

        /// <summary>
        /// Disconnects every sink still connected.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                // Either nothing was ever added or every handler was already removed.
                if (m_ConnectionPoint == null)
                {
                    return;
                }
                foreach (_DOfficeViewerEvents_SinkHelper helper in m_aEventSinkHelpers)
                {
                    // Each helper is disconnected by the cookie that Add stored in it.
                    m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                }
                Release();
            }
        }

        /// <summary>
        /// Each event passes Add a setter for its own field of the helper and Remove a getter for
        /// that same field. If the two name different fields, removal will not find the handler.
        /// </summary>
        public event _DOfficeViewerEvents_NotifyCtrlReadyEventHandler NotifyCtrlReady
        {
            add { Add(h => h.m_NotifyCtrlReadyDelegate = value); }
            remove { Remove(h => h.m_NotifyCtrlReadyDelegate, value); }
        }

        public event _DOfficeViewerEvents_OnSaveCompletedEventHandler OnSaveCompleted
        {
            add { Add(h => h.m_OnSaveCompletedDelegate = value); }
            remove { Remove(h => h.m_OnSaveCompletedDelegate, value); }
        }

        public event _DOfficeViewerEvents_OnPrintPreviewExitEventHandler OnPrintPreviewExit
        {
            add { Add(h => h.m_OnPrintPreviewExitDelegate = value); }
            remove { Remove(h => h.m_OnPrintPreviewExitDelegate, value); }
        }

        public event _DOfficeViewerEvents_BeforeDocumentSavedEventHandler BeforeDocumentSaved
        {
            add { Add(h => h.m_BeforeDocumentSavedDelegate = value); }
            remove { Remove(h => h.m_BeforeDocumentSavedDelegate, value); }
        }

        public event _DOfficeViewerEvents_BeforeDocumentClosedEventHandler BeforeDocumentClosed
        {
            add { Add(h => h.m_BeforeDocumentClosedDelegate = value); }
            remove { Remove(h => h.m_BeforeDocumentClosedDelegate, value); }
        }

        public event _DOfficeViewerEvents_OnActivationChangeEventHandler OnActivationChange
        {
            add { Add(h => h.m_OnActivationChangeDelegate = value); }
            remove { Remove(h => h.m_OnActivationChangeDelegate, value); }
        }

        public event _DOfficeViewerEvents_OnDocumentClosedEventHandler OnDocumentClosed
        {
            add { Add(h => h.m_OnDocumentClosedDelegate = value); }
            remove { Remove(h => h.m_OnDocumentClosedDelegate, value); }
        }

        public event _DOfficeViewerEvents_OnDocumentOpenedEventHandler OnDocumentOpened
        {
            add { Add(h => h.m_OnDocumentOpenedDelegate = value); }
            remove { Remove(h => h.m_OnDocumentOpenedDelegate, value); }
        }

        public event _DOfficeViewerEvents_OnFileCommandEventHandler OnFileCommand
        {
            add { Add(h => h.m_OnFileCommandDelegate = value); }
            remove { Remove(h => h.m_OnFileCommandDelegate, value); }
        }
    }

    // The delegates of the control's events, in the shapes the sink helper calls them.
    public delegate void _DOfficeViewerEvents_NotifyCtrlReadyEventHandler();
    public delegate void _DOfficeViewerEvents_OnSaveCompletedEventHandler(object Document, string DocName, string FullFileLocation);
    public delegate void _DOfficeViewerEvents_OnPrintPreviewExitEventHandler();
    /// <summary>
    /// The ref parameter lets a handler change Cancel, and the caller sees the changed value after
    /// the call.
    /// </summary>
    public delegate void _DOfficeViewerEvents_BeforeDocumentSavedEventHandler(object Document, string Location, ref bool Cancel);
    public delegate void _DOfficeViewerEvents_BeforeDocumentClosedEventHandler(object Document, ref bool Cancel);
    public delegate void _DOfficeViewerEvents_OnActivationChangeEventHandler(bool fGoingActive);
    public delegate void _DOfficeViewerEvents_OnDocumentClosedEventHandler();
    public delegate void _DOfficeViewerEvents_OnDocumentOpenedEventHandler(string File, object Document);
    public delegate void _DOfficeViewerEvents_OnFileCommandEventHandler(FileCommandType Item, ref bool Cancel);

    /// <summary>
    /// The control's own dialogs, for ShowDialog.
    /// </summary>
    public enum ShowDialogType
    {
        /// <summary>
        /// The values are what the control receives, so each must stay as given.
        /// </summary>
        DialogNew = 0,
        DialogOpen = 1,
        DialogSave = 2,
        DialogSaveCopy = 3,
        DialogPrint = 4,
        DialogPageSetup = 5,
        DialogProperties = 6,
    }
    /// <summary>
    /// Clipboard formats for WordPasteSpecialFromClipboard.
    /// </summary>
    public enum WdPasteDataType
    {
        wdPasteOLEObject = 0,
        wdPasteRTF = 1,
        wdPasteText = 2,
        wdPasteMetafilePicture = 3,
        wdPasteBitmap = 4,
        /// <summary>
        /// wdPasteHTML jumps to 10; the numbers between have no member here.
        /// </summary>
        wdPasteHTML = 10,
    }
    /// <summary>
    /// Breaks WordInsertBreak can insert.
    /// </summary>
    public enum WdBreakType
    {
        /// <summary>
        /// Values start at 2 and skip 4 and 5; only the listed numbers are named.
        /// </summary>
        wdSectionBreakNextPage = 2,
        wdSectionBreakContinuous = 3,
        wdLineBreak = 6,
        wdPageBreak = 7,
        wdColumnBreak = 8,
    }
    /// <summary>
    /// What WordGotoItem moves to.
    /// </summary>
    public enum WdGoToItem
    {
        /// <summary>
        /// wdGoToBookmark is -1, below the others at 0 to 3.
        /// </summary>
        wdGoToBookmark = -1,
        wdGoToSection = 0,
        wdGoToPage = 1,
        wdGoToTable = 2,
        wdGoToLine = 3,
    }
    /// <summary>
    /// Which one WordGotoItem moves to.
    /// </summary>
    public enum WdGoToDirection
    {
        /// <summary>
        /// No member has the value 0, so a default WdGoToDirection names none of them.
        /// </summary>
        wdGoToLast = -1,
        wdGoToFirst = 1,
        wdGoToNext = 2,
        wdGoToPrevious = 3,
    }
    /// <summary>
    /// The kind of document GetOpenedFileType reports as open.
    /// </summary>
    public enum OpenedFileType
    {
        /// <summary>
        /// FileTypeNone is 0, so a default OpenedFileType means no document.
        /// </summary>
        FileTypeNone = 0,
        FileTypeWord = 1,
        FileTypeExcel = 2,
        FileTypePowerPoint = 3,
        FileTypeVisio = 4,
        FileTypeProject = 5,
    }
}
