/*
 * Checks that calls on the control's _DOfficeViewerEvents interface, made through an
 * AxOfficeViewerEventMulticaster wrapped around an AxOfficeViewer, raise the viewer's matching
 * .NET events with the viewer as sender and the call's arguments in the event args. One test
 * compares the whole recorded event sequence. The other follows the by-ref cancel flags: with no
 * handler they keep the caller's value, and with a handler they carry back whatever the handler
 * leaves in e.cancel.
 */
namespace MPMM.Tests
{
	using System;
	using System.Collections.Generic;
	using AxOfficeViewer;
	using OfficeViewer;
	using Xunit;

	/// <summary>
	/// Control events reach AxOfficeViewer's .NET events through AxOfficeViewerEventMulticaster,
	/// the multicaster being called as the control calls it.
	/// </summary>
	public class AxOfficeViewerTests
	{
		[Fact]
		public void EachEventReachesItsHandlerWithTheControlAsSender()
		{
			using (AxOfficeViewer viewer = new AxOfficeViewer())
			{
				List<string> calls = new List<string>();
				// The sender is asserted inside the recorder, so an event raised with any sender
				// other than the viewer fails at that event rather than only at the final
				// comparison.
				Action<object, string> record = (sender, what) =>
				{
					Assert.Same(viewer, sender);
					calls.Add(what);
				};
				viewer.NotifyCtrlReady += (s, e) => record(s, "ready");
				viewer.OnSaveCompleted += (s, e) => record(s, "saved " + e.document + " " + e.docName + " " + e.fullFileLocation);
				viewer.OnPrintPreviewExit += (s, e) => record(s, "preview exit");
				viewer.BeforeDocumentSaved += (s, e) => record(s, "saving " + e.document + " " + e.location);
				viewer.BeforeDocumentClosed += (s, e) => record(s, "closing " + e.document);
				viewer.OnActivationChange += (s, e) => record(s, "active " + e.fGoingActive);
				viewer.OnDocumentClosed += (s, e) => record(s, "closed");
				viewer.OnDocumentOpened += (s, e) => record(s, "opened " + e.file + " " + e.document);
				viewer.OnFileCommand += (s, e) => record(s, "command " + e.item);

				_DOfficeViewerEvents control = new AxOfficeViewerEventMulticaster(viewer);
				// cancel is passed by ref to three calls below and no handler in this test touches
				// e.cancel, so it must still be false at the end.
				bool cancel = false;
				control.NotifyCtrlReady();
				control.OnDocumentOpened("a.doc", "doc");
				control.OnActivationChange(true);
				control.OnFileCommand(FileCommandType.FilePrintPreview, ref cancel);
				control.OnPrintPreviewExit();
				control.BeforeDocumentSaved("doc", "/docs/a.doc", ref cancel);
				control.OnSaveCompleted("doc", "a.doc", "/docs/a.doc");
				control.BeforeDocumentClosed("doc", ref cancel);
				control.OnDocumentClosed();

				// Entries follow the call order above; for example OnActivationChange(true) yields
				// "active True" because a bool concatenates as True.
				Assert.Equal(new[] { "ready", "opened a.doc doc", "active True", "command FilePrintPreview", "preview exit",
					"saving doc /docs/a.doc", "saved doc a.doc /docs/a.doc", "closing doc", "closed" }, calls);
				Assert.False(cancel);
			}
		}

		[Fact]
		public void HandlersCancelGoesBackToTheControl()
		{
			using (AxOfficeViewer viewer = new AxOfficeViewer())
			{
				_DOfficeViewerEvents control = new AxOfficeViewerEventMulticaster(viewer);
				// closed starts true so that passing the value through can be told apart from
				// resetting it to false.
				bool saved = false, closed = true, command = false;

				// Without handlers the control's own value passes through.
				control.BeforeDocumentSaved(null, "a.doc", ref saved);
				control.BeforeDocumentClosed(null, ref closed);
				control.OnFileCommand(FileCommandType.FileSave, ref command);
				Assert.Equal(new[] { false, true, false }, new[] { saved, closed, command });

				// Each handler sees the incoming value and its answer is what the control reads back.
				List<bool> seen = new List<bool>();
				viewer.BeforeDocumentSaved += (s, e) => { seen.Add(e.cancel); e.cancel = true; };
				viewer.BeforeDocumentClosed += (s, e) => { seen.Add(e.cancel); e.cancel = false; };
				// The call below passes FileClose, so this handler answers true; seen collects
				// false, true, false, which are the values the first round left in the variables.
				viewer.OnFileCommand += (s, e) => { seen.Add(e.cancel); e.cancel = e.item == FileCommandType.FileClose; };
				control.BeforeDocumentSaved(null, "a.doc", ref saved);
				control.BeforeDocumentClosed(null, ref closed);
				control.OnFileCommand(FileCommandType.FileClose, ref command);
				Assert.Equal(new[] { false, true, false }, seen);
				Assert.Equal(new[] { true, false, true }, new[] { saved, closed, command });
			}
		}
	}
}
