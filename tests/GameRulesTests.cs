/*
 * Checks the game's rules on SimbBoard, Difficulty and VisualTurn alone, with no window and no
 * program files, so this class does not derive from AppFolder. Boards are shuffled, so cards are
 * located by value with FindCard rather than by fixed place.
 */
using System.Linq;
using System.Windows.Forms;
using Max_Memory;
using Xunit;

namespace Max_Memory.Tests
{
	/// <summary>
	/// The game's rules: SimbBoard, Difficulty and VisualTurn.
	/// </summary>
	public class GameRulesTests
	{
		/// <summary>
		/// Gives the first index after from whose value matches from's when same is true, or
		/// differs when false.
		/// </summary>
		private static int FindCard(SimbBoard board, int from, bool same)
		{
			// Every value appears exactly twice, so a partner always lies ahead of the earlier
			// card of a pair; callers pass 0 or the first card not yet found, which is always the
			// earlier one.
			int index = from + 1;
			while((board.GetCardValue(index) == board.GetCardValue(from)) != same)
			{
				index++;
			}
			return index;
		}

		[Fact]
		public void FlipCardGivesEachCodeAndCountsPairAttempts()
		{
			SimbBoard board = new SimbBoard(new Difficulty(Difficulty.DIFFICULT_EASY));
			int partner = FindCard(board, 0, true);
			int other = FindCard(board, 0, false);

			// A first card, the same card again, then a different value: that ends the attempt as
			// a miss and counts one flip.
			Assert.Equal(SimbBoard.FLIPPED_FIRST_CARD, board.FlipCard(0));
			Assert.Equal(SimbBoard.FLIPPED_ALREADY, board.FlipCard(0));
			Assert.Equal(SimbBoard.FLIPPED_WRONG, board.FlipCard(other));
			Assert.Equal(1, board.GetFlipsCount());
			// After a miss both cards can be picked again.
			Assert.Equal(SimbBoard.FLIPPED_FIRST_CARD, board.FlipCard(other));
			// Cards other then 0 make a second miss, and 0 then its partner make a hit; flips
			// count attempts, not cards, so three attempts give 3.
			Assert.Equal(SimbBoard.FLIPPED_WRONG, board.FlipCard(0));
			Assert.Equal(SimbBoard.FLIPPED_FIRST_CARD, board.FlipCard(0));
			Assert.Equal(SimbBoard.FLIPPED_OK, board.FlipCard(partner));
			// A found card answers FLIPPED_ALREADY, and one pair out of easy's eight leaves the
			// game running.
			Assert.Equal(SimbBoard.FLIPPED_ALREADY, board.FlipCard(partner));
			Assert.Equal(3, board.GetFlipsCount());
			Assert.False(board.IsOver());
		}

		[Fact]
		public void GameIsOverOnceEveryPairIsFound()
		{
			// Medium has 24 cards in both screen modes, so 12 pairs are found here.
			Difficulty difficulty = new Difficulty(Difficulty.DIFFICULT_MEDIUM);
			SimbBoard board = new SimbBoard(difficulty);
			int cards = difficulty.GetNumberCards();
			bool[] found = new bool[cards];
			for(int first = 0; first < cards; first++)
			{
				if(!found[first])
				{
					int partner = FindCard(board, first, true);
					found[first] = found[partner] = true;
					Assert.Equal(SimbBoard.FLIPPED_FIRST_CARD, board.FlipCard(first));
					Assert.Equal(SimbBoard.FLIPPED_OK, board.FlipCard(partner));
				}
			}
			Assert.True(board.IsOver());
			// After the last pair any flip gives GAME_OVER, and the flip count equals the number
			// of pairs because no attempt missed.
			Assert.Equal(SimbBoard.GAME_OVER, board.FlipCard(0));
			Assert.Equal(cards / 2, board.GetFlipsCount());
			// The time is kept in whole seconds, as the status bar and the score files show it.
			Assert.Equal(0, board.ElapsedTime().Ticks % System.TimeSpan.TicksPerSecond);
		}

