using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: the five scenes, with the objects, names, tags, components, colliders and
/// wired fields that the scripts find and use. There is no art: textures and clips are blank
/// placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The menu's UI buttons and what their onClick calls, panel by panel.
	/// </summary>
	public static readonly string[] menuButtons = {
		"",
		"Menu.TutClick, Menu.SkipClick",
		"Menu.QuickClick, Menu.TournClick, Menu.LionsClick, Menu.PracClick, Menu.TutClick, Menu.SoundClick, Menu.MusicClick, Menu.SeeGames 1, Menu.SeeRate 1, Menu.FBClick",
		"Menu.WCClick, Menu.SixClick, Menu.RCClick, Menu.BackClick 3",
		"Menu.TeamClick1 1|16|8|2|15|17",
		"Menu.TeamClick2 10|0|5|11",
		"Menu.TeamClick3 0..19",
		"Menu.TeamClick, Menu.EnemyClick, Menu.ReadyClick 7, Menu.BackClick 7",
		"Menu.CycleHelp, Menu.PlayClick, Menu.Back2Click",
		"Menu.ReadyClick 9, Menu.BackClick 9",
		"Menu.TableClick",
		"Menu.RateClick, Menu.SeeRate 0",
		"Menu.CGClick 0..3, Menu.SeeGames 0, drag DX",
		"Menu.LionsOpp 0..19, Menu.BackClick 13",
		"Menu.ReadyClick 14, Menu.BackClick 14",
	};

	/// <summary>
	/// Index i names guiScreens[i], and menuButtons[i] lists that panel's buttons. Both hold 15
	/// entries, one for each panel MenuScene makes.
	/// </summary>
	public static readonly string[] panelNames = {
		"back", "tutorial prompt", "main menu", "tournaments", "six-team list", "four-team list", "team list",
		"quick match", "tips", "next match", "table", "rate", "other games", "tour opponents", "tour",
	};

	public static void Register ()
	{
		// These names are what Host.Load and scene changes ask for.
		Host.Register("logo", LogoScene);
		Host.Register("menu", MenuScene);
		Host.Register("tutorial", TutorialScene);
		Host.Register("level", LevelScene);
		Host.Register("loading", LoadingScene);
	}

	static GameObject Make (string name, float x, float y, Transform parent = null, string tag = "Untagged")
	{
		GameObject o = new GameObject(name);
		o.tag = tag;
		// The parent is set before localPosition, so x and y are relative to it. "teamMate" at -3,
		// -1 under course 2 at 0, 6 stands at -3, 5 in the world.
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, 0f);
		o.transform.localScale = new Vector3(1f, 1f, 1f);
		return o;
	}

	static GameObject MainCamera (float x, float y, float z)
	{
		// The MainCamera tag is what lets Camera.main find this camera.
		GameObject cam = Make("Main Camera", x, y, null, "MainCamera");
		cam.transform.localPosition = new Vector3(x, y, z);
		cam.AddComponent<Camera>();
		return cam;
	}

	static T Collider<T> (GameObject o, bool isTrigger) where T : Collider2D, new()
	{
		T c = o.AddComponent<T>();
		c.isTrigger = isTrigger;
		return c;
	}

	static GameObject Box (string name, string tag, float x, float y, float width, float height)
	{
		GameObject o = Make(name, x, y, null, tag);
		Collider<BoxCollider2D>(o, true).size = new Vector2(width, height);
		return o;
	}

	static Rigidbody2D Body (GameObject o, float drag, bool isKinematic = false)
	{
		Rigidbody2D rb = o.AddComponent<Rigidbody2D>();
		rb.drag = drag;
		rb.isKinematic = isKinematic;
		return rb;
	}

	static Text Label (string name, string text, Transform parent)
	{
		Text t = Make(name, 0f, 0f, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static void LogoScene ()
	{
		MainCamera(0f, 0f, -10f);
		GameObject logo = Make("logo", 0f, 0f);
		logo.AddComponent<Logo>();
		logo.AddComponent<Teams>();
		GameObject kept = Make("AutoFade", 0f, 0f);
		kept.AddComponent<AutoFade>();
		SoundEffectsHelper sound = kept.AddComponent<SoundEffectsHelper>();
		sound.hitSound = new AudioClip("hit");
		sound.cheerSound = new AudioClip("cheer");
		sound.whistleSound = new AudioClip("whistle");
		sound.kickSound = new AudioClip("kick");
		sound.winSound = new AudioClip("win");
		sound.clickSound = new AudioClip("click");
		kept.AddComponent<cbPageAd>();
	}

	/// <summary>
	/// Panels sit at x 0 when on screen and at 800 off it; the tutorial prompt shows first, the
	/// table and the other-games list are switched on when needed.
	/// </summary>
	static void MenuScene ()
	{
		GameObject cam = MainCamera(0f, 0f, -1f);
		Menu menu = cam.AddComponent<Menu>();
		menu.musicOb = Make("music", 0f, 0f).AddComponent<AudioSource>();
		Transform canvas = Make("Canvas", 0f, 0f).transform;
		menu.guiScreens = new GameObject[15];
		for (int i = 0; i < 15; i++) {
			// Panels 0, 1, 10 and 12 start at x 0, but 10 and 12 are then switched off. So only
			// the back and the tutorial prompt show at first.
			menu.guiScreens[i] = Make("panel " + i + " (" + panelNames[i] + ")", i <= 1 || i == 10 || i == 12 ? 0f : 800f, 0f, canvas);
		}
		menu.guiScreens[10].SetActive(false);
		menu.guiScreens[12].SetActive(false);
		Transform[] p = System.Array.ConvertAll(menu.guiScreens, s => s.transform);
		menu.soundX = Make("sound cross", 0f, 0f, p[2]);
		menu.soundX.AddComponent<Image>();
		menu.soundX.SetActive(false);
		menu.musicX = Make("music cross", 0f, 0f, p[2]);
		menu.musicX.AddComponent<Image>();
		menu.musicX.SetActive(false);
		menu.friendlyShirt1 = Label("team", "", p[7]).gameObject;
		menu.friendlyShirt2 = Label("opponent", "", p[7]).gameObject;
		menu.tipTitleOb = Label("tip title", "", p[8]).gameObject;
		menu.tipTextOb = Label("tip", "", p[8]).gameObject;
		menu.tipTextNum = Label("tip number", "", p[8]).gameObject;
		menu.shirt1 = Label("team", "", p[9]).gameObject;
		menu.belowShirt1 = Label("team record", "", p[9]).gameObject;
		menu.shirt2 = Label("opponent", "", p[9]).gameObject;
		menu.belowShirt2 = Label("opponent record", "", p[9]).gameObject;
		menu.tableText = Label("table", "", p[10]).gameObject;
		menu.shirtLionsOpp = Label("tour opponent", "", p[14]);
		menu.lionsWinText = Label("tests won", "", p[14]);
		menu.lionsLossText = Label("tests lost", "", p[14]);
		ScrollRectSnap list = Make("games list", 0f, 0f, p[12]).AddComponent<ScrollRectSnap>();
		list.gamePanel = menu.guiScreens[12];
		list.greenDots = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			list.greenDots[i] = Make("dot " + (i + 1), 0f, 0f, p[12]);
			// The first dot is green, marking the first page of the games list.
			list.greenDots[i].AddComponent<Image>().color = i == 0 ? Color.green : Color.white;
		}
		menu.tac1 = Make("tip 1", -25f, -4f);
		menu.tac2 = Make("tip 2", -25f, -4f);
		menu.tac3 = Make("tip 3", -25f, -4f);
		menu.tac4 = Make("tip 4", -25f, -4f);
		menu.tac5 = Make("tip 5", -25f, -4f);
		menu.pitch = Make("pitch", 25f, -3.25f);
	}

	/// <summary>
	/// The runner starts at the bottom; course 1 is a gate between flags and a try line, course 2
	/// (at y 6) holds the team-mate behind, the opponent ahead and the outer opponent.
	/// </summary>
	static void TutorialScene ()
	{
		MainCamera(0f, -9f, -10f);
		GameObject music = Make("music", 0f, 0f);
		GameObject runner = Make("rugby_player_0", 0f, -12f);
		// At scale 0.2, the trigger radius of 2 is 0.4 in the world.
		runner.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
		runner.AddComponent<SpriteRenderer>();
		runner.AddComponent<Animator>();
		Body(runner, 1f);
		Collider<CircleCollider2D>(runner, true).radius = 2f;
		TutPlayer tut = runner.AddComponent<TutPlayer>();
		tut.customSkin = new GUISkin();
		tut.buttonSkin = new GUISkin();
		tut.ftSkin = new GUISkin();
		tut.finger1 = Make("finger 1", 0f, 0f);
		tut.finger2 = Make("finger 2", 0f, 0f);
		tut.finger3 = Make("finger 3", 0f, 0f);
		tut.spec = Make("circle", 0f, 0f, runner.transform);
		tut.spec.AddComponent<SpriteRenderer>();
		tut.ball = Make("ball", 1.1f, 1.1f, runner.transform);
		tut.ball.AddComponent<Animator>();
		tut.ball.AddComponent<TutBall>().musicOb = music.AddComponent<AudioSource>();
		Make("sprite", 0f, 0f, tut.ball.transform).AddComponent<SpriteRenderer>();

		tut.tut1 = Make("course 1", 0f, 0f);
		// The left flags span x -9..1 and the right flags 4..9; the gap from 1 to 4 is the gate.
		foreach (GameObject flags in new[] { Box("flags left", "Untagged", -4f, -5f, 10f, 0.5f), Box("flags right", "Untagged", 6.5f, -5f, 5f, 0.5f) }) {
			flags.transform.parent = tut.tut1.transform;
			flags.AddComponent<TutCol>();
		}
		// The try line spans y 0..1 across the course.
		GameObject line = Box("try line", "Untagged", 0f, 0.5f, 20f, 1f);
		line.transform.parent = tut.tut1.transform;
		line.AddComponent<TutCol>().isTry = true;

		tut.tut2 = Make("course 2", 0f, 6f);
		tut.teamMate = Make("teamMate", -3f, -1f, tut.tut2.transform, "hitPlayer");
		tut.teamMate.AddComponent<Animator>();
		Body(tut.teamMate, 1f);
		// A 3D box collider, like the athletes' hit child, so the team-mate can be tapped.
		tut.teamMate.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 1f);
		tut.teamEnemy = Make("teamEnemy", 0f, 2f, tut.tut2.transform, "teamEnemy");
		tut.teamEnemy.AddComponent<Animator>();
		Body(tut.teamEnemy, 1f);
		Collider<CircleCollider2D>(tut.teamEnemy, true).radius = 0.4f;
		tut.hitEnemy = Make("hitEnemy", 2.5f, 1f, tut.tut2.transform, "teamEnemy");
		Collider<CircleCollider2D>(tut.hitEnemy, true).radius = 0.4f;
	}

	/// <summary>
	/// The pitch runs x -8.5..8.25, y -13.5..13.5; players are drawn at scale 0.2, so a local unit
	/// of theirs is 0.2 in the world. The posts' triggers lie beyond the players' reach, so only a
	/// kick passes through them.
	/// </summary>
	static void LevelScene ()
	{
		GameObject cam = MainCamera(0f, -3f, -20f);
		GameManager gm = cam.AddComponent<GameManager>();
		gm.musicOb = Make("music", 0f, 0f).AddComponent<AudioSource>();
		gm.ftSkin = new GUISkin();
		gm.customSkin = new GUISkin();
		gm.buttonSkin = new GUISkin();

		GameObject ball = Make("Ball", 0.1f, -0.1f);
		ball.AddComponent<Animator>();
		// Kinematic with no drag, so forces never move the ball on their own.
		Body(ball, 0f, true);
		Collider<CircleCollider2D>(ball, true).radius = 0.2f;
		Make("ball", 0f, 0f, ball.transform).AddComponent<SpriteRenderer>();
		Make("kickhit", 0f, 0f, ball.transform);
		gm.gameBall = ball;
		ball.AddComponent<Ball>();

		float[] xs = { -5.5f, -2.75f, 0f, 2.75f, 5.5f };
		for (int i = 0; i < 5; i++) {
			// Players stand at y -8 and -4 in turn, behind the enemies at y 1 (the middle one at
			// 0).
			GameObject o = Athlete("player", "teamPlayer", "hitOb", xs[i], i % 2 == 0 ? -8f : -4f);
			Player player = o.AddComponent<Player>();
			// The hands are found by the names Athlete gives them, so those names must stay in
			// step.
			player.hand1 = o.transform.Find("hand1").gameObject;
			player.hand2 = o.transform.Find("hand2").gameObject;
			player.footR = Make("footR", 0f, -1f, o.transform);
			player.footL = Make("footL", 0f, -1f, o.transform);
		}
		for (int i = 0; i < 5; i++) {
			GameObject o = Athlete("enemy", "teamEnemy", "hitObEn", xs[i], i == 2 ? 0f : 1f);
			Enemy enemy = o.AddComponent<Enemy>();
			enemy.hand1 = o.transform.Find("hand1").gameObject;
			enemy.hand2 = o.transform.Find("hand2").gameObject;
		}

		Box("try line top", "Untagged", 0f, 13f, 20f, 2f).AddComponent<Boundaries>();
		Box("try line bottom", "Untagged", 0f, -13f, 20f, 2f).AddComponent<Boundaries>();
		// The post triggers span x -1.2..1.6 at y 15 and -15, past the try lines at 12..14 and
		// -14..-12.
		Box("posts top", "posts", 0.2f, 15f, 2.8f, 2f);
		Box("posts bottom", "posts", 0.2f, -15f, 2.8f, 2f);
		Box("postEnemy", "postEnemy", 0.2f, -10.5f, 3f, 1f);
		foreach (Vector2 corner in new[] { new Vector2(-8.5f, 13.5f), new Vector2(8.25f, 13.5f), new Vector2(-8.5f, -13.5f), new Vector2(8.25f, -13.5f) }) {
			GameObject flag = Make("flag", corner.x, corner.y);
			// Each corner flag has two cloths, but Screen prints the wind of the first only.
			Make("cloth1", 0f, 0f, flag.transform).AddComponent<Cloth>();
			Make("cloth2", 0f, 0f, flag.transform).AddComponent<Cloth>();
			flag.AddComponent<Flag>();
		}

		PlayInput input = Make("input", 0f, 0f).AddComponent<PlayInput>();
		// x -20 puts the circle off the pitch until it is moved.
		input.selectCircle = Make("selectCircle", -20f, 0f);
		input.selectCircle.AddComponent<SpriteRenderer>();
		GameObject cloud = Make("cloud", 0f, 0f);
		cloud.AddComponent<ParticleSystem>().startLifetime = 1f;
		// The cloud starts switched off; the effects helper holds it by its ParticleSystem.
		cloud.SetActive(false);
		Make("effects", 0f, 0f).AddComponent<SpecialEffectsHelper>().cloudEffect = cloud.GetComponent<ParticleSystem>();
		for (int i = 0; i < 4; i++) Make("onlooker", i < 2 ? -10f : 10f, i % 2 == 0 ? -5f : 5f, null, "spec").AddComponent<SpriteRenderer>();
		Make("screenshots", 0f, 0f).AddComponent<TakePic>();
	}

	/// <summary>
	/// A player or an enemy: body, trigger collider, hands and a child with a 3D collider for taps.
	/// </summary>
	static GameObject Athlete (string name, string tag, string hitName, float x, float y)
	{
		GameObject o = Make(name, x, y, null, tag);
		o.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
		o.AddComponent<SpriteRenderer>();
		o.AddComponent<Animator>();
		Body(o, 0.6f);
		Collider<CircleCollider2D>(o, true).radius = 2f;
		// 7 x 7 local is 1.4 x 1.4 in the world at scale 0.2, a larger tap target than the 0.4
		// trigger.
		Make(hitName, 0f, 0f, o.transform).AddComponent<BoxCollider>().size = new Vector3(7f, 7f, 1f);
		Make("hand1", -1f, 0.5f, o.transform).AddComponent<SpriteRenderer>();
		Make("hand2", 1f, 0.5f, o.transform).AddComponent<SpriteRenderer>();
		return o;
	}

	static void LoadingScene ()
	{
		MainCamera(0f, 0f, -10f);
		Make("ad", 0f, 0f).AddComponent<newPageAd>();
		GameObject texts = Make("loading texts", 0f, 0f, null, "newAd");
		LoadTextScript load = texts.AddComponent<LoadTextScript>();
		// Starts with one dot; the loading test expects "Loading . ." after 0.7 s.
		load.loadText = Label("loading text", "Loading .", texts.transform);
		load.adText = Label("ad text", "", texts.transform);
		fadeScript fade = Make("fade", 0f, 0f).AddComponent<fadeScript>();
		fade.isFadeIn = true;
		fade.fadeOutTexture = new Texture2D(1, 1);
	}
}
