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
	/// the top of its arc. Left of the start: a rope holding a weight over a button, a claw holding
	/// an anvil over a see-saw and grass, a lighter beside the start; under the ground: a pig whose
	/// burp reaches a rope on a swinging slider, and a pig, a sheep and a hedgehog mound with their
	/// props.</summary>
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
		RopeWithWeight(new Vector3(-7.3f, 9, 0), new Vector3(-7.3f, 2, 0), "weight", 1, null);
		Button(new Vector3(-7.3f, -2.75f, 0));
		ClawAnvilSeeSaw(-11);
		Lighter(new Vector3(-2, -1.8f, 0));
		FireCorner(new Vector3(-11, -9.5f, 0));
		PigCorner(new Vector3(4, -9.5f, 0));
		Sheep(new Vector3(8.5f, -8.5f, 0));
		HedgehogMound(new Vector3(11.5f, -9.2f, 0));
		SwipeHint(Vector3.zero);
		HelperCameras(cam);
	}

	/// <summary>s1lvl2: the cage stands far to the right; a metal crate above, a platform and a
	/// wall ahead, spikes behind, a kill volume under the ground; and the other parts' scripts.
	/// Under the ground to the right: a slider that moves a pad, a cannon, a squirrel, and along a
	/// flick down and right a silo, a beehive, a spring and an ox; further off a swinging board, a
	/// vulture, a flying chicken, a balloon and a pond.</summary>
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
		SliderWithPad(new Vector3(10.5f, -6.5f, 0), new Vector3(20, -8, 0));
		Cannon(new Vector3(12.3f, -9.3f, 0));
		Squirrel(new Vector3(10, -9.3f, 0));
		Silo(new Vector3(8.6f, -10.7f, 0), new Vector3(7, -14.5f, 0));
		Beehive(new Vector3(10.5f, -14.1f, 0));
		Spring(new Vector3(11.5f, -16.8f, 0));
		Ox(new Vector3(13.5f, -20.1f, 0));
		AutoSlider("swingBoard", new Vector3(20, -14, 0), 2);
		Vulture(new Vector3(24, -12, 0));
		FlyingChicken(new Vector3(27, -8, 0));
		Balloon(new Vector3(17, -12, 0));
		Pond(new Vector3(22, -20, 0));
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
		// Pause buttons end their buffer short of their cell's far edge: a column of five at x 20,
		// y 10 + 120 n; unpause at (20, 640).
		gs.pauseMenuSettings = Menu(() => new[] {
			Grid(1, 1, 227, 768, 0, 0, new Rect(0, 0, 227, 768), Btn("panel", Skin("pausePanel"))),
			Grid(5, 1, 180, 80, 27, 30, new Rect(0, 0, 227, 600),
				Btn("home", Skin("homeButton")), Btn("levelSelect", Skin("levelSelectButton")), Btn("yearbookMenu", Skin("yearbookButton")),
				Btn("leaderboards", Skin("leaderboardsButton")), Btn("achievements", Skin("achievementsButton"))),
			Grid(1, 1, 180, 80, 27, 20, new Rect(0, 620, 227, 120), Btn("unpause", Skin("unpauseButton"))) });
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
		ParticleEmitter pe = go.AddComponent<ParticleEmitter>();
		pe.emit = false;
		pe.minEmission = pe.maxEmission = 30;
		go.AddComponent<ParticleAnimator>().colorAnimation = new[] { Color.white, new Color(1, 0.8f, 0.3f, 1), new Color(1, 0.5f, 0, 1), Color.red, Color.clear };
		go.AddComponent<rocketStream>();
		particleEffect02 sway = go.AddComponent<particleEffect02>();
		sway.curveSpeed = 0.5f;
		sway.rotateSpeed = 0.2f;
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

	/// <summary>The swipe hint: a hand that points from near the weasel along a flick. Its clips
	/// hand on from switching on, through idling and moving the hand in place, to the swipe; the
	/// off clip ends by hiding it.</summary>
	static void SwipeHint(Vector3 weasel)
	{
		GameObject go = Obj("swipeTutorial", weasel + new Vector3(1, 1, -2), null);
		go.AddComponent<Animation>();
		Clip(go, "tutorialOn", "TurnOn");
		Clip(go, "tutorialOnIdle", "PutHandInPlace");
		Clip(go, "tutorialHandInPlace", "GetStartPos", "SetSwipeTutorial");
		Clip(go, "tutorialOff", "TurnOff");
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

	static GameObject Box(string name, Vector3 at, Vector3 size, Transform parent)
	{
		GameObject go = Obj(name, at, parent);
		go.AddComponent<BoxCollider>().size = size;
		go.AddComponent<MeshRenderer>().material.mainTexture = Tex(name);
		return go;
	}

	static GameObject Trigger(string name, Vector3 at, Vector3 size, Transform parent)
	{
		GameObject go = Obj(name, at, parent);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = true;
		return go;
	}

	static Rigidbody Body(GameObject go, float mass, bool kinematic)
	{
		Rigidbody rb = go.AddComponent<Rigidbody>();
		rb.mass = mass;
		rb.isKinematic = kinematic;
		return rb;
	}

	/// <summary>A particle emitter in the scene, off until its script turns it on; its particles rise.</summary>
	static GameObject Emitter(string name, Vector3 at, Transform parent, float rise)
	{
		GameObject go = Obj(name, at, parent);
		ParticleEmitter pe = go.AddComponent<ParticleEmitter>();
		pe.emit = false;
		pe.worldVelocity = new Vector3(0, rise, 0);
		return go;
	}

	static GameObject SoundOf(string name, Transform parent)
	{
		GameObject go = Obj(name, parent.position, parent);
		go.AddComponent<AudioSource>();
		return go;
	}

	/// <summary>A rope from a fixed anchor down to a weight that hangs on it; ropeMaker builds a
	/// piece for every 1 / ropeJoints units.</summary>
	static GameObject RopeWithWeight(Vector3 anchor, Vector3 weightAt, string weightName, float joints, Transform parent)
	{
		GameObject rope = Obj(parent == null ? "rope" : "ropeStarterNew", anchor, parent);
		rope.AddComponent<Rigidbody>().isKinematic = true;
		rope.AddComponent<LineRenderer>();
		rope.AddComponent<objectActivityController>();
		GameObject weight = Box(weightName, weightAt, new Vector3(0.8f, 0.8f, 0.8f), null);
		ropeMaker rm = rope.AddComponent<ropeMaker>();
		rm.endTarget = weight.transform;
		rm.isRope = true;
		rm.ropeJoints = joints;
		rm.ropeTexture = new Material { mainTexture = Tex("rope") };
		rm.burninator = Particles("ropeFire");
		Body(weight, 1, true);
		weight.AddComponent<HingeJoint>().connectedBody = rope.rigidbody;
		weight.AddComponent<objectActivityController>();
		weightController wc = weight.AddComponent<weightController>();
		wc.heldByRope = true;
		wc.weightIsHeld = true;
		wc.weightHolder = rope;
		return rope;
	}

	/// <summary>A button on the ground, pressed by the weasel or a weight; its press clip ends
	/// with ActivateObject.</summary>
	static void Button(Vector3 at)
	{
		GameObject b = Box("button", at, new Vector3(1.5f, 0.5f, 1), null);
		b.AddComponent<Animation>();
		Clip(b, "buttonPressed", "ActivateObject");
		b.AddComponent<buttonController>().buttonClick = SoundOf("buttonClick", b.transform);
	}

	/// <summary>A claw holding an anvil over a see-saw plank (set rocking at the start) and a patch
	/// of grass; the claw opens once a button is hit, and its clip ends with clawOpened.</summary>
	static void ClawAnvilSeeSaw(float x)
	{
		GameObject claw = Obj("claw", new Vector3(x, 9.5f, 0), null);
		claw.AddComponent<MeshRenderer>().material.mainTexture = Tex("claw");
		claw.AddComponent<Animation>();
		Clip(claw, "clawOpen", "clawOpened");
		claw.AddComponent<clawController>().clawOpen = SoundOf("clawOpen", claw.transform);
		Transform grip = Obj("clawGrip", new Vector3(x, 8.5f, 0), claw.transform).transform;
		GameObject anvil = Box("anvil", grip.position, Vector3.one, null);
		Body(anvil, 5, false);
		anvilController ac = anvil.AddComponent<anvilController>();
		ac.heldByClaw = true;
		ac.anvilIsHeld = true;
		ac.anvilHolder = grip;

		GameObject plank = Box("seeSawPlank", new Vector3(x, 3, 0), new Vector3(3, 0.4f, 3), null);
		Rigidbody rb = Body(plank, 1, false);
		rb.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
		rb.angularDrag = 10;
		plank.AddComponent<seeSawScript>().seeSawSound = SoundOf("seeSawCreak", plank.transform);
		startingJoltController jolt = plank.AddComponent<startingJoltController>();
		jolt.randRotMin = 100;
		jolt.randRotMax = 150;
		Box("grass", new Vector3(x, -2.5f, 0), new Vector3(3, 1, 3), null);
	}

	/// <summary>A lighter beside the start (a trigger, so the dart passes it): a rocket's flame
	/// lights it, and it burns for three seconds.</summary>
	static void Lighter(Vector3 at)
	{
		GameObject lighter = Trigger("lighter", at, Vector3.one, null);
		Body(lighter, 1, true);
		lighter.AddComponent<objectActivityController>();
		burnableObjectController b = lighter.AddComponent<burnableObjectController>();
		b.lighterBurn = Emitter("lighterFlame", at + new Vector3(0, 0.5f, 0), lighter.transform, 2);
		b.timeBeforeSnuffOut = 3;
	}

	/// <summary>Under the ground: a pig whose burp rises, swaying, into a rope that hangs a heavy
	/// weight from a swinging slider, and into a timber block.</summary>
	static void FireCorner(Vector3 at)
	{
		GameObject pig = PigPusher("pigFire", at, 0.05f, 4);
		GameObject burp = pig.GetComponentInChildren<pushDirectionController>().pushParticles;
		ParticleEmitter pe = burp.particleEmitter;
		pe.minEmission = pe.maxEmission = 30;
		pe.minEnergy = pe.maxEnergy = 2;
		particleEffect01 sway = burp.AddComponent<particleEffect01>();
		sway.curveSpeed = 1;
		sway.rotateSpeed = 0.2f;
		sway.particleAmp = 1.2f;
		sway.particleFreq = 0.5f;
		Box("timber", at + new Vector3(0.5f, 2, 0), new Vector3(0.6f, 0.6f, 1), null).AddComponent<timber>().changeSpeed = 0.5f;
		GameObject slider = AutoSlider("ropeSlider", at + new Vector3(0, 5, 0), 0.3f);
		RopeWithWeight(slider.transform.position, at + new Vector3(0, 1.1f, 0), "weight50", 1.5f, slider.transform);
	}

	/// <summary>A pig (the tap target) whose burp pushes up through its stream.</summary>
	static GameObject PigPusher(string name, Vector3 at, float pushSpeed, float streamHeight)
	{
		GameObject pig = Box(name, at, new Vector3(2, 1, 1), null);
		pig.AddComponent<Animation>();
		GameObject stream = Trigger("pigPush", at + new Vector3(0, 0.5f + streamHeight / 2, 0), new Vector3(2, streamHeight, 1), pig.transform);
		pushDirectionController push = stream.AddComponent<pushDirectionController>();
		push.thisPusher = pushDirectionController.pushType.pig;
		push.animSource = pig;
		push.pushParticles = Emitter("burpParticles", at + new Vector3(0, 0.5f, 0), pig.transform, 3);
		push.pushSpeed = pushSpeed;
		push.totalPushTime = 3;
		return pig;
	}

	/// <summary>Under the ground: a pig whose burp lifts a wagon wheel into an accelerator pad and
	/// a fire cracker (hung on a hinge) up into the ground, where it bursts.</summary>
	static void PigCorner(Vector3 at)
	{
		PigPusher("pig", at, 20, 2);
		GameObject wheel = Box("wagonWheel", at + new Vector3(-0.5f, 1.5f, 0), new Vector3(0.8f, 0.8f, 0.8f), null);
		Body(wheel, 1, true);
		wheel.AddComponent<objectActivityController>();
		wheel.AddComponent<wagonWheelController>();

		GameObject cracker = Box("fireCracker", at + new Vector3(0.5f, 1.9f, 0), new Vector3(0.5f, 0.5f, 0.5f), null);
		Body(cracker, 0.1f, false);
		cracker.AddComponent<HingeJoint>();
		breakScript bs = cracker.AddComponent<breakScript>();
		bs.shrapnelTotal = 3;
		GameObject shrapnel = new GameObject("shrapnel");
		shrapnel.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
		shrapnel.AddComponent<Rigidbody>();
		shrapnel.AddComponent<shrapnelBlast>();
		bs.shrapnel = Engine.Prefab(shrapnel);

		GameObject pad = Trigger("acceleratorPad", at + new Vector3(-0.7f, 3.5f, 0), new Vector3(1.4f, 1, 1), null);
		pad.transform.eulerAngles = new Vector3(0, 0, 90);
		pushDirectionController push = pad.AddComponent<pushDirectionController>();
		push.thisPusher = pushDirectionController.pushType.accelerator;
		push.pushSpeed = 300;
	}

	/// <summary>A sheep on a ledge that jumps on a tap; the board on its back bounces a rubber
	/// wheel resting above it.</summary>
	static void Sheep(Vector3 at)
	{
		Box("sheepLedge", at + new Vector3(0, -1, 0), new Vector3(3, 1, 1), null).tag = "ground";
		GameObject sheep = Box("sheep", at, new Vector3(1.5f, 1, 1), null);
		sheep.AddComponent<Animation>();
		pushDirectionController push = sheep.AddComponent<pushDirectionController>();
		push.thisPusher = pushDirectionController.pushType.sheep;
		push.pushSpeed = 30;
		Box("sheepBack", at + new Vector3(0, 0.6f, 0), new Vector3(1, 0.2f, 1), sheep.transform).AddComponent<bounceController>();
		sheep.AddComponent<Rigidbody>().Sleep();

		GameObject wheel = Box("wheelRubber", at + new Vector3(0, 1.3f, 0), new Vector3(0.6f, 0.6f, 0.6f), null);
		wheel.AddComponent<objectActivityController>();
		wheel.AddComponent<wagonWheelController>();
		wheel.AddComponent<Rigidbody>().Sleep();
	}

	/// <summary>A hedgehog mound that launches its hedgehog every four seconds, up to a frog's
	/// tongue tip.</summary>
	static void HedgehogMound(Vector3 at)
	{
		GameObject hedgehog = Box("hedgehog", at, new Vector3(0.5f, 0.5f, 0.5f), null);
		hedgehog.AddComponent<Rigidbody>().Sleep();
		pushDirectionController mound = Trigger("hedgehogMound", at, new Vector3(1.5f, 1, 1), null).AddComponent<pushDirectionController>();
		mound.thisPusher = pushDirectionController.pushType.hedgeHogMound;
		mound.hedgeHog = hedgehog;
		mound.pushSpeed = 400;
		mound.pushDelay = 8;
		GameObject tip = Trigger("frogTongueTip", at + new Vector3(0, 2.7f, 0), new Vector3(0.8f, 0.8f, 1), null);
		Body(tip, 1, true);
		tip.AddComponent<frogTongueTip>();
	}

	/// <summary>A bar the finger drags along x between 9.5 and 12.5 units; its hit box sits in
	/// front. The bar moves an accelerator pad by as much, toward a wood plank hung on a
	/// hinge.</summary>
	static void SliderWithPad(Vector3 at, Vector3 padAt)
	{
		GameObject bar = Obj("sliderBar", at, null);
		bar.AddComponent<MeshRenderer>().material.mainTexture = Tex("sliderBar");
		sliderControls sc = bar.AddComponent<sliderControls>();
		sc.moveOnX = true;
		sc.minMove = at.x - 1;
		sc.maxMove = at.x + 2;
		sc.maxTimeAway = 1;
		sc.slideBackSpeed = 4;
		sc.sliderHitBox = Box("sliderHitBox", at, new Vector3(1.5f, 1, 1), null);
		sc.dottedLine = Obj("dottedLine", at, null);
		sc.dottedLine.AddComponent<MeshRenderer>().material.mainTexture = Tex("dottedLine");

		GameObject pad = Trigger("accelerator", padAt, Vector3.one, null);
		pad.AddComponent<acceleratorController>().acceleratorSpeed = 100;
		targetTransformController t = bar.AddComponent<targetTransformController>();
		t.thisTransform = t.targetTransform = targetTransformController.transformType.position;
		t.thisTransformAxis = t.targetTransformAxis = targetTransformController.axis.x;
		t.targetTransformObj = pad;
		t.targetTransformMin = padAt.x - 1;
		t.targetTransformMax = padAt.x + 2;
		t.magnitudeDivider = 1;
		t.axisDirection = 1;

		GameObject plank = Box("woodPlank", padAt + new Vector3(2, 0, 0), new Vector3(1, 2, 1), null);
		Body(plank, 1, false);
		plank.AddComponent<HingeJoint>().breakForce = 20;
		plank.AddComponent<woodPlankController>();
	}

	/// <summary>A cannon: a tap fires a ball from the top of its barrel, which swings between
	/// upright and 30 degrees; a gopher stands in the way and leaves when hit.</summary>
	static void Cannon(Vector3 at)
	{
		GameObject cannon = Box("cannon", at, Vector3.one, null);
		GameObject barrel = Obj("cannonPivot", at, cannon.transform);
		pivotController pivot = barrel.AddComponent<pivotController>();
		pivot.doesThisRotate = true;
		pivot.pivotSpeed = 60;
		pivot.minAngle = 0;
		pivot.maxAngle = 30;
		pivot.timeBetweenRotations = 1;
		plungerController p = cannon.AddComponent<plungerController>();
		p.cannonPivot = barrel;
		p.launchSpot = Obj("launchSpot", at + new Vector3(0, 1, 0), barrel.transform).transform;
		p.launchSpeed = 8;
		GameObject ball = new GameObject("ball01");
		ball.AddComponent<SphereCollider>().radius = 0.25f;
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<projectileController>().lifeTime = 2;
		p.ball = Engine.Prefab(ball);

		GameObject gopher = Box("gopher", at + new Vector3(0, 1.8f, 0), new Vector3(0.8f, 0.8f, 1), null);
		gopher.AddComponent<sceneExitController>().exitPuff = Particles("exitPuff");
	}

	/// <summary>A squirrel in its house: a tap swings its hammer (the clip calls HammerSwingSound
	/// and ReturnToIdle).</summary>
	static void Squirrel(Vector3 at)
	{
		GameObject sq = Box("squirrel", at, new Vector3(1.2f, 1.2f, 1), null);
		sq.AddComponent<Animation>();
		Clip(sq, "squirrelHammerSwing", "HammerSwingSound", "ReturnToIdle");
		sq.AddComponent<squirrelController>();
	}

	/// <summary>A silo whose lever the weasel pulls by flying through it; corn pours from the
	/// spout and, three seconds on, the pile below grows.</summary>
	static void Silo(Vector3 lever, Vector3 pile)
	{
		GameObject silo = Trigger("silo", lever, new Vector3(1.5f, 1.5f, 1), null);
		silo.AddComponent<objectActivityController>();
		siloController sc = silo.AddComponent<siloController>();
		GameObject corn = Particles("siloCorn");
		corn.particleEmitter.worldVelocity = new Vector3(0, -2, 0);
		sc.siloParticle = corn;
		sc.particleLocator = Obj("siloSpout", pile + new Vector3(0, 2, 0), silo.transform).transform;
		sc.leverAnim = Obj("siloLever", lever, silo.transform);
		sc.leverAnim.AddComponent<Animation>();
		GameObject p = Obj("cornPile", pile, null);
		p.transform.localScale = new Vector3(2, 1, 1);
		p.AddComponent<MeshRenderer>().material.mainTexture = Tex("cornPile");
		p.AddComponent<cornPileController>();
	}

	static void Beehive(Vector3 at)
	{
		GameObject hive = Box("beehive", at, new Vector3(1.2f, 1.2f, 1), null);
		GameObject swarm = Obj("beeSwarm", at, hive.transform);
		swarm.AddComponent<Animation>();
		hive.AddComponent<beehiveController>().beeHiveAnim = swarm;
	}

	/// <summary>A spring with its top resting on it: the weasel squashes the spring, and the top,
	/// pushed past its limit, springs up.</summary>
	static void Spring(Vector3 at)
	{
		Box("spring", at, new Vector3(1.5f, 1, 1), null).AddComponent<springScript>();
		GameObject top = Box("springTop", at + new Vector3(0, 0.75f, 0), new Vector3(1.2f, 0.5f, 1), null);
		top.AddComponent<springTop>().stretchLimit = 0.01f;
		top.AddComponent<Rigidbody>().Sleep();
	}

	static void Ox(Vector3 at) { Box("ox", at, new Vector3(1.2f, 1.2f, 1), null).AddComponent<oxController>(); }

	/// <summary>A board that swings along x on its own.</summary>
	static GameObject AutoSlider(string name, Vector3 at, float amp)
	{
		GameObject go = Obj(name, at, null);
		go.AddComponent<MeshRenderer>().material.mainTexture = Tex(name);
		sliderAutoControls s = go.AddComponent<sliderAutoControls>();
		s.slideOnX = true;
		s.slideAmp = amp;
		s.slideFreq = 0.5f;
		s.slideSpeed = 1;
		return go;
	}

	/// <summary>A vulture flying round a circle of 20 points, laughing at the first.</summary>
	static void Vulture(Vector3 at)
	{
		GameObject v = Obj("vulture", at, null);
		v.AddComponent<Animation>();
		pathMoverController pm = v.AddComponent<pathMoverController>();
		pm.pathRadius = 2;
		pm.lineLength = 20;
		pm.moveSpeed = 5;
		pm.movingPiece = Box("vultureCollision", at, new Vector3(1, 0.6f, 1), v.transform);
	}

	static void FlyingChicken(Vector3 at)
	{
		GameObject c = Obj("chickenFlying", at, null);
		c.AddComponent<Animation>();
		npcController npc = c.AddComponent<npcController>();
		npc.moveSpeed = 1;
		npc.amp = 0.5f;
		npc.freq = 0.5f;
	}

	static void Balloon(Vector3 at) { Box("balloon", at, new Vector3(1, 1.4f, 1), null).AddComponent<balloonController>(); }

	/// <summary>A pond that lifts what is in it (a trigger with a still body), with a log
	/// under the surface.</summary>
	static void Pond(Vector3 at)
	{
		GameObject water = Trigger("water", at, new Vector3(4, 2, 1), null);
		Body(water, 1, true);
		water.AddComponent<waterController>().waterBouyancy = 2;
		Box("log", at + new Vector3(0, -0.6f, 0), new Vector3(1, 0.4f, 1), null);
	}
}
