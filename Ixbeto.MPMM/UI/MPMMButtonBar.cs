/*
 * Toolbar control holding one non-wrapping row of fixed-size buttons docked to its bottom, which
 * leaves the top 28 of its 58 pixels free. Clicks on seven buttons are turned into public events,
 * and each button's Enabled state is exposed as a property, so the host switches commands on and
 * off without reaching the buttons. Create, Edit, Import and Export get no click handler here, and
 * EducationalSetup hides them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ixbeto.MPMM.UI
{
	/// <summary>
	/// The main window's row of buttons. The buttons sit at the bottom of the control, leaving its
	/// top for the menu bar that shares the same strip.
	/// </summary>
	public class MPMMButtonBar : UserControl
	{
		private FlowLayoutPanel pnlButtons;
		private Button btnBack;
		private Button btnForward;
		private Button btnHome;
		private Button btnPrevious;
		private Button btnNext;
		private Button btnPrint;
		private Button btnSettings;
		private Button btnCreate;
		private Button btnEdit;
		private Button btnImport;
		private Button btnExport;

		public event EventHandler Back;
		public event EventHandler Forward;
		public event EventHandler Home;
		public event EventHandler Previous;
		public event EventHandler Next;
		public event EventHandler Print;
		public event EventHandler Settings;

		public MPMMButtonBar()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.pnlButtons = new FlowLayoutPanel();
			this.btnBack = new Button();
			this.btnForward = new Button();
			this.btnHome = new Button();
			this.btnPrevious = new Button();
			this.btnNext = new Button();
			this.btnPrint = new Button();
			this.btnSettings = new Button();
			this.btnCreate = new Button();
			this.btnEdit = new Button();
			this.btnImport = new Button();
			this.btnExport = new Button();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.AddRange(new Control[] {this.btnBack, this.btnForward, this.btnHome, this.btnPrevious, this.btnNext, this.btnPrint, this.btnSettings, this.btnCreate, this.btnEdit, this.btnImport, this.btnExport});
			this.pnlButtons.Dock = DockStyle.Bottom;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Padding = new Padding(2, 2, 0, 0);
			this.pnlButtons.Size = new Size(800, 30);
			this.pnlButtons.WrapContents = false;
			setUpButton(this.btnBack, "btnBack", "Back", new EventHandler(this.btnBack_Click));
			setUpButton(this.btnForward, "btnForward", "Forward", new EventHandler(this.btnForward_Click));
			setUpButton(this.btnHome, "btnHome", "Home", new EventHandler(this.btnHome_Click));
			setUpButton(this.btnPrevious, "btnPrevious", "Previous", new EventHandler(this.btnPrevious_Click));
			setUpButton(this.btnNext, "btnNext", "Next", new EventHandler(this.btnNext_Click));
			setUpButton(this.btnPrint, "btnPrint", "Print", new EventHandler(this.btnPrint_Click));
			setUpButton(this.btnSettings, "btnSettings", "Settings", new EventHandler(this.btnSettings_Click));
			setUpButton(this.btnCreate, "btnCreate", "Create", null);
			setUpButton(this.btnEdit, "btnEdit", "Edit", null);
			setUpButton(this.btnImport, "btnImport", "Import", null);
			setUpButton(this.btnExport, "btnExport", "Export", null);
			// 
			// MPMMButtonBar
			// 
			this.Controls.Add(this.pnlButtons);
			this.Name = "MPMMButtonBar";
			this.Size = new Size(800, 58);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Gives each button the same style, size and margin; a null handler leaves the button with
		/// no Click subscriber, as for Create, Edit, Import and Export.
		/// </summary>
		private void setUpButton(Button btn, string name, string text, EventHandler click)
		{
			btn.FlatStyle = FlatStyle.System;
			// The 3-pixel right margin spaces the 66-pixel buttons, so eleven buttons plus the
			// panel's 2-pixel left padding span 2 + 11 × 69 = 761 of the row's 800 pixels.
			btn.Margin = new Padding(0, 0, 3, 0);
			btn.Name = name;
			btn.Size = new Size(66, 26);
			btn.Text = text;
			if(click != null)
			{
				btn.Click += click;
			}
		}

		/// <summary>
		/// Hides the buttons that the educational edition lacks.
		/// </summary>
		public void EducationalSetup()
		{
			// The flow panel lays out only visible controls, so the seven remaining buttons close
			// up to the left.
			btnCreate.Visible = false;
			btnEdit.Visible = false;
			btnImport.Visible = false;
			btnExport.Visible = false;
		}

		private void raise(EventHandler handler)
		{
			// With no subscriber the click is dropped and nothing is raised.
			if(handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			raise(Back);
		}

		private void btnForward_Click(object sender, EventArgs e)
		{
			raise(Forward);
		}

		private void btnHome_Click(object sender, EventArgs e)
		{
			raise(Home);
		}

		private void btnPrevious_Click(object sender, EventArgs e)
		{
			raise(Previous);
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			raise(Next);
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			raise(Print);
		}

		private void btnSettings_Click(object sender, EventArgs e)
		{
			raise(Settings);
		}

		/// <summary>
		/// Each Enabled property reads and writes its button directly with no event of its own; a
		/// disabled button raises no Click, so its event does not fire.
		/// </summary>
		public bool BackEnabled
		{
			get { return btnBack.Enabled; }
			set { btnBack.Enabled = value; }
		}

		public bool ForwardEnabled
		{
			get { return btnForward.Enabled; }
			set { btnForward.Enabled = value; }
		}

		public bool HomeEnabled
		{
			get { return btnHome.Enabled; }
			set { btnHome.Enabled = value; }
		}

		public bool PreviousEnabled
		{
			get { return btnPrevious.Enabled; }
			set { btnPrevious.Enabled = value; }
		}

		public bool NextEnabled
		{
			get { return btnNext.Enabled; }
			set { btnNext.Enabled = value; }
		}

		public bool PrintEnabled
		{
			get { return btnPrint.Enabled; }
			set { btnPrint.Enabled = value; }
		}

		public bool SettingsEnabled
		{
			get { return btnSettings.Enabled; }
			set { btnSettings.Enabled = value; }
		}

		public bool CreateEnabled
		{
			get { return btnCreate.Enabled; }
			set { btnCreate.Enabled = value; }
		}

		public bool EditEnabled
		{
			get { return btnEdit.Enabled; }
			set { btnEdit.Enabled = value; }
		}

		public bool ImportEnabled
		{
			get { return btnImport.Enabled; }
			set { btnImport.Enabled = value; }
		}

		public bool ExportEnabled
		{
			get { return btnExport.Enabled; }
			set { btnExport.Enabled = value; }
		}
	}
}
