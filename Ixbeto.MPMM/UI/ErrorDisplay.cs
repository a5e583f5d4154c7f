using System;
using System.Drawing;
using System.Windows.Forms;
using Ixbeto.MPMM.Config;

namespace Ixbeto.MPMM.UI
{
	/// <summary>
	/// The error message box: a message, the exception's message below it and OK. A Normal
	/// message offers "Do not show this message again"; once ticked, that message is not shown
	/// again until the optional dialogs are reset in Options.
	/// </summary>
	public class ErrorDisplay : Form
	{
		public enum ErrorType
		{
			Critical,
			Normal
		}

		private Label lblMessage;
		private Label lblDetail;
		private CheckBox chkDoNotShow;
		private Button btnOK;

		private ErrorDisplay(string message, string detail, ErrorType type)
		{
			InitializeComponent();
			lblMessage.Text = message;
			lblDetail.Text = detail == message ? "" : detail;
			chkDoNotShow.Visible = type == ErrorType.Normal;
		}

		private void InitializeComponent()
		{
			this.lblMessage = new Label();
			this.lblDetail = new Label();
			this.chkDoNotShow = new CheckBox();
			this.btnOK = new Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Font = new Font(this.Font, FontStyle.Bold);
			this.lblMessage.Location = new Point(12, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new Size(376, 48);
			// 
			// lblDetail
			// 
			this.lblDetail.Location = new Point(12, 64);
			this.lblDetail.Name = "lblDetail";
			this.lblDetail.Size = new Size(376, 48);
			// 
			// chkDoNotShow
			// 
			this.chkDoNotShow.Location = new Point(12, 122);
			this.chkDoNotShow.Name = "chkDoNotShow";
			this.chkDoNotShow.Size = new Size(260, 20);
			this.chkDoNotShow.Text = "Do not show this message again";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(313, 120);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 24);
			this.btnOK.Text = "OK";
			// 
			// ErrorDisplay
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new Size(400, 156);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblDetail);
			this.Controls.Add(this.chkDoNotShow);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ErrorDisplay";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "MPMM";
			this.ResumeLayout(false);
		}

		public static void ShowError(Exception e)
		{
			ShowError(e, e.Message, ErrorType.Critical);
		}

		public static void ShowError(Exception e, string message)
		{
			ShowError(e, message, ErrorType.Critical);
		}

		/// <summary>
		/// Shows the message with the exception's message as detail, and waits for OK. A Normal
		/// message that the user chose not to see again is not shown.
		/// </summary>
		public static void ShowError(Exception e, string message, ErrorType type)
		{
			if(type == ErrorType.Normal && Settings.IsWarningSuppressed(message))
			{
				return;
			}

			ErrorDisplay dlg = new ErrorDisplay(message, e.Message, type);
			dlg.ShowDialog();
			if(dlg.chkDoNotShow.Checked)
			{
				Settings.SuppressWarning(message);
			}
			dlg.Dispose();
		}
	}
}
