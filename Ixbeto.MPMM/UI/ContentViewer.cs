using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ixbeto.MPMM.Config;

namespace Ixbeto.MPMM.UI
{
	/// <summary>
	/// Shows a page: writes its HTML beside its images under Settings.UserHtmlResourcesPath/&lt;id&gt;/
	/// and opens it in a web browser. A click on a link to another page raises ContentSelected
	/// (with Ctrl: OpenInNewTabSelected); any other link opens in the user's browser.
	/// </summary>
	public class ContentViewer : UserControl
	{
		/// <summary>
		/// Shown in a trial for a page outside the trial when TrialContent is null.
		/// </summary>
		private const string TRIAL_NOTICE = "<html><head><link rel=\"stylesheet\" type=\"text/css\" href=\"../MPMM.css\"></head>"
			+ "<body><p>This page is available in the full version of MPMM.</p></body></html>";

		private System.Windows.Forms.WebBrowser wbMain;
		private System.Drawing.Printing.PrintDocument pdMain;

		private bool _isTrial;
		private string _trialContent;
		private string _loadedUrl = "";
		private Document _loadedDoc;
		private string _anchor = "";
		// the text being printed where the web browser cannot print (Mono), and how far it got
		private string _printText;
		private int _printPos;

		public event ContentSelectedEventHandler ContentSelected;
		public event ContentOpenNewTabEventHandler OpenInNewTabSelected;

