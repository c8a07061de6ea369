// The scenes of the game, built in code as the Unity editor would have saved them: only the objects,
// components, links, tags and prefabs the scripts look up or are handed. Art and sounds are blank
// placeholders.
using System;
using System.Linq;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene(0, "main", MainScene);
		Engine.RegisterScene(1, "game", GameScene);
	}

	static AudioClip Clip(string name) => new AudioClip(name, 0.5f);

	/// <summary>
	/// A null parent makes a root object; x and y are local to the parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y, params Type[] components)
	{
		var g = new GameObject(name, components);
		if (parent != null)
			g.transform.SetParent(parent.transform, false);
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// RectTransform goes first in the list so the GameObject constructor makes it the object's
	/// transform.
	/// </summary>
	static GameObject UI(string name, GameObject parent, float x, float y, params Type[] components) =>
		Make(name, parent, x, y, new[] { typeof(RectTransform) }.Concat(components).ToArray());

	static GameObject Inactive(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	static void MakeCamera(GameObject canvas)
	{
		var cam = Make("Main Camera", null, 0, 0, typeof(Camera));
		// Camera.main finds the camera by this tag, and bombscript and reverserScript raycast
		// through it.
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		var script = cam.AddComponent<CameraScript>();
		// One prefab carries objstart, BannerScript and AdScript; the click clip is set on the
		// prefab itself.
		script.levelloader = Engine.Prefab("levelloading", typeof(objstart), typeof(BannerScript), typeof(AdScript));
		script.levelloader.GetComponent<objstart>().Click = Clip("click");
		script.gameAnly = Engine.Prefab("GameAnalytics", typeof(GameAnalytics));
		script.Canvas = canvas;
	}

	// The level picker: a button with two hidden buttons above it.
	static GameObject Picker(GameObject parent, float x, float y)
	{
		var picker = UI("SelectLevel", parent, x, y, typeof(Image), typeof(SelectLevelScript));
		picker.GetComponent<Image>().sprite = new Sprite("selectlevel", 120, 120);
		// Both buttons start hidden, 150 and 300 above the picker.
		Inactive(UI("LastLevel", picker, 0, 150, typeof(Button), typeof(Text))).GetComponent<Text>().text = "LAST LEVEL";
		Inactive(UI("SelectLevel", picker, 0, 300, typeof(Button), typeof(Text))).GetComponent<Text>().text = "SELECT LEVEL";
		return picker;
	}

	static GameObject Sound(string name, GameObject parent, float x, float y)
	{
		var sound = UI(name, parent, x, y, typeof(Image), typeof(AudioSource), typeof(SoundScript));
		sound.GetComponent<SoundScript>().SOn = new Sprite("sound_on", 120, 120);
		sound.GetComponent<SoundScript>().SOff = new Sprite("sound_off", 120, 120);
		return sound;
	}

	static void MainScene()
	{
		var canvas = UI("Canvas", null, 0, 0, typeof(ScaleCanvas));
		MakeCamera(canvas);
		var level = UI("LEVEL", canvas, 0, 300, typeof(Image), typeof(MainMenuScript));
		level.GetComponent<MainMenuScript>().Child = UI("Text", level, 0, 0, typeof(Text));
		UI("HS", canvas, 0, 0, typeof(Image), typeof(HSScript));
		UI("leaderboard", canvas, -360, -600, typeof(Image), typeof(LeaderBoardsScript));
		UI("Rate", canvas, -120, -600, typeof(Image), typeof(RateScript));
		UI("Share", canvas, 120, -600, typeof(Image), typeof(ShareScript));
		Sound("Sound", canvas, 360, -600);
		Picker(canvas, 380, 300);
	}

	static GameObject Prefab(string name, string tag, float width, float height, params Type[] components)
	{
		// The sprite must be set: bombscript and reverserScript read its height in Start to find
		// the screen edge.
		var p = Engine.Prefab(name, new[] { typeof(SpriteRenderer) }.Concat(components).ToArray());
		p.tag = tag;
		p.GetComponent<SpriteRenderer>().sprite = new Sprite(name, width, height);
		return p;
	}

	// A piece: sprite, a box collider of the sprite's size, a sound source and its script.
	static GameObject Piece(string name, string tag, float size, Type script)
	{
		// Collider and sprite share one size, so a tap raycast hits exactly the drawn square.
		var p = Prefab(name, tag, size, size, typeof(BoxCollider2D), typeof(AudioSource), script);
		p.GetComponent<BoxCollider2D>().size = new Vector2(size, size);
		return p;
	}

	static GameObject Mover(string name, string tag, GameObject[] sides, Sprite alternative = null)
	{
		var p = Piece(name, tag, 280, typeof(mover));
		var m = p.GetComponent<mover>();
		m.v_l = sides;
		// open1 and catchme1 both take the alternative sprite; plain movers get null for both.
		m.open1 = m.catchme1 = alternative;
		m.slidingsound = Clip("sliding");
		m.wrongsound = Clip("wrong");
		m.clicksound = Clip("click");
		return p;
	}

	static void GameScene()
	{
		// Prefabs
		var sides = new GameObject[4];
		string[] sideNames = { "beyazsag", "siyahsag", "beyazsol", "siyahsol" };
		// Each mover is handed the same array while it is still being filled, so after the loop
		// all four see all four sides; copies made later clone the full array.
		for (int i = 0; i < 4; i++)
			sides[i] = Mover(sideNames[i], "circles", sides);
		var explosion = Engine.Prefab("explosion", typeof(ParticleSystem), typeof(explosionScript));
		var bomb = Piece("bomb", "others", 280, typeof(bombscript));
		bomb.GetComponent<bombscript>().explosion = explosion;
		var rball = Piece("Rball", "others", 280, typeof(RballScript));
		rball.GetComponent<RballScript>().Rball1 = new Sprite("Rball1", 280, 280);
		var tutorial = Engine.Prefab("tutorial", typeof(RectTransform), typeof(tutorialScript));
		tutorial.GetComponent<tutorialScript>().ClickSound = Clip("click");
		UI("blackArea", tutorial, 0, 0, typeof(Image));
		UI("whiteArea", tutorial, 0, 0, typeof(Image));
		UI("Text", UI("OK", tutorial, 0, -600, typeof(Button)), 0, 0, typeof(Text));

		var canvas = UI("objcanvas", null, 0, 0, typeof(ScaleCanvas));
		MakeCamera(canvas);
		// One object holds the controller, vibration, pause and music source, and is handed to the
		// warning, timer, game-over and next scripts.
		var controller = Make("Controller", null, 0, 0, typeof(ControllerScript), typeof(VibrateObj), typeof(PauseScript), typeof(AudioSource));
		controller.GetComponent<AudioSource>().clip = Clip("music");

		var warning = UI("Warning", canvas, 0, 0, typeof(WarningScript));
		UI("Background", warning, 0, 0);
		var w = warning.GetComponent<WarningScript>();
		w.warningtext = UI("warningtext", warning, 0, 0, typeof(Text));
		w.Triangle = UI("Triangle", warning, 0, 0, typeof(Image));
		w.Triangle.GetComponent<Image>().sprite = new Sprite("triangle", 40, 30);
		w.controller = controller;
		// Deactivated only after its children and links are set.
		Inactive(warning);
		Inactive(UI("Title", canvas, 0, 800, typeof(Image)));

		// ScoreText, Timer, PauseTimer, PauseIMG and gov are roots, not under the canvas.
		var score = UI("ScoreText", null, 0, 0, typeof(Text), typeof(ScoreScript));
		score.GetComponent<ScoreScript>().objcanvas = canvas;
		var timer = UI("Timer", null, 0, 0);
		var timerText = Inactive(UI("TimerText", timer, 0, 0, typeof(Text), typeof(timerscript)));
		var t = timerText.GetComponent<timerscript>();
		t.timertext = timerText.GetComponent<Text>();
		t.objcanvas = canvas;
		t.ScoreText = score;
		t.Controller = controller;
		t.WrongSound = Clip("wrong");
		var pause = controller.GetComponent<PauseScript>();
		pause.PauseTimer = Inactive(UI("PauseTimer", null, 0, 0, typeof(Text)));
		pause.PauseIMG = Inactive(UI("PauseIMG", null, 0, 0, typeof(Image)));

		// The game-over screen: gov's children by index, as the scripts address them.
		var gov = UI("gov", null, 0, 0, typeof(gameoverscript));
		// Creation order sets the child index: panel 0, home 1, next 2, CurrentLevel 3, rate 4,
		// share 5, leaderboard 6, SelectLevel 7, sound 8. Reordering these lines changes what an
		// index finds.
		var panel = UI("panel", gov, 0, 0, typeof(gameoversc));
		panel.GetComponent<gameoversc>().controller = controller;
		gov.GetComponent<gameoverscript>().govertext = UI("Score", panel, 0, 300, typeof(Text)).GetComponent<Text>();
		gov.GetComponent<gameoverscript>().highscoretext = UI("HighScore", panel, 0, 0, typeof(Text)).GetComponent<Text>();
		var home = UI("home", gov, -360, -800, typeof(Image), typeof(homescript));
		var next = UI("next", gov, 0, -300, typeof(Image), typeof(nextscript));
		var current = UI("CurrentLevel", gov, 0, 500, typeof(Text), typeof(CurrentLevelScript));
		current.GetComponent<CurrentLevelScript>().leveltext = current.GetComponent<Text>();
		UI("RetryNext", current, 0, -250, typeof(Text));
		var rate = UI("rate", gov, -120, -600, typeof(Image), typeof(RateScript));
		var share = UI("share", gov, 120, -600, typeof(Image), typeof(ShareScript));
		var board = UI("leaderboard", gov, -360, -600, typeof(Image), typeof(LeaderBoardsScript));
		var picker = Picker(gov, 380, -300);
		var sound = Sound("sound", gov, 360, -600);
		var n = next.GetComponent<nextscript>();
		n.gov = panel;
		n.home = home;
		n.curlevel = current;
		n.rateus = rate;
		n.share = share;
		n.Lboards = board;
		n.SelectLevel = picker;
		n.Sound = sound;
		n.controller = controller;
		n.objcanvas = canvas;
		// Hides only gov's direct children; gov stays active, and nested objects keep their own
		// flags.
		for (int i = 0; i < gov.transform.childCount; i++)
			gov.transform.GetChild(i).gameObject.SetActive(false);

		var c = controller.GetComponent<ControllerScript>();
		c.sb = sides;
		// The two numbered movers share the side prefabs with the coloured ones.
		c.rb = new[] { Mover("number1", "circles", sides), Mover("number2", "circles", sides) };
		c.bomb = bomb;
		c.ob_reverse = Piece("ob_reverse", "others", 280, typeof(reverserScript));
		c.v_catchme = Mover("catchme", "catchme", sides, new Sprite("catchme1", 280, 280));
		c.v_open = Mover("open", "others", sides, new Sprite("open1", 280, 280));
		c.Rball = rball;
		c.objcanvas = canvas;
		c.LBoards = board;
		c.ScoreText = score;
		c.tempCanvas = tutorial;
		// Each colour part is 540 wide, half of the 1080-wide bar.
		c.whitepart = Prefab("obj_whitepart", "colored", 540, 1920, typeof(ColorScript));
		c.blackpart = Prefab("obj_blackpart", "colored", 540, 1920, typeof(ColorScript));
		c.blackpart.GetComponent<SpriteRenderer>().color = Color.black;
		c.bar = Prefab("bar", "bar", 1080, 8);
		c.circle = Prefab("circle", "round", 200, 200);
		// Two slots, both null here.
		c.v_circle = new GameObject[2];
		c.timer = timer;
		c.soundsuccess = Clip("fail");
		c.RealSuccessSound = Clip("success");
		c.FinishingSound = Clip("finishing");
	}
}
