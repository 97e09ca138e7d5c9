/*
 * Checks the data the program loads, using the real files in the program's folder that AppFolder
 * puts back after each test. It covers how one level's score table ranks results and writes them
 * back, the theme's names, codes and content, every message key in every language, and the date
 * and number helpers under a German culture. Result builds the score entries that DialogTests also
 * uses.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using Max_Memory;
using Xunit;

namespace Max_Memory.Tests
{
	/// <summary>
	/// The files and resources the program loads: score tables, the theme and the messages.
	/// </summary>
	public class DataTests : AppFolder
	{
		/// <summary>
		/// The message keys the test asks of each language table; the menu texts FrmMain sets are
		/// among them, so a table lacking one would leave a menu item blank.
		/// </summary>
		public static readonly string[] Keys = { "Theme_Name_Field", "Flips", "Time", "Win", "Congratulations",
			"Powered_by_Melmelia", "Close", "Click_to_select", "Language", "Selected_language", "Cancel", "Name",
			"Information", "Enter_a_name", "Top_10", "Add", "New_game", "Menu", "Level", "Easy", "Medium", "Hard",
			"Theme", "Sound", "Scores", "About", "Exit" };

		/// <summary>
		/// Every result made here has 9 flips, so the places these tests expect come from the times
		/// alone; a null player is enough where only IsHighScore is asked.
		/// </summary>
		public static GameResult Result(string player, TimeSpan time)
		{
			GameResult result = new GameResult();
			result.Player = player;
			result.Time = time;
			result.Flips = 9;
			return result;
		}

		[Fact]
		public void ScoresTakeTheFirstSlowerPlaceAndAreWrittenBack()
		{
			UtilScore score = new UtilScore(new Difficulty(Difficulty.DIFFICULT_EASY));
			// A time of 23:59:59 gets place 0, meaning no place, even before any score is added.
			Assert.Equal(0, score.IsHighScore(Result(null, new TimeSpan(23, 59, 59))));
			// Trace of the ranking: 5 minutes takes place 1; 10 minutes would then come second; 7
			// minutes is added at 2; 1 minute goes first, leaving the order 1, 5, 7 minutes.
			Assert.Equal(1, score.Add(Result("Ann", TimeSpan.FromMinutes(5))));
			Assert.Equal(2, score.IsHighScore(Result(null, TimeSpan.FromMinutes(10))));
			Assert.Equal(2, score.Add(Result("Bob", TimeSpan.FromMinutes(7))));
			Assert.Equal(1, score.Add(Result("Cid", TimeSpan.FromMinutes(1))));

			// A new UtilScore reads the table from the file again, which shows that Add wrote it
			// back.
			DataTable table = new UtilScore(new Difficulty(Difficulty.DIFFICULT_EASY)).GetScore();
			// All MAX_POSITION rows are there; rows past the three added scores carry "-" as the
			// name.
			Assert.Equal(UtilScore.MAX_POSITION, table.Rows.Count);
			string[] expected = { "Cid", "Ann", "Bob", "-" };
			for(int row = 0; row < table.Rows.Count; row++)
			{
				// Positions are two-digit strings counted from 01.
				Assert.Equal((row + 1).ToString("00"), table.Rows[row]["Position"]);
				Assert.Equal(expected[Math.Min(row, 3)], table.Rows[row]["Name"]);
			}
			// Values come back as text: 7 minutes as 00:07:00 and the flip count as 9.
			Assert.Equal("00:07:00", table.Rows[2]["Time"]);
			Assert.Equal("9", table.Rows[2]["Flips"]);
		}

		[Fact]
		public void ThemeNamesCodesAndContent()
		{
			Theme theme = Theme.GetInstance();
			UtilI18N.GetInstance(UtilI18N.LANGUAGE_FRENCH);
			// French has one theme, Classique, with code 0; its English name and an unknown name
			// both give -1.
			Assert.Equal(new string[] { "Classique" }, theme.GetNames(UtilI18N.LANGUAGE_FRENCH));
			Assert.Equal(0, theme.GetCode(UtilI18N.LANGUAGE_FRENCH, "Classique"));
			Assert.Equal(-1, theme.GetCode(UtilI18N.LANGUAGE_FRENCH, "Classic"));
			Assert.Equal(-1, theme.GetCode(UtilI18N.LANGUAGE_FRENCH, "L'autre"));

			// Theme 0 gives 18 card pictures, half of the 36 cards of the largest grid, plus a
			// back, a background and four sounds.
			theme.FillTheme(0);
			Assert.Equal(18, theme.GetCardImages().Length);
			Assert.All(theme.GetCardImages(), Assert.NotNull);
			Assert.NotNull(theme.GetCardBack());
			Assert.NotNull(theme.GetBackground());
			Assert.All(new Sound[] { theme.GetSoundWin(), theme.GetSoundEqualValues(), theme.GetSoundDistinctValues(), theme.GetSoundFlip() }, Assert.NotNull);
		}

		[Fact]
		public void EveryMessageTableAnswersEveryKey()
		{
			UtilI18N i18n = UtilI18N.GetInstance(UtilI18N.LANGUAGE_ENGLISH);
			// The loop takes the language codes from English to Spanish as consecutive numbers;
			// the two-argument GetString reads any of those tables from the English instance.
			for(int language = UtilI18N.LANGUAGE_ENGLISH; language <= UtilI18N.LANGUAGE_SPANISH; language++)
			{
				foreach(string key in Keys)
				{
					Assert.False(string.IsNullOrEmpty(i18n.GetString(language, key)), language + " " + key);
				}
			}
			Assert.Equal("Cerrar", i18n.GetString(UtilI18N.LANGUAGE_SPANISH, "Close"));
			Assert.Equal("Close", i18n.GetString("Close"));
		}

		[Fact]
		public void TextHelpersConvertDatesAndNumbers()
		{
			CultureInfo former = Thread.CurrentThread.CurrentCulture;
			// Under de-DE the day comes before the month with dots, and numbers use a comma for
			// decimals and a dot for grouping.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				DateTime day = new DateTime(2024, 3, 7);
				// GetDateYMD writes the same form under any culture and GetInvariantDate reads it
				// back, while GetDate reads the current culture's form.
				Assert.Equal("2024-03-07T00:00:00.000", UtilI18N.GetDateYMD(day));
				Assert.Equal(day, UtilI18N.GetInvariantDate(UtilI18N.GetDateYMD(day)));
				Assert.Equal(day, UtilI18N.GetDate("07.03.2024"));
				// FormatValueToUSLocation gives a dot and two decimals with no grouping: 1234.5
				// becomes 1234.50.
				Assert.Equal("1234.50", UtilI18N.FormatValueToUSLocation(1234.5m));

				Hashtable record = new Hashtable();
				record["Value"] = 1234.5m;
				// FormatNumbersArray rewrites the named field of each record in the current
				// culture: 1234.5 becomes 1.234,50.
				ArrayList formatted = UtilI18N.FormatNumbersArray(new ArrayList { record }, "Value");
				Assert.Equal("1.234,50", ((Hashtable) formatted[0])["Value"]);
			}
			finally
			{
				// Restoring the culture in finally keeps German formatting out of later tests even
				// when an assert fails.
				Thread.CurrentThread.CurrentCulture = former;
			}
		}
	}
}
