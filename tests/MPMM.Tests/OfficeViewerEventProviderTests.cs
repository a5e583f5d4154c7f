/*
 * Checks the generated event provider for the office viewer control. Adding a handler looks up the
 * control's connection point for _DOfficeViewerEvents, advises a new sink helper and keeps its
 * cookie; removing the handler or disposing the provider unadvises by that cookie. FakeControl
 * acts as both container and point: it returns itself from FindConnectionPoint, records the GUIDs
 * asked for, the sinks advised and the cookies unadvised, and hands out cookies in advise order.
 * The tests call sink methods directly, as the control would, to check that events reach handlers
 * and that by-ref cancel flags come back.
 */
namespace MPMM.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using OfficeViewer;
	using Xunit;

	/// <summary>
	/// The event provider that _DOfficeViewerEvents_Event names connects sink helpers to the
	/// control's connection point; here a fake control stands in for the COM object.
	/// </summary>
	public class OfficeViewerEventProviderTests
	{
		/// <summary>
		/// A control with one connection point (or none) that records what is advised and unadvised.
		/// </summary>
		private class FakeControl : IConnectionPointContainer, IConnectionPoint
		{
			/// <summary>
			/// When set, FindConnectionPoint throws before recording anything and leaves the out
			/// value unassigned.
			/// </summary>
			public bool HasNoConnectionPoint;
			public List<Guid> Found = new List<Guid>();
			public List<object> Advised = new List<object>();
			public List<int> Unadvised = new List<int>();

			public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
			{
				if (HasNoConnectionPoint)
				{
					throw new COMException("CONNECT_E_NOCONNECTION", unchecked((int)0x80040200));
				}
				Found.Add(riid);
				ppCP = this;
			}

			public void Advise(object pUnkSink, out int pdwCookie)
			{
				Advised.Add(pUnkSink);
				// The cookie is 100 plus the count after adding, so the first advise gets 101 and
				// the second 102, letting the tests match Unadvise calls to sinks.
				pdwCookie = 100 + Advised.Count;
			}

			public void Unadvise(int dwCookie)
			{
				Unadvised.Add(dwCookie);
			}

			public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
			public void GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }
			public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotSupportedException(); }
			public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
		}

		[Fact]
		public void AddAdvisesASinkThatReachesTheHandlerAndRemoveUnadvisesIt()
		{
			FakeControl control = new FakeControl();
			_DOfficeViewerEvents_EventProvider provider = new _DOfficeViewerEvents_EventProvider(control);
			string location = null;
			_DOfficeViewerEvents_BeforeDocumentSavedEventHandler handler = (object document, string where, ref bool cancel) =>
			{
				location = where;
				cancel = true;
			};

			provider.BeforeDocumentSaved += handler;
			// The first add looks up the connection point once, by the event interface's GUID.
			Assert.Equal(new[] { typeof(_DOfficeViewerEvents).GUID }, control.Found);
			_DOfficeViewerEvents_SinkHelper sink = Assert.IsType<_DOfficeViewerEvents_SinkHelper>(Assert.Single(control.Advised));
			Assert.Equal(101, sink.m_dwCookie);

			bool cancelled = false;
			((_DOfficeViewerEvents)sink).BeforeDocumentSaved(null, "/docs/a.doc", ref cancelled);
			Assert.Equal("/docs/a.doc", location);
			Assert.True(cancelled);

			// A handler never added changes nothing; the added one is unadvised by its own cookie.
			provider.BeforeDocumentSaved -= (object document, string where, ref bool cancel) => { };
			Assert.Empty(control.Unadvised);
			provider.BeforeDocumentSaved -= handler;
			Assert.Equal(new[] { 101 }, control.Unadvised);
		}

		[Fact]
		public void EachHandlerHasItsOwnSinkAndDisposeUnadvisesAll()
		{
			FakeControl control = new FakeControl();
			_DOfficeViewerEvents_EventProvider provider = new _DOfficeViewerEvents_EventProvider(control);
			List<string> calls = new List<string>();
			provider.NotifyCtrlReady += () => calls.Add("ready");
			provider.OnFileCommand += (FileCommandType item, ref bool cancel) => calls.Add(item.ToString());

			// Two handlers need only one lookup, yet each gets its own sink and cookie.
			Assert.Single(control.Found);
			Assert.Equal(2, control.Advised.Count);
			bool cancelled = false;
			// Both sinks receive both calls, but each forwards only its own event, so every call
			// is recorded exactly once.
			foreach (_DOfficeViewerEvents sink in control.Advised)
			{
				sink.NotifyCtrlReady();
				sink.OnFileCommand(FileCommandType.FileSave, ref cancelled);
			}
			Assert.Equal(new[] { "ready", "FileSave" }, calls);
			Assert.False(cancelled);

			provider.Dispose();
			Assert.Equal(new[] { 101, 102 }, control.Unadvised);
		}

		[Fact]
		public void AddFailsWhenTheControlHasNoConnectionPoint()
		{
			FakeControl control = new FakeControl { HasNoConnectionPoint = true };
			_DOfficeViewerEvents_EventProvider provider = new _DOfficeViewerEvents_EventProvider(control);

			// Adding passes on the COMException from FindConnectionPoint; no sink is advised, so
			// Dispose has nothing to unadvise.
			Assert.Throws<COMException>(() => provider.OnDocumentClosed += () => { });
			Assert.Empty(control.Advised);
			provider.Dispose();
			Assert.Empty(control.Unadvised);
		}
	}
}
