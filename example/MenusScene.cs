// The menus scene (0), the yearbook scene (1) and the "loadScreen" scene, built in code with the
// inspector values their scripts read. Places and sizes are GUI pixels (y down) of the 1024x768
// reference screen; the same layouts serve the three screen sizes.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using static Scenes;

public static partial class Scenes
{
	static void Menus() { MenuScene.Menus(); }
	static void Yearbook() { MenuScene.Yearbook(); }
	static void LoadScreen() { MenuScene.LoadScreen(); }
}

public static class MenuScene
{
	// ---- the scenes ----

	public static void Menus()
	{
		GameObject cam = Obj("Main Camera", new Vector3(0, 0, -10), null);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();

		Obj("OpenFeint", Vector3.zero, null).AddComponent<OpenFeintController>();

		GameObject menu = Obj("menus", Vector3.zero, null);
		GUISkin noGUI = Skin("noGUI");

		menuStates m = menu.AddComponent<menuStates>();
		m.menuIpadGUISkin = Skin("menuBackground");
		m.noGUI = noGUI;
		m.emptySlot = Tex("emptySlot");
		m.fullSlot = Tex("fullSlot");
		m.scrollBackSpeed = 1500;
		m.soundBox = SoundBox();
		m.messageBox = MessageBox();
		m.fontConverter = FontConverter();
		m.etceteraAndroidManager = Prefab("EtceteraAndroidManager", typeof(EtceteraAndroidManager));
		m.mainMenuSettings = Ratio(() => new[] {
			At(312, 40, 400, 250, "stageSelect"),                                              // 0 logo: opens stage select
			Grid(1, 5, 112, 640, 800, 100, 140, 90, 10, 5, "online", "options", "email", "rate", "plus"),
			At(40, 320, 250, 280),                                                             // 2, 3 art boxes
			At(734, 320, 250, 280),
			Skinned(Grid(2, 1, 387, 330, 250, 260, 250, 100, 0, 15, "vote", "buy"), FontSkin("longButton")),
		});
		// Stage buttons sit half a screen apart in the scroll view; the last two are not stages.
		m.stageMenuSettings = Ratio(() => new[] {
			Grid(1, 6, 0, 0, 1024, 768, 400, 300, 56, -100,
				Button("levelSelect01"), Button("levelSelect02", true), Button("levelSelect03", true), Button("levelSelect04", true),
				Button("chooseRocket"), Button("comingSoon", true)),
			At(20, 668, 150, 80),                                                              // back
			At(312, 20, 400, 120),                                                             // wordmark
		});
		m.levelMenuSettings = Ratio(() => new[] {
			Levels(1),
			At(20, 668, 150, 80),                                                              // back
			At(312, 20, 400, 100),                                                             // wordmark
			Levels(2), Levels(3), Levels(4),
			Skinned(At(312, 668, 400, 60), FontSkin("stageTitle")),                            // stage name
		});
		m.chickenCounterSettings = Ratio(() => new[] {
			At(780, 20, 224, 90),
			Skinned(At(850, 40, 140, 50), FontSkin("chickenCounterFont")),
			At(790, 35, 50, 50),                                                               // icon
		});

		subMenuStates s = menu.AddComponent<subMenuStates>();
		s.androidStore = Prefab("IABAndroidManager", typeof(IABAndroidManager));
		s.gameCenter = Prefab("GameCenterManager", typeof(GameCenterManager));
		s.optionMenuSettings = Ratio(() => new[] {
			At(212, 134, 600, 500),
			Grid(2, 2, 262, 184, 500, 400, 200, 150, 25, 25, "info", "help", "movie", "sound"),
			At(20, 668, 150, 80),
		});
		// Layouts 3 to 5 are also the OpenFeint prompt.
		s.creditsMenuSettings = Ratio(() => new[] {
			At(20, 668, 150, 80),                                                              // back
			Skinned(At(854, 668, 150, 80), FontSkin("longButton")),                            // Reset Game
			Skinned(At(212, 20, 600, 640), FontSkin("creditsFont")),                           // scroll view
			At(262, 234, 500, 300),                                                            // dialog box
			Skinned(At(287, 254, 450, 100), FontSkin("errorGameCenter")),                      // its question
			Skinned(Grid(1, 2, 287, 384, 450, 120, 200, 100, 12, 10, "yes", "no"), FontSkin("longButton")),
		});
		s.credits = new creditLayout {
			background = Skin("creditsBackground"),
			creditSections = new[] {
				Credit("design", "Game Design", "The weasel crew"),
				Credit("art", "Art and Sound", "Placeholder art, blank sounds\nThanks for playing!"),
			},
		};
		s.tutorialMenuSettings = Ratio(() => new[] {
			At(20, 668, 150, 80),                                                              // back
			Skinned(At(452, 20, 120, 40), FontSkin("tutorialFont")),                           // "i/n"
		});
		s.tutorials = new tutorialLayout { background = Skin("tutorialBackground"), frames = new[] { Frame("tutorial1"), Frame("tutorial2"), Frame("tutorial3") } };
		s.buyMenuSettings = Ratio(() => new[] {
			At(212, 134, 600, 500),
			Skinned(Grid(1, 2, 262, 334, 500, 120, 220, 100, 15, 10, "buy", "getTran"), FontSkin("longButton")),
			At(20, 668, 150, 80),                                                              // back to the main menu
			Skinned(At(262, 184, 500, 120), FontSkin("errorGameCenter")),                      // message
			At(412, 484, 200, 100),                                                            // OK
		});
		s.rateMenuSettings = Ratio(() => new[] {
			At(212, 134, 600, 500),
			Skinned(Grid(1, 2, 262, 434, 500, 120, 220, 100, 15, 10, "rate", "later"), FontSkin("longButton")),
		});

		menu.AddComponent<androidMarket>();
		AddKeyHandler(menu, noGUI);
		AddLoadScreen(menu);
	}

