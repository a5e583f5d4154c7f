// Stand-in for SHDocVw, the automation library of Internet Explorer (a host program, not present
// here): InternetExplorerClass only says on standard output which url it was asked to show.
namespace SHDocVw
{
	using System;

	/// <summary>
	/// The browser window as BrowserLauncher drives it: navigate, then make it visible.
	/// </summary>
	public interface InternetExplorer
	{
		void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers);

		bool Visible { get; set; }
	}

	/// <summary>
	/// Remembers the url to show and, once made visible, writes it to standard output.
	/// </summary>
	public class InternetExplorerClass : InternetExplorer
	{
		private string url;
		private bool visible;

		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			url = URL;
		}

		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				if (visible)
				{
					Console.WriteLine("Internet Explorer stand-in: showing " + url);
				}
			}
		}
	}
}
