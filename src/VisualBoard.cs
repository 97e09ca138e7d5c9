/*
 * Plays the memory game on a panel that lays out a centred grid of VisualCards over the theme
 * background. Each card click goes to SimbBoard, which decides the turn. Three timers turn back a
 * missed pair, hide a matched pair and show the elapsed time. VisualTurn holds the current turn's
 * cards for the timer handlers. After a second flip the board stays disabled until a handler
 * re-enables it.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace Max_Memory
{
	public class VisualBoard : Panel
	{
		private static VisualBoard vsbInstance = null;

		/// <summary>
		/// Language strings are refreshed on every call, so a language changed in the configuration
		/// shows on an existing board.
		/// </summary>
		public static VisualBoard GetInstance()
		{
			if (vsbInstance == null)
			{
				CreateDefaultInstance(UtilConfig.GetInstance().GetConfig().Difficulty);
			}

			vsbInstance.RefreshLanguage();
			return vsbInstance;
		}

		/// <summary>
		/// Uses the theme as it is currently filled and leaves Sound at its initial true.
		/// </summary>
		public static VisualBoard CreateInstance(Difficulty difficulty)
		{			
			VisualBoard.vsbInstance = new VisualBoard(difficulty, Theme.GetInstance());
			System.GC.Collect();
			return VisualBoard.vsbInstance;
		}

		private static VisualBoard CreateDefaultInstance(Difficulty difficulty)
		{
			ObjectConfig objConfig = UtilConfig.GetInstance().GetConfig();
			Theme obsTheme = Theme.GetInstance();
			// The theme must be filled before construction, since SetCards reads card images and
			// backs from it.
			obsTheme.FillTheme(objConfig.Theme);
						
			VisualBoard.vsbInstance = new VisualBoard(difficulty, obsTheme);
			vsbInstance.Sound = objConfig.Sound;
			
			System.GC.Collect();
			return VisualBoard.vsbInstance;
		}

		private Difficulty	m_difDifficulty = null;
		private Theme		m_theme = null;
		private VisualCard[,] m_avscCards;
		private SimbBoard   m_smbBoard;

		private PictureBox	m_pboxBackground = new PictureBox();
		private VisualTurn	m_vstCurrent = new VisualTurn();

		private PanelStatus m_pnlStatus = new PanelStatus();

		private String m_strWin = "";
		private String m_strCongrat = "";

		private Timer		m_timDelay = null;
		private Timer		m_timHideCards = null;
		private Timer		m_timUpdateTime = null;

		private bool		m_bolWithSound = true;

		public bool Sound
		{
			get{ return m_bolWithSound; }
			set
			{
				// Written through to the shared configuration, so a later UtilConfig.Save keeps
				// it.
				UtilConfig.GetInstance().GetConfig().Sound = value;
				m_bolWithSound = value;
			}
		}

		/// <summary>
		/// The SimbBoard is built before InitializeComponent because SetCards asks it for each
		/// card's value.
		/// </summary>
		private VisualBoard(Difficulty difficulty, Theme theme)
		{
			// Sets the difficulty
			this.m_difDifficulty = difficulty;

			// Sets the theme
			this.m_theme = theme;
			
			// Makes the board
			this.m_smbBoard = new SimbBoard(m_difDifficulty);

			// Initializes the widgets
			InitializeComponent();

			this.BackColor = Color.Black;
			RefreshLanguage();
		}

		// Returns the current difficulty of the board
		public Difficulty GetDifficulty()
		{
			return this.m_difDifficulty;
		}

		/// <summary>
		/// The timers are not controls of the board, so they are stopped and released here; else a
		/// board replaced by a new game goes on ticking.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.m_timDelay.Dispose();
				this.m_timHideCards.Dispose();
				this.m_timUpdateTime.Dispose();
			}
			base.Dispose(disposing);
		}
		           
		#region Widgets Methods
		private void SetBoardSize()
		{
			int mode = UtilScreen.GetMode();

			if (mode == UtilScreen.PORTRAIT)
			{
				this.Height = Screen.PrimaryScreen.WorkingArea.Height;
				this.Width = Screen.PrimaryScreen.WorkingArea.Width;
			}
			else if (mode == UtilScreen.LANDSCAPE)
			{
				this.Height = Screen.PrimaryScreen.WorkingArea.Height - 16;
				this.Width = Screen.PrimaryScreen.WorkingArea.Width - 13;
			}
		}       

		private void SetBackground()
		{
			this.m_pboxBackground.Width = this.Width;
			this.m_pboxBackground.Height = this.Height - this.m_pnlStatus.Height;
			this.m_pboxBackground.Image = this.m_theme.GetBackground();
			this.m_pboxBackground.Visible = true;
			this.m_pboxBackground.SizeMode = PictureBoxSizeMode.StretchImage;
			this.Controls.Add(m_pboxBackground);
		}

		/// <summary>
		/// Centres the grid: 5 columns of 36 pixels make a grid 180 wide, so on a 240-pixel board
		/// the first column starts at 120 - 90 = 30. When 24 cards fill a grid that has a 25th
		/// cell, that cell stays empty and its array entry stays null.
		/// </summary>
		private void SetCards()
		{
			int numCards = m_difDifficulty.GetNumberCards();
			int numCol = m_difDifficulty.CountColumns();
			int numRow = m_difDifficulty.CountRows();
			int boardWidth = numCol * VisualCard.SIZE;
			int boardHeight = numRow * VisualCard.SIZE;
			int initialX = (this.Width / 2) - ((boardWidth) / 2);
			int initialY = (this.Height / 2) - ((boardHeight) / 2);
			
			Image[] images = this.m_theme.GetCardImages();
			this.m_avscCards = new VisualCard[numRow, numCol];

			for (int row = 0; row < numRow; row ++)
			{
				int top = initialY + (row * VisualCard.SIZE);

				for (int col = 0; col < numCol; col ++)
				{
					int index = (row * m_difDifficulty.CountColumns()) + col;
					
					if (numCards == 24 && index == 24)
						continue;

					int left = initialX + (col * VisualCard.SIZE);
					int cardIndex = (row * numCol) + col;
					
					// The picture is chosen by the card's value in SimbBoard, so cards with equal
					// values share an image.
					m_avscCards[row, col] = new VisualCard(cardIndex, 
						images[this.m_smbBoard.GetCardValue(cardIndex)], 
						m_theme.GetCardBack(),
						this.m_theme.GetSoundFlip(),
						this.m_theme.GetSoundEqualValues());

					m_avscCards[row, col].Top = top;
					m_avscCards[row, col].Left = left;
					m_avscCards[row, col].BringToFront();
					this.Controls.Add(m_avscCards[row, col]);
				}
			}

			this.m_pboxBackground.SendToBack();
		}
		#endregion
		
		#region Event Handlers 
		/// <summary>
		/// Stretches the whole background image over the client area on each paint.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.DrawImage(m_theme.GetBackground(), 
				this.ClientRectangle, 
				new Rectangle(0, 0, m_theme.GetBackground().Width, m_theme.GetBackground().Height), 
				GraphicsUnit.Pixel);
		}

		/// <summary>
		/// Ignored once the game is over, and for senders other than a card, such as clicks on the
		/// panel itself.
		/// </summary>
		public void OnClick(object sender, EventArgs e)
		{
			if (!this.m_smbBoard.IsOver())
			{
				if (sender is VisualCard)
				{
					VisualCard card = (VisualCard) sender;
					card.Sound = this.Sound;

					// A card already turned ignores the click. After a pair both cards are later
					// hidden; after a miss both are later turned back.
					int turn = this.m_smbBoard.FlipCard(card.GetIndex());

					switch (turn)
					{
						case SimbBoard.FLIPPED_ALREADY:
							return;
						case SimbBoard.FLIPPED_FIRST_CARD:
							card.FlipWithSound();
							this.m_vstCurrent.addCard(card);
							return;
						case SimbBoard.FLIPPED_OK:
							card.FlipWithSound();
							// Disabling the board blocks a third card until the 200 ms hide timer
							// re-enables it.
							this.Enabled = false;							
							this.m_vstCurrent.addCard(card);							
							m_timHideCards.Enabled = true;
							return;
						case SimbBoard.FLIPPED_WRONG:						
							card.FlipWithSound();
							this.Enabled = false;
							this.m_vstCurrent.addCard(card);						
							// The 250 ms delay leaves the missed pair visible briefly before
							// OnTick_Delay turns it back.
							m_timDelay.Enabled = true;
							break;
					}
				}
			}
		}

		/// <summary>
		/// One-shot handler: it stops its own timer, so each miss turns the pair back only once.
		/// </summary>
		public void OnTick_Delay(object sender, EventArgs e)
		{
			if(m_vstCurrent.GetCard(0) != null)
				m_vstCurrent.GetCard(0).Flip();
				
			if(m_vstCurrent.GetCard(1) != null)
				m_vstCurrent.GetCard(1).Flip();

			// The flip counter grows once per completed turn, not once per card.
			m_pnlStatus.Flips = m_pnlStatus.Flips + 1;

			if (m_bolWithSound)
			{
				m_theme.GetSoundDistinctValues().Play();
			}

			((Timer) sender).Enabled = false;
			this.Enabled = true;
		}

		public void OnTick_HideCards(object sender, EventArgs e)
		{
			// Only the first card plays the hide sound, so a matched pair sounds once.
			m_vstCurrent.GetCard(0).Sound = this.Sound;
			m_vstCurrent.GetCard(0).HideWithSound();
			m_vstCurrent.GetCard(1).Hide();
			((Timer) sender).Enabled = false;
			this.Enabled = true;
			m_pnlStatus.Flips = m_pnlStatus.Flips + 1;
			
			// After the last pair the clock timer stops before the victory dialog, so the shown
			// time stops updating.
			if (this.m_smbBoard.IsOver())
			{
				this.m_timUpdateTime.Enabled = false;
				PlayerVictory();
			}

		}

		public void OnTick_ElapsedTime(object sender, EventArgs e)
		{
			m_pnlStatus.ElapsedTime = this.m_smbBoard.ElapsedTime().ToString();
		}

		/// <summary>
		/// The score's time and flips come from SimbBoard, not from the status panel. The parent
		/// must be a Form for the cast that brings it back to the foreground.
		/// </summary>
		private void PlayerVictory()
		{
		    if (m_bolWithSound)
			{
				m_theme.GetSoundWin().Play();
			}

			MessageBox.Show(m_strWin, m_strCongrat);
			
			GameResult result = new GameResult();
			result.Flips = m_smbBoard.GetFlipsCount();
			result.Time = m_smbBoard.ElapsedTime();
			
			FrmScores frmScores = new FrmScores(this.m_difDifficulty, result);
			frmScores.ShowDialog();
			frmScores.Dispose();
			WindowHelper.SetForegroundForm((Form) this.Parent);
		}

		// mudar labels de acordo com a linguagem
		public void RefreshLanguage()
		{
			// Replaces the shared UtilI18N instance with one for the configured language.
			UtilI18N i18n = UtilI18N.GetInstance(UtilConfig.GetInstance().GetConfig().Language);
			
			m_strWin = i18n.GetString("Win");
			m_strCongrat = i18n.GetString("Congratulations");
			
			m_pnlStatus.RefreshLanguage();
		}
		#endregion

		/// <summary>
		/// SetBoardSize runs before SetCards because the grid is centred on the board's size. The
		/// timers are created last, and only the elapsed-time timer starts enabled.
		/// </summary>
		private void InitializeComponent()
		{
			// Click event
			this.Click += new System.EventHandler(this.OnClick);

			// Set the size of the board
			SetBoardSize();

			// Set the status panel
			m_pnlStatus.Width = Screen.PrimaryScreen.WorkingArea.Width;
			m_pnlStatus.Height = 16;
			m_pnlStatus.Top = 0;
			m_pnlStatus.Left = 0;
			m_pnlStatus.Visible = true;
			this.Controls.Add(m_pnlStatus);

			// Set the cards
			SetCards();
			
			// Timer - Delay after a value flip
			this.m_timDelay = new Timer();
			this.m_timDelay.Interval = 250;
			this.m_timDelay.Tick += new EventHandler(OnTick_Delay);

			// Timer - Delay after hiding cards
			this.m_timHideCards = new Timer();
			this.m_timHideCards.Interval = 200;
			this.m_timHideCards.Tick += new EventHandler(OnTick_HideCards);

			// To update the elapsed time
			this.m_timUpdateTime = new Timer();
			this.m_timUpdateTime.Interval = 1000;
			this.m_timUpdateTime.Tick += new EventHandler(OnTick_ElapsedTime);
			this.m_timUpdateTime.Enabled = true;
		}
	}
}
