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
	/// Jobs 1-4: the program's start, first run, later starts and the restore of a staged backup.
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
				Assert.Equal(-1, Settings.AppWidth);
				Assert.Equal(0.50, Settings.PageInfoSplitterRatio);
				Assert.DoesNotContain("Planning turns", File.ReadAllText(Settings.UserDatasourcePath));
				Assert.True(File.Exists(Path.Combine(Settings.UserHtmlResourcesPath, "11/phases.png")));
				Assert.True(File.Exists(Path.Combine(Settings.UserHtmlResourcesPath, "MPMM.css")));
				Assert.NotNull(MethodologyController.GetMethodology(2, true));
				Assert.Equal(2, ((ContentTree)TestEnvironment.Field(main, "cTree")).Nodes.Count);
				Assert.NotNull(Application.OpenForms["MPMMTrialInfo"] ?? FindForm("MPMMTrialInfo"));
				main.Close();
			});
		}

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
