/*
 * Fixed-size notice dialog whose message is chosen by the action passed in; its single Close
 * button returns OK and answers both Enter and Escape.
 */
using System;
using System.Windows.Forms;
using Ixbeto.MPMM.Config;

namespace Ixbeto.MPMM.UI
{
	/// <summary>
	/// Tells a trial user that an action needs the full version of MPMM.
	/// </summary>
	public class BuyNow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button btnClose;

		public BuyNow(MPMMAction action)
		{
			InitializeComponent();
			// Only PrintDocument sets the text; any other action leaves the label with no text.
			switch(action)
			{
				case MPMMAction.PrintDocument:
					lblMessage.Text = "Printing this page needs the full version of MPMM.\n\nThe trial version prints only template, technique, example deliverable and educational pages.";
					break;
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(8, 8);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(304, 64);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(237, 80);
			this.btnClose.Name = "btnClose";
			this.btnClose.Text = "Close";
			// 
			// BuyNow
			// 
			this.AcceptButton = this.btnClose;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(320, 112);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BuyNow";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MPMM Trial Version";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
