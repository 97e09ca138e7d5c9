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
		[Fact]
		public void SaveThenLoadGivesBackAllSettingsFromThatFile()
		{
			string file = Path.GetTempFileName();
			ObjectConfig config = new ObjectConfig();
			config.Language = UtilI18N.LANGUAGE_GERMAN;
			config.Sound = false;
			config.Theme = 2;
			config.Difficulty = new Difficulty(Difficulty.DIFFICULT_HARD);
			config.FirstTime = false;
			UtilConfig.Save(config, file);

			ObjectConfig loaded = UtilConfig.Load(file);
			File.Delete(file);
			Assert.Equal(UtilI18N.LANGUAGE_GERMAN, loaded.Language);
			Assert.False(loaded.Sound);
			Assert.Equal(2, loaded.Theme);
			Assert.Equal(Difficulty.DIFFICULT_HARD, loaded.Difficulty.GetLevel());
			Assert.False(loaded.FirstTime);
		}

		[Fact]
		public void LoadReadsBooleansInAnyCaseAndSkipsUnknownElements()
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file, "<Config><Language>4</Language><Colour>blue</Colour><Sound>TRUE</Sound>"
				+ "<ThemeCode>1</ThemeCode><Extra><Inner>x</Inner></Extra><Difficulty>1</Difficulty><FirstTime>true</FirstTime></Config>");
			ObjectConfig loaded = UtilConfig.Load(file);
			File.Delete(file);
			Assert.Equal(4, loaded.Language);
			Assert.True(loaded.Sound);
			Assert.Equal(1, loaded.Theme);
			Assert.Equal(Difficulty.DIFFICULT_MEDIUM, loaded.Difficulty.GetLevel());
			Assert.True(loaded.FirstTime);
		}

		[Fact]
		public void OnlyTheFirstCallerFindsNoInstanceRunning()
		{
			Assert.False(WindowHelper.IsInstanceRunning());
			Assert.True(WindowHelper.IsInstanceRunning());
		}
	}
}
