/*
 * Drives the touch controls and screen extras by setting preferences, statics and Screen.height,
 * building Annie and the controls, then stepping Host by frames or seconds. A saved "controls"
 * value picks the pad prefab and the overlay pictures. Touches feed the Joystick axes and the
 * touch1/touch2 flags. Hint zones, the frame counter and the demo banner are checked by spawned
 * "(Clone)" objects, texture names and animation names.
 */
using UnityEngine;
using Xunit;

/// <summary>The control schemes and touch buttons, the hints and the screen extras.</summary>
public class ScreenTests : Play
{
	/// <summary>
	/// Adds a T to a GUI object named "Overlay", then gives each public field of T whose type is
	/// exactly Texture2D a new texture named after that field in lower case. That lower-case name
	/// is what the assertions read back to see which picture the overlay chose.
	/// </summary>
	static GameObject Overlay<T>() where T : MonoBehaviour
	{
		GameObject overlay = Scenes.Gui("Overlay", 0, 1, true);
		overlay.AddComponent<T>();
		foreach (var field in typeof(T).GetFields())
		{
			if (field.FieldType == typeof(Texture2D))
			{
				field.SetValue(overlay.GetComponent<T>(), new Texture2D(field.Name.ToLower()));
			}
		}
		return overlay;
	}

	/// <summary>
	/// Each row gives the saved value, the scheme read back afterwards, the pad prefab, and the
	/// textures expected on the info overlay and the picture overlay. A saved 0 comes back as 3
	/// with the simple pad. The two Dpad rows show that a height of 325 picks the same as the
	/// default 320.
	/// </summary>
	[Theory]
	[InlineData(0, 3, "SimplePad", "simplepad", "simplepad")]
	[InlineData(1, 1, "Dpad", "dpad", "dpad")]
	[InlineData(1, 1, "Dpad", "dpad", "dpad", 325)]
	[InlineData(2, 2, "NoPad", "nodpad", "nopad")]
	[InlineData(4, 4, "Accelerometer", "acelerometer", "accelerometer")]
	public void The_saved_scheme_picks_its_pad_and_the_overlay_that_explains_it(int saved, int scheme, string pad, string texture, string pictureTexture, int height = 320)
	{
		Screen.height = height;
		PlayerPrefs.SetInt("controls", saved);
		Annie();
		Scenes.Cameras();
		Scenes.ControlSelector();
		GameObject overlay = Overlay<ControlsInfo>();
		GameObject picture = Overlay<controlsTex>();
		Host.Seconds(0.1f);
		Assert.Equal(scheme, PlayerPrefs.GetInt("controls"));
		Assert.True(GameObject.Find(pad + "(Clone)"));
		// The Buttons prefab must exist exactly when the resulting scheme is 1. Casting the found
		// object to bool turns a missing object into false.
		Assert.Equal(scheme == 1, (bool)GameObject.Find("Buttons(Clone)"));
		Assert.Equal(texture, overlay.GetComponent<GUITexture>().texture.name);
		Assert.Equal(pictureTexture, picture.GetComponent<GUITexture>().texture.name);
	}

	[Fact]
	public void The_controls_overlay_holds_Annie_until_a_touch_or_seven_seconds()
	{
		Annie();
		GameObject overlay = Overlay<ControlsInfo>();
		// Half a second in, input is still held. A tap anywhere frees Annie and destroys the
		// overlay, so the destroyed reference reads as false.
		Host.Seconds(0.5f);
		Assert.False(CharacterControler2D.isControllable);
		Host.Tap(new Vector2(10, 10));
		Assert.True(CharacterControler2D.isControllable);
		Assert.False(overlay);

		overlay = Overlay<ControlsInfo>();
		// With no touch at all, the second overlay lets go by itself once 7.1 s have passed.
		Host.Seconds(7.1f);
		Assert.True(CharacterControler2D.isControllable);
		Assert.False(overlay);
	}

