/*
 * Forwards events from the OfficeViewer `_DOfficeViewerEvents` interface to the AxOfficeViewer
 * wrapper. Each interface method packs its arguments into an event-argument object, or a new
 * EventArgs when there are none. It then calls the matching Raise method on the parent, with the
 * parent as sender. For callbacks with a ref cancel flag, the incoming value is copied into the
 * argument object before raising and read back afterward, so handlers can change the caller's
 * flag.
 */
namespace AxOfficeViewer
{
	using System;
	using OfficeViewer;
		
	/// <summary>
	/// Holds the values OnSaveCompleted receives; its public fields let handlers read them
	/// directly.
	/// </summary>
	public class _DOfficeViewerEvents_OnSaveCompletedEvent
	{
		public object document;
		public string docName;
		public string fullFileLocation;
		public _DOfficeViewerEvents_OnSaveCompletedEvent(object document,string docName,string fullFileLocation)
		{
			this.document = document;
			this.docName = docName;
			this.fullFileLocation = fullFileLocation;
		}
		
	}
		
		
	public class _DOfficeViewerEvents_BeforeDocumentSavedEvent
	{
		public object document;
		public string location;
		/// <summary>
		/// Starts as the caller's flag; BeforeDocumentSaved copies whatever value it holds after
		/// the handlers run back to the caller.
		/// </summary>
		public bool cancel;
		public _DOfficeViewerEvents_BeforeDocumentSavedEvent(object document,string location,bool cancel)
		{
			this.document = document;
			this.location = location;
			this.cancel = cancel;
		}
		
	}
		
		
	public class _DOfficeViewerEvents_BeforeDocumentClosedEvent
	{
		public object document;
		/// <summary>
		/// Read back into the caller's ref flag by BeforeDocumentClosed once handlers return.
		/// </summary>
		public bool cancel;
		public _DOfficeViewerEvents_BeforeDocumentClosedEvent(object document,bool cancel)
		{
			this.document = document;
			this.cancel = cancel;
		}
		
	}
		
		
	public class _DOfficeViewerEvents_OnActivationChangeEvent
	{
		/// <summary>
		/// Passed through unchanged from OnActivationChange; nothing reads it back.
		/// </summary>
		public bool fGoingActive;
		public _DOfficeViewerEvents_OnActivationChangeEvent(bool fGoingActive)
		{
			this.fGoingActive = fGoingActive;
		}
		
	}
		
		
	public class _DOfficeViewerEvents_OnDocumentOpenedEvent
	{
		public string file;
		public object document;
		public _DOfficeViewerEvents_OnDocumentOpenedEvent(string file,object document)
		{
			this.file = file;
			this.document = document;
		}
		
	}
		
		
	public class _DOfficeViewerEvents_OnFileCommandEvent
	{
		public FileCommandType item;
		/// <summary>
		/// Read back by OnFileCommand, so a handler can set it to change the caller's flag for this
		/// FileCommandType item.
		/// </summary>
		public bool cancel;
		public _DOfficeViewerEvents_OnFileCommandEvent(FileCommandType item,bool cancel)
		{
			this.item = item;
			this.cancel = cancel;
		}
		
	}
		
