using System;
using System.Diagnostics;
using System.IO;

namespace Ixbeto.MPMM.UI
{
	/// <summary>
	/// Opens addresses in the user's web browser.
	/// </summary>
	public class Browser
	{
		/// <summary>
		/// Runs BrowserLauncher.exe, which stands beside the program, with the address.
		/// </summary>
		public static void Launch(string url)
		{
			Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BrowserLauncher.exe"), "\"" + url + "\"");
		}
	}

	/// <summary>
	/// Tells which Windows version the program runs on.
	/// </summary>
	public class SystemVersion
	{
		public static bool IsW2K()
		{
			return isVersion(PlatformID.Win32NT, 5, 0);
		}

		public static bool IsW98()
		{
			return isVersion(PlatformID.Win32Windows, 4, 10);
		}

		public static bool IsWME()
		{
			return isVersion(PlatformID.Win32Windows, 4, 90);
		}

		private static bool isVersion(PlatformID platform, int major, int minor)
		{
			OperatingSystem os = Environment.OSVersion;
			return os.Platform == platform && os.Version.Major == major && os.Version.Minor == minor;
		}
	}
}
