// The level scenes "s1lvl1" and "s1lvl2", built in code as the editor saved them: gameStates with
// scoreSubController, loadScreen and androidKeyHandler on one object, the main camera, the weasel
// with its rocket, the start, the ground, a cage with its friend, three chickens, the swipe hint,
// the helper cameras and some props; and the prefabs they make (rocket wheel and its rockets, the
// rocket menu cameras, the flight arrows, the message box for a level started on its own).
// Placement is in world units; the main camera is orthographic, 10 units from centre to top edge.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>s1lvl1: a flick up and to the right passes three chickens and breaks the cage at
	/// the top of its arc; a rope holding a weight, a pig and a spring stand by.</summary>
	public static void Level1()
	{
		LevelFlow(60);
		Transform cam = LevelCamera(Vector3.zero);
		Weasel(Vector3.zero, cam);
		Ground(new Vector3(20, -4, 0), new Vector3(120, 2, 1));
		Cage(new Vector3(15, 7.5f, 0), "Raccoon");
		Chicken(new Vector3(4, 3.3f, 0), cam);
		Chicken(new Vector3(8, 5.8f, 0), cam);
		Chicken(new Vector3(11.5f, 7, 0), cam);
		RopeWithWeight(new Vector3(-10, 9, 0), new Vector3(-10, 3, 0));
		PigPusher(new Vector3(-6, -2, 0));
		Spring(new Vector3(7, -2.5f, 0));
		SwipeHint(Vector3.zero);
		HelperCameras(cam);
	}

	/// <summary>s1lvl2: the cage stands far to the right; a metal crate above, a platform and a
	/// wall ahead, spikes behind, a kill volume under the ground; and the other parts' scripts.</summary>
	public static void Level2()
	{
		LevelFlow(45);
		Transform cam = LevelCamera(Vector3.zero);
		Weasel(Vector3.zero, cam);
		Ground(new Vector3(20, -4, 0), new Vector3(120, 2, 1));
		Cage(new Vector3(26, 1, 0), "TabbyCat");
		Chicken(new Vector3(6, 3, 0), cam);
		Chicken(new Vector3(14, 4.5f, 0), cam);
		Chicken(new Vector3(-4, 6, 0), cam);
		Block("crateMetal", "blocker", new Vector3(0, 9, 0), new Vector3(2, 1, 1));
		Block("platform", "platform", new Vector3(9, 3, 0), new Vector3(3, 0.5f, 1));
		Block("wall", "wall", new Vector3(20, 9, 0), new Vector3(1, 6, 1));
		Block("spikes", "harmful", new Vector3(-8, 2, 0), new Vector3(2, 2, 1));
		Block("killVolume", "killVolume", new Vector3(20, -30, 0), new Vector3(200, 10, 1));
		SwipeHint(Vector3.zero);
		HelperCameras(cam);
		OtherParts();
	}

	// ---- the level's flow: gameStates, scores, load screen, back key ----

	static void LevelFlow(int levelTime)
	{
		// Far from the level, so the rocket menu's ray meets only the wheel.
		GameObject go = Obj("gameStates", new Vector3(100, 100, 0), null);
		gameStates gs = go.AddComponent<gameStates>();
		gs.rocketSelectionWheel = RocketWheel();
		gs.rocketMenu2DGUICam = RocketMenu2DCam();
		gs.rocketMenu3DGUICam = Engine.Prefab(RocketCamera("rocketMenu3DCam", 1));
		gs.messageCenter = MenuScene.MessageBox();
		gs.inGameButtonSettings = Menu(() => new[] {
			Grid(1, 3, 90, 90, 5, 5, new Rect(0, 0, 300, 100),
				Btn("pause", Skin("pauseButton")), Btn("restart", Skin("restartButton")), Btn("rocketMenu", Skin("rocketButton"))) });
		// Pause buttons sit left of their cell edge by the negative buffers: a column of five at
		// x 20, y 10 + 120 n; unpause at (20, 640).
		gs.pauseMenuSettings = Menu(() => new[] {
			Grid(1, 1, 227, 768, 0, 0, new Rect(0, 0, 227, 768), Btn("panel", Skin("pausePanel"))),
			Grid(5, 1, 180, 80, -387, -190, new Rect(0, 0, 227, 600),
				Btn("home", Skin("homeButton")), Btn("levelSelect", Skin("levelSelectButton")), Btn("yearbookMenu", Skin("yearbookButton")),
				Btn("leaderboards", Skin("leaderboardsButton")), Btn("achievements", Skin("achievementsButton"))),
			Grid(1, 1, 180, 80, -387, -180, new Rect(0, 620, 227, 120), Btn("unpause", Skin("unpauseButton"))) });
		// Win screen: 0 meta slots, 1 buttons, 2 title ("Level " + "S - L"), 3 score rows (the
		// captions are the actions), 4 highscore row (old record, new record), 5 backing, 6 upsell.
		GUISkin right = MenuScene.FontSkin("winScreenFontRight");
		gs.winMenuSettings = Menu(() => new[] {
			MetaSlots(new Rect(262, 150, 500, 120)),
			Grid(1, 3, 150, 80, 25, 10, new Rect(212, 600, 600, 100),
				Btn("levelSelect", Skin("winLevelSelect")), Btn("restart", Skin("winRestart")), Btn("next", Skin("winNext"))),
			Grid(1, 1, 500, 50, 0, 0, new Rect(262, 90, 500, 50), Btn("Level ", MenuScene.FontSkin("winScreenFontCentered"))),
			Grid(3, 2, 200, 40, 50, 0, new Rect(262, 280, 500, 130), Btn("Meta Bonus", right), Btn("Time Bonus", right), Btn("Total", right)),
			Grid(1, 2, 200, 40, 50, 0, new Rect(262, 420, 500, 50), Btn("Highscore", right), Btn("New Highscore!", right)),
			Grid(1, 1, 600, 660, 212, 60, FullScreen(), Btn("backing", Skin("winBacking"))),
			Grid(1, 1, 400, 200, 312, 284, FullScreen(), Btn("upsell", Skin("upsell"))) });
		gs.noGUI = Skin("noGUI");
		gs.levelNumberText = MenuScene.FontSkin("levelNumberAndScore");
		gs.full = Tex("metaFull");
		gs.empty = Tex("metaEmpty");
		go.AddComponent<scoreSubController>().levelTime = levelTime;
		AddLoadScreen(go);
		go.AddComponent<androidKeyHandler>().exitMessage = new messageScreenRatio[0];
	}

	static Rect FullScreen() { return new Rect(0, 0, 1024, 768); }

	static screenRatio[] Menu(System.Func<menuLayout[]> layouts) { return PerScreen(() => new screenRatio { buttonLayout = layouts() }); }

	/// <summary>A layout of rows by columns of buttons of one size, in a group.</summary>
	static menuLayout Grid(int rows, int columns, float width, float height, float bufferX, float bufferY, Rect group, params buttonOptions[] buttons)
	{
		return new menuLayout
		{
			row = rows, column = columns, buttonWidth = width, buttonHeight = height, buttonPosBufferX = bufferX, buttonPosBufferY = bufferY,
			GUIGroupPosX = group.x, GUIGroupPosY = group.y, GUIGroupSizeX = group.width, GUIGroupSizeY = group.height, buttonSettings = buttons
		};
	}

	static buttonOptions Btn(string action, GUISkin skin) { return new buttonOptions { actionToRun = action, curGUIskin = skin, optionalGUISkin = skin }; }

	/// <summary>The win screen's three meta slots: 100 wide, 130 apart, from x 70 in the group.</summary>
	static menuLayout MetaSlots(Rect group)
	{
		menuLayout l = Grid(1, 1, 100, 100, 0, 0, group, Btn("meta", Skin("meta")));
		l.metaWidth = 100; l.metaHeight = 100; l.metaScorePosBufferX = 330; l.metaScorePosBufferY = 10; l.metaScoreSpacing = 130;
		l.buttonSettings[0].hasMetaSlots = true;
		l.buttonSettings[0].metaScoreGUIskin = Skin("metaSlot");
		return l;
	}

	/// <summary>A loadScreen with its one layout (the loading image, 400x200 in the middle), the
	/// fade material and the fade texture.</summary>
	static void AddLoadScreen(GameObject go)
	{
		loadScreen ls = go.AddComponent<loadScreen>();
		ls.loadScreenSettings = new[] { new loadScreenRatio { name = "loading", loadScreenLayout = new[] { new loadScreenOptions {
			curGUIskin = Skin("loadingImage"), loadScreenText = "Loading",
			loadLayout = PerScreen(() => new loadScreenSetup { buttonWidth = 400, buttonHeight = 200, buttonPosBufferX = 312, buttonPosBufferY = 284 }) } } } };
		ls.loadFadeInOutMat = new Material();
		ls.loadFadeInOutTexture = Tex("loadFade");
	}

	// ---- messages ----

	// ---- the rocket wheel and its menu cameras ----

	/// <summary>The wheel: eight rockets on a circle of radius 1 (45 degrees a slot). The turning
	/// part starts one slot round, so the rocket at the wheel's angle for index n faces the menu
	/// camera's ray.</summary>
	static GameObject RocketWheel()
	{
		Rocket[] rockets = {
			RocketEntry(0, "Rocket", Rocket.rocketAbility.none, 2, false, 1, "The trusty bottle rocket."),
			RocketEntry(1, "Firework", Rocket.rocketAbility.none, 2.5f, true, 1, "A big bang."),
			RocketEntry(2, "Parachute", Rocket.rocketAbility.parachute, 2, false, 1, "Tap while flying to open the parachute."),
			RocketEntry(3, "Gyro", Rocket.rocketAbility.gyro, 2, false, 2, "Hold a finger while flying to spin."),
			RocketEntry(4, "Eagle", Rocket.rocketAbility.none, 2.5f, false, 1, "Flies further."),
			RocketEntry(5, "Dart", Rocket.rocketAbility.dart, 2.2f, false, 3, "Sticks where it lands."),
			RocketEntry(6, "Comet", Rocket.rocketAbility.none, 3.5f, true, 4, "Out of this world."),
			RocketEntry(7, "Coming Soon!", Rocket.rocketAbility.none, 1, false, 4, "More rockets on the way.") };
		GameObject root = new GameObject("rocketWheel");
		GameObject wheel = Obj("wheel", Vector3.zero, root.transform);
		wheel.transform.localRotation = Quaternion.Euler(0, 360 / rockets.Length, 0);
		rocketSelectionMenu menu = wheel.AddComponent<rocketSelectionMenu>();
		menu.rocketCollectionVisible = rockets;
		menu.radius = 1;
		menu.rocketMenuSparkly = Plain("rocketMenuSparkly");
		menu.rocketMenuBGGlow = Plain("rocketMenuBGGlow");
		return Engine.Prefab(root);
	}

	static Rocket RocketEntry(int index, string name, Rocket.rocketAbility ability, float power, bool locked, int stage, string description)
	{
		Rocket r = new Rocket { name = name, ability = ability, power = power, isLocked = locked, stageAquired = stage, descriptionStr = description };
		GameObject model = RocketModel("rocket" + name, ability == Rocket.rocketAbility.dart);
		// A parachute rocket's second model is its open parachute.
		r.rocket = ability == Rocket.rocketAbility.parachute ? new[] { model, Plain("parachute" + name) } : new[] { model };
		r.particle = new[] { Flame("flame" + name) };
		// Its menu sprite: a small "rocket" target for the menu camera's ray; names differ per slot.
		GameObject sprite = new GameObject("rocketSprite" + index);
		sprite.tag = "rocket";
		sprite.AddComponent<MeshRenderer>().material.mainTexture = Tex("rocketSprite" + name);
		sprite.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
		r.rocketMenuSprites = Engine.Prefab(sprite);
		return r;
	}

	/// <summary>A rocket model; its "rocketCollision" piece sets ropes alight. The dart's model
	/// collides, and sticks through dartCollisionController.</summary>
	static GameObject RocketModel(string name, bool dart)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<MeshRenderer>().material.mainTexture = Tex(name);
		GameObject hit = Obj("rocketCollision", Vector3.zero, go.transform);
		BoxCollider box = hit.AddComponent<BoxCollider>();
		box.size = new Vector3(0.6f, 0.6f, 0.6f);
		box.isTrigger = true;
		if (dart)
		{
			// The dart's tip reaches past the weasel, so it meets things first.
			go.AddComponent<BoxCollider>().size = new Vector3(1.4f, 1.4f, 1);
			go.AddComponent<dartCollisionController>();
		}
		return Engine.Prefab(go);
	}

	/// <summary>A rocket's flame: particles off until the rocket fires, turned with the rocket.</summary>
	static GameObject Flame(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<ParticleEmitter>().emit = false;
		go.AddComponent<ParticleAnimator>().colorAnimation = new[] { Color.white, new Color(1, 0.8f, 0.3f, 1), new Color(1, 0.5f, 0, 1), Color.red, Color.clear };
		go.AddComponent<rocketStream>();
		return Engine.Prefab(go);
	}

	/// <summary>A prefab that only shows something (a renderer).</summary>
	static GameObject Plain(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<MeshRenderer>().material.mainTexture = Tex(name);
		return Engine.Prefab(go);
	}

	/// <summary>A prefab of particles (off).</summary>
	static GameObject Particles(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<ParticleEmitter>().emit = false;
		return Engine.Prefab(go);
	}

	static GameObject RocketCamera(string name, float depth)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<Camera>().depth = depth;
		return go;
	}

	/// <summary>The rocket menu's GUI camera: Back (top left), Accept (bottom right), the rocket's
	/// name (top middle) and description (bottom middle).</summary>
	static GameObject RocketMenu2DCam()
	{
		GameObject go = RocketCamera("rocketMenu2DCam", 2);
		rocketSelectionCamController c = go.AddComponent<rocketSelectionCamController>();
		c.rocketMenuSettings = Menu(() => new[] {
			Grid(1, 1, 150, 80, 20, 20, FullScreen(), Btn("back", Skin("rocketBack"))),
			Grid(1, 1, 170, 80, 834, 668, FullScreen(), Btn("accept", Skin("rocketAccept"))),
			Grid(1, 1, 400, 60, 312, 40, FullScreen(), Btn("name", MenuScene.FontSkin("rocketNameFont"))),
			Grid(1, 1, 500, 100, 262, 600, FullScreen(), Btn("description", MenuScene.FontSkin("rocketDescriptionFont"))) });
		c.rocketMenuBG = Plain("rocketMenuBG");
		c.rocketMenuCloud = Plain("rocketMenuCloud");
		return Engine.Prefab(go);
	}

	// ---- the camera, the weasel and the level's pieces ----

	static Transform LevelCamera(Vector3 weasel)
	{
		GameObject go = Obj("Main Camera", new Vector3(weasel.x, weasel.y, -10), null);
		go.tag = "MainCamera";
		go.AddComponent<Camera>().orthographicSize = 10;
		go.AddComponent<cameraMain>();
		return go.transform;
	}

	/// <summary>The weasel at rest on its start, its rocket, the start and the flight circle
	/// (nearer the camera than the weasel, so a touch on the weasel finds it first).</summary>
	static void Weasel(Vector3 at, Transform cam)
	{
		GameObject w = Obj("rocketWeasel", at, null);
		w.tag = "Player";
		w.AddComponent<BoxCollider>();
		w.AddComponent<Rigidbody>().Sleep();
		w.AddComponent<objectActivityController>();
		characterController cc = w.AddComponent<characterController>();
		cc.camPos = cam;
		cc.flightArrowObj = FlightArrow("flightArrow", "flightArrowFillScaleSpot", "flightArrowFill", null);
		cc.lastFlightArrowObj = FlightArrow("lastFlightArrow", "lastFlightArrowFillScaleSpot", "lastFlightArrowFill", "lastFlightArrowFrame");
		GameObject blast = Particles("rocketStartBlast");
		blast.AddComponent<ParticleAnimator>();
		cc.rocketStartBlast = blast;
		GameObject skid = Obj("dirtSkid", at + new Vector3(0, -0.5f, 0), w.transform);
		skid.AddComponent<ParticleEmitter>();
		cc.dirtSkid = skid;
		GameObject holder = Obj("rocket", at, w.transform);
		holder.AddComponent<rocketController>().rocketParticle = Obj("rocketParticle", at + new Vector3(-0.6f, 0, 0), holder.transform).transform;

		GameObject start = Obj("startingPoint", at + new Vector3(0, -0.9f, 0), null);
		start.tag = "startingPoint";
		start.AddComponent<BoxCollider>().size = new Vector3(3, 1, 1);
		GameObject circle = Obj("flightCircle", at + new Vector3(0, 0, -1), null);
		circle.tag = "flightCircle";
		SphereCollider sc = circle.AddComponent<SphereCollider>();
		sc.radius = 1.5f;
		sc.isTrigger = true;
	}

	/// <summary>An arrow prefab: a fill sprite under a scale spot. The live arrow carries
	/// flightArrowController; the ghost of the last flight has a frame and keeps what it is
	/// given.</summary>
	static GameObject FlightArrow(string name, string scaleSpot, string fill, string frame)
	{
		GameObject go = new GameObject(name);
		GameObject spot = Obj(scaleSpot, Vector3.zero, go.transform);
		spot.transform.localScale = new Vector3(3, 1, 1);
		Obj(fill, new Vector3(0.5f, 0, 0), spot.transform).AddComponent<MeshRenderer>().material.mainTexture = Tex(fill);
		if (frame != null) Obj(frame, Vector3.zero, go.transform).AddComponent<MeshRenderer>().material.mainTexture = Tex(frame);
		else go.AddComponent<flightArrowController>();
		return Engine.Prefab(go);
	}

	static void Ground(Vector3 at, Vector3 size)
	{
		GameObject g = Obj("ground", at, null);
		g.tag = "ground";
		g.AddComponent<BoxCollider>().size = size;
	}

	/// <summary>An object of a tag that the weasel reacts to.</summary>
	static void Block(string name, string tag, Vector3 at, Vector3 size)
	{
		GameObject g = Obj(name, at, null);
		g.tag = tag;
		g.AddComponent<BoxCollider>().size = size;
		g.AddComponent<MeshRenderer>().material.mainTexture = Tex(name);
	}

	/// <summary>A cage (it counts as a wall to the weasel) holding a friend at rest, whose sprite
	/// is the child renderer.</summary>
	static void Cage(Vector3 at, string friend)
	{
		GameObject cage = Obj("cage", at, null);
		cage.tag = "wall";
		cage.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
		cage.AddComponent<cageController>().curFriend = friend;
		GameObject f = Obj("friend" + friend, at, cage.transform);
		f.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 0.8f);
		f.AddComponent<Rigidbody>().Sleep();
		f.AddComponent<Animation>();
		friendController fc = f.AddComponent<friendController>();
		fc.friendTextures = new[] { Tex("friendRaccoonSpriteSheet"), Tex("friendTabbyCatSpriteSheet") };
		fc.jumpHeightMin = 250;
		fc.jumpHeightMax = 350;
		fc.friendParticles = new[] { Particles("friendHappy") };
		Obj("friendSprite", at, f.transform).AddComponent<MeshRenderer>();
	}

	static void Chicken(Vector3 at, Transform cam)
	{
		GameObject c = Obj("chicken", at, null);
		BoxCollider box = c.AddComponent<BoxCollider>();
		box.isTrigger = true;
		scoreCounter sc = c.AddComponent<scoreCounter>();
		sc.featherExplosion = Particles("featherExplosion").transform;
		sc.dustCloud = Particles("dustCloud").transform;
		sc.camPos = cam;
	}

	/// <summary>The swipe hint: a hand that points from near the weasel along a flick.</summary>
	static void SwipeHint(Vector3 weasel)
	{
		GameObject go = Obj("swipeTutorial", weasel + new Vector3(1, 1, -2), null);
		go.AddComponent<Animation>();
		go.AddComponent<swipeTutorial>();
		GameObject hand = Obj("swipeHand", go.transform.position, go.transform);
		Obj("handPointerSpot", go.transform.position, hand.transform).AddComponent<MeshRenderer>().material.mainTexture = Tex("swipeHand");
	}

	/// <summary>The aiming camera with its swipe sprite, and a background camera that follows the
	/// main one at half its movement.</summary>
	static void HelperCameras(Transform cam)
	{
		GameObject target = Obj("targetCam", cam.position, null);
		target.AddComponent<Camera>().orthographicSize = 10;
		target.AddComponent<targetCam>().swipeSprite = Plain("swipeSprite");
		GameObject back = Obj("parallaxCam", cam.position, null);
		back.AddComponent<Camera>().orthographicSize = 10;
		parallaxCam p = back.AddComponent<parallaxCam>();
		p.target = cam;
		p.camVelocity = 2;
	}

	// ---- props ----

	/// <summary>A rope from a fixed anchor down to a weight that hangs on it.</summary>
	static void RopeWithWeight(Vector3 anchor, Vector3 weightAt)
	{
		GameObject rope = Obj("rope", anchor, null);
		rope.AddComponent<Rigidbody>().isKinematic = true;
		rope.AddComponent<LineRenderer>();
		rope.AddComponent<objectActivityController>();
		GameObject weight = Obj("weight", weightAt, null);
		ropeMaker rm = rope.AddComponent<ropeMaker>();
		rm.endTarget = weight.transform;
		rm.isRope = true;
		rm.ropeTexture = new Material { mainTexture = Tex("rope") };
		rm.burninator = Particles("ropeFire");
		weight.AddComponent<BoxCollider>();
		weight.AddComponent<Rigidbody>().isKinematic = true;
		weight.AddComponent<HingeJoint>().connectedBody = rope.rigidbody;
		weightController wc = weight.AddComponent<weightController>();
		wc.heldByRope = true;
		wc.weightIsHeld = true;
		wc.weightHolder = rope;
	}

	/// <summary>A pig (the tap target) whose burp pushes up through its stream.</summary>
	static void PigPusher(Vector3 at)
	{
		GameObject pig = Obj("pig", at, null);
		pig.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
		pig.AddComponent<Animation>();
		GameObject stream = Obj("pigPush", at + new Vector3(0, 3, 1), pig.transform);
		BoxCollider box = stream.AddComponent<BoxCollider>();
		box.size = new Vector3(2, 4, 1);
		box.isTrigger = true;
		pushDirectionController push = stream.AddComponent<pushDirectionController>();
		push.thisPusher = pushDirectionController.pushType.pig;
		push.animSource = pig;
		GameObject burp = Obj("burpParticles", at + new Vector3(0, 1, 0), pig.transform);
		burp.AddComponent<ParticleEmitter>().emit = false;
		push.pushParticles = burp;
		push.pushSpeed = 20;
		push.totalPushTime = 3;
	}

	static void Spring(Vector3 at)
	{
		GameObject s = Obj("spring", at, null);
		s.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1, 1);
		s.AddComponent<springScript>();
	}
}
