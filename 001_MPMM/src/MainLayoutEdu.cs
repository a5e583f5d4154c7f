/*
 * Runs the main window of the educational edition, from licence check through startup, navigation
 * and shutdown. The constructor validates the licence and, while a splash screen is shown,
 * restores any staged backup and does first-run setup. It then restores the saved window and panel
 * layout and picks the methodology. Every way of opening a page (tree, viewer links, related
 * topics, tabs, menus, search and index dialogs) goes through bindContent, which loads the page
 * into the viewer and side panels, records it in the page history and recent list; bindTree then
 * syncs the tree. Banner and side-panel visibility and the summary/related split ratio live in
 * Settings, are applied by scalePageInfo and are written back when the form closes. The static
 * _abort flag is shared by the constructor, OnLoad and Main, so a failed startup never reaches the
 * message loop.
 */
#region Using directives

using System;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Configuration;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using Ixbeto.MPMM;
using Ixbeto.MPMM.Config;
using Ixbeto.MPMM.UI;

using Qios.DevSuite.Components;
using Ixbeto.MPMM.UI.FileUtilities;
using Ixbeto.MPMM.UI.TreeControl;
using Xheo.Licensing;
using Dotnetrix;
using Dotnetrix.Controls;

#endregion


namespace MPMM
{
	/// <summary>
	/// Main window of the educational edition.
	/// </summary>
	[LicenseProviderAttribute(typeof(ExtendedLicenseProvider))]		
	public class MainLayoutEdu : Form
	{
		/// <summary>
		/// Show commands for ShowWindowAsync; in this class only SW_SHOWMAXIMIZED is used, on the
		/// first run.
		/// </summary>
		public enum ShowWindowConstants : int
		{
			SW_HIDE				=	0,
			SW_SHOWNORMAL		=	1,
			SW_NORMAL			=	1,
			SW_SHOWMINIMIZED	=	2,
			SW_SHOWMAXIMIZED	=	3,
			SW_MAXIMIZE			=	3,
			SW_SHOWNOACTIVATE	=   4,
			SW_SHOW				=   5,
			SW_MINIMIZE			=   6,
			SW_SHOWMINNOACTIVE	=   7,
			SW_SHOWNA			=   8,
			SW_RESTORE			=   9,
			SW_SHOWDEFAULT		=  10,
			SW_FORCEMINIMIZE	=  11,
			SW_MAX				=  11
		}

		/// <summary>
		/// Posts a show command to the window's thread without waiting for it to be processed.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("User32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern int ShowWindowAsync (IntPtr hWnd,int swCommand);  

		/// <summary>
		/// Called at the end of the constructor to bring the main window in front once the splash
		/// screen has closed.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("USER32.DLL", CharSet=System.Runtime.InteropServices.CharSet.Auto,ExactSpelling=true,SetLastError=true)]
		private static extern uint SetForegroundWindow(IntPtr hwnd);  

		/// <summary>
		/// Stops drawing in the given window until it is called again with IntPtr.Zero. Each lock
		/// in this class is released with IntPtr.Zero later in the same method.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("User32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern bool LockWindowUpdate(IntPtr hWndLock);


		/// <summary>
		/// Appended to the title while the licence is a trial and later removed with
		/// string.Replace, so the text must match exactly in both places.
		/// </summary>
		const string _trialText = " - Trial Version";
		/// <summary>
		/// Handed to the settings dialog as the text it shows once registration succeeds.
		/// </summary>
		const string _regMessage = "Your registration was successful.\r\nYou now have unlimited access to all of the project management phases, activities, tasks, processes, descriptions, charts, tables and practical examples provided within this valuable product.";
		const string METHLIST_SEPARATOR = " ------------------------ ";
		const string METHLIST_MANAGELABEL = "Manage Methodologies...";
		
		/// <summary>
		/// Page history used for back and forward: bindContent records each bound page with
		/// SetCurrent, the Back and Forward buttons move through it, and printing and registration
		/// read its CurrentDocument.
		/// </summary>
		PageController			_pCont;
		private Ixbeto.MPMM.UI.ContentViewer cvMain;

		/// <summary>
		/// Static because Main reads it after the constructor returns. It is set when the licence
		/// check, a backup restore or another startup step fails, and then Main never calls
		/// Application.Run.
		/// </summary>
		static bool				_abort			= false;
		/// <summary>
		/// Set by the constructor and replaced when registration succeeds. OnLoad exits the
		/// application when it is still null.
		/// </summary>
		ExtendedLicense			_license		= null;
		/// <summary>
		/// Share of the page-info panel's height given to the page summary, for example 0.50 of 400
		/// pixels gives 200. The splitter updates it, Settings keeps it between runs, and
		/// scalePageInfo applies it.
		/// </summary>
		double _pageInfoRatio = 0.50;
		int _picTopStartX=  0;
		int _picTopStartY=  0;

		private Ixbeto.MPMM.UI.SectionTabs		secTabs;
		private TabPageEX							tabPageEX1;
		/// <summary>
		/// True until the constructor finishes, so scalePageInfo cannot bring back a hidden banner
		/// during startup layout.
		/// </summary>
		private bool								_isStartup			= true;
		private string								_userExportPath		= "";
		/// <summary>
		/// Stays -1 until the constructor reads the default methodology from Settings. bindContent
		/// compares each page's MethodologyID with it to decide whether to switch methodologies.
		/// </summary>
		private int									_methodologyID		= -1;
		private Methodology							_methodology		= null;
		private Ixbeto.MPMM.UI.ImageSplitter splMain;
		private Ixbeto.MPMM.UI.ImportMethodology	_importMeth;
		/// <summary>
		/// Last page passed to loadDoc; handed to the settings dialog when it opens.
		/// </summary>
		private Ixbeto.MPMM.Document				_currentlyLoadedDocument = null;
		private Ixbeto.MPMM.UI.ImageSplitter		splContent;
		private System.Windows.Forms.Panel			pnlMethManager;
		
		/// <summary>
		/// One search dialog is created with the form and shown again for every search;
		/// miSearchClick sets its methodology each time.
		/// </summary>
		private Ixbeto.MPMM.UI.MethodologySearch mSearch = new Ixbeto.MPMM.UI.MethodologySearch();
		private System.Windows.Forms.Panel			pnlBottomHolder;
		private System.Windows.Forms.Panel			pnlTreeBG;
		private System.Windows.Forms.Panel panel1;
		private Ixbeto.MPMM.UI.MPMMButtonBar		mainBtnBar;
		private System.Windows.Forms.PictureBox		pbBannerClose;
		private System.Windows.Forms.Panel			pnlRightHolder;
		private System.Windows.Forms.Panel			pnlContentHolder;
		private System.Windows.Forms.Panel			pnlPageInfoHolder;
		private System.Windows.Forms.Panel			pnlPageHolder;
		private System.Windows.Forms.Panel			pnlRelDocsHolder;
		private System.Windows.Forms.Panel			pnlSummaryHolder;
		private System.Windows.Forms.Splitter		splPageInfo;
		private Ixbeto.MPMM.UI.PageInfoEmbossedPanel			cSummary;
		private Ixbeto.MPMM.UI.RelatedContentEmbossedPanel		relDocs;
		private Ixbeto.MPMM.UI.MPMMMainMenuEx	mainMenu;
		private System.Windows.Forms.Panel			pnlContentHolder_0_LightBlue;
		private System.Windows.Forms.Panel			pnlContentHolder_0_Turq;
		private System.Windows.Forms.Panel			pnlContentHolder_0_DarkBlue;
		private System.Windows.Forms.Panel			pnlTabMerger;
		private System.Windows.Forms.Panel			topPanel;
		private System.Windows.Forms.Panel panBlack;
		private Ixbeto.MPMM.UI.InfoContainer infoContainer1;
		private System.Windows.Forms.Panel panWhite;
		private System.Windows.Forms.Panel panBrown01;
		private System.Windows.Forms.Panel panBrown02;
		private System.Windows.Forms.Panel panBrown03;
		private System.Windows.Forms.Panel panBrown04;
		private System.Windows.Forms.Panel panBrown05;
		private System.Windows.Forms.Panel panBrown06;
		private Ixbeto.MPMM.UI.ContentTree cTree;
		private PictureBox pbRightImage;
		private System.ComponentModel.IContainer components;

		#region License Activation

