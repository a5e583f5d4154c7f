/*
 * Index dialog that lists only the terms whose page belongs to the given methodology. Selecting a
 * term enables OK, and OK or a double-click loads that term's page into Document and closes with
 * OK.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Ixbeto.MPMM.UI
{
	/// <summary>
	/// Document Index: the index terms of a methodology's pages; returns the page of the term chosen.
	/// </summary>
	public class MethodologyIndex : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstTerms;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private Document _document;

		public MethodologyIndex(Methodology methodology)
		{
			InitializeComponent();
			// Pages of this methodology are keyed by ID, so each term is matched with one hash
			// lookup rather than a scan of the document list.
			Hashtable pages = new Hashtable();
			foreach(DocumentBase doc in DocumentController.ListAllDocuments(true))
			{
				if(doc.MethodologyID == methodology.ID)
				{
					pages[doc.ID] = doc;
				}
			}
			// Terms keep the order ListTerms returns them in; a term whose DocumentID is not a
			// page of this methodology is skipped.
			foreach(IndexTerm term in IndexTermController.ListTerms())
			{
				if(pages.ContainsKey(term.DocumentID))
				{
					lstTerms.Items.Add(term);
				}
			}
			this.Text = "Document Index - " + methodology.Name;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lstTerms = new System.Windows.Forms.ListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstTerms
			// 
			this.lstTerms.Location = new System.Drawing.Point(8, 8);
			this.lstTerms.Name = "lstTerms";
			this.lstTerms.Size = new System.Drawing.Size(280, 264);
			this.lstTerms.SelectedIndexChanged += new System.EventHandler(this.lstTerms_SelectedIndexChanged);
			this.lstTerms.DoubleClick += new System.EventHandler(this.btnOK_Click);
			// 
			// btnOK
			// 
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(133, 280);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(213, 280);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			// 
			// MethodologyIndex
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(296, 311);
			this.Controls.Add(this.lstTerms);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MethodologyIndex";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The page of the term chosen, once the dialog has closed with OK.
		/// </summary>
		public Document Document
		{
			get { return _document; }
		}

		private void lstTerms_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnOK.Enabled = lstTerms.SelectedItem != null;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The guard covers a double-click on the list while no term is selected, which leaves
			// the dialog open and Document null.
			if(lstTerms.SelectedItem != null)
			{
				// Document is set before DialogResult, which closes the modal dialog, so the
				// caller can read it once ShowDialog returns.
				_document = new Document(((IndexTerm)lstTerms.SelectedItem).DocumentID, true);
				this.DialogResult = DialogResult.OK;
			}
		}
	}
}
