/*
 * Shows the top-10 score table for one difficulty, read through UtilScore, and lets the player
 * enter a name when the form is built with a game result that UtilScore.IsHighScore rates above
 * zero. Add stores that result under the typed name, rebinds the grid and disables name entry.
 * Focus on the name box raises the soft input panel. Its EnabledChanged handler shortens or
 * restores the grid and then moves the entry panel and Close button below it. Resize lays out
 * every control from the title label downward, and Load fills the localized texts.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Microsoft.WindowsCE.Forms;

namespace Max_Memory
{
	/// <summary>
	/// Summary description for FrmScores.
	/// </summary>
	public class FrmScores : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid dgrScore;
		private System.Windows.Forms.Label lblScores;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox tbxName;
		private System.Windows.Forms.Panel pnlAdd;
		private Microsoft.WindowsCE.Forms.InputPanel sipMain;
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// Both strings stay empty until RefreshLanguage runs on Load; btnAdd_Click uses them as
		/// the message-box text and caption.
		/// </summary>
		private string m_strInfo = "";
		private string m_strEnterName = "";

		private UtilScore utScore = null;
		/// <summary>
		/// Stays null with the one-argument constructor, which leaves pnlAdd disabled as the
		/// designer sets it, so btnAdd_Click, which dereferences this field, is only reachable from
		/// the UI when a result was passed.
		/// </summary>
		private GameResult gResult = null;

		public FrmScores(Difficulty dif)
		{
			utScore = new UtilScore(dif);
			InitializeComponent();
			InitializeCustom();
		}
		public FrmScores(Difficulty dif, GameResult result)
		{
			utScore = new UtilScore(dif);
			gResult = result;
			InitializeComponent();
			InitializeCustom();
			// A result that IsHighScore does not rate above zero leaves the entry panel disabled.
			if(utScore.IsHighScore(gResult) > 0)
			{
				pnlAdd.Enabled = true;
			}
		}
		
		/// <summary>
		/// Must run after InitializeComponent, because it reads and writes controls created there.
		/// </summary>
		private void  InitializeCustom()
		{
			this.Text = "Max Memory";
			lblName.BackColor=this.BackColor;
			pnlAdd.BackColor=this.BackColor;
			SetDataGrid();
		}

		private void SetDataGrid()
		{
			dgrScore.RowHeadersVisible = false;
			// Each call rebinds to fresh data from GetScore, so a score added by btnAdd_Click
			// appears in the grid.
			dgrScore.DataSource = utScore.GetScore();
				DataGridTableStyle ts = new DataGridTableStyle();
				// A table style applies only when its MappingName matches the name of the bound
				// table.
				ts.MappingName = "Player";

				DataGridTextBoxColumn column = new DataGridTextBoxColumn();
				column.MappingName = "Position";
				column.HeaderText = "N";
				column.Width = 18;
				ts.GridColumnStyles.Add(column);


				column = new DataGridTextBoxColumn();
				column.MappingName = "Name";
				column.HeaderText = UtilI18N.GetInstance().GetString("Name");
				column.Width = 84;
				ts.GridColumnStyles.Add(column);

				column = new DataGridTextBoxColumn();
				column.MappingName = "Time";
				column.HeaderText = UtilI18N.GetInstance().GetString("Time");			
				ts.GridColumnStyles.Add(column);

				column = new DataGridTextBoxColumn();
				column.MappingName = "Flips";
				column.HeaderText = UtilI18N.GetInstance().GetString("Flips");			
				ts.GridColumnStyles.Add(column);

				// SetDataGrid runs again after every Add; this check keeps a second style with the
				// same mapping name out, and the style built in that call is discarded.
				if(dgrScore.TableStyles.Contains(ts.MappingName) == false)
				{
					dgrScore.TableStyles.Add(ts);
				}
		}

		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				sipMain.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblScores = new System.Windows.Forms.Label();
			this.dgrScore = new System.Windows.Forms.DataGrid();
			this.pnlAdd = new System.Windows.Forms.Panel();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lblName = new System.Windows.Forms.Label();
			this.tbxName = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.sipMain = new Microsoft.WindowsCE.Forms.InputPanel();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			// 
			// lblScores
			// 
			this.lblScores.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
			this.lblScores.Location = new System.Drawing.Point(16, 8);
			this.lblScores.Size = new System.Drawing.Size(200, 16);
			this.lblScores.Text = "Top 10";
			// 
			// dgrScore
			// 
			this.dgrScore.ForeColor = System.Drawing.Color.Black;
			this.dgrScore.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.dgrScore.HeaderForeColor = System.Drawing.Color.White;
			this.dgrScore.Location = new System.Drawing.Point(18, 24);
			this.dgrScore.SelectionBackColor = System.Drawing.Color.Transparent;
			this.dgrScore.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			this.dgrScore.Size = new System.Drawing.Size(208, 176);
			// 
			// pnlAdd
			// 
			this.pnlAdd.Controls.Add(this.btnAdd);
			this.pnlAdd.Controls.Add(this.lblName);
			this.pnlAdd.Controls.Add(this.tbxName);
			this.pnlAdd.Enabled = false;
			this.pnlAdd.Location = new System.Drawing.Point(16, 208);
			this.pnlAdd.Size = new System.Drawing.Size(208, 24);
			// 
			// btnAdd
			// 
			this.btnAdd.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular);
			this.btnAdd.Location = new System.Drawing.Point(152, 0);
			this.btnAdd.Size = new System.Drawing.Size(56, 20);
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lblName
			// 
			this.lblName.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
			this.lblName.Location = new System.Drawing.Point(0, 4);
			this.lblName.Size = new System.Drawing.Size(56, 16);
			this.lblName.Text = "Name";
			// 
			// tbxName
			// 
			this.tbxName.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular);
			this.tbxName.Location = new System.Drawing.Point(56, 0);
			this.tbxName.MaxLength = 15;
			this.tbxName.Size = new System.Drawing.Size(88, 22);
			this.tbxName.Text = "";
			this.tbxName.GotFocus += new System.EventHandler(this.tbxName_GotFocus);
			// 
			// btnClose
			// 
			this.btnClose.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular);
			this.btnClose.Location = new System.Drawing.Point(84, 240);
			this.btnClose.Size = new System.Drawing.Size(64, 20);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// sipMain
			// 
			this.sipMain.EnabledChanged += new System.EventHandler(this.sipMain_EnabledChanged);
			// 
			// FrmScores
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.pnlAdd);
			this.Controls.Add(this.dgrScore);
			this.Controls.Add(this.lblScores);
			this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Resize += new System.EventHandler(this.FrmScores_Resize);
			this.Load += new System.EventHandler(this.FrmScores_Load);

		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A NullReferenceException from hiding the input panel is ignored so that the form
				// still closes.
				sipMain.Enabled = false;
			}
			catch(System.NullReferenceException)
			{

			}
			this.Close();
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			
			// An empty name shows the localized prompt and leaves the panel enabled for another
			// try.
			if(tbxName.Text.Length > 0 )
			{
				// The name is written into the shared result before Add stores it.
				gResult.Player = tbxName.Text;
				utScore.Add(gResult);
				SetDataGrid();
				tbxName.Text = "";
				// Disabling the panel stops the same result from being added twice.
				pnlAdd.Enabled = false;
			}
			else
			{
				MessageBox.Show(this.m_strEnterName,this.m_strInfo);
			}
		}

		private void tbxName_GotFocus(object sender, System.EventArgs e)
		{
			try
			{
				if(!sipMain.Enabled)
				{
					// Enabling the panel raises sipMain_EnabledChanged, which shortens the grid in
					// portrait.
					sipMain.Enabled = true;
				}
			}
			catch(System.NullReferenceException)
			{

			}
		}

		private void sipMain_EnabledChanged(object sender, System.EventArgs e)
		{
			if(sipMain.Enabled)
			{
				// Only in portrait is the grid shortened, by 80 pixels, e.g. 176 becomes 96
				// while typing. 176 is the designer height it returns to when the panel hides.
				if(UtilScreen.GetMode() == UtilScreen.PORTRAIT)
				{
					dgrScore.Height = dgrScore.Height - 80;
				}
			}
			else
			{
				dgrScore.Height = 176;
			}
			// Uses a 6-pixel gap, while FrmScores_Resize uses 8.
			pnlAdd.Top = dgrScore.Top + dgrScore.Height + 6;
			btnClose.Top = pnlAdd.Top + pnlAdd.Height + 6;
		}

		private void RefreshLanguage()
		{
			UtilI18N i18n = UtilI18N.GetInstance(UtilConfig.GetInstance().GetConfig().Language);
			this.m_strInfo = i18n.GetString("Information");
			this.m_strEnterName = i18n.GetString("Enter_a_name");

			this.lblScores.Text = i18n.GetString("Top_10");
			this.btnAdd.Text = i18n.GetString("Add");
			this.lblName.Text = i18n.GetString("Name");
			this.btnClose.Text = i18n.GetString("Close");
		}
		
		private void FrmScores_Load(object sender, System.EventArgs e)
		{
			RefreshLanguage();
		}

		private void FrmScores_Resize(object sender, System.EventArgs e)
		{
			// Landscape moves the title right to 58. Modes other than portrait and landscape keep its
			// last position. Everything else is placed from the title downward.
			int mode = UtilScreen.GetMode();
			switch(mode)
			{
				case UtilScreen.LANDSCAPE:
					lblScores.Top = 8;
					lblScores.Left = 58;
					break;
				case UtilScreen.PORTRAIT:
					lblScores.Top = 8;
					lblScores.Left = 16;
					break;
			}
			// In portrait the title sits at (16,8) with a height of 16, so the grid top is 24.
			// With the grid height of 176, the panel goes to 24+176+8=208, and the Close button
			// goes to 208+24+8=240 at left 84, matching the designer layout.
			dgrScore.Top = lblScores.Top + lblScores.Height;
			dgrScore.Left = lblScores.Left;
			pnlAdd.Top = dgrScore.Top + dgrScore.Height + 8;
			pnlAdd.Left = dgrScore.Left;
			btnClose.Top = pnlAdd.Top + pnlAdd.Height + 8;
			btnClose.Left = pnlAdd.Left + 68;
		}
	}
}
