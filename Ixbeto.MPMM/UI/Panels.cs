using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ixbeto.MPMM.UI
{
	/// <summary>
	/// A page-info panel: a title bar with a close box over the body that a subclass adds.
	/// </summary>
	public class EmbossedPanel : UserControl
	{
		private Panel pnlTitle;
		private Label lblTitle;
		private Button btnClose;

		/// <summary>
		/// Raised when the close box is clicked.
		/// </summary>
		public event EventHandler Close;

		protected EmbossedPanel(string title)
		{
			InitializeComponent();
			lblTitle.Text = title;
		}

		private void InitializeComponent()
		{
			this.pnlTitle = new Panel();
			this.lblTitle = new Label();
			this.btnClose = new Button();
			this.pnlTitle.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTitle
			// 
			this.pnlTitle.BackColor = Color.FromArgb(218, 217, 213);
			this.pnlTitle.Controls.Add(this.lblTitle);
			this.pnlTitle.Controls.Add(this.btnClose);
			this.pnlTitle.Dock = DockStyle.Top;
			this.pnlTitle.Name = "pnlTitle";
			this.pnlTitle.Size = new Size(150, 22);
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = DockStyle.Fill;
			this.lblTitle.Font = new Font(this.Font, FontStyle.Bold);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// btnClose
			// 
			this.btnClose.Dock = DockStyle.Right;
			this.btnClose.FlatStyle = FlatStyle.Flat;
			this.btnClose.FlatAppearance.BorderSize = 0;
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(22, 22);
			this.btnClose.Text = "x";
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			// 
			// EmbossedPanel
			// 
			this.BackColor = Color.White;
			this.BorderStyle = BorderStyle.Fixed3D;
			this.Controls.Add(this.pnlTitle);
			this.Size = new Size(150, 150);
			this.pnlTitle.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Adds the body below the title bar, filling the rest of the panel.
		/// </summary>
		protected void SetBody(Control body)
		{
			body.Dock = DockStyle.Fill;
			Controls.Add(body);
			body.BringToFront();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			if(Close != null)
			{
				Close(this, e);
			}
		}
	}

	/// <summary>
	/// The page summary panel.
	/// </summary>
	public class PageInfoEmbossedPanel : EmbossedPanel
	{
		private TextBox txtSummary;

		public PageInfoEmbossedPanel() : base("Page Summary")
		{
			this.txtSummary = new TextBox();
			this.txtSummary.BackColor = Color.White;
			this.txtSummary.BorderStyle = BorderStyle.None;
			this.txtSummary.Multiline = true;
			this.txtSummary.Name = "txtSummary";
			this.txtSummary.ReadOnly = true;
			this.txtSummary.ScrollBars = ScrollBars.Vertical;
			SetBody(this.txtSummary);
		}

		/// <summary>
		/// Shows the page's summary.
		/// </summary>
		public void LoadContent(Document doc)
		{
			txtSummary.Text = doc.Summary;
		}

		public void Clear()
		{
			txtSummary.Text = "";
		}
	}

	/// <summary>
	/// The related topics panel: choosing a page raises ContentSelected.
	/// </summary>
	public class RelatedContentEmbossedPanel : EmbossedPanel
	{
		private ListBox lstRelated;

		public event ContentSelectedEventHandler ContentSelected;

		public RelatedContentEmbossedPanel() : base("Related Topics")
		{
			this.lstRelated = new ListBox();
			this.lstRelated.BorderStyle = BorderStyle.None;
			this.lstRelated.DisplayMember = "Name";
			this.lstRelated.ForeColor = Color.Blue;
			this.lstRelated.IntegralHeight = false;
			this.lstRelated.Name = "lstRelated";
			this.lstRelated.SelectedIndexChanged += new EventHandler(this.lstRelated_SelectedIndexChanged);
			SetBody(this.lstRelated);
		}

		/// <summary>
		/// Lists the page's related pages.
		/// </summary>
		public void LoadDocuments(Document doc)
		{
			lstRelated.Items.Clear();
			foreach(DocumentBase related in doc.RelatedDocuments)
			{
				lstRelated.Items.Add(related);
			}
		}

		public void Clear()
		{
			lstRelated.Items.Clear();
		}

		private void lstRelated_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Emptying the list also changes the selection, to none.
			if(lstRelated.SelectedIndex != -1 && ContentSelected != null)
			{
				ContentSelected(new ContentSelectedEventArgs((DocumentBase)lstRelated.SelectedItem, ""));
			}
		}
	}

	/// <summary>
	/// A title strip over its background image.
	/// </summary>
	public class InfoContainer : Control
	{
		private Image _containerBackgroundImage = null;

		public InfoContainer()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			Font = new Font(Font, FontStyle.Bold);
		}

		public string TitleText
		{
			get { return Text; }
			set { Text = value; Invalidate(); }
		}

		/// <summary>
		/// Drawn stretched behind the title; none when null.
		/// </summary>
		public Image ContainerBackgroundImage
		{
			get { return _containerBackgroundImage; }
			set { _containerBackgroundImage = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if(_containerBackgroundImage != null)
			{
				e.Graphics.DrawImage(_containerBackgroundImage, ClientRectangle);
			}
			TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, Width - 4, Height), ForeColor, TextFormatFlags.VerticalCenter);
			base.OnPaint(e);
		}
	}

	/// <summary>
	/// A splitter with an image drawn at its centre.
	/// </summary>
	public class ImageSplitter : Splitter
	{
		private Image _splitterImage = null;

		/// <summary>
		/// Drawn centred on the splitter; none when null.
		/// </summary>
		public Image SplitterImage
		{
			get { return _splitterImage; }
			set { _splitterImage = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if(_splitterImage != null)
			{
				e.Graphics.DrawImage(_splitterImage, (Width - _splitterImage.Width) / 2, (Height - _splitterImage.Height) / 2, _splitterImage.Width, _splitterImage.Height);
			}
		}
	}
}
