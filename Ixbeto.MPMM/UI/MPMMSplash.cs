using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ixbeto.MPMM.UI
{
	/// <summary>
	/// The start-up splash screen: the product name over a status line. It is shown without
	/// blocking, and closing it when it is not shown does nothing.
	/// </summary>
	public class MPMMSplash : Form
	{
		static MPMMSplash _splash = null;

		private Label lblProduct;
		private Label lblStatus;

		private MPMMSplash()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblProduct = new Label();
			this.lblStatus = new Label();
			this.SuspendLayout();
			// 
			// lblProduct
			// 
			this.lblProduct.Font = new Font("Arial", 20F, FontStyle.Bold);
			this.lblProduct.ForeColor = Color.FromArgb(13, 55, 129);
			this.lblProduct.Location = new Point(10, 20);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new Size(340, 40);
			this.lblProduct.Text = "MPMM Educational";
			this.lblProduct.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new Point(10, 80);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new Size(340, 60);
			this.lblStatus.TextAlign = ContentAlignment.TopCenter;
			// 
			// MPMMSplash
			// 
			this.BackColor = Color.FromArgb(243, 243, 241);
			this.ClientSize = new Size(360, 150);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.lblStatus);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "MPMMSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "MPMM";
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Shows the splash screen while the owner is being built.
		/// </summary>
		public static void ShowSplashScreen(Form owner)
		{
			_splash = new MPMMSplash();
			_splash.Show();
			_splash.Refresh();
		}

		/// <summary>
		/// Shows the status line, when the splash screen is shown.
		/// </summary>
		public static void SetStatus(string status)
		{
			if(_splash != null)
			{
				_splash.lblStatus.Text = status;
				_splash.Refresh();
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Closes the splash screen, when it is shown.
		/// </summary>
		public static void CloseForm()
		{
			if(_splash != null)
			{
				_splash.Close();
				_splash = null;
			}
		}
	}
}
