/*
 * Drives the program's start with a fresh user folder per test: building and showing MainLayoutEdu
 * runs the first-run setup, a second window reads back the saved layout and the user's data
 * source, and a backup staged through Settings.TempRestorePath is either applied at construction
 * or reported as an error. The class has no constructor, so each test calls UseNewUserFolder
 * itself before any window is built. All work runs on the shared UI thread, which disposes every
 * open form once the test action ends.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Ixbeto.MPMM;
using Ixbeto.MPMM.Config;
using Ixbeto.MPMM.UI;
using Xunit;

namespace MPMM.Tests
{
	/// <summary>
	/// The program's start, first run, later starts and the restore of a staged backup.
	/// </summary>
	public class StartupTests
	{
		[Fact]
		public void The_first_start_sets_up_the_users_data_and_opens_the_trial_window()
		{
			TestEnvironment.UseNewUserFolder();
			TestEnvironment.OnUiThread(delegate
			{
				MainLayoutEdu main = new MainLayoutEdu();
				main.Show();
				Application.DoEvents();

				Assert.Equal("MPMM - MPMM Project Management Methodology - Trial Version", main.Text);
				Assert.False(Settings.IsFirstRun);
				// Right after a first start no window size has been saved yet, and the page-info
				// split holds its starting ratio.
				Assert.Equal(-1, Settings.AppWidth);
				Assert.Equal(0.50, Settings.PageInfoSplitterRatio);
				Assert.DoesNotContain("Planning turns", File.ReadAllText(Settings.UserDatasourcePath));
				Assert.True(File.Exists(Path.Combine(Settings.UserHtmlResourcesPath, "11/phases.png")));
				Assert.True(File.Exists(Path.Combine(Settings.UserHtmlResourcesPath, "MPMM.css")));
				Assert.NotNull(MethodologyController.GetMethodology(2, true));
				Assert.Equal(2, ((ContentTree)TestEnvironment.Field(main, "cTree")).Nodes.Count);
				// The trial info form is looked up by name in OpenForms and, failing that, by its
				// type name.
				Assert.NotNull(Application.OpenForms["MPMMTrialInfo"] ?? FindForm("MPMMTrialInfo"));
				main.Close();
			});
		}

		[Fact]
		public void A_later_start_applies_the_saved_layout_and_takes_a_newer_template()
		{
			TestEnvironment.UseNewUserFolder();
			TestEnvironment.OnUiThread(delegate
			{
				MainWindow w = new MainWindow();
				w.Main.WindowState = FormWindowState.Normal;
				w.Main.Bounds = new System.Drawing.Rectangle(20, 30, 900, 650);
				w.Get<Panel>("pnlPageInfoHolder").Width = 190;
				w.Main.Close();
				// Closing saves the window width that the next start reads back.
				Assert.Equal(900, Settings.AppWidth);
				// Lowering the stored Version from 1 to 0 and renaming Glossary makes the user's
				// data look older; the next start replaces it from the template, so page 50 has
				// its name back and no update is required afterwards.
				File.WriteAllText(Settings.UserDatasourcePath, File.ReadAllText(Settings.UserDatasourcePath).Replace("<Version>1</Version>", "<Version>0</Version>").Replace("<Name>Glossary</Name>", "<Name>Old Glossary</Name>"));

				w = new MainWindow();
				Assert.Equal(new System.Drawing.Rectangle(20, 30, 900, 650), w.Main.Bounds);
				Assert.Equal(190, w.Get<Panel>("pnlPageInfoHolder").Width);
				Assert.False(DatabaseUpdateController.IsDatabaseUpdateRequired(true));
				Assert.Equal("Glossary", DocumentController.GetDocument(50).Name);
				Assert.NotNull(MethodologyController.GetMethodology(2, true));
				Assert.DoesNotContain("Planning turns", File.ReadAllText(Settings.UserDatasourcePath));
			});
		}

		[Fact]
		public void A_staged_backup_is_restored_at_the_start_or_the_start_ends_with_its_error()
		{
			TestEnvironment.UseNewUserFolder();
			TestEnvironment.OnUiThread(delegate
			{
				// The first window creates the user folders, so the staging folder can be built
				// under them.
				new MainWindow().Main.Close();
				string stage = Path.Combine(Settings.UserDataFolder, "Restore");
				Directory.CreateDirectory(Path.Combine(stage, "12"));
				File.WriteAllText(Path.Combine(stage, "12/note.txt"), "restored");
				// Backup.dat is the template data with the methodology renamed, so the new title
				// proves the backup was loaded.
				File.WriteAllText(Path.Combine(stage, "Backup.dat"), File.ReadAllText(Settings.TemplateDatasourcePath).Replace("MPMM Project Management Methodology", "Restored Methodology"));
				Settings.TempRestorePath = stage;

				MainWindow w = new MainWindow();
				Assert.Equal("MPMM - Restored Methodology - Trial Version", w.Main.Text);
				// The staged 12 folder is copied into the HTML resources, and the staging folder
				// and its setting are both cleared.
				Assert.True(File.Exists(Path.Combine(Settings.UserHtmlResourcesPath, "12/note.txt")));
				Assert.False(Directory.Exists(stage));
				Assert.Equal("", Settings.TempRestorePath);
				w.Main.Close();

				// a file left in the staging folder stops its deletion
				Directory.CreateDirectory(stage);
				// With the extra file in place, the staging folder cannot be deleted, so the start
				// reports an error instead.
				File.WriteAllText(Path.Combine(stage, "left.txt"), "");
				Settings.TempRestorePath = stage;
				string message = null;
				// The timer finds the ErrorDisplay form, reads its message and closes it, so
				// construction does not wait on the dialog.
				TestEnvironment.Answer("ErrorDisplay", delegate(Form f) { message = ((Label)TestEnvironment.Field(f, "lblMessage")).Text; });
				new MainLayoutEdu();
				Assert.StartsWith("The backup could not be restored.", message);
				Assert.True((bool)TestEnvironment.StaticField(typeof(MainLayoutEdu), "_abort"));
				// On failure the restore path is kept, and the static _abort flag is left set.
				Assert.Equal(stage, Settings.TempRestorePath);
				// _abort is static, so it is reset here to keep it from stopping later windows
				// built in the same process.
				typeof(MainLayoutEdu).GetField("_abort", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
			});
		}

		/// <summary>
		/// The OpenForms indexer matches a form's Name, so this search by type name finds a form
		/// whose Name differs; it returns the first match in open order, or null.
		/// </summary>
		static Form FindForm(string typeName)
		{
			foreach(Form form in Application.OpenForms)
			{
				if(form.GetType().Name == typeName)
				{
					return form;
				}
			}
			return null;
		}
	}
}