		public MainLayoutEdu()
		{
			// LicenseManager.Validate uses the ExtendedLicenseProvider named in the class
			// attribute. The result is cast with 'as', so any other licence type leaves _license
			// null.
			try
			{
				_license = LicenseManager.Validate(typeof(MainLayoutEdu), this) as ExtendedLicense;
			}
			catch(LicenseException e)
			{
				// Failures are told apart by message text. A rolled-back clock gets its own
				// explanation, a declined trial closes with no message, and anything else shows
				// the generic error. Each path sets _abort and returns before InitializeComponent,
				// so no controls exist and Main skips Application.Run.
				if(e.Message.IndexOf("The clock has been rolled back") >= 0)
				{
					ErrorDisplay.ShowError(e, @"This license seems to be invalid because the clock has been rolled back on your computer. Please contact support for more information.");
				}
				else if(e.Message.IndexOf("Did not accept terms of trial.") == - 1)
				{
					ErrorDisplay.ShowError(e);
				}	
			
				_abort = true;	
				return;
			}
			catch(Exception e)
			{
				_abort = true;
				ErrorDisplay.ShowError(e);	
				return;
			}

			// From here the splash screen is up. The finally block closes it on every exit,
			// including the early returns inside the restore step.
			try
			{
				MPMMSplash.ShowSplashScreen(this);

				//
				// Required for Windows Form Designer support.
				//
				InitializeComponent();				
				SetupMenus();

				MPMMSplash.SetStatus("Reading Configuration");

				// A non-empty TempRestorePath means a backup was staged on a previous run. It is
				// applied here, before any data is read, because the files it replaces are the
				// ones the rest of startup opens.
				if(Settings.TempRestorePath != "")
				{
					try
					{
						if(System.IO.Directory.Exists(Settings.TempRestorePath))
						{
							MPMMSplash.SetStatus("Restoring Backup ...");
							DirectoryInfo d = new DirectoryInfo(Settings.TempRestorePath);				
				
							FileInfo[] dataFiles = d.GetFiles("*.dat");						
							// Only the first *.dat file found becomes the user datasource. Any
							// existing file at that path is deleted first, because File.Move fails
							// when the target exists.
							if(dataFiles.Length > 0)
							{
								if(System.IO.File.Exists(Settings.UserDatasourcePath)) {
									System.IO.File.Delete(Settings.UserDatasourcePath);
								}

								System.IO.File.Move(dataFiles[0].FullName, Settings.UserDatasourcePath);
							}

							DirectoryInfo[] directories = d.GetDirectories();
							// Each staged subdirectory replaces the folder of the same name under
							// UserHtmlResourcesPath; an existing target is deleted recursively
							// before the move.
							foreach(DirectoryInfo di in directories)
							{
								string target = Path.Combine(Settings.UserHtmlResourcesPath, di.Name);

								if( System.IO.Directory.Exists(target) ) {
									Directory.Delete(target,true);
								}

								Directory.Move(di.FullName, target);
							}

							// This delete is not recursive, so it succeeds only once every file
							// and folder has been moved out. Anything left over raises
							// IOException, which is handled below.
							System.IO.Directory.Delete(Settings.TempRestorePath);
						}
						// Cleared whether or not the folder existed, so the restore is tried only
						// once. After an IOException the path is kept, and the restore runs again
						// on the next launch.
						Settings.TempRestorePath = "";
					}
					catch(IOException ex)
					{
						MPMMSplash.CloseForm();
						ErrorDisplay.ShowError(ex, "The backup could not be restored. Make sure you close all running instances of MPMM, and then relaunch the application.");
						_abort = true;
						return;
					}
				}

				// hidden methodologies are managed by the methodology manager
				Settings.HiddenMethodologies = "";

				// First-run setup runs in a fixed order. SetFirstRun reports three flags, the
				// template database is copied in if needed, its binary content is compressed, and
				// images are extracted from it. Then stylesheets are copied and, when a
				// methodology was found, the import dialog runs modally. Every later step reads
				// the database the earlier steps prepared.
				if(Settings.IsFirstRun)
				{					
					MPMMSplash.SetStatus("Setting first-run configuration");
					bool methodologyFound = false;
					bool copyFromInstall = false;
					bool requiresCompression = false;					
					Assembly asm = Assembly.GetAssembly(typeof(MainLayoutEdu));
					Settings.SetFirstRun(Application.ExecutablePath, asm, out methodologyFound, out copyFromInstall, out requiresCompression);

					MPMMSplash.SetStatus("One-off Initialization of  " + Environment.NewLine + " MPMM Content Database taking place." + Environment.NewLine + "Please wait.");
					if(copyFromInstall)
					{
						// copy in the database ...
						Settings.CopyTemplateDB();
					}

					if(requiresCompression)
					{
						MPMMSplash.SetStatus("One-off Compression of " + Environment.NewLine + " MPMM Content Database taking place." + Environment.NewLine + "Please wait.");
						DocumentController.CompressBinaryContent();	
					}
					

					// Create screen images
					createFirstRunImages();

					// Copy stylesheets
					Settings.CopyStylesheets(Application.ExecutablePath);
					if(methodologyFound)
					{
						// Update mandatory core content
						MPMMSplash.SetStatus("Updating Core Content");
						_importMeth = new Ixbeto.MPMM.UI.ImportMethodology();						
						_importMeth.ShowDialog();
					}
				}
				
				// Runs on every start, not only the first: when a database update is needed, the
				// template database is overwritten.
				if(DatabaseUpdateController.IsDatabaseUpdateRequired(true))
				{
					Settings.OverwriteTemplateDB();
				}

				MPMMSplash.SetStatus("Initializing UI");
				mainBtnBar.EducationalSetup();	

				// in case there were trial shortcuts in the user db that are now live in their own db ...
				if (!_license.IsTrial)
				{
					DocumentController.DeleteTrialWelcomePages();
				}


				// The tree controller is given the tree before anything can select content.
				ContentTreeController.Init(cTree);
				
				mainMenu.IsTrial = _license.IsTrial;
				// Double buffering with all painting done in WM_PAINT keeps the large, nested form
				// from flickering as it redraws.
				SetStyle(
					ControlStyles.DoubleBuffer |
					ControlStyles.AllPaintingInWmPaint |
                    ControlStyles.UserPaint,
					true);
	
				_picTopStartX = 641;
				_picTopStartY = 31;

				// Created before any handler can run; bindContent, doPrint, the Back and Forward
				// buttons and registration all use it.
				_pCont = new PageController();

				// On the first run the window is maximised and every saved size and position is
				// set to -1, which means no saved value. IsFirstRun is cleared here, so the next
				// start takes the else branch.
				if(Settings.IsFirstRun)
				{				
					// The window opens maximised on the first run.
					ShowWindowAsync(this.Handle, (int)ShowWindowConstants.SW_SHOWMAXIMIZED); 
					Settings.AppHeight = -1;
					Settings.AppWidth = -1;
					Settings.AppX = -1;
					Settings.AppY = -1;
					Settings.MethodologyManagerPanelWidth = -1;
					Settings.PageInfoPanelWidth = -1;
					Settings.PageInfoPanelHeight = -1;
					Settings.PageInfoSplitterRatio = _pageInfoRatio;
					Settings.IsFirstRun = false;
				}
				else
				{
					MPMMSplash.SetStatus("Performing layout");
					
					// Both values are -1 after the first run and also whenever the form was closed
					// maximised or minimised (see MainLayout_Closing). The designer layout is then
					// widened instead of restoring a saved size.
					if(Settings.AppHeight == -1 && Settings.AppWidth == -1)
					{
						// first time opening the app
						pnlPageHolder.Width = 500;				
						splContent.Top += 200;
					}
					else
					{
						// must be reopening the app
						StartPosition = FormStartPosition.Manual;
						WindowState = System.Windows.Forms.FormWindowState.Normal;
						Height = Settings.AppHeight;
						Width = Settings.AppWidth;
						SetDesktopLocation(Settings.AppX, Settings.AppY);
					}

					// Each saved panel size is applied only when it is not -1, so a value that was
					// never stored keeps the designer size.
					if(Settings.MethodologyManagerPanelWidth != -1)
					{
						pnlMethManager.Width = Settings.MethodologyManagerPanelWidth;
					}

					if(Settings.PageInfoPanelWidth != -1)
					{
						pnlPageInfoHolder.Width = Settings.PageInfoPanelWidth;
					}

					if(Settings.PageInfoPanelHeight != -1)
					{
						pnlPageInfoHolder.Height = Settings.PageInfoPanelHeight;
					}

					if(Settings.PageInfoSplitterRatio != -1.00)
					{
						_pageInfoRatio = Settings.PageInfoSplitterRatio;
					}

					// Applies the saved banner and panel visibility. _isStartup is still true
					// here, so a hidden banner is hidden but a visible one is not re-shown.
					scalePageInfo();				
				}

				if(_license != null)
				{
					// Uses the saved default methodology. When no methodology has that ID, both
					// the setting and the field fall back to the system methodology ID.
					_methodologyID = Settings.DefaultMethodologyID;
					_methodology = MethodologyController.GetMethodology(_methodologyID, true);

					if(_methodology == null)
					{
						// we have a bunk default ID, use the system id
						Settings.DefaultMethodologyID = Settings.SystemMethodologyID;
						_methodologyID = Settings.SystemMethodologyID;
						_methodology = MethodologyController.GetMethodology(_methodologyID, true);
					}
					
					// Settings.ProductEdition is set to Educational before it is copied to the
					// section tabs, so both hold the same edition.
					secTabs.SelectedContentType = ContentType.Educational;
					Settings.ProductEdition = Ixbeto.MPMM.Config.ProductEdition.Educational;
					
					secTabs.Edition = Settings.ProductEdition;

					MPMMSplash.SetStatus("Loading content");

					cvMain.IsTrial = _license.IsTrial;

					if(_license.IsTrial)
					{
						this.Text += _trialText;
					}					
				}

				// The check marks on the view menu items mirror the saved visibility flags.
				mainMenu.MPMMRelatedTopicsMenuItem.Checked = Ixbeto.MPMM.Config.Settings.IsRelatedDocsVisible;
				mainMenu.MPMMPageSummaryMenuItem.Checked = Ixbeto.MPMM.Config.Settings.IsPageSummaryVisible;
				mainMenu.MPMMBannerMenuItem.Checked = Ixbeto.MPMM.Config.Settings.IsBannerVisible;
				                 
				// miMPMMMenu_subMenu_Click is given to the menu controller as the click handler
				// for the menu items it creates, such as recent pages and favourites.
				MenuControllerEx.Init(this, new Qios.DevSuite.Components.QMenuEventHandler(miMPMMMenu_subMenu_Click), mainMenu);
				SectionTabsController.Init(secTabs);

				MPMMSplash.SetStatus("");

				SetForegroundWindow(this.Handle);

				// After this point scalePageInfo may show the banner again.
				_isStartup = false;
			}
			catch(Exception e)
			{
				// The splash screen is closed before the exception is rethrown; finally closes it
				// again.
				MPMMSplash.CloseForm();
				throw e;				
			}
			finally
			{				
				MPMMSplash.CloseForm();
			}
			
		}

		#endregion

		#region save screen images

		/// <summary>
		/// If this is the first time the application is being run, the user database will be empty.
		/// We create the screen images and save them in the data so the user sees the new 
		/// window appearance after the user has chosen a "Skin".
		/// </summary>
		private void createFirstRunImages()
		{ 
			// Works in two passes. First every image in the database is written to a temporary
			// folder under its FileName. Then each document gets a folder named after its ID and a
			// copy of the images listed for it. Files are keyed by FileName alone.
			Ixbeto.MPMM.DocumentImageCollection images = DocumentImageController.ListAll(true);
			
			// extract all image in database to folder
			string targetRoot = System.IO.Path.Combine(Ixbeto.MPMM.Config.Settings.UserHtmlResourcesPath, "FirstRunTemp");
			System.IO.DirectoryInfo rootFolder = 
					System.IO.Directory.CreateDirectory(targetRoot);			

			// File.Create truncates an existing file, so a second image with the same FileName
			// replaces the first.
			foreach(Ixbeto.MPMM.DocumentImage img in images) 
			{
				System.IO.FileStream fStream = 
						System.IO.File.Create(System.IO.Path.Combine(targetRoot, img.FileName));
						
				System.IO.BinaryWriter writer = 
						new System.IO.BinaryWriter(fStream);
						
				writer.Write(img.ImageContent);
				writer.Close();
				fStream.Close();
			}

			Ixbeto.MPMM.DocumentBaseCollection docs = DocumentController.ListAllDocuments(true);
			foreach (Ixbeto.MPMM.DocumentBase doc in docs)
			{
				string documentFolder = 
					System.IO.Path.Combine(Ixbeto.MPMM.Config.Settings.UserHtmlResourcesPath, doc.ID.ToString());

				// create the folder for the id file
				DirectoryInfo dI = new DirectoryInfo(documentFolder);
				// Document folders that already exist are reused, and Copy(…, true) overwrites
				// images already in them.
				if (!dI.Exists)
				{
					dI.Create();
				}
				string[] nameList = 
					Ixbeto.MPMM.DocumentImageController.ListNamesForDocument(doc);

				foreach (string imgName in nameList)
				{
					// Each listed name must have been extracted in the first pass; File.Copy
					// throws FileNotFoundException when the source is missing.
					string source = System.IO.Path.Combine(targetRoot, imgName);
					string destination = System.IO.Path.Combine(documentFolder, imgName);
					System.IO.File.Copy(source, destination, true);
				}
			}
			
			// delete the folder
			System.IO.Directory.Delete(targetRoot, true);
		}

