/*
 * Builds in code each scene the session loads: Register maps level names to builder methods, and
 * the engine runs a builder when that level loads. Builders create objects, add components and
 * fill in the public fields that the scripts read. Gui, Button and Engine.Prefab make templates
 * that stay out of the scene until a script instantiates them, while inScene objects and plain
 * GameObjects are live at once. Child builds hierarchies, so a cloned prefab brings its buttons
 * along. Textures and clips are empty, named after their asset.
 */
using UnityEngine;

/// <summary>
/// The scenes the session plays, as the Unity editor would hold them: objects, components and
/// the inspector values their scripts read. Art and sounds are blank named placeholders.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Registering a name again keeps only the last builder, and loading a name with no builder
		// leaves an empty scene.
		Engine.Scene("MainMenu", MainMenu);
		Engine.Scene("Intro", Intro);
		Engine.Scene("Level01-1", Level01_1);
	}

	/// <summary>A screen element at a viewport position; a prefab unless inScene.</summary>
	public static GameObject Gui(string name, float x, float y, bool inScene = false)
	{
		// A prefab and its children are out of the scene, so only a copy named with (Clone) is
		// found or updated; inScene gives a live object under the plain name.
		GameObject go = inScene ? new GameObject(name) : Engine.Prefab(name);
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<GUITexture>().texture = new Texture2D(name);
		return go;
	}

	static void MainMenu()
	{
		GameObject loading = Gui("Loading", 0, 1);
		// The same loading screen is passed to both New Game and the map's Continue below.
		loading.AddComponent<loadingTex>();

		var menu = new GameObject("Menu").AddComponent<mainMenuMm>();
		menu.transform.position = new Vector3(0, 1, 0);
		menu.back = Gui("Background", 0, 1);
		menu.mainMenu = Gui("NewGame", 0, 0);
		menu.mainMenu.AddComponent<newGameMm>().loading = loading;

		menu.continue1 = Gui("Map", 0, 0);
		var map = menu.continue1.AddComponent<continueMap>();
		map.map = Gui("MapImage", 0, 1);
		map.back = Gui("Back", 0, 0);
		map.back.AddComponent<back1>();
		map.continue1 = Gui("Continue", 0, 0);
		var resume = map.continue1.AddComponent<continueMm>();
		resume.loading = loading;
		resume.noplay = Gui("NoPlay", 0, 0);

		menu.settings1 = Gui("SoundOn", 0, 0);
		menu.settings1.AddComponent<audioOff>();
		menu.settings2 = Gui("SoundOff", 0, 0);
		menu.settings2.AddComponent<audioOn>();
		menu.info = Gui("Info", 0, 0);
		menu.info.AddComponent<infoBt>().info1 = InfoMenu();

		menu.save = Engine.Prefab("SavedPosition");
		menu.save.tag = "savePos";
		menu.save.AddComponent<savedPlayerPosition>();
		menu.music = Engine.Prefab("Music");
		menu.music.AddComponent<AudioSource>();
		var music = menu.music.AddComponent<Music>();
		music.NormalLevel = new AudioClip("NormalLevel");
		music.FlyingLevel = new AudioClip("FlyingLevel");
	}

	/// <summary>The info menu: settings title, help, credits and back.</summary>
	static GameObject InfoMenu()
	{
		var info = Engine.Prefab("InfoMenu").AddComponent<info1>();
		info.bgnd = Gui("InfoBackground", 0, 1);
		info.sttings = Gui("Settings", 0, 0);
		info.sttings.AddComponent<sttingsScale>();

		info.help1 = Gui("Help", 0, 0);
		info.help1.AddComponent<help>().helpBox = HelpBox();

		GameObject creditsBox = Gui("Credits", 0, 1);
		GameObject text = Engine.Prefab("CreditsText");
		text.AddComponent<GUIText>();
		text.AddComponent<CreditsScroll>();
		creditsBox.AddComponent<credits>().texto = text;
		info.credits = Gui("CreditsButton", 0, 0);
		// The credits button reuses the help script, pointed at the credits box instead of a help
		// box.
		info.credits.AddComponent<help>().helpBox = creditsBox;

		info.back = Gui("InfoBack", 0, 0);
		info.back.AddComponent<back1>();
		return info.gameObject;
	}

	/// <summary>A help box with its close button.</summary>
	public static GameObject HelpBox()
	{
		GameObject helpBox = Gui("HelpBox", 0, 1);
		// The close button is made a child so that it is copied each time the help box is
		// instantiated.
		Child(helpBox, Gui("CloseHelp", 0, 1)).AddComponent<quitHelp>();
		return helpBox;
	}

	static void Intro()
	{
		GameObject show = Gui("SlideShow", 0, 1, true);
		show.AddComponent<AudioSource>();
		var slides = show.AddComponent<SlideShowIntro>();
		slides.picture2 = new Texture2D("picture2");
		slides.picture3 = new Texture2D("picture3");
		slides.picture4 = new Texture2D("picture4");
		slides.picture5 = new Texture2D("picture5");
		slides.picture6 = new Texture2D("picture6");
		slides.picture7 = new Texture2D("picture7");
		slides.picture8 = new Texture2D("picture8");
		slides.load = new Texture2D("load");
		slides.im1Audio = new AudioClip("im1");
		Gui("Skip", 0, 0, true).AddComponent<skip1>();
	}

	static void Level01_1()
	{
		// Engine wakes and starts pending scripts in the order they were added, after the builder
		// returns, so this order of building is also the order in which Awake and Start run.
		Cameras();
		Marker("savePos", 0);
		Marker("savePosIngame", 0);
		new GameObject("StartPos").AddComponent<startPos>();
		Annie(Vector3.zero);
		ControlSelector();

		GameObject gem = Pickup("SmallGem", 0.8f);
		gem.AddComponent<AudioSource>();
		var small = gem.AddComponent<SmallGem>();
		small.GemAudio = new AudioClip("Gem");
		small.UpOne = Engine.Prefab("UpOne");
		// FirstGem keeps level 0, so in GemStart it marks the intro as seen without ending the
		// stage; LastGem's level 2 ends the stage and saves 2.
		Pickup("FirstGem", 1.6f).AddComponent<GemStart>();
		Pickup("LastGem", 3).AddComponent<GemStart>().level = 2;
	}

	/// <summary>A trigger box at ground height with a visible child.</summary>
	public static GameObject Pickup(string name, float x)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, 0.2f, 0);
		var box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		// Half extents are 0.15, 0.2 and 2. For example, SmallGem at x 0.8 spans x 0.65 to 0.95
		// and y 0 to 0.4, so Annie's 0.18 sphere, while it stays within that height, touches it
		// from x 0.47 on.
		box.size = new Vector3(0.3f, 0.4f, 4);
		var mesh = new GameObject(name + "Mesh");
		mesh.AddComponent<Renderer>();
		// The mesh is placed before it is parented because the parent setter keeps world position;
		// after that it moves with the pickup.
		mesh.transform.position = go.transform.position;
		mesh.transform.parent = go.transform;
		return go;
	}

	public static GameObject Marker(string tag, float x)
	{
		var go = new GameObject(tag) { tag = tag };
		go.transform.position = new Vector3(x, 0, 0);
		return go;
	}

	/// <summary>The main camera that follows Annie and the fixed "MyCamera" that the 3D buttons hang on.</summary>
	public static void Cameras()
	{
		var main = new GameObject("Main Camera") { tag = "MainCamera" };
		main.AddComponent<Camera>();
		var follow = main.AddComponent<CameraController>();
		// The fade prefab needs an Animation; Program reads its current clip to tell whether the
		// camera has faded.
		follow.fadeObj = Engine.Prefab("Fade");
		follow.fadeObj.AddComponent<Animation>();
		follow.loading = Gui("LevelLoading", 0, 1);
		follow.loading.AddComponent<loadingTex>();
		follow.loading.AddComponent<LoadMainMenu>();
		main.AddComponent<CameraScrolling>();

		var buttons = new GameObject("MyCamera") { tag = "MyCamera" };
		buttons.transform.position = new Vector3(0, 0, -10);
		// At z -10 with size 1, MyCamera sees y from -1 to 1, and Host.On maps buttons through
		// that view. For example, on a 480 by 320 screen the half width is 1.5, so the Action
		// button at (1.2, 0.6) lands at pixel (432, 256).
		buttons.AddComponent<Camera>().orthographicSize = 1;
	}

	/// <summary>Annie as the level holds her, tagged Player, with her "Trigger" child.</summary>
	public static GameObject Annie(Vector3 position)
	{
		var annie = new GameObject("Annie") { tag = "Player" };
		annie.transform.position = position;
		annie.AddComponent<CharacterController>();
		annie.AddComponent<Animation>();
		annie.AddComponent<AudioSource>();
		annie.AddComponent<Renderer>();
		var control = annie.AddComponent<CharacterControler2D>();
		control.waterObject = Engine.Prefab("Water");
		control.windObject = Engine.Prefab("Wind");
		control.HitPartObject = Engine.Prefab("HitPart");
		control.bladeAudio = new AudioClip("Blade");
		control.HitAudio = new AudioClip("Hit");
		var look = annie.AddComponent<CharacterAnimation>();
		look.walkAudio = new AudioClip("Walk");
		look.walkSlowAudio = new AudioClip("WalkSlow");
		look.cannonAudio = new AudioClip("Cannon");
		look.FinalGemAudio = new AudioClip("FinalGem");

		var trigger = new GameObject("Trigger") { tag = "Trigger" };
		var sphere = trigger.AddComponent<SphereCollider>();
		sphere.isTrigger = true;
		sphere.radius = 0.18f;
		trigger.AddComponent<Trigger>().player = annie.transform;
		// Parenting keeps the sphere's own world position, so it sits on Annie only where it
		// already was; after that it follows her.
		trigger.transform.parent = annie.transform;
		return annie;
	}

	/// <summary>The control selector with the pad of each scheme.</summary>
	public static controlSelector ControlSelector()
	{
		var selector = new GameObject("ControlSelector").AddComponent<controlSelector>();
		// The chained assignment gives all three schemes one and the same Dpad prefab.
		selector.normal3g = selector.plus4 = selector.iPad = Pad("Dpad");
		selector.buttons = Buttons();
		selector.simplePad = Pad("SimplePad");
		selector.noPad = NoPad();
		selector.accelerometer = Engine.Prefab("Accelerometer");
		// Each call to Jump and Fire makes a new prefab, so the accelerometer scheme has its own
		// pair, separate from SimplePad's.
		Child(selector.accelerometer, Jump());
		Child(selector.accelerometer, Fire());
		return selector;
	}

	static GameObject Child(GameObject parent, GameObject child)
	{
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>The pad of schemes 1 and 3, with the jump and water buttons of scheme 3.</summary>
	static GameObject Pad(string name)
	{
		GameObject pad = Engine.Prefab(name);
		GameObject stick = Child(pad, Gui("Pad", 0.02f, 0.02f));
		// Joystick takes its screen rect, and from that its neutral middle third, from this
		// texture.
		stick.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 100);
		stick.AddComponent<Joystick>();
		if (name == "SimplePad")
		{
			Child(pad, Jump());
			Child(pad, Fire());
			// Only SimplePad gets buttons; the Dpad prefab holds just the stick.
			Child(pad, Button("Action", 1.2f, 0.6f)).AddComponent<buttonAction>();
		}
		return pad;
	}

	static GameObject Jump()
	{
		GameObject jump = Gui("Jump", 0.85f, 0.05f);
		jump.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, 60, 60);
		jump.AddComponent<touch1>();
		return jump;
	}

	static GameObject Fire()
	{
		GameObject fire = Gui("Fire", 0.7f, 0.05f);
		fire.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, 60, 60);
		var touch = fire.AddComponent<touch2>();
		touch.water = new Texture2D("WaterButton");
		touch.blade = new Texture2D("BladeButton");
		return fire;
	}

	/// <summary>A 3D button that MyCamera's rays find, at a place in its view.</summary>
	public static GameObject Button(string name, float x, float y)
	{
		GameObject button = Engine.Prefab(name);
		button.transform.position = new Vector3(x, y, 0);
		// Half extents of 0.2 mean that, for example, the Action button covers x 1.0 to 1.4 in
		// MyCamera's view.
		button.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 0.2f);
		button.AddComponent<Renderer>();
		button.AddComponent<Animation>();
		return button;
	}

	/// <summary>The jump and action buttons of scheme 1.</summary>
	static GameObject Buttons()
	{
		GameObject buttons = Engine.Prefab("Buttons");
		GameObject jump = Child(buttons, Button("JumpButton", 0.8f, -0.6f));
		// buttonJump's actionObject points back at its own button.
		jump.AddComponent<buttonJump>().actionObject = jump;
		Child(buttons, Button("Action", 1.2f, 0.6f)).AddComponent<buttonAction>();
		return buttons;
	}

	/// <summary>Scheme 2: walk buttons on each side and a jump button, no pad.</summary>
	static GameObject NoPad()
	{
		GameObject noPad = Engine.Prefab("NoPad");
		// Only the Left button sets leftWalk; Right keeps the default value.
		Child(noPad, Button("Left", -1.2f, -0.6f)).AddComponent<NoDpadControl>().leftWalk = true;
		Child(noPad, Button("Right", -0.6f, -0.6f)).AddComponent<NoDpadControl>();
		Child(noPad, Button("JumpButton", 0.8f, -0.6f)).AddComponent<jumpcontrol>().jump = true;
		Child(noPad, Button("Action", 1.2f, 0.6f)).AddComponent<buttonAction>();
		return noPad;
	}
}
