/*
 * Dialog that copies Settings.Favourites into a working list, shows each entry as "Name
 * (MethodologyName)", deletes the selected entry on Delete, and writes what remains back to
 * Settings only on OK.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Ixbeto.MPMM.Config;

namespace Ixbeto.MPMM.UI
{
	/// <summary>
	/// Organize Favourites: deletes favourites from a working list, which OK stores in
	/// Settings.Favourites and Cancel drops.
	/// </summary>
	public class frmOrganizeFavourites : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstFavourites;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// The favourites still listed, in the order of lstFavourites.
		/// </summary>
		private ArrayList _favourites;

		public frmOrganizeFavourites()
		{
			InitializeComponent();
			// Working on a copy means Cancel leaves the stored favourites unchanged.
			_favourites = new ArrayList(Settings.Favourites);
			foreach(PageLink link in _favourites)
			{
				lstFavourites.Items.Add(string.Format("{0} ({1})", link.Name, link.MethodologyName));
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lstFavourites = new System.Windows.Forms.ListBox();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstFavourites
			// 
			this.lstFavourites.Location = new System.Drawing.Point(8, 8);
			this.lstFavourites.Name = "lstFavourites";
			this.lstFavourites.Size = new System.Drawing.Size(280, 212);
			this.lstFavourites.SelectedIndexChanged += new System.EventHandler(this.lstFavourites_SelectedIndexChanged);
			// 
			// btnDelete
			// 
			this.btnDelete.Enabled = false;
			this.btnDelete.Location = new System.Drawing.Point(296, 8);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Text = "&Delete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(296, 168);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(296, 197);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			// 
			// frmOrganizeFavourites
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(379, 228);
			this.Controls.Add(this.lstFavourites);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOrganizeFavourites";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Organize Favourites";
			this.ResumeLayout(false);
		}
		#endregion

		private void lstFavourites_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnDelete.Enabled = lstFavourites.SelectedIndex >= 0;
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// The working list and the list box share indexes, so the entry is removed from the
			// working list first, while SelectedIndex still points at it; removing the list box
			// item changes the selection.
			_favourites.RemoveAt(lstFavourites.SelectedIndex);
			lstFavourites.Items.RemoveAt(lstFavourites.SelectedIndex);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// ToArray with the element type yields a typed PageLink array; deleting every entry
			// stores an empty array.
			Settings.Favourites = (PageLink[])_favourites.ToArray(typeof(PageLink));
			this.DialogResult = DialogResult.OK;
		}
	}
}
