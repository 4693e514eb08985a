/*
 * Tests for the menu, level select, settings, pause and level end. Each test builds its objects on
 * the shared Scene base and calls Load to activate them. It then drives the component under test
 * and checks saved preferences, logged lines, active objects, Time.timeScale and the active scene
 * name. Some tests clear Debug.logged between phases, so a later Logged check only sees lines
 * written after the clear.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void SplashWipesSavedPrefsLogsAndLoadsTheMenu()
	{
		// The saved index is set to 5 first, so reading 1 afterwards shows the splash reset the
		// preference rather than the preference never having been written.
		PreferenceManager.setLevelLockingIndex(5);
		Add<Splash>(Obj("Splash"), new { deletePref = true });
		Load();
		Assert.Equal(1, PreferenceManager.getLevelLockingIndex());
		Assert.True(Logged("Analytics: Splash"));
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void LevelSelectUnlocksBelowSelectsAtAndLocksAboveTheSavedIndexAndAWinOpensTheNext()
	{
		PreferenceManager.setLevelLockingIndex(2);
		// Each level screen gets a Button on its own object plus child Locked and Selected
		// markers. With the saved index at 2, levels 1, 2 and 3 sit below, at and above it.
		LevelScreen Level(int index, GameObject g) => Add<LevelScreen>(g, new { index, locked = Obj("Locked", parent: g), selected = Obj("Selected", parent: g) });
		LevelScreen[] levels = { Level(1, Add<Button>(Obj()).gameObject), Level(2, Add<Button>(Obj()).gameObject), Level(3, Add<Button>(Obj()).gameObject) };
		(bool, bool, bool) Shown(LevelScreen level) => (level.locked.activeSelf, level.selected.activeSelf, level.GetComponent<Button>().enabled);
		Load();
		// Each expected tuple reads (Locked shown, Selected shown, button enabled), as built by
		// Shown.
		Assert.Equal((false, false, true), Shown(levels[0]));
		Assert.Equal((false, true, true), Shown(levels[1]));
		Assert.Equal((true, false, false), Shown(levels[2]));
		// Completing level 2 should raise the saved index, so that level 3 becomes the selected
		// one.
		Constant.CurrLevel = 2;
		game.OnLevelComplete();
		// Load already showed level 3 with the old index, so the check below relies on the screen
		// reading the index again when it is re-enabled.
		levels[2].gameObject.SetActive(false);
		levels[2].gameObject.SetActive(true);
		Assert.Equal((false, true, true), Shown(levels[2]));
	}

	[Fact]
	public void SettingsTurnSoundAndMusicOffAndOnOpenThePolicyAndCloseWithAClick()
	{
		// Both buttons share the same on and off sprites, so the sprite checks only tell on from
		// off.
		Sprite on = new Sprite(), off = new Sprite();
		GameObject music = Obj("Music", tag: Constant.TAG.MUSIC);
		GameSettings settings = Add<GameSettings>(Obj("Settings"), new { soundBtn = Add<Image>(Obj()), musicBtn = Add<Image>(Obj()),
			soundOnSprite = on, soundOffSprite = off, musicOnSprite = on, musicOffSprite = off });
		Load();
		settings.SoundBtnPressed();
		Assert.True(Logged("Sound: CLICK") && !Constant.sound && settings.soundBtn.sprite == off);
		// The log is cleared so that the next check proves the music button plays no click sound.
		Debug.logged.Clear();
		settings.MusicBtnPressed();
		// This single negated check says the music press logs no sound, hides the Music-tagged
		// object, clears Constant.music and shows the off sprite.
		Assert.False(Logged("Sound:") || music.activeSelf || Constant.music || settings.musicBtn.sprite != off);
		settings.MusicBtnPressed();
		settings.SoundBtnPressed();
		Assert.True(music.activeSelf && Constant.music && Constant.sound);
		settings.PolicyBtnPressed();
		Assert.Equal("https://privacy.example/privacy-policy", Application.lastURL);
		settings.CloseBtnPressed();
		Assert.True(Logged("Sound: CLICK") && !settings.gameObject.activeSelf);
	}

	[Fact]
	public void PauseHidesTheHudJoystickAndMusicUntilEscapeResumesAndHomeOrRetryLoadTwoSecondsAfterTheCrossPromotion()
	{
		GameObject music = Obj("Music", tag: Constant.TAG.MUSIC), panel = Obj("Panel", parent: hud.pauseScreen);
		PauseScreen pause = Add<PauseScreen>(hud.pauseScreen, new { hud.HUD_Items, hud.joystick, waitBG = Obj("Wait", on: false) });
		Load();
		hud.OnPausePressed();
		Assert.True(Time.timeScale == 0 && pause.gameObject.activeSelf);
		Assert.False(hud.HUD_Items.activeSelf || hud.joystick.activeSelf || music.activeSelf);
		Input.PressKey(KeyCode.Escape);
		Host.Step();
		Assert.True(Time.timeScale == 1 && hud.HUD_Items.activeSelf && hud.joystick.activeSelf && music.activeSelf && !pause.gameObject.activeSelf);
		hud.OnPausePressed();
		pause.OnHomePressed();
		Assert.True(game.state == GAME_STATE.EXIT && Logged("cross-promotion") && pause.waitBG.activeSelf && !panel.activeSelf);
		// Running 1.9 seconds and then 0.2 more brackets the two-second wait: the scene is still
		// not Menu before it, and is Menu after it.
		Host.Run(1.9f);
		Assert.Equal("", SceneManager.GetActiveScene().name);
		Host.Run(0.2f);
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		Debug.logged.Clear();
		pause.OnRetryPressed();
		Host.Run(2.1f);
		Assert.True(Logged("cross-promotion") && SceneManager.GetActiveScene().name == "Gameplay");
	}

	[Fact]
	public void OnlyTheFirstLevelEndCountsItPausesShowsItsPanelAndEndsTheAlert()
	{
		Load();
		game.AlertModeOn();
		game.OnLevelFail();
		game.OnLevelComplete();
		game.GameExit();
		// Only the first end counts, so the later complete and exit calls leave FAIL, the zero
		// time scale and the fail panel in place.
		Assert.True(game.state == GAME_STATE.FAIL && Time.timeScale == 0 && hud.levelFailPanel.activeSelf);
		Assert.False(hud.levelWinPanel.activeSelf || hud.alertMode.activeSelf || sound.alarmSource.isPlaying);
	}

	[Fact]
	public void CompletingALevelShowsTheWinAndTheRateUsPanelOnlyAfterLevelsThreeAndSix()
	{
		Load();
		Constant.CurrLevel = 4;
		game.OnLevelComplete();
		Assert.True(hud.levelWinPanel.activeSelf && Time.timeScale == 0 && !hud.rateUsPanel.activeSelf);
		// The state goes back to IDLE because a second completion is otherwise ignored, as the
		// previous test shows. Level 4 gave no rating panel; level 3 must give one.
		game.state = GAME_STATE.IDLE;
		Constant.CurrLevel = 3;
		game.OnLevelComplete();
		Assert.True(hud.rateUsPanel.activeSelf);
	}

	[Fact]
	public void EachHintUpdateShowsTheNextHint()
	{
		Load();
		hint.UpdateHint();
		Assert.Equal("h1", Hint);
		hint.UpdateHint();
		Assert.Equal("h2", Hint);
	}
}
