/*
 * Shows a borderless about box with the version text passed in by the caller. The constructor
 * builds the controls, fills the version label, then paints a background bitmap the size of the
 * form with a one-pixel black border, centres the form a little above the middle of the screen and
 * relabels it in the configured language. OnPaint draws that bitmap, and Dispose releases it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Max_Memory
{
	/// <summary>
	/// Summary description for FrmAbout.
	/// </summary>
	public class FrmAbout : System.Windows.Forms.Form
	{
		//
		// attributes
		//
		private System.Windows.Forms.MainMenu mainMenu;
		private Bitmap bmpScreen;
		private System.Windows.Forms.Label lblSite;
		private System.Windows.Forms.Label lblComp;
		private System.Windows.Forms.Label lblAppName;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblVersionNum;

		///
		/// Constructor
		///
		public FrmAbout(string strVersion) {
			InitializeComponent();
			this.lblVersionNum.Text = strVersion;
			// Must run after InitializeComponent, because the bitmap takes its size from the form
			// size set there.
			CustomInitializeComponent();
		}

		///
		/// Initializes this form with custom settings
		///
		private void CustomInitializeComponent() {
			// sets the background
			bmpScreen = new Bitmap(this.Width, this.Height);
			Pen p = new Pen(Color.Black);
			Graphics g = Graphics.FromImage(bmpScreen);
			g.Clear(this.BackColor);
			g.DrawRectangle(p, 0, 0, this.Width-1, this.Height-1);
			g.Dispose();
			p.Dispose();

			// gets the screen size
			Rectangle bounds = Screen.PrimaryScreen.Bounds;

			// centers on the screen
			this.Location = new Point((bounds.Width - this.Width)/2, (bounds.Height - this.Height)/2 - 35);

			// sets the strings
			this.Text = Constants.APP_NAME;

			// refreshes the language
			RefreshLanguage();
		}

		///
		/// Updates language
		///
		private void RefreshLanguage() {
			UtilI18N i18n = UtilI18N.GetInstance(UtilConfig.GetInstance().GetConfig().Language);
			this.lblComp.Text = i18n.GetString("Powered_by_Melmelia");
			this.btnClose.Text = i18n.GetString("Close");
		}

		///
		/// Refreshes the screen
		///
		protected override void OnPaint(PaintEventArgs e) {
			e.Graphics.DrawImage(bmpScreen, 0, 0);
		}

		///
		/// Clean up any resources being used.
		///
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The bitmap is created in the constructor, so it exists whenever a disposing call
				// arrives.
				bmpScreen.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		///
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		///
		private void InitializeComponent()
		{
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.lblSite = new System.Windows.Forms.Label();
			this.lblComp = new System.Windows.Forms.Label();
			this.lblAppName = new System.Windows.Forms.Label();
			this.lblVersionNum = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			// 
			// lblSite
			// 
			this.lblSite.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
			this.lblSite.ForeColor = System.Drawing.Color.Black;
			this.lblSite.Location = new System.Drawing.Point(5, 80);
			this.lblSite.Size = new System.Drawing.Size(159, 20);
			this.lblSite.Text = "http://www.melmelia.example";
			this.lblSite.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblComp
			// 
			this.lblComp.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
			this.lblComp.ForeColor = System.Drawing.Color.Black;
			this.lblComp.Location = new System.Drawing.Point(12, 64);
			this.lblComp.Size = new System.Drawing.Size(144, 20);
			this.lblComp.Text = "Powered by Melmelia©";
			this.lblComp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblAppName
			// 
			this.lblAppName.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
			this.lblAppName.ForeColor = System.Drawing.Color.Black;
			this.lblAppName.Location = new System.Drawing.Point(16, 8);
			this.lblAppName.Size = new System.Drawing.Size(136, 20);
			this.lblAppName.Text = "Max Memory";
			this.lblAppName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblVersionNum
			// 
			this.lblVersionNum.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular);
			this.lblVersionNum.Location = new System.Drawing.Point(16, 32);
			this.lblVersionNum.Size = new System.Drawing.Size(136, 20);
			this.lblVersionNum.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnClose
			// 
			this.btnClose.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular);
			this.btnClose.Location = new System.Drawing.Point(54, 112);
			this.btnClose.Size = new System.Drawing.Size(60, 20);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// FrmAbout
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.ClientSize = new System.Drawing.Size(168, 136);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblVersionNum);
			this.Controls.Add(this.lblAppName);
			this.Controls.Add(this.lblSite);
			this.Controls.Add(this.lblComp);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular);
			this.Location = new System.Drawing.Point(30, 50);
			this.Menu = this.mainMenu;
			this.MinimizeBox = false;

		}
		#endregion

		///
		/// Closes this form
		///
		private void menuItemClose_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		///
		/// Closes this form
		///
		private void btnClose_Click(object sender, System.EventArgs e) {
			this.Close();
		}
	}
}
