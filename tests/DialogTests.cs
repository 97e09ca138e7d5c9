/*
 * Opens each dialog against the restored settings and score files and checks what it shows: the
 * about box's version, the language dialog's switch and cancel, and the score dialog's table and
 * name entry. The forms' controls are private, so they are reached through AppFolder's Find, Field
 * and Click helpers.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Max_Memory;
using Xunit;

namespace Max_Memory.Tests
{
	/// <summary>
	/// FrmAbout, FrmLanguage and FrmScores open with their texts.
	/// </summary>
	public class DialogTests : AppFolder
	{
		[Fact]
		public void AboutShowsTheVersionAndTheCredit()
		{
			using(FrmAbout about = new FrmAbout("9.8"))
			{
				// The version given to the constructor appears unchanged as a label's text.
				Assert.NotNull(Find<Label>(about, label => label.Text == "9.8"));
				Assert.NotNull(Find<Label>(about, label => label.Text == "Powered by Melmelia©"));
			}
		}

		[Fact]
		public void LanguageFlagChangesTheTextsAndCancelPutsTheFormerLanguageBack()
		{
			using(FrmLanguage language = new FrmLanguage())
			{
				// Show, not ShowDialog, leaves the test free to click on the open form.
				language.Show();
				Assert.NotNull(Find<Label>(language, label => label.Text == "Click to select"));
				Assert.NotNull(((PictureBox) Field(language, "pboxEnglish")).Image);
				// Clicking a flag sets the configured language and relabels the dialog at once,
				// before any OK.
				Click((Control) Field(language, "pboxGerman"));
				Assert.Equal(UtilI18N.LANGUAGE_GERMAN, UtilConfig.GetInstance().GetConfig().Language);
				Assert.NotNull(Find<Label>(language, label => label.Text == "Zum Auswählen klicken"));
				Assert.NotNull(Find<Label>(language, label => label.Text == "Deutsch"));
				// Cancel is found by its German text, and it puts back English, the language in
				// force when the dialog opened.
				Find<Button>(language, button => button.Text == "Abbrechen").PerformClick();
				Assert.Equal(UtilI18N.LANGUAGE_ENGLISH, UtilConfig.GetInstance().GetConfig().Language);
			}
		}

		[Fact]
		public void ScoresShowTheTableOfTheirLevelAndTakeOnlyAFastEnoughName()
		{
			// A 2-minute hard score is written first, so a 3-minute result ranks below it and a
			// 23:59:59 one does not rank.
			new UtilScore(new Difficulty(Difficulty.DIFFICULT_HARD)).Add(DataTests.Result("Hal", TimeSpan.FromMinutes(2)));
			Difficulty hard = new Difficulty(Difficulty.DIFFICULT_HARD);
			// Given a result, the dialog can take a name; without one, as the main menu opens it,
			// it only shows the table.
			using(FrmScores fast = new FrmScores(hard, DataTests.Result(null, TimeSpan.FromMinutes(3))))
			using(FrmScores slow = new FrmScores(hard, DataTests.Result(null, new TimeSpan(23, 59, 59))))
			using(FrmScores easy = new FrmScores(new Difficulty(Difficulty.DIFFICULT_EASY)))
			{
				fast.Show();
				Assert.Equal("Hal", ((DataTable) ((DataGrid) Field(fast, "dgrScore")).DataSource).Rows[0]["Name"]);
				Assert.Equal("-", ((DataTable) ((DataGrid) Field(easy, "dgrScore")).DataSource).Rows[0]["Name"]);
				Assert.NotNull(Find<Label>(fast, label => label.Text == "Top 10"));
				// The add panel is enabled only for a result that earns a place.
				Assert.True(((Panel) Field(fast, "pnlAdd")).Enabled);
				Assert.False(((Panel) Field(slow, "pnlAdd")).Enabled);
				Assert.False(((Panel) Field(easy, "pnlAdd")).Enabled);
			}
		}
	}
}
