using System;
using System.Windows.Forms;
using Ixbeto.MPMM.Config;
using Qios.DevSuite.Components;

namespace Ixbeto.MPMM.UI
{
	/// <summary>
	/// A menu item that opens a page; DocumentID is -1 for none.
	/// </summary>
	public class MPMMMenuItemEx : QMenuItem
	{
		private int _documentID = -1;

		public int DocumentID
		{
			get { return _documentID; }
			set { _documentID = value; }
		}
	}

	/// <summary>
	/// The main window's menu bar. Each mi...Click event is raised when its item is clicked. The
	/// page items of the MPMM, Favourites and Recent Pages menus and the Introduction item are
	/// filled by MenuControllerEx.
	/// </summary>
	public class MPMMMainMenuEx : QMainMenu
	{
		private QMenuItem miFile;
		private QMenuItem miPrint;
		private QMenuItem miPageSetup;
		private QMenuItem miExit;
		private QMenuItem miView;
		private QMenuItem miBanner;
		private QMenuItem miPageSummary;
		private QMenuItem miRelatedTopics;
		private QMenuItem miFavourites;
		private QMenuItem miAddToFavourites;
		private QMenuItem miOrganizeFavourites;
		private ToolStripSeparator sepFavourites;
		private QMenuItem miRecentPages;
		private QMenuItem miMPMM;
		private QMenuItem miTools;
		private QMenuItem miSearch;
		private QMenuItem miDocIndex;
		private QMenuItem miOptions;
		private QMenuItem miHelp;
		private QMenuItem miGoToHelp;
		private QMenuItem miTutorial;
		private MPMMMenuItemEx miIntroduction;
		private QMenuItem miAbout;

		private bool _isTrial = false;
		private int _contentMethodologyID = -1;

		/// <summary>
		/// Builds the menus for the main window. The educational menus need nothing more from the
		/// form, its button bar or the edition.
		/// </summary>
		public MPMMMainMenuEx(Form form, MPMMButtonBar buttonBar, ProductEdition edition)
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.miFile = new QMenuItem("File");
			this.miPrint = new QMenuItem("Print");
			this.miPageSetup = new QMenuItem("Page Setup...");
			this.miExit = new QMenuItem("Exit");
			this.miView = new QMenuItem("View");
			this.miBanner = new QMenuItem("Banner");
			this.miPageSummary = new QMenuItem("Page Summary");
			this.miRelatedTopics = new QMenuItem("Related Topics");
			this.miFavourites = new QMenuItem("Favourites");
			this.miAddToFavourites = new QMenuItem("Add to Favourites");
			this.miOrganizeFavourites = new QMenuItem("Organize Favourites...");
			this.sepFavourites = new ToolStripSeparator();
			this.miRecentPages = new QMenuItem("Recent Pages");
			this.miMPMM = new QMenuItem("MPMM");
			this.miTools = new QMenuItem("Tools");
			this.miSearch = new QMenuItem("Find...");
			this.miDocIndex = new QMenuItem("Document Index...");
			this.miOptions = new QMenuItem("Options...");
			this.miHelp = new QMenuItem("Help");
			this.miGoToHelp = new QMenuItem("Help");
			this.miTutorial = new QMenuItem("Tutorial");
			this.miIntroduction = new MPMMMenuItemEx();
			this.miAbout = new QMenuItem("About MPMM...");
			this.SuspendLayout();
			// 
			// miFile
			// 
			this.miFile.MenuItems.AddRange(new ToolStripItem[] {this.miPrint, this.miPageSetup, this.miExit});
			// 
			// miView: each toggle flips its own check before its handler runs
			// 
			this.miView.MenuItems.AddRange(new ToolStripItem[] {this.miBanner, this.miPageSummary, this.miRelatedTopics});
			this.miBanner.CheckOnClick = true;
			this.miPageSummary.CheckOnClick = true;
			this.miRelatedTopics.CheckOnClick = true;
			// 
			// miFavourites: the favourite pages follow the separator
			// 
			this.miFavourites.MenuItems.AddRange(new ToolStripItem[] {this.miAddToFavourites, this.miOrganizeFavourites, this.sepFavourites});
			this.miAddToFavourites.Enabled = false;
			// 
			// miTools
			// 
			this.miTools.MenuItems.AddRange(new ToolStripItem[] {this.miSearch, this.miDocIndex, this.miOptions});
			// 
			// miHelp
			// 
			this.miHelp.MenuItems.AddRange(new ToolStripItem[] {this.miGoToHelp, this.miTutorial, this.miIntroduction, this.miAbout});
			this.miIntroduction.Title = "Introduction";
			// 
			// MPMMMainMenuEx
			// 
			this.MenuItems.AddRange(new ToolStripItem[] {this.miFile, this.miView, this.miFavourites, this.miRecentPages, this.miMPMM, this.miTools, this.miHelp});
			this.ResumeLayout(false);
		}

