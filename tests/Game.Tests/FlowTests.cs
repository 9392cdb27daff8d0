/*
 * Each test builds a level through the Play base's fresh start, either by loading it or by adding
 * a few objects by hand. It then advances game time with Host.Seconds or Host.Frame, taps objects
 * by name, and checks level names, saved PlayerPrefs, statics on the game's scripts and which
 * clone objects exist. Level changes go through Application.LoadLevel and the builders that
 * Scenes.Register sets up. The pause tests share PauseButton, which wires the pause menu's buttons
 * before any tap.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The intro and the stage flow, the main menu and the pause menu.</summary>
public class FlowTests : Play
{
	/// <summary>
	/// Half a second of game time after the load lets the level's scripts start and spawn their
	/// clone buttons, so a test can find them by name right away.
	/// </summary>
	static void Load(string level)
	{
		Application.LoadLevel(level);
		Host.Seconds(0.5f);
	}

	[Fact]
	public void New_game_plays_the_intro_slides_and_loads_the_first_level()
	{
		Load("MainMenu");
		Host.Tap("NewGame(Clone)", 0);
		Assert.Equal("Intro", Application.loadedLevelName);
		GUITexture slide = GameObject.Find("SlideShow").GetComponent<GUITexture>();
		AudioSource sound = slide.audio;
		var shown = new List<string>();
		// The loop runs frame by frame until the level changes. Time.time < 20 caps it, so a slide
		// show that never ends stops the loop and lets the assertions below report it instead of
		// hanging.
		while (Application.loadedLevelName == "Intro" && Time.time < 20)
		{
			Host.Frame();
			// A name is added only when it differs from the last one recorded, so a slide held for
			// many frames appears once. The `slide` check uses Unity's object truth test and skips
			// frames after the slide object is gone.
			if (slide && (shown.Count == 0 || shown[shown.Count - 1] != slide.texture.name))
			{
				shown.Add(slide.texture.name);
			}
		}
		// The first entry is the texture the SlideShow object starts with, followed by seven
		// picture textures in order.
		Assert.Equal(new[] { "SlideShow", "picture2", "picture3", "picture4", "picture5", "picture6", "picture7", "picture8" }, shown);
		Assert.Equal("im1", sound.lastOneShot.name);
		Assert.Equal("Level01-1", Application.loadedLevelName);
		// The run's clock includes the half second spent in Load, so the intro itself takes
		// roughly 7.5 to 8.5 seconds of game time.
		Assert.InRange(Time.time, 8, 9);
		Host.Seconds(0.5f);
		// Half a second into the first level, the "Intro" flag is still clear and the saved level
		// is 1.
		Assert.Equal(0, PlayerPrefs.GetInt("Intro"));
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void Skip_cuts_the_intro_short()
	{
		Load("Intro");
		Host.Tap("Skip", 0);
		Host.Seconds(0.2f);
		Assert.Equal("Level01-1", Application.loadedLevelName);
	}

	[Fact]
	public void The_first_gem_ends_the_intro_and_shows_the_action_button()
	{
		Load("Level01-1");
		// The intro zone is narrowed to 0.5 wide at x 1.2, so Annie walking right from x 0 meets
		// its gem after a short walk.
		var zone = Scenes.Pickup("IntroZone", 1.2f);
		zone.GetComponent<BoxCollider>().size = new Vector3(0.5f, 1, 4);
		zone.AddComponent<ae>();
		Host.Seconds(0.1f);
		GameObject annie = GameObject.FindWithTag("Player");
		GameObject action = GameObject.Find("Action");
		Assert.False(action.renderer.enabled);

		// The pad is held right until the gem sets GemStart.endLevel, then released so she does
		// not walk on during the ending.
		Joystick.movementH = 1;
		while (!GemStart.endLevel)
		{
			Host.Frame();
		}
		Joystick.movementH = 0;
		Assert.Equal(1, PlayerPrefs.GetInt("Intro"));
		// One more frame is needed before the ending clip and the loss of control show.
		Host.Frame();
		Assert.Equal("Ending", annie.animation.current);
		Assert.False(CharacterControler2D.isControllable);
		// Two seconds later the zone is destroyed, the action button is shown and endLevel is
		// cleared. Control comes back only one second after that.
		Host.Seconds(2);
		Assert.False(zone);
		Assert.True(action.renderer.enabled);
		Assert.False(GemStart.endLevel);
		Host.Seconds(1);
		Assert.True(CharacterControler2D.isControllable);
	}

	[Fact]
	public void A_new_start_skips_the_intro_once_a_gem_ended_it()
	{
		// With the intro already ended in a saved run, the intro objects are built by hand instead
		// of loading the level, so that only DestroyIntro's choice is tested.
		PlayerPrefs.SetInt("Intro", 1);
		Scenes.Cameras();
		GameObject annie = Annie();
		var controls = Engine.Prefab("Controls");
		var intro = new GameObject("Intro").AddComponent<DestroyIntro>();
		intro.annie = annie;
		intro.Controls = controls;
		Zone<IntroGame>("IntroZone", 0);
		Zone<ae>("NoWater", 0);
		Host.Seconds(0.1f);
		Assert.True(GameObject.Find("Controls(Clone)"));
		// The `||` of Unity objects is true if any of the three still exists, so the assertion
		// needs every one of them gone.
		Assert.False(GameObject.Find("IntroZone") || GameObject.Find("NoWater") || GameObject.Find("Intro"));
		Assert.True(annie.renderer.enabled);
	}

	[Fact]
	public void The_intro_hides_Annie_holds_her_at_its_zone_and_then_hands_her_the_controls()
	{
		GameObject annie = Annie();
		var intro = new GameObject("Intro").AddComponent<DestroyIntro>();
		intro.annie = annie;
		intro.Controls = Engine.Prefab("Controls");
		GameObject hold = Zone<IntroGame>("IntroZone", 0);
		// The zone is raised to y 0.5, so Annie being moved to exactly (0, 0.5, 0) shows she is
		// held at the zone and not left where she stood.
		hold.transform.position = new Vector3(0, 0.5f, 0);
		Host.Seconds(0.1f);
		Assert.False(annie.renderer.enabled);
		Assert.True(IntroGame.Intro);
		Assert.Equal(new Vector3(0, 0.5f, 0), annie.transform.position);
		// After five seconds the intro shows her and removes its zone. The controls clone appears
		// only after a further 1.5 seconds.
		Host.Seconds(5);
		Assert.True(annie.renderer.enabled);
		Assert.False(hold);
		Assert.False(IntroGame.Intro);
		Host.Seconds(1.5f);
		Assert.True(GameObject.Find("Controls(Clone)"));
	}

	[Fact]
	public void A_stages_last_gem_saves_the_next_level_and_returns_to_the_main_menu()
	{
		PlayerPrefs.SetInt("level", 1);
		Load("MainMenu");
		Host.Tap("Map(Clone)");
		Host.Tap("Continue(Clone)", 0.5f);
		// Moving the player to x 3 reaches the stage's last gem in Level01-1. That saves level 2
		// and sets CameraController.endLevel.
		GameObject.FindWithTag("Player").transform.position = new Vector3(3, 0, 0);
		Host.Seconds(0.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.True(CameraController.endLevel);
		// After 2.2 s the fade plays "fadeIn", the loading screen is up and endLevel is reset. The
		// main menu loads 1.1 s after that.
		Host.Seconds(2.2f);
		Assert.Equal("fadeIn", GameObject.Find("Fade(Clone)").animation.current);
		Assert.True(GameObject.Find("LevelLoading(Clone)"));
		Assert.False(CameraController.endLevel);
		Host.Seconds(1.1f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Host.Seconds(0.2f);
		Assert.True(GameObject.Find("NewGame(Clone)") && GameObject.Find("Map(Clone)"));
	}

	[Theory]
	[InlineData(false, false, "Level02-1")]
	[InlineData(true, false, "Level03-1")]
	[InlineData(false, true, "MainMenu")]
	public void The_slides_between_worlds_load_the_next_world_or_the_main_menu(bool greenC, bool large, string next)
	{
		// greenC and large choose the destination: neither gives Level02-1, greenC gives
		// Level03-1, and large gives the main menu.
		var show = Scenes.Gui("Slides", 0, 1, true).AddComponent<SlideShowRed>();
		show.greenC = greenC;
		show.large = large;
		show.endGame = true;
		show.load = new Texture2D("load");
		// No level name is set yet at 2.5 s, so the load happens between 2.5 and 7.5 seconds.
		Host.Seconds(2.5f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Seconds(5);
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, "")]
	[InlineData(1, "Level01-1")]
	[InlineData(5, "Level02-2")]
	[InlineData(9, "Level03-3")]
	public void The_maps_Continue_loads_the_saved_level_or_shows_no_play(int level, string scene)
	{
		// The cases fit three stages to a world: level 5 is the second stage of world 2 and level
		// 9 the third of world 3. Level 0 means nothing has been saved yet.
		PlayerPrefs.SetInt("level", level);
		Load("MainMenu");
		Assert.True(GameObject.Find("NewGame(Clone)") && GameObject.Find("Info(Clone)") && GameObject.Find("SoundOn(Clone)"));
		Host.Tap("Map(Clone)");
		Assert.True(GameObject.Find("MapImage(Clone)"));
		Assert.False(GameObject.Find("NewGame(Clone)"));
		Host.Tap("Continue(Clone)");
		// The (bool) cast is Unity's existence test, so NoPlay must appear only when no level is
		// saved.
		Assert.Equal(level == 0, (bool)GameObject.Find("NoPlay(Clone)"));
		Assert.Equal(level == 0 ? "MainMenu" : scene, Application.loadedLevelName);
	}

	[Fact]
	public void Closing_the_map_brings_the_main_menu_back()
	{
		Load("MainMenu");
		// The sound is turned off first, so that returning from the map must show the SoundOff
		// icon in place of SoundOn.
		Host.Tap("SoundOn(Clone)");
		Host.Tap("Map(Clone)");
		Host.Tap("Back(Clone)");
		Assert.False(GameObject.Find("Continue(Clone)") || GameObject.Find("MapImage(Clone)") || GameObject.Find("SoundOn(Clone)"));
		Assert.True(GameObject.Find("NewGame(Clone)") && GameObject.Find("Map(Clone)") && GameObject.Find("Info(Clone)") && GameObject.Find("SoundOff(Clone)"));
	}

	[Fact]
	public void The_sound_icon_turns_the_sound_off_and_on()
	{
		Load("MainMenu");
		Host.Tap("SoundOn(Clone)");
		Assert.True(AudioListener.pause);
		Assert.Equal(0, AudioListener.volume);
		Assert.False(GameObject.Find("SoundOn(Clone)"));
		Host.Tap("SoundOff(Clone)");
		Assert.False(AudioListener.pause);
		Assert.Equal(1, AudioListener.volume);
		Assert.True(GameObject.Find("SoundOn(Clone)"));
	}

	[Fact]
	public void Info_opens_its_menu_where_credits_and_help_open_and_close_and_back_returns()
	{
		Load("MainMenu");
		// On a touch screen a tap also comes as a mouse click; it opens one menu.
		GameObject.Find("Info(Clone)").SendMessage("OnMouseDown");
		Host.Tap("Info(Clone)");
		// Exactly one info1 object may exist after both the mouse event and the tap.
		Assert.Single(Object.FindObjectsOfType(typeof(info1)));
		Assert.False(GameObject.Find("NewGame(Clone)"));
		Assert.True(GameObject.Find("Settings(Clone)") && GameObject.Find("InfoBackground(Clone)"));

		// Opening the credits sets HelpScroll.helpHere while they show.
		Host.Tap("CreditsButton(Clone)", 0.6f);
		Assert.True(HelpScroll.helpHere);
		GameObject text = GameObject.Find("CreditsText(Clone)");
		Assert.StartsWith("credits:", text.guiText.text);
		// A Help tap while the credits show only closes them and clears helpHere. The help box
		// opens on the next tap.
		Host.Tap("Help(Clone)");
		Assert.False(GameObject.Find("Credits(Clone)") || text);
		Assert.False(HelpScroll.helpHere);

		Host.Tap("Help(Clone)");
		Assert.True(GameObject.Find("HelpBox(Clone)"));
		Host.Tap("CloseHelp");
		Assert.False(GameObject.Find("HelpBox(Clone)"));

		// Back rebuilds the main menu and its sound icon, which reads SoundOn since the sound was
		// never turned off here.
		Host.Tap("InfoBack(Clone)");
		Assert.False(GameObject.Find("Settings(Clone)"));
		Assert.True(GameObject.Find("NewGame(Clone)") && GameObject.Find("SoundOn(Clone)"));
	}

	/// <summary>The pause button of a level, with its menu's buttons.</summary>
	static void PauseButton()
	{
		GameObject pause = Scenes.Gui("Pause", 0, -0.2f, true);
		var menu = pause.AddComponent<menu>();
		// The tests later tap these buttons as clones, for example "ToMainMenu(Clone)", so the
		// objects given here are what the opened menu copies.
		menu.mainMenu = Scenes.Gui("ToMainMenu", 0, 0);
		menu.mainMenu.AddComponent<mainMenuSc>().loading = Scenes.Gui("Loading", 0, 1);
		menu.continue1 = Scenes.Gui("Resume", 0, 0);
		menu.continue1.AddComponent<continueSc>();
		menu.help1 = Scenes.Gui("PauseHelp", 0, 0);
		menu.help1.AddComponent<helpGame>().helpBox = Scenes.HelpBox();
	}

	[Fact]
	public void Pause_freezes_time_and_control_and_continue_resumes()
	{
		GameObject annie = Annie();
		PauseButton();
		Host.Seconds(0.1f);
		Host.Tap("Pause");
		Assert.True(menu.menuPaused);
		// Pausing sets timeScale to a tiny non-zero value rather than 0, and Annie still does not
		// move in half a second with the pad held.
		Assert.Equal(0.000001f, Time.timeScale);
		Assert.True(AudioListener.pause);
		Joystick.movementH = 1;
		Host.Seconds(0.5f);
		Assert.Equal(0, annie.transform.position.x);

		Host.Tap("PauseHelp(Clone)");
		Assert.True(GameObject.Find("HelpBox(Clone)"));
		Host.Tap("Resume(Clone)");
		Assert.Equal(1, Time.timeScale);
		Assert.False(menu.menuPaused);
		Assert.False(GameObject.Find("Resume(Clone)") || GameObject.Find("HelpBox(Clone)"));
		Host.Seconds(0.5f);
		// The pad is still held from before the pause, so after resuming she walks over 0.3 in
		// half a second.
		Assert.True(annie.transform.position.x > 0.3f);
	}

	[Fact]
	public void The_help_box_closes_while_paused_and_a_second_tap_on_pause_resumes()
	{
		GameObject annie = Annie();
		PauseButton();
		Host.Seconds(0.1f);
		Host.Tap("Pause");
		Host.Tap("PauseHelp(Clone)");
		Host.Tap("CloseHelp");
		Assert.False(GameObject.Find("HelpBox(Clone)"));
		Assert.True(menu.menuPaused && GameObject.Find("Resume(Clone)"));

		// A second tap on Pause works like Resume: it unpauses, removes the menu and restores
		// timeScale to 1.
		Host.Tap("Pause");
		Assert.False(menu.menuPaused || GameObject.Find("Resume(Clone)"));
		Assert.Equal(1, Time.timeScale);
		Joystick.movementH = 1;
		Host.Seconds(0.5f);
		Assert.True(annie.transform.position.x > 0.3f);
	}

	[Fact]
	public void A_click_on_pause_under_the_credits_is_ignored_and_pause_opens_after()
	{
		Annie();
		PauseButton();
		GameObject credits = Scenes.Gui("Credits", 0, 1, true);
		credits.AddComponent<credits>().texto = Engine.Prefab("CreditsText");
		Host.Seconds(0.6f);
		// A click while the credits are up must not pause: Annie stays controllable.
		GameObject.Find("Pause").SendMessage("OnMouseDown");
		Host.Seconds(0.3f);
		Assert.True(CharacterControler2D.isControllable);

		// The first tap on Pause closes the credits and the second one pauses.
		Host.Tap("Pause");
		Assert.False(credits);
		Host.Tap("Pause");
		Assert.True(menu.menuPaused);
	}

	[Fact]
	public void The_pause_menus_main_menu_button_leaves_the_level()
	{
		Annie();
		PauseButton();
		Host.Seconds(0.1f);
		Host.Tap("Pause");
		Host.Tap("ToMainMenu(Clone)");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Leaving through the pause menu restores timeScale and unpauses the audio, so the main
		// menu does not start frozen or silent.
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
	}
}
