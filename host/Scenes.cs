/*
 * Registers one builder per scene and builds each scene's objects by hand: every GameObject is
 * made, given its components, and has their public fields filled straight away. Builders run when
 * a scene loads at the end of a frame, so the new components get Awake and Start only in the next
 * frame, after these fields are set. Names, tags and positions carry the links, because the game
 * scripts find objects by name or tag; whiteboard, for one, looks up "blackboard" and "Ad", both
 * made in Level. Helpers at the end make the common shapes: named objects at world positions,
 * cameras, quads, triggers and buttons.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes as Unity would load them: the objects that the scripts find by name or hold in fields, with no art
/// (a placeholder quad is an object with a MeshRenderer).
/// </summary>
public static class Scenes {
	/// <summary>
	/// The order of these calls is the build index: Logo 0, PreMenu 1, Level 2, LoadMenu 3, Menu 4,
	/// so the host's first load, index 0, is Logo.
	/// </summary>
	public static void Register(){
		Engine.AddScene("Logo", Logo);
		Engine.AddScene("PreMenu", PreMenu);
		Engine.AddScene("Level", Level);
		Engine.AddScene("LoadMenu", () => new GameObject("Loader").AddComponent<LoadMenu>());
		Engine.AddScene("Menu", Menu);
	}

	static void Logo(){
		new GameObject("Settings").AddComponent<GameSettings>();
		Quad("Logo", 0, 0, 1).AddComponent<FadeLogo>();
	}

	static void PreMenu(){
		GameObject loader = new GameObject("Loader");
		loader.AddComponent<UnityAnalyticsIntegration>();
		SimpleLoader simpleLoader = loader.AddComponent<SimpleLoader>();
		simpleLoader.sceneToLoad = "Menu";
		simpleLoader.delay = 1;
	}

	static void Menu(){
		// Tagged MainCamera so that Camera.main finds it.
		Cam("Main Camera", 0, "MainCamera");
		PlayerControlMenu player = Runner().AddComponent<PlayerControlMenu>();
		player.ativo = true;
		player.jumpForce = 500;
		GameObject tutorial = Make("Tutorial", 0, 0, null);
		foreach(string name in new[] { "TextLeft", "BlackLeft", "WhitePillar", "TextRight", "BlackRight" }) Make(name, 0, 0, tutorial.transform);
		Quad("QuadBlack", 0, 0, 0).AddComponent<BlackFadeMenu>();
		SoundButton();
		GameObject play = Trigger("PlayDoor", 40, 1, "menu");
		play.AddComponent<PlayGame>();
	}

	static void Level(){
		GameObject main = Cam("Main Camera", 0, "MainCamera");
		MainCameraEffects effects = main.AddComponent<MainCameraEffects>();
		main.AddComponent<InvertCamera>();
		effects.offcamera = Make("offcamera", 0, 0, null);
		// The end texts and whitePanel start hidden: their components are born in the next frame
		// but get Awake only when SetActive(true) shows them.
		effects.textEnd1 = Hidden(Make("textEnd1", 0, 0, null));
		effects.textEnd2 = Hidden(Make("textEnd2", 0, 0, null));
		effects.whitePanel = Quad("whitePanel", 0, 0, 0);
		effects.whitePanel.AddComponent<FadeEndGame>();
		Hidden(effects.whitePanel);
		// The HUD camera sits at x 1000 and is left Untagged, so Camera.main still gives Main
		// Camera; the whiteboard is placed at the same x.
		Camera hudCam = Cam("HUD Camera", 1000, "Untagged").GetComponent<Camera>();

		PlayerControl player = Runner().AddComponent<PlayerControl>();
		player.jumpForce = 500;
		player.hudCam = hudCam.gameObject;

		GameObject hud = Make("HUD", 0, 0, null);
		HUD counts = hud.AddComponent<HUD>();
		counts.t_blue = HudText("t_blue", hud);
		counts.t_green = HudText("t_green", hud);
		counts.t_red = HudText("t_red", hud);
		counts.t_yellow = HudText("t_yellow", hud);
		counts.t_black = HudText("t_black", hud);
		counts.t_hub_blue = Make("t_hub_blue", 0, 5, null).AddComponent<TextMesh>();
		counts.t_hub_green = Make("t_hub_green", 2, 5, null).AddComponent<TextMesh>();
		counts.t_hub_red = Make("t_hub_red", 4, 5, null).AddComponent<TextMesh>();
		counts.t_hub_yellow = Make("t_hub_yellow", 6, 5, null).AddComponent<TextMesh>();
		// Pieces are triggers tagged "piece" at x 5, 8, 11 and 14 on y 1, the player's height.
		Piece("Blue1", 5).AddComponent<BluePiece>();
		Piece("Green1", 8).AddComponent<GreenPiece>();
		Piece("Red1", 11).AddComponent<RedPiece>();
		Piece("Yellow1", 14).AddComponent<YellowPiece>();
		foreach(string name in new[] { "exitBlue", "exitGreen", "exitRed", "exitYellow" }) Make(name, -5, 1, null);
		Trigger("Door", 20, 1, "exit").AddComponent<exit>().targetPos = new Vector2(60, 2);

		Clock();
		new GameObject("Ad").AddComponent<Ad>();
		new GameObject("IAP").AddComponent<IAP>();
		Quad("blackboard", 0, 0, 1).AddComponent<blackboard>().hud = hud;
		GameObject board = Make("whiteboard", 1000, 0, null);
		board.tag = "whiteboard";
		board.AddComponent<whiteboard>();
		board.AddComponent<BoxCollider>().size = new Vector3(20, 12, 1);
		// Both backgrounds start active; back shows only one after setPrimary or setSecondary is
		// called.
		back background = Make("back", 0, 0, null).AddComponent<back>();
		background.primary = Make("BackPrimary", 0, 0, background.transform);
		background.secondary = Make("BackSecondary", 0, 0, background.transform);
		new GameObject("buttonsManager").AddComponent<button>().hudCam = hudCam;
		PauseMenu();
	}

	static void Clock(){
		GameObject time = Make("t_time", 0, 6, null);
		time.AddComponent<TextMesh>();
		time.AddComponent<AudioSource>();
		Clock clock = time.AddComponent<Clock>();
		clock.alarmSound = new AudioClip();
		string[] names = { "alarm", "alarmText", "Snooze", "alarmAd", "SleepingPills", "WakeUp" };
		for(int i = 0; i < 6; i++){
			// The loop fills slots 0 to 5 in name order, so 0 is alarm, 2 Snooze, 4 SleepingPills
			// and 5 WakeUp, the indices the lines below use.
			clock.screenOutOfTime[i] = Hidden(Make(names[i], 0, 0, null));
		}
		clock.screenOutOfTime[0].AddComponent<Animator>();
		// t_snoozeCount is a child of Snooze, so it hides and shows with it.
		Make("t_snoozeCount", 0, 0, clock.screenOutOfTime[2].transform).AddComponent<Text>();
		clock.screenOutOfTime[2].AddComponent<Button>().onClick.AddListener(clock.snoozeClicked);
		clock.screenOutOfTime[4].AddComponent<Button>().onClick.AddListener(clock.sleepingPillsClicked);
		clock.screenOutOfTime[5].AddComponent<Button>().onClick.AddListener(clock.wakeUpClicked);
		clock.fade = Hidden(Quad("alarmFade", 0, 0, 0));
		clock.fade.AddComponent<FadeEndGame>();
	}

	static void PauseMenu(){
		GameObject panel = Quad("Pause", -103, 1, 0);
		// Quad placed the panel at z 0; this moves it to z 500, keeping x and y.
		panel.transform.position = new Vector3(-103, 1, 500);
		Pause pause = panel.AddComponent<Pause>();
		pause.t_paused = Make("t_paused", -103, 1, null);
		pause.b_pause = ButtonObject("PauseButton", true);
		pause.b_pause.GetComponent<Button>().onClick.AddListener(pause.PauseGame);
		pause.b_resume = ButtonObject("Resume", false);
		// Resume calls the same PauseGame as the pause button.
		pause.b_resume.GetComponent<Button>().onClick.AddListener(pause.PauseGame);
		pause.b_quit = ButtonObject("Quit", false);
		Quit quit = pause.b_quit.AddComponent<Quit>();
		pause.b_quit.GetComponent<Button>().onClick.AddListener(quit.quit);
		pause.b_rate = ButtonObject("Rate", false);
		// Rate goes through the Quit component that sits on the Quit button.
		pause.b_rate.GetComponent<Button>().onClick.AddListener(quit.rate);
		pause.b_moreGames = ButtonObject("MoreGames", false);
		pause.b_moreGames.GetComponent<Button>().onClick.AddListener(pause.b_moreGames.AddComponent<MoreGames>().click);
		pause.b_menu = ButtonObject("Menu", true);
		pause.b_menu.GetComponent<Button>().onClick.AddListener(pause.b_menu.AddComponent<ButtonToMenu>().loadMenu);
		pause.b_sound = SoundButton();
		// Level's sound button starts hidden, unlike Menu's, which SoundButton leaves shown.
		pause.b_sound.SetActive(false);
	}

	/// <summary>
	/// The music with its sound button, which turns it off and on.
	/// </summary>
	static GameObject SoundButton(){
		GameObject soundButton = ButtonObject("Sound", true);
		soundButton.AddComponent<Image>();
		// Each call makes its own Music object, so a scene gets one per sound button.
		GameObject musicObject = new GameObject("Music");
		musicObject.AddComponent<AudioSource>();
		Music music = musicObject.AddComponent<Music>();
		music.image_soundOn = new Sprite();
		music.image_soundOff = new Sprite();
		music.b_sound = soundButton;
		soundButton.GetComponent<Button>().onClick.AddListener(music.clickSound);
		return soundButton;
	}

	/// <summary>
	/// The runner: Player standing on a long ground box on layer Ground, with groundCheck under its feet.
	/// </summary>
	static GameObject Runner(){
		GameObject player = Make("Player", 0, 1, null);
		player.AddComponent<Animator>();
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<BoxCollider2D>();
		// With Player at (0, 1), groundCheck lands at world (0, 0.4), local (0, -0.6).
		Make("groundCheck", 0, 0.4f, player.transform);
		GameObject ground = Make("Ground", 200, 0, null);
		// The ground's layer comes from the name Ground; it is a 500 by 1 box at x 200, y 0.
		ground.layer = LayerMask.NameToLayer("Ground");
		ground.AddComponent<BoxCollider2D>().size = new Vector2(500, 1);
		return player;
	}

	static GameObject Piece(string name, float x){
		GameObject piece = Trigger(name, x, 1, "piece");
		piece.AddComponent<ParticleEmitter>();
		piece.AddComponent<AudioSource>();
		// The sprite child sits at the piece's own world position.
		Make(name + "Sprite", x, 1, piece.transform);
		return piece;
	}

	static Text HudText(string name, GameObject hud){
		GameObject label = Make(name, 0, 0, hud.transform);
		label.AddComponent<Animation>();
		return label.AddComponent<Text>();
	}

	static GameObject ButtonObject(string name, bool shown){
		GameObject go = new GameObject(name);
		go.AddComponent<Button>();
		// A button made hidden here gets Awake only once it is shown.
		go.SetActive(shown);
		return go;
	}

	static GameObject Trigger(string name, float x, float y, string tag){
		GameObject go = Make(name, x, y, null);
		go.tag = tag;
		go.AddComponent<BoxCollider2D>().isTrigger = true;
		return go;
	}

	static GameObject Cam(string name, float x, string tag){
		GameObject go = Make(name, x, 0, null);
		go.transform.position = new Vector3(x, 0, -10);
		go.tag = tag;
		go.AddComponent<Camera>();
		return go;
	}

	static GameObject Quad(string name, float x, float y, float alpha){
		GameObject go = Make(name, x, y, null);
		// Alpha 0 gives a clear quad and 1 an opaque one, as blackboard and Logo use.
		go.AddComponent<MeshRenderer>().material.color = new Color(1, 1, 1, alpha);
		return go;
	}

	static GameObject Hidden(GameObject go){
		go.SetActive(false);
		return go;
	}

	static GameObject Make(string name, float x, float y, Transform parent){
		GameObject go = new GameObject(name);
		// Parent before position: the parent setter keeps the world origin, then position sets
		// world x, y and z 0, so the local offset is what is left after the parent's position.
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}
}
