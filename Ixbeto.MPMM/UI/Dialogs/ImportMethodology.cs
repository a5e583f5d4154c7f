using System;
using System.Windows.Forms;
using Ixbeto.MPMM.Config;

namespace Ixbeto.MPMM.UI
{
	/// <summary>
	/// Progress dialog of the first run: once shown, it imports the methodology package found beside
	/// the program (Settings.MethodologyPackagePath) into the user's database and closes itself.
	/// </summary>
	public class ImportMethodology : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.ProgressBar pbImport;

		public ImportMethodology()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblStatus = new System.Windows.Forms.Label();
			this.pbImport = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(8, 8);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(280, 16);
			this.lblStatus.Text = "Importing methodology...";
			// 
			// pbImport
			// 
			this.pbImport.Location = new System.Drawing.Point(8, 32);
			this.pbImport.Name = "pbImport";
			this.pbImport.Size = new System.Drawing.Size(280, 16);
			// 
			// ImportMethodology
			// 
			this.ClientSize = new System.Drawing.Size(296, 56);
			this.ControlBox = false;
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.pbImport);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ImportMethodology";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MPMM";
			this.Shown += new System.EventHandler(this.ImportMethodology_Shown);
			this.ResumeLayout(false);
		}
		#endregion

		private void ImportMethodology_Shown(object sender, System.EventArgs e)
		{
			// The import runs on this thread, so the dialog is painted before it starts.
			this.Refresh();
			MethodologyController.Import(Settings.MethodologyPackagePath);
			pbImport.Value = pbImport.Maximum;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
