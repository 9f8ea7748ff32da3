/*
 * Checks that a stored Hindi setting localizes scene text, that an unknown key translates to
 * itself, and that an unknown language falls back to the key.
 */
using TeldaLio;
using Xunit;

public class LocalizationTests : SceneTest
{
	[Fact]
	public void HindiStoredShowsTheHindiTextsAndAKeyWithNoEntryShowsItself()
	{
		PersistentDB.getInstance().Set<Language>("Language", Language.HINDI);
		Build();
		Assert.Equal("ऑनलाइन", Scene.ChoiceView._OnlineText.text);
		Assert.Equal("no such key", LocalizationManager.Translate("no such key"));
		PersistentDB.getInstance().Set<Language>("Language", Language.GIBBERISH);
		Assert.Equal("Online", LocalizationManager.Translate("Online"));
	}
}