	[Fact]
	public void The_pad_steers_only_for_the_touch_that_began_on_it()
	{
		Annie();
		Controls();
		Rect pad = GameObject.Find("Pad").GetComponent<GUITexture>().GetScreenRect();
		// The first point, at 90% of the width and mid height, gives movementH 1 with movementY 0.
		// The second, at 10% width and 90% height, gives -1 and 1, so a larger screen y steers up.
		var right = new Vector2(pad.x + pad.width * 0.9f, pad.y + pad.height / 2);
		var upLeft = new Vector2(pad.x + pad.width * 0.1f, pad.y + pad.height * 0.9f);
		Host.Touch(right, TouchPhase.Began);
		Host.Frame();
		Assert.Equal(1, Joystick.movementH);
		Assert.Equal(0, Joystick.movementY);

		Host.Touch(upLeft, TouchPhase.Moved);
		Host.Frame();
		Assert.Equal(-1, Joystick.movementH);
		Assert.Equal(1, Joystick.movementY);

		// A second finger, fingerId 1, ends elsewhere while the pad finger (fingerId 0 by default)
		// rests on the pad. The axis keeps -1, because only the end of the pad's own touch clears
		// the axes.
		Input.touches = new[] { new Touch { position = upLeft, phase = TouchPhase.Stationary }, new Touch { fingerId = 1, position = new Vector2(400, 300), phase = TouchPhase.Ended } };
		Host.Frame();
		Assert.Equal(-1, Joystick.movementH);

		Host.Touch(upLeft, TouchPhase.Ended);
		Host.Frame();
		Assert.Equal(0, Joystick.movementH);
		Assert.Equal(0, Joystick.movementY);
	}

	[Fact]
	public void The_walk_buttons_of_the_scheme_without_pad_steer_while_held()
	{
		PlayerPrefs.SetInt("controls", 2);
		GameObject annie = Annie();
		Controls();
		Camera view = GameObject.FindWithTag("MyCamera").camera;
		Vector2 right = Host.On(GameObject.Find("Right"), view);
		Host.Touch(right, TouchPhase.Began);
		Host.Frame();
		Host.Touch(right, TouchPhase.Stationary);
		// Holding Right for half a second sets movementH to 1 and carries Annie past x 0.4.
		Host.Seconds(0.5f);
		Assert.Equal(1, Joystick.movementH);
		Assert.True(annie.transform.position.x > 0.4f);

		// The axis is read only after one frame with the touch ended and another with no touches.
		Host.Touch(right, TouchPhase.Ended);
		Host.Frame();
		Input.touches = new Touch[0];
		Host.Frame();
		Assert.Equal(0, Joystick.movementH);

		Host.Tap(Host.On(GameObject.Find("Left"), view));
		Host.Frame();
		// A tap on Left turns Annie to face left, shown by a negative x scale.
		Assert.True(annie.transform.localScale.x < 0);
		Host.Touch(Host.On(GameObject.Find("JumpButton"), view), TouchPhase.Began);
		Host.Frame();
		Assert.True(touch1.jump1);
		// The finger slides off the button and lifts over nothing.
		Host.Touch(new Vector2(240, 300), TouchPhase.Ended);
		Host.Frame();
		Input.touches = new Touch[0];
		Host.Frame();
		Assert.False(touch1.jump1);
	}

