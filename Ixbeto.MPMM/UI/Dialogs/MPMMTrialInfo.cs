/*
 * Welcome window that shows a document's summary in a label and its HTML content in an embedded
 * browser. The constructor writes the content to disk and points the browser at that file, so the
 * page is loaded from a file path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Ixbeto.MPMM.Config;

namespace Ixbeto.MPMM.UI
{
	/// <summary>
	/// The window that welcomes trial users with the introduction page: its summary above and the
	/// page itself, written to UserHtmlResourcesPath/&lt;id&gt;/&lt;id&gt;.htm, in a browser below.
	/// </summary>
	public class MPMMTrialInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblSummary;
		private System.Windows.Forms.WebBrowser wbContent;
		private System.Windows.Forms.Button btnClose;

		public MPMMTrialInfo(Document doc)
		{
			InitializeComponent();
			lblSummary.Text = doc.Summary;
			string folder = Path.Combine(Settings.UserHtmlResourcesPath, doc.ID.ToString());
			// For a document with ID 42 this gives UserHtmlResourcesPath/42/42.htm.
			string page = Path.Combine(folder, doc.ID + ".htm");
			// CreateDirectory does nothing when the folder exists, and WriteAllText overwrites an
			// earlier copy, so each opening rewrites the page.
			Directory.CreateDirectory(folder);
			File.WriteAllText(page, doc.Content);
			wbContent.Navigate(page);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblSummary = new System.Windows.Forms.Label();
			this.wbContent = new System.Windows.Forms.WebBrowser();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblSummary
			// 
			this.lblSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblSummary.Location = new System.Drawing.Point(8, 8);
			this.lblSummary.Name = "lblSummary";
			this.lblSummary.Size = new System.Drawing.Size(576, 40);
			// 
			// wbContent
			// 
			this.wbContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.wbContent.Location = new System.Drawing.Point(8, 56);
			this.wbContent.Name = "wbContent";
			this.wbContent.Size = new System.Drawing.Size(576, 352);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.Location = new System.Drawing.Point(509, 416);
			this.btnClose.Name = "btnClose";
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// MPMMTrialInfo
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(592, 447);
			this.Controls.Add(this.lblSummary);
			this.Controls.Add(this.wbContent);
			this.Controls.Add(this.btnClose);
			this.Name = "MPMMTrialInfo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Welcome to the MPMM trial";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