	public static void Yearbook()
	{
		GameObject cam = Obj("Main Camera", new Vector3(0, 0, -10), null);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();

		GameObject book = Obj("yearbook", Vector3.zero, null);
		yearbookMenu y = book.AddComponent<yearbookMenu>();
		y.yearbookBackground = Tex("yearbookBackground");
		y.yearbookTextBackground = Tex("yearbookTextBackground");
		// One entry per friend message, in the same order (the thumbnails read the friend flags).
		y.yearbookList = new[] {
			Friend("raccoon", "Raccoon", "Freed from the barn cage./nLoves midnight snacks."),
			Friend("tabbycat", "Tabby Cat", "Freed from the coop cage./nNaps in the hay."),
		};
		y.thumbMenuSettings = Ratio(() => new[] {
			At(20, 668, 150, 80),                                                              // back to the level
			Grid(2, 4, 112, 134, 800, 500, 180, 200, 10, 20, "thumbnail"),                     // thumbnails (its skin)
			Skinned(At(312, 20, 400, 80, "Yearbook"), FontSkin("yearbookTitleFont")),          // title (its action is the text)
		});
		y.menuSettings = Ratio(() => {
			menuLayout text = Skinned(At(532, 154, 360, 300), FontSkin("yearbookTextFont"));
			text.buttonSettings[0].optionalGUISkin = FontSkin("yearbookNameFont");
			return new[] { At(20, 668, 150, 80), At(112, 134, 400, 400), text };               // back, picture, name and text
		});
		AddKeyHandler(book, Skin("noGUI"));
		AddLoadScreen(book);
	}

	public static void LoadScreen()
	{
		GameObject cam = Obj("Main Camera", new Vector3(0, 0, -10), null);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		AddLoadScreen(Obj("loadScreen", Vector3.zero, null));
	}

	// ---- the parts ----

	static void AddKeyHandler(GameObject go, GUISkin noGUI)
	{
		androidKeyHandler k = go.AddComponent<androidKeyHandler>();
		k.noGUI = noGUI;
		// Box, question, Quit, Cancel.
		k.exitMessage = new[] { new messageScreenRatio { messageLayout = new[] {
			Note(messageOptions.type.text, "", "", 0, 262, 234, 500, 300),
			Note(messageOptions.type.text, "", "Do you want to quit?", 0, 287, 254, 450, 100),
			Note(messageOptions.type.text, "", "Quit", 0, 299, 394, 200, 100),
			Note(messageOptions.type.text, "", "Cancel", 0, 524, 394, 200, 100),
		} } };
	}

