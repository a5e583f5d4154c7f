/*
 * Hosts the viewer ActiveX control on a form and republishes its COM events as .NET events.
 * AttachInterfaces stores the control's interface in ocx. CreateSink reads ocx to connect an event
 * multicaster through a connection point cookie, so it relies on AttachInterfaces having run
 * first. DetachSink disconnects that cookie. The multicaster calls the internal RaiseOn methods,
 * each forwarding to one public event. The three overrides swallow any exception rather than pass
 * it to AxHost.
 */
namespace AxOfficeViewer
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Windows Forms host of the Office viewer control: the control's events arrive through
	/// AxOfficeViewerEventMulticaster and are raised here with this control as sender.
	/// </summary>
	[AxHost.Clsid("{6ba21c22-53a5-463f-bbe8-5cf7ffa0132b}")]
	public class AxOfficeViewer : AxHost
	{
		/// <summary>
		/// Null until AttachInterfaces succeeds.
		/// </summary>
		private OfficeViewer._OfficeViewer ocx;
		private AxOfficeViewerEventMulticaster eventMulticaster;
		/// <summary>
		/// Set only when CreateSink connects; DetachSink disconnects it.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;

		public AxOfficeViewer() : base("6ba21c22-53a5-463f-bbe8-5cf7ffa0132b")
		{
		}

		/// <summary>
		/// Events without COM arguments use EventHandler. The others take a sender and an
		/// event-argument object, not the COM parameters that the OfficeViewer delegates of the
		/// same names take.
		/// </summary>
		public event EventHandler NotifyCtrlReady;
		public event _DOfficeViewerEvents_OnSaveCompletedEventHandler OnSaveCompleted;
		public event EventHandler OnPrintPreviewExit;
		public event _DOfficeViewerEvents_BeforeDocumentSavedEventHandler BeforeDocumentSaved;
		public event _DOfficeViewerEvents_BeforeDocumentClosedEventHandler BeforeDocumentClosed;
		public event _DOfficeViewerEvents_OnActivationChangeEventHandler OnActivationChange;
		public event EventHandler OnDocumentClosed;
		public event _DOfficeViewerEvents_OnDocumentOpenedEventHandler OnDocumentOpened;
		public event _DOfficeViewerEvents_OnFileCommandEventHandler OnFileCommand;

		/// <summary>
		/// Connects a multicaster to the control's event connection point; a control that offers
		/// none leaves the events silent.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				this.eventMulticaster = new AxOfficeViewerEventMulticaster(this);
				// Any exception here leaves cookie null, which DetachSink then meets.
				this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(OfficeViewer._DOfficeViewerEvents));
			}
			catch (Exception)
			{
			}
		}

		protected override void DetachSink()
		{
			try
			{
				// When CreateSink failed, cookie is null and the exception from this call is
				// caught here.
				this.cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}

		protected override void AttachInterfaces()
		{
			try
			{
				// If the cast fails, ocx stays null.
				this.ocx = ((OfficeViewer._OfficeViewer)(this.GetOcx()));
			}
			catch (Exception)
			{
			}
		}

		internal void RaiseOnNotifyCtrlReady(object sender, EventArgs e)
		{
			// With no subscriber the event is null; the check keeps the call from throwing.
			if ((this.NotifyCtrlReady != null))
			{
				this.NotifyCtrlReady(sender, e);
			}
		}

		internal void RaiseOnOnSaveCompleted(object sender, _DOfficeViewerEvents_OnSaveCompletedEvent e)
		{
			if ((this.OnSaveCompleted != null))
			{
				this.OnSaveCompleted(sender, e);
			}
		}

		internal void RaiseOnOnPrintPreviewExit(object sender, EventArgs e)
		{
			if ((this.OnPrintPreviewExit != null))
			{
				this.OnPrintPreviewExit(sender, e);
			}
		}

		internal void RaiseOnBeforeDocumentSaved(object sender, _DOfficeViewerEvents_BeforeDocumentSavedEvent e)
		{
			if ((this.BeforeDocumentSaved != null))
			{
				this.BeforeDocumentSaved(sender, e);
			}
		}

		internal void RaiseOnBeforeDocumentClosed(object sender, _DOfficeViewerEvents_BeforeDocumentClosedEvent e)
		{
			if ((this.BeforeDocumentClosed != null))
			{
				this.BeforeDocumentClosed(sender, e);
			}
		}

		internal void RaiseOnOnActivationChange(object sender, _DOfficeViewerEvents_OnActivationChangeEvent e)
		{
			if ((this.OnActivationChange != null))
			{
				this.OnActivationChange(sender, e);
			}
		}

		internal void RaiseOnOnDocumentClosed(object sender, EventArgs e)
		{
			if ((this.OnDocumentClosed != null))
			{
				this.OnDocumentClosed(sender, e);
			}
		}

		internal void RaiseOnOnDocumentOpened(object sender, _DOfficeViewerEvents_OnDocumentOpenedEvent e)
		{
			if ((this.OnDocumentOpened != null))
			{
				this.OnDocumentOpened(sender, e);
			}
		}

		internal void RaiseOnOnFileCommand(object sender, _DOfficeViewerEvents_OnFileCommandEvent e)
		{
			if ((this.OnFileCommand != null))
			{
				this.OnFileCommand(sender, e);
			}
		}
	}
}
