using System;
using System.Collections;
using System.Windows.Forms;
using Ixbeto.MPMM.Config;
using Qios.DevSuite.Components;

namespace Ixbeto.MPMM.UI
{
	/// <summary>
	/// Fills the page items of the main menu: the MPMM menu, Introduction, Favourites and Recent
	/// Pages. Each page item opens its page through the handler given to Init.
	/// </summary>
	public class MenuControllerEx
	{
		/// <summary>
		/// The fixed items that come before the favourite pages: Add, Organize and a separator.
		/// </summary>
		const int FIXED_FAVOURITES_ITEMS = 3;

		static QMenuEventHandler _handler;
		static MPMMMainMenuEx _menu;

		/// <summary>
		/// Remembers the handler and the menu, and fills the menu's page items.
		/// </summary>
		public static void Init(Form form, QMenuEventHandler handler, MPMMMainMenuEx menu)
		{
			_handler = handler;
			_menu = menu;
			SetUpMPMMMenu(Settings.DefaultMethodologyID);

			Document intro = DocumentController.GetDocumentByName(DocumentController.TRIAL_WELCOME_PAGE, true);
			if(intro == null)
			{
				HideIntroductionMenuItem();
			}
			else
			{
				_menu.IntroductionMenuItem.DocumentID = intro.ID;
				_menu.IntroductionMenuItem.Activated += _handler;
			}

			SetUpFavouritesMenu();
			storeRecentPages(new ArrayList(Settings.RecentPages));
		}

		/// <summary>
		/// Fills the MPMM menu with the methodology's top pages, each with its child pages.
		/// </summary>
		internal static void SetUpMPMMMenu(int methodologyID)
		{
			DocumentBaseCollection docs = DocumentController.ListAllDocuments(true);
			_menu.MPMMContentMenuItem.MenuItems.Clear();
			foreach(DocumentBase top in docs)
			{
				if(top.MethodologyID == methodologyID && top.ParentID == -1)
				{
					MPMMMenuItemEx item = createPageItem(top.Name, top.ID);
					_menu.MPMMContentMenuItem.MenuItems.Add(item);
					foreach(DocumentBase child in docs)
					{
						if(child.ParentID == top.ID)
						{
							item.MenuItems.Add(createPageItem(child.Name, child.ID));
						}
					}
				}
			}
			_menu.ContentMethodologyID = methodologyID;
		}

		static MPMMMenuItemEx createPageItem(string text, int documentID)
		{
			MPMMMenuItemEx item = new MPMMMenuItemEx();
			item.Title = text;
			item.DocumentID = documentID;
			item.Activated += _handler;
			return item;
		}

		/// <summary>
		/// Adds an item per page, labelled "name (methodology name)".
		/// </summary>
		static void addLinkItems(ToolStripItemCollection items, PageLink[] links)
		{
			foreach(PageLink link in links)
			{
				items.Add(createPageItem(string.Format("{0} ({1})", link.Name, link.MethodologyName), link.DocumentID));
			}
		}

		/// <summary>
		/// Adds the page to the favourites unless it is there already, and rebuilds the menu.
		/// </summary>
		public static void CreateFavouritesMenuItem(int docID, int methodologyID, string name, string methodologyName)
		{
			ArrayList links = new ArrayList(Settings.Favourites);
			foreach(PageLink link in links)
			{
				if(link.DocumentID == docID)
				{
					return;
				}
			}
			links.Add(new PageLink(docID, methodologyID, name, methodologyName));
			Settings.Favourites = (PageLink[])links.ToArray(typeof(PageLink));
			SetUpFavouritesMenu();
		}

		/// <summary>
		/// Rebuilds the favourite page items from the stored favourites.
		/// </summary>
		public static void SetUpFavouritesMenu()
		{
			ToolStripItemCollection items = _menu.FavouritesMenuItem.MenuItems;
			while(items.Count > FIXED_FAVOURITES_ITEMS)
			{
				items.RemoveAt(FIXED_FAVOURITES_ITEMS);
			}
			addLinkItems(items, Settings.Favourites);
		}

		/// <summary>
		/// Disables Add to Favourites, the first of the fixed items, while no page is shown.
		/// </summary>
		internal static void DisableAddToFavourites()
		{
			_menu.FavouritesMenuItem.MenuItems[0].Enabled = false;
		}

		/// <summary>
		/// Puts the page first in the recent pages, dropping its older entry.
		/// </summary>
		public static void CreateRecentPagesMenuItem(int docID, int methodologyID, string name, string methodologyName)
		{
			ArrayList links = new ArrayList();
			links.Add(new PageLink(docID, methodologyID, name, methodologyName));
			foreach(PageLink link in Settings.RecentPages)
			{
				if(link.DocumentID != docID)
				{
					links.Add(link);
				}
			}
			storeRecentPages(links);
		}

		/// <summary>
		/// Trims the recent pages to the history count of Options.
		/// </summary>
		public static void TrimRecentPagesMenu()
		{
			storeRecentPages(new ArrayList(Settings.RecentPages));
		}

		/// <summary>
		/// Stores the recent pages (newest first), trimmed to the history count, and rebuilds the
		/// menu from them.
		/// </summary>
		static void storeRecentPages(ArrayList links)
		{
			int count = Settings.HistoryPageCount;
			if(links.Count > count)
			{
				links.RemoveRange(count, links.Count - count);
			}
			PageLink[] pages = (PageLink[])links.ToArray(typeof(PageLink));
			Settings.RecentPages = pages;
			_menu.RecentPagesMenuItem.MenuItems.Clear();
			addLinkItems(_menu.RecentPagesMenuItem.MenuItems, pages);
		}

		public static void HideIntroductionMenuItem()
		{
			_menu.IntroductionMenuItem.Visible = false;
		}

		/// <summary>
		/// Stores the recent pages at close-down. They are stored whenever they change, so this
		/// only stores them once more.
		/// </summary>
		public static void DoCloseDownTasks()
		{
			TrimRecentPagesMenu();
		}
	}
}
