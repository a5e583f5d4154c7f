using System;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Ixbeto.MPMM.Config;

namespace Ixbeto.MPMM.UI
{
	/// <summary>
	/// What a BackupProgress dialog does once shown.
	/// </summary>
	public enum BackupOperation
	{
		Backup
	}

	/// <summary>
	/// Progress dialog that, once shown, carries out its operation and closes itself. A backup is
	/// a zip holding the user's database and the files of UserHtmlResourcesPath, laid out as a
	/// restore expects its staged folder: the database and the page folders side by side.
	/// </summary>
	public class BackupProgress : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.ProgressBar pbProgress;

		private BackupOperation _operation;
		private string _path;

		public BackupProgress(BackupOperation operation, string path)
		{
			InitializeComponent();
			_operation = operation;
			_path = path;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblStatus = new System.Windows.Forms.Label();
			this.pbProgress = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(8, 8);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(280, 16);
			// 
			// pbProgress
			// 
			this.pbProgress.Location = new System.Drawing.Point(8, 32);
			this.pbProgress.Name = "pbProgress";
			this.pbProgress.Size = new System.Drawing.Size(280, 16);
			// 
			// BackupProgress
			// 
			this.ClientSize = new System.Drawing.Size(296, 56);
			this.ControlBox = false;
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.pbProgress);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "BackupProgress";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Shown += new System.EventHandler(this.BackupProgress_Shown);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The line the dialog shows above its progress bar.
		/// </summary>
		public string LabelText
		{
			get { return lblStatus.Text; }
			set { lblStatus.Text = value; }
		}

		private void BackupProgress_Shown(object sender, System.EventArgs e)
		{
			this.Refresh();
			if(_operation == BackupOperation.Backup)
			{
				string[] files = Directory.GetFiles(Settings.UserHtmlResourcesPath, "*", SearchOption.AllDirectories);
				pbProgress.Maximum = files.Length + 1;
				using(ZipArchive zip = new ZipArchive(File.Create(_path), ZipArchiveMode.Create))
				{
					zip.CreateEntryFromFile(Settings.UserDatasourcePath, Path.GetFileName(Settings.UserDatasourcePath));
					foreach(string file in files)
					{
						pbProgress.Value++;
						zip.CreateEntryFromFile(file, file.Substring(Settings.UserHtmlResourcesPath.Length + 1).Replace(Path.DirectorySeparatorChar, '/'));
					}
				}
				pbProgress.Value = pbProgress.Maximum;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
