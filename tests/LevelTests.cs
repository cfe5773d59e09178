/*
 * End-to-end tests that drive the game through a scripted host: Type replays taps, swipes and
 * waits, Engine.Frame advances one frame, and Input.SetTouches or SetMouse feed raw pointer state.
 * Assertions read the game's static state, the GUI drawn in the last frame, named sounds and the
 * printed log. Each test first brings the game to a known point with a helper: a first run into
 * level 1, or a saved game with level 1 done. Tests then go through menus, flights, wins and
 * losses in order, because each step depends on the screen the previous step left. Tests that
 * change the screen size or an injected purchase answer set it back before they end.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;
using Act = characterController.action;
using Hit = characterController.objectHit;
using State = gameStates.player;

public class LevelTests
{
	/// <summary>
	/// Reads through the static rocketWeasel on every access, so after a restart or reload it gives
	/// the weasel of the level now loaded.
	/// </summary>
	static Transform Weasel { get { return characterController.rocketWeasel.transform; } }
	/// <summary>
	/// Only the finger id, position and phase are set. A test passes these to Input.SetTouches for
	/// each frame, and an empty SetTouches() means no finger is down.
	/// </summary>
	static Touch Finger(int id, float x, float y, TouchPhase phase) { return new Touch { fingerId = id, position = new Vector2(x, y), phase = phase }; }

	/// <summary>A first run: OpenFeint Yes, stage select, level select, level 1.</summary>
	static void ToLevel1()
	{
		Play.FirstRun();
		// The taps depend on each other: each one lands on a screen that only the previous tap
		// brought up.
		Type("tap 399 324", "tap 512 603", "tap 256 434", "tap 64 550");
	}

	/// <summary>A first run into s1lvl1; its note tapped away, the pan over.</summary>
	static void InLevel1()
	{
		ToLevel1();
		Type("wait 2", "tap 512 384", "wait 2.5");
		// The result is discarded to drop the startup output, so the test's own Printed call holds
		// only what follows.
		Play.Printed();
	}

	/// <summary>A save with level 1 done and every note read, then stage 1's level 1 or 2 from level select, the pan over.</summary>
	static void InLevel(int level)
	{
		Play.FirstRun();
		Type("tap 399 324");
		savedGameData data = new savedGameData();
		// Only this one flag is set on an otherwise fresh save.
		data.levelsComplete[1, 1] = true;
		// The save is written under the name the game loads from, and Restart then makes the game
		// read it at startup.
		new saveLoad().SaveToFile(data, "savegame.frz");
		Play.Restart();
		// Any level other than 1 takes the second tap. The six-second wait covers the load and the
		// pan.
		Type("tap 512 603", "tap 256 434", level == 1 ? "tap 64 550" : "tap 192 550", "wait 6");
		Play.Printed();
	}


	/// <summary>The seconds left on the level timer, read through the time bonus (500 a second) as a win would.</summary>
	static float TimeLeft()
	{
		State state = gameStates.gameState;
		// The state is set to win only around the call and restored after it, so reading the timer
		// leaves the game as it was. For example, a bonus of 27600 gives 27600 / 500 = 55.2
		// seconds.
		gameStates.gameState = State.win;
		float left = Play.Find<scoreSubController>().GetTimeBonus() / 500f;
		gameStates.gameState = state;
		return left;
	}

	/// <summary>The rocket menu, the wheel turned on by the slots, Accept.</summary>
	static void Fit(int slots)
	{
		Type("tap 250 718");
		// Each right-to-left swipe turns the wheel one slot, and the half-second wait lets the
		// turn finish before the next one. The tests below use Fit(2) for the parachute test,
		// Fit(1) for the gyro and Fit(5) for the dart.
		for (int i = 0; i < slots; i++) Type("swipe 800 384 400 384", "wait 0.5");
		Type("tap 919 60");
	}

	[Fact]
	public void L1_LevelStartsThroughMenusPansToCageAndBackThenPlaysWithTimerRunningDown()
	{
		ToLevel1();
		// The load screen must show between the menus and the level, so a direct scene load would
		// fail here.
		Assert.Contains("loadScreen", FramesUntil("s1lvl1"));
		Assert.Equal(State.start, gameStates.gameState);
		Assert.True(gameStates.rocketWheel && gameStates.rocketMenu2DCam && gameStates.rocketMenu3DCam);
		float farthest = 0;
		// The loop is capped at 150 frames, so a start state that never ends fails the asserts
		// below instead of hanging. It tracks the farthest x the camera reaches during the pan.
		for (int i = 0; i < 150 && gameStates.gameState == State.start; i++)
		{
			Engine.Frame();
			farthest = Mathf.Max(farthest, Camera.main.transform.position.x);
		}
		// The pan reaches x 15, then comes back to the origin at z -10 before play begins.
		Assert.Equal(15, farthest);
		Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);
		Assert.Equal(State.play, gameStates.gameState);
		Assert.True(cameraMain.hasShownTarget && !cameraMain.isFirstPan);
		// The timer starts at 60 seconds. After the 10-second wait the range down to 49.7 allows
		// for the frames spent in the tap and in stepping.
		Assert.InRange(TimeLeft(), 59.9f, 60);
		Type("tap 512 384", "wait 10");
		Assert.InRange(TimeLeft(), 49.7f, 50);
	}

	[Fact]
	public void L2_InGameButtonsPauseRestartThroughLoadScreenAndRocketMenuOnlyBeforeLaunch()
	{
		InLevel1();
		Type("tap 50 718");
		Assert.Equal(State.pause, gameStates.gameState);
		Assert.Contains("[Flurry] event Game:Pause", Play.Printed());
		// From pause, the tap at 110 88 resumes play, as L3 also shows. The next tap then opens
		// the rocket menu from play.
		Type("tap 110 88", "tap 250 718");
		Assert.Equal(State.rocketMenu, gameStates.gameState);
		Assert.True(gameStates.rocketWheel.active);
		// From the rocket menu, 95 708 leads to pause and not to play (L11 asserts the same), so a
		// second resume tap is needed.
		Type("tap 95 708", "tap 110 88");
		Assert.Equal(State.play, gameStates.gameState);

		Type("swipe 512 384 700 500", "wait 0.5");
		Assert.Equal(Act.flying, characterController.curAction);
		// Once the weasel flies, only two buttons are drawn, and the rocket-menu tap below must
		// leave the state at play.
		Assert.Equal(2, GUI.drawn.Count(d => d.kind == "Button"));
		Type("tap 250 718");
		Assert.Equal(State.play, gameStates.gameState);

		// The wheel is kept so the test can check that the restart reuses the same wheel object.
		// Only one selection menu may exist after the reload.
		GameObject wheel = gameStates.rocketWheel;
		// Drops earlier output so the restart event is the only new line checked.
		Play.Printed();
		Type("tap 150 718");
		Assert.Contains("[Flurry] event Game:Restart", Play.Printed());
		Assert.Contains("loadScreen", FramesUntil("s1lvl1"));
		Engine.Frame();
		Assert.Equal(State.play, gameStates.gameState);
		Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);
		Assert.Same(wheel, gameStates.rocketWheel);
		Assert.Single(Object.FindObjectsOfType(typeof(rocketSelectionMenu)));
		Assert.Equal(Act.preflight, characterController.curAction);
	}

	[Fact]
	public void L3_PauseMenuStopsTimeShowsLevelAndHighscoreResumesAndLeavesWithResets()
	{
		InLevel1();
		Type("tap 50 718");
		float time = Time.time;
		Type("wait 1");
		// With timeScale at zero, Time.time must not move over the one-second wait.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(time, Time.time);
		Assert.True(Shows("Level 1 - 1") && Shows("Highscore: ") && Shows("0"));
		// A tap away from the pause buttons also resumes play.
		Type("tap 600 400");
		Assert.Equal(State.play, gameStates.gameState);
		Type("tap 50 718", "tap 110 88");
		Assert.Equal(State.play, gameStates.gameState);
		Assert.Equal(1, Time.timeScale);

		// The two taps open the leaderboards and the achievements. Each one is reported by both
		// score services.
		Type("tap 50 718", "tap 110 358", "tap 110 238");
		string printed = Play.Printed();
		Assert.Contains("[GameCenter] shows leaderboards (Today)", printed);
		Assert.Contains("[OpenFeint] shows leaderboards", printed);
		Assert.Contains("[GameCenter] shows achievements", printed);
		Assert.Contains("[OpenFeint] shows achievements", printed);

		Type("tap 110 718");
		// Leaving for the main menu resets the pan flags, the flown flag and lastLevelLoaded, so
		// the next level entry pans again.
		Assert.Contains("loadScreen", FramesUntil("menus"));
		Assert.Equal(menuStates.menu.main, menuStates.curMenu);
		Assert.True(cameraMain.isFirstPan && !cameraMain.hasShownTarget && !characterController.weaselHasFlown);
		Assert.Equal(0, characterController.lastLevelLoaded);

		// The test enters level 1 again and leaves it through the pause menu's level-select button
		// instead.
		Type("tap 512 603", "tap 256 434", "tap 64 550", "wait 6", "tap 50 718", "tap 110 598");
		Assert.Contains("loadScreen", FramesUntil("menus"));
		// One more frame is needed after the menus scene loads before curMenu reads levelSelect.
		Engine.Frame();
		Assert.Equal(menuStates.menu.levelSelect, menuStates.curMenu);
		Assert.True(Shows("Moonlighting"));
	}

	[Fact]
	public void L4_FlickLaunchesOnlyPast90PixelsAndSecondFingerCancels()
	{
		InLevel1();
		characterController weasel = Weasel.GetComponent<characterController>();
		Input.SetTouches(Finger(0, 512, 384, TouchPhase.Began));
		Engine.Frame();
		// A drag of (300, 300) from the start gives a 45-degree arrow and a length of 300·√2 ≈
		// 424.3 px. Two frames pass so the arrow takes the move.
		Input.SetTouches(Finger(0, 812, 684, TouchPhase.Moved));
		Engine.Frame();
		Engine.Frame();
		Assert.True(weasel.flightArrow.active);
		Assert.Equal(45, weasel.flightArrow.transform.eulerAngles.z, 2);
		Assert.Equal(300 * Mathf.Sqrt(2), characterController.flightArrowDelta, 1);
		// The fill scale is three times the drag length divided by magLaunchLimiter.
		Assert.Equal(3 * 300 * Mathf.Sqrt(2) / characterController.magLaunchLimiter, weasel.flightArrow.transform.Find("flightArrowFillScaleSpot").localScale.x, 3);
		// A second finger that begins while the first is still down cancels the flick and hides
		// the arrow.
		Input.SetTouches(Finger(0, 812, 684, TouchPhase.Moved), Finger(1, 100, 100, TouchPhase.Began));
		Engine.Frame();
		Assert.False(weasel.flightArrow.active || characterController.isFlicking);
		Input.SetTouches(Finger(0, 812, 684, TouchPhase.Ended));
		Engine.Frame();
		// The first finger is ended on its own frame, then cleared, so the next swipes start with
		// no finger down.
		Input.SetTouches();
		// A 90 px swipe must not launch. The 91 px swipe below must launch, so the threshold is
		// strictly more than 90 px.
		Type("wait 0.5", "swipe 512 384 602 384", "wait 0.5");
		Assert.Equal(Act.preflight, characterController.curAction);
		Assert.False(Sound("weaselRocketLaunch").isPlaying);

		Type("swipe 512 384 603 384");
		Assert.Equal(Act.preflight, characterController.curAction);
		// The launch sound starts at once, while the state is still preflight. Flying follows
		// within 0.3 seconds.
		Assert.True(Sound("weaselRocketLaunch").isPlaying);
		Type("wait 0.3");
		Assert.Equal(Act.flying, characterController.curAction);
		Assert.True(Sound("rocketFireLoop").isPlaying && characterController.weaselHasFlown);
		// In flight a touch on the flight circle winds nothing up.
		Vector3 circle = Camera.main.WorldToScreenPoint(GameObject.Find("flightCircle").transform.position);
		Host.Tap(circle.x, circle.y);
		Assert.Equal(characterController.animate.fly, characterController.curAnim);
		Assert.False(weasel.flightArrow.active);
		// 91 px of the 426.7 px limit, of the full 426 force, times the rocket's power, for one 0.02 s step.
		Assert.Equal(2, characterController.baseDistanceAmount);
		Assert.Equal(91 / characterController.magLaunchLimiter * 426 * 2 * 0.02f, Weasel.rigidbody.velocity.x, 2);
	}

	[Fact]
	public void L4_AFlickReleasedOverTheButtonsPressesNone()
	{
		InLevel1();
		// The release point is where the pause button sits, yet the state stays at play: a release
		// at the end of a flick presses no button.
		Type("swipe 512 384 50 718", "wait 0.3");
		Assert.Equal(State.play, gameStates.gameState);
		Assert.Equal(Act.flying, characterController.curAction);
	}

	[Fact]
	public void L4_OnADesktopTheMouseFlicksAsATouchDoes()
	{
		InLevel1();
		// The platform is switched so the game reads the mouse and not touches. The button held on
		// the first frame starts the flick.
		Application.platform = RuntimePlatform.WindowsPlayer;
		Input.SetMouse(new Vector3(512, 384, 0), true);
		Engine.Frame();
		Assert.True(characterController.isFlicking);
		for (int i = 1; i <= 6; i++)
		{
			// The drag moves in six steps of (-30, +40) from (512, 384) and ends at (332, 624).
			Input.SetMouse(new Vector3(512 - 30 * i, 384 + 40 * i, 0), true);
			Engine.Frame();
		}
		// Releasing at (332, 624) gives a drag of (-180, 240), length 300. The launch direction's
		// x share is therefore -180 / 300 = -0.6, as checked below.
		Input.SetMouse(new Vector3(332, 624, 0), false);
		Engine.Frame();
		Assert.False(characterController.isFlicking);
		Type("wait 0.4");
		Assert.Equal(Act.flying, characterController.curAction);
		Vector3 v = Weasel.rigidbody.velocity;
		Assert.Equal(-0.6f, v.x / Mathf.Sqrt(v.x * v.x + v.y * v.y), 1);
	}

	[Fact]
	public void L5_WeaselFacesWhereItFliesRocketPitchFollowsAndGhostArrowAfterRestart()
	{
		InLevel1();
		Type("swipe 512 384 700 560", "wait 0.5");
		Vector3 v = Weasel.rigidbody.velocity;
		// The heading is taken from the velocity, not from the swipe, and the weasel's z angle
		// must stay within 3 degrees of it.
		float heading = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;
		Assert.InRange(Weasel.eulerAngles.z, heading - 3, heading + 3);
		Assert.False(characterController.isFlipped);
		Assert.True(Weasel.localScale.x > 0);
		// The fire loop's pitch is twice the heading in radians, clamped to 0.8 to 3. A 45-degree
		// heading gives 0.785 · 2 ≈ 1.57.
		Assert.Equal(Mathf.Clamp(heading * Mathf.Deg2Rad * 2, 0.8f, 3), Sound("rocketFireLoop").pitch, 1);

		// These static values hold the last flight's arrow. After the restart the ghost arrow must
		// copy them exactly.
		Vector3 angle = flightArrowController.arrowAnglePassBack, scale = flightArrowController.arrowScalePassBack;
		Type("tap 150 718");
		FramesUntil("s1lvl1");
		Engine.Frame();
		GameObject ghost = GameObject.Find("lastFlightArrow(Clone)");
		Assert.Equal(angle, ghost.transform.eulerAngles);
		Assert.Equal(scale, ghost.transform.Find("lastFlightArrowFillScaleSpot").localScale);

		// A leftward flight flips the weasel: the x scale turns negative and the angle becomes
		// heading − 180. The 360 is added so the value is in the 0–360 range that eulerAngles
		// returns. A 140-degree heading gives 320.
		Type("swipe 512 384 300 560", "wait 0.5");
		v = Weasel.rigidbody.velocity;
		Assert.True(characterController.isFlipped);
		Assert.True(Weasel.localScale.x < 0);
		float z = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg - 180 + 360;
		Assert.InRange(Weasel.eulerAngles.z, z - 3, z + 3);
	}

	[Fact]
	public void L6_ParachuteOpensOnATapAndGyroSpinsWhileAFingerIsHeld()
	{
		InLevel1();
		Fit(2);
		// The tap during flight opens the parachute in place of the rocket, and gravity is turned
		// off.
		Type("swipe 512 384 814 686", "wait 0.6", "tap 300 300");
		Assert.Equal(Act.parachuteDeployed, characterController.curAction);
		Assert.False(Weasel.rigidbody.useGravity);
		Assert.True(Sound("parachuteDeploy").isPlaying);
		Assert.True(GameObject.Find("parachuteParachute(Clone)"));
		Assert.False(GameObject.Find("rocketParachute(Clone)"));
		float y = Weasel.position.y;
		Type("wait 1");
		// Without gravity the weasel sinks a steady 5 to 6 units over the one-second wait.
		Assert.InRange(y - Weasel.position.y, 5, 6);

		Type("tap 150 718");
		FramesUntil("s1lvl1");
		Type("wait 0.5");
		// The wheel object is kept across the restart, so this single slot turns on from where
		// Fit(2) left it, and the assert confirms the gyro.
		Fit(1);
		Assert.Equal(Rocket.rocketAbility.gyro, rocketSelectionMenu.rocketCollection[rocketSelectionMenu.curRocketIndex].ability);
		Type("swipe 512 384 814 686", "wait 0.5");
		float before = Weasel.eulerAngles.z;
		Input.SetTouches(Finger(0, 300, 300, TouchPhase.Began));
		Engine.Frame();
		// The finger starts on one frame and is held stationary for two more. The gyro turns the
		// weasel by more than 20 degrees over those frames.
		Input.SetTouches(Finger(0, 300, 300, TouchPhase.Stationary));
		Engine.Frame();
		Engine.Frame();
		Input.SetTouches();
		Assert.True(Mathf.Abs(Mathf.DeltaAngle(before, Weasel.eulerAngles.z)) > 20);

		// On a desktop, a pixel of mouse drag up turns it a degree.
		Input.SetTouches(Finger(0, 300, 300, TouchPhase.Ended));
		Engine.Frame();
		Input.SetTouches();
		Application.platform = RuntimePlatform.WindowsPlayer;
		// The first mouse-down frame only sets the reference point, so the angle is read after it.
		// Moving from y 500 to 530 is a 30 px drag.
		Input.SetMouse(new Vector3(300, 500, 0), true);
		Engine.Frame();
		before = Weasel.eulerAngles.z;
		Input.SetMouse(new Vector3(300, 530, 0), true);
		Engine.Frame();
		Assert.Equal(30, Mathf.DeltaAngle(before, Weasel.eulerAngles.z), 1);
	}

	[Fact]
	public void L6_DartSticksToThePlatformGroundsTheWeaselAndWithNothingActiveLoses()
	{
		InLevel(2);
		// On level 2 the dart's flick lands it on the platform instead of the cage.
		Fit(5);
		Assert.Equal(Rocket.rocketAbility.dart, rocketSelectionMenu.rocketCollection[rocketSelectionMenu.curRocketIndex].ability);
		Type("swipe 512 384 881 597");
		// The loop runs frame by frame until the weasel is grounded.
		FramesWhile(() => characterController.curAction != Act.grounded);
		Assert.True(dartCollisionController.dartStuck);
		// Sticking makes the body kinematic, so the position taken here must not change over the
		// next half second.
		Assert.True(Weasel.rigidbody.isKinematic);
		Assert.True(Sound("weaselHitTarget").isPlaying);
		Vector3 at = Weasel.position;
		Type("wait 0.5");
		Assert.Equal(at, Weasel.position);
		Assert.Equal(State.lose, gameStates.gameState);
	}

	[Fact]
	public void L6_DartOnTheCageFreesTheFriendAndWins()
	{
		InLevel1();
		Fit(5);
		// The dart reaches the cage on level 1. Six seconds covers the flight and the release of
		// the friend.
		Type("swipe 512 384 642 724", "wait 6");
		Assert.Equal(0, cameraMain.totalCages);
		Assert.Equal(State.win, gameStates.gameState);
	}

	[Fact]
	public void L7_EachTagTheWeaselHitsGivesItsSoundAndState()
	{
		InLevel(2);
		List<Hit> hits = new List<Hit>();
		// flyUntil swipes, then records each change of collidedWith for up to 150 frames, stopping
		// once the newest entry is the awaited hit. Because only changes are recorded, a hit held
		// over many frames counts once. A return to none is recorded too, and the asserts filter
		// it out.
		System.Action<string, Hit> flyUntil = (swipe, last) =>
		{
			hits.Clear();
			Type(swipe);
			for (int i = 0; i < 150 && hits.LastOrDefault() != last; i++)
			{
				Engine.Frame();
				if (hits.LastOrDefault() != characterController.collidedWith) hits.Add(characterController.collidedWith);
			}
		};

		flyUntil("swipe 512 384 512 800", Hit.killVolume);
		// The upward flight goes through the start point, a blocker and the start point again,
		// then hits the ground and falls into the kill volume.
		Assert.Equal(new[] { Hit.startingPoint, Hit.blocker, Hit.startingPoint,
			Hit.ground, Hit.killVolume }, hits.Where(h => h != Hit.none));
		Assert.True(Sound("hitMetalCageNoBreak").isPlaying && Sound("weaselSmush").isPlaying && Sound("weaselFall").isPlaying);
		Type("tap 150 718");
		FramesUntil("s1lvl2");
		Type("wait 0.5");
		flyUntil("swipe 512 384 150 500", Hit.harmful);
		Assert.True(Sound("weasel_hurt").isPlaying);
		Assert.Equal(State.lose, gameStates.gameState);
		// A loss reloads the level by itself, as L8 shows, so no tap is needed before waiting for
		// the scene.
		FramesUntil("s1lvl2");
		Type("wait 0.5");
		flyUntil("swipe 512 384 881 597", Hit.platform);
		Assert.True(Sound("weaselFall").isPlaying);
		// The tap at 512 118 brings level 2 back, as the FramesUntil that follows confirms.
		Type("wait 6", "tap 512 118");
		FramesUntil("s1lvl2");
		Type("wait 0.5");
		flyUntil("swipe 512 384 814 686", Hit.wall);
		Assert.True(Sound("cageWoodSmash").isPlaying);

		// The same flight, the ground touched just before the wall: no wall hit.
		Sound("cageWoodSmash").Stop();
		Type("tap 150 718");
		FramesUntil("s1lvl2");
		Type("wait 0.5", "swipe 512 384 814 686");
		// Both loops are capped, at 150 and 30 frames, so a flight that never reaches these x
		// values ends the loop instead of hanging.
		FramesWhile(() => Weasel.position.x < 18, 150);
		// collidedWith is forced to ground between x 18 and 21. Reaching the wall with ground as
		// the last hit must then leave it unchanged and play no smash.
		characterController.collidedWith = Hit.ground;
		FramesWhile(() => Weasel.position.x < 21, 30);
		Assert.Equal(Hit.ground, characterController.collidedWith);
		Assert.False(Sound("cageWoodSmash").isPlaying);
	}

	[Fact]
	public void L8_HarmfulHitLosesPlaysLoseSoundOnceFadesAndReloads()
	{
		InLevel(2);
		Type("swipe 512 384 150 500");
		FramesWhile(() => gameStates.gameState != State.lose);
		Assert.Equal(Hit.harmful, characterController.collidedWith);
		// The lose sound starts one frame after the state turns to lose, and the background music
		// stops.
		Engine.Frame();
		Assert.True(Sound("loseSound").isPlaying);
		Assert.False(Sound("bgMusic").isPlaying);
		Sound("loseSound").Stop();
		// After the sound is stopped, a further frame must not start it again, so it plays only
		// once per loss.
		Engine.Frame();
		Assert.False(Sound("loseSound").isPlaying);
		Assert.Equal(loadScreen.loadStates.isFadingOutReset, loadScreen.curLoadState);
		Assert.Contains(GUI.drawn, d => d.text == "loadFade");
		Play.Printed();
		// The level's reload ends the lose state. One more frame lets the load event print and the
		// weasel return to preflight.
		FramesWhile(() => gameStates.gameState == State.lose);
		Engine.Frame();
		Assert.Contains("[Flurry] event Loaded:s1lvl2", Play.Printed());
		Assert.Equal(Act.preflight, characterController.curAction);
	}

	[Fact]
	public void L9_WinRevealsScoresInTurnSavesReportsAndRestartAndLevelSelectWork()
	{
		InLevel1();
		Type("swipe 512 384 814 686");
		FramesWhile(() => gameStates.gameState != State.win);
		// The time is read on the first frame of the win, before the reveal, and becomes part of
		// the expected total.
		float left = TimeLeft();
		Assert.Equal(0, cameraMain.totalCages);
		Engine.Frame();
		friendController friend = Play.Find<friendController>();
		// On a win the friend is taken out of its parent cage and set to free.
		Assert.Null(friend.transform.parent);
		Assert.Equal(friendController.friendAnimate.free, friend.curFriendAnim);
		FramesWhile(() => !gameStates.showWinScreen);
		Assert.False(Shows("metaFull"));
		// The reveal runs in steps: three full meta icons after 0.6 seconds, then the meta bonus,
		// then the time bonus and total, then the highscore line, each half a second apart.
		Type("wait 0.6");
		Assert.Equal(3, GUI.drawn.Count(d => d.text == "metaFull"));
		Assert.False(Shows("Meta Bonus"));
		Type("wait 0.5");
		Assert.True(Shows("Meta Bonus") && Shows("15,000"));
		Assert.False(Shows("Time Bonus"));
		Type("wait 0.5", "wait 0.5");
		// The time bonus is truncated to an int. For example, 55.2 seconds gives 27600, a total of
		// 42600, shown as "42,600" by N0.
		int total = 15000 + (int)(left * 500);
		Assert.True(Shows("Time Bonus") && Shows("Total") && Shows(total.ToString("N0")));
		Assert.False(Shows("New Highscore!"));
		Type("wait 0.5");
		Assert.True(Shows("New Highscore!"));
		// The pop's pitch has risen to 1.8 by the time the highscore shows.
		Assert.Equal(1.8f, Sound("winPop").pitch, 3);
		Assert.Equal(friendController.friendAnimate.runAway, friend.curFriendAnim);

		savedGameData saved = Saved();
		// The third meta slot of stage 1, level 1 is saved along with the completion and the
		// total.
		Assert.True(saved.levelsComplete[1, 1] && saved.metaScores[1, 1, 2]);
		Assert.Equal(total, saved.totalScores[1, 1]);
		string printed = Play.Printed();
		Assert.Contains("[GameCenter] score " + total + " to leaderboard rw_high_1027457", printed);
		Assert.Contains("[GameCenter] achievement raccoon_1440072 100%", printed);
		Assert.Contains("[OpenFeint] score " + total + " to leaderboard 1027457", printed);

		Type("tap 512 118");
		Assert.Contains("[Flurry] event Win:Restart", Play.Printed());
		Assert.Contains("loadScreen", FramesUntil("s1lvl1"));
		// The second run waits 3 seconds before its flick, so it scores lower. The saved and shown
		// highscore must stay at the first run's total.
		Type("wait 3", "swipe 512 384 814 686", "wait 8");
		Assert.True(Shows("Highscore") && Shows(total.ToString("N0")));
		Assert.Equal(total, Saved().totalScores[1, 1]);
		Type("tap 312 118");
		Assert.Contains("loadScreen", FramesUntil("menus"));
		Engine.Frame();
		Assert.Equal(menuStates.menu.levelSelect, menuStates.curMenu);
		Play.Restart();
		Type("tap 512 603", "tap 256 434");
		// After a restart, stage select counts the three metas won out of 48.
		Assert.True(Shows("3/48"));
	}

	[Fact]
	public void L9_Level16NextGoesToStageSelectScrolledOnOrInTheFreeGameToTheUpsell()
	{
		Play.FirstRun();
		Type("tap 399 324");
		// A fresh save replaces the first run's, so level 16 is played with nothing unlocked.
		new saveLoad().SaveToFile(new savedGameData(), "savegame.frz");
		Play.Restart();
		// Level 16 is registered with level 1's layout, so the same flick wins it.
		Engine.AddScene("s1lvl16", Scenes.Level1);
		Application.LoadLevel("s1lvl16");
		Type("wait 3", "swipe 512 384 814 686", "wait 5", "tap 712 118");
		Assert.Equal("s1lvl16", Application.loadedLevelName);
		// In the free game the next-level tap keeps the scene loaded and draws an extra button at
		// (312, 284). The tap below then leads to the main menu.
		Assert.Contains(GUI.drawn, d => d.kind == "Button" && d.rect.x == 312 && d.rect.y == 284);
		Type("tap 512 384");
		Assert.Contains("loadScreen", FramesUntil("menus"));
		Assert.Equal(menuStates.menu.main, menuStates.curMenu);
		Engine.Frame();

		// The full game, bought with the game's own Buy button.
		IABAndroid.testAnswer = IABAndroid.TestAnswer.Paid;
		try
		{
			Play.TapButton(d => d.text == "Unlock");
			Play.TapButton(d => d.text == "Buy Full Game");
			Type("tap 512 234");
		}
		finally { IABAndroid.testAnswer = IABAndroid.TestAnswer.Unpaid; }
		Assert.True(menuStates.fullGame);
		float scroll = menuStates.scrollPosition.x;
		Application.LoadLevel("s1lvl16");
		Type("wait 3", "swipe 512 384 814 686", "wait 5");
		Play.Printed();
		Type("tap 712 118");
		Assert.Contains("[Flurry] event Win:NextLevel", Play.Printed());
		Assert.Contains("loadScreen", FramesUntil("menus"));
		Engine.Frame();
		Assert.Equal(menuStates.menu.stageSelect, menuStates.curMenu);
		// With the full game, Next goes to stage select, scrolled 512 further than before.
		Assert.Equal(scroll + 512, menuStates.scrollPosition.x);
	}

	[Fact]
	public void L10_ChickensFillTheNextMetaSlotAndPopAtARisingPitch()
	{
		InLevel1();
		// The chickens are collected before the flight, and a hit is counted as a chicken that has
		// gone inactive.
		scoreCounter[] chickens = Object.FindObjectsOfType(typeof(scoreCounter)).Cast<scoreCounter>().ToArray();
		Type("swipe 512 384 814 686");
		for (int hit = 1; hit <= 3; hit++)
		{
			FramesWhile(() => chickens.Count(c => !c.gameObject.active) < hit);
			// The meta slots fill strictly in order: after hit n, the first n are true.
			Assert.Equal(new[] { true, hit > 1, hit > 2 }, scoreSubController.curMetaScore);
			// The pop pitch rises by 0.2 a hit: 1.2, 1.4, then 1.6.
			Assert.Equal(1 + 0.2f * hit, Sound("chickenPop").pitch, 3);
			Assert.True(Sound("chickenPop").isPlaying);
			Assert.True(GameObject.Find("featherExplosion(Clone)") && GameObject.Find("dustCloud(Clone)"));
		}
	}

	[Fact]
	public void L11_RocketMenuTurnsPicksFitsTheFacingRocketAndShowsLocks()
	{
		InLevel1();
		Type("tap 250 718");
		Assert.True(Shows("Rocket") && Shows("The trusty bottle rocket."));
		// A left-to-right swipe turns the wheel the other way, to a slot that shows "Coming
		// Soon!". No Accept button is drawn at x 834 for it.
		Type("swipe 400 384 800 384", "wait 0.5");
		Assert.True(Shows("Coming Soon!"));
		Assert.DoesNotContain(GUI.drawn, d => d.kind == "Button" && d.rect.x == 834);
		Type("swipe 800 384 400 384", "wait 0.5", "swipe 800 384 400 384", "wait 0.5");
		Assert.True(Shows("Locked") && Shows("Unlock this rocket in Stage 1"));
		Assert.DoesNotContain(GUI.drawn, d => d.kind == "Button" && d.rect.x == 834);
		// One swipe back plus five forward nets four slots, reaching the Eagle at index 4.
		Type("swipe 800 384 400 384", "wait 0.5", "swipe 800 384 400 384", "wait 0.5", "swipe 800 384 400 384", "wait 0.5");
		Assert.True(Shows("Eagle") && Shows("Flies further."));
		Type("tap 919 60");
		Assert.Equal(State.play, gameStates.gameState);
		Assert.Equal(4, rocketSelectionMenu.curRocketIndex);
		Engine.Frame();
		// The Eagle's 2.5 replaces the default rocket's 2 only after a frame, along with its
		// rocket and flame models.
		Assert.Equal(2.5f, characterController.baseDistanceAmount);
		Assert.True(GameObject.Find("rocketEagle(Clone)") && GameObject.Find("flameEagle(Clone)"));
		Assert.False(GameObject.Find("rocketRocket(Clone)"));

		Type("tap 250 718", "swipe 800 384 400 384", "wait 0.5");
		Assert.True(Shows("Dart"));
		// Leaving the menu this way keeps index 4, though the Dart was facing.
		Type("tap 95 708");
		Assert.Equal(State.pause, gameStates.gameState);
		Assert.Equal(4, rocketSelectionMenu.curRocketIndex);

		// A wheel of radius 2 still puts its rockets 45 degrees apart.
		GameObject prefab = Play.Find<gameStates>().rocketSelectionWheel;
		// The prefab's radius is set back to 1 right after instancing, so later instances are not
		// changed by this test.
		prefab.GetComponentInChildren<rocketSelectionMenu>().radius = 2;
		Transform wheel = ((GameObject)Object.Instantiate(prefab)).GetComponentInChildren<rocketSelectionMenu>().transform;
		prefab.GetComponentInChildren<rocketSelectionMenu>().radius = 1;
		Vector3 second = wheel.Find("rocketSprite1(Clone)").position - wheel.position;
		// With radius 2 and 45 degrees between rockets, the second sprite sits at 2·cos 45° ≈
		// 1.414 on x and 2·sin 45° ≈ 1.414 on z.
		Assert.Equal(2 * Mathf.Cos(Mathf.PI / 4), second.x, 3);
		Assert.Equal(2 * Mathf.Sin(Mathf.PI / 4), second.z, 3);
	}

	[Fact]
	public void L12_NotesShowAtStartClearAndSaveTextShowsInPlayRocketTipHoldsFlicksAndNewRocketUnlocks()
	{
		ToLevel1();
		Type("wait 2");
		Assert.True(Shows("Raccoon is locked in a cage! Flick the weasel to free him."));
		Play.Printed();
		Type("tap 512 384");
		// Dismissing the friend note saves at once and clears the first friend lock.
		Assert.Contains("Save Complete", Play.Printed());
		Assert.False(Saved().friendLock[0]);
		Type("wait 2.5");
		Assert.True(Shows("Free your friend before the time runs out!"));

		// Winning level 1 and tapping Next loads level 2, whose note unlocks rocket 1 when tapped
		// away.
		Type("swipe 512 384 814 686", "wait 5", "tap 712 118");
		Assert.Contains("loadScreen", FramesUntil("s1lvl2"));
		Engine.Frame();
		Assert.Contains("[Flurry] event Loaded:s1lvl2", Play.Printed());
		Assert.True(rocketSelectionMenu.rocketCollection[1].isLocked);
		Type("tap 512 384");
		Assert.False(rocketSelectionMenu.rocketCollection[1].isLocked);
		Assert.False(Saved().rocketLock[1] || Saved().tutorialMessage[0]);
		Assert.True(Shows("Tabby Cat is caged too! Free her!"));
		Type("tap 512 384", "wait 4");
		Assert.True(Shows("Flick from the circle to launch the rocket."));
		// While the rocket tip shows, a flick is held back and the weasel stays in preflight. The
		// tap clears the tip and saves it as read, and only then does a flick launch.
		Type("swipe 512 384 814 686", "wait 0.5");
		Assert.Equal(Act.preflight, characterController.curAction);
		Type("tap 512 384");
		Assert.False(messageController.showingRocketTutorial || Saved().rocketMessage[0]);
		Type("swipe 512 384 814 686", "wait 0.5");
		Assert.Equal(Act.flying, characterController.curAction);
	}

	[Fact]
	public void L12_ALevel15NoteReportsItsAchievementAndACollectableNoteFollowsIt()
	{
		Play.FirstRun();
		Type("tap 399 324");
		// A collectable note for the level, laid out as the friend notes are.
		messageController box = menuStates.thisMessageBox.GetComponent<messageController>();
		// secondaryState true marks the note as pending. The test expects it to become false once
		// the note is tapped away.
		messageOptions found = new messageOptions { message = messageOptions.type.collectable, secondaryState = true, levelToRunOn = "s1lvl15",
			messageText = "You found a golden egg!", messageSettings = box.friendMessageSettings[0].messageLayout[0].messageSettings };
		// This replaces the collectable notes with only the one built here.
		box.collectableMessageSettings = new[] { new messageScreenRatio { messageLayout = new[] { found } } };
		Engine.AddScene("s1lvl15", Scenes.Level1);
		Application.LoadLevel("s1lvl15");
		FramesUntil("s1lvl15");
		Engine.Frame();
		string printed = Play.Printed();
		Assert.Contains("[GameCenter] achievement parachute_1440502 100%", printed);
		Assert.Contains("[OpenFeint] achievement 1440502 unlocked", printed);
		// The collectable note waits behind the level's own note and shows only after the first
		// tap.
		Assert.False(Shows("You found a golden egg!"));
		Type("tap 512 384");
		Assert.True(Shows("You found a golden egg!"));
		Type("tap 512 384");
		Assert.False(found.secondaryState || Shows("You found a golden egg!"));
	}

	[Fact]
	public void L13_YearbookFromPauseShowsFreedFriendsPageCyclesAndReturnsToLevel()
	{
		InLevel1();
		Type("tap 50 718", "tap 110 478");
		Assert.Contains("loadScreen", FramesUntil("yearbook"));
		Assert.Equal(2, gameStates.curLevelNumber);
		Engine.Frame();
		Assert.True(Shows("raccoon1") && Shows("tabbycatLocked"));
		// One thumbnail button is drawn at y 154, for the single friend freed so far.
		Assert.Single(GUI.drawn, d => d.kind == "Button" && d.rect.y == 154);
		Type("tap 212 514");
		Assert.Equal(yearbookMenu.displayState.detail, yearbookMenu.currentState);
		Assert.True(Shows("Raccoon") && Shows("Freed from the barn cage.\nLoves midnight snacks.") && Shows("raccoon1"));
		// Each tap on the detail image steps to the next picture: raccoon1, raccoon2, then the
		// locked picture.
		Type("tap 312 434");
		Assert.True(Shows("raccoon2"));
		Type("tap 312 434");
		Assert.True(Shows("raccoonLocked"));
		Type("tap 95 60");
		Assert.Equal(yearbookMenu.displayState.thumb, yearbookMenu.currentState);
		// The first back tap returns to the thumbnails. The second leaves the yearbook for the
		// level it came from.
		Type("tap 95 60");
		Assert.Contains("loadScreen", FramesUntil("s1lvl1"));
	}

	[Fact]
	public void L16_SwipeHintShowsAfterFirstPanHidesWhileFlickingAndAimsFromItsHand()
	{
		ToLevel1();
		Type("wait 1");
		Assert.Equal(swipeTutorial.tutorialStates.idleOff, swipeTutorial.curTutorial);
		Type("tap 512 384");
		FramesWhile(() => gameStates.gameState == State.start);
		Engine.Frame();
		// The hint stays off through the first pan and switches on one frame after play begins.
		Assert.Equal(swipeTutorial.tutorialStates.switchOn, swipeTutorial.curTutorial);
		swipeTutorial hint = Play.Find<swipeTutorial>();
		Assert.True(hint.animation.IsPlaying("tutorialOn"));

		// The clips hand on: on, idle on, hand in place (which shows the arrow), then the swipe.
		FramesWhile(() => swipeTutorial.curTutorial == swipeTutorial.tutorialStates.switchOn, 40);
		Assert.True(hint.animation.IsPlaying("tutorialOnIdle"));
		FramesWhile(() => swipeTutorial.curTutorial != swipeTutorial.tutorialStates.diagonalSwipe, 70);
		Assert.True(hint.animation.IsPlaying("tutorialDiagonalSwipe"));
		Assert.True(Weasel.GetComponent<characterController>().flightArrow.active);
		// The swipe clip moves the hand one unit left and two up (38.4 px a unit).
		Vector3 hand = hint.thisHand.position + new Vector3(-1, 2, 0);
		// The hand is set to where the swipe clip would take it. The two frames let the hint read
		// the new position.
		hint.thisHand.position = hand;
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(hand, hint.thisHand.position);
		// The angle is atan2(2, -1) ≈ 116.57 degrees. The length is √5 units · 38.4 ≈ 85.87 px.
		Assert.Equal(Mathf.Atan2(2, -1) * Mathf.Rad2Deg, swipeTutorial.handleAngle.z, 2);
		Assert.Equal(Mathf.Sqrt(5) * 38.4f, swipeTutorial.handPosMag, 2);

		Input.SetTouches(Finger(0, 512, 384, TouchPhase.Began));
		Engine.Frame();
		// A finger going down switches the hint off at once and starts its off clip.
		Assert.Equal(swipeTutorial.tutorialStates.switchOff, swipeTutorial.curTutorial);
		Assert.True(hint.animation.IsPlaying("tutorialOff"));
		// Let go where it began (no launch): the off clip ends by hiding the hint.
		Input.SetTouches(Finger(0, 512, 384, TouchPhase.Ended));
		Engine.Frame();
		Input.SetTouches();
		// The wait is capped at 40 frames. The off clip must both hide the hint and return the
		// state to idleOff.
		FramesWhile(() => hint.gameObject.active, 40);
		Assert.False(hint.gameObject.active);
		Assert.Equal(swipeTutorial.tutorialStates.idleOff, swipeTutorial.curTutorial);
	}

	[Fact]
	public void L17_FontConverterGivesTheLevelSkinsTheFontsForTheScreenSize()
	{
		try
		{
			foreach (string[] size in new[] { new[] { "800", "480", "medium", "HPextraSmallFont", "chickenCounterFontS" }, new[] { "1024", "768", "large", "HPsmallFont", "chickenCounterFontL" } })
			{
				// Each size gets its own first run, because the font choice is printed and made at
				// startup.
				Screen.width = int.Parse(size[0]);
				Screen.height = int.Parse(size[1]);
				Play.FirstRun();
				Assert.Contains(size[2] + " resolution", Play.Printed());
				Application.LoadLevel("s1lvl1");
				Engine.Frame();
				Assert.Equal(size[3], Play.Find<gameStates>().levelNumberText.label.font.name);
				Assert.Equal(size[4], MenuScene.FontSkin("winScreenFontRight").label.font.name);
			}
		}
		finally
		{
			// Restores the 1024×768 screen that the other tests' tap coordinates assume.
			Screen.width = 1024;
			Screen.height = 768;
		}
	}

	[Fact]
	public void L18_TargetCamFollowsMainCameraAndMovesSwipeSpriteParallaxFollowsAtHalf()
	{
		ToLevel1();
		Type("wait 1.2");
		Transform cam = Camera.main.transform, target = Play.Find<targetCam>().transform, back = Play.Find<parallaxCam>().transform;
		Vector3 before = cam.position;
		Engine.Frame();
		Assert.NotEqual(before, cam.position);
		// The target camera lags one frame: it sits where the main camera was before this frame.
		// The parallax camera sits at exactly half the main camera's position.
		Assert.Equal(before, target.position);
		Assert.Equal(cam.position / 2, back.position);

		Type("tap 512 384", "wait 3");
		GameObject sprite = Resources.FindObjectsOfTypeAll(typeof(GameObject)).Cast<GameObject>().First(g => g.name == "swipeSprite(Clone)");
		Application.platform = RuntimePlatform.WindowsPlayer;
		Input.SetMouse(new Vector3(540, 400, 0), true);
		Engine.Frame();
		// At 38.4 px a unit around the screen centre, (704, 576) maps to ((704−512)/38.4,
		// (576−384)/38.4) = (5, 5). The sprite follows the current pointer, not the point where
		// the drag began.
		Input.SetMouse(new Vector3(704, 576, 0), true);
		Engine.Frame();
		Assert.True(sprite.active);
		Assert.Equal(new Vector3(5, 5, 0), sprite.transform.position);
		// Let go near the start (no launch): the sprite eases back to where the drag began.
		Input.SetMouse(new Vector3(560, 410, 0), false);
		Type("wait 0.5");
		Assert.Equal(Act.preflight, characterController.curAction);
		Vector3 began = Camera.main.ScreenToWorldPoint(new Vector3(540, 400, 0));
		Assert.Equal(new Vector3(began.x, began.y, 0), sprite.transform.position);
		// Switching back to touches, a finger at the same point must place the sprite at (5, 5) as
		// the mouse did.
		Application.platform = RuntimePlatform.Android;
		Input.SetTouches(Finger(0, 512, 384, TouchPhase.Began));
		Engine.Frame();
		Input.SetTouches(Finger(0, 704, 576, TouchPhase.Moved));
		Engine.Frame();
		Input.SetTouches();
		Assert.Equal(new Vector3(5, 5, 0), sprite.transform.position);
	}
}
