/*
 * Walks the menu scenes by clicking drawn controls and checks which scene loads next, as well as
 * the ID field, options, help pages and slider. Play.Click presses the centre of the last drawn
 * control with the given text and fails the fact if none is drawn, so each click also checks that
 * the control exists.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void MainMenuKeepsDigitsOfTheIdAndStartsTheIntro () {
		Play.Load ("Menu_main");
		Play.Click ("");
		// The field drops letters but keeps the space, while studentID takes only the digits,
		// 1234.
		Host.Type ("12ab 34");
		Host.Frame ();
		Assert.Equal ("12 34", Play.Control ("").value);
		Assert.Equal (1234, LogData.studentID);

		Play.Click ("Buttons/start");
		Assert.Equal ("Intro_pc", Application.loadedLevelName);
	}

	[Fact]
	public void IdFieldCutsALongNumberToEightDigits () {
		Play.Load ("Menu_main");
		Play.Click ("");
		// Eleven digits are cut to the first eight, 12345678.
		Host.Type ("12345678901");
		Host.Frame ();
		Assert.Equal (12345678, LogData.studentID);
	}

	[Fact]
	public void IntroShowsTheMovieThenLoadsTheTierMenu () {
		Play.Load ("Intro_pc");
		GUIControl movie = Play.Control ("IntroMovie/intro");
		Assert.Equal (Screen.width, movie.rect.width);
		// 0.1 s before the movie's length the intro is still shown; 0.1 s past it the tier menu
		// has loaded.
		Host.Wait (MovieTexture.Length - 0.1f);
		Assert.Equal ("Intro_pc", Application.loadedLevelName);
		Host.Wait (0.2f);
		Assert.Equal ("Menu_tiers", Application.loadedLevelName);

		Play.Load ("Intro_pc");
		Play.Click ("Buttons/next");
		Assert.Equal ("Menu_tiers", Application.loadedLevelName);

		// A tablet has no intro movie and moves on at once.
		Host.AddScene ("Intro_tablet", () => Scenes.New ("Intro").AddComponent<Intro> ().device = Intro.Device.Tablet);
		Host.LoadLevel ("Intro_tablet");
		Host.Frames (3);
		Assert.Equal ("Menu_tiers", Application.loadedLevelName);
	}

	[Fact]
	public void TierMenuOpensUnlockedTiersOnly () {
		Play.Load ("Menu_tiers");
		// An open tier is a Button and a locked one a Label with a lock image, three locks for
		// Tier2 to Tier4, and clicking a Label loads nothing.
		Assert.Equal ("Button", Play.Control ("Tier1").kind);
		Assert.Equal ("Label", Play.Control ("Tier2").kind);
		Assert.Equal (3, Host.Drawn.Count (c => c.text == "Buttons/lock"));

		Play.Click ("Tier2");
		Assert.Equal ("Menu_tiers", Application.loadedLevelName);
		Play.Click ("Tier1");
		Assert.Equal ("Tier1", Application.loadedLevelName);

		Play.Load ("Menu_tiers");
		Play.Click ("Buttons/back");
		Assert.Equal ("Menu_main", Application.loadedLevelName);
	}

	[Fact]
	public void LevelMenuOpensLevelsUpToAtLevel () {
		Play.Load ("Tier1");
		// Only levels up to atLevel, 1 here, are Buttons.
		Assert.Equal ("Button", Play.Control ("Buttons/level1").kind);
		Assert.Equal ("Label", Play.Control ("Buttons/level2").kind);
		Play.Click ("Buttons/level2");
		Assert.Equal ("Tier1", Application.loadedLevelName);
		Play.Click ("Buttons/level1");
		Assert.Equal ("Tutorial", Application.loadedLevelName);

		Play.Load ("Tier2");
		Play.Click ("Buttons/back");
		Assert.Equal ("Menu_tiers", Application.loadedLevelName);
	}

	[Fact]
	public void OptionsMuteEverySoundAndPauseTheMusic () {
		Play.Load ("Menu_main");
		// Loading the main menu leaves Tier 4 and Level 1 in PlayerPrefs.
		Assert.Equal (4, PlayerPrefs.GetInt ("Tier"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		MusicManager music = Play.Get<MusicManager> ("Options");
		// A source registered before muting and one added after are both set to 0, the later one
		// on the next frame, and sound_OFF brings both back to 1.
		AudioSource early = Scenes.New ("Early").AddComponent<AudioSource> ();
		music.sfx.Add (early);

		Play.Click ("Buttons/options");
		Host.Wait (1);
		Play.Click ("Buttons/sound");
		Host.Frame ();
		Assert.Equal (0, early.volume);
		AudioSource later = Scenes.New ("Later").AddComponent<AudioSource> ();
		music.sfx.Add (later);
		Host.Frame ();
		Assert.Equal (0, later.volume);
		Play.Click ("Buttons/sound_OFF");
		Assert.Equal (1, early.volume);
		Assert.Equal (1, later.volume);

		AudioSource background = Play.Get<AudioSource> ("BackgroundMusic");
		Play.Click ("Buttons/music");
		Host.Frame ();
		Assert.False (background.isPlaying);
		Play.Click ("Buttons/music_OFF");
		Assert.True (background.isPlaying);
	}

	[Fact]
	public void HelpWindowPagesThroughFourImages () {
		Play.Load ("Menu_main");
		Play.Click ("Buttons/help");
		Host.Wait (1);
		Assert.NotNull (Play.Control ("Textures/help_1_pc"));
		// Four right-arrow clicks from page 1 stop at help_4, the last page.
		for (int page = 2; page <= 5; page++)
			Play.Click ("Buttons/rightArrow");
		Assert.NotNull (Play.Control ("Textures/help_4"));
		Play.Click ("Buttons/leftArrow");
		Assert.NotNull (Play.Control ("Textures/help_3"));

		// Closing and reopening the window starts again at page 1.
		Play.Click ("Buttons/closeIcon");
		Assert.Null (Play.Control ("Textures/help_3"));
		Play.Click ("Buttons/help");
		Host.Wait (1);
		Assert.NotNull (Play.Control ("Textures/help_1_pc"));
	}

	[Fact]
	public void OptionsScreenSlidesFromZeroToOne () {
		Play.Load ("Menu_options");
		Assert.Equal ("Options", Play.Control ("Options").text);
		GUIControl sound = Host.Drawn.First (c => c.kind == "HorizontalSlider");
		// A click a quarter across the slider gives 0.25, so the value runs from 0 at the left
		// edge to 1 at the right.
		Host.Click (sound.rect.x + sound.rect.width / 4, sound.rect.y + 5);
		Assert.Equal ("0.25", Host.Drawn.First (c => c.kind == "HorizontalSlider").value);
		Play.Click ("Back");
		Assert.Equal ("Menu_main", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialAndEndingScreensGoBackToTheMainMenu () {
		Play.Load ("Menu_tutorial");
		Assert.Equal ("Label", Play.Control ("Tutorial").kind);
		Play.Click ("Back");
		Assert.Equal ("Menu_main", Application.loadedLevelName);

		Play.Load ("Ending");
		Play.Click ("Buttons/back");
		Assert.Equal ("Menu_main", Application.loadedLevelName);
	}
}
