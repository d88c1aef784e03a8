/*
 * Starts the player from the loading scene or the main menu through Play, then taps buttons,
 * presses keys and waits, checking the current scene, which panels are found, the stored settings
 * and the lines the host prints for ads, sounds, links, vibration and quitting. Printed lines are
 * counted with Play.Count, so a test that checks sound lines turns GameSettings.SoundOn on first
 * and off again to show that the count stops. Most tests begin with Play.Start or Play.Menu, which
 * reset the host and store the given PlayerPrefs before scene 0 loads; the last test resets the
 * host and uses LocalUserSettings directly.
 */
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void LoadingCountsTheStartAndOpensTheMenuAfterTwoSeconds()
	{
		// A stored LaunchCount of 4 reads 5 after the start, and RateShown is reset from 1 to 0.
		Play.Start(("LaunchCount", 4), ("RateShown", 1));
		// The loading scene is still shown at 1.9 seconds and the menu has replaced it by 2.1, the
		// time Play.Menu waits.
		EngineHost.Run(1.9f);
		Assert.Equal("Loading", EngineHost.sceneName);
		Assert.Equal(5, PlayerPrefs.GetInt("LaunchCount"));
		Assert.Equal(0, PlayerPrefs.GetInt("RateShown"));
		Assert.True(Input.multiTouchEnabled);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		EngineHost.Run(0.2f);
		Assert.Equal("MainMenu", EngineHost.sceneName);
	}

	[Fact]
	public void AdsAreInitialisedAndTheBannerShowsInTheMenuOnly()
	{
		Play.Menu();
		// Ads are initialised once and the bottom banner shown once in the menu; entering level 1
		// hides the banner once.
		Assert.Equal(1, Play.Count("ads: initialized interstitial banner"));
		Assert.Equal(1, Play.Count("ads: show bottom banner"));
		Play.Run("tap ButtonPlay", "tap ButtonWorld1", "tap ButtonLevel1", "wait 0.5");
		Assert.Equal(1, Play.Count("ads: hide banner"));
	}

	[Fact]
	public void PanelsOpenAndEscapeClosesTheFirstOpenOne()
	{
		Play.Menu();
		// Sound is on only for this first part, so the five ButtonClick lines all come from it;
		// after SoundOn is turned off below, the count stays at 5.
		GameSettings.SoundOn = true;
		Play.Run("tap ButtonPlay");
		Assert.NotNull(Play.Find("SpaceBackground"));
		Play.Run("tap ButtonWorld2");
		// Opening a world's levels hides the worlds panel; escape first closes the level panel,
		// then the worlds panel together with the space background.
		Assert.Null(Play.Find("PanelWorlds"));
		Play.Run("key escape");
		Assert.Null(Play.Find("PanelChooseLevel"));
		Play.Run("key escape");
		Assert.Null(Play.Find("PanelWorlds"));
		Assert.Null(Play.Find("SpaceBackground"));
		// With no panel left open, these escapes end with the exit panel shown and one
		// interstitial ad.
		Play.Run("key escape", "key escape", "key escape");
		Assert.NotNull(Play.Find("PanelExit"));
		Assert.Equal(1, Play.Count("ads: show interstitial"));
		Assert.Equal(5, Play.Count("sound ButtonClick"));
		GameSettings.SoundOn = false;
		// Escape also closes the options panel, and each panel's own back or close button closes
		// it.
		Play.Run("tap ButtonExitNo", "tap ButtonOptions", "key escape");
		Assert.Null(Play.Find("PanelOptions"));
		Assert.Equal(5, Play.Count("sound ButtonClick"));
		Play.Run("tap ButtonPlay", "tap ButtonWorldsBack", "tap ButtonOptions", "tap ButtonCloseOptions");
		Assert.Null(Play.Find("PanelWorlds"));
		Assert.Null(Play.Find("PanelOptions"));
		// Yes on the exit panel sets the host's quit flag through Application.Quit.
		Play.Run("key escape", "tap ButtonExitYes");
		Assert.True(EngineHost.quitRequested);
	}

	[Fact]
	public void SoundAndVibrationButtonsFlipTheSettingsUntilTheNextRun()
	{
		// A temporary file for PlayerPrefs.Save; the host's prefsPath is set only after Play.Menu
		// has reset the host.
		string prefs = Path.GetTempFileName();
		Play.Menu();
		EngineHost.prefsPath = prefs;
		GameSettings.SoundOn = true;
		GameSettings.VibrationOn = false;
		// Sound starts on and vibration off, so one tap on each shows the SoundOff and VibrationOn
		// sprites, and turning vibration on vibrates once.
		Play.Run("tap ButtonOptions", "tap ButtonSound", "tap ButtonVibro");
		Assert.Equal("SoundOff", Play.Get<Image>("ButtonSound").sprite.name);
		Assert.Equal("VibrationOn", Play.Get<Image>("ButtonVibro").sprite.name);
		Assert.Equal(1, Play.Count("vibrate"));
		// Turning vibration off again prints no second vibrate; the last tap turns it back on.
		Play.Run("tap ButtonVibro");
		Assert.Equal(1, Play.Count("vibrate"));
		Play.Run("tap ButtonVibro");
		// A fresh start that reads the file back finds sound off and vibration on, so the taps
		// reached the saved file.
		Play.Start();
		EngineHost.LoadPrefs(prefs);
		Assert.False(GameSettings.SoundOn);
		Assert.True(GameSettings.VibrationOn);
		File.Delete(prefs);
	}

	[Fact]
	public void RatePromptShowsOnTheThirdStartAndYesEndsIt()
	{
		// A stored LaunchCount of 2 makes this the third start, which shows the rate prompt; Yes
		// stores GameRated as 1 and opens the store link.
		Play.Menu(("LaunchCount", 2));
		Assert.NotNull(Play.Find("PanelRateUs"));
		Play.Run("tap ButtonRateYes");
		Assert.Equal(1, PlayerPrefs.GetInt("GameRated"));
		Assert.Equal(1, Play.Count("open URL market://details?id=YOUR_PACKAGE_ID"));
		// Once GameRated is 1 the prompt stays hidden even on the tenth start.
		Play.Menu(("LaunchCount", 9), ("GameRated", 1));
		Assert.Null(Play.Find("PanelRateUs"));
	}

	[Fact]
	public void RatePromptShowsOncePerStartOnlyOnItsStarts()
	{
		// The ninth start shows no prompt, while the twentieth does, since the test taps its No
		// button.
		Play.Menu(("LaunchCount", 8));
		Assert.Null(Play.Find("PanelRateUs"));
		Play.Menu(("LaunchCount", 19));
		Play.Run("tap ButtonRateNo");
		Assert.Null(Play.Find("PanelRateUs"));
		// No closes the prompt without marking the game as rated, and loading the menu scene again
		// in the same run does not bring the prompt back.
		Assert.Equal(0, PlayerPrefs.GetInt("GameRated"));
		EngineHost.LoadScene(1);
		EngineHost.Step();
		Assert.Null(Play.Find("PanelRateUs"));
	}

	[Fact]
	public void LevelSelectionShowsStatesStarsAndTheCurrentPage()
	{
		// World 2 is open and OpenLevels is 15, so world 1 is fully open, including ButtonLevel31.
		Play.Menu(("OpenWorlds", 2), ("OpenLevels", 15), ("Stars_world1_level2", 2), ("Stars_world1_level3", 3), ("Stars_world1_level4", 4));
		Play.Run("tap ButtonPlay", "tap ButtonWorld1");
		Assert.Equal("World 1", Play.Get<Text>("TextLevelName").text);
		Assert.Equal("LevelOpen", Play.Get<Image>("ButtonLevel31").sprite.name);
		Assert.Equal(new[] { 1, 2, 3, 2 }, new[] { 1, 2, 3, 4 }.Select(l => new[] { 1, 2, 3 }.Count(s => Play.Find("ButtonLevel" + l).transform.Find("Star" + s).gameObject.activeSelf)));
		Assert.Equal("(0, 0, 0)", Play.At("LevelsHolder"));
		Play.Run("key escape", "tap ButtonWorld2");
		// World 2 opens on the page holding level 15, at -2000, with 14 open, 15 current and
		// without stars, and 16 not tappable; world 3 is locked from level 1.
		Assert.Equal("(-2000, 0, 0)", Play.At("LevelsHolder"));
		Assert.Equal("LevelOpen", Play.Get<Image>("ButtonLevel14").sprite.name);
		Assert.Equal("LevelCurrent", Play.Get<Image>("ButtonLevel15").sprite.name);
		Assert.False(Play.Get<Button>("ButtonLevel16").interactable);
		Assert.False(Play.Find("ButtonLevel15").transform.Find("Star1").gameObject.activeSelf);
		Play.Run("key escape", "tap ButtonWorld3");
		Assert.Equal("LevelLocked", Play.Get<Image>("ButtonLevel1").sprite.name);
	}

	[Fact]
	public void PageArrowsSlideTheHolderAndIgnoreTapsWhileSliding()
	{
		Play.Menu();
		// Two right taps in a row move only one page, since the second comes while the holder is
		// sliding; the pointer of the page shown grows to 1 and the other shrinks to 0.75.
		Play.Run("tap ButtonPlay", "tap ButtonWorld1", "tap ButtonRight", "tap ButtonRight");
		Assert.Equal("(1, 1, 1)", Play.Scale("PagePointer2"));
		Assert.Equal("(0.75, 0.75, 0.75)", Play.Scale("PagePointer1"));
		Play.Run("wait 0.4");
		// The slide is not over at 0.4 seconds; by 0.5 it is, so a further right tap reaches the
		// third page at -4000, where the right arrow is disabled.
		Assert.NotEqual("(-2000, 0, 0)", Play.At("LevelsHolder"));
		Play.Run("wait 0.1", "tap ButtonRight", "wait 0.6");
		Assert.Equal("(-4000, 0, 0)", Play.At("LevelsHolder"));
		Assert.False(Play.Get<Button>("ButtonRight").interactable);
		// One left tap goes back to -2000 and enables the left arrow again.
		Play.Run("tap ButtonLeft", "wait 0.6");
		Assert.Equal("(-2000, 0, 0)", Play.At("LevelsHolder"));
		Assert.True(Play.Get<Button>("ButtonLeft").interactable);
		// Closed mid-slide and opened again, the panel still slides.
		Play.Run("tap ButtonRight", "wait 0.2", "tap ButtonChooseLevelBack", "tap ButtonWorld1", "tap ButtonRight", "wait 0.6");
		Assert.Equal("(-2000, 0, 0)", Play.At("LevelsHolder"));
	}

	[Fact]
	public void TappingAnOpenLevelLoadsItWithProgress()
	{
		Play.Menu();
		Play.Run("tap ButtonPlay", "tap ButtonWorld1", "tap ButtonLevel2");
		// Level 2 is not open here, so tapping it shows no loading panel; level 1 shows a progress
		// bar that grows after one step and is loaded within 0.2 seconds.
		Assert.Null(Play.Find("PanelLoading"));
		Play.Run("tap ButtonLevel1");
		float first = Play.Find("LoadingProgress").transform.localScale.x;
		EngineHost.Step();
		Assert.True(Play.Find("LoadingProgress").transform.localScale.x > first);
		Play.Run("wait 0.2");
		Assert.Equal("world1_level1", EngineHost.sceneName);
	}

	[Fact]
	public void ComingBackFromALevelReopensItsWorldOnItsPage()
	{
		Play.Menu(("OpenLevels", 25));
		// The level is loaded directly, and after the game end, 5.6 seconds and Ok the menu
		// reopens world 2 on its third page, at -4000, and clears cameFromLevel.
		SceneManager.LoadScene("world2_level25");
		Play.Run("wait 0.1");
		Play.Get<GameMainController>("Game").setGameEnd();
		Play.Run("wait 5.6", "tap ButtonOk", "wait 0.5");
		Assert.Equal("World 2", Play.Get<Text>("TextLevelName").text);
		Assert.Equal("(-4000, 0, 0)", Play.At("LevelsHolder"));
		Assert.False(GameSettings.cameFromLevel);
		// With showWorldsPanel set, the menu opens on the worlds panel rather than the level panel
		// and clears the flag.
		GameSettings.showWorldsPanel = true;
		SceneManager.LoadScene("MainMenu");
		Play.Run("wait 0.1");
		Assert.NotNull(Play.Find("PanelWorlds"));
		Assert.Null(Play.Find("PanelChooseLevel"));
		Assert.False(GameSettings.showWorldsPanel);
	}

	[Fact]
	public void GameCompleteOkShowsLoadingAndLoadsTheMenu()
	{
		Play.Start();
		SceneManager.LoadScene("GameComplete");
		// Ok on the game complete scene removes Elements, shows a growing progress bar and reaches
		// the menu within 0.2 seconds.
		Play.Run("wait 0.1", "tap ButtonOk");
		Assert.Null(Play.Find("Elements"));
		EngineHost.Step();
		Assert.True(Play.Find("LoadingProgress").transform.localScale.x > 0);
		Play.Run("wait 0.2");
		Assert.Equal("MainMenu", EngineHost.sceneName);
	}

	[Fact]
	public void LocalUserSettingsSetDefaultsOnFirstUseAndKeepStarsByScene()
	{
		EngineHost.Reset();
		LocalUserSettings settings = new LocalUserSettings();
		// On first use sound defaults to on and vibration to off; setSound(false) is kept for a
		// new instance.
		Assert.True(settings.isSoundOn());
		Assert.False(settings.isVibroOn());
		settings.setSound(false);
		Assert.False(new LocalUserSettings().isSoundOn());
		// With SettingsVersion stored as 2, a new instance reports sound on again.
		PlayerPrefs.SetInt("SettingsVersion", 2);
		Assert.True(new LocalUserSettings().isSoundOn());
		// Stars are stored under a key built from world and level, as Stars_world2_level7 for
		// world 2, level 7, and GameSettings reads the same value.
		settings.setLevelStarsCount(2, 7, 3);
		Assert.Equal(3, PlayerPrefs.GetInt("Stars_world2_level7"));
		Assert.Equal(3, GameSettings.GetStarsForLevel(2, 7));
		// A stored Vibro of 2 reads as off.
		PlayerPrefs.SetInt("Vibro", 2);
		Assert.False(settings.isVibroOn());
	}
}
