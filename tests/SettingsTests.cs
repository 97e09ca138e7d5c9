/*
 * Round-trips settings through UtilConfig's static Save and Load on temporary files and checks
 * WindowHelper's single-instance test. None of it uses the program's folder, so the class does not
 * derive from AppFolder.
 */
using System.IO;
using Max_Memory;
using Xunit;

namespace Max_Memory.Tests
{
	/// <summary>
	/// UtilConfig's settings files and WindowHelper's single instance.
	/// </summary>
	public class SettingsTests
	{
		private static void AssertLoads(string file, int language, bool sound, int theme, int level, bool firstTime)
		{
			ObjectConfig loaded = UtilConfig.Load(file);
			// The file is deleted before any assert, so it does not stay behind when one fails.
			File.Delete(file);
			Assert.Equal(language, loaded.Language);
			Assert.Equal(sound, loaded.Sound);
			Assert.Equal(theme, loaded.Theme);
			Assert.Equal(level, loaded.Difficulty.GetLevel());
			Assert.Equal(firstTime, loaded.FirstTime);
		}
		[Fact]
		public void SaveThenLoadGivesBackAllSettingsFromThatFile()
		{
			string file = Path.GetTempFileName();
			ObjectConfig config = new ObjectConfig();
			// All five settings are given values, so the round trip covers each of them.
			config.Language = UtilI18N.LANGUAGE_GERMAN;
			config.Sound = false;
			config.Theme = 2;
			config.Difficulty = new Difficulty(Difficulty.DIFFICULT_HARD);
			config.FirstTime = false;
			UtilConfig.Save(config, file);

			AssertLoads(file, UtilI18N.LANGUAGE_GERMAN, false, 2, Difficulty.DIFFICULT_HARD, false);
		}

		[Fact]
		public void LoadReadsBooleansInAnyCaseAndSkipsUnknownElements()
		{
			string file = Path.GetTempFileName();
			// Elements are read by name: Colour and the nested Extra are skipped, TRUE is read as
			// true, and language code 4 loads as Italian.
			File.WriteAllText(file, "<Config><Language>4</Language><Colour>blue</Colour><Sound>TRUE</Sound>"
				+ "<ThemeCode>1</ThemeCode><Extra><Inner>x</Inner></Extra><Difficulty>1</Difficulty><FirstTime>true</FirstTime></Config>");
			AssertLoads(file, UtilI18N.LANGUAGE_ITALIAN, true, 1, Difficulty.DIFFICULT_MEDIUM, true);
		}

		[Fact]
		public void OnlyTheFirstCallerFindsNoInstanceRunning()
		{
			// The first call in the process finds no instance, and from then on the process itself
			// counts as one, so the second call gives true; this holds only once per test run.
			Assert.False(WindowHelper.IsInstanceRunning());
			Assert.True(WindowHelper.IsInstanceRunning());
		}
	}
}
