/*
 * Lets the user pick one of six interface languages by tapping a flag picture. Load stores the
 * configured language in m_intOriginal. Each flag handler writes its language code into the shared
 * config and calls RefreshLanguage, which reads that value back to relabel the form. OK saves the
 * config and closes. Cancel writes the stored value back and closes without saving. The Resize
 * handler moves the controls according to the screen mode that UtilScreen reports.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace Max_Memory
{
	/// <summary>
	/// Summary description for FrmLanguage.
	/// </summary>
	public class FrmLanguage : System.Windows.Forms.Form
	{
		///////////////
		// controls
		///////////////
		private System.Windows.Forms.Label lblSelect;
		private System.Windows.Forms.Label lblCurrent1;
		private System.Windows.Forms.Label lblCurrent2;
		private System.Windows.Forms.PictureBox pboxEnglish;
		private System.Windows.Forms.PictureBox pboxPortuguese;
		private System.Windows.Forms.PictureBox pboxFrench;
		private System.Windows.Forms.Panel pnlFlagsTop;
		private System.Windows.Forms.Panel pnlFlagsBottom;
		private System.Windows.Forms.PictureBox pboxItalian;
		private System.Windows.Forms.PictureBox pboxSpanish;
		private System.Windows.Forms.PictureBox pboxGerman;
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		///////////////
		// attributes
		///////////////
		private int m_intOriginal = 0;

		///
		/// Constructor
		///
		public FrmLanguage() {
			InitializeComponent();
			this.Text = Constants.APP_NAME;
			// sets the flag events
			this.pboxEnglish.Click += new EventHandler(OnClickEnglish);
			this.pboxPortuguese.Click += new EventHandler(OnClickPortuguese);
			this.pboxFrench.Click += new EventHandler(OnClickFrench);
			this.pboxGerman.Click += new EventHandler(OnClickGerman);
			this.pboxItalian.Click += new EventHandler(OnClickItalian);
			this.pboxSpanish.Click += new EventHandler(OnClickSpanish);
		}
		///
		/// Clean up any resources being used.
		///
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		///
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		///
		private void InitializeComponent()
		{
			ResourceManager _resmgr = new ResourceManager(typeof(FrmLanguage));
			this.lblSelect = new System.Windows.Forms.Label();
			this.pboxEnglish = new System.Windows.Forms.PictureBox();
			this.pboxPortuguese = new System.Windows.Forms.PictureBox();
			this.pboxFrench = new System.Windows.Forms.PictureBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.lblCurrent1 = new System.Windows.Forms.Label();
			this.lblCurrent2 = new System.Windows.Forms.Label();
			this.pnlFlagsTop = new System.Windows.Forms.Panel();
			this.pnlFlagsBottom = new System.Windows.Forms.Panel();
			this.pboxItalian = new System.Windows.Forms.PictureBox();
			this.pboxSpanish = new System.Windows.Forms.PictureBox();
			this.pboxGerman = new System.Windows.Forms.PictureBox();
			this.menuMain = new System.Windows.Forms.MainMenu();
			this.btnCancel = new System.Windows.Forms.Button();
			// 
			// lblSelect
			// 
			this.lblSelect.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
			this.lblSelect.Location = new System.Drawing.Point(16, 16);
			this.lblSelect.Size = new System.Drawing.Size(208, 20);
			this.lblSelect.Text = "Click to select";
			// 
			// pboxEnglish
			// 
			this.pboxEnglish.Image = ((System.Drawing.Image)(_resmgr.GetObject("pboxEnglish.Image")));
			this.pboxEnglish.Size = new System.Drawing.Size(54, 36);
			// 
			// pboxPortuguese
			// 
			this.pboxPortuguese.Image = ((System.Drawing.Image)(_resmgr.GetObject("pboxPortuguese.Image")));
			this.pboxPortuguese.Location = new System.Drawing.Point(72, 0);
			this.pboxPortuguese.Size = new System.Drawing.Size(54, 36);
			// 
			// pboxFrench
			// 
			this.pboxFrench.Image = ((System.Drawing.Image)(_resmgr.GetObject("pboxFrench.Image")));
			this.pboxFrench.Location = new System.Drawing.Point(144, 0);
			this.pboxFrench.Size = new System.Drawing.Size(54, 36);
			// 
			// btnOk
			// 
			this.btnOk.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular);
			this.btnOk.Location = new System.Drawing.Point(40, 184);
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// lblCurrent1
			// 
			this.lblCurrent1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
			this.lblCurrent1.Location = new System.Drawing.Point(40, 144);
			this.lblCurrent1.Size = new System.Drawing.Size(72, 20);
			this.lblCurrent1.Text = "Language";
			this.lblCurrent1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblCurrent2
			// 
			this.lblCurrent2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular);
			this.lblCurrent2.Location = new System.Drawing.Point(120, 144);
			this.lblCurrent2.Size = new System.Drawing.Size(112, 20);
			// 
			// pnlFlagsTop
			// 
			this.pnlFlagsTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.pnlFlagsTop.Controls.Add(this.pboxPortuguese);
			this.pnlFlagsTop.Controls.Add(this.pboxFrench);
			this.pnlFlagsTop.Controls.Add(this.pboxEnglish);
			this.pnlFlagsTop.Location = new System.Drawing.Point(16, 40);
			this.pnlFlagsTop.Size = new System.Drawing.Size(208, 40);
			// 
			// pnlFlagsBottom
			// 
			this.pnlFlagsBottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.pnlFlagsBottom.Controls.Add(this.pboxItalian);
			this.pnlFlagsBottom.Controls.Add(this.pboxSpanish);
			this.pnlFlagsBottom.Controls.Add(this.pboxGerman);
			this.pnlFlagsBottom.Location = new System.Drawing.Point(16, 88);
			this.pnlFlagsBottom.Size = new System.Drawing.Size(208, 40);
			// 
			// pboxItalian
			// 
			this.pboxItalian.Image = ((System.Drawing.Image)(_resmgr.GetObject("pboxItalian.Image")));
			this.pboxItalian.Location = new System.Drawing.Point(72, 0);
			this.pboxItalian.Size = new System.Drawing.Size(54, 36);
			// 
			// pboxSpanish
			// 
			this.pboxSpanish.Image = ((System.Drawing.Image)(_resmgr.GetObject("pboxSpanish.Image")));
			this.pboxSpanish.Location = new System.Drawing.Point(144, 0);
			this.pboxSpanish.Size = new System.Drawing.Size(54, 36);
			// 
			// pboxGerman
			// 
			this.pboxGerman.Image = ((System.Drawing.Image)(_resmgr.GetObject("pboxGerman.Image")));
			this.pboxGerman.Size = new System.Drawing.Size(54, 36);
			// 
			// btnCancel
			// 
			this.btnCancel.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular);
			this.btnCancel.Location = new System.Drawing.Point(128, 184);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// FrmLanguage
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.pnlFlagsBottom);
			this.Controls.Add(this.pnlFlagsTop);
			this.Controls.Add(this.lblCurrent2);
			this.Controls.Add(this.lblCurrent1);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.lblSelect);
			this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular);
			this.Menu = this.menuMain;
			this.MinimizeBox = false;
			this.Resize += new System.EventHandler(this.FrmLanguage_Resize);
			this.Load += new System.EventHandler(this.FrmLanguage_Load);

		}
		#endregion

		///
		/// Closes form saving values
		///
		private void btnOk_Click(object sender, System.EventArgs e) {
			// OK does not set Language itself, so the value Save receives is the one written by
			// the last flag tap, or the value from Load if no flag was tapped.
			UtilConfig.GetInstance().Save();
			this.Close();
		}

		///
		/// Sets the language to english
		///
		private void OnClickEnglish(object sender, System.EventArgs e) {
			// A flag tap changes the shared config at once, so the labels switch language before
			// OK is pressed, and Cancel restores m_intOriginal. Each flag must keep its own
			// language code.
			UtilConfig.GetInstance().GetConfig().Language = UtilI18N.LANGUAGE_ENGLISH;
			// RefreshLanguage takes the language from the config rather than from a parameter, so
			// it has to run after the assignment above to show the new language.
			RefreshLanguage();
		}

		///
		/// Sets the language to portuguese
		///
		private void OnClickPortuguese(object sender, System.EventArgs e) {
			UtilConfig.GetInstance().GetConfig().Language = UtilI18N.LANGUAGE_PORTUGUESE;
			RefreshLanguage();
		}

		///
		/// Sets the language to french
		///
		private void OnClickFrench(object sender, System.EventArgs e) {
			UtilConfig.GetInstance().GetConfig().Language = UtilI18N.LANGUAGE_FRENCH;
			RefreshLanguage();
		}

		///
		/// Sets the language to german
		///
		private void OnClickGerman(object sender, System.EventArgs e) {
			UtilConfig.GetInstance().GetConfig().Language = UtilI18N.LANGUAGE_GERMAN;
			RefreshLanguage();
		}

		///
		/// Sets the language to italian
		///
		private void OnClickItalian(object sender, System.EventArgs e) {
			UtilConfig.GetInstance().GetConfig().Language = UtilI18N.LANGUAGE_ITALIAN;
			RefreshLanguage();
		}

		///
		/// Sets the language to spanish
		///
		private void OnClickSpanish(object sender, System.EventArgs e) {
			UtilConfig.GetInstance().GetConfig().Language = UtilI18N.LANGUAGE_SPANISH;
			RefreshLanguage();
		}

		///
		/// Closes form. Restores original value
		///
		private void btnCancel_Click(object sender, System.EventArgs e) {
			// Save is not called, so only the in-memory config returns to the value captured on
			// Load. If no flag was tapped, this writes back the same value.
			UtilConfig.GetInstance().GetConfig().Language = m_intOriginal;
			this.Close();
		}

		///
		/// Sets language in the GUI
		///
		private void RefreshLanguage() {
			// A string set is looked up from the current config value on every call, so the labels
			// always follow the most recent flag tap.
			UtilI18N i18n = UtilI18N.GetInstance(UtilConfig.GetInstance().GetConfig().Language);
			this.lblSelect.Text = i18n.GetString("Click_to_select");
			this.lblCurrent1.Text = i18n.GetString("Language");
			this.lblCurrent2.Text = i18n.GetString("Selected_language");
			this.btnCancel.Text = i18n.GetString("Cancel");
		}

		///
		/// Executed when form loads
		///
		private void FrmLanguage_Load(object sender, System.EventArgs e) {
			// This capture must come before any flag tap, because taps overwrite the config. If it
			// were skipped, Cancel would write the field's initial 0 instead.
			m_intOriginal = UtilConfig.GetInstance().GetConfig().Language;
			RefreshLanguage();
		}

		///
		/// Called every time the form is resized
		///
		private void FrmLanguage_Resize(object sender, System.EventArgs e) {
			// Each control is placed relative to the one above it, so moving lblSelect shifts all
			// the rest. In portrait this gives tops of 16 for lblSelect, 40 for pnlFlagsTop, 88
			// for pnlFlagsBottom, 144 for lblCurrent1 and 184 for btnOk, the same as the designer
			// values. Any mode other than portrait or landscape keeps the designer layout.
			int intMode = UtilScreen.GetMode();
			switch(intMode) {
				case UtilScreen.LANDSCAPE:
					// Landscape moves the block right and narrows the gaps, giving tops of 4, 28, 76,
					// 132 and 162 for the same five controls.
					this.lblSelect.Top = 4;
					this.lblSelect.Left = 58;

					this.pnlFlagsTop.Top = this.lblSelect.Top + this.lblSelect.Height + 4;
					this.pnlFlagsTop.Left = this.lblSelect.Left;

					this.pnlFlagsBottom.Top = this.pnlFlagsTop.Top + this.pnlFlagsTop.Height + 8;
					this.pnlFlagsBottom.Left = this.lblSelect.Left;

					this.lblCurrent1.Top = this.pnlFlagsBottom.Top + this.pnlFlagsBottom.Height + 16;
					// In landscape, lblCurrent1 sits at left 58 + 30 = 88, and lblCurrent2 at 88 +
					// 72 + 8 = 168.
					this.lblCurrent1.Left = this.pnlFlagsBottom.Left + 30;
					this.lblCurrent2.Top = this.lblCurrent1.Top;
					this.lblCurrent2.Left = this.lblCurrent1.Left + this.lblCurrent1.Width + 8;

					this.btnOk.Top = this.lblCurrent2.Top + this.lblCurrent2.Height + 10;
					// In landscape, btnOk's left is 58 + 16 = 74, and its top is 132 + 20 + 10 =
					// 162.
					this.btnOk.Left = this.pnlFlagsBottom.Left + 16;
					this.btnCancel.Top = this.btnOk.Top;
					// btnCancel is placed from btnOk's width, so the 16-pixel gap between the two
					// buttons holds whatever size btnOk has.
					this.btnCancel.Left = this.btnOk.Left + this.btnOk.Width + 16;
					break;
				case UtilScreen.PORTRAIT:
					this.lblSelect.Top = 16;
					this.lblSelect.Left = 16;

					this.pnlFlagsTop.Top = this.lblSelect.Top + this.lblSelect.Height + 4;
					this.pnlFlagsTop.Left = this.lblSelect.Left;

					this.pnlFlagsBottom.Top = this.pnlFlagsTop.Top + this.pnlFlagsTop.Height + 8;
					this.pnlFlagsBottom.Left = this.lblSelect.Left;

					this.lblCurrent1.Top = this.pnlFlagsBottom.Top + this.pnlFlagsBottom.Height + 16;
					// In portrait, this gives lefts of 16 + 30 = 46 for lblCurrent1 and 46 + 72 +
					// 8 = 126 for lblCurrent2, compared with the designer's 40 and 120.
					this.lblCurrent1.Left = this.pnlFlagsBottom.Left + 30;
					this.lblCurrent2.Top = this.lblCurrent1.Top;
					this.lblCurrent2.Left = this.lblCurrent1.Left + this.lblCurrent1.Width + 8;

					this.btnOk.Top = this.lblCurrent2.Top + this.lblCurrent2.Height + 20;
					// In portrait, btnOk's left is 16 + 24 = 40, which matches the designer
					// position.
					this.btnOk.Left = this.pnlFlagsBottom.Left + 24;
					this.btnCancel.Top = this.btnOk.Top;
					this.btnCancel.Left = this.btnOk.Left + this.btnOk.Width + 16;
					break;
			}
		}
	}
}
