using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Ixbeto.MPMM.UI.FileUtilities;

namespace Ixbeto.MPMM.Config
{
	/// <summary>
	/// The editions of MPMM.
	/// </summary>
	public enum ProductEdition
	{
		None,
		Educational
	}

	/// <summary>
	/// Actions that a trial licence may refuse, named to the BuyNow dialog.
	/// </summary>
	public enum MPMMAction
	{
		PrintDocument
	}

	/// <summary>
	/// A page remembered by the user: a favourite, a recent page or an open tab.
	/// </summary>
	public class PageLink
	{
		public int DocumentID;
		public int MethodologyID;
		public string Name;
		public string MethodologyName;

		public PageLink(int documentID, int methodologyID, string name, string methodologyName)
		{
			DocumentID = documentID;
			MethodologyID = methodologyID;
			Name = name;
			MethodologyName = methodologyName;
		}
	}

	/// <summary>
	/// The user's settings, kept in UserData.xml under LocalApplicationData/CompanyName/ProductName
	/// and saved as soon as a value is set. -1 marks a size, position or width as "not saved".
	/// </summary>
	public class Settings
	{
		/// <summary>
		/// The methodology that ships in the template database.
		/// </summary>
		public const int SystemMethodologyID = 1;

		const string FAVOURITES = "Favourites";
		const string RECENT_PAGES = "RecentPages";
		const string OPEN_TABS = "OpenTabs";

		static DataSet _data = null;
		static string _dataPath = "";
		static DateTime _dataStamp;
		static string _methodologyPackagePath = "";

		#region Storage

		/// <summary>
		/// The folder holding UserData.xml, the user's database and its html resources.
		/// </summary>
		public static string UserDataFolder
		{
			get
			{
				string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Application.CompanyName);
				return Path.Combine(path, Application.ProductName);
			}
		}

		/// <summary>
		/// Reads UserData.xml again whenever it is another file or has changed on disk.
		/// </summary>
		static DataSet load()
		{
			string path = Path.Combine(UserDataFolder, "UserData.xml");
			DateTime stamp = File.GetLastWriteTimeUtc(path);
			if(_data != null && _dataPath == path && _dataStamp == stamp)
			{
				return _data;
			}

			DataSet ds = new DataSet("UserData");
			DataTable values = ds.Tables.Add("Setting");
			values.Columns.Add("Name");
			values.Columns.Add("Value");
			DataTable links = ds.Tables.Add("PageLink");
			links.Columns.Add("List");
			links.Columns.Add("DocumentID", typeof(int));
			links.Columns.Add("MethodologyID", typeof(int));
			links.Columns.Add("Name");
			links.Columns.Add("MethodologyName");
			ds.Tables.Add("SuppressedWarning").Columns.Add("Message");
			if(File.Exists(path))
			{
				ds.ReadXml(path, XmlReadMode.IgnoreSchema);
			}

			_data = ds;
			_dataPath = path;
			_dataStamp = stamp;
			return ds;
		}

		static void save(DataSet ds)
		{
			Directory.CreateDirectory(UserDataFolder);
			ds.WriteXml(_dataPath);
			_dataStamp = File.GetLastWriteTimeUtc(_dataPath);
		}

		static string getValue(string name, string defaultValue)
		{
			foreach(DataRow row in load().Tables["Setting"].Rows)
			{
				if((string)row["Name"] == name)
				{
					return (string)row["Value"];
				}
			}
			return defaultValue;
		}

