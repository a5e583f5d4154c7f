/*
 * Find dialog that, on Search, scans the pages of the current Methodology for the typed text and
 * lists the matches by name. Selecting a result enables OK, and OK or a double-click loads that
 * page into Document and closes with OK. Methodology must be set before Search is clicked, since
 * the loop reads its ID, and setting it clears earlier results. Enter runs the search rather than
 * OK, because Search is the AcceptButton.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Ixbeto.MPMM.UI
{
	/// <summary>
	/// Find: searches the pages of a methodology for a word or phrase, in their names and in the
	/// text of their content, and returns the page chosen.
	/// </summary>
	public class MethodologySearch : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.ListBox lstResults;
		private System.Windows.Forms.Label lblNoResults;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private Methodology _methodology;
		private Document _document;

		public MethodologySearch()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.lstResults = new System.Windows.Forms.ListBox();
			this.lblNoResults = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtSearch
			// 
			this.txtSearch.Location = new System.Drawing.Point(8, 8);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(280, 20);
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(296, 7);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Text = "&Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// lstResults
			// 
			this.lstResults.DisplayMember = "Name";
			this.lstResults.Location = new System.Drawing.Point(8, 36);
			this.lstResults.Name = "lstResults";
			this.lstResults.Size = new System.Drawing.Size(363, 199);
			this.lstResults.SelectedIndexChanged += new System.EventHandler(this.lstResults_SelectedIndexChanged);
			this.lstResults.DoubleClick += new System.EventHandler(this.btnOK_Click);
			// 
			// lblNoResults
			// 
			this.lblNoResults.Location = new System.Drawing.Point(8, 248);
			this.lblNoResults.Name = "lblNoResults";
			this.lblNoResults.Size = new System.Drawing.Size(200, 16);
			this.lblNoResults.Text = "No pages found.";
			this.lblNoResults.Visible = false;
			// 
			// btnOK
			// 
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(216, 244);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(296, 244);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			// 
			// MethodologySearch
			// 
			this.AcceptButton = this.btnSearch;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(379, 275);
			this.Controls.Add(this.txtSearch);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.lstResults);
			this.Controls.Add(this.lblNoResults);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MethodologySearch";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Find";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// The methodology to search; setting it clears the previous results.
		/// </summary>
		public Methodology Methodology
		{
			get { return _methodology; }
			set
			{
				_methodology = value;
				lstResults.Items.Clear();
				lblNoResults.Visible = false;
				btnOK.Enabled = false;
			}
		}

		/// <summary>
		/// The page chosen, once the dialog has closed with OK.
		/// </summary>
		public Document Document
		{
			get { return _document; }
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			// The query is trimmed and lowered, and both texts it is compared with are lowered
			// too, so "  Risk " finds a page named "Risk plan".
			string text = txtSearch.Text.Trim().ToLower();
			if(text.Length == 0)
			{
				MessageBox.Show(this, "Please enter a word or phrase to search for.", "Find", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			lstResults.Items.Clear();
			foreach(DocumentBase doc in DocumentController.ListAllDocuments(true))
			{
				// Pages of other methodologies are skipped, as is any page whose ShortcutID is not
				// -1.
				if(doc.MethodologyID != _methodology.ID || doc.ShortcutID != -1)
				{
					continue;
				}
				// The content is searched without its HTML tags.
				string content = Regex.Replace(new Document(doc.ID, true).Content, "<[^>]*>", " ");
				// A page is listed when the text occurs in either its name or its content with
				// tags replaced by spaces.
				if(doc.Name.ToLower().IndexOf(text) >= 0 || content.ToLower().IndexOf(text) >= 0)
				{
					lstResults.Items.Add(doc);
				}
			}
			lblNoResults.Visible = lstResults.Items.Count == 0;
			// A new search clears the selection, so OK stays disabled until a result is picked
			// again.
			btnOK.Enabled = false;
		}

		private void lstResults_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnOK.Enabled = lstResults.SelectedItem != null;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(lstResults.SelectedItem != null)
			{
				// The list holds DocumentBase entries shown through DisplayMember "Name"; the full
				// Document is built from the selected entry's ID.
				_document = new Document(((DocumentBase)lstResults.SelectedItem).ID, true);
				this.DialogResult = DialogResult.OK;
			}
		}
	}
}