		[Theory]
		[InlineData(Difficulty.DIFFICULT_EASY)]
		[InlineData(Difficulty.DIFFICULT_MEDIUM)]
		[InlineData(Difficulty.DIFFICULT_HARD)]
		public void EveryValueOnTheBoardAppearsTwice(int level)
		{
			Difficulty difficulty = new Difficulty(level);
			SimbBoard board = new SimbBoard(difficulty);
			// Values run from 0 to half the card count less one: easy's 16 cards hold 0 to 7, two
			// of each.
			int[] values = Enumerable.Range(0, difficulty.GetNumberCards()).Select(board.GetCardValue).ToArray();
			Assert.Equal(Enumerable.Range(0, values.Length / 2), values.Distinct().OrderBy(v => v));
			Assert.All(values.GroupBy(v => v), pair => Assert.Equal(2, pair.Count()));
		}

		[Fact]
		public void ScrambleMovesTheLastCardToo()
		{
			// Sorted, the last card holds the highest value; shuffled, it keeps it about one board in
			// eight (500 of 4000), as any other value, and not one in fifteen.
			Difficulty difficulty = new Difficulty(Difficulty.DIFFICULT_EASY);
			// last / 2 is 7, the highest value on easy's 16-card board; the bounds 380 to 620
			// leave room for chance around the expected count.
			int last = difficulty.GetNumberCards() - 1;
			Assert.InRange(Enumerable.Range(0, 4000).Count(i => new SimbBoard(difficulty).GetCardValue(last) == last / 2), 380, 620);
		}

		[Fact]
		public void DifficultyGivesTheGridOfEachLevelInThisScreenMode()
		{
			// The medium and hard grids depend on UtilScreen's mode, so the expected rows, columns
			// and cards are chosen for the mode the tests run in; hard is 4 by 8 = 32 cards in
			// landscape and 6 by 6 = 36 in portrait.
			bool landscape = UtilScreen.GetMode() == UtilScreen.LANDSCAPE;
			int[,] expected = landscape
				? new int[,] { { 4, 4, 16 }, { 4, 6, 24 }, { 4, 8, 32 } }
				: new int[,] { { 4, 4, 16 }, { 5, 5, 24 }, { 6, 6, 36 } };
			for(int level = 0; level < 3; level++)
			{
				Difficulty difficulty = new Difficulty(level);
				// Each level number from 0 to 2 is passed straight in and read back by GetLevel.
				Assert.Equal(level, difficulty.GetLevel());
				Assert.Equal(expected[level, 0], difficulty.CountRows());
				Assert.Equal(expected[level, 1], difficulty.CountColumns());
				Assert.Equal(expected[level, 2], difficulty.GetNumberCards());
			}
			// A level outside 0 to 2 gives a grid with no cards rather than an exception.
			Assert.Equal(0, new Difficulty(3).GetNumberCards());
			Assert.Equal(0, new Difficulty(-1).GetNumberCards());
		}

		[Fact]
		public void AddCardTellsFirstSameAndSecondCard()
		{
			VisualTurn turn = new VisualTurn();
			// Cards without pictures are enough, since the turn only keeps track of which card
			// objects were added.
			VisualCard first = new VisualCard(null, null);
			VisualCard second = new VisualCard(null, null);
			Assert.Equal(VisualTurn.FIRST_CARD, turn.addCard(first));
			// The same card twice gives SAME_CARD and leaves the turn waiting; only a different
			// card closes it as SECOND_CARD.
			Assert.Equal(VisualTurn.SAME_CARD, turn.addCard(first));
			Assert.Equal(VisualTurn.SECOND_CARD, turn.addCard(second));
			Assert.Same(first, turn.GetCard(0));
			Assert.Same(second, turn.GetCard(1));
			// The next turn may start with the card that closed this one.
			Assert.Equal(VisualTurn.FIRST_CARD, turn.addCard(second));
			Assert.Equal(VisualTurn.SECOND_CARD, turn.addCard(first));
			// Nothing here sets Locked, and the turn stays unlocked through all its additions.
			Assert.False(turn.Locked);
		}
	}
}
