/*
 * Options dialog that loads Settings.OpenTabsInForeground into a checkbox and writes the checkbox
 * back only on OK; Cancel closes without touching the setting.
 */
using System;
using System.Windows.Forms;
using Ixbeto.MPMM.Config;

namespace Ixbeto.MPMM.UI
{
	/// <summary>
	/// Tab Options: whether a page opened in a new tab is brought to the front
	/// (Settings.OpenTabsInForeground). OK stores the choice, Cancel leaves it.
	/// </summary>
	public class TabOptions : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox chkForeground;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public TabOptions()
		{
			InitializeComponent();
			chkForeground.Checked = Settings.OpenTabsInForeground;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.chkForeground = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// chkForeground
			// 
			this.chkForeground.Location = new System.Drawing.Point(8, 8);
			this.chkForeground.Name = "chkForeground";
			this.chkForeground.Size = new System.Drawing.Size(232, 24);
			this.chkForeground.Text = "Open new tabs in the foreground";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(84, 40);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(164, 40);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			// 
			// TabOptions
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(248, 72);
			this.Controls.Add(this.chkForeground);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TabOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MPMM Tab Options";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Settings.OpenTabsInForeground = chkForeground.Checked;
			// The value is stored before DialogResult closes the modal dialog; Enter reaches this
			// handler too, since OK is the AcceptButton.
			this.DialogResult = DialogResult.OK;
		}
	}
}
