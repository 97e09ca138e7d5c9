/*
 * Drives FrmMain as Main builds it, starting from the restored settings and with no board, through
 * its menu and its board. Menu items are reached by position, so reordering them in
 * InitializeComponent would break these tests. Card clicks go through the board's OnClick, and
 * RunMessagesUntil lets the board's timers turn cards back or hide pairs before the checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Max_Memory;
using Xunit;

namespace Max_Memory.Tests
{
	/// <summary>
	/// FrmMain as Main starts it, with the board and the menu.
	/// </summary>
	public class MainWindowTests : AppFolder
	{
		private static VisualBoard Board(FrmMain main)
		{
			// Single fails if more than one board remains, which checks that SetBoard removed the
			// former one.
			return main.Controls.OfType<VisualBoard>().Single();
		}

		private static List<VisualCard> Cards(FrmMain main)
		{
			// Only the board's VisualCard children are taken; the board also holds a PanelStatus.
			return Board(main).Controls.OfType<VisualCard>().ToList();
		}

		/// <summary>
		/// The item of the second menu ("Menu") at that place, and below it the place given next.
		/// </summary>
		private static MenuItem MenuItemAt(FrmMain main, params int[] places)
		{
			// Index 1 is Menu; below it place 0 is Level, 1 Theme, 2 Sound and 3 Language, in the
			// order InitializeComponent adds them.
			Menu menu = main.Menu.MenuItems[1];
			foreach(int place in places)
			{
				menu = menu.MenuItems[place];
			}
			return (MenuItem) menu;
		}

		private static Image PictureOf(VisualCard card)
		{
			// The face is shown only long enough to read its picture, then Flip turns the card
			// again; callers compare the pictures by reference.
			card.ShowPicture();
			Image picture = card.Image;
			card.Flip();
			return picture;
		}

		[Fact]
		public void WindowStartsWithTheBoardOfTheSavedLevel()
		{
			using(FrmMain main = new FrmMain())
			{
				Assert.Equal(UtilConfig.GetInstance().GetConfig().Difficulty.GetNumberCards(), Cards(main).Count);
				Assert.Equal("New game", main.Menu.MenuItems[0].Text);
			}
		}

		[Fact]
		public void LevelFromTheMenuPutsANewBoardOfThatLevel()
		{
			using(FrmMain main = new FrmMain())
			{
				VisualBoard former = Board(main);
				// Level, then its third item, Hard: SetLevel stores the level in the settings and
				// NewGame replaces the board.
				MenuItemAt(main, 0, 2).PerformClick();
				Assert.NotSame(former, Board(main));
				// The replaced board's clock timer is off once the board is removed and disposed.
				Assert.False(((Timer) Field(former, "m_timUpdateTime")).Enabled);
				Assert.Equal(new Difficulty(Difficulty.DIFFICULT_HARD).GetNumberCards(), Cards(main).Count);
				Assert.Equal(Difficulty.DIFFICULT_HARD, UtilConfig.GetInstance().GetConfig().Difficulty.GetLevel());
			}
		}

		[Fact]
		public void PairsAreHiddenAndMissesTurnedBack()
		{
			// With FirstTime cleared, showing the window does not open the modal language dialog,
			// which would block the test.
			UtilConfig.GetInstance().GetConfig().FirstTime = false;
			using(FrmMain main = new FrmMain())
			{
				main.Show();
				VisualBoard board = Board(main);
				List<VisualCard> cards = Cards(main);
				// Before any click each card shows the back, kept to compare with later.
				Image back = cards[0].Image;
				VisualCard first = cards[0];
				VisualCard partner = cards.Skip(1).First(card => PictureOf(card) == PictureOf(first));
				VisualCard other = cards.Skip(1).First(card => PictureOf(card) != PictureOf(first));
				PanelStatus status = board.Controls.OfType<PanelStatus>().Single();

				board.OnClick(first, EventArgs.Empty);
				board.OnClick(other, EventArgs.Empty);
				// Right after the miss the second card shows its face; the board stays disabled
				// until its timer turns both back.
				Assert.NotSame(back, other.Image);
				RunMessagesUntil(() => board.Enabled);
				Assert.Same(back, first.Image);
				Assert.Same(back, other.Image);
				Assert.Equal(1, status.Flips);

				board.OnClick(first, EventArgs.Empty);
				board.OnClick(partner, EventArgs.Empty);
				RunMessagesUntil(() => board.Enabled);
				// The found pair is hidden while the missed card stays on the board.
				Assert.False(first.Visible);
				Assert.False(partner.Visible);
				Assert.True(other.Visible);
				Assert.Equal(2, status.Flips);
			}
		}

		[Fact]
		public void SoundSwitchedOffFromTheMenuIsOffInTheBoardAndTheSettings()
		{
			using(FrmMain main = new FrmMain())
			{
				MenuItem sound = MenuItemAt(main, 2);
				// The item is checked from the board's Sound, which is on with the restored
				// settings.
				Assert.True(sound.Checked);
				sound.PerformClick();
				Assert.False(sound.Checked);
				Assert.False(Board(main).Sound);
				// FrmMain's handler sets only the board's Sound, yet the settings follow it.
				Assert.False(UtilConfig.GetInstance().GetConfig().Sound);
			}
		}

		[Fact]
		public void MenuIsInTheLanguageChosen()
		{
			using(FrmMain main = new FrmMain())
			using(Timer chooser = new Timer())
			{
				// Picks French in the language dialog once it is open, then presses OK.
				chooser.Interval = 100;
				// PerformClick blocks while the modal dialog is open, so this tick runs inside the
				// dialog's message loop; it stops the timer first so French is picked and OK
				// pressed once.
				chooser.Tick += delegate
				{
					FrmLanguage language = Application.OpenForms.OfType<FrmLanguage>().FirstOrDefault();
					if(language != null)
					{
						chooser.Enabled = false;
						Click((Control) Field(language, "pboxFrench"));
						Find<Button>(language, button => button.Text == "OK").PerformClick();
					}
				};
				chooser.Enabled = true;
				MenuItemAt(main, 3).PerformClick();
				// After the dialog closes, RefreshLanguage has renamed the menus and rebuilt the
				// theme list with French names.
				Assert.Equal("Nouvelle partie", main.Menu.MenuItems[0].Text);
				Assert.Equal("Niveau", MenuItemAt(main, 0).Text);
				Assert.Equal("Classique", MenuItemAt(main, 1, 0).Text);
				// Loading config.xml directly shows the choice was written to the file, not only
				// kept in memory.
				Assert.Equal(UtilI18N.LANGUAGE_FRENCH, UtilConfig.Load(WindowHelper.GetAppPath() + "config.xml").Language);
			}
		}
	}
}
