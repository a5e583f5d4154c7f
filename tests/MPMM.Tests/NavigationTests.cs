/*
 * Drives main-window navigation end to end: each test builds a MainWindow on the shared UI thread,
 * moves through it by tree selection, private link calls, tab clicks, button presses and menu
 * clicks, then reads private fields by reflection to check the viewer, panels, tabs, history and
 * settings. Steps inside a test depend on their order, because history, recent pages and open tabs
 * build up across calls. The page IDs and expected texts are those of the content that a fresh
 * user folder is set up with.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Ixbeto.MPMM;
using Ixbeto.MPMM.Config;
using Ixbeto.MPMM.UI;
using Xunit;

namespace MPMM.Tests
{
	/// <summary>
	/// Opening pages from the tree, links, tabs, history, content order,
	/// home page, recent pages, the MPMM menu, Help and Tutorial, and resizing.
	/// </summary>
	public class NavigationTests
	{
		public NavigationTests()
		{
			// xUnit builds a new instance for every test, so each test gets an empty settings
			// folder, a cleared node cache and no cached tree; without it, a home page,
			// recent-page count or open tabs set by an earlier test would change the results.
			TestEnvironment.UseNewUserFolder();
		}

		[Fact]
		public void A_page_opened_from_the_tree_fills_the_viewer_panels_tab_title_and_buttons()
		{
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				// Opening 10 first leaves nothing behind in history and no node before it in the
				// tree, so Back and Previous are off; opening 11 then turns both on.
				w.OpenFromTree(10);
				Assert.False(w.Buttons.BackEnabled);
				Assert.False(w.Buttons.PreviousEnabled);
				w.OpenFromTree(11);

				Assert.Equal(11, w.LoadedID);
				Assert.Contains("<h1>Project Initiation</h1>", File.ReadAllText(w.Viewer.LoadedUrl));
				Assert.Equal("Defining the project and its business case.", ((TextBox)TestEnvironment.Field(w.Get<PageInfoEmbossedPanel>("cSummary"), "txtSummary")).Text);
				Assert.Equal(2, ((ListBox)TestEnvironment.Field(w.Get<RelatedContentEmbossedPanel>("relDocs"), "lstRelated")).Items.Count);
				Assert.Equal(11, SectionTabsController.GetCurrentDocumentID());
				Assert.Equal("Project Initiation (MPMM)", w.MenuItem("RecentPagesMenuItem").DropDownItems[0].Text);
				// After 10 then 11 there is one page behind and one node before, and 11 is not the
				// last node, so Next is on; nothing has been undone, so Forward stays off.
				Assert.True(w.Buttons.BackEnabled && w.Buttons.PreviousEnabled && w.Buttons.NextEnabled);
				Assert.False(w.Buttons.ForwardEnabled);

				// a shortcut row shows the page it points to
				w.OpenFromTree(41);
				Assert.Equal(21, w.LoadedID);

				// a page of another methodology switches the methodology
				w.OpenFromTree(200);
				// The title follows the form "MPMM - <methodology> - Trial Version"; the switch
				// also stores methodology 2 as the default and rebuilds the MPMM content menu
				// around page 200.
				Assert.Equal("MPMM - Agile Project Delivery - Trial Version", w.Main.Text);
				Assert.Equal(2, Settings.DefaultMethodologyID);
				Assert.Equal(200, ((MPMMMenuItemEx)w.MenuItem("MPMMContentMenuItem").DropDownItems[0]).DocumentID);
			});
		}

		[Fact]
		public void Links_in_a_page_open_it_with_its_anchor_or_in_a_new_tab()
		{
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				w.OpenFromTree(11);
				// followLink is reached by reflection; the relative link is resolved against page
				// 11, the text after # is kept in _anchor, and false keeps the page in the current
				// tab, so the tree selection follows to 12.
				TestEnvironment.Call(w.Viewer, "followLink", "../12/12.htm#scope", false);
				Assert.Equal(12, w.LoadedID);
				Assert.Equal("scope", TestEnvironment.Field(w.Viewer, "_anchor"));
				Assert.Equal(12, ((Ixbeto.MPMM.UI.TreeControl.ContentTreeNode)w.Get<ContentTree>("cTree").SelectedNode).Document.ID);

				// Swapping "12" for "21" in the loaded path turns .../12/12.htm into
				// .../21/21.htm, an absolute file URI; true opens it in a new tab, taking the
				// count from 1 to 2, with the tab titled by page 21's name.
				TestEnvironment.Call(w.Viewer, "followLink", new Uri(w.Viewer.LoadedUrl.Replace("12", "21")).AbsoluteUri, true);
				SectionTabs tabs = w.Get<SectionTabs>("secTabs");
				TabControl.TabPageCollection pages = (TabControl.TabPageCollection)TestEnvironment.Call(tabs, "get_Tabs");
				Assert.Equal(2, pages.Count);
				Assert.Equal("Business Case", pages[1].Text);
				Assert.Equal(21, w.LoadedID);
			});
		}

		[Fact]
		public void Tabs_show_their_page_close_down_to_the_empty_tab_and_come_back_at_the_next_start()
		{
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				// This is what the controller reports while no page is open.
				Assert.Equal(-999, SectionTabsController.GetCurrentDocumentID());
				w.OpenFromTree(10);
				// false adds the tab without showing it, so the viewer stays on 10; true on the
				// next call switches to 50.
				SectionTabsController.AddTab("Templates", 20, false);
				Assert.Equal(10, w.LoadedID);
				SectionTabsController.AddTab("Glossary", 50, true);
				Assert.Equal(50, w.LoadedID);

				SectionTabs tabs = w.Get<SectionTabs>("secTabs");
				TabControl tabControl = (TabControl)TestEnvironment.Field(tabs, "tabMain");
				tabControl.SelectedIndex = 1;
				// DoEvents lets the work queued by the tab change run before the viewer is
				// checked.
				Application.DoEvents();
				Assert.Equal(20, w.LoadedID);
				// Closing writes the three open tabs to Settings.OpenTabs, which the next
				// MainWindow reads to rebuild them.
				w.Main.Close();
				Assert.Equal(3, Settings.OpenTabs.Length);

				w = new MainWindow();
				tabs = w.Get<SectionTabs>("secTabs");
				tabControl = (TabControl)TestEnvironment.Field(tabs, "tabMain");
				Assert.Equal(3, tabControl.TabPages.Count);
				// After the restart the first tab's page is shown, not page 20, which was selected
				// at close.
				Assert.Equal(10, w.LoadedID);
				Button close = (Button)TestEnvironment.Field(tabs, "btnClose");
				// The first two closes leave only the Glossary tab, so page 50 shows; the third
				// removes the last tab and leaves the viewer with no document.
				close.PerformClick();
				close.PerformClick();
				Assert.Equal(50, w.LoadedID);
				close.PerformClick();
				Assert.Equal(-999, SectionTabsController.GetCurrentDocumentID());
				Assert.Null(w.Viewer.LoadedDoc);
			});
		}

		[Fact]
		public void Back_and_forward_retrace_the_history_without_adding_to_it()
		{
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				w.OpenFromTree(10);
				w.OpenFromTree(11);
				w.OpenFromTree(21);
				// Two Backs from 21 reach 10, the start of history, so Back goes off; one Forward
				// returns to 11 with 21 still ahead.
				w.Press("btnBack");
				w.Press("btnBack");
				Assert.Equal(10, w.LoadedID);
				Assert.False(w.Buttons.BackEnabled);
				w.Press("btnForward");
				Assert.Equal(11, w.LoadedID);
				Assert.True(w.Buttons.ForwardEnabled);
				// Three recent entries, newest first, show that Back and Forward did not add to
				// the list.
				Assert.Equal(3, w.MenuItem("RecentPagesMenuItem").DropDownItems.Count);
				Assert.Equal("Business Case (MPMM)", w.MenuItem("RecentPagesMenuItem").DropDownItems[0].Text);

				// removing a page after the current one leaves the current page where it is
				PageController history = (PageController)TestEnvironment.Field(w.Main, "_pCont");
				history.RemoveDocument(DocumentController.GetDocument(21));
				Assert.Equal(11, history.CurrentDocument.ID);
				Assert.False(history.CanGoForward);
			});
		}

		[Fact]
		public void Next_and_previous_follow_the_tree_and_stop_at_either_end()
		{
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				// Next and Previous follow tree order: 10 to 11 and back. Page 201 is the last
				// node, so Next goes off there, and Previous from it gives 200.
				w.OpenFromTree(10);
				w.Press("btnNext");
				Assert.Equal(11, w.LoadedID);
				w.Press("btnPrevious");
				Assert.Equal(10, w.LoadedID);
				Assert.False(w.Buttons.PreviousEnabled);
				w.OpenFromTree(201);
				Assert.False(w.Buttons.NextEnabled);
				w.Press("btnPrevious");
				Assert.Equal(200, w.LoadedID);
			});
		}

		[Fact]
		public void Home_opens_the_home_page_only_while_one_is_set_and_exists()
		{
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				w.OpenFromTree(10);
				// With no home page set, Home leaves page 10 in place; with 9999, which names no
				// page, it also does nothing.
				w.Press("btnHome");
				Assert.Equal(10, w.LoadedID);
				Settings.HomeDocumentID = 21;
				w.Press("btnHome");
				Assert.Equal(21, w.LoadedID);
				Settings.HomeDocumentID = 9999;
				w.Press("btnHome");
				Assert.Equal(21, w.LoadedID);
			});
		}

		[Fact]
		public void With_one_tree_branch_a_page_of_another_branch_opens_and_the_other_branches_collapse()
		{
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				Settings.DisplayOneTreeviewBranch = true;
				w.OpenFromTree(21);
				Settings.HomeDocumentID = 50;
				w.Press("btnHome");
				Assert.Equal(50, w.LoadedID);
				Assert.Equal(50, SectionTabsController.GetCurrentDocumentID());
				ContentTree tree = w.Get<ContentTree>("cTree");
				Assert.Equal(50, ((Ixbeto.MPMM.UI.TreeControl.ContentTreeNode)tree.SelectedNode).Document.ID);
				// After the jump to 50, neither the second child of the first root nor the second
				// root may still be expanded.
				Assert.False(tree.Nodes[0].Nodes[1].IsExpanded || tree.Nodes[1].IsExpanded);
			});
		}

		[Fact]
		public void Recent_pages_are_newest_first_without_duplicates_and_trimmed_to_the_count()
		{
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				// With a count of 2, opening 10, 11, 10, 21 moves the repeated 10 to the front
				// instead of adding it twice: 21, 10, 11, trimmed to 21, 10.
				Settings.HistoryPageCount = 2;
				w.OpenFromTree(10);
				w.OpenFromTree(11);
				w.OpenFromTree(10);
				w.OpenFromTree(21);
				ToolStripItemCollection items = w.MenuItem("RecentPagesMenuItem").DropDownItems;
				Assert.Equal(2, items.Count);
				Assert.Equal("Business Case (MPMM)", items[0].Text);
				Assert.Equal("Project Life Cycle (MPMM)", items[1].Text);
				items[1].PerformClick();
				Assert.Equal(10, w.LoadedID);
			});
		}

		[Fact]
		public void The_MPMM_menu_and_Help_and_Tutorial_open_their_pages()
		{
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				ToolStripMenuItem menu = w.MenuItem("MPMMContentMenuItem");
				// The flag starts true, so the check only passes if the handler ran while the menu
				// was disabled.
				bool enabledWhileBinding = true;
				((TextBox)TestEnvironment.Field(w.Get<PageInfoEmbossedPanel>("cSummary"), "txtSummary")).TextChanged += delegate { enabledWhileBinding = menu.Enabled; };
				Assert.Equal(10, ((MPMMMenuItemEx)menu.DropDownItems[0]).DocumentID);
				((MPMMMenuItemEx)menu.DropDownItems[1]).PerformClick();
				Assert.Equal(20, w.LoadedID);
				Assert.False(enabledWhileBinding);
				Assert.True(menu.Enabled);

				((ToolStripMenuItem)TestEnvironment.Field(w.Menu, "miGoToHelp")).PerformClick();
				// The Help and Tutorial items open pages 90 and 91.
				Assert.Equal(90, w.LoadedID);
				((ToolStripMenuItem)TestEnvironment.Field(w.Menu, "miTutorial")).PerformClick();
				Assert.Equal(91, w.LoadedID);

				// a favourite whose page is gone fails without leaving the menu disabled
				Settings.Favourites = new PageLink[] { new PageLink(777, 1, "Gone", "MPMM") };
				// The favourites menu is rebuilt from Settings.Favourites; in this menu, index 3
				// is the entry for page 777. Its click throws, yet the content menu must end up
				// enabled again.
				MenuControllerEx.SetUpFavouritesMenu();
				Assert.Throws<ArgumentException>(delegate { w.MenuItem("FavouritesMenuItem").DropDownItems[3].PerformClick(); });
				Assert.True(menu.Enabled);
			});
		}

		[Fact]
		public void Resizing_keeps_the_page_info_split_and_the_minimum_widths()
		{
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				// The form is set to Normal so that the new size applies. Convert.ToInt32 rounds
				// half to even, so a holder 301 high expects a summary 150 high (150.5 rounds to
				// 150).
				w.Main.WindowState = FormWindowState.Normal;
				w.Main.Size = new System.Drawing.Size(1000, 700);
				Application.DoEvents();
				Panel holder = w.Get<Panel>("pnlPageInfoHolder");
				Assert.Equal(Convert.ToInt32(holder.Height * 0.5), w.Get<Panel>("pnlSummaryHolder").Height);

				// Making the holder wider than the shrunken window allows forces the resize logic
				// to bring it back to between 1 and 145 less than the right holder's width.
				holder.Width = 900;
				w.Main.Size = new System.Drawing.Size(820, 600);
				Application.DoEvents();
				Assert.InRange(holder.Width, 1, w.Get<Panel>("pnlRightHolder").Width - 145);
				Assert.Equal(Convert.ToInt32(holder.Height * 0.5), w.Get<Panel>("pnlSummaryHolder").Height);
			});
		}
	}
}