	[Fact]
	public void The_3D_buttons_jump_and_fire_and_a_swipe_picks_the_blade_from_level_4()
	{
		PlayerPrefs.SetInt("controls", 1);
		PlayerPrefs.SetInt("level", 4);
		PlayerPrefs.SetInt("levelstatus", 9);
		PlayerPrefs.SetInt("Intro", 1);
		GameObject annie = Annie();
		Controls();
		Camera view = GameObject.FindWithTag("MyCamera").camera;
		GameObject action = GameObject.Find("Action");
		Host.Tap(Host.On(GameObject.Find("JumpButton"), view));
		Assert.True(touch1.jump1);
		// A tap on the jump button sets jump1 and plays its "Blue" clip.
		Assert.Equal("Blue", GameObject.Find("JumpButton").animation.current);
		Host.Seconds(1);

		Vector2 on = Host.On(action, view);
		Host.Touch(on, TouchPhase.Began);
		Host.Frame();
		Assert.True(touch2.fire1);
		Assert.Equal("push", action.animation.current);
		// A leftward swipe of 30 pixels switches the action button to "Red". The next press then
		// sets fire2 instead of fire1, and a Wind object appears within 0.3 s.
		Input.touches = new[] { new Touch { position = on, deltaPosition = new Vector2(-30, 0), phase = TouchPhase.Moved } };
		Host.Frame();
		Assert.Equal("Red", action.animation.current);
		Input.touches = new Touch[0];
		Host.Seconds(1.5f);

		Host.Touch(on, TouchPhase.Began);
		Host.Frame();
		Assert.True(touch2.fire2);
		Host.Seconds(0.3f);
		Assert.True(GameObject.Find("Wind(Clone)"));

		// Two more swipes go past the first weapon and back to the blade.
		for (int i = 0; i < 2; i++)
		{
			Input.touches = new[] { new Touch { position = on, deltaPosition = new Vector2(-30, 0), phase = TouchPhase.Moved } };
			Host.Frame();
			Input.touches = new Touch[0];
			Host.Seconds(0.4f);
		}
		Assert.Equal("Red", action.animation.current);
	}

	[Fact]
	public void The_jump_button_holds_Annie_up_underwater_and_the_pad_buttons_hide()
	{
		PlayerPrefs.SetInt("controls", 2);
		PlayerPrefs.SetInt("level", 7);
		Annie();
		Scenes.Cameras();
		// The underwater flag is set before any frame, so the selector reports UWJump. The jump
		// button then acts as an up axis: movementY is 1 while pressed and 0 once the touch ends.
		Scenes.ControlSelector().underwater = true;
		Host.Seconds(0.1f);
		Assert.True(controlSelector.UWJump);
		Vector2 jump = Host.On(GameObject.Find("JumpButton"), GameObject.FindWithTag("MyCamera").camera);
		Host.Touch(jump, TouchPhase.Began);
		Host.Frame();
		Assert.Equal(1, Joystick.movementY);
		Host.Touch(jump, TouchPhase.Ended);
		Host.Frame();
		Assert.Equal(0, Joystick.movementY);

		// In this underwater setup, a touch1 added to a "Jump" GUI object hides its texture after
		// one frame.
		var jumpTexture = Scenes.Gui("Jump", 0.85f, 0.05f, true).AddComponent<touch1>();
		Host.Frame();
		Assert.False(jumpTexture.guiTexture.enabled);
	}

	[Fact]
	public void A_hint_zone_shows_its_text_and_face_until_the_players_action()
	{
		PlayerPrefs.SetInt("Intro", 1);
		Annie();
		Controls();
		// Annie walks right for half a second into the zone at x 0.6 and stops. 0.3 s later the
		// watering text, the face, the zone's sound and the "ding" on Action are all present.
		GameObject zone = Zone<buttonHelp>("HintZone", 0.6f);
		var help = zone.GetComponent<buttonHelp>();
		help.activateHelp = help.helpAndBell = true;
		help.AnnieHelp = Engine.Prefab("Hint");
		help.AnnieHelp.AddComponent<GUIText>();
		var text = help.AnnieHelp.AddComponent<HelpText>();
		text.giveWater = true;
		text.aniface = Scenes.Gui("Face", 0, 0);
		text.aniface.AddComponent<AnieHelp>();
		Joystick.movementH = 1;
		Host.Seconds(0.5f);
		Joystick.movementH = 0;
		Host.Seconds(0.3f);
		Assert.Equal("i can try to give water\nto this plant", GameObject.Find("Hint(Clone)").guiText.text);
		Assert.True(GameObject.Find("Face(Clone)"));
		Assert.True(zone.audio.isPlaying);
		Assert.Equal("ding", GameObject.Find("Action").animation.current);

		Water();
		Host.Seconds(0.2f);
		Assert.False(GameObject.Find("Hint(Clone)") || GameObject.Find("Face(Clone)"));
	}