		#endregion
		
		#region Binding methods

		/// <summary>
		/// Retrieves a method document with specified identifier.
		/// </summary>
		/// <param name="docID">unique identifier for the method document</param>								
		/// <returns>method document</returns>			
		private Document getDocFromID(int docID)
		{
			// Thin wrapper over DocumentController.GetDocument, used by bindContent.
			return DocumentController.GetDocument(docID);			
		}

		/// <summary>
		/// Loads specified method document information panels (relatd documents etc.)
		/// </summary>
		/// <param name="doc">method document</param>								
		private void loadDoc(Document doc)
		{
			// Fills the viewer and both side panels, then updates the button bar from the tree and
			// page-history state. It does not call _pCont.SetCurrent, so Back and Forward can use
			// it without changing the history.
			cvMain.LoadContent(doc);	
			relDocs.LoadDocuments(doc);
			cSummary.LoadContent(doc);
			_currentlyLoadedDocument = doc;
			mainMenu.OnDocumentChanged(_methodology, doc);
			mainBtnBar.PreviousEnabled = cTree.CanGoPrevious;
			mainBtnBar.NextEnabled = cTree.CanGoNext;
			mainBtnBar.BackEnabled = _pCont.CanGoBack;
			mainBtnBar.ForwardEnabled = _pCont.CanGoForward;
		}

		/// <summary>
		/// Gets a document with the specified id from the browsers collection.
		/// Binds the content for that document to the browser, the related documents panel,
		/// and the page summary panel.
		/// </summary>
		/// <param name="id">unique identifier for the document</param>
		/// <returns>object of type Document with content bound</returns>
		private Document bindContent(int id)
		{		
			// The menu is disabled while a page is bound and re-enabled at the end, even when the
			// bind fails, so menu clicks cannot start a second bind midway.
			mainMenu.DisableMPMMMenu();
			try
			{
				Document doc = getDocFromID(id);
				// A page from another methodology first reloads that methodology, which also
				// becomes the saved default. The wait cursor and DoEvents let the window repaint
				// during the switch.
				if (doc.MethodologyID != _methodologyID)
				{
					if (MethodologyController.Exists(doc.MethodologyID))
					{
						this.Cursor = Cursors.WaitCursor;
						reloadMethodology(doc.MethodologyID);
						Application.DoEvents();
						this.Cursor = Cursors.Default;
					}
					else
					{
						// Only a warning is shown; the page is still bound under the current
						// methodology.
						MessageBox.Show(this, "The selected shortcut refers to a page in a methodology that no longer exists.", "Missing Methodology", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				// A ShortcutID above -1 points to the real page. The methodology check above uses
				// the shortcut's own MethodologyID, and the target is loaded with the shortcut's
				// IsFromUserDB flag.
				if (doc.ShortcutID > -1)
				{
					// it's a shortcut, get the real doc
					doc = new Document(doc.ShortcutID, doc.IsFromUserDB);
				}

				// The history is updated before loadDoc, so the Back and Forward enabled states it
				// sets reflect this page.
				_pCont.SetCurrent(doc);
				this.loadDoc(doc);
				AddDocumentToRecentFilesList(doc);
				mainBtnBar.NextEnabled = cTree.CanGoNext;
				mainBtnBar.PreviousEnabled = cTree.CanGoPrevious;

				// Returns the resolved page (the target, for a shortcut); most callers pass it to
				// bindTree.
				return doc;
			}
			finally
			{
				mainMenu.EnableMPMMMenu();
			}
		}

		/// <summary>
		/// Binds tree to specified method document object.
		/// This method makes sure the tree is expanded to display and highlight
		/// the method document's node.
		/// </summary>
		/// <param name="doc">method document</param>
		private void bindTree(DocumentBase doc)
		{		
			// Expanding the tree changes its position, so Next and Previous are re-read from the
			// tree afterwards.
			cTree.ExpandToDocument(doc);
			mainBtnBar.NextEnabled = cTree.CanGoNext;
			mainBtnBar.PreviousEnabled = cTree.CanGoPrevious;
		}
		
		/// <summary>
		/// Clears methodology method document binding. Hides all methodology panels.
		/// </summary>
		private void unbindDoc()
		{
			cvMain.LoadContent(null);
			relDocs.Clear();
			cSummary.Clear();
		}

		private void bindIndex()
		{
			IndexTermController.ListTerms();
		}

		#endregion

		#region Button Bar Management Methods

		/// <summary>
		///Determines whether the export option of the main button bar should be enabled based on the content type.
		/// </summary>
		/// <param name="doc">method document</param>
		public void toggleExportEnabled(Document doc)
		{
			// Export is enabled only when the viewer has a URL loaded, the page is exportable and
			// the licence is not a trial.
			mainBtnBar.ExportEnabled = cvMain.LoadedUrl != "" && doc.IsExportable && !_license.IsTrial;
		}

		/// <summary>
		///Determines whether the print option of the main button bar should be enabled based on the content type.
		/// </summary>
		/// <param name="doc">method document</param>
		public void togglePrintEnabled(Document doc)
		{
			// Templates, educational pages, techniques and example deliverables can always be
			// printed, even in a trial. This is the same rule doPrint applies.
			if(doc.DocumentType == ContentType.Templates 
				|| doc.DocumentType == ContentType.Educational
				|| doc.DocumentType == ContentType.Techniques
				|| doc.DocumentType == ContentType.ExampleDeliverables)
			{
				mainBtnBar.PrintEnabled = true;
				return;
			}

			// Other pages need a loaded URL, a full licence and IsPrintable.
			mainBtnBar.PrintEnabled = cvMain.LoadedUrl != "" && !_license.IsTrial && doc.IsPrintable;
		}

		/// <summary>
		///Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
		
			if(disposing)
            {
                if(components != null)
                    components.Dispose();

				// The licence is disposed together with the form and set to null.
				if(_license != null)
				{
					_license.Dispose();
					_license = null;
				}
			}
			base.Dispose(disposing);
		}

		#endregion
		
		#region Layout Management Methods
		
		/// <summary>
		/// Creates and lays out the controls of the form.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainLayoutEdu));
			this.cvMain = new Ixbeto.MPMM.UI.ContentViewer();
			this.secTabs = new Ixbeto.MPMM.UI.SectionTabs();
			this.tabPageEX1 = new Dotnetrix.Controls.TabPageEX();
			this.pnlMethManager = new System.Windows.Forms.Panel();
			this.panBlack = new System.Windows.Forms.Panel();
			this.panWhite = new System.Windows.Forms.Panel();
			this.panBrown01 = new System.Windows.Forms.Panel();
			this.panBrown02 = new System.Windows.Forms.Panel();
			this.panBrown03 = new System.Windows.Forms.Panel();
			this.panBrown04 = new System.Windows.Forms.Panel();
			this.panBrown05 = new System.Windows.Forms.Panel();
			this.panBrown06 = new System.Windows.Forms.Panel();
			this.cTree = new Ixbeto.MPMM.UI.ContentTree();
			this.infoContainer1 = new Ixbeto.MPMM.UI.InfoContainer();
			this.pnlBottomHolder = new System.Windows.Forms.Panel();
			this.splMain = new Ixbeto.MPMM.UI.ImageSplitter();
			this.pnlRightHolder = new System.Windows.Forms.Panel();
			this.pnlContentHolder_0_DarkBlue = new System.Windows.Forms.Panel();
			this.pnlContentHolder_0_Turq = new System.Windows.Forms.Panel();
			this.pnlTabMerger = new System.Windows.Forms.Panel();
			this.pnlContentHolder_0_LightBlue = new System.Windows.Forms.Panel();
			this.splContent = new Ixbeto.MPMM.UI.ImageSplitter();
			this.pnlPageHolder = new System.Windows.Forms.Panel();
			this.pnlPageInfoHolder = new System.Windows.Forms.Panel();
			this.splPageInfo = new System.Windows.Forms.Splitter();
			this.pnlRelDocsHolder = new System.Windows.Forms.Panel();
			this.relDocs = new Ixbeto.MPMM.UI.RelatedContentEmbossedPanel();
			this.pnlSummaryHolder = new System.Windows.Forms.Panel();
			this.cSummary = new Ixbeto.MPMM.UI.PageInfoEmbossedPanel();
			this.pnlContentHolder = new System.Windows.Forms.Panel();
			this.pnlTreeBG = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.mainBtnBar = new Ixbeto.MPMM.UI.MPMMButtonBar();
			this.pbBannerClose = new System.Windows.Forms.PictureBox();
			this.topPanel = new System.Windows.Forms.Panel();
			this.pbRightImage = new System.Windows.Forms.PictureBox();
			this.pnlMethManager.SuspendLayout();
			this.panBlack.SuspendLayout();
			this.panWhite.SuspendLayout();
			this.panBrown01.SuspendLayout();
			this.panBrown02.SuspendLayout();
			this.panBrown03.SuspendLayout();
			this.panBrown04.SuspendLayout();
			this.panBrown05.SuspendLayout();
			this.panBrown06.SuspendLayout();
			this.pnlBottomHolder.SuspendLayout();
			this.pnlRightHolder.SuspendLayout();
			this.pnlContentHolder_0_DarkBlue.SuspendLayout();
			this.pnlContentHolder_0_Turq.SuspendLayout();
			this.pnlContentHolder_0_LightBlue.SuspendLayout();
			this.pnlPageHolder.SuspendLayout();
			this.pnlPageInfoHolder.SuspendLayout();
			this.pnlRelDocsHolder.SuspendLayout();
			this.pnlSummaryHolder.SuspendLayout();
			this.panel1.SuspendLayout();
			this.topPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// cvMain
			// 
			this.cvMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.cvMain.AutoScroll = true;
			this.cvMain.BackColor = System.Drawing.Color.White;
			this.cvMain.IsTrial = true;
			this.cvMain.Location = new System.Drawing.Point(0, 0);
			this.cvMain.Name = "cvMain";
			this.cvMain.Size = new System.Drawing.Size(469, 393);
			this.cvMain.TabIndex = 0;
			this.cvMain.TrialContent = null;
			this.cvMain.OpenInNewTabSelected += new Ixbeto.MPMM.ContentOpenNewTabEventHandler(this.cvMain_OpenInNewTabSelected);
			this.cvMain.ContentSelected += new Ixbeto.MPMM.ContentSelectedEventHandler(this.cvMain_ContentSelected);
			// 
			// secTabs
			// 
			this.secTabs.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(165)), ((System.Byte)(190)), ((System.Byte)(230)));
			this.secTabs.Edition = Ixbeto.MPMM.Config.ProductEdition.None;
			this.secTabs.Location = new System.Drawing.Point(4, 0);
			this.secTabs.Name = "secTabs";
			this.secTabs.SelectedContentType = Ixbeto.MPMM.ContentType.None;
			this.secTabs.Size = new System.Drawing.Size(160, 27);
			this.secTabs.TabIndex = 22;
			this.secTabs.TabSelected += new Ixbeto.MPMM.TabSelectedEventHandler(this.tabSelected);
			
