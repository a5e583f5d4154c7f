/*
 * Opens dialogs from a MainWindow on the UI thread and works their controls. Each test hands
 * TestEnvironment.Answer a form name and a delegate that sets fields, clicks buttons and asserts
 * inside that form. It then triggers the menu item or button that shows the form and checks what
 * reached the main window and Settings. Where a form must appear a set number of times, the list
 * that Answer returns is counted.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Ixbeto.MPMM;
using Ixbeto.MPMM.Config;
using Ixbeto.MPMM.UI;
using Xheo.Licensing;
using Xunit;

namespace MPMM.Tests
{
	/// <summary>
	/// Find, the Document Index, Options, About and a registration.
	/// </summary>
	public class DialogTests
	{
		public DialogTests()
		{
			// Anything resolved against the current directory lands in this test's fresh folder.
			Environment.CurrentDirectory = TestEnvironment.UseNewUserFolder();
		}

		static Control Part(Form form, string name)
		{
			// Controls are reached by their field names on the form, not by their Text.
			return (Control)TestEnvironment.Field(form, name);
		}

		static void Click(Form form, string button)
		{
			((Button)Part(form, button)).PerformClick();
		}

		[Fact]
		public void Find_refuses_an_empty_search_and_opens_the_page_chosen()
		{
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				System.Collections.ArrayList refused = null;
				TestEnvironment.Answer("MethodologySearch", delegate(Form f)
				{
					// Find is answered while the search dialog is open, so the first click, made
					// while the text box is still empty, shows it once; refused then holds that
					// single entry.
					refused = TestEnvironment.Answer("Find", delegate(Form box) {});
					Click(f, "btnSearch");
					Part(f, "txtSearch").Text = "LIKELIHOOD";
					Click(f, "btnSearch");
					ListBox results = (ListBox)Part(f, "lstResults");
					Assert.Single(results.Items);
					results.SelectedIndex = 0;
					Click(f, "btnOK");
				});
				((ToolStripMenuItem)TestEnvironment.Field(w.Menu, "miSearch")).PerformClick();
				Assert.Single(refused);
				// The one result for LIKELIHOOD is page 31, which OK opens in the main window.
				Assert.Equal(31, w.LoadedID);
			});
		}

		[Fact]
		public void The_Document_Index_lists_the_methodologys_terms_and_opens_the_chosen_page()
		{
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				TestEnvironment.Answer("MethodologyIndex", delegate(Form f)
				{
					ListBox terms = (ListBox)Part(f, "lstTerms");
					// The index holds three terms for the methodology, and choosing scope leads to
					// page 12.
					Assert.Equal(3, terms.Items.Count);
					terms.SelectedIndex = terms.FindStringExact("scope");
					Click(f, "btnOK");
				});
				((ToolStripMenuItem)TestEnvironment.Field(w.Menu, "miDocIndex")).PerformClick();
				Assert.Equal(12, w.LoadedID);
			});
		}

		[Fact]
		public void Options_set_the_home_page_history_count_tree_and_tab_options_and_write_the_setup_report()
		{
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				w.OpenFromTree(10);
				w.OpenFromTree(11);
				// Page 21 is opened last, so btnHomePage takes it as the home page: it shows as
				// Business Case under MPMM and is later stored as HomeDocumentID 21.
				w.OpenFromTree(21);
				Settings.SuppressWarning("A message");
				Settings.IsBannerVisible = false;
				TestEnvironment.Answer("ShowSettings", delegate(Form f)
				{
					Assert.Equal("Options", f.Text);
					Assert.False(Part(f, "gbAppInfo").Visible);
					Assert.False(Part(f, "btnPageSetup").Bounds.IntersectsWith(Part(f, "btnDebugInfo").Bounds));
					Assert.Equal("No home page has been set up.", Part(f, "labMethodology").Text);
					Click(f, "btnHomePage");
					Assert.Equal("MPMM", Part(f, "labMethodology").Text);
					Assert.Equal("Business Case", Part(f, "labPage").Text);
					Click(f, "btnResetDialogs");
					Assert.False(Part(f, "btnResetDialogs").Enabled);
					Click(f, "btnShowBanner");

					TestEnvironment.Answer("TabOptions", delegate(Form t)
					{
						((CheckBox)Part(t, "chkForeground")).Checked = false;
						Click(t, "btnOK");
					});
					Click(f, "btnTabOptions");

					Click(f, "btnDebugInfo");
					Assert.Contains("User name - ", File.ReadAllText(@"C:\MPMM.txt"));
					File.Delete(@"C:\MPMM.txt");
					// The report path is now a directory, so the second write fails and the form
					// is expected to show the failure box once.
					Directory.CreateDirectory(@"C:\MPMM.txt");
					System.Collections.ArrayList failed = TestEnvironment.Answer("Failed to get debug data.", delegate(Form box) {});
					Click(f, "btnDebugInfo");
					Assert.Single(failed);

					TrackBar history = (TrackBar)Part(f, "spinHistory");
					history.Value = 2;
					// Setting TrackBar.Value in code raises no Scroll event, so the handler is
					// called by hand to update the label.
					TestEnvironment.Call(f, "spinHistory_Scroll", null, EventArgs.Empty);
					Assert.Equal("Keep last 2 pages", Part(f, "labValue").Text);
					((CheckBox)Part(f, "chktreeViewBranchOption")).Checked = true;
					Click(f, "btnClose");
				});
				w.Press("btnSettings");

				Assert.Equal(21, Settings.HomeDocumentID);
				Assert.False(Settings.AnyDialogsSupressed());
				Assert.True(Settings.IsBannerVisible && w.Get<Panel>("topPanel").Visible);
				Assert.False(Settings.OpenTabsInForeground);
				Assert.True(Settings.DisplayOneTreeviewBranch);
				// Three pages were opened and the limit is now 2, so the recent pages menu keeps
				// two items.
				Assert.Equal(2, w.MenuItem("RecentPagesMenuItem").DropDownItems.Count);
			});
		}

		[Fact]
		public void About_shows_the_trial_licence_copies_it_and_registration_is_refused()
		{
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				TestEnvironment.Answer("ShowSettings", delegate(Form f)
				{
					Assert.Equal("About MPMM", f.Text);
					Assert.Equal("MPMM - Trial Version", Part(f, "lblProductName").Text);
					Assert.Equal("TRIAL", Part(f, "lblSerialNumber").Text);
					Assert.Equal("[Not registered]", Part(f, "lblRegInfo").Text);
					Assert.StartsWith(Environment.OSVersion.ToString(), Part(f, "lblPlatformInfo").Text);

					TestEnvironment.Call(f, "lnkCopy_LinkClicked", null, null);
					Assert.StartsWith("MPMM - Trial Version v1.0.0", Clipboard.GetText());
					TestEnvironment.Call(f, "lnkSupportUrl_LinkClicked", null, null);
					TestEnvironment.Call(f, "lnkEmail_LinkClicked", null, null);

					Click(f, "btnRegister");
					// Registration refuses, so the button stays visible and the label still reads
					// not registered.
					Assert.True(Part(f, "btnRegister").Visible);
					Assert.Equal("[Not registered]", Part(f, "lblRegInfo").Text);
				});
				((ToolStripMenuItem)TestEnvironment.Field(w.Menu, "miAbout")).PerformClick();
				Assert.EndsWith(" - Trial Version", w.Main.Text);
			});
		}

		[Fact]
		public void A_successful_registration_lifts_the_trial_and_reloads_the_page()
		{
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				w.OpenFromTree(12);
				Assert.DoesNotContain("Planning turns", File.ReadAllText(w.Viewer.LoadedUrl));

				ExtendedLicense full = new ExtendedLicense(false, "A User", "An Organisation", "1234");
				// The licence provider here only ever answers a trial, so a non-trial
				// ExtendedLicense is built directly and handed to the success handler.
				TestEnvironment.Call(w.Main, "ss_RegistrationSuccessful", null, new RegistrationEventArgs(full));
				Assert.Equal("MPMM - MPMM Project Management Methodology", w.Main.Text);
				Assert.False(w.Viewer.IsTrial || w.Menu.IsTrial);
				Assert.Equal(12, w.LoadedID);
				// The same page is reloaded and now holds the phrase that the trial copy lacked.
				Assert.Contains("Planning turns", File.ReadAllText(w.Viewer.LoadedUrl));
			});
		}
	}
}
