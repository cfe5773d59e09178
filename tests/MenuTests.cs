/*
 * Drives the menus scene end to end through the Play harness. Each test starts a first run, feeds
 * taps, swipes, key presses and waits through Type, and checks menuStates, what GUI drew and the
 * lines the services printed. Calls to Play.Printed whose result is dropped discard earlier
 * output, so the next check sees only what the following steps print. IABAndroid.testAnswer is
 * static and shared by every test, so tests that change it put Unpaid back in a finally block.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	/// <summary>
	/// Matches the label exactly, so the button must be drawn with that text at the moment of the
	/// tap.
	/// </summary>
	static void Tap(string text) { Play.TapButton(d => d.text == text); }

	/// <summary>A first run, the OpenFeint prompt answered Yes: the main menu.</summary>
	static void MainMenu() { Play.FirstRun(); Tap("Yes"); Play.Printed(); }

	/// <summary>A save with stage 1 level 1 done (two of its chickens, friend 0 freed), then a restart.</summary>
	static void RestartWithSave()
	{
		savedGameData data = new savedGameData();
		// These two flags are what later shows as 2/192 on stage select and 2/48 on level select.
		data.metaScores[1, 1, 0] = data.metaScores[1, 1, 2] = true;
		data.levelsComplete[1, 1] = true;
		// Every entry becomes true except index 0, since i != 0 is false only there.
		for (int i = 0; i < data.friendLock.Length; i++) data.friendLock[i] = i != 0;
		// Written with the game's own saveLoad under the file name the game reads, so the restart
		// below loads it.
		new saveLoad().SaveToFile(data, "savegame.frz");
		Play.Restart();
		// Drops what the restart printed, so later checks see only their own steps.
		Play.Printed();
	}

	[Fact]
	public void M1_StartKeepsServiceObjectsLoadsSaveDrawsMenuPlaysMusicAndAsksOpenFeint()
	{
		Play.FirstRun();
		Assert.True(Shows("Do you want to sign into OpenFeint?"));
		Assert.True(Shows("Vote") && Shows("Unlock"));
		Assert.True(Sound("bgMenu").isPlaying);
		// The sound box must survive scene loads: after going to yearbook and back, the same
		// object is expected, not a new one.
		GameObject box = menuStates.thisSoundBox;
		Application.LoadLevel("yearbook");
		Engine.Frame();
		Application.LoadLevel("menus");
		Engine.Frame();
		Assert.Same(box, menuStates.thisSoundBox);
		// A second copy of any of these service objects after the reload would fail Assert.Single.
		foreach (System.Type t in new[] { typeof(soundController), typeof(messageController), typeof(mobileFontConverter), typeof(EtceteraAndroidManager) })
			Assert.Single(Object.FindObjectsOfType(t));

		Play.Printed();
		Type("pause");
		Assert.Contains("[Flurry] end session", Play.Printed());
		Type("resume");
		Assert.Contains("[Flurry] start session", Play.Printed());

		// The saved flags reach scoreSubController, and because the prompt was never answered it
		// shows again.
		RestartWithSave();
		Assert.True(scoreSubController.metaScores[1, 1, 2]);
		Assert.True(scoreSubController.levelsComplete[1, 1]);
		Assert.True(Shows("Do you want to sign into OpenFeint?"));
	}

	[Fact]
	public void M2_OpenFeintPromptYesLogsInNoSavesThreeAndChoiceHoldsAfterRestart()
	{
		Play.FirstRun();
		Play.Printed();
		// Yes stores 2 under the OpenFeint key and logs in. On restart that stored value alone
		// decides: the service initializes without asking again.
		Tap("Yes");
		Assert.Contains("[OpenFeint] initialized, user logged in", Play.Printed());
		Assert.Equal(2, PlayerPrefs.GetInt("OpenFeint"));
		Assert.False(Shows("Do you want to sign into OpenFeint?"));
		Play.Restart();
		Assert.Contains("[OpenFeint] initialized", Play.Printed());
		Assert.False(Shows("Do you want to sign into OpenFeint?"));

		// Starts over, so the No branch begins from an unanswered prompt.
		Play.FirstRun();
		Play.Printed();
		Tap("No");
		Assert.DoesNotContain("[OpenFeint]", Play.Printed());
		// No stores 3, and after a restart the service is never initialized and the prompt stays
		// hidden.
		Assert.Equal(3, PlayerPrefs.GetInt("OpenFeint"));
		Play.Restart();
		Assert.DoesNotContain("[OpenFeint]", Play.Printed());
		Assert.False(Shows("Do you want to sign into OpenFeint?"));
		Assert.True(Shows("Vote"));
	}

	[Fact]
	public void M3_StageSelectScrollsSnapsAndOpensLevelSelect()
	{
		MainMenu();
		// Opens stage select from main; with no save, the chicken total reads 0/192.
		Type("tap 512 603");
		Assert.Equal(menuStates.menu.stageSelect, menuStates.curMenu);
		Assert.True(Shows("0/192"));
		// A 500-pixel swipe to the left snaps one page on, to x 512, and the swipe back snaps to
		// 0.
		Type("swipe 800 400 300 400", "wait 0.5");
		Assert.Equal(512, menuStates.scrollPosition.x);
		Type("swipe 300 400 800 400", "wait 0.5");
		Assert.Equal(0, menuStates.scrollPosition.x);
		Assert.Contains(GUI.drawn, d => d.kind == "Box" && d.rect.x == 568 && d.rect.y == 184);
		// Dragged past the first stage, the scroll view keeps it within the stages.
		Type("swipe 300 400 700 400", "wait 1");
		Assert.Equal(0, menuStates.scrollPosition.x);
		// At scroll 0 the tap at 768,434 opens nothing, while the stage at 256,434 opens level
		// select for stage01.
		Type("tap 768 434");
		Assert.Equal(menuStates.menu.stageSelect, menuStates.curMenu);
		Type("tap 256 434");
		Assert.Equal(menuStates.menu.levelSelect, menuStates.curMenu);
		Assert.Equal(menuStates.levelSelect.stage01, menuStates.levelSet);
		Assert.True(Shows("Moonlighting") && Shows("0/48"));
		// Each tap on the back button at 95,60 steps up one menu: level select, then stage select,
		// then main.
		Type("tap 95 60");
		Assert.Equal(menuStates.menu.stageSelect, menuStates.curMenu);
		Type("tap 95 60");
		Assert.Equal(menuStates.menu.main, menuStates.curMenu);
	}

	[Fact]
	public void M4_LevelSelectShowsSavedChickensAndLevelOnePlaysMovieThenLoads()
	{
		MainMenu();
		RestartWithSave();
		// With the save loaded, both counts include the two saved chickens.
		Type("tap 512 603");
		Assert.True(Shows("2/192"));
		Type("tap 256 434");
		Assert.True(Shows("2/48"));
		// The two fullSlot boxes match the two chickens flagged in RestartWithSave.
		Assert.Equal(2, GUI.drawn.Count(d => d.text == "fullSlot" && d.kind == "Box"));
		Assert.Equal(4, GUI.drawn.Count(d => d.text == "emptySlot"));
		Type("tap 320 550");
		Assert.Equal(menuStates.menu.levelSelect, menuStates.curMenu);
		Assert.Equal("menus", Application.loadedLevelName);
		// Level one plays the intro movie first and stops the menu music, then passes through
		// loadScreen before s1lvl1 is loaded.
		Type("tap 64 550");
		Assert.Contains("[PlayMovie] RW_Intro.mp4 (CancelOnTouch)", Play.Printed());
		Assert.False(Sound("bgMenu").isPlaying);
		Assert.Contains("loadScreen", FramesUntil("s1lvl1"));
		Assert.Equal("s1lvl1", Application.loadedLevelName);
		Assert.Equal("s1lvl1", loadScreen.levelThatIsLoadingStr);
	}

	[Fact]
	public void M5_OptionsMuteToggleMovieInfoHelpAndBack()
	{
		MainMenu();
		Type("tap 352 78");
		Assert.Equal(menuStates.subMenuEnum.options, menuStates.curSubMenu);
		// Keeps the sound button of the current screen layout so that its secondaryState can be
		// checked along with the global mute flag.
		buttonOptions sound = Play.Find<subMenuStates>().optionMenuSettings[(int)menuStates.screen].buttonLayout[1].buttonSettings[3];
		// Each tap at 637,284 toggles mute; the flag, the button state and every source's mute
		// must change together.
		Type("tap 637 284");
		Assert.True(soundController.isMute && sound.secondaryState);
		Assert.All(soundController.sounds, s => Assert.True(s.audio.mute));
		Type("tap 637 284");
		Assert.False(soundController.isMute || sound.secondaryState);
		Assert.All(soundController.sounds, s => Assert.False(s.audio.mute));
		// From options the movie cancels on input, while from level one it cancels on touch.
		Type("tap 387 284");
		Assert.Contains("[PlayMovie] RW_Intro.mp4 (CancelOnInput)", Play.Printed());
		Type("tap 387 484");
		Assert.Equal(menuStates.subMenuEnum.credits, menuStates.curSubMenu);
		// Back from credits returns to options before the tutorial is opened; two backs from the
		// tutorial reach main.
		Type("tap 95 60", "tap 637 484");
		Assert.Equal(menuStates.subMenuEnum.tutorial, menuStates.curSubMenu);
		Type("tap 95 60", "tap 95 60");
		Assert.Equal(menuStates.subMenuEnum.main, menuStates.curSubMenu);
	}

	[Fact]
	public void M6_CreditsScrollDragEndWithAchievementAndResetAsks()
	{
		MainMenu();
		RestartWithSave();
		// The one-second wait lets credits start scrolling before the reference position is read.
		Type("tap 352 78", "tap 387 484", "wait 1");
		float top = GUI.drawn.First(d => d.text == "Game Design").rect.y;
		// A 300-pixel drag must move "Game Design" up by at least 300 pixels.
		Type("swipe 500 200 500 500");
		Assert.True(GUI.drawn.First(d => d.text == "Game Design").rect.y <= top - 300);

		// The reset button asks first; the tap at 624,324 closes the question and the scores are
		// kept.
		Type("tap 929 60");
		Assert.True(Shows("Do you want to clear all scores?"));
		Type("tap 624 324");
		Assert.False(Shows("Do you want to clear all scores?"));
		Assert.True(scoreSubController.metaScores[1, 1, 0]);
		Play.Printed();
		// The other answer clears scores, saves the file, logs the reset event and resets
		// achievements.
		Type("tap 929 60", "tap 399 324");
		string printed = Play.Printed();
		Assert.Contains("Save Complete", printed);
		Assert.Contains("[Flurry] event MainMenu:Reset", printed);
		Assert.Contains("[GameCenter] achievements reset", printed);
		Assert.False(scoreSubController.metaScores[1, 1, 0] || scoreSubController.levelsComplete[1, 1]);
		savedGameData saved = new saveLoad().LoadFromFile("savegame.frz");
		Assert.False(saved.metaScores[1, 1, 0] || saved.levelsComplete[1, 1]);
		// Reset writes these per-index flags back as set below rather than only clearing scores.
		Assert.True(saved.friendLock[0] && saved.tutorialMessage[0] && saved.textMessage[0] && saved.rocketMessage[0]);
		Assert.False(saved.rocketLock[0] || saved.rocketLock[4]);
		Assert.True(saved.rocketLock[1]);

		// Staying 30 seconds in credits earns the credits achievement on both services and returns
		// to options.
		Type("wait 30");
		printed = Play.Printed();
		Assert.Contains("[GameCenter] achievement credits_1440402 100%", printed);
		Assert.Contains("[OpenFeint] achievement 1440402 unlocked", printed);
		Assert.Equal(menuStates.subMenuEnum.options, menuStates.curSubMenu);
	}

	[Fact]
	public void M7_TutorialStepsThroughFramesThenAchievement()
	{
		MainMenu();
		Type("tap 352 78", "tap 637 484");
		Assert.True(Shows("1/3"));
		// Each tap advances one frame; the tap after 3/3 leaves for options and awards the
		// tutorial achievement.
		Type("tap 512 384");
		Assert.True(Shows("2/3"));
		Type("tap 512 384");
		Assert.True(Shows("3/3"));
		Type("tap 512 384");
		Assert.Equal(menuStates.subMenuEnum.options, menuStates.curSubMenu);
		Assert.Contains("[GameCenter] achievement tutroial_1440052 100%", Play.Printed());
	}

	[Fact]
	public void M8_RateEmailMoreGamesVoteAndOnlineReachTheirServices()
	{
		Play.FirstRun();
		// Answering No leaves the service logged out, so the first tap on its button at 192,78
		// below initializes and logs in, and the second opens the dashboard.
		Tap("No");
		Play.Printed();
		// These two taps and Vote each open one composer or web view, checked together below; Vote
		// also unlocks an achievement.
		Type("tap 512 78", "tap 832 78");
		Tap("Vote");
		string printed = Play.Printed();
		Assert.Contains("[Etcetera] email composer: to \"\", subject \"Buy this great game!\" (html)", printed);
		Assert.Contains("[Etcetera] web view: More Games http://redirect.gamestudio.example/rocketweaselmoregamesamazon.html", printed);
		Assert.Contains("[Etcetera] web view: Vote http://redirect.gamestudio.example/rocketweaselnewrocketsurvey.html", printed);
		Assert.Contains("[OpenFeint] achievement 1440382", printed);

		Type("tap 192 78");
		Assert.Contains("[OpenFeint] initialized, user logged in", Play.Printed());
		Type("tap 192 78");
		Assert.Contains("[OpenFeint] shows dashboard", Play.Printed());

		// In the rate submenu Yes opens the store page, while Later logs its event and returns to
		// main.
		Type("tap 672 78");
		Assert.Equal(menuStates.subMenuEnum.rate, menuStates.curSubMenu);
		Tap("Yes");
		Assert.Contains("[OpenURL] http://redirect.gamestudio.example/rateapp_amazonappstore.html", Play.Printed());
		Type("tap 672 78");
		Tap("Later");
		Assert.Contains("[Flurry] event MainMenu:Rate:Later", Play.Printed());
		Assert.Equal(menuStates.subMenuEnum.main, menuStates.curSubMenu);
	}

	[Fact]
	public void M9_BuyAnswersUnpaidAndAlreadyPaidFindsNothingSoGameStaysLocked()
	{
		MainMenu();
		Tap("Unlock");
		Assert.Equal(menuStates.subMenuEnum.buy, menuStates.curSubMenu);
		// The default Unpaid answer makes the purchase fail, and the restore below finds nothing;
		// both leave fullGame false and PurchasedGame at its default.
		Tap("Buy Full Game");
		Assert.Contains("[Billing] purchase rw_android_fullgame: not paid", Play.Printed());
		Assert.True(Shows("Unable to make purchase. Try again later."));
		// Tapping 512,234 dismisses the message and returns to main.
		Type("tap 512 234");
		Assert.Equal(menuStates.subMenuEnum.main, menuStates.curSubMenu);
		Tap("Unlock");
		Tap("Already Paid?");
		Assert.Contains("[Billing] restore transactions: none found", Play.Printed());
		Assert.True(Shows("Unable to get purchase. Try again later."));
		Type("tap 512 234");
		Assert.False(menuStates.fullGame);
		Assert.Equal("nopurchase", PlayerPrefs.GetString("PurchasedGame", "nopurchase"));
		Assert.True(Shows("Unlock"));
	}

	[Fact]
	public void M9_UnsupportedBillingShowsCantBuyForBothButtons()
	{
		MainMenu();
		// The answer is static and outlives this test, so the finally block restores Unpaid for
		// the other tests.
		IABAndroid.testAnswer = IABAndroid.TestAnswer.Unsupported;
		try
		{
			// Reloading menus reruns the billing check with the new answer; the two frames let its
			// result arrive.
			Application.LoadLevel("menus");
			Engine.Frame();
			Engine.Frame();
			Assert.Contains("billingSupported: False", Play.Printed());
			// With billing unsupported, both buttons show the settings hint and never issue a
			// purchase.
			foreach (string button in new[] { "Buy Full Game", "Already Paid?" })
			{
				Tap("Unlock");
				Tap(button);
				Assert.True(Shows("Check Settings and allow In-App Purchases."));
				Assert.DoesNotContain("[Billing] purchase", Play.Printed());
				Type("tap 512 234");
				Assert.Equal(menuStates.subMenuEnum.main, menuStates.curSubMenu);
			}
		}
		finally { IABAndroid.testAnswer = IABAndroid.TestAnswer.Unpaid; }
	}

	[Fact]
	public void M9_PaidPurchaseUnlocksFullGameAlsoAfterRestart()
	{
		MainMenu();
		IABAndroid.testAnswer = IABAndroid.TestAnswer.Paid;
		try
		{
			Tap("Unlock");
			Tap("Buy Full Game");
			Assert.True(Shows("Thank you for buying the game."));
			Type("tap 512 234");
		}
		finally { IABAndroid.testAnswer = IABAndroid.TestAnswer.Unpaid; }
		// The device identifier stored under PurchasedGame is what keeps fullGame on after the
		// restart.
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, PlayerPrefs.GetString("PurchasedGame"));
		Assert.True(menuStates.fullGame);
		// One more frame redraws the main menu without the Unlock button.
		Engine.Frame();
		Assert.False(Shows("Unlock"));
		Play.Restart();
		Assert.True(menuStates.fullGame);
		Assert.True(Shows("Vote"));
		Assert.False(Shows("Unlock"));
	}

	[Fact]
	public void M10_BackKeyStepsBackInMenusYearbookAndLevel()
	{
		MainMenu();
		RestartWithSave();
		// Escape steps back just as the back button does: from level select to stage select, then
		// to main.
		Type("tap 512 603", "tap 256 434", "key escape");
		Assert.Equal(menuStates.menu.stageSelect, menuStates.curMenu);
		Type("key escape");
		Assert.Equal(menuStates.menu.main, menuStates.curMenu);
		Type("tap 352 78", "tap 387 484", "key escape");
		Assert.Equal(menuStates.subMenuEnum.options, menuStates.curSubMenu);
		Type("key escape");
		Assert.Equal(menuStates.subMenuEnum.main, menuStates.curSubMenu);
		// Escape from options only closes the submenu; it does not open the quit prompt.
		Assert.False(Shows("Do you want to quit?"));

		// With curLevelNumber 2, leaving the yearbook by escape loads s1lvl1, which is scene index
		// 2.
		gameStates.curLevelNumber = 2;
		Application.LoadLevel("yearbook");
		Engine.Frame();
		Type("tap 202 524");
		Assert.Equal(yearbookMenu.displayState.detail, yearbookMenu.currentState);
		Type("key escape");
		Assert.Equal(yearbookMenu.displayState.thumb, yearbookMenu.currentState);
		Type("key escape");
		FramesUntil("s1lvl1");
		Assert.Equal(2, Application.loadedLevel);

		// The three-second wait lets the level start. Escape then pauses and resumes, and from the
		// rocket menu it goes to pause.
		Type("wait 3", "key escape");
		Assert.Equal(gameStates.player.pause, gameStates.gameState);
		Type("key escape");
		Assert.Equal(gameStates.player.play, gameStates.gameState);
		Type("tap 250 718");
		Assert.Equal(gameStates.player.rocketMenu, gameStates.gameState);
		Type("key escape");
		Assert.Equal(gameStates.player.pause, gameStates.gameState);
		gameStates.gameState = gameStates.player.win;  // as if the level were won
		// Escape from a won level returns to menus, at level select of the same stage.
		Type("key escape");
		FramesUntil("menus");
		Engine.Frame();
		Assert.Equal(menuStates.menu.levelSelect, menuStates.curMenu);
		Assert.True(Shows("Moonlighting") && Shows("2/48"));
		// Back onto stage select, the count is of every stage again.
		Type("key escape");
		Assert.True(Shows("2/192"));
	}

	[Fact]
	public void M10_ExitPromptOnMainPageCancelClosesQuitEnds()
	{
		MainMenu();
		// On main with no submenu open, escape opens the quit prompt; Cancel closes it and Quit
		// ends the run.
		Type("key escape");
		Assert.True(Shows("Do you want to quit?"));
		Assert.Equal(menuStates.subMenuEnum.exitWindow, menuStates.curSubMenu);
		Tap("Cancel");
		Assert.False(Shows("Do you want to quit?"));
		Assert.Equal(menuStates.subMenuEnum.main, menuStates.curSubMenu);
		Type("key escape");
		Tap("Quit");
		Assert.Contains("[Application] Quit", Play.Printed());
		Assert.True(Engine.quitRequested);
		Assert.False(Host.Command("screen"));
	}

	[Fact]
	public void M11_LoadScreenFadesAndLoadsLevelsByNameAndByIndex()
	{
		MainMenu();
		RestartWithSave();
		// Each fade state is set directly and frames are run to read the alpha: flashToBlack
		// reaches 1 within two frames and draws loadFade.
		loadScreen.curLoadState = loadScreen.loadStates.flashToBlack;
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(1, loadScreen.loadFadeColor.a);
		Assert.Contains(GUI.drawn, d => d.text == "loadFade");
		// isFadingIn takes alpha to 0 within a second and goes back to isIdle.
		loadScreen.curLoadState = loadScreen.loadStates.isFadingIn;
		Type("wait 1");
		Assert.Equal(0, loadScreen.loadFadeColor.a);
		Assert.Equal(loadScreen.loadStates.isIdle, loadScreen.curLoadState);
		// isFadingOutReset climbs from 0 at about 0.5 per second: 0.5 after one second, then 1 and
		// idle after 2.1 seconds.
		loadScreen.curLoadState = loadScreen.loadStates.isFadingOutReset;
		Type("wait 1");
		Assert.Equal(0.5f, loadScreen.loadFadeColor.a, 2);
		Type("wait 1.1");
		Assert.Equal(1, loadScreen.loadFadeColor.a);
		Assert.Equal(loadScreen.loadStates.isIdle, loadScreen.curLoadState);
		loadScreen.loadFadeColor.a = 0;
		// isFadingOutNoImage reaches 1 without drawing the box at 312,284 that the image fade
		// draws.
		loadScreen.curLoadState = loadScreen.loadStates.isFadingOutNoImage;
		Type("wait 1");
		Assert.Equal(1, loadScreen.loadFadeColor.a);
		Assert.DoesNotContain(GUI.drawn, d => d.rect.x == 312 && d.rect.y == 284);
		// Idle with alpha 0, so the menu taps below start from a clear screen.
		loadScreen.curLoadState = loadScreen.loadStates.isIdle;
		loadScreen.loadFadeColor.a = 0;

		// Level two chosen from level select uses the image fade, with the 400-wide box at
		// 312,284, and passes menus, loadScreen, s1lvl2 in that order.
		Type("tap 512 603", "tap 256 434", "tap 192 550");
		Assert.Equal(loadScreen.loadStates.isFadingOutWithImage, loadScreen.curLoadState);
		Assert.Contains(GUI.drawn, d => d.kind == "Box" && d.rect.x == 312 && d.rect.y == 284 && d.rect.width == 400);
		Assert.Equal(new[] { "menus", "loadScreen", "s1lvl2" }, new[] { "menus" }.Concat(FramesUntil("s1lvl2")).Distinct());
		Assert.Equal(loadScreen.loadingFrom.mainMenu, loadScreen.lastScene);

		// From the yearbook, back loads level 2 through s1lvl1 and records yearbook as the last
		// scene.
		gameStates.curLevelNumber = 2;
		Application.LoadLevel("yearbook");
		Engine.Frame();
		Type("tap 95 60");
		Assert.Equal(new[] { "yearbook", "loadScreen", "s1lvl1" }, new[] { "yearbook" }.Concat(FramesUntil("s1lvl1")).Distinct());
		Assert.Equal(loadScreen.loadingFrom.yearbook, loadScreen.lastScene);
		Assert.Equal(2, loadScreen.levelThatIsLoadingInt);
	}
}