		public ContentViewer()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.wbMain = new System.Windows.Forms.WebBrowser();
			this.pdMain = new System.Drawing.Printing.PrintDocument();
			this.SuspendLayout();
			// 
			// wbMain
			// 
			this.wbMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wbMain.Location = new System.Drawing.Point(0, 0);
			this.wbMain.Name = "wbMain";
			this.wbMain.Size = new System.Drawing.Size(150, 150);
			this.wbMain.TabIndex = 0;
			this.wbMain.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.wbMain_Navigating);
			// 
			// pdMain
			// 
			this.pdMain.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pdMain_PrintPage);
			// 
			// ContentViewer
			// 
			this.Controls.Add(this.wbMain);
			this.Name = "ContentViewer";
			this.Size = new System.Drawing.Size(150, 150);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Whether pages outside the trial show TrialContent instead of their content.
		/// </summary>
		public bool IsTrial
		{
			get { return _isTrial; }
			set { _isTrial = value; }
		}

		/// <summary>
		/// The HTML shown in a trial for a page outside the trial; null for a built-in notice.
		/// </summary>
		public string TrialContent
		{
			get { return _trialContent; }
			set { _trialContent = value; }
		}

		/// <summary>
		/// The file of the page shown; "" when none.
		/// </summary>
		public string LoadedUrl
		{
			get { return _loadedUrl; }
		}

		/// <summary>
		/// The page shown; null when none.
		/// </summary>
		public Document LoadedDoc
		{
			get { return _loadedDoc; }
		}

		/// <summary>
		/// Writes the page and its missing images to its folder, shows it and gives the current
		/// section tab this page. Null shows an empty page.
		/// </summary>
		public void LoadContent(Document doc)
		{
			if(doc == null)
			{
				LoadBlankContent();
				return;
			}

			string folder = Path.Combine(Settings.UserHtmlResourcesPath, doc.ID.ToString());
			Directory.CreateDirectory(folder);
			ArrayList missing = new ArrayList();
			foreach(string name in DocumentImageController.ListNamesForDocument(doc))
			{
				if(!File.Exists(Path.Combine(folder, name)))
				{
					missing.Add(name);
				}
			}
			if(missing.Count > 0)
			{
				foreach(DocumentImage img in DocumentImageController.ListAll(doc.IsFromUserDB))
				{
					if(missing.Contains(img.FileName))
					{
						File.WriteAllBytes(Path.Combine(folder, img.FileName), img.ImageContent);
					}
				}
			}

			_loadedUrl = Path.Combine(folder, doc.ID + ".htm");
			_loadedDoc = doc;
			_anchor = "";
			if(_isTrial && !doc.IsInTrial)
			{
				File.WriteAllText(_loadedUrl, _trialContent != null ? _trialContent : TRIAL_NOTICE);
			}
			else
			{
				File.WriteAllText(_loadedUrl, doc.Content);
			}
			wbMain.Navigate(new Uri(_loadedUrl));
			SectionTabsController.UpdateCurrentTab(doc.Name, doc.ID);
		}

		/// <summary>
		/// Shows an empty page; no page is loaded afterwards, so Add to Favourites is disabled.
		/// </summary>
		public void LoadBlankContent()
		{
			_loadedDoc = null;
			_loadedUrl = "";
			_anchor = "";
			wbMain.Navigate("about:blank");
			MenuControllerEx.DisableAddToFavourites();
		}

		/// <summary>
		/// Scrolls the page shown to the anchor.
		/// </summary>
		public void GotoAnchor(string anchor)
		{
			_anchor = anchor;
			wbMain.Navigate(new Uri(new Uri(_loadedUrl).AbsoluteUri + "#" + anchor));
		}

		/// <summary>
		/// Prints the page shown. Where the web browser cannot print (Mono), prints the page's text.
		/// </summary>
		public void PrintContent()
		{
			try
			{
				wbMain.Print();
			}
			catch(NotImplementedException)
			{
				_printText = "";
				if(_loadedUrl != "")
				{
					string html = Regex.Replace(File.ReadAllText(_loadedUrl), "<head.*?</head>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
					html = Regex.Replace(html, "<(br|/p|/h\\d|/li|/tr)[^>]*>", "\n", RegexOptions.IgnoreCase);
					_printText = WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", "")).Trim();
				}
				_printPos = 0;
				pdMain.Print();
			}
		}

		/// <summary>
		/// Opens the page setup dialog for printing the page. Where the web browser has none (Mono),
		/// the WinForms dialog sets up the viewer's own printing.
		/// </summary>
		public void PageSetup()
		{
			try
			{
				wbMain.ShowPageSetupDialog();
			}
			catch(NotImplementedException)
			{
				PageSetupDialog dlg = new PageSetupDialog();
				dlg.Document = pdMain;
				dlg.ShowDialog(this);
			}
		}

		private void pdMain_PrintPage(object sender, PrintPageEventArgs e)
		{
			int chars, lines;
			string rest = _printText.Substring(_printPos);
			e.Graphics.MeasureString(rest, Font, e.MarginBounds.Size, StringFormat.GenericDefault, out chars, out lines);
			e.Graphics.DrawString(rest.Substring(0, chars), Font, Brushes.Black, e.MarginBounds, StringFormat.GenericDefault);
			_printPos += chars;
			e.HasMorePages = chars > 0 && _printPos < _printText.Length;
		}

		/// <summary>
		/// Lets the browser show the page just loaded (and its anchors); any other address is a
		/// link the user followed.
		/// </summary>
		private void wbMain_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			if(e.Url.AbsoluteUri == "about:blank" || (e.Url.IsFile && e.Url.LocalPath == _loadedUrl))
			{
				return;
			}
			e.Cancel = true;
			followLink(e.Url.AbsoluteUri, (Control.ModifierKeys & Keys.Control) == Keys.Control);
		}

		/// <summary>
		/// A link to a page (…/&lt;id&gt;/&lt;id&gt;.htm[#anchor]) raises ContentSelected, or with
		/// newTab OpenInNewTabSelected; any other link opens in the user's browser.
		/// </summary>
		private void followLink(string url, bool newTab)
		{
			string path = url;
			string anchor = "";
			int hash = url.IndexOf('#');
			if(hash >= 0)
			{
				path = url.Substring(0, hash);
				anchor = url.Substring(hash + 1);
			}

			string[] parts = path.Replace('\\', '/').Split('/');
			int id;
			if(parts.Length < 2 || (path.IndexOf("://") >= 0 && !path.StartsWith("file:"))
				|| parts[parts.Length - 1] != parts[parts.Length - 2] + ".htm" || !int.TryParse(parts[parts.Length - 2], out id))
			{
				Browser.Launch(url);
			}
			else if(newTab)
			{
				if(OpenInNewTabSelected != null)
				{
					OpenInNewTabSelected(new OpenNewTabEventArgs(id, Settings.OpenTabsInForeground));
				}
			}
			else if(ContentSelected != null)
			{
				ContentSelected(new ContentSelectedEventArgs(DocumentController.GetDocument(id), anchor));
			}
		}
	}
}