	public class AxOfficeViewerEventMulticaster:_DOfficeViewerEvents
	{
		/// <summary>
		/// Every callback raises through this field; the constructor accepts null, and a null
		/// parent makes each callback throw a NullReferenceException.
		/// </summary>
		private AxOfficeViewer parent = null;
		public AxOfficeViewerEventMulticaster(AxOfficeViewer parent)
		{
			this.parent = parent;
		}

		
		public virtual void NotifyCtrlReady()
		{
			// Events without data get a fresh EventArgs on each call.
			EventArgs e = new EventArgs();
			this.parent.RaiseOnNotifyCtrlReady(this.parent, e);
		}

		
		public virtual void OnSaveCompleted(object document,string docName,string fullFileLocation)
		{
			_DOfficeViewerEvents_OnSaveCompletedEvent e = new _DOfficeViewerEvents_OnSaveCompletedEvent(document,docName,fullFileLocation);
			this.parent.RaiseOnOnSaveCompleted(this.parent, e);
		}

		
		public virtual void OnPrintPreviewExit()
		{
			EventArgs e = new EventArgs();
			this.parent.RaiseOnOnPrintPreviewExit(this.parent, e);
		}

		
		public virtual void BeforeDocumentSaved(object document,string location,ref bool cancel)
		{
			_DOfficeViewerEvents_BeforeDocumentSavedEvent e = new _DOfficeViewerEvents_BeforeDocumentSavedEvent(document,location,cancel);
			this.parent.RaiseOnBeforeDocumentSaved(this.parent, e);
			// Writing back after raising lets handlers cancel. For example, the caller passes
			// false, a handler sets e.cancel to true, and the caller's flag becomes true. If no
			// handler touches it, the original false is returned.
			cancel = e.cancel;
		}

		
		public virtual void BeforeDocumentClosed(object document,ref bool cancel)
		{
			_DOfficeViewerEvents_BeforeDocumentClosedEvent e = new _DOfficeViewerEvents_BeforeDocumentClosedEvent(document,cancel);
			this.parent.RaiseOnBeforeDocumentClosed(this.parent, e);
			// Same copy-back as BeforeDocumentSaved: the last value a handler left in e.cancel
			// becomes the caller's flag.
			cancel = e.cancel;
		}

		
		public virtual void OnActivationChange(bool fGoingActive)
		{
			_DOfficeViewerEvents_OnActivationChangeEvent e = new _DOfficeViewerEvents_OnActivationChangeEvent(fGoingActive);
			this.parent.RaiseOnOnActivationChange(this.parent, e);
		}

		
		public virtual void OnDocumentClosed()
		{
			EventArgs e = new EventArgs();
			this.parent.RaiseOnOnDocumentClosed(this.parent, e);
		}

		
		public virtual void OnDocumentOpened(string file,object document)
		{
			_DOfficeViewerEvents_OnDocumentOpenedEvent e = new _DOfficeViewerEvents_OnDocumentOpenedEvent(file,document);
			this.parent.RaiseOnOnDocumentOpened(this.parent, e);
		}

		
		public virtual void OnFileCommand(FileCommandType item,ref bool cancel)
		{
			_DOfficeViewerEvents_OnFileCommandEvent e = new _DOfficeViewerEvents_OnFileCommandEvent(item,cancel);
			this.parent.RaiseOnOnFileCommand(this.parent, e);
			// Copies the handler's decision back into the caller's ref cancel.
			cancel = e.cancel;
		}
		
	}

	/// <summary>
	/// These delegates give the handler signature for each event-argument class above, taking a
	/// sender and the argument object.
	/// </summary>
	public delegate void _DOfficeViewerEvents_OnSaveCompletedEventHandler(object sender, _DOfficeViewerEvents_OnSaveCompletedEvent e);
	public delegate void _DOfficeViewerEvents_BeforeDocumentSavedEventHandler(object sender, _DOfficeViewerEvents_BeforeDocumentSavedEvent e);
	public delegate void _DOfficeViewerEvents_BeforeDocumentClosedEventHandler(object sender, _DOfficeViewerEvents_BeforeDocumentClosedEvent e);
	public delegate void _DOfficeViewerEvents_OnActivationChangeEventHandler(object sender, _DOfficeViewerEvents_OnActivationChangeEvent e);
	public delegate void _DOfficeViewerEvents_OnDocumentOpenedEventHandler(object sender, _DOfficeViewerEvents_OnDocumentOpenedEvent e);
	public delegate void _DOfficeViewerEvents_OnFileCommandEventHandler(object sender, _DOfficeViewerEvents_OnFileCommandEvent e);
}