			// 
			// tabPageEX1
			// 
			this.tabPageEX1.Location = new System.Drawing.Point(4, 25);
			this.tabPageEX1.Name = "tabPageEX1";
			this.tabPageEX1.Size = new System.Drawing.Size(192, 71);
			this.tabPageEX1.TabIndex = 0;
			this.tabPageEX1.Text = "tabPageEX1";
			// 
			// pnlMethManager
			// 
			this.pnlMethManager.BackColor = System.Drawing.Color.Transparent;
			this.pnlMethManager.Controls.Add(this.panBlack);
			this.pnlMethManager.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlMethManager.Location = new System.Drawing.Point(1, 0);
			this.pnlMethManager.Name = "pnlMethManager";
			this.pnlMethManager.Size = new System.Drawing.Size(168, 427);
			this.pnlMethManager.TabIndex = 4;
			// 
			// panBlack
			// 
			this.panBlack.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(47)), ((System.Byte)(60)), ((System.Byte)(69)));
			this.panBlack.Controls.Add(this.panWhite);
			this.panBlack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panBlack.DockPadding.All = 1;
			this.panBlack.Location = new System.Drawing.Point(0, 0);
			this.panBlack.Name = "panBlack";
			this.panBlack.Size = new System.Drawing.Size(168, 427);
			this.panBlack.TabIndex = 14;
			// 
			// panWhite
			// 
			this.panWhite.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(252)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.panWhite.Controls.Add(this.panBrown01);
			this.panWhite.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panWhite.DockPadding.Top = 1;
			this.panWhite.Location = new System.Drawing.Point(1, 1);
			this.panWhite.Name = "panWhite";
			this.panWhite.Size = new System.Drawing.Size(166, 425);
			this.panWhite.TabIndex = 1;
			// 
			// panBrown01
			// 
			this.panBrown01.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(190)), ((System.Byte)(186)), ((System.Byte)(177)));
			this.panBrown01.Controls.Add(this.panBrown02);
			this.panBrown01.Controls.Add(this.infoContainer1);
			this.panBrown01.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panBrown01.DockPadding.Bottom = 1;
			this.panBrown01.DockPadding.Left = 1;
			this.panBrown01.DockPadding.Right = 1;
			this.panBrown01.Location = new System.Drawing.Point(0, 1);
			this.panBrown01.Name = "panBrown01";
			this.panBrown01.Size = new System.Drawing.Size(166, 424);
			this.panBrown01.TabIndex = 0;
			// 
			// panBrown02
			// 
			this.panBrown02.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(138)), ((System.Byte)(128)), ((System.Byte)(118)));
			this.panBrown02.Controls.Add(this.panBrown03);
			this.panBrown02.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panBrown02.DockPadding.Bottom = 1;
			this.panBrown02.DockPadding.Left = 1;
			this.panBrown02.DockPadding.Right = 1;
			this.panBrown02.Location = new System.Drawing.Point(1, 20);
			this.panBrown02.Name = "panBrown02";
			this.panBrown02.Size = new System.Drawing.Size(164, 403);
			this.panBrown02.TabIndex = 1;
			// 
			// panBrown03
			// 
			this.panBrown03.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(193)), ((System.Byte)(187)), ((System.Byte)(189)));
			this.panBrown03.Controls.Add(this.panBrown04);
			this.panBrown03.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panBrown03.DockPadding.Bottom = 1;
			this.panBrown03.DockPadding.Left = 1;
			this.panBrown03.DockPadding.Right = 1;
			this.panBrown03.Location = new System.Drawing.Point(1, 0);
			this.panBrown03.Name = "panBrown03";
			this.panBrown03.Size = new System.Drawing.Size(162, 402);
			this.panBrown03.TabIndex = 0;
			// 
			// panBrown04
			// 
			this.panBrown04.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(249)), ((System.Byte)(245)), ((System.Byte)(246)));
			this.panBrown04.Controls.Add(this.panBrown05);
			this.panBrown04.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panBrown04.DockPadding.All = 1;
			this.panBrown04.Location = new System.Drawing.Point(1, 0);
			this.panBrown04.Name = "panBrown04";
			this.panBrown04.Size = new System.Drawing.Size(160, 401);
			this.panBrown04.TabIndex = 0;
			// 
			// panBrown05
			// 
			this.panBrown05.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(218)), ((System.Byte)(217)), ((System.Byte)(213)));
			this.panBrown05.Controls.Add(this.panBrown06);
			this.panBrown05.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panBrown05.DockPadding.Top = 1;
			this.panBrown05.Location = new System.Drawing.Point(1, 1);
			this.panBrown05.Name = "panBrown05";
			this.panBrown05.Size = new System.Drawing.Size(158, 399);
			this.panBrown05.TabIndex = 0;
			// 
			// panBrown06
			// 
			this.panBrown06.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(165)), ((System.Byte)(156)), ((System.Byte)(149)));
			this.panBrown06.Controls.Add(this.cTree);
			this.panBrown06.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panBrown06.DockPadding.All = 1;
			this.panBrown06.Location = new System.Drawing.Point(0, 1);
			this.panBrown06.Name = "panBrown06";
			this.panBrown06.Size = new System.Drawing.Size(158, 398);
			this.panBrown06.TabIndex = 0;
			// 
			// cTree
			// 
			this.cTree.AllowDragDrop = false;
			this.cTree.BackColor = System.Drawing.Color.White;
			this.cTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cTree.HideSelection = false;
			this.cTree.IsTrial = true;
			this.cTree.Location = new System.Drawing.Point(1, 1);
			this.cTree.ManageMode = false;
			this.cTree.Name = "cTree";
			this.cTree.PagesEditable = false;
			this.cTree.Size = new System.Drawing.Size(156, 396);
			this.cTree.TabIndex = 13;
			this.cTree.ContentSelected += new Ixbeto.MPMM.ContentSelectedEventHandler(this.cTree_ContentSelected);
			// 
			// infoContainer1
			// 
			this.infoContainer1.ContainerBackgroundImage = ((System.Drawing.Image)(resources.GetObject("infoContainer1.ContainerBackgroundImage")));
			this.infoContainer1.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoContainer1.Location = new System.Drawing.Point(1, 0);
			this.infoContainer1.Name = "infoContainer1";			
			this.infoContainer1.Size = new System.Drawing.Size(164, 20);
			this.infoContainer1.TabIndex = 0;
			this.infoContainer1.TitleText = "Content";
			// 
			// pnlBottomHolder
			// 
			this.pnlBottomHolder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlBottomHolder.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(90)), ((System.Byte)(114)), ((System.Byte)(174)));
			this.pnlBottomHolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBottomHolder.BackgroundImage")));
			this.pnlBottomHolder.Controls.Add(this.splMain);
			this.pnlBottomHolder.Controls.Add(this.pnlRightHolder);
			this.pnlBottomHolder.Controls.Add(this.pnlMethManager);
			this.pnlBottomHolder.DockPadding.Bottom = 2;
			this.pnlBottomHolder.DockPadding.Left = 1;
			this.pnlBottomHolder.DockPadding.Right = 3;
			this.pnlBottomHolder.Location = new System.Drawing.Point(0, 110);
			this.pnlBottomHolder.Name = "pnlBottomHolder";
			this.pnlBottomHolder.Size = new System.Drawing.Size(800, 429);
			this.pnlBottomHolder.TabIndex = 23;
			// 
			// splMain
			// 
			this.splMain.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(93)), ((System.Byte)(115)), ((System.Byte)(165)));
			this.splMain.Location = new System.Drawing.Point(169, 0);
			this.splMain.MinExtra = 632;
			this.splMain.MinSize = 168;
			this.splMain.Name = "splMain";
			this.splMain.Size = new System.Drawing.Size(4, 427);
			this.splMain.SplitterImage = ((System.Drawing.Image)(resources.GetObject("splMain.SplitterImage")));
			this.splMain.TabIndex = 5;
			this.splMain.TabStop = false;
			this.splMain.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splMain_SplitterMoved);
			// 
			// pnlRightHolder
			// 
			this.pnlRightHolder.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(165)), ((System.Byte)(190)), ((System.Byte)(230)));
			this.pnlRightHolder.Controls.Add(this.secTabs);
			this.pnlRightHolder.Controls.Add(this.pnlContentHolder_0_DarkBlue);
			this.pnlRightHolder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRightHolder.Location = new System.Drawing.Point(169, 0);
			this.pnlRightHolder.Name = "pnlRightHolder";
			this.pnlRightHolder.Size = new System.Drawing.Size(628, 427);
			this.pnlRightHolder.TabIndex = 3;
			// 
			// pnlContentHolder_0_DarkBlue
			// 
			this.pnlContentHolder_0_DarkBlue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlContentHolder_0_DarkBlue.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(13)), ((System.Byte)(55)), ((System.Byte)(129)));
			this.pnlContentHolder_0_DarkBlue.Controls.Add(this.pnlContentHolder_0_Turq);
			this.pnlContentHolder_0_DarkBlue.DockPadding.All = 1;
			this.pnlContentHolder_0_DarkBlue.Location = new System.Drawing.Point(4, 26);
			this.pnlContentHolder_0_DarkBlue.Name = "pnlContentHolder_0_DarkBlue";
			this.pnlContentHolder_0_DarkBlue.Size = new System.Drawing.Size(624, 401);
			this.pnlContentHolder_0_DarkBlue.TabIndex = 0;
			// 
			// pnlContentHolder_0_Turq
			// 
			this.pnlContentHolder_0_Turq.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(41)), ((System.Byte)(194)), ((System.Byte)(238)));
			this.pnlContentHolder_0_Turq.Controls.Add(this.pnlTabMerger);
			this.pnlContentHolder_0_Turq.Controls.Add(this.pnlContentHolder_0_LightBlue);
			this.pnlContentHolder_0_Turq.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlContentHolder_0_Turq.DockPadding.All = 1;
			this.pnlContentHolder_0_Turq.Location = new System.Drawing.Point(1, 1);
			this.pnlContentHolder_0_Turq.Name = "pnlContentHolder_0_Turq";
			this.pnlContentHolder_0_Turq.Size = new System.Drawing.Size(622, 399);
			this.pnlContentHolder_0_Turq.TabIndex = 0;
			// 
			// pnlTabMerger
			// 
			this.pnlTabMerger.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlTabMerger.BackgroundImage")));
			this.pnlTabMerger.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTabMerger.Location = new System.Drawing.Point(1, 1);
			this.pnlTabMerger.Name = "pnlTabMerger";
			this.pnlTabMerger.Size = new System.Drawing.Size(620, 3);
			this.pnlTabMerger.TabIndex = 1;
			// 
			// pnlContentHolder_0_LightBlue
			// 
			this.pnlContentHolder_0_LightBlue.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(144)), ((System.Byte)(255)));
			this.pnlContentHolder_0_LightBlue.Controls.Add(this.splContent);
			this.pnlContentHolder_0_LightBlue.Controls.Add(this.pnlPageHolder);
			this.pnlContentHolder_0_LightBlue.Controls.Add(this.pnlPageInfoHolder);
			this.pnlContentHolder_0_LightBlue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlContentHolder_0_LightBlue.DockPadding.All = 2;
			this.pnlContentHolder_0_LightBlue.Location = new System.Drawing.Point(1, 1);
			this.pnlContentHolder_0_LightBlue.Name = "pnlContentHolder_0_LightBlue";
			this.pnlContentHolder_0_LightBlue.Size = new System.Drawing.Size(620, 397);
			this.pnlContentHolder_0_LightBlue.TabIndex = 0;
			// 
			// splContent
			// 
			this.splContent.Dock = System.Windows.Forms.DockStyle.Right;
			this.splContent.Location = new System.Drawing.Point(470, 2);
			this.splContent.MinExtra = 145;
			this.splContent.MinSize = 155;
			this.splContent.Name = "splContent";
			this.splContent.Size = new System.Drawing.Size(3, 393);
			this.splContent.SplitterImage = ((System.Drawing.Image)(resources.GetObject("splContent.SplitterImage")));
			this.splContent.TabIndex = 7;
			this.splContent.TabStop = false;
			// 
			// pnlPageHolder
			// 
			this.pnlPageHolder.BackColor = System.Drawing.SystemColors.Control;
			this.pnlPageHolder.Controls.Add(this.cvMain);
			this.pnlPageHolder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPageHolder.Location = new System.Drawing.Point(2, 2);
			this.pnlPageHolder.Name = "pnlPageHolder";
			this.pnlPageHolder.Size = new System.Drawing.Size(471, 393);
			this.pnlPageHolder.TabIndex = 6;
			// 
			// pnlPageInfoHolder
			// 
			this.pnlPageInfoHolder.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(40)), ((System.Byte)(63)), ((System.Byte)(133)));
			this.pnlPageInfoHolder.Controls.Add(this.splPageInfo);
			this.pnlPageInfoHolder.Controls.Add(this.pnlRelDocsHolder);
			this.pnlPageInfoHolder.Controls.Add(this.pnlSummaryHolder);
			this.pnlPageInfoHolder.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlPageInfoHolder.DockPadding.All = 1;
			this.pnlPageInfoHolder.Location = new System.Drawing.Point(473, 2);
			this.pnlPageInfoHolder.Name = "pnlPageInfoHolder";
			this.pnlPageInfoHolder.Size = new System.Drawing.Size(145, 393);
			this.pnlPageInfoHolder.TabIndex = 2;
			// 
			// splPageInfo
			// 
			this.splPageInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.splPageInfo.Location = new System.Drawing.Point(1, 177);
			this.splPageInfo.Name = "splPageInfo";
			this.splPageInfo.Size = new System.Drawing.Size(143, 2);
			this.splPageInfo.TabIndex = 2;
			this.splPageInfo.TabStop = false;
			this.splPageInfo.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splPageInfo_SplitterMoved);
			// 
			// pnlRelDocsHolder
			// 
			this.pnlRelDocsHolder.Controls.Add(this.relDocs);
			this.pnlRelDocsHolder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRelDocsHolder.Location = new System.Drawing.Point(1, 177);
			this.pnlRelDocsHolder.Name = "pnlRelDocsHolder";
			this.pnlRelDocsHolder.Size = new System.Drawing.Size(143, 215);
			this.pnlRelDocsHolder.TabIndex = 1;
			// 
			// relDocs
			// 
			this.relDocs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.relDocs.Location = new System.Drawing.Point(0, 0);
			this.relDocs.Name = "relDocs";
			this.relDocs.Size = new System.Drawing.Size(143, 215);
			this.relDocs.TabIndex = 0;
			this.relDocs.Close += new System.EventHandler(this.relDocs_Close);
			this.relDocs.ContentSelected += new Ixbeto.MPMM.ContentSelectedEventHandler(this.relDocs_ContentSelected);
			// 
			// pnlSummaryHolder
			// 
			this.pnlSummaryHolder.Controls.Add(this.cSummary);
			this.pnlSummaryHolder.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSummaryHolder.Location = new System.Drawing.Point(1, 1);
			this.pnlSummaryHolder.Name = "pnlSummaryHolder";
			this.pnlSummaryHolder.Size = new System.Drawing.Size(143, 176);
			this.pnlSummaryHolder.TabIndex = 0;
			// 
			// cSummary
			// 
			this.cSummary.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cSummary.Location = new System.Drawing.Point(0, 0);
			this.cSummary.Name = "cSummary";
			this.cSummary.Size = new System.Drawing.Size(143, 176);
			this.cSummary.TabIndex = 0;
			this.cSummary.Close += new System.EventHandler(this.cSummary_Close);
			// 
			// pnlContentHolder
			// 
			this.pnlContentHolder.Location = new System.Drawing.Point(0, 0);
			this.pnlContentHolder.Name = "pnlContentHolder";
			this.pnlContentHolder.TabIndex = 0;
			// 
			// pnlTreeBG
			// 
			this.pnlTreeBG.Location = new System.Drawing.Point(0, 0);
			this.pnlTreeBG.Name = "pnlTreeBG";
			this.pnlTreeBG.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(165)), ((System.Byte)(190)), ((System.Byte)(230)));
			this.panel1.Controls.Add(this.mainBtnBar);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 48);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(800, 58);
			this.panel1.TabIndex = 26;
			// 
			// mainBtnBar
			// 
			mainBtnBar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241)));
			this.mainBtnBar.BackEnabled = true;
			this.mainBtnBar.CreateEnabled = true;
			this.mainBtnBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainBtnBar.EditEnabled = true;
			this.mainBtnBar.ExportEnabled = true;
			this.mainBtnBar.ForwardEnabled = true;
			this.mainBtnBar.HomeEnabled = true;
			this.mainBtnBar.ImportEnabled = true;
			this.mainBtnBar.Location = new System.Drawing.Point(0, 0);
			this.mainBtnBar.Name = "mainBtnBar";
			this.mainBtnBar.NextEnabled = true;
			this.mainBtnBar.PreviousEnabled = true;
			this.mainBtnBar.PrintEnabled = true;
			this.mainBtnBar.SettingsEnabled = true;
			this.mainBtnBar.Size = new System.Drawing.Size(800, 58);
			this.mainBtnBar.TabIndex = 0;
			this.mainBtnBar.Previous += new System.EventHandler(this.mainBtnBar_Previous);
			this.mainBtnBar.Settings += new System.EventHandler(this.mainBtnBar_Settings);
			this.mainBtnBar.Next += new System.EventHandler(this.mainBtnBar_Next);
			this.mainBtnBar.Home += new System.EventHandler(this.mainBtnBar_Home);
			this.mainBtnBar.Print += new System.EventHandler(this.mainBtnBar_Print);
			this.mainBtnBar.Back += new System.EventHandler(this.mainBtnBar_Back);
			this.mainBtnBar.Forward += new System.EventHandler(this.mainBtnBar_Forward);

			// 
			// pbBannerClose
			// 
			this.pbBannerClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pbBannerClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbBannerClose.Image = ((System.Drawing.Image)(resources.GetObject("pbBannerClose.Image")));
			this.pbBannerClose.Location = new System.Drawing.Point(785, 2);
			this.pbBannerClose.Name = "pbBannerClose";
			this.pbBannerClose.Size = new System.Drawing.Size(13, 13);
			this.pbBannerClose.TabIndex = 33;
			this.pbBannerClose.TabStop = false;
			this.pbBannerClose.Click += new System.EventHandler(this.pbBannerClose_Click);
			// 
			// topPanel
			// 
			this.topPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("topPanel.BackgroundImage")));
			this.topPanel.Controls.Add(this.pbRightImage);
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.topPanel.Location = new System.Drawing.Point(0, 0);
			this.topPanel.Name = "topPanel";
			this.topPanel.Size = new System.Drawing.Size(800, 48);
			this.topPanel.TabIndex = 34;		
			// 
			// pbRightImage
			// 
			this.pbRightImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pbRightImage.BackColor = System.Drawing.Color.Transparent;
			this.pbRightImage.Image = ((System.Drawing.Image)(resources.GetObject("pbRightImage.Image")));
			this.pbRightImage.Location = new System.Drawing.Point(632, 0);
			this.pbRightImage.Name = "pbRightImage";
			this.pbRightImage.Size = new System.Drawing.Size(163, 48);
			this.pbRightImage.TabIndex = 0;
			this.pbRightImage.TabStop = false;
			// 
			// MainLayoutEdu
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(165)), ((System.Byte)(190)), ((System.Byte)(230)));
			this.ClientSize = new System.Drawing.Size(800, 539);
			this.Controls.Add(this.pbBannerClose);			
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pnlBottomHolder);
			this.Controls.Add(this.topPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(10, 10);
			this.MinimumSize = new System.Drawing.Size(808, 566);
			this.Name = "MainLayoutEdu";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MPMM Educational";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.MainLayout_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainLayout_Closing);
			this.Load += new System.EventHandler(this.MainLayout_Load);
			this.pnlMethManager.ResumeLayout(false);
			this.panBlack.ResumeLayout(false);
			this.panWhite.ResumeLayout(false);
			this.panBrown01.ResumeLayout(false);
			this.panBrown02.ResumeLayout(false);
			this.panBrown03.ResumeLayout(false);
			this.panBrown04.ResumeLayout(false);
			this.panBrown05.ResumeLayout(false);
			this.panBrown06.ResumeLayout(false);
			this.pnlBottomHolder.ResumeLayout(false);
			this.pnlRightHolder.ResumeLayout(false);
			this.pnlContentHolder_0_DarkBlue.ResumeLayout(false);
			this.pnlContentHolder_0_Turq.ResumeLayout(false);
			this.pnlContentHolder_0_LightBlue.ResumeLayout(false);
			this.pnlPageHolder.ResumeLayout(false);
			this.pnlPageInfoHolder.ResumeLayout(false);
			this.pnlRelDocsHolder.ResumeLayout(false);
			this.pnlSummaryHolder.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.topPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Sets up the menu bar 
		/// </summary>
		private void SetupMenus()
		{
			// Built after InitializeComponent because the menu is given mainBtnBar, which must
			// already exist.
			mainMenu = new MPMMMainMenuEx(this, mainBtnBar, Ixbeto.MPMM.Config.ProductEdition.Educational);
			((System.ComponentModel.ISupportInitialize)(this.mainMenu)).BeginInit();
			this.SuspendLayout();

			// mainMenu
			// 
			this.mainMenu.Location = new System.Drawing.Point(0, 0);
			this.mainMenu.Name = "mainMenu";
			this.mainMenu.PersistGuid = new System.Guid("a606c911-adf0-447b-b08e-aad605c98c48");
			this.mainMenu.Size = new System.Drawing.Size(292, 20);
			this.mainMenu.TabIndex = 0;
			this.mainMenu.Text = "mainMenu";

			// The menu is first added to the form's controls and later to panel1's (see the end of
			// this method). A WinForms control has only one parent, so the second Add moves it and
			// panel1 is its final container.
			this.Controls.Add(this.mainMenu);
			((System.ComponentModel.ISupportInitialize)(this.mainMenu)).EndInit();
			this.ResumeLayout(false);

			// hook up custom event handlers

			mainMenu.miPrintClick += new Qios.DevSuite.Components.QMenuEventHandler(this.miPrint_Click);
			mainMenu.miPageSetupClick += new Qios.DevSuite.Components.QMenuEventHandler(this.miPageSetup_Click);
			mainMenu.miExitClick += new Qios.DevSuite.Components.QMenuEventHandler(this.miExit_Click);
			mainMenu.miBannerClick += new Qios.DevSuite.Components.QMenuEventHandler(this.miBanner_Click);			
			mainMenu.miPageSummaryClick += new Qios.DevSuite.Components.QMenuEventHandler(this.miPageSummary_Click);
			mainMenu.miRelatedTopicsClick += new Qios.DevSuite.Components.QMenuEventHandler(this.miRelatedTopics_Click);			
			mainMenu.miAddToFavouritesClick += new Qios.DevSuite.Components.QMenuEventHandler(this.miAddToFavourites_Click);
			mainMenu.miOrganizeFavouritesClick += new Qios.DevSuite.Components.QMenuEventHandler(this.miOrganizeFavourites_Click);
			mainMenu.miDocIndexClick += new Qios.DevSuite.Components.QMenuEventHandler(this.miDocIndex_Click);
			mainMenu.miSearchClick += new Qios.DevSuite.Components.QMenuEventHandler(this.miSearchClick);
			mainMenu.miOptionsClick += new Qios.DevSuite.Components.QMenuEventHandler(this.miOptions_Click);
			mainMenu.miGoToHelpClick += new Qios.DevSuite.Components.QMenuEventHandler(this.miGoToHelp_Click);			
			mainMenu.miTutorialClick += new Qios.DevSuite.Components.QMenuEventHandler(this.miTutorial_Click);
			mainMenu.miAboutClick += new Qios.DevSuite.Components.QMenuEventHandler(this.miAbout_Click);
			
			// set a few menu properties
			mainMenu.Configuration.CanClose = false;
			mainMenu.Configuration.CanCustomize = false;
			mainMenu.Configuration.CanFloat = false;
			mainMenu.Configuration.CanMove = false;
			mainMenu.Configuration.ShowCustomizeBar = false;
			mainMenu.Configuration.RoundedBevelCornerSize = 0;
			mainMenu.Appearance.BorderWidth = 0;
			mainMenu.Configuration.ToolBarStyle = Qios.DevSuite.Components.QToolBarStyle.Flat;
			mainMenu.ChildMenuConfiguration.IconsVisible = false;
			mainMenu.Configuration.ItemMargin = new Qios.DevSuite.Components.QMargin(1, 1, 1, 1);
			mainMenu.Configuration.ItemPadding = new Qios.DevSuite.Components.QPadding(1, 1, 1, 1);
			mainMenu.Configuration.ItemsSpacing = new Qios.DevSuite.Components.QSpacing(1, 1);
			mainMenu.ChildMenuConfiguration.ItemPadding = new Qios.DevSuite.Components.QPadding(1, 1, 1, 1);
			
			// fix up the colours
			mainMenu.ColorScheme.InheritCurrentThemeFromGlobal = false;
			mainMenu.ColorScheme.MainMenuBackground1.SetColor("Default", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MainMenuBackground1.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MainMenuBackground1.SetColor("LunaOlive", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MainMenuBackground1.SetColor("LunaSilver", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MainMenuBackground2.SetColor("Default", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MainMenuBackground2.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MainMenuBackground2.SetColor("LunaOlive", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MainMenuBackground2.SetColor("LunaSilver", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MainMenuBevel1.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MainMenuBevel1.SetColor("LunaOlive", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MainMenuBevel1.SetColor("LunaSilver", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MenuBackground1.SetColor("Default", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MenuBackground1.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MenuBackground1.SetColor("LunaOlive", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MenuBackground1.SetColor("LunaSilver", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MenuBackground2.SetColor("Default", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MenuBackground2.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MenuBackground2.SetColor("LunaOlive", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MenuBackground2.SetColor("LunaSilver", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.BevelAppearance.BackgroundStyle = Qios.DevSuite.Components.QColorStyle.Solid;
			mainMenu.ColorScheme.MainMenuBackground1.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MainMenuBackground2.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MainMenuBevel1.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MainMenuBevel1.SetColor("LunaOlive", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			mainMenu.ColorScheme.MainMenuBevel1.SetColor("LunaSilver", System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(241))), false);
			this.panel1.Controls.Add(mainMenu);
		}

		#endregion
		
		#region Events
		
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}

		protected override void OnLoad(EventArgs e)
		{
			// When the licence is missing or startup aborted, base.OnLoad is skipped. The Load
			// event, and with it MainLayout_Load, is therefore never raised.
			if(_license == null || _abort)
			{
				Application.Exit();
			}
			else
			{
				base.OnLoad (e);
			}
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		private static void Main() 
		{
			// Registered before the form is built. WinForms raises ThreadException for exceptions
			// left unhandled on the UI thread's message loop; exceptions from the constructor
			// itself propagate out of Main.
			Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException); 
			MainLayoutEdu theApp = new MainLayoutEdu();

			// may have aborted ...
			if (!_abort)
			{
				try
				{
					Application.Run(theApp);
				}
				catch (ObjectDisposedException)
				{
					// app closing ...
				}
			}
		}
		
		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			// An ArgumentException whose message begins "No record exists for ID" is shown as a
			// page-not-found message at normal severity; every other exception gets the generic
			// error.
			if(e.Exception is ArgumentException && e.Exception.Message.StartsWith("No record exists for ID"))
			{
				ErrorDisplay.ShowError(e.Exception, "The MPMM page you are looking for cannot be found.", ErrorDisplay.ErrorType.Normal);
			}
			else
			{
				ErrorDisplay.ShowError(e.Exception, "MPMM has experienced an unexpected error.");
			}
		
		}
		
		/// <summary>
		/// Retrieves the specified methodolgy and sets the _methodologyID variable.
		/// This value needs to be intact when we go looking for relevant tree nodes/ content.
		/// </summary>
		///<param name="methodologyID">unique id of methodology used to reload </param>
		private void reloadMethodology(int methodologyID)
		{
			// The ID, the methodology object and the saved default are updated together, so later
			// page and tree lookups use the same methodology.
			_methodologyID = methodologyID;
			_methodology = MethodologyController.GetMethodology(_methodologyID, true);
			Settings.DefaultMethodologyID = methodologyID;
			// The title is rebuilt from the product name and the methodology's long name, with the
			// trial suffix while the licence is a trial.
			this.Text = string.Format("{0} - {1}" , this.ProductName, _methodology.LongName);
			if(_license.IsTrial)
			{
				this.Text += _trialText;
			}
		}

		private void cTree_ContentSelected(Ixbeto.MPMM.ContentSelectedEventArgs e)
		{
			// The tree is expanded to the node that was clicked, not to the page bindContent
			// returns, so for a shortcut the tree stays on the shortcut node.
			this.bindContent(e.Content.ID);
			this.bindTree(e.Content);
		}

		/// <summary>
		/// Catch the content selected event raised from the content viewer.
		/// We handle links to other content here.
		/// </summary>
		/// <param name="e"></param>
		private void cvMain_ContentSelected(Ixbeto.MPMM.ContentSelectedEventArgs e)
		{
			Document doc = this.bindContent(e.Content.ID);
			this.bindTree(doc);
			// The in-page anchor is scrolled to only after the page has been bound and the tree
			// synced.
			if(e.Anchor.Length > 0)
			{
				cvMain.GotoAnchor(e.Anchor);
			}
		}

		private void cvMain_OpenInNewTabSelected(Ixbeto.MPMM.OpenNewTabEventArgs e)
		{
			Ixbeto.MPMM.Document doc = DocumentController.GetDocument(e.DocumentID);
			// The new tab gets the page's name and ID; OpenInForeground chooses whether it becomes
			// the current tab.
			Ixbeto.MPMM.UI.SectionTabsController.AddTab(doc.Name, doc.ID, e.OpenInForeground);
		}

		private void relDocs_ContentSelected(Ixbeto.MPMM.ContentSelectedEventArgs e)
		{
			Document doc = this.bindContent(e.Content.ID);
			this.bindTree(doc);
		}


		private void tabSelected(TabSelectedEventArgs e)
		{
			if(e.DocumentID == -999)
			{
				// the "no page loaded" placeholder tab has been selected
				// clear the main content window ...
				cvMain.LoadBlankContent();
				
			}
			else
			{
				// DoEvents lets the viewer finish painting before the tree is expanded. The menu
				// is told about the change again here after loadDoc has already done so.
				Ixbeto.MPMM.Document doc = this.bindContent(e.DocumentID);
				Application.DoEvents();
				this.bindTree(doc);
				mainMenu.OnDocumentChanged(_methodology, doc);
			}
			// A TabID of -1 leaves the current tab unchanged.
			if(e.TabID != -1)
			{
				secTabs.SetCurrentTab(e.TabID);
			}
		}

		private void MainLayout_Load(object sender, EventArgs e)
		{
			try
			{
				// Application.Exit only posts the shutdown; the code below still runs.
				if(_license == null)
				{
					Application.Exit();
				}

				// Sets the window title from the methodology before the tree is filled.
				reloadMethodology(_methodologyID);
				// Tree painting is suspended while the initial nodes load and expand. Win32 allows
				// only one locked window at a time, and the lock is released below.
				LockWindowUpdate(cTree.Handle);
				cTree.LoadUpInitialNodes();
				// A page may already be in the viewer at this point. The tree is expanded to it
				// and the current tab renamed to match.
				if (cvMain.LoadedDoc != null)
				{
					cTree.ExpandToDocument(cvMain.LoadedDoc);
					Ixbeto.MPMM.UI.SectionTabsController.UpdateCurrentTab(cvMain.LoadedDoc.Name, cvMain.LoadedDoc.ID);
				} 
			
				// A trial expands the default methodology's nodes and widens the tree panel to 220
				// pixels so they fit.
				if(_license.IsTrial)
				{
					cTree.ExpandNodesForTrial(Ixbeto.MPMM.Config.Settings.DefaultMethodologyID);
					pnlMethManager.Width = 220;
				}
				LockWindowUpdate(IntPtr.Zero);
				
				// In a trial the introduction page opens in a separate, non-modal window. When it
				// cannot be found, its menu item is hidden instead.
				if(_license.IsTrial)
				{
					Document doc = DocumentController.GetDocumentByName("Introduction.htm", true);
					if(doc != null)
					{
						Ixbeto.MPMM.UI.MPMMTrialInfo sp = new Ixbeto.MPMM.UI.MPMMTrialInfo(doc);
						sp.Show();
					}
					else
					{
						Ixbeto.MPMM.UI.MenuControllerEx.HideIntroductionMenuItem();
					}
				}
			}
			catch(Exception ex)
			{
				ErrorDisplay.ShowError(ex);
				Application.Exit();
			}
			
			BringToFront();
			Activate();
		}

		private void MainLayout_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Size and position are saved only for a normal window. Maximised or minimised closes
			// store -1, which on the next start keeps the designer layout instead of a restored
			// size.
			if(this.WindowState != FormWindowState.Maximized
				&& this.WindowState != FormWindowState.Minimized)
			{
				Settings.AppHeight = this.Height;
				Settings.AppWidth = this.Width;
				Settings.AppX = this.Location.X;
				Settings.AppY = this.Location.Y;
				
			}
			else
			{
				Settings.AppHeight = -1;
				Settings.AppWidth = -1;
				Settings.AppX = -1;
				Settings.AppY = -1;
			}
			
			// Panel sizes and the split ratio are saved whatever the window state.
			Settings.MethodologyManagerPanelWidth = pnlMethManager.Width;
			Settings.PageInfoPanelWidth = pnlPageInfoHolder.Width;
			Settings.PageInfoPanelHeight = pnlPageInfoHolder.Height;
			Settings.PageInfoSplitterRatio = _pageInfoRatio;
			SectionTabsController.DoCloseDownTasks();
			MenuControllerEx.DoCloseDownTasks();
		}

		/// <summary>
		/// Re-applies banner and side-panel visibility from Settings and splits the page-info panel
		/// by _pageInfoRatio. Drawing is locked while it runs. It is called at startup, on resize,
		/// after the settings dialog and after each view menu toggle.
		/// </summary>
		private void scalePageInfo()
		{
			LockWindowUpdate(pnlPageInfoHolder.Handle);

			// Hiding is always applied. doHideTopBanner sets the banner height to 0, so a second
			// call moves nothing.
			if(!Settings.IsBannerVisible)
			{
				doHideTopBanner();
			}
			else if(!_isStartup && Settings.IsBannerVisible && !topPanel.Visible)
			{
				doShowTopBanner();
			}
			
			pnlRelDocsHolder.Visible = Settings.IsRelatedDocsVisible;
			pnlSummaryHolder.Visible = Settings.IsPageSummaryVisible;
			// With both side panels off, the whole page-info panel is hidden.
			if(Settings.IsRelatedDocsVisible == false && Settings.IsPageSummaryVisible == false)
			{
				pnlPageInfoHolder.Visible = false;
			}
			else
			{				
				pnlPageInfoHolder.Visible = true;				
			}

			if(pnlPageInfoHolder.Width != 0)
			{
				if(Settings.IsPageSummaryVisible && Settings.IsRelatedDocsVisible)
				{
					// The summary gets ratio × height, rounded by Convert.ToInt32 (half to even,
					// so 196.5 becomes 196). For example, a height of 400 with ratio 0.5 gives
					// 200.
					int top = Convert.ToInt32(pnlPageInfoHolder.Height * _pageInfoRatio);
					// The result is kept at least the splitter's MinSize. It is then reduced so
					// that more than MinExtra pixels remain below: with height 400, ratio 0.95
					// (380) and a MinExtra of 25, the remainder 20 is too small and the top
					// becomes 375.
					if(top < splPageInfo.MinSize)
					{
						top = splPageInfo.MinSize;
					}

					if((pnlPageInfoHolder.Height - top) <= splPageInfo.MinExtra)
					{
						top = pnlPageInfoHolder.Height - splPageInfo.MinExtra;						
					}

					if(Settings.IsPageSummaryVisible)
					{
						pnlSummaryHolder.Size = new Size(pnlPageInfoHolder.Size.Width, top);
					}					
				}
				else if(Settings.IsPageSummaryVisible)
				{
					pnlSummaryHolder.Visible = true;
					pnlSummaryHolder.Height = pnlPageInfoHolder.Height;
				}
				else
				{
					// Related topics only: the summary is collapsed to 0 so the related panel,
					// which fills the rest, takes all of it.
					pnlRelDocsHolder.Visible = true;
					pnlSummaryHolder.Height = 0;
				}
			}

			LockWindowUpdate(IntPtr.Zero);
		}

		#region Menu Bar Items Events

		/// <summary>
		/// Raised when exit menu item clicked. Exits MPMM.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miExit_Click(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			// Close runs MainLayout_Closing, which saves the layout before the application exits.
			Close();      
			System.Windows.Forms.Application.Exit();
		}

		/// <summary>
		/// Raised when the page setup menu item is clicked. Displays print options dialog window.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miPageSetup_Click(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			cvMain.PageSetup();
		}

		/// <summary>
		/// Raised when the print menu item is clicked. Checks if MPMM is running in trail mode, 
		/// and checks the type of the currently loaded document, and prints. If MPMM is running  
		/// in trail mode and if the currently loaded document is not template, technique or deliverable, 
		/// then displays the BuyNow dialog.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miPrint_Click(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			doPrint();			
		}

		private void doPrint()
		{
			// A full licence prints any page.
			if(!_license.IsTrial)
			{
				cvMain.PrintContent();
				return;
			}

			// A trial prints only these four content types; any other page opens the purchase
			// dialog. CurrentDocument is the last page bound through bindContent.
			if(_pCont.CurrentDocument.DocumentType == ContentType.Templates 
				|| _pCont.CurrentDocument.DocumentType == ContentType.Educational
				|| _pCont.CurrentDocument.DocumentType == ContentType.Techniques
				|| _pCont.CurrentDocument.DocumentType == ContentType.ExampleDeliverables)
			{
				cvMain.PrintContent();
				return;
			}

			Ixbeto.MPMM.UI.BuyNow dlg = new Ixbeto.MPMM.UI.BuyNow(Ixbeto.MPMM.Config.MPMMAction.PrintDocument);
			dlg.ShowDialog();


		}
		
		/// <summary>
		/// Raised when Help menu item is clicked. Retrieves the Help document and displays.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miGoToHelp_Click(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			// Help is looked up by file name; when it is not found, nothing happens. bindTree then
			// uses the viewer's loaded page, which for a shortcut is the target.
			DocumentBase helpDoc = DocumentController.GetDocument("Help.htm", true);
			if(helpDoc != null)
			{
				this.bindContent(helpDoc.ID);
				this.bindTree(cvMain.LoadedDoc);
			}
		}

		/// <summary>
		/// Raised when Tutorial menu item is clicked. Retrieves the Tutorial document and displays.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miTutorial_Click(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			DocumentBase tutDoc = DocumentController.GetDocument("Tutorial.htm", true);
			if(tutDoc != null)
			{
				this.bindContent(tutDoc.ID);
				this.bindTree(cvMain.LoadedDoc);
			}
		}

		private void miAbout_Click(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			doShowSettings(true);
		}		

		private void miMPMMMenu_subMenu_Click(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			// Dynamic menu items carry the ID of the page they open; -1 means the item opens no
			// page.
			if(((Ixbeto.MPMM.UI.MPMMMenuItemEx)sender).DocumentID != -1)
			{
				this.bindContent(((Ixbeto.MPMM.UI.MPMMMenuItemEx)sender).DocumentID);
				this.bindTree(cvMain.LoadedDoc);
			}
			
		}
		#endregion

		#region Dynamic Menu Items Management

		/// <summary>
		/// Adds the document to recent files list.
		/// </summary>
		/// <param name="doc">document</param>
		private void AddDocumentToRecentFilesList(DocumentBase doc)
		{
			// Uses the current methodology's name. bindContent has already switched methodology
			// when the page's methodology existed.
			MenuControllerEx.CreateRecentPagesMenuItem(doc.ID, doc.MethodologyID, doc.Name, _methodology.Name);
		}

		#endregion

		#region Show/Hide Panel Events
		/// <summary>
		/// Raised when the Banner menu item is clicked. Hides or displays top Banner, sets status of IsBannerVisible 
		/// in the Config class.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miBanner_Click(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			// The flag is toggled first, and scalePageInfo then hides or shows the banner to match
			// it.
			Ixbeto.MPMM.Config.Settings.IsBannerVisible = !Ixbeto.MPMM.Config.Settings.IsBannerVisible;
			scalePageInfo(); 
		}

		/// <summary>
		/// Raised when the Pagesummary menu item is clicked. Hides or displays Page Summary panel and sets 
		/// status of IsPageSummaryVisibles in the Config class.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miPageSummary_Click(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			Ixbeto.MPMM.Config.Settings.IsPageSummaryVisible = !Ixbeto.MPMM.Config.Settings.IsPageSummaryVisible;
			scalePageInfo();
		}

		/// <summary>
		/// Raised when the Related Topics menu item is clicked. Hides or displays Related Topics panel and 
		/// sets status of IsRelatedDocsVisible in the Config class.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miRelatedTopics_Click(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			Ixbeto.MPMM.Config.Settings.IsRelatedDocsVisible = !Ixbeto.MPMM.Config.Settings.IsRelatedDocsVisible;
			scalePageInfo();
		}
		
		#endregion

		#region Favourites

		/// <summary>
		/// Raised when is clicked. Creates the Favourite menu item and adds it to Favourites menu list. 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>		
		private void miAddToFavourites_Click(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{			
			// Adds the page currently in the viewer, labelled with the current methodology's name.
			MenuControllerEx.CreateFavouritesMenuItem(this.cvMain.LoadedDoc.ID, this.cvMain.LoadedDoc.MethodologyID , this.cvMain.LoadedDoc.Name, _methodology.Name);
		}

		/// <summary>
		/// Raised when the Organise Favourites menu item is clicked. Displays the Organise Favourite dialog for the 
		/// user to delete Favourites.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miOrganizeFavourites_Click(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			Ixbeto.MPMM.UI.frmOrganizeFavourites dlg = 
				new Ixbeto.MPMM.UI.frmOrganizeFavourites();
      
			System.Windows.Forms.DialogResult res = dlg.ShowDialog();
			// The favourites menu is rebuilt only when the dialog returns OK.
			if(res == DialogResult.OK)
			{
				MenuControllerEx.SetUpFavouritesMenu();	
			}
		}
		#endregion

		/// <summary>
		/// Raised when Find menu item is clicked. Displays Document Search dialog
		/// and finds and displays the document user selected in the dialog.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miSearchClick(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			// The shared search dialog is pointed at the current methodology before each search.
			mSearch.Methodology = _methodology;
			DialogResult dRes = mSearch.ShowDialog();
			if(dRes == DialogResult.OK)
			{
				this.bindContent(mSearch.Document.ID);
				this.bindTree(mSearch.Document);
			}
		}

		/// <summary>
		/// Raised when "Document Index" menu item is clicked. Displays Document Index dialog.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miDocIndex_Click(object sender, Qios.DevSuite.Components.QMenuEventArgs e) {
			// A new index dialog is built for the current methodology each time.
			Ixbeto.MPMM.UI.MethodologyIndex mInd = new Ixbeto.MPMM.UI.MethodologyIndex(_methodology);
			DialogResult dRes = mInd.ShowDialog();
			if(dRes == DialogResult.OK)
			{
				this.bindContent(mInd.Document.ID);
				this.bindTree(mInd.Document);
				
			}	
		}

		/// <summary>
		/// Raised when Options menu item is clicked. Displays Options dialog.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miOptions_Click(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
		{
			doShowSettings(false);
		}
	
		#endregion

		private void mainBtnBar_Back(object sender, EventArgs e)
		{
			if(_pCont.CanGoBack)
			{
				// Back and Forward use loadDoc, not bindContent, so moving through the history
				// neither records a new entry nor adds to the recent pages list.
				Document doc = _pCont.Back();
				cTree.ExpandToDocument(doc);
				loadDoc(doc);
			}
		}

		private void mainBtnBar_Forward(object sender, EventArgs e)
		{
			if(_pCont.CanGoForward)
			{
				Document doc = _pCont.Forward();
				cTree.ExpandToDocument(doc);
				loadDoc(doc);
			}
		}

		private void mainBtnBar_Home(object sender, EventArgs e)
		{
			// The home page is bound only when it exists, so a stale HomeDocumentID does nothing.
			if (DocumentController.DocumentExists(Settings.HomeDocumentID, true))
			{
				this.bindContent(Settings.HomeDocumentID);
				this.bindTree(cvMain.LoadedDoc);
			}			
		}

		private void mainBtnBar_Next(object sender, EventArgs e)
		{
			// Only moves the tree; no page is bound in this handler.
			cTree.NextPage();
		}

		private void mainBtnBar_Previous(object sender, EventArgs e)
		{
			cTree.PreviousPage();
		}

		private void mainBtnBar_Print(object sender, EventArgs e)
		{
			doPrint();
			
		
		}

		private void doShowSettings(bool displayAboutMPMMScreen)
		{
			// The flag picks the About screen over the options page. Registration is reported
			// through ss_RegistrationSuccessful.
			ShowSettings dlg = new ShowSettings(displayAboutMPMMScreen, this._currentlyLoadedDocument);
			dlg.License = _license;
			dlg.RegisteredMessage = _regMessage;
			dlg.RegistrationSuccessful += new RegistrationSuccessfulEventHandler(ss_RegistrationSuccessful);
			dlg.Browser = this.cvMain;
			dlg.ShowDialog(this);
			// Runs after the modal dialog returns, re-applying the current visibility flags and
			// split ratio.
			scalePageInfo();
		}

		private void mainBtnBar_Settings(object sender, EventArgs e)
		{			
			doShowSettings(false);
		}

		private void button1_Click(object sender, EventArgs e)
		{
			mainBtnBar.BackEnabled = false;
		}

		

		private void pbBannerClose_Click(object sender, EventArgs e)
		{
			doHideTopBanner();
		}

		/// <summary>
		///  Hides the Top panel, sets the value of the Config class IsBannerVisible property to false.
		/// </summary>
		private void doHideTopBanner()
		{
			mainMenu.MPMMBannerMenuItem.Checked = false;

			// The banner's height is read before it is zeroed. The lower panel, which is anchored
			// rather than docked, grows upward by that amount: with 48, a Top of 110 and a height
			// of 429 become 62 and 477.
			int h = topPanel.Height;
			pbBannerClose.Visible = false;
			topPanel.Visible = false;
			topPanel.Height = 0;
			pnlBottomHolder.Height = pnlBottomHolder.Height + h;
			pnlBottomHolder.Top = pnlBottomHolder.Top - h;
			Ixbeto.MPMM.Config.Settings.IsBannerVisible = false;
		}

		/// <summary>
		/// Displays Top banner, sets the values of  Config class  IsBannerVisible property to true.
		/// </summary>
		private void doShowTopBanner()
		{
			mainMenu.MPMMBannerMenuItem.Checked = true;
			
			pbBannerClose.Visible = true;
			topPanel.Visible = true;
			// The reverse of doHideTopBanner, using a fixed banner height of 48: the lower panel
			// shrinks by 48 and moves down by 48.
			topPanel.Height = 48;
			pnlBottomHolder.Height = pnlBottomHolder.Height - topPanel.Height;
			pnlBottomHolder.Top = pnlBottomHolder.Top + topPanel.Height;
			Ixbeto.MPMM.Config.Settings.IsBannerVisible = true;
		}

		private void relDocs_Close(object sender, EventArgs e)
		{
			LockWindowUpdate(pnlPageInfoHolder.Handle);

			pnlRelDocsHolder.Visible = false;
			mainMenu.MPMMRelatedTopicsMenuItem.Checked = false;

			// When the summary is still shown it takes the full height; otherwise the whole
			// page-info panel is hidden.
			if(pnlSummaryHolder.Visible == true)
			{
				pnlSummaryHolder.Height = pnlPageInfoHolder.Height;
			}
			else
			{
				pnlPageInfoHolder.Visible = false;
			}
			Ixbeto.MPMM.Config.Settings.IsRelatedDocsVisible = false;
			LockWindowUpdate(IntPtr.Zero);
		}

		private void cSummary_Close(object sender, EventArgs e)
		{
			LockWindowUpdate(pnlPageInfoHolder.Handle);

			pnlSummaryHolder.Visible = false;
			mainMenu.MPMMPageSummaryMenuItem.Checked = false;
			// The summary's height is set to 0 as well as hidden, so the related panel, which
			// fills the rest, takes the whole space.
			pnlSummaryHolder.Height = 0;
			if(pnlRelDocsHolder.Visible == false)
			{
				pnlPageInfoHolder.Visible = false;
			}
			Ixbeto.MPMM.Config.Settings.IsPageSummaryVisible = false;
			LockWindowUpdate(IntPtr.Zero);
		}

		private void splPageInfo_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{				
			// Stores the summary's share of the panel height, for example 150 / 400 = 0.375.
			// scalePageInfo reuses it on every resize and Settings keeps it when the form closes.
			_pageInfoRatio = (double)pnlSummaryHolder.Height / pnlPageInfoHolder.Height;
		}

		private void MainLayout_Resize(object sender, EventArgs e)
		{
			// Skipped while minimised, when the panels have no usable size.
			if(WindowState != FormWindowState.Minimized)
			{
				scalePageInfo();

				// When the viewer is narrower than splContent.MinExtra, the info panel's width is
				// reset from the right-hand holder's width.
				if(cvMain.Width < splContent.MinExtra)
				{
					pnlPageInfoHolder.Width = pnlRightHolder.Width - splContent.MinExtra; 
				}

				// When the content area is narrower than splMain.MinExtra (632), the split is
				// moved to the form width minus 632; for example, a width of 900 gives 268.
				if(pnlContentHolder_0_DarkBlue.Width < splMain.MinExtra)
				{
					splMain.SplitPosition = this.Width - splMain.MinExtra;
				}
			}
		}

		private void ss_RegistrationSuccessful(object sender, RegistrationEventArgs e)
		{
			// The new licence replaces the trial one, the trial suffix is removed from the title,
			// and trial flags are cleared on the viewer and menu. Cached educational nodes are
			// cleared so they are rebuilt.
			_license = e.License;
			this.Text = this.Text.Replace(_trialText, "");
			cvMain.IsTrial = false;
			mainMenu.IsTrial = false;
			Ixbeto.MPMM.UI.NodeController.Clear(ContentType.Educational);
				
			// A fresh Document is built from the current page's ID so the viewer shows it again
			// under the new licence. Without a current page that still exists, the methodology is
			// reloaded instead, which rebuilds the title.
			if(_pCont.CurrentDocument != null && DocumentController.DocumentExists(_pCont.CurrentDocument.ID, true))
			{
				Document doc = new Document(_pCont.CurrentDocument.ID, _pCont.CurrentDocument.IsFromUserDB);
				this.loadDoc(doc);
			}
			else
			{
				this.reloadMethodology(_methodologyID);
			}
		}

		private void splMain_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// Moving the main splitter changes the width left for the section tabs, so they are
			// reloaded after every move.
			secTabs.ReloadTabs();
		}

		
	}
}
