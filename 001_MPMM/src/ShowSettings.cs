/*
 * Builds one fixed-width dialog that serves either as an About box or as an Options window, chosen
 * by the constructor flag and applied in the Load handler by hiding one set of group boxes and
 * resizing the form. In About mode it shows product, version, serial, platform and registration
 * details taken from the license and the registry, with a copy-to-clipboard link, support links
 * and a register button that re-validates the license and raises RegistrationSuccessful. In
 * Options mode it edits shared Settings values such as history length, banner and panel
 * visibility, tree-branch behaviour and the home page. The history length and tree option are
 * committed only when OK is pressed. Callers must assign License before showing the form, and
 * Browser before Page Setup is used.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Resources;
using Xheo.Licensing;
using Ixbeto.MPMM;
using Ixbeto.MPMM.UI;
using Ixbeto.MPMM.Config;
using Microsoft.Win32;

namespace MPMM
{
    /// <summary>
    /// Options and about dialog.
    /// </summary>
    public class ShowSettings : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox gbAppInfo;
        private System.Windows.Forms.Label lblProductNameLabel;
        private System.Windows.Forms.Label lblProductVersionLabel;
        private System.Windows.Forms.Label lblSerialNumberLabel;
        private System.Windows.Forms.Label lblPlatformInfoLabel;
        private System.Windows.Forms.Label lblPlatformInfo;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.Label lblProductVersion;
        private System.Windows.Forms.Label lblSerialNumber;
        private System.Windows.Forms.Button btnPageSetup;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.LinkLabel lnkCopy;
		private System.Windows.Forms.GroupBox gbSupport;
		private System.Windows.Forms.LinkLabel lnkSupportUrl;
		private System.Windows.Forms.LinkLabel lnkEmail;
		private System.Windows.Forms.ToolTip _toolTip;
		private System.Windows.Forms.Label lblRegInfoLabel;
		private System.Windows.Forms.Label lblRegInfo;
		private System.Windows.Forms.Button btnShowBanner;
		private System.Windows.Forms.Button btnPageInfo;
		private System.Windows.Forms.Label labValue;
		/// <summary>
		/// Holds the recent-pages count; the designer limits it to 1..25, so
		/// Settings.HistoryPageCount must lie in that range when Load assigns it, or the TrackBar
		/// throws.
		/// </summary>
		private System.Windows.Forms.TrackBar spinHistory;
		private System.Windows.Forms.Label labHistory;
		private System.Windows.Forms.GroupBox gbHomePage;
		private System.Windows.Forms.Label labPage;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label labMethodology;
		private System.Windows.Forms.Button btnHomePage;
		private System.Windows.Forms.Label labHomePage;
		private Ixbeto.MPMM.UI.ContentViewer _cvMain = null;
		/// <summary>
		/// Assigned through the License property; getProdName, the Load handler and the register
		/// handler dereference it without a null check, so it must be set before the form loads.
		/// </summary>
		private Xheo.Licensing.ExtendedLicense _license = null;
		private string _regMessage = "";
		private System.Windows.Forms.Button btnRegister;
		private System.Windows.Forms.GroupBox gbSettings;
		private System.Windows.Forms.Button btnResetDialogs;
		/// <summary>
		/// Backing delegate for RegistrationSuccessful; it is changed only inside the add and
		/// remove accessors, which hold a lock on this form.
		/// </summary>
		private RegistrationSuccessfulEventHandler _registrationSuccessful;
		private System.Windows.Forms.GroupBox gbMainUI;
		private System.Windows.Forms.Panel panDivider1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnTabOptions;
		/// <summary>
		/// Page that was open when the dialog was created; the constructor disables the home-page
		/// button when it is null, because btnHomePage_Click reads its ID.
		/// </summary>
		private Ixbeto.MPMM.Document _currentDocument = null;
		/// <summary>
		/// True selects About mode and false selects Options mode; it is read once, in
		/// ShowSettings_Load.
		/// </summary>
		private bool _displayAbout = true;
		private System.Windows.Forms.CheckBox chktreeViewBranchOption;
		private bool _ALT_CTRL_Keys_Pressed = false;
		private System.Windows.Forms.Button btnDebugInfo;

		public event RegistrationSuccessfulEventHandler RegistrationSuccessful
		{
			add {
				//	add value to the list of event handlers with thread safety
				System.Threading.Monitor.Enter(this);
				try {
					_registrationSuccessful = (RegistrationSuccessfulEventHandler)System.Delegate.Combine(_registrationSuccessful, value);

				} // end try
				finally 
				{
					// remove the lock on the event handlers
					System.Threading.Monitor.Exit(this);
				} // end finally
			} // end add
			remove {
				//	remove value from the list of event handlers with thread safety
				System.Threading.Monitor.Enter(this);
				try 
				{
					_registrationSuccessful = (RegistrationSuccessfulEventHandler)System.Delegate.Remove(_registrationSuccessful, value);

				} // end try
				finally 
				{
					// remove the lock on the event handlers
					System.Threading.Monitor.Exit(this);
				} // end finally
			} // end remove
		} // ev_RegistrationSuccessful
		
		public ShowSettings(bool isAboutBeingDisplayed, Ixbeto.MPMM.Document currentDocument)
		{
			InitializeComponent();
			_currentDocument = currentDocument;
			_displayAbout = isAboutBeingDisplayed;
			// With no current document there is nothing to make the home page, so the button that
			// reads _currentDocument.ID is disabled.
			btnHomePage.Enabled = (currentDocument != null);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ShowSettings));
			this.btnClose = new System.Windows.Forms.Button();
			this.gbAppInfo = new System.Windows.Forms.GroupBox();
			this.btnRegister = new System.Windows.Forms.Button();
			this.lblProductNameLabel = new System.Windows.Forms.Label();
			this.lblProductVersionLabel = new System.Windows.Forms.Label();
			this.lblSerialNumberLabel = new System.Windows.Forms.Label();
			this.lblPlatformInfoLabel = new System.Windows.Forms.Label();
			this.lblPlatformInfo = new System.Windows.Forms.Label();
			this.lblProductName = new System.Windows.Forms.Label();
			this.lblProductVersion = new System.Windows.Forms.Label();
			this.lblSerialNumber = new System.Windows.Forms.Label();
			this.lnkCopy = new System.Windows.Forms.LinkLabel();
			this.lblRegInfoLabel = new System.Windows.Forms.Label();
			this.lblRegInfo = new System.Windows.Forms.Label();
			this.btnPageSetup = new System.Windows.Forms.Button();
			this.gbSupport = new System.Windows.Forms.GroupBox();
			this.lnkSupportUrl = new System.Windows.Forms.LinkLabel();
			this.lnkEmail = new System.Windows.Forms.LinkLabel();
			this._toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.gbMainUI = new System.Windows.Forms.GroupBox();
			this.chktreeViewBranchOption = new System.Windows.Forms.CheckBox();
			this.btnTabOptions = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panDivider1 = new System.Windows.Forms.Panel();
			this.labValue = new System.Windows.Forms.Label();
			this.spinHistory = new System.Windows.Forms.TrackBar();
			this.labHistory = new System.Windows.Forms.Label();
			this.btnShowBanner = new System.Windows.Forms.Button();
			this.btnPageInfo = new System.Windows.Forms.Button();
			this.gbHomePage = new System.Windows.Forms.GroupBox();
			this.labPage = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.labMethodology = new System.Windows.Forms.Label();
			this.btnHomePage = new System.Windows.Forms.Button();
			this.labHomePage = new System.Windows.Forms.Label();
			this.gbSettings = new System.Windows.Forms.GroupBox();
			this.btnResetDialogs = new System.Windows.Forms.Button();
			this.btnDebugInfo = new System.Windows.Forms.Button();
			this.gbAppInfo.SuspendLayout();
			this.gbSupport.SuspendLayout();
			this.gbMainUI.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinHistory)).BeginInit();
			this.gbHomePage.SuspendLayout();
			this.gbSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(288, 672);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "&OK";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// gbAppInfo
			// 
			this.gbAppInfo.Controls.Add(this.btnRegister);
			this.gbAppInfo.Controls.Add(this.lblProductNameLabel);
			this.gbAppInfo.Controls.Add(this.lblProductVersionLabel);
			this.gbAppInfo.Controls.Add(this.lblSerialNumberLabel);
			this.gbAppInfo.Controls.Add(this.lblPlatformInfoLabel);
			this.gbAppInfo.Controls.Add(this.lblPlatformInfo);
			this.gbAppInfo.Controls.Add(this.lblProductName);
			this.gbAppInfo.Controls.Add(this.lblProductVersion);
			this.gbAppInfo.Controls.Add(this.lblSerialNumber);
			this.gbAppInfo.Controls.Add(this.lnkCopy);
			this.gbAppInfo.Controls.Add(this.lblRegInfoLabel);
			this.gbAppInfo.Controls.Add(this.lblRegInfo);
			this.gbAppInfo.Location = new System.Drawing.Point(8, 16);
			this.gbAppInfo.Name = "gbAppInfo";
			this.gbAppInfo.Size = new System.Drawing.Size(360, 232);
			this.gbAppInfo.TabIndex = 2;
			this.gbAppInfo.TabStop = false;
			this.gbAppInfo.Text = "MPMM Info";
			// 
			// btnRegister
			// 
			this.btnRegister.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRegister.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRegister.Location = new System.Drawing.Point(224, 202);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.Size = new System.Drawing.Size(128, 23);
			this.btnRegister.TabIndex = 3;
			this.btnRegister.Text = "Register MPMM Now";
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			// 
			// lblProductNameLabel
			// 
			this.lblProductNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProductNameLabel.Location = new System.Drawing.Point(8, 16);
			this.lblProductNameLabel.Name = "lblProductNameLabel";
			this.lblProductNameLabel.Size = new System.Drawing.Size(100, 16);
			this.lblProductNameLabel.TabIndex = 0;
			this.lblProductNameLabel.Text = "Product Name:";
			// 
			// lblProductVersionLabel
			// 
			this.lblProductVersionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProductVersionLabel.Location = new System.Drawing.Point(8, 40);
			this.lblProductVersionLabel.Name = "lblProductVersionLabel";
			this.lblProductVersionLabel.Size = new System.Drawing.Size(100, 16);
			this.lblProductVersionLabel.TabIndex = 0;
			this.lblProductVersionLabel.Text = "Product Version:";
			// 
			// lblSerialNumberLabel
			// 
			this.lblSerialNumberLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSerialNumberLabel.Location = new System.Drawing.Point(8, 64);
			this.lblSerialNumberLabel.Name = "lblSerialNumberLabel";
			this.lblSerialNumberLabel.Size = new System.Drawing.Size(100, 16);
			this.lblSerialNumberLabel.TabIndex = 0;
			this.lblSerialNumberLabel.Text = "Serial Number:";
			// 
			// lblPlatformInfoLabel
			// 
			this.lblPlatformInfoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPlatformInfoLabel.Location = new System.Drawing.Point(8, 88);
			this.lblPlatformInfoLabel.Name = "lblPlatformInfoLabel";
			this.lblPlatformInfoLabel.Size = new System.Drawing.Size(100, 16);
			this.lblPlatformInfoLabel.TabIndex = 0;
			this.lblPlatformInfoLabel.Text = "Platform Info:";
			// 
			// lblPlatformInfo
			// 
			this.lblPlatformInfo.Location = new System.Drawing.Point(112, 88);
			this.lblPlatformInfo.Name = "lblPlatformInfo";
			this.lblPlatformInfo.Size = new System.Drawing.Size(240, 64);
			this.lblPlatformInfo.TabIndex = 0;
			this.lblPlatformInfo.Text = "[Platform Info]";
			// 
			// lblProductName
			// 
			this.lblProductName.Location = new System.Drawing.Point(112, 16);
			this.lblProductName.Name = "lblProductName";
			this.lblProductName.Size = new System.Drawing.Size(240, 16);
			this.lblProductName.TabIndex = 0;
			this.lblProductName.Text = "[Product Name]";
			// 
			// lblProductVersion
			// 
			this.lblProductVersion.Location = new System.Drawing.Point(112, 40);
			this.lblProductVersion.Name = "lblProductVersion";
			this.lblProductVersion.Size = new System.Drawing.Size(240, 16);
			this.lblProductVersion.TabIndex = 0;
			this.lblProductVersion.Text = "[Product Version]";
			// 
			// lblSerialNumber
			// 
			this.lblSerialNumber.Location = new System.Drawing.Point(112, 64);
			this.lblSerialNumber.Name = "lblSerialNumber";
			this.lblSerialNumber.Size = new System.Drawing.Size(176, 16);
			this.lblSerialNumber.TabIndex = 0;
			this.lblSerialNumber.Text = "[Serial Number]";
			// 
			// lnkCopy
			// 
			this.lnkCopy.Location = new System.Drawing.Point(8, 208);
			this.lnkCopy.Name = "lnkCopy";
			this.lnkCopy.Size = new System.Drawing.Size(96, 16);
			this.lnkCopy.TabIndex = 1;
			this.lnkCopy.TabStop = true;
			this.lnkCopy.Text = "Copy to Clipboard";
			this.lnkCopy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCopy_LinkClicked);
			// 
			// lblRegInfoLabel
			// 
			this.lblRegInfoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRegInfoLabel.Location = new System.Drawing.Point(8, 152);
			this.lblRegInfoLabel.Name = "lblRegInfoLabel";
			this.lblRegInfoLabel.Size = new System.Drawing.Size(100, 16);
			this.lblRegInfoLabel.TabIndex = 0;
			this.lblRegInfoLabel.Text = "Registered To:";
			// 
			// lblRegInfo
			// 
			this.lblRegInfo.Location = new System.Drawing.Point(112, 152);
			this.lblRegInfo.Name = "lblRegInfo";
			this.lblRegInfo.Size = new System.Drawing.Size(240, 48);
			this.lblRegInfo.TabIndex = 0;
			this.lblRegInfo.Text = "[Registered To]";
			// 
			// btnPageSetup
			// 
			this.btnPageSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnPageSetup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPageSetup.Location = new System.Drawing.Point(112, 672);
			this.btnPageSetup.Name = "btnPageSetup";
			this.btnPageSetup.Size = new System.Drawing.Size(88, 23);
			this.btnPageSetup.TabIndex = 3;
			this.btnPageSetup.Text = "Page Setup...";
			this.btnPageSetup.Click += new System.EventHandler(this.btnPageSetup_Click);
			// 
			// gbSupport
			// 
			this.gbSupport.Controls.Add(this.lnkSupportUrl);
			this.gbSupport.Controls.Add(this.lnkEmail);
			this.gbSupport.Location = new System.Drawing.Point(8, 248);
			this.gbSupport.Name = "gbSupport";
			this.gbSupport.Size = new System.Drawing.Size(360, 48);
			this.gbSupport.TabIndex = 4;
			this.gbSupport.TabStop = false;
			this.gbSupport.Text = "Support";
			// 
			// lnkSupportUrl
			// 
			this.lnkSupportUrl.Location = new System.Drawing.Point(8, 16);
			this.lnkSupportUrl.Name = "lnkSupportUrl";
			this.lnkSupportUrl.Size = new System.Drawing.Size(168, 23);
			this.lnkSupportUrl.TabIndex = 0;
			this.lnkSupportUrl.TabStop = true;
			this.lnkSupportUrl.Text = "http://www.vendor.example";
			this.lnkSupportUrl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkSupportUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSupportUrl_LinkClicked);
			// 
			// lnkEmail
			// 
			this.lnkEmail.Location = new System.Drawing.Point(184, 16);
			this.lnkEmail.Name = "lnkEmail";
			this.lnkEmail.Size = new System.Drawing.Size(168, 23);
			this.lnkEmail.TabIndex = 0;
			this.lnkEmail.TabStop = true;
			this.lnkEmail.Text = "support@vendor.example";
			this.lnkEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lnkEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEmail_LinkClicked);
			// 
			// gbMainUI
			// 
			this.gbMainUI.Controls.Add(this.chktreeViewBranchOption);
			this.gbMainUI.Controls.Add(this.btnTabOptions);
			this.gbMainUI.Controls.Add(this.panel1);
			this.gbMainUI.Controls.Add(this.panDivider1);
			this.gbMainUI.Controls.Add(this.labValue);
			this.gbMainUI.Controls.Add(this.spinHistory);
			this.gbMainUI.Controls.Add(this.labHistory);
			this.gbMainUI.Controls.Add(this.btnShowBanner);
			this.gbMainUI.Controls.Add(this.btnPageInfo);
			this.gbMainUI.Location = new System.Drawing.Point(8, 352);
			this.gbMainUI.Name = "gbMainUI";
			this.gbMainUI.Size = new System.Drawing.Size(360, 184);
			this.gbMainUI.TabIndex = 8;
			this.gbMainUI.TabStop = false;
			this.gbMainUI.Text = "Main Screen";
			// 
			// chktreeViewBranchOption
			// 
			this.chktreeViewBranchOption.Location = new System.Drawing.Point(168, 136);
			this.chktreeViewBranchOption.Name = "chktreeViewBranchOption";
			this.chktreeViewBranchOption.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chktreeViewBranchOption.Size = new System.Drawing.Size(168, 32);
			this.chktreeViewBranchOption.TabIndex = 17;
			this.chktreeViewBranchOption.Text = "Only display one content tree branch at a time";
			this.chktreeViewBranchOption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnTabOptions
			// 
			this.btnTabOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnTabOptions.Location = new System.Drawing.Point(8, 144);
			this.btnTabOptions.Name = "btnTabOptions";
			this.btnTabOptions.Size = new System.Drawing.Size(152, 23);
			this.btnTabOptions.TabIndex = 16;
			this.btnTabOptions.Text = "MPMM Tab Options";
			this.btnTabOptions.Click += new System.EventHandler(this.btnTabOptions_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel1.Location = new System.Drawing.Point(12, 128);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(336, 1);
			this.panel1.TabIndex = 13;
			// 
			// panDivider1
			// 
			this.panDivider1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panDivider1.Location = new System.Drawing.Point(12, 48);
			this.panDivider1.Name = "panDivider1";
			this.panDivider1.Size = new System.Drawing.Size(336, 1);
			this.panDivider1.TabIndex = 12;
			// 
			// labValue
			// 
			this.labValue.Location = new System.Drawing.Point(216, 104);
			this.labValue.Name = "labValue";
			this.labValue.Size = new System.Drawing.Size(120, 16);
			this.labValue.TabIndex = 11;
			this.labValue.Text = "Keep last 25 pages";
			this.labValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// spinHistory
			// 
			this.spinHistory.Location = new System.Drawing.Point(208, 56);
			this.spinHistory.Maximum = 25;
			this.spinHistory.Minimum = 1;
			this.spinHistory.Name = "spinHistory";
			this.spinHistory.Size = new System.Drawing.Size(144, 45);
			this.spinHistory.TabIndex = 10;
			this.spinHistory.Value = 1;
			this.spinHistory.Scroll += new System.EventHandler(this.spinHistory_Scroll);
			// 
			// labHistory
			// 
			this.labHistory.Location = new System.Drawing.Point(8, 64);
			this.labHistory.Name = "labHistory";
			this.labHistory.Size = new System.Drawing.Size(184, 23);
			this.labHistory.TabIndex = 9;
			this.labHistory.Text = "Recently visited page list (25 max):";
			// 
			// btnShowBanner
			// 
			this.btnShowBanner.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnShowBanner.Location = new System.Drawing.Point(200, 16);
			this.btnShowBanner.Name = "btnShowBanner";
			this.btnShowBanner.Size = new System.Drawing.Size(152, 23);
			this.btnShowBanner.TabIndex = 1;
			this.btnShowBanner.Text = "Show Main Screen Banner";
			this.btnShowBanner.Click += new System.EventHandler(this.btnShowBanner_Click);
			// 
			// btnPageInfo
			// 
			this.btnPageInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPageInfo.Location = new System.Drawing.Point(8, 16);
			this.btnPageInfo.Name = "btnPageInfo";
			this.btnPageInfo.Size = new System.Drawing.Size(152, 23);
			this.btnPageInfo.TabIndex = 0;
			this.btnPageInfo.Text = "Show Page Info Panels";
			this.btnPageInfo.Click += new System.EventHandler(this.btnPageInfo_Click);
			// 
			// gbHomePage
			// 
			this.gbHomePage.Controls.Add(this.labPage);
			this.gbHomePage.Controls.Add(this.label5);
			this.gbHomePage.Controls.Add(this.labMethodology);
			this.gbHomePage.Controls.Add(this.btnHomePage);
			this.gbHomePage.Controls.Add(this.labHomePage);
			this.gbHomePage.Location = new System.Drawing.Point(8, 544);
			this.gbHomePage.Name = "gbHomePage";
			this.gbHomePage.Size = new System.Drawing.Size(360, 112);
			this.gbHomePage.TabIndex = 9;
			this.gbHomePage.TabStop = false;
			this.gbHomePage.Text = "MPMM Home Page";
			// 
			// labPage
			// 
			this.labPage.Location = new System.Drawing.Point(96, 48);
			this.labPage.Name = "labPage";
			this.labPage.Size = new System.Drawing.Size(256, 16);
			this.labPage.TabIndex = 6;
			this.labPage.Text = "MPMM Home Page:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 48);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 16);
			this.label5.TabIndex = 5;
			this.label5.Text = "Page:";
			// 
			// labMethodology
			// 
			this.labMethodology.Location = new System.Drawing.Point(96, 24);
			this.labMethodology.Name = "labMethodology";
			this.labMethodology.Size = new System.Drawing.Size(256, 16);
			this.labMethodology.TabIndex = 2;
			this.labMethodology.Text = "MPMM Home Page:";
			// 
			// btnHomePage
			// 
			this.btnHomePage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnHomePage.Location = new System.Drawing.Point(104, 72);
			this.btnHomePage.Name = "btnHomePage";
			this.btnHomePage.Size = new System.Drawing.Size(144, 23);
			this.btnHomePage.TabIndex = 1;
			this.btnHomePage.Text = "Use current page";
			this.btnHomePage.Click += new System.EventHandler(this.btnHomePage_Click);
			// 
			// labHomePage
			// 
			this.labHomePage.Location = new System.Drawing.Point(8, 24);
			this.labHomePage.Name = "labHomePage";
			this.labHomePage.Size = new System.Drawing.Size(80, 16);
			this.labHomePage.TabIndex = 0;
			this.labHomePage.Text = "Methodology:";
			// 
			// gbSettings
			// 
			this.gbSettings.Controls.Add(this.btnResetDialogs);
			this.gbSettings.Location = new System.Drawing.Point(8, 304);
			this.gbSettings.Name = "gbSettings";
			this.gbSettings.Size = new System.Drawing.Size(360, 48);
			this.gbSettings.TabIndex = 10;
			this.gbSettings.TabStop = false;
			this.gbSettings.Text = "Dialog Boxes";
			// 
			// btnResetDialogs
			// 
			this.btnResetDialogs.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnResetDialogs.Location = new System.Drawing.Point(8, 16);
			this.btnResetDialogs.Name = "btnResetDialogs";
			this.btnResetDialogs.Size = new System.Drawing.Size(176, 23);
			this.btnResetDialogs.TabIndex = 0;
			this.btnResetDialogs.Text = "Reset Optional Dialog Boxes";
			this.btnResetDialogs.Click += new System.EventHandler(this.btnResetDialogs_Click_1);
			// 
			// btnDebugInfo
			// 
			this.btnDebugInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDebugInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDebugInfo.Location = new System.Drawing.Point(16, 672);
			this.btnDebugInfo.Name = "btnDebugInfo";
			this.btnDebugInfo.Size = new System.Drawing.Size(88, 23);
			this.btnDebugInfo.TabIndex = 11;
			this.btnDebugInfo.Text = "MPMM Setup...";
			this.btnDebugInfo.Click += new System.EventHandler(this.btnDebugInfo_Click);
			// 
			// ShowSettings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(376, 700);
			this.Controls.Add(this.btnDebugInfo);
			this.Controls.Add(this.gbSettings);
			this.Controls.Add(this.gbHomePage);
			this.Controls.Add(this.gbMainUI);
			this.Controls.Add(this.btnPageSetup);
			this.Controls.Add(this.gbAppInfo);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.gbSupport);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(386, 736);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(386, 736);
			this.Name = "ShowSettings";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.Load += new System.EventHandler(this.ShowSettings_Load);
			this.gbAppInfo.ResumeLayout(false);
			this.gbSupport.ResumeLayout(false);
			this.gbMainUI.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinHistory)).EndInit();
			this.gbHomePage.ResumeLayout(false);
			this.gbSettings.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		#region Properties

		public Xheo.Licensing.ExtendedLicense License 
		{
			get
			{
				return _license;
			}
			set
			{
				_license = value;
			}
		}

		public string RegisteredMessage 
		{
			get
			{
				return _regMessage;
			}
			set
			{
				_regMessage = value;
			}
		}

		/// <summary>
		/// Viewer whose PageSetup method the Page Setup button calls; it must be set before that
		/// button is clicked.
		/// </summary>
		public Ixbeto.MPMM.UI.ContentViewer Browser 
		{
			get
			{
				return _cvMain;
			}
			set
			{
				_cvMain = value;
			}
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// Reads the Version value under the local machine's Internet Explorer key. A missing key
		/// (OpenSubKey returns null) or a missing value (GetValue returns null) surfaces as a
		/// NullReferenceException and becomes "[None found]"; the finally closes the key in every
		/// case.
		/// </summary>
		private string readIEVersion()
		{
			RegistryKey osKey = null;
			try
			{
				osKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer");
				return osKey.GetValue("Version").ToString();
			}
			catch (NullReferenceException)
			{
				return "[None found]";
			}
			finally
			{
				if (osKey != null)
				{
					osKey.Close();
				}
			}
		}

		/// <summary>
		/// Appends " - Trial Version" to Application.ProductName when the license is a trial; a
		/// registered license gets the plain name.
		/// </summary>
		string getProdName()
		{
			string _productName = Application.ProductName;
			if (_license.IsTrial)
			{
				_productName += " - Trial Version";				
			}
			
			return _productName;
		}

		/// <summary>
		/// Same pattern as readIEVersion, reading FullInstallVer under the DataAccess key and
		/// returning "[None found]" when the key or value is absent.
		/// </summary>
		private string readMDACVersion()
		{
			RegistryKey osKey = null;
			try
			{
				osKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\DataAccess");
				return osKey.GetValue("FullInstallVer").ToString();
			}
			catch (NullReferenceException)
			{
				return "[None found]";
			}
			finally
			{
				if (osKey != null)
				{
					osKey.Close();
				}
			}
		}

		/// <summary>
		/// Scans every subkey of the NDP setup key and joins the installed versions, each followed
		/// by a semicolon. For example, subkeys "v1.1.4322" with Install=1 and "v2.0" with
		/// Install=0 give "v1.1.4322;". A missing NDP key falls into the catch and yields "[None
		/// found]".
		/// </summary>
		string readDotNetVersion()
		{
			try
			{
				string sKeyName;
				RegistryKey installRegKey, subkey;
				string[] instBasePaths;

				string _dotNetVersion = "";

				// Open HKLM\SOFTWARE\Microsoft\NET Framework Setup\NDP\
				installRegKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP");

				instBasePaths = installRegKey.GetSubKeyNames();
				for (int i = 0; i < instBasePaths.Length; i++)
				{
					sKeyName = instBasePaths[i];
					subkey = installRegKey.OpenSubKey(sKeyName);

					object install = subkey.GetValue("Install");
					if (install != null)
					{
						// The cast assumes Install is stored as a DWORD, which GetValue returns
						// boxed as an int.
						if ((int)install == 1) // i.e.Install is set to 1 (Install=1) 
						{
							_dotNetVersion += sKeyName + ";";
						}
					}
					else
					{
						// When a key has no Install value, its Setup subkey is checked instead,
						// and its Version value is reported rather than the key name.
						RegistryKey DirKey = subkey.OpenSubKey("Setup");

						if (DirKey != null)
						{
							install = DirKey.GetValue("InstallSuccess");

							if (install != null)
							{
								if ((int)install == 1)
								{
									_dotNetVersion += DirKey.GetValue("Version").ToString() + ";";
								}
							}
							DirKey.Close();
						}
					}
					subkey.Close();
				}
				installRegKey.Close();

				return _dotNetVersion;
			}

			catch (NullReferenceException)
			{
				return "[None found]";
			}
		}

		/// <summary>
		/// Produces four lines: the OS version string, then the Internet Explorer, MDAC and .NET
		/// results. Both the About labels and the debug text file use it.
		/// </summary>
		private string getPlatformInfo()
		{
			System.Text.StringBuilder _platform = new System.Text.StringBuilder();
			_platform.Append(System.Environment.OSVersion.ToString());
			_platform.Append(Environment.NewLine);
			_platform.AppendFormat("Internet Explorer {0}", readIEVersion());
			_platform.Append(Environment.NewLine);
			_platform.AppendFormat("MDAC {0}", readMDACVersion());
			_platform.Append(Environment.NewLine);
			_platform.AppendFormat(".Net Framework {0}", readDotNetVersion());
			
			return _platform.ToString();
			
		}

		/// <summary>
		/// Returns user and organization on two lines only for a non-trial license; a null or trial
		/// license gives "[Not registered]".
		/// </summary>
		private string getRegInfo()
		{
			System.Text.StringBuilder _regInfo = new System.Text.StringBuilder();

			if (_license != null && !_license.IsTrial)
			{
				_regInfo.Append(_license.User);
				_regInfo.Append(Environment.NewLine);
				_regInfo.Append(_license.Organization);

				return _regInfo.ToString();	
			}
			
			return "[Not registered]";
		}

		#endregion

		#region Event Handlers

		//	completed form declaration ------------------------------------------------------ 

		private void ShowSettings_Load(object sender, System.EventArgs e)
		{
			// About mode hides the settings groups and Page Setup, and pins the form at 380 pixels
			// high so only the info and support groups remain visible.
			if (_displayAbout)
			{
				gbSettings.Visible = false;
				gbMainUI.Visible = false;
				this.MinimumSize = new Size(386, 380);
				this.MaximumSize = new Size(386, 380);
				this.Height = 380;
				btnPageSetup.Visible = false;
				this.Text = "About MPMM";
			}
			else
			{
				// Options mode hides the info and support groups and stacks the remaining three
				// from the top. With the designer heights 48, 184 and 112, the tops become 16, 64
				// and 248, and the height becomes 16+48+184+112+88 = 448.
				setUpHomePageLabels();
				gbAppInfo.Visible = false;
				gbSupport.Visible = false;
				gbSettings.Top = 16;
				gbMainUI.Top = gbSettings.Top + gbSettings.Height;
				gbHomePage.Top = gbMainUI.Top + gbMainUI.Height;
				int _newHeight = 16 + gbSettings.Height + gbMainUI.Height + gbHomePage.Height + 88;
				this.MinimumSize = new Size(386, _newHeight);
				this.MaximumSize = new Size(386, _newHeight);
				this.Height = _newHeight;
			}
			
			//	set labels
			lblProductName.Text = getProdName();
			lblProductVersion.Text = Application.ProductVersion;
			lblPlatformInfo.Text = getPlatformInfo();
			lblRegInfo.Text = getRegInfo();
			lblSerialNumber.Text = _license.SerialNumber;
			btnRegister.Visible = _license.IsTrial;
			lnkEmail.Enabled = !SystemVersion.IsW2K();
			btnResetDialogs.Enabled = Settings.AnyDialogsSupressed();
			btnShowBanner.Enabled = !Settings.IsBannerVisible;
			// Enabled when either panel is hidden; clicking it shows both.
			btnPageInfo.Enabled = (!Settings.IsRelatedDocsVisible || !Settings.IsPageSummaryVisible);
			spinHistory.Value = Settings.HistoryPageCount;
			setUpHistoryLabel();
			chktreeViewBranchOption.Checked = Settings.DisplayOneTreeviewBranch;
			
			
			setToolTips();
			
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Shrinking the history stores the new count before trimming the recent-pages menu.
			// For example, 25 stored and 10 chosen stores 10 and then trims; an equal or larger
			// value is only stored.
			if (Settings.HistoryPageCount > spinHistory.Value)
			{
				Settings.HistoryPageCount = spinHistory.Value;
				MenuControllerEx.TrimRecentPagesMenu();
			}
			else
			{
				Settings.HistoryPageCount = spinHistory.Value;
			}
			Settings.DisplayOneTreeviewBranch = chktreeViewBranchOption.Checked;
			Close();	
		}

		private void setUpHistoryLabel()
		{
			// Singular text for a value of 1; otherwise, for example, 5 gives "Keep last 5 pages".
			string _labelText = "Keep last page";
			if (spinHistory.Value > 1)
			{
				_labelText = string.Format("Keep last {0} pages", spinHistory.Value);
			}
			labValue.Text = _labelText;
		}
		
		private void setToolTips()
		{
			string tipStr = "Register your copy of MPMM";
			_toolTip.SetToolTip(btnRegister, tipStr);

			tipStr = "Copy the MPMM info to the clipboard so you can paste it into other applications, such as email.";
			_toolTip.SetToolTip(lnkCopy, tipStr);
			
			tipStr = "Visit MPMM online";
			_toolTip.SetToolTip(lnkSupportUrl, tipStr);

			tipStr = "Email MPMM support";
			_toolTip.SetToolTip(lnkEmail, tipStr);

			tipStr = "Edit the page setup for printing pages from within MPMM.";
			_toolTip.SetToolTip(btnPageSetup, tipStr);

			tipStr = "Show the MPMM banner on the main screen.";
			_toolTip.SetToolTip(btnShowBanner, tipStr);

			tipStr = "Show the MPMM page information panels (summary & related documents) on the main screen.";
			_toolTip.SetToolTip(btnPageInfo, tipStr);

			tipStr = "Change the MPMM tab options.";
			_toolTip.SetToolTip(btnTabOptions, tipStr);

			tipStr = "Select to limit the number of branches displayed in the MPMM content view to one.";
			_toolTip.SetToolTip(chktreeViewBranchOption, tipStr);

			tipStr = "Select to display MPMM configuration information.";
			_toolTip.SetToolTip(btnDebugInfo, tipStr);
		}

		private void btnPageSetup_Click(object sender, System.EventArgs e)
		{
			_cvMain.PageSetup();
		}

		private void lnkRegister_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
		}

		/// <summary>
		/// Builds the text from the label contents rather than from the license, so it copies
		/// exactly what the dialog shows, one item per line.
		/// </summary>
		private void lnkCopy_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Text.StringBuilder _CopyText = new System.Text.StringBuilder();
			_CopyText.AppendFormat("{0} v{1}", lblProductName.Text, lblProductVersion.Text);
			_CopyText.Append(Environment.NewLine);
			_CopyText.Append(lblSerialNumber.Text);
            _CopyText.Append(Environment.NewLine);
            _CopyText.Append(lblPlatformInfo.Text);
			_CopyText.Append(Environment.NewLine);
			_CopyText.Append(lblRegInfo.Text);
			_CopyText.Append(Environment.NewLine);

			try
			{
				// The true argument keeps the data on the clipboard after the application exits;
				// clipboard exceptions are swallowed, so a failed copy does nothing.
				Clipboard.SetDataObject(_CopyText.ToString(), true);
			}
			catch (Exception)
			{
			}


		}

		private void lnkSupportUrl_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// On Windows 98 and ME the address is opened through Help.ShowHelp; other systems use
			// Browser.Launch.
			if (SystemVersion.IsW98() || SystemVersion.IsWME())
			{
				Help.ShowHelp(this, "http://www.vendor.example");
			}
			else
			{
				Ixbeto.MPMM.UI.Browser.Launch("http://www.vendor.example");
			}
		}

		private void lnkEmail_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Help.ShowHelp(this, "mailto:support@vendor.example");
		}

		/// <summary>
		/// Proposes a file name from Settings.CreateBackupName in My Documents, then leaves the
		/// actual backup to the BackupProgress dialog for the chosen path.
		/// </summary>
		private void btnBackup_Click(object sender, System.EventArgs e)
		{
			//	get file name
			SaveFileDialog _dlg = new SaveFileDialog();
			_dlg.Title = "MPMM Backup Location";
			_dlg.Filter = "MPMM Backup File (*.pmb)|*.pmb";
			_dlg.CheckPathExists = true;
			_dlg.AddExtension = true;
			_dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			_dlg.OverwritePrompt = true;
			_dlg.ValidateNames = true;
			_dlg.FileName = Settings.CreateBackupName();

			if (_dlg.ShowDialog() == DialogResult.OK)
			{
				//	get the file name
				string _filePath = _dlg.FileName;

				//	display backup progress - it takes care of backing up
				BackupProgress _progress = new BackupProgress(BackupOperation.Backup, _filePath);
				_progress.LabelText = string.Format("Backing up to {0}...", Path.GetFileName(_filePath));
				_progress.Text = "Backing up MPMM Data";
				_progress.ShowDialog();
			}
		}

		private void btnResetDialogs_Click(object sender, System.EventArgs e)
		{
			Settings.ResetOptionalWarnings();
		}

		private void btnPageInfo_Click(object sender, System.EventArgs e)
		{
			Settings.IsPageSummaryVisible = true;
			Settings.IsRelatedDocsVisible = true;
			btnPageInfo.Enabled = false;
		}

		private void btnShowBanner_Click(object sender, System.EventArgs e)
		{
			Settings.IsBannerVisible = true;
			btnShowBanner.Enabled = false;
		}

		/// <summary>
		/// Shows the license's registration form and, if it reports success, re-validates the
		/// license and refreshes every label that depends on it.
		/// </summary>
		private void btnRegister_Click(object sender, System.EventArgs e)
		{
			bool _isTrial = _license.IsTrial;
			bool _doRegister = _license.ShowRegistrationForm();

			if (_doRegister)
			{
				//	give the background thread a chance to finish up before application
				//	gets re-validated
				Application.DoEvents();
				// Pumps messages and then waits two seconds before the license is re-validated.
				System.Threading.Thread.Sleep(2000);

				// Validation is made against the MainLayoutEdu type, and the result replaces
				// _license for all later reads.
				_license = LicenseManager.Validate(typeof(MainLayoutEdu), this) as ExtendedLicense;

				lblProductName.Text = getProdName();
				lblSerialNumber.Text = _license.SerialNumber;
				btnRegister.Visible = _license.IsTrial;
				lblRegInfo.Text = getRegInfo();

				// Once the license is full, every document named "Introduction.htm" is removed
				// from the content tree and the trial welcome pages are deleted.
				if (!_license.IsTrial)
				{
					//	get rid of any "Introduction" file that may have been installed
					DocumentBaseCollection _documents = 
						DocumentController.GetDocuments("Introduction.htm", true);

					foreach (DocumentBase _doc in _documents)
					{
						ContentTreeController.RemoveDocument(_doc, false);
					}

					DocumentController.DeleteTrialWelcomePages();
				}

				// On Windows 98 and ME the user is asked to restart, and the form closes without
				// raising RegistrationSuccessful.
				if (SystemVersion.IsW98() || SystemVersion.IsWME())
				{
					MessageBox.Show(this, "Please restart MPMM to complete your registration and access all the great full-version features!", "Registration Successful", 
						MessageBoxButtons.OK, MessageBoxIcon.Information);
						
					this.Close();	
					return;
				}

				// Subscribers receive the newly validated license, followed by another message
				// pump and a two-second wait.
				if (this._registrationSuccessful != null) 
				{
					RegistrationEventArgs ev = new RegistrationEventArgs(_license);
					this._registrationSuccessful(this, ev);
					Application.DoEvents();
					System.Threading.Thread.Sleep(2000);
				}
			} // end if doRegister
		}

		private void spinHistory_Scroll(object sender, System.EventArgs e)
		{
			setUpHistoryLabel();
		}

		#endregion

		/// <summary>
		/// Resets the suppressed warnings, then asks Settings again so the button disables itself
		/// once nothing is left suppressed.
		/// </summary>
		private void btnResetDialogs_Click_1(object sender, System.EventArgs e)
		{
			Settings.ResetOptionalWarnings();
			btnResetDialogs.Enabled = Settings.AnyDialogsSupressed();
		}

		/// <summary>
		/// Stores the current document as home and then refreshes the labels, which read the ID
		/// back from Settings.
		/// </summary>
		private void btnHomePage_Click(object sender, System.EventArgs e)
		{
			Settings.HomeDocumentID = _currentDocument.ID;
			this.setUpHomePageLabels();
		}

		/// <summary>
		/// Shows the home document's methodology and page names when that document exists;
		/// otherwise the methodology label explains that no home page is set and the page label is
		/// cleared.
		/// </summary>
		private void setUpHomePageLabels()
		{
			if (DocumentController.DocumentExists(Settings.HomeDocumentID, true))
			{
				DocumentBase doc = DocumentController.GetDocument(Settings.HomeDocumentID, true);
				Methodology m = MethodologyController.GetMethodology(doc.MethodologyID, true);
				this.labMethodology.Text = m.Name;
				this.labPage.Text = doc.Name;
			}
			else
			{
				this.labMethodology.Text = "No home page has been set up.";
				this.labPage.Text = "";
			}
		}

		private void btnTabOptions_Click(object sender, System.EventArgs e)
		{
			TabOptions _optionsWindow = new TabOptions();
			_optionsWindow.ShowDialog();
		}

		/// <summary>
		/// Writes platform details, user name, domain and the current section document's
		/// description to a fixed text file, and opens that file in Notepad. It then opens the
		/// per-user UserData.xml in a second Notepad.
		/// </summary>
		private void btnDebugInfo_Click(object sender, System.EventArgs e)
		{
			try
			{
				//	get info from document
				string _docInfo = "";
				int _docID = SectionTabsController.GetCurrentDocumentID();

				if (DocumentController.DocumentExists(_docID, true))
				{
					Document _doc = DocumentController.GetDocument(_docID, true);

					if (_doc != null)
					{
						_docInfo = string.Format("Document details - {0}", _doc.ToString());
					}
				}

				// The writer is closed before Notepad starts, so the file's contents are complete
				// when it is opened.
				System.IO.TextWriter _output = new StreamWriter(@"C:\MPMM.txt");
				_output.WriteLine(getPlatformInfo());
				_output.WriteLine(string.Format("User name - {0}", System.Environment.UserName));
				_output.WriteLine(string.Format("User domain name - {0}", System.Environment.UserDomainName));
				
				if (_docInfo != "")
				{
					_output.WriteLine(_docInfo);
				}
				
				_output.Close();
				
				System.Diagnostics.Process _proc = new System.Diagnostics.Process();
				_proc.StartInfo.FileName="notepad.exe";
				_proc.StartInfo.Arguments = @"C:\MPMM.txt";
				_proc.Start();

				//	get MPMM config file
				string _configPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
					Application.CompanyName);

				// The path is the local application data folder, then the company name, then the
				// product name, then UserData.xml.
				_configPath = Path.Combine(_configPath, Application.ProductName);
				string _configFileName = Path.Combine(_configPath, "UserData.xml");

				System.Diagnostics.Process _proc2 = new System.Diagnostics.Process();
				_proc2.StartInfo.FileName = "notepad.exe";
				_proc2.StartInfo.Arguments = _configFileName;
				_proc2.Start();
			}
			catch (Exception Ex)
			{
				// Any failure in the steps above is reported with the exception message, separated
				// from the heading by two line breaks.
				MessageBox.Show(string.Format("An error occurred getting MPMM setup information.{0}{0}{1}", Environment.NewLine, Ex.Message),
					"Failed to get debug data.", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
	}
}
