namespace OfficeViewerExample
{
	using System;
	using System.Windows.Forms;
	using AxOfficeViewer;
	using OfficeViewer;

	/// <summary>
	/// Puts an AxOfficeViewer on a form, subscribes to its events and calls the multicaster as the
	/// control would, printing what each handler receives. No Office viewer control is installed
	/// here (and Mono cannot host ActiveX), so the form is not shown: the calls stand in for the control.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			using (Form form = new Form())
			{
				AxOfficeViewer viewer = new AxOfficeViewer();
				viewer.Name = "viewer";
				form.Controls.Add(viewer);
				viewer.NotifyCtrlReady += (s, e) => Print(s, "NotifyCtrlReady");
				viewer.OnDocumentOpened += (s, e) => Print(s, "OnDocumentOpened " + e.file);
				viewer.OnActivationChange += (s, e) => Print(s, "OnActivationChange going active: " + e.fGoingActive);
				viewer.OnFileCommand += (s, e) => { e.cancel = e.item == FileCommandType.FilePrint; Print(s, "OnFileCommand " + e.item + ", cancel: " + e.cancel); };
				viewer.BeforeDocumentSaved += (s, e) => { e.cancel = e.location.EndsWith(".tmp"); Print(s, "BeforeDocumentSaved " + e.location + ", cancel: " + e.cancel); };
				viewer.OnSaveCompleted += (s, e) => Print(s, "OnSaveCompleted " + e.docName + " at " + e.fullFileLocation);
				viewer.OnPrintPreviewExit += (s, e) => Print(s, "OnPrintPreviewExit");
				viewer.BeforeDocumentClosed += (s, e) => { e.cancel = true; Print(s, "BeforeDocumentClosed, cancel: " + e.cancel); };
				viewer.OnDocumentClosed += (s, e) => Print(s, "OnDocumentClosed");

				_DOfficeViewerEvents control = new AxOfficeViewerEventMulticaster(viewer);
				control.NotifyCtrlReady();
				control.OnDocumentOpened("report.doc", null);
				control.OnActivationChange(true);
				bool cancel = false;
				control.OnFileCommand(FileCommandType.FilePrint, ref cancel);
				Console.WriteLine("  control reads cancel = " + cancel);
				cancel = false;
				control.BeforeDocumentSaved(null, "report.doc", ref cancel);
				Console.WriteLine("  control reads cancel = " + cancel);
				control.OnSaveCompleted(null, "report.doc", "/tmp/report.doc");
				control.OnPrintPreviewExit();
				cancel = false;
				control.BeforeDocumentClosed(null, ref cancel);
				Console.WriteLine("  control reads cancel = " + cancel + " (document stays open)");
				control.OnDocumentClosed();
			}
		}

		private static void Print(object sender, string what)
		{
			Console.WriteLine(((Control)sender).Name + ": " + what);
		}
	}
}