	/// <summary>
	/// A height of 320 gives the small hint, while both 325 and 640 give the large one. Moving
	/// Annie to x 3 leaves the zone, and the hint is gone within 2.2 s.
	/// </summary>
	[Theory]
	[InlineData(320, "JumpHint")]
	[InlineData(640, "JumpHintLarge")]
	[InlineData(325, "JumpHintLarge")]
	public void The_jump_info_zone_shows_the_button_hint_for_the_screen_while_Annie_stays(int height, string hint)
	{
		Screen.height = height;
		GameObject annie = Annie();
		var info = Zone<junpInfo>("JumpInfo", 0).GetComponent<junpInfo>();
		info.shake = Engine.Prefab("JumpHint");
		info.shakeIP4 = Engine.Prefab("JumpHintLarge");
		Host.Seconds(0.1f);
		Assert.True(GameObject.Find(hint + "(Clone)"));
		annie.transform.position = new Vector3(3, 0, 0);
		Host.Seconds(2.2f);
		Assert.False(GameObject.Find(hint + "(Clone)"));
	}

	[Theory]
	[InlineData(325, "WaterHintLarge")]
	[InlineData(768, "WaterHintTablet")]
	public void The_water_info_zone_shows_the_hint_for_the_screen(int height, string hint)
	{
		Screen.height = height;
		Annie();
		var info = Zone<waterinfo>("WaterInfo", 0).GetComponent<waterinfo>();
		info.shake = Engine.Prefab("WaterHint");
		info.shakeIP4 = Engine.Prefab("WaterHintLarge");
		info.shakeIpad = Engine.Prefab("WaterHintTablet");
		Host.Seconds(0.1f);
		Assert.True(GameObject.Find(hint + "(Clone)"));
	}

	[Fact]
	public void The_tilt_hint_shows_once_while_Annie_flies_and_the_swipe_hint_plays_three_times()
	{
		Annie();
		var tiltZone = Zone<tilt>("TiltZone", 0).GetComponent<tilt>();
		tiltZone.xh = Engine.Prefab("TiltHint");
		// The tilt hint waits for FlyingPlantFly.flyingControl. Nothing appears in 0.3 s without
		// it, the hint is there 0.2 s after it is set, and it is gone 2 s later.
		Host.Seconds(0.3f);
		Assert.False(GameObject.Find("TiltHint(Clone)"));
		FlyingPlantFly.flyingControl = true;
		Host.Seconds(0.2f);
		Assert.True(GameObject.Find("TiltHint(Clone)"));
		Host.Seconds(2);
		Assert.False(GameObject.Find("TiltHint(Clone)"));

		var hand = new GameObject("SwipeHint");
		hand.AddComponent<Animation>();
		hand.AddComponent<swipe>();
		// The hand plays "swipe 1" by 3.1 s, and 4 s later the hand itself is destroyed.
		Host.Seconds(3.1f);
		Assert.Equal("swipe 1", hand.animation.current);
		Assert.True(hand.animation.IsPlaying("swipe 1"));
		Host.Seconds(4);
		Assert.False(hand);
	}

	[Fact]
	public void The_frame_counter_shows_frames_per_second()
	{
		var counter = new GameObject("FPS");
		counter.AddComponent<GUIText>();
		counter.AddComponent<fps>();
		Host.Seconds(0.6f);
		// After 0.6 s the text reads "50.00", with two decimals. A counter with no GUIText
		// disables itself after one frame.
		Assert.Equal("50.00", counter.guiText.text);

		var bare = new GameObject("NoText").AddComponent<fps>();
		Host.Frame();
		Assert.False(bare.enabled);
	}

	[Theory]
	[InlineData(320, 396, 0.07f)]
	[InlineData(640, 600, 0.2f)]
	public void The_demo_banner_is_placed_by_screen_height(int height, float width, float x)
	{
		// At height 320 the banner inset is 396 wide and sits at x 0.07. At 640 it is 600 wide and
		// sits at x 0.2.
		Screen.height = height;
		GameObject banner = Scenes.Gui("Demo", 0, 0, true);
		banner.AddComponent<DemoMode>();
		Host.Frame();
		Assert.Equal(width, banner.guiTexture.pixelInset.width);
		Assert.Equal(x, banner.transform.position.x);
	}
}