	static void AddLoadScreen(GameObject go)
	{
		loadScreen l = go.AddComponent<loadScreen>();
		l.loadFadeInOutMat = new Material();
		l.loadFadeInOutTexture = Tex("loadFade");
		l.loadScreenSettings = new[] { new loadScreenRatio { name = "loading", loadScreenLayout = new[] { new loadScreenOptions {
			curGUIskin = Skin("loadingImage"),
			loadScreenText = "Loading",
			loadLayout = PerScreen(() => new loadScreenSetup { buttonWidth = 400, buttonHeight = 200, buttonPosBufferX = 312, buttonPosBufferY = 284 }),
		} } } };
	}

	/// <summary>The sound box: one child per sound name the scripts use.</summary>
	static GameObject SoundBox()
	{
		string[] names = { "bgMenu", "bgMusic", "burp", "buttonClick", "cageWoodSmash", "chickenPop", "heavyMetalSound", "hedgehog",
			"hitBalloonNoPop", "hitMetalCageNoBreak", "loseSound", "oxEating", "oxHit", "parachuteDeploy", "rocketFireLoop", "ropeFlame",
			"sheep", "siloCornPour", "squirrel", "tireBoing", "vultureLaugh", "weaselFall", "weaselHitTarget", "weaselRocketLaunch",
			"weaselSmush", "weasel_hurt", "winLevelCombined", "winPop" };
		GameObject box = Obj("soundBox", Vector3.zero, null);
		box.AddComponent<soundController>().visibleSounds = names.Select(n => Sound(n, box.transform)).ToArray();
		return Engine.Prefab(box);
	}

	/// <summary>The message box. Flags start set (still to show); saves overwrite them.</summary>
	public static GameObject MessageBox()
	{
		GameObject box = Obj("messageBox", Vector3.zero, null);
		messageController c = box.AddComponent<messageController>();
		// "newRocket" unlocks its rocket when tapped away; the level-15 note reports an achievement.
		c.tutorialMessageSettings = new[] {
			Msg(messageOptions.type.tutorial, "s1lvl2", "newRocket", 1),
			Msg(messageOptions.type.tutorial, "s1lvl15", "newRocket", 2),
		};
		c.textMessageSettings = new[] { Msg(messageOptions.type.text, "s1lvl1", "Free your friend before the time runs out!", 0, 262, 20, 500, 60) };
		// In the yearbook's order.
		c.friendMessageSettings = new[] {
			Msg(messageOptions.type.friend, "s1lvl1", "Raccoon is locked in a cage! Flick the weasel to free him.", 0),
			Msg(messageOptions.type.friend, "s1lvl2", "Tabby Cat is caged too! Free her!", 1),
		};
		// Shows in play while rocket 0 is fitted, and holds the flick until tapped.
		c.rocketMessageSettings = new[] { Msg(messageOptions.type.rocket, "s1lvl2", "Flick from the circle to launch the rocket.", 0) };
		c.collectableMessageSettings = new messageScreenRatio[0];
		c.achievementMessageSettings = new messageScreenRatio[0];
		return Engine.Prefab(box);
	}

	/// <summary>The font converter: every font and skin it sets; the skins are the shared ones.</summary>
	static GameObject FontConverter()
	{
		GameObject go = Obj("fontConverter", Vector3.zero, null);
		mobileFontConverter f = go.AddComponent<mobileFontConverter>();
		foreach (FieldInfo field in typeof(mobileFontConverter).GetFields())
			if (field.FieldType == typeof(Font)) field.SetValue(f, FontNamed(field.Name));
			else if (field.FieldType == typeof(GUISkin)) field.SetValue(f, FontSkin(field.Name));
		return Engine.Prefab(go);
	}

	static GameObject Prefab(string name, System.Type component)
	{
		GameObject go = Obj(name, Vector3.zero, null);
		go.AddComponent(component);
		return Engine.Prefab(go);
	}

	static readonly Dictionary<string, GUISkin> fontSkins = new Dictionary<string, GUISkin>();

	/// <summary>A skin the font converter sets fonts on (one per name, shared by every scene that
	/// draws with it, as the engine's skin assets are).</summary>
	public static GUISkin FontSkin(string name)
	{
		GUISkin s;
		if (!fontSkins.TryGetValue(name, out s)) fontSkins[name] = s = Skin(name);
		return s;
	}

	// ---- layout helpers ----

