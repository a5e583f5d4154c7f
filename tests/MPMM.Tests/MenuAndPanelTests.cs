/*
 * Drives a MainWindow on the UI thread through printing, the View menu, the panel close boxes,
 * favourites and closing, and calls MainLayoutEdu's static thread-exception handler directly. Each
 * test checks both the visible controls and the values left in Settings, starting each time from a
 * fresh user folder made by the constructor.
 */
using System;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;
using Ixbeto.MPMM;
using Ixbeto.MPMM.Config;
using Ixbeto.MPMM.UI;
using Xunit;

namespace MPMM.Tests
{
	/// <summary>
	/// Printing, the View menu and the panels, favourites, closing, and the
	/// program's error handler.
	/// </summary>
	public class MenuAndPanelTests
	{
		public MenuAndPanelTests()
		{
			TestEnvironment.UseNewUserFolder();
		}

		[Fact]
		public void The_trial_prints_the_four_page_types_and_offers_BuyNow_for_the_others()
		{
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				w.OpenFromTree(50);
				System.Collections.ArrayList buyNow = TestEnvironment.Answer("BuyNow", delegate(Form f) {});
				// Page 50 is not among the types the trial prints, so Print shows BuyNow once
				// instead.
				w.Press("btnPrint");
				Assert.Single(buyNow);

				// a page that is printed goes to the default printer; where the machine has none, it
				// ends at the missing printer, and Page Setup says so instead of opening its dialog
				w.OpenFromTree(21);
				int pages = 0;
				((PrintDocument)TestEnvironment.Field(w.Viewer, "pdMain")).PrintPage += delegate { pages++; };
				// The printer error is expected as the InnerException of what Call throws, not as
				// the exception itself.
				Exception e = Record.Exception(delegate { TestEnvironment.Call(w.Main, "doPrint"); });
				bool hasPrinter = PrinterSettings.InstalledPrinters.Count > 0;
				// With a printer, printing must end without error and raise PrintPage at least
				// once; without one, it must fail on the missing printer.
				Assert.True(hasPrinter ? e == null && pages > 0 : e.InnerException is InvalidPrinterException);

				// Page Setup likewise shows its own dialog only when a printer exists, and a
				// message box otherwise.
				System.Collections.ArrayList pageSetup = TestEnvironment.Answer(hasPrinter ? "Page Setup" : "MessageBoxForm", delegate(Form f) {});
				((ToolStripMenuItem)TestEnvironment.Field(w.Menu, "miPageSetup")).PerformClick();
				Assert.Single(pageSetup);
			});
		}

		[Fact]
		public void The_View_menu_the_banner_close_box_and_the_panel_close_boxes_hide_and_show()
		{
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				Panel banner = w.Get<Panel>("topPanel");
				w.Menu.MPMMBannerMenuItem.PerformClick();
				// One click hides the banner, clears its setting and unchecks the item; the next
				// click shows the banner again.
				Assert.False(banner.Visible || Settings.IsBannerVisible || w.Menu.MPMMBannerMenuItem.Checked);
				w.Menu.MPMMBannerMenuItem.PerformClick();
				Assert.True(banner.Visible && Settings.IsBannerVisible);
				TestEnvironment.Call(w.Main, "pbBannerClose_Click", null, EventArgs.Empty);
				Assert.False(banner.Visible || Settings.IsBannerVisible);

				w.Menu.MPMMPageSummaryMenuItem.PerformClick();
				Assert.False(w.Get<Panel>("pnlSummaryHolder").Visible || Settings.IsPageSummaryVisible);
				((Button)TestEnvironment.Field(w.Get<RelatedContentEmbossedPanel>("relDocs"), "btnClose")).PerformClick();
				// The summary is already hidden, so closing related topics leaves the page info
				// holder with nothing to show, and the holder is expected to be hidden as well.
				Assert.False(w.Get<Panel>("pnlPageInfoHolder").Visible || Settings.IsRelatedDocsVisible || w.Menu.MPMMRelatedTopicsMenuItem.Checked);
				w.Menu.MPMMRelatedTopicsMenuItem.PerformClick();
				Assert.True(w.Get<Panel>("pnlPageInfoHolder").Visible && w.Get<Panel>("pnlRelDocsHolder").Visible);
				w.Menu.MPMMPageSummaryMenuItem.PerformClick();
				((Button)TestEnvironment.Field(w.Get<PageInfoEmbossedPanel>("cSummary"), "btnClose")).PerformClick();
				Assert.False(w.Get<Panel>("pnlSummaryHolder").Visible || Settings.IsPageSummaryVisible);
				w.Menu.MPMMPageSummaryMenuItem.PerformClick();

				// the splitter's ratio is kept, reapplied and saved
				Panel summary = w.Get<Panel>("pnlSummaryHolder");
				Splitter splitter = w.Get<Splitter>("splPageInfo");
				// Making the summary a quarter of the holder should give a ratio near 0.25; the
				// range allows for integer rounding of the heights.
				summary.Height = w.Get<Panel>("pnlPageInfoHolder").Height / 4;
				// Changing Height in code raises no splitter event, so OnSplitterMoved is invoked
				// to make the window record the ratio.
				TestEnvironment.Call(splitter, "OnSplitterMoved", new SplitterEventArgs(0, 0, 0, summary.Height));
				double ratio = (double)TestEnvironment.Field(w.Main, "_pageInfoRatio");
				Assert.InRange(ratio, 0.2, 0.3);
				w.Menu.MPMMBannerMenuItem.PerformClick();
				// Showing the banner again changes the holder's height, and the summary is resized
				// to the holder height times the ratio, rounded by Convert.ToInt32; for example, a
				// holder of 400 with a ratio of 0.25 gives 100.
				Assert.Equal(Convert.ToInt32(w.Get<Panel>("pnlPageInfoHolder").Height * ratio), summary.Height);
				w.Main.Close();
				Assert.Equal(ratio, Settings.PageInfoSplitterRatio);
			});
		}

		[Fact]
		public void Favourites_are_added_opened_and_deleted_through_Organize_Favourites()
		{
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				ToolStripMenuItem menu = w.MenuItem("FavouritesMenuItem");
				ToolStripMenuItem add = (ToolStripMenuItem)TestEnvironment.Field(w.Menu, "miAddToFavourites");
				w.OpenFromTree(12);
				add.PerformClick();
				w.OpenFromTree(21);
				add.PerformClick();
				add.PerformClick();
				// Three fixed entries head the menu, then one entry per favourite. The second add
				// of page 21 makes no duplicate, so the menu has 3 + 2 = 5 items and item 3 is
				// page 12.
				Assert.Equal(5, menu.DropDownItems.Count);
				menu.DropDownItems[3].PerformClick();
				Assert.Equal(12, w.LoadedID);

				// with no page shown there is nothing to add
				Button close = (Button)TestEnvironment.Field(w.Get<SectionTabs>("secTabs"), "btnClose");
				// Closing the tab is expected to leave no page shown, which disables Add until
				// page 21 is opened again.
				close.PerformClick();
				Assert.False(add.Enabled);
				w.OpenFromTree(21);
				Assert.True(add.Enabled);

				TestEnvironment.Answer("frmOrganizeFavourites", delegate(Form f)
				{
					((ListBox)TestEnvironment.Field(f, "lstFavourites")).SelectedIndex = 0;
					((Button)TestEnvironment.Field(f, "btnDelete")).PerformClick();
					((Button)TestEnvironment.Field(f, "btnOK")).PerformClick();
				});
				((ToolStripMenuItem)TestEnvironment.Field(w.Menu, "miOrganizeFavourites")).PerformClick();
				Assert.Equal(4, menu.DropDownItems.Count);
				// Deleting the first favourite, page 12, shifts page 21 into item 3 and leaves one
				// stored favourite.
				Assert.Equal("Business Case (MPMM)", menu.DropDownItems[3].Text);
				Assert.Single(Settings.Favourites);
			});
		}

		[Fact]
		public void Closing_the_window_saves_its_layout_tabs_and_recent_pages()
		{
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				w.OpenFromTree(11);
				w.Main.WindowState = FormWindowState.Normal;
				// Close stores the normal window's bounds of x 5, y 6, width 950 and height 620.
				// The reopened window reads the width back, along with page 11 as its tab and
				// recent page.
				w.Main.Bounds = new System.Drawing.Rectangle(5, 6, 950, 620);
				w.Main.Close();
				Assert.Equal(620, Settings.AppHeight);
				Assert.Equal(5, Settings.AppX);
				Assert.Equal(220, Settings.MethodologyManagerPanelWidth);
				Assert.Equal(11, Settings.OpenTabs[0].DocumentID);
				Assert.Equal(11, Settings.RecentPages[0].DocumentID);

				w = new MainWindow();
				Assert.Equal(11, w.LoadedID);
				Assert.Equal(950, w.Main.Width);
				Assert.Equal("Project Initiation (MPMM)", w.MenuItem("RecentPagesMenuItem").DropDownItems[0].Text);
			});
		}

		[Fact]
		public void A_missing_page_is_a_normal_error_that_can_be_turned_off_and_others_are_unexpected()
		{
			TestEnvironment.OnUiThread(delegate
			{
				string message = null;
				TestEnvironment.Answer("ErrorDisplay", delegate(Form f)
				{
					message = ((Label)TestEnvironment.Field(f, "lblMessage")).Text;
					((CheckBox)TestEnvironment.Field(f, "chkDoNotShow")).Checked = true;
					((Button)TestEnvironment.Field(f, "btnOK")).PerformClick();
				});
				// A missing-record message is mapped to the page-not-found text, and ticking
				// chkDoNotShow suppresses that dialog from then on.
				ThreadExceptionEventArgs missing = new ThreadExceptionEventArgs(new ArgumentException("No record exists for ID 77"));
				TestEnvironment.Call(typeof(MainLayoutEdu), "Application_ThreadException", null, missing);
				Assert.Equal("The MPMM page you are looking for cannot be found.", message);
				Assert.True(Settings.AnyDialogsSupressed());

				System.Collections.ArrayList shown = TestEnvironment.Answer("ErrorDisplay", delegate(Form f) { message = ((Label)TestEnvironment.Field(f, "lblMessage")).Text; });
				// The suppressed missing-page error shows nothing, so the only form shown is the
				// unexpected-error one for the InvalidOperationException.
				TestEnvironment.Call(typeof(MainLayoutEdu), "Application_ThreadException", null, missing);
				TestEnvironment.Call(typeof(MainLayoutEdu), "Application_ThreadException", null, new ThreadExceptionEventArgs(new InvalidOperationException("boom")));
				Assert.Single(shown);
				Assert.Equal("MPMM has experienced an unexpected error.", message);
			});
		}
	}
}
