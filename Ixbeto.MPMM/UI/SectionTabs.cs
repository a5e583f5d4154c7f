using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Dotnetrix.Controls;
using Ixbeto.MPMM.Config;

namespace Ixbeto.MPMM.UI
{
	/// <summary>
	/// The row of section tabs above the page, one tab per open page, with a close button for the
	/// current tab. TabSelected is raised when a tab is chosen.
	/// </summary>
	public class SectionTabs : UserControl
	{
		/// <summary>
		/// The document id of the "no page loaded" tab.
		/// </summary>
		internal const int NO_PAGE_ID = -999;
		internal const string NO_PAGE_TEXT = "No page loaded";

		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.Button btnClose;

		private ProductEdition _edition;
		private ContentType _selectedContentType;
		private int _nextTabID = 0;
		// set while the control changes the selection itself, so that no TabSelected is raised
		private bool _silent;

		public event TabSelectedEventHandler TabSelected;

		public SectionTabs()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.tabMain = new System.Windows.Forms.TabControl();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tabMain
			// 
			this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabMain.Location = new System.Drawing.Point(0, 0);
			this.tabMain.Name = "tabMain";
			this.tabMain.Size = new System.Drawing.Size(140, 27);
			this.tabMain.TabIndex = 0;
			this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
			// 
			// btnClose
			// 
			this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.Location = new System.Drawing.Point(140, 0);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(20, 27);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "x";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// SectionTabs
			// 
			this.Controls.Add(this.tabMain);
			this.Controls.Add(this.btnClose);
			this.Name = "SectionTabs";
			this.Size = new System.Drawing.Size(160, 27);
			this.ResumeLayout(false);
		}

		public ProductEdition Edition
		{
			get { return _edition; }
			set { _edition = value; }
		}

		public ContentType SelectedContentType
		{
			get { return _selectedContentType; }
			set { _selectedContentType = value; }
		}

		/// <summary>
		/// Selects the tab with this id without raising TabSelected.
		/// </summary>
		public void SetCurrentTab(int tabID)
		{
			foreach(SectionTab tab in tabMain.TabPages)
			{
				if(tab.TabID == tabID)
				{
					SelectTab(tab, false);
				}
			}
		}

		/// <summary>
		/// Lays the tabs out again to the width the parent leaves them.
		/// </summary>
		public void ReloadTabs()
		{
			if(Parent != null)
			{
				Width = Parent.ClientSize.Width - Left - 4;
			}
		}

		internal TabControl.TabPageCollection Tabs
		{
			get { return tabMain.TabPages; }
		}

		internal SectionTab CurrentTab
		{
			get { return (SectionTab)tabMain.SelectedTab; }
		}

		/// <summary>
		/// Adds a tab after the others, with the next tab id.
		/// </summary>
		internal SectionTab AddTab(string name, int documentID)
		{
			SectionTab tab = new SectionTab();
			tab.TabID = _nextTabID++;
			tab.DocumentID = documentID;
			tab.Text = name;
			_silent = true;
			tabMain.TabPages.Add(tab);
			_silent = false;
			return tab;
		}

		internal void SelectTab(SectionTab tab, bool raise)
		{
			_silent = true;
			tabMain.SelectedTab = tab;
			_silent = false;
			if(raise && TabSelected != null)
			{
				TabSelected(new TabSelectedEventArgs(tab.DocumentID, tab.TabID));
			}
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			if(Parent != null)
			{
				Parent.Resize += new EventHandler(this.parent_Resize);
			}
		}

		private void parent_Resize(object sender, EventArgs e)
		{
			ReloadTabs();
		}

		private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(!_silent && CurrentTab != null)
			{
				SelectTab(CurrentTab, true);
			}
		}

		/// <summary>
		/// Closes the current tab and selects its neighbour; the last tab closed leaves a
		/// "no page loaded" tab.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			int index = tabMain.SelectedIndex;
			_silent = true;
			tabMain.TabPages.RemoveAt(index);
			_silent = false;
			if(tabMain.TabPages.Count == 0)
			{
				AddTab(NO_PAGE_TEXT, NO_PAGE_ID);
			}
			SelectTab((SectionTab)tabMain.TabPages[Math.Min(index, tabMain.TabPages.Count - 1)], true);
		}
	}

	/// <summary>
	/// A section tab: the page it shows and its own id.
	/// </summary>
	internal class SectionTab : TabPageEX
	{
		internal int TabID;
		internal int DocumentID;
	}

	/// <summary>
	/// Holds the program's section tabs: restores, adds, updates and stores the open tabs.
	/// </summary>
	public class SectionTabsController
	{
		private static SectionTabs _tabs;

		/// <summary>
		/// Restores the tabs open at the last close (or one "no page loaded" tab), then selects the
		/// first and raises TabSelected for it.
		/// </summary>
		public static void Init(SectionTabs tabs)
		{
			_tabs = tabs;
			foreach(PageLink link in Settings.OpenTabs)
			{
				if(DocumentController.DocumentExists(link.DocumentID, true))
				{
					tabs.AddTab(link.Name, link.DocumentID);
				}
			}
			if(tabs.Tabs.Count == 0)
			{
				tabs.AddTab(SectionTabs.NO_PAGE_TEXT, SectionTabs.NO_PAGE_ID);
			}
			tabs.SelectTab((SectionTab)tabs.Tabs[0], true);
		}

		/// <summary>
		/// Adds a tab for the page; in the foreground it is selected and TabSelected raised.
		/// </summary>
		public static void AddTab(string name, int documentID, bool foreground)
		{
			SectionTab tab = _tabs.AddTab(name, documentID);
			if(foreground)
			{
				_tabs.SelectTab(tab, true);
			}
		}

		/// <summary>
		/// Makes the current tab show the page.
		/// </summary>
		public static void UpdateCurrentTab(string name, int documentID)
		{
			_tabs.CurrentTab.Text = name;
			_tabs.CurrentTab.DocumentID = documentID;
		}

		/// <summary>
		/// The current tab's page; -999 for the "no page loaded" tab.
		/// </summary>
		public static int GetCurrentDocumentID()
		{
			return _tabs.CurrentTab.DocumentID;
		}

		/// <summary>
		/// Stores the open page tabs in Settings.OpenTabs for the next start.
		/// </summary>
		public static void DoCloseDownTasks()
		{
			ArrayList links = new ArrayList();
			foreach(SectionTab tab in _tabs.Tabs)
			{
				if(DocumentController.DocumentExists(tab.DocumentID, true))
				{
					links.Add(new PageLink(tab.DocumentID, DocumentController.GetDocument(tab.DocumentID).MethodologyID, tab.Text, ""));
				}
			}
			Settings.OpenTabs = (PageLink[])links.ToArray(typeof(PageLink));
		}
	}
}
