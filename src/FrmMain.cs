using System;
using System.Windows.Forms;

namespace Max_Memory
{
	/// <summary>
	/// Main window: holds the board and the menu that reaches every part of the game.
	/// </summary>
	public class FrmMain : System.Windows.Forms.Form
	{
		//
		// attributes
		//
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemNewGame;
		private System.Windows.Forms.MenuItem menuItemMenu;
		private System.Windows.Forms.MenuItem menuItemLevel;
		private System.Windows.Forms.MenuItem menuItemEasy;
		private System.Windows.Forms.MenuItem menuItemMedium;
		private System.Windows.Forms.MenuItem menuItemHard;
		private System.Windows.Forms.MenuItem menuItemTheme;
		private System.Windows.Forms.MenuItem menuItemSound;
		private System.Windows.Forms.MenuItem menuItemLanguage;
		private System.Windows.Forms.MenuItem menuItemScores;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private System.Windows.Forms.MenuItem menuItemExit;
		private VisualBoard m_vsbBoard = null;

		///
		/// The main entry point. A second copy of the program ends at once.
		///
		[STAThread]
		public static void Main()
		{
			if(WindowHelper.IsInstanceRunning())
			{
				return;
			}
			Application.Run(new FrmMain());
		}

		///
		/// Constructor: the board of the saved level, theme and sound
		///
		public FrmMain()
		{
			InitializeComponent();
			this.Text = Constants.APP_NAME;
			// Fills the screen as on the device, where no window manager maximizes it.
			this.Bounds = Screen.PrimaryScreen.WorkingArea;
			SetBoard(VisualBoard.GetInstance());
			RefreshLanguage();
		}

		///
		/// Puts the board on the window in place of the former one
		///
		private void SetBoard(VisualBoard board)
		{
			if(m_vsbBoard != null)
			{
				this.Controls.Remove(m_vsbBoard);
				m_vsbBoard.Dispose();
			}
			m_vsbBoard = board;
			// The board is sized from the screen; filling the client area keeps all of it in view
			// below the menu. The cards keep the places the board gave them.
			m_vsbBoard.Dock = DockStyle.Fill;
			this.Controls.Add(m_vsbBoard);
			this.menuItemSound.Checked = m_vsbBoard.Sound;
		}

		///
		/// Starts a new board of the current level with the current theme and sound setting
		///
		private void NewGame()
		{
			ObjectConfig objConfig = UtilConfig.GetInstance().GetConfig();
			VisualBoard vsbBoard = VisualBoard.CreateInstance(objConfig.Difficulty);
			vsbBoard.Sound = objConfig.Sound;
			SetBoard(vsbBoard);
		}

		///
		/// Sets the level and starts a new board of it
		///
		private void SetLevel(int level)
		{
			UtilConfig.GetInstance().GetConfig().Difficulty = new Difficulty(level);
			NewGame();
		}

		///
		/// Lists the themes by their names in the current language
		///
		private void FillThemeMenu()
		{
			this.menuItemTheme.MenuItems.Clear();
			string[] astrNames = Theme.GetInstance().GetNames(UtilConfig.GetInstance().GetConfig().Language);
			if(astrNames != null)
			{
				foreach(string strName in astrNames)
				{
					MenuItem menuItemName = new MenuItem();
					menuItemName.Text = strName;
					menuItemName.Click += new System.EventHandler(this.menuItemThemeName_Click);
					this.menuItemTheme.MenuItems.Add(menuItemName);
				}
			}
		}

		///
		/// Updates language
		///
		private void RefreshLanguage()
		{
			UtilI18N i18n = UtilI18N.GetInstance(UtilConfig.GetInstance().GetConfig().Language);
			this.menuItemNewGame.Text = i18n.GetString("New_game");
			this.menuItemMenu.Text = i18n.GetString("Menu");
			this.menuItemLevel.Text = i18n.GetString("Level");
			this.menuItemEasy.Text = i18n.GetString("Easy");
			this.menuItemMedium.Text = i18n.GetString("Medium");
			this.menuItemHard.Text = i18n.GetString("Hard");
			this.menuItemTheme.Text = i18n.GetString("Theme");
			this.menuItemSound.Text = i18n.GetString("Sound");
			this.menuItemLanguage.Text = i18n.GetString("Language");
			this.menuItemScores.Text = i18n.GetString("Scores");
			this.menuItemAbout.Text = i18n.GetString("About");
			this.menuItemExit.Text = i18n.GetString("Exit");
			FillThemeMenu();
			m_vsbBoard.RefreshLanguage();
		}

