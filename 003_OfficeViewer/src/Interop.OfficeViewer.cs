/*
 * Relays calls made on the _DOfficeViewerEvents interface to optional delegates, and defines the
 * enums that those calls and the viewer use. Each sink method checks its matching public delegate
 * field and invokes it only when one is assigned, so an event with no handler does nothing.
 * Handlers are attached by assigning those fields directly. The constructor starts every field at
 * null and the cookie at 0.
 */
namespace OfficeViewer
{
    using System.Runtime.InteropServices;
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM clients reach this
    /// object only through the interfaces it implements, here _DOfficeViewerEvents.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DOfficeViewerEvents_SinkHelper : _DOfficeViewerEvents
    {
        /// <summary>
        /// There is one delegate field per event method, and a null field makes that event a no-op.
        /// Assigning a field replaces any earlier handler instead of adding to it, unless the
        /// caller combines delegates itself.
        /// </summary>
        public _DOfficeViewerEvents_NotifyCtrlReadyEventHandler m_NotifyCtrlReadyDelegate;
        public _DOfficeViewerEvents_OnSaveCompletedEventHandler m_OnSaveCompletedDelegate;
        public _DOfficeViewerEvents_OnPrintPreviewExitEventHandler m_OnPrintPreviewExitDelegate;
        public _DOfficeViewerEvents_BeforeDocumentSavedEventHandler m_BeforeDocumentSavedDelegate;
        public _DOfficeViewerEvents_BeforeDocumentClosedEventHandler m_BeforeDocumentClosedDelegate;
        public _DOfficeViewerEvents_OnActivationChangeEventHandler m_OnActivationChangeDelegate;
        public _DOfficeViewerEvents_OnDocumentClosedEventHandler m_OnDocumentClosedDelegate;
        public _DOfficeViewerEvents_OnDocumentOpenedEventHandler m_OnDocumentOpenedDelegate;
        public _DOfficeViewerEvents_OnFileCommandEventHandler m_OnFileCommandDelegate;
        /// <summary>
        /// An integer held alongside the handlers. The constructor sets it to 0, and nothing in
        /// this class reads or changes it afterwards.
        /// </summary>
        public int m_dwCookie;
        public void NotifyCtrlReady()
        {
            if ((this.m_NotifyCtrlReadyDelegate != null))
            {
                this.m_NotifyCtrlReadyDelegate();
            }
        }

        public void OnSaveCompleted(object a, string b, string c)
        {
            if ((this.m_OnSaveCompletedDelegate != null))
            {
                this.m_OnSaveCompletedDelegate(a, b, c);
            }
        }

        public void OnPrintPreviewExit()
        {
            if ((this.m_OnPrintPreviewExitDelegate != null))
            {
                this.m_OnPrintPreviewExitDelegate();
            }
        }

        /// <summary>
        /// c is passed by ref, so whatever the handler writes to it is what the caller sees after
        /// the call returns. With no handler, c comes back unchanged.
        /// </summary>
        public void BeforeDocumentSaved(object a, string b, ref bool c)
        {
            if ((this.m_BeforeDocumentSavedDelegate != null))
            {
                this.m_BeforeDocumentSavedDelegate(a, b, ref c);
            }
        }

        /// <summary>
        /// As with BeforeDocumentSaved, b is returned to the caller as the handler leaves it, or
        /// unchanged when no handler is set.
        /// </summary>
        public void BeforeDocumentClosed(object a, ref bool b)
        {
            if ((this.m_BeforeDocumentClosedDelegate != null))
            {
                this.m_BeforeDocumentClosedDelegate(a, ref b);
            }
        }

        public void OnActivationChange(bool a)
        {
            if ((this.m_OnActivationChangeDelegate != null))
            {
                this.m_OnActivationChangeDelegate(a);
            }
        }

        public void OnDocumentClosed()
        {
            if ((this.m_OnDocumentClosedDelegate != null))
            {
                this.m_OnDocumentClosedDelegate();
            }
        }

        public void OnDocumentOpened(string a, object b)
        {
            if ((this.m_OnDocumentOpenedDelegate != null))
            {
                this.m_OnDocumentOpenedDelegate(a, b);
            }
        }

        /// <summary>
        /// b travels by ref through the handler, so a handler can change the value the caller reads
        /// back for the given command.
        /// </summary>
        public void OnFileCommand(FileCommandType a, ref bool b)
        {
            if ((this.m_OnFileCommandDelegate != null))
            {
                this.m_OnFileCommandDelegate(a, ref b);
            }
        }
        /// <summary>
        /// The constructor is internal, so instances can be created only inside this assembly. The
        /// explicit null and 0 assignments equal the fields' default values.
        /// </summary>
        internal _DOfficeViewerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_NotifyCtrlReadyDelegate = null;
            m_OnSaveCompletedDelegate = null;
            m_OnPrintPreviewExitDelegate = null;
            m_BeforeDocumentSavedDelegate = null;
            m_BeforeDocumentClosedDelegate = null;
            m_OnActivationChangeDelegate = null;
            m_OnDocumentClosedDelegate = null;
            m_OnDocumentOpenedDelegate = null;
            m_OnFileCommandDelegate = null;
        }
    }
    /// <summary>
    /// The nonzero members 1, 2 and 4 are distinct bits.
    /// </summary>
    public enum ActivationPolicy
    {
        DefaultBehavior = 0,
        KeepUIActiveOnAppDeactive = 1,
        CompDeactivateOnLostFocus = 2,
        IPDeactivateOnCompDeactive = 4,
    }
    public enum BorderStyle
    {
        BorderNone = 0,
        BorderFlat = 1,
        Border3D = 2,
        Border3DThin = 3,
    }
    public enum FileCommandType
    {
        FileNew = 0,
        FileOpen = 1,
        FileClose = 2,
        FileSave = 3,
        FileSaveAs = 4,
        FilePrint = 5,
        FilePageSetup = 6,
        FileProperties = 7,
        FilePrintPreview = 8,
    }
    public enum FrameHookPolicy
    {
        NormalBehavior = 0,
        SetOnFirstOpen = 1,
        ResetNow = 2,
        /// <summary>
        /// This is the only negative member, and it stands apart from the 0 to 2 sequence above.
        /// </summary>
        DisableHook = -1,
    }
}