		static void setValue(string name, object value)
		{
			DataSet ds = load();
			string text = value is double ? ((double)value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
			foreach(DataRow row in ds.Tables["Setting"].Rows)
			{
				if((string)row["Name"] == name)
				{
					row["Value"] = text;
					save(ds);
					return;
				}
			}
			ds.Tables["Setting"].Rows.Add(new object[] {name, text});
			save(ds);
		}

		static int getInt(string name, int defaultValue)
		{
			return int.Parse(getValue(name, defaultValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
		}

		static bool getBool(string name, bool defaultValue)
		{
			return bool.Parse(getValue(name, defaultValue.ToString()));
		}

		static PageLink[] getLinks(string list)
		{
			DataRow[] rows = load().Tables["PageLink"].Select("List = '" + list + "'");
			PageLink[] links = new PageLink[rows.Length];
			for(int i = 0; i < rows.Length; i++)
			{
				links[i] = new PageLink((int)rows[i]["DocumentID"], (int)rows[i]["MethodologyID"], (string)rows[i]["Name"], (string)rows[i]["MethodologyName"]);
			}
			return links;
		}

		static void setLinks(string list, PageLink[] links)
		{
			DataSet ds = load();
			DataTable table = ds.Tables["PageLink"];
			foreach(DataRow row in table.Select("List = '" + list + "'"))
			{
				table.Rows.Remove(row);
			}
			foreach(PageLink link in links)
			{
				table.Rows.Add(new object[] {list, link.DocumentID, link.MethodologyID, link.Name, link.MethodologyName});
			}
			save(ds);
		}

		#endregion

		#region Window and panel layout

		public static int AppHeight
		{
			get { return getInt("AppHeight", -1); }
			set { setValue("AppHeight", value); }
		}

		public static int AppWidth
		{
			get { return getInt("AppWidth", -1); }
			set { setValue("AppWidth", value); }
		}

		public static int AppX
		{
			get { return getInt("AppX", -1); }
			set { setValue("AppX", value); }
		}

		public static int AppY
		{
			get { return getInt("AppY", -1); }
			set { setValue("AppY", value); }
		}

		public static int MethodologyManagerPanelWidth
		{
			get { return getInt("MethodologyManagerPanelWidth", -1); }
			set { setValue("MethodologyManagerPanelWidth", value); }
		}

		public static int PageInfoPanelWidth
		{
			get { return getInt("PageInfoPanelWidth", -1); }
			set { setValue("PageInfoPanelWidth", value); }
		}

		public static int PageInfoPanelHeight
		{
			get { return getInt("PageInfoPanelHeight", -1); }
			set { setValue("PageInfoPanelHeight", value); }
		}

		/// <summary>
		/// The page summary's share of the page-info panel; -1.00 when none is saved.
		/// </summary>
		public static double PageInfoSplitterRatio
		{
			get { return double.Parse(getValue("PageInfoSplitterRatio", "-1.00"), CultureInfo.InvariantCulture); }
			set { setValue("PageInfoSplitterRatio", value); }
		}

		public static bool IsBannerVisible
		{
			get { return getBool("IsBannerVisible", true); }
			set { setValue("IsBannerVisible", value); }
		}

		public static bool IsPageSummaryVisible
		{
			get { return getBool("IsPageSummaryVisible", true); }
			set { setValue("IsPageSummaryVisible", value); }
		}

		public static bool IsRelatedDocsVisible
		{
			get { return getBool("IsRelatedDocsVisible", true); }
			set { setValue("IsRelatedDocsVisible", value); }
		}

		public static bool DisplayOneTreeviewBranch
		{
			get { return getBool("DisplayOneTreeviewBranch", false); }
			set { setValue("DisplayOneTreeviewBranch", value); }
		}

		/// <summary>
		/// Whether a page opened in a new tab is brought to the front (Tab Options).
		/// </summary>
		public static bool OpenTabsInForeground
		{
			get { return getBool("OpenTabsInForeground", true); }
			set { setValue("OpenTabsInForeground", value); }
		}

		#endregion

		#region Program state

		public static bool IsFirstRun
		{
			get { return getBool("IsFirstRun", true); }
			set { setValue("IsFirstRun", value); }
		}

		public static ProductEdition ProductEdition
		{
			get { return (ProductEdition)Enum.Parse(typeof(ProductEdition), getValue("ProductEdition", "None")); }
			set { setValue("ProductEdition", value); }
		}

		public static int DefaultMethodologyID
		{
			get { return getInt("DefaultMethodologyID", SystemMethodologyID); }
			set { setValue("DefaultMethodologyID", value); }
		}

		public static string HiddenMethodologies
		{
			get { return getValue("HiddenMethodologies", ""); }
			set { setValue("HiddenMethodologies", value); }
		}

		/// <summary>
		/// The length of the recent pages menu, always inside 1..25.
		/// </summary>
		public static int HistoryPageCount
		{
			get { return Math.Max(1, Math.Min(25, getInt("HistoryPageCount", 10))); }
			set { setValue("HistoryPageCount", value); }
		}

		/// <summary>
		/// The page the Home button opens; -1 when none is set.
		/// </summary>
		public static int HomeDocumentID
		{
			get { return getInt("HomeDocumentID", -1); }
			set { setValue("HomeDocumentID", value); }
		}

		/// <summary>
		/// A folder holding a staged backup to restore at the next start; "" when none.
		/// </summary>
		public static string TempRestorePath
		{
			get { return getValue("TempRestorePath", ""); }
			set { setValue("TempRestorePath", value); }
		}

		public static PageLink[] Favourites
		{
			get { return getLinks(FAVOURITES); }
			set { setLinks(FAVOURITES, value); }
		}

		/// <summary>
		/// The recent pages, newest first.
		/// </summary>
		public static PageLink[] RecentPages
		{
			get { return getLinks(RECENT_PAGES); }
			set { setLinks(RECENT_PAGES, value); }
		}

		/// <summary>
		/// The section tabs open when the program last closed, in tab order.
		/// </summary>
		public static PageLink[] OpenTabs
		{
			get { return getLinks(OPEN_TABS); }
			set { setLinks(OPEN_TABS, value); }
		}

		#endregion

		#region Optional warnings

		/// <summary>
		/// True when the user chose not to see any message again.
		/// </summary>
		public static bool AnyDialogsSupressed()
		{
			return load().Tables["SuppressedWarning"].Rows.Count > 0;
		}

		public static bool IsWarningSuppressed(string message)
		{
			foreach(DataRow row in load().Tables["SuppressedWarning"].Rows)
			{
				if((string)row["Message"] == message)
				{
					return true;
				}
			}
			return false;
		}

		public static void SuppressWarning(string message)
		{
			DataSet ds = load();
			ds.Tables["SuppressedWarning"].Rows.Add(new object[] {message});
			save(ds);
		}

		/// <summary>
		/// Shows every optional message again.
		/// </summary>
		public static void ResetOptionalWarnings()
		{
			DataSet ds = load();
			ds.Tables["SuppressedWarning"].Rows.Clear();
			save(ds);
		}

		#endregion

		#region Databases and files

		/// <summary>
		/// The user's copy of the content database.
		/// </summary>
		public static string UserDatasourcePath
		{
			get { return Path.Combine(UserDataFolder, "MPMM.dat"); }
		}

		/// <summary>
		/// The folder the pages are written to, one subfolder per document id.
		/// </summary>
		public static string UserHtmlResourcesPath
		{
			get { return Path.Combine(UserDataFolder, "Html"); }
		}

		/// <summary>
		/// The folder the program runs from, beside MPMM.exe: it holds the template database, the
		/// methodology packages and the stylesheets.
		/// </summary>
		public static string InstallFolder
		{
			get { return AppDomain.CurrentDomain.BaseDirectory; }
		}

		/// <summary>
		/// The template database installed beside the program.
		/// </summary>
		public static string TemplateDatasourcePath
		{
			get { return Path.Combine(InstallFolder, "MPMM.dat"); }
		}

		/// <summary>
		/// The methodology package that the first run found beside the program; "" when none.
		/// </summary>
		public static string MethodologyPackagePath
		{
			get { return _methodologyPackagePath; }
		}

		/// <summary>
		/// Works out what the first run must do: copy the template database in (it ships readable,
		/// so it then needs compressing) and import a methodology package found beside the exe, in
		/// InstallFolder.
		/// </summary>
		public static void SetFirstRun(string exePath, Assembly asm, out bool methodologyFound, out bool copyFromInstall, out bool requiresCompression)
		{
			Directory.CreateDirectory(UserHtmlResourcesPath);
			copyFromInstall = File.Exists(TemplateDatasourcePath);
			requiresCompression = copyFromInstall;

			string[] packages = Directory.GetFiles(InstallFolder, "*.mpk");
			methodologyFound = packages.Length > 0;
			_methodologyPackagePath = methodologyFound ? packages[0] : "";
		}

		public static void CopyTemplateDB()
		{
			Directory.CreateDirectory(UserDataFolder);
			File.Copy(TemplateDatasourcePath, UserDatasourcePath, true);
		}

		/// <summary>
		/// Brings the newer template beside the program into the user's database: the template's
		/// rows replace the user's copies of them and its version replaces the user's, while
		/// imported methodologies stay. The import merges into the set loaded here.
		/// </summary>
		public static void OverwriteTemplateDB()
		{
			Database.Load(true).Tables["Database"].Clear();
			MethodologyController.Import(TemplateDatasourcePath);
		}

		/// <summary>
		/// Copies the stylesheets beside the program (InstallFolder) into the html resources folder.
		/// </summary>
		public static void CopyStylesheets(string exePath)
		{
			FileCopy.CopyFiles(InstallFolder, "*.css", UserHtmlResourcesPath);
		}

		public static string CreateBackupName()
		{
			return string.Format("MPMM Backup {0:yyyy-MM-dd}.pmb", DateTime.Now);
		}

		#endregion
	}
}