	static screenRatio[] Ratio(System.Func<menuLayout[]> layouts) { return PerScreen(() => new screenRatio { buttonLayout = layouts() }); }

	/// <summary>A slot: its skins, the action the script compares, and its second state (locked, muted).</summary>
	static buttonOptions Button(string action, bool secondary = false)
	{
		return new buttonOptions { curGUIskin = Skin(action), optionalGUISkin = Skin(action + "Off"), metaScoreGUIskin = Skin("metaSlot"), secondaryState = secondary, actionToRun = action };
	}

	/// <summary>One box, label or button at a place. Scripts read the place from the buffer or from
	/// the group position, so both hold it.</summary>
	static menuLayout At(float x, float y, float w, float h, string action = "")
	{
		return new menuLayout { row = 1, column = 1, buttonWidth = w, buttonHeight = h, buttonPosBufferX = x, buttonPosBufferY = y,
			GUIGroupPosX = x, GUIGroupPosY = y, GUIGroupSizeX = w, GUIGroupSizeY = h, buttonSettings = new[] { Button(action) } };
	}

	/// <summary>rows x columns buttons of w x h, row by row, in a group at (gx, gy) of gw x gh; the
	/// scripts place each from its cell and the buffer.</summary>
	static menuLayout Grid(int rows, int columns, float gx, float gy, float gw, float gh, float w, float h, float bufX, float bufY, params buttonOptions[] buttons)
	{
		return new menuLayout { row = rows, column = columns, buttonWidth = w, buttonHeight = h, buttonPosBufferX = bufX, buttonPosBufferY = bufY,
			GUIGroupPosX = gx, GUIGroupPosY = gy, GUIGroupSizeX = gw, GUIGroupSizeY = gh, buttonSettings = buttons };
	}

	static menuLayout Grid(int rows, int columns, float gx, float gy, float gw, float gh, float w, float h, float bufX, float bufY, params string[] actions)
	{
		return Grid(rows, columns, gx, gy, gw, gh, w, h, bufX, bufY, actions.Select(a => Button(a)).ToArray());
	}

	static menuLayout Skinned(menuLayout l, GUISkin skin)
	{
		foreach (buttonOptions b in l.buttonSettings) b.curGUIskin = skin;
		return l;
	}

	/// <summary>A stage's 16 level buttons ("sSlvlL", meta slots below each), 8 a row, in a group
	/// of 1024x512 that the level select places a sixth of the screen down. Each button ends its
	/// buffer short of its cell's far corner, and so do the meta slots.</summary>
	static menuLayout Levels(int stage)
	{
		buttonOptions[] levels = new buttonOptions[16];
		for (int i = 0; i < levels.Length; i++)
		{
			levels[i] = Button("s" + stage + "lvl" + (i + 1), i > 0);
			levels[i].hasMetaSlots = true;
		}
		menuLayout l = Grid(2, 8, 0, 128, 1024, 512, 100, 100, 14, 116, levels);
		l.metaWidth = 25; l.metaHeight = 25;
		l.metaScorePosBufferX = 89; l.metaScorePosBufferY = 86;
		l.metaScoreSpacing = 30;
		return l;
	}

	static messageOptions Note(messageOptions.type type, string level, string text, int index, float x, float y, float w, float h)
	{
		return new messageOptions { message = type, curGUIskin = Skin("message"), secondaryState = true, levelToRunOn = level, messageText = text, enumIndex = index,
			messageSettings = PerScreen(() => At(x, y, w, h)) };
	}

	static messageScreenRatio Msg(messageOptions.type type, string level, string text, int index, float x = 212, float y = 184, float w = 600, float h = 400)
	{
		return new messageScreenRatio { messageLayout = new[] { Note(type, level, text, index, x, y, w, h) } };
	}

	static creditSection Credit(string name, string title, string text)
	{
		return new creditSection { name = name, image = Tex("credit_" + name), title = title, text = text };
	}

	static Texture2D Frame(string name)
	{
		Texture2D t = Tex(name);
		t.width = 800;
		t.height = 480;
		return t;
	}

	/// <summary>A yearbook entry: locked thumbnail, then the pictures its page cycles through.</summary>
	static yearbookData Friend(string id, string name, string text)
	{
		return new yearbookData { name = name, text = text, picture = new[] { Tex(id + "Locked"), Tex(id + "1"), Tex(id + "2") } };
	}
}
