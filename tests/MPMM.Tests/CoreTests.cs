/*
 * Checks the data and settings rules, each against a fresh user folder holding a copy of the
 * template database: finding pages by ID and by name, compressing stored content, the first-run
 * copy and package import, the database version check, removing the trial welcome pages, and
 * storing user settings.
 */
using System;
using System.IO;
using System.Reflection;
using Ixbeto.MPMM;
using Ixbeto.MPMM.Config;
using Xunit;

namespace MPMM.Tests
{
	/// <summary>
	/// The data and settings rules that the program rests on, each on a fresh settings folder
	/// holding a copy of the template database.
	/// </summary>
	public class CoreTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test starts from an untouched folder
		/// and database copy and none sees another test's changes.
		/// </summary>
		public CoreTests()
		{
			TestEnvironment.UseNewUserFolder();
			Settings.CopyTemplateDB();
		}

		[Fact]
		public void A_missing_page_is_refused_with_the_message_the_error_handler_knows()
		{
			// The wording is checked exactly because MenuAndPanelTests feeds the same text to
			// Application_ThreadException and expects the page-not-found message back.
			ArgumentException e = Assert.Throws<ArgumentException>(() => DocumentController.GetDocument(9999));
			Assert.Equal("No record exists for ID 9999", e.Message);
			Assert.False(DocumentController.DocumentExists(9999, true));
		}

		[Fact]
		public void Pages_are_found_by_name_and_a_missing_name_gives_null()
		{
			Assert.Equal(90, DocumentController.GetDocument("Help.htm", true).ID);
			Assert.Null(DocumentController.GetDocumentByName("Nothing.htm", true));
			Assert.Single(DocumentController.GetDocuments("Introduction.htm", false));
		}

		[Fact]
		public void Compression_hides_the_content_in_the_file_and_reads_it_back_unchanged()
		{
			// Page 12's content and the first image are read before compressing. Afterwards the
			// phrase from that content must be absent from the raw file, yet both must read back
			// unchanged.
			string before = new Document(12, true).Content;
			byte[] image = DocumentImageController.ListAll(true)[0].ImageContent;
			DocumentController.CompressBinaryContent();

			Assert.DoesNotContain("Planning turns the business case", File.ReadAllText(Settings.UserDatasourcePath));
			Assert.Equal(before, new Document(12, true).Content);
			Assert.Equal(image, DocumentImageController.ListAll(true)[0].ImageContent);
			Assert.Equal(new string[] {"phases.png"}, DocumentImageController.ListNamesForDocument(DocumentController.GetDocument(11)));
		}

		[Fact]
		public void The_first_run_copies_compresses_and_imports_the_package_found_beside_the_exe()
		{
			bool found, copy, compress;
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MPMM.exe");
			Settings.SetFirstRun(exe, Assembly.GetExecutingAssembly(), out found, out copy, out compress);
			Assert.True(found && copy && compress);
			// All three flags come back true when the package lies beside MPMM.exe, and its path
			// is then the one imported below.
			Assert.Equal("Agile.mpk", Path.GetFileName(Settings.MethodologyPackagePath));

			MethodologyController.Import(Settings.MethodologyPackagePath);
			Assert.Equal("Agile Project Delivery", MethodologyController.GetMethodology(2, true).LongName);
			Assert.Equal(2, DocumentController.GetDocument(201).MethodologyID);

		}

		[Fact]
		public void An_update_is_required_only_when_the_template_is_newer_than_the_users_copy()
		{
			Assert.False(DatabaseUpdateController.IsDatabaseUpdateRequired(true));
			// Lowering the user copy's version from 1 to 0 makes the template newer;
			// OverwriteTemplateDB then makes the two equal again, so no update is required.
			File.WriteAllText(Settings.UserDatasourcePath, File.ReadAllText(Settings.UserDatasourcePath).Replace("<Version>1</Version>", "<Version>0</Version>"));
			Assert.True(DatabaseUpdateController.IsDatabaseUpdateRequired(true));
			Settings.OverwriteTemplateDB();
			Assert.False(DatabaseUpdateController.IsDatabaseUpdateRequired(true));
		}

		[Fact]
		public void Deleting_the_trial_welcome_pages_leaves_the_other_pages()
		{
			DocumentController.DeleteTrialWelcomePages();
			Assert.Null(DocumentController.GetDocumentByName("Introduction.htm", true));
			Assert.NotNull(DocumentController.GetDocumentByName("Help.htm", true));
		}

		[Fact]
		public void Settings_start_at_their_defaults_and_keep_what_is_set()
		{
			// Before anything is set, a fresh folder reads -1 for the window width, the splitter
			// ratio and the home page.
			Assert.Equal(-1, Settings.AppWidth);
			Assert.Equal(-1.00, Settings.PageInfoSplitterRatio);
			Assert.True(Settings.IsFirstRun);
			Assert.Equal(Settings.SystemMethodologyID, Settings.DefaultMethodologyID);
			Assert.Equal(-1, Settings.HomeDocumentID);
			Assert.False(Settings.AnyDialogsSupressed());

			Settings.HistoryPageCount = 40;
			Settings.PageInfoSplitterRatio = 0.25;
			Settings.SuppressWarning("A message");
			Settings.Favourites = new PageLink[] {new PageLink(12, 1, "Project Planning", "MPMM")};
			// The ratio is found in UserData.xml straight after it is set, with no separate save
			// call.
			Assert.Contains("0.25", File.ReadAllText(Path.Combine(Settings.UserDataFolder, "UserData.xml")));
			// 40 was set but 25 is expected back, so the stored page count does not keep a value
			// that high.
			Assert.Equal(25, Settings.HistoryPageCount);
			Assert.Equal(0.25, Settings.PageInfoSplitterRatio);
			Assert.True(Settings.IsWarningSuppressed("A message") && Settings.AnyDialogsSupressed());
			Assert.Equal("Project Planning", Settings.Favourites[0].Name);
			Settings.ResetOptionalWarnings();
			Assert.False(Settings.AnyDialogsSupressed());
		}
	}
}