		public event QMenuEventHandler miPrintClick
		{
			add { miPrint.Activated += value; }
			remove { miPrint.Activated -= value; }
		}

		public event QMenuEventHandler miPageSetupClick
		{
			add { miPageSetup.Activated += value; }
			remove { miPageSetup.Activated -= value; }
		}

		public event QMenuEventHandler miExitClick
		{
			add { miExit.Activated += value; }
			remove { miExit.Activated -= value; }
		}

		public event QMenuEventHandler miBannerClick
		{
			add { miBanner.Activated += value; }
			remove { miBanner.Activated -= value; }
		}

		public event QMenuEventHandler miPageSummaryClick
		{
			add { miPageSummary.Activated += value; }
			remove { miPageSummary.Activated -= value; }
		}

		public event QMenuEventHandler miRelatedTopicsClick
		{
			add { miRelatedTopics.Activated += value; }
			remove { miRelatedTopics.Activated -= value; }
		}

		public event QMenuEventHandler miAddToFavouritesClick
		{
			add { miAddToFavourites.Activated += value; }
			remove { miAddToFavourites.Activated -= value; }
		}

		public event QMenuEventHandler miOrganizeFavouritesClick
		{
			add { miOrganizeFavourites.Activated += value; }
			remove { miOrganizeFavourites.Activated -= value; }
		}

		public event QMenuEventHandler miDocIndexClick
		{
			add { miDocIndex.Activated += value; }
			remove { miDocIndex.Activated -= value; }
		}

		public event QMenuEventHandler miSearchClick
		{
			add { miSearch.Activated += value; }
			remove { miSearch.Activated -= value; }
		}

		public event QMenuEventHandler miOptionsClick
		{
			add { miOptions.Activated += value; }
			remove { miOptions.Activated -= value; }
		}

		public event QMenuEventHandler miGoToHelpClick
		{
			add { miGoToHelp.Activated += value; }
			remove { miGoToHelp.Activated -= value; }
		}

		public event QMenuEventHandler miTutorialClick
		{
			add { miTutorial.Activated += value; }
			remove { miTutorial.Activated -= value; }
		}

		public event QMenuEventHandler miAboutClick
		{
			add { miAbout.Activated += value; }
			remove { miAbout.Activated -= value; }
		}

		public QMenuItem MPMMBannerMenuItem
		{
			get { return miBanner; }
		}

		public QMenuItem MPMMPageSummaryMenuItem
		{
			get { return miPageSummary; }
		}

		public QMenuItem MPMMRelatedTopicsMenuItem
		{
			get { return miRelatedTopics; }
		}

		/// <summary>
		/// The MPMM menu: the pages of the current methodology.
		/// </summary>
		internal QMenuItem MPMMContentMenuItem
		{
			get { return miMPMM; }
		}

		internal QMenuItem FavouritesMenuItem
		{
			get { return miFavourites; }
		}

		internal QMenuItem RecentPagesMenuItem
		{
			get { return miRecentPages; }
		}

		internal MPMMMenuItemEx IntroductionMenuItem
		{
			get { return miIntroduction; }
		}

		/// <summary>
		/// The methodology the MPMM menu was last built for; -1 before it is built.
		/// </summary>
		internal int ContentMethodologyID
		{
			get { return _contentMethodologyID; }
			set { _contentMethodologyID = value; }
		}

		public bool IsTrial
		{
			get { return _isTrial; }
			set { _isTrial = value; }
		}

		/// <summary>
		/// Follows the page just shown: the MPMM menu is rebuilt when the page's methodology is
		/// another one, and Add to Favourites is enabled while a page is shown.
		/// </summary>
		public void OnDocumentChanged(Methodology m, Document doc)
		{
			if(m.ID != _contentMethodologyID)
			{
				MenuControllerEx.SetUpMPMMMenu(m.ID);
			}
			miAddToFavourites.Enabled = doc != null;
		}

		/// <summary>
		/// Disables the MPMM menu, while a page is being shown.
		/// </summary>
		public void DisableMPMMMenu()
		{
			miMPMM.Enabled = false;
		}

		public void EnableMPMMMenu()
		{
			miMPMM.Enabled = true;
		}
	}
}