		#region Windows Form Designer generated code
		///
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		///
		private void InitializeComponent()
		{
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemNewGame = new System.Windows.Forms.MenuItem();
			this.menuItemMenu = new System.Windows.Forms.MenuItem();
			this.menuItemLevel = new System.Windows.Forms.MenuItem();
			this.menuItemEasy = new System.Windows.Forms.MenuItem();
			this.menuItemMedium = new System.Windows.Forms.MenuItem();
			this.menuItemHard = new System.Windows.Forms.MenuItem();
			this.menuItemTheme = new System.Windows.Forms.MenuItem();
			this.menuItemSound = new System.Windows.Forms.MenuItem();
			this.menuItemLanguage = new System.Windows.Forms.MenuItem();
			this.menuItemScores = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.menuItemNewGame);
			this.mainMenu.MenuItems.Add(this.menuItemMenu);
			// 
			// menuItemNewGame
			// 
			this.menuItemNewGame.Text = "New game";
			this.menuItemNewGame.Click += new System.EventHandler(this.menuItemNewGame_Click);
			// 
			// menuItemMenu
			// 
			this.menuItemMenu.MenuItems.Add(this.menuItemLevel);
			this.menuItemMenu.MenuItems.Add(this.menuItemTheme);
			this.menuItemMenu.MenuItems.Add(this.menuItemSound);
			this.menuItemMenu.MenuItems.Add(this.menuItemLanguage);
			this.menuItemMenu.MenuItems.Add(this.menuItemScores);
			this.menuItemMenu.MenuItems.Add(this.menuItemAbout);
			this.menuItemMenu.MenuItems.Add(this.menuItemExit);
			this.menuItemMenu.Text = "Menu";
			// 
			// menuItemLevel
			// 
			this.menuItemLevel.MenuItems.Add(this.menuItemEasy);
			this.menuItemLevel.MenuItems.Add(this.menuItemMedium);
			this.menuItemLevel.MenuItems.Add(this.menuItemHard);
			this.menuItemLevel.Text = "Level";
			// 
			// menuItemEasy
			// 
			this.menuItemEasy.Text = "Easy";
			this.menuItemEasy.Click += new System.EventHandler(this.menuItemEasy_Click);
			// 
			// menuItemMedium
			// 
			this.menuItemMedium.Text = "Medium";
			this.menuItemMedium.Click += new System.EventHandler(this.menuItemMedium_Click);
			// 
			// menuItemHard
			// 
			this.menuItemHard.Text = "Hard";
			this.menuItemHard.Click += new System.EventHandler(this.menuItemHard_Click);
			// 
			// menuItemTheme
			// 
			this.menuItemTheme.Text = "Theme";
			// 
			// menuItemSound
			// 
			this.menuItemSound.Text = "Sound";
			this.menuItemSound.Click += new System.EventHandler(this.menuItemSound_Click);
			// 
			// menuItemLanguage
			// 
			this.menuItemLanguage.Text = "Language";
			this.menuItemLanguage.Click += new System.EventHandler(this.menuItemLanguage_Click);
			// 
			// menuItemScores
			// 
			this.menuItemScores.Text = "Scores";
			this.menuItemScores.Click += new System.EventHandler(this.menuItemScores_Click);
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Text = "About";
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// menuItemExit
			// 
			this.menuItemExit.Text = "Exit";
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// FrmMain
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.Menu = this.mainMenu;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmMain_Closing);
			this.Load += new System.EventHandler(this.FrmMain_Load);

		}
		#endregion

		///
		/// On the first run the player picks a language before play
		///
		private void FrmMain_Load(object sender, System.EventArgs e)
		{
			ObjectConfig objConfig = UtilConfig.GetInstance().GetConfig();
			if(objConfig.FirstTime)
			{
				new FrmLanguage().ShowDialog();
				objConfig.FirstTime = false;
				UtilConfig.GetInstance().Save();
				RefreshLanguage();
			}
		}

		///
		/// Saves the settings when the window closes
		///
		private void FrmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			UtilConfig.GetInstance().Save();
		}

		private void menuItemNewGame_Click(object sender, System.EventArgs e)
		{
			NewGame();
		}

		private void menuItemEasy_Click(object sender, System.EventArgs e)
		{
			SetLevel(Difficulty.DIFFICULT_EASY);
		}

		private void menuItemMedium_Click(object sender, System.EventArgs e)
		{
			SetLevel(Difficulty.DIFFICULT_MEDIUM);
		}

		private void menuItemHard_Click(object sender, System.EventArgs e)
		{
			SetLevel(Difficulty.DIFFICULT_HARD);
		}

		///
		/// Fills the chosen theme and starts a new board with it
		///
		private void menuItemThemeName_Click(object sender, System.EventArgs e)
		{
			ObjectConfig objConfig = UtilConfig.GetInstance().GetConfig();
			objConfig.Theme = Theme.GetInstance().GetCode(objConfig.Language, ((MenuItem) sender).Text);
			Theme.GetInstance().FillTheme(objConfig.Theme);
			NewGame();
		}

		private void menuItemSound_Click(object sender, System.EventArgs e)
		{
			m_vsbBoard.Sound = !m_vsbBoard.Sound;
			this.menuItemSound.Checked = m_vsbBoard.Sound;
		}

		private void menuItemLanguage_Click(object sender, System.EventArgs e)
		{
			new FrmLanguage().ShowDialog();
			RefreshLanguage();
		}

		private void menuItemScores_Click(object sender, System.EventArgs e)
		{
			FrmScores frmScores = new FrmScores(UtilConfig.GetInstance().GetConfig().Difficulty);
			frmScores.ShowDialog();
			frmScores.Dispose();
		}

		private void menuItemAbout_Click(object sender, System.EventArgs e)
		{
			FrmAbout frmAbout = new FrmAbout(Constants.APP_VERSION);
			frmAbout.ShowDialog();
			frmAbout.Dispose();
		}

		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
