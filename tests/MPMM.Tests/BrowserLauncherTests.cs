/*
 * Runs BrowserLauncher.exe under mono with a single argument line and checks its standard output
 * and exit code. A url comes back in the line InternetExplorerClass writes when it is made
 * visible, with exit code 0. An empty argument gives no output and exit code 1.
 */
namespace MPMM.Tests
{
	using System;
	using System.Diagnostics;
	using System.IO;
	using Xunit;

	/// <summary>
	/// BrowserLauncher.exe, run as Browser.Launch runs it, against the SHDocVw stand-in.
	/// </summary>
	public class BrowserLauncherTests
	{
		private static string Run(string arguments, out int exitCode)
		{
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BrowserLauncher.exe");
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments);
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			using (Process process = Process.Start(start))
			{
				// Output is drained before waiting, so the child cannot stall on a full pipe while
				// the test waits for it to exit.
				string output = process.StandardOutput.ReadToEnd();
				Assert.True(process.WaitForExit(60000));
				exitCode = process.ExitCode;
				return output;
			}
		}

		[Fact]
		public void ShowsTheUrlAndWithoutOneFails()
		{
			int exitCode;
			Assert.Equal("Internet Explorer stand-in: showing http://example.org/page.htm#top", Run("http://example.org/page.htm#top", out exitCode).Trim());
			Assert.Equal(0, exitCode);

			Assert.Equal("", Run("", out exitCode));
			Assert.Equal(1, exitCode);
		}
	}
}
