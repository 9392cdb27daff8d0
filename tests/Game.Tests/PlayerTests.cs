/*
 * Each test places Annie through Play.Annie, steers her with the Joystick statics, Input axes,
 * touches and tilt, or the saved "controls" scheme, and advances the Host clock. It then reads her
 * position, the sign of localScale.x for facing, her current animation clip and the
 * CharacterControler2D statics. Lowering Host.ground to -5 takes her floor away, so that she falls
 * or drops onto the object under test. Zone, Water, Blade and HoldJump from Play build the trigger
 * objects and inputs that the scripts react to.
 */
using UnityEngine;
using Xunit;

/// <summary>Annie walks, jumps, uses her powers, shows her state, gets hurt, climbs and rides.</summary>
public class PlayerTests : Play
{
	[Fact]
	public void Pad_walks_Annie_right_and_left_and_turns_her()
	{
		GameObject annie = Annie();

		Joystick.movementH = 1;
		Host.Seconds(0.5f);
		float x = annie.transform.position.x;
		// More than 0.4 units in 0.5 s means a full pad push walks her faster than 0.8 units a
		// second. localScale.x of 1 faces her right, and -1 faces her left.
		Assert.True(x > 0.4f);
		Assert.Equal(1, annie.transform.localScale.x);

		Joystick.movementH = -1;
		Host.Seconds(0.5f);
		Assert.True(annie.transform.position.x < x - 0.4f);
		Assert.Equal(-1, annie.transform.localScale.x);
	}

	[Fact]
	public void Crouching_lowers_the_capsule_and_the_trigger_and_slows_Annie()
	{
		GameObject annie = Annie();
		Joystick.movementY = -1;
		Joystick.movementH = 1;
		Host.Seconds(1);

		// Crouching sets the capsule height to 0.38, against 0.53 standing, and the trigger sphere
		// radius to 0.14.
		Assert.Equal(0.38f, annie.GetComponent<CharacterController>().height);
		Assert.Equal(0.14f, GameObject.FindWithTag("Trigger").GetComponent<SphereCollider>().radius);
		// Crouch-walking covers 0.4 to 0.6 in one second. Standing for the next second brings her
		// to 1.5 to 1.7, about a unit per second, so crouching roughly halves her speed.
		Assert.InRange(annie.transform.position.x, 0.4f, 0.6f);
		Assert.Equal("CrouchWalk", annie.animation.current);

		Joystick.movementY = 0;
		Host.Seconds(1);
		Assert.Equal(0.53f, annie.GetComponent<CharacterController>().height);
		Assert.InRange(annie.transform.position.x, 1.5f, 1.7f);
	}

	[Fact]
	public void Keys_and_tilt_steer_Annie()
	{
		// Scheme 4 reads tilt and keys. A positive y tilt of 0.5 moves and turns her left.
		PlayerPrefs.SetInt("controls", 4);
		GameObject annie = Annie();
		Input.acceleration = new Vector3(0, 0.5f, 0);
		Host.Seconds(0.5f);
		Assert.True(annie.transform.position.x < -0.4f);
		Assert.Equal(-1, annie.transform.localScale.x);

		float x = annie.transform.position.x;
		Input.acceleration = Vector3.zero;
		Input.SetAxis("Horizontal", 0.5f);
		Host.Seconds(0.5f);
		// A Horizontal axis of 0.5 covers 0.2 to 0.3 in half a second, about half what a full pad
		// push gives in the first test.
		Assert.InRange(annie.transform.position.x - x, 0.2f, 0.3f);
		Assert.Equal(1, annie.transform.localScale.x);
		Assert.Equal("Walk", annie.animation.current);
	}

	[Theory]
	[InlineData(3)]
	[InlineData(4)]
	public void Tapping_the_jump_button_lifts_Annie_and_gravity_brings_her_down(int controls)
	{
		PlayerPrefs.SetInt("controls", controls);
		GameObject annie = Annie();
		Controls();

		Host.Tap(Host.On(GameObject.Find("Jump")));
		float top = 0;
		string rising = null;
		// Forty frames cover the whole jump. top and rising update only while she climbs, so
		// rising ends up holding the clip from her highest frame.
		for (int i = 0; i < 40; i++)
		{
			Host.Frame();
			if (annie.transform.position.y > top)
			{
				top = annie.transform.position.y;
				rising = annie.animation.current;
			}
		}
		// For both schemes she peaks between 0.25 and 0.5 and lands back at exactly y 0 with
		// isJumping cleared.
		Assert.InRange(top, 0.25f, 0.5f);
		Assert.Equal("JumpStart", rising);
		Assert.Equal(0, annie.transform.position.y);
		Assert.False(CharacterControler2D.isJumping);
	}

	[Fact]
	public void Bounce_plants_throw_a_falling_Annie_back_up()
	{
		GameObject annie = Annie();
		GameObject bounce = Zone<SingleJumpVer2>("Bounce", 0);
		// With the floor at -5, a fall from y 1 would pass below 0 unless the plant at x 0 throws
		// her up. lowest records the deepest point over 60 frames.
		Host.ground = -5;
		annie.transform.position = new Vector3(0, 1, 0);
		float lowest = 1;
		for (int i = 0; i < 60; i++)
		{
			Host.Frame();
			lowest = System.Math.Min(lowest, annie.transform.position.y);
		}
		Assert.True(lowest > 0, "the bounce plant caught her at " + lowest);
		Assert.Equal("Recover", bounce.animation.current);
	}

	[Fact]
	public void A_watered_jump_plant_gives_a_double_jump()
	{
		GameObject annie = Annie();
		GameObject plant = Zone<JumpPlant>("JumpPlant", 0);
		Water();
		// It takes 1.2 s after watering for the plant to reach "Active".
		Host.Seconds(1.2f);
		Assert.Equal("Active", plant.animation.current);

		// A drop from 1.5 onto the active plant makes it play "Jump", and she is back above 0.8
		// within 0.4 s.
		Host.ground = -5;
		annie.transform.position = new Vector3(0, 1.5f, 0);
		Host.Seconds(0.4f);
		Assert.Equal("Jump", plant.animation.current);
		Assert.True(annie.transform.position.y > 0.8f);
	}

	[Fact]
	public void Tapping_the_water_button_spawns_the_water_object_but_not_in_the_intro_zone()
	{
		GameObject annie = Annie();
		Water();
		Host.Seconds(0.2f);
		Assert.True(GameObject.Find("Water(Clone)"));
		Assert.Equal("Water", annie.animation.current);
		// The water object is gone within 1.5 s of the tap.
		Host.Seconds(1.3f);
		Assert.False(GameObject.Find("Water(Clone)"));

		// A 1-wide intro zone over her position, with a second for its trigger to register, makes
		// the same tap spawn no water.
		Zone<ae>("IntroZone", 0, 1);
		Host.Seconds(1);
		Water();
		Host.Seconds(0.2f);
		Assert.False(GameObject.Find("Water(Clone)"));
	}

	[Theory]
	[InlineData(3, false)]
	[InlineData(4, true)]
	public void The_blade_spawns_the_wind_only_from_saved_level_4(int level, bool wind)
	{
		// Only the saved level differs between the cases: 3 keeps the water button, and 4 unlocks
		// the blade.
		PlayerPrefs.SetInt("levelstatus", 9);
		PlayerPrefs.SetInt("level", level);
		GameObject annie = Annie();
		Controls();
		GameObject fire = GameObject.Find("Fire");
		Vector2 on = Host.On(fire);
		// A Began, a Moved with a 30-pixel rightward delta and an Ended on the Fire button make
		// one swipe. Each phase needs its own frame.
		Host.Touch(on, TouchPhase.Began);
		Host.Frame();
		Input.touches = new[] { new Touch { position = on, deltaPosition = new Vector2(30, 0), phase = TouchPhase.Moved, tapCount = 1 } };
		Host.Frame();
		Host.Touch(on, TouchPhase.Ended);
		Host.Frame();
		Input.touches = new Touch[0];
		Host.Seconds(1.5f);
		// The swipe switches the button's texture to the blade only from level 4. Below that it
		// stays the water button.
		Assert.Equal(wind ? "BladeButton" : "WaterButton", fire.GetComponent<GUITexture>().texture.name);

		Host.Tap(on);
		Host.Seconds(0.8f);
		// A tap 0.8 s later makes a Wind clone only when the blade is active.
		GameObject blade = GameObject.Find("Wind(Clone)");
		Assert.Equal(wind, (bool)blade);
		if (wind)
		{
			// She has stood for 2 s: the blade that follows her is let go at her height.
			Assert.Null(blade.transform.parent);
			Assert.Equal(annie.transform.position.y, blade.transform.position.y);
		}

		// Two quick swipes go past the water and back to the blade.
		for (int i = 0; i < 2; i++)
		{
			Input.touches = new[] { new Touch { position = on, deltaPosition = new Vector2(30, 0), phase = TouchPhase.Moved, tapCount = 2 } };
			Host.Frame();
		}
		// With tapCount 2, two swipes cycle the button back to the texture it had before.
		Assert.Equal(wind ? "BladeButton" : "WaterButton", fire.GetComponent<GUITexture>().texture.name);
	}

	[Fact]
	public void Annies_clip_and_tint_follow_her_state()
	{
		GameObject annie = Annie();
		annie.AddComponent<darkerAnnie>();
		Host.Seconds(0.1f);
		// Her idle clip name starts with "Idle", whatever follows.
		Assert.StartsWith("Idle", annie.animation.current);

		Joystick.movementH = 1;
		Host.Seconds(0.2f);
		Assert.Equal("Run", annie.animation.current);

		// A 1-wide shadow zone placed 0.3 ahead of her covers her as she runs, and darkerAnnie
		// dims her red channel to 0.7.
		Zone<Shadow>("Shadow", annie.transform.position.x + 0.3f, 1);
		Host.Seconds(0.2f);
		Assert.Equal(0.7f, annie.renderer.material.color.r);

		Joystick.movementH = 0;
		Host.ground = -5;
		// With the pad released and the floor gone, 0.3 s of falling gives the "JumpFall" clip.
		Host.Seconds(0.3f);
		Assert.Equal("JumpFall", annie.animation.current);
	}

	[Fact]
	public void A_hit_costs_health_and_knocks_Annie_back()
	{
		GameObject annie = Annie();
		Scenes.Gui("Health", 0, 0, true).AddComponent<AnnieHealth>();
		Zone<Spikes>("Spikes", 0.5f);
		Joystick.movementH = 1;
		// The frame loop stops on the exact frame the spikes at x 0.5 hit her, so x is her
		// position before the knock-back.
		while (!CharacterControler2D.hitLeft)
		{
			Host.Frame();
		}
		float x = annie.transform.position.x;
		Host.Seconds(0.2f);

		// A full bar of 8 drops to 7 from one hit, and within 0.2 s she is knocked more than 0.1
		// back to the left with "JumpBack".
		Assert.Equal(7, AnnieHealth.health);
		Assert.True(annie.transform.position.x < x - 0.1f);
		Assert.Equal("JumpBack", annie.animation.current);
	}

	[Fact]
	public void A_force_zone_turns_the_knock_back()
	{
		GameObject annie = Annie();
		Zone<ForceHitRight>("Force", 0, 1);
		Host.Frame();
		// hitRight is set by hand while she stands inside the force zone, and she ends up left of
		// -0.05.
		CharacterControler2D.hitRight = true;
		Host.Seconds(0.2f);
		Assert.True(annie.transform.position.x < -0.05f);
	}

	[Fact]
	public void Health_1_kills_and_Annie_respawns_at_the_last_checkpoint()
	{
		GameObject annie = Annie();
		Scenes.Gui("Health", 0, 0, true).AddComponent<AnnieHealth>();
		GameObject checkpoint = Zone<Respawn>("Checkpoint", 1);
		checkpoint.GetComponent<Respawn>().shake = Engine.Prefab("Saved");
		checkpoint.AddComponent<CheckPoint>();
		Joystick.movementH = 1;
		Host.Seconds(2.5f);
		Joystick.movementH = 0;
		// Walking through the checkpoint at x 1 saves savedX as 1 and plays "Activate". Meanwhile
		// she walks on past x 2.
		Assert.Equal(1, PlayerPrefs.GetFloat("savedX"));
		Assert.Equal("Activate", checkpoint.animation.current);
		Assert.True(annie.transform.position.x > 2);

		// Health 2 minus one hit leaves 1, which sets die within 0.1 s.
		AnnieHealth.health = 2;
		CharacterControler2D.hitLeft = true;
		Host.Seconds(0.1f);
		Assert.True(CharacterControler2D.die);
		Host.Seconds(1.5f);
		// After 1.5 s she is back at the saved x 1 with health refilled to 8 and die cleared.
		Assert.Equal(1, annie.transform.position.x);
		Assert.False(CharacterControler2D.die);
		Assert.Equal(8, AnnieHealth.health);
		// Respawned once, she walks on from there.
		Joystick.movementH = 1;
		Host.Seconds(0.5f);
		Assert.True(annie.transform.position.x > 1.3f);
	}

	[Fact]
	public void A_small_gem_gives_health_back_up_to_8()
	{
		Annie();
		// Health starts at 6 so the gem's +1 is visible as 7. Its renderer is hidden and an UpOne
		// clone shows.
		AnnieHealth.health = 6;
		GameObject gem = Scenes.Pickup("SmallGem", 0);
		gem.AddComponent<AudioSource>();
		gem.AddComponent<SmallGem>().UpOne = Engine.Prefab("UpOne");
		Host.Seconds(0.1f);
		Assert.Equal(7, AnnieHealth.health);
		Assert.False(gem.GetComponentInChildren(typeof(Renderer)).GetComponent<Renderer>().enabled);
		Assert.True(GameObject.Find("UpOne(Clone)"));
	}

	[Fact]
	public void Annie_climbs_the_ladder_she_waters_until_it_folds()
	{
		GameObject annie = Annie();
		GameObject plant = Zone<ladder>("Ladder", 0);
		GameObject inside = Scenes.Pickup("LadderIn", 0);
		// The inner collider is 4 tall so that it covers the whole climb, and it sits under a
		// LadderInPrefab instance.
		inside.GetComponent<BoxCollider>().size = new Vector3(0.3f, 4, 4);
		inside.AddComponent<LadderIn>();
		plant.GetComponent<ladder>().ladderIn = inside;
		inside.transform.parent = Engine.Prefab("LadderInPrefab").transform;

		Water();
		Host.Seconds(2);
		// Two seconds after watering she is climbing above y 0.5.
		Assert.True(CharacterControler2D.ladder);
		Assert.Equal("Climb", annie.animation.current);
		Assert.True(annie.transform.position.y > 0.5f);

		// Two seconds more and the ladder folds: ladder is cleared, gravity is back at 10 and the
		// plant plays "recover".
		Host.Seconds(2);
		Assert.False(CharacterControler2D.ladder);
		Assert.Equal(10, CharacterControler2D.gravity);
		Assert.Equal("recover", plant.animation.current);
	}

	[Fact]
	public void A_moving_platform_carries_Annie_until_she_steps_off()
	{
		GameObject annie = Annie();
		GameObject lift = Zone<platform>("Platform", 0, 1);
		// At speed 0.2 for 0.5 s the platform carries her about 0.2 × 0.5 = 0.1 units, which here
		// means to x -0.1. Riding sets gravity to 0 and parents her to the lift.
		lift.AddComponent<ObjectMove>().speed = 0.2f;
		Host.Seconds(0.5f);
		Assert.Equal(lift.transform, annie.transform.parent);
		Assert.Equal(0, CharacterControler2D.gravity);
		Assert.InRange(annie.transform.position.x, -0.11f, -0.09f);

		Joystick.movementH = 1;
		// Walking right for 3 s takes her off the platform, which unparents her, restores gravity
		// 10 and clears platform1.
		Host.Seconds(3);
		Assert.Null(annie.transform.parent);
		Assert.Equal(10, CharacterControler2D.gravity);
		Assert.False(CharacterControler2D.platform1);
	}

	[Fact]
	public void A_sticky_plant_slows_Annie_for_its_time()
	{
		GameObject annie = Annie();
		GameObject sticky = Zone<Sticky>("Sticky", 0.2f);
		var particles = new GameObject("StickyParticles");
		particles.AddComponent<ParticleEmitter>();
		particles.AddComponent<StickyParticle>();
		Joystick.movementH = 1;
		Host.Seconds(1);
		Assert.True(CharacterControler2D.slow);
		Assert.True(particles.particleEmitter.emit);
		// While slowed she covers only 0.4 to 0.6 in a second, and the sticky particles emit.
		Assert.InRange(annie.transform.position.x, 0.4f, 0.6f);

		// At 3.5 s in total the slowdown and the particles have ended.
		Host.Seconds(2.5f);
		Assert.False(CharacterControler2D.slow);
		Assert.False(particles.particleEmitter.emit);
	}

	[Fact]
	public void Jumping_back_onto_the_floating_plant_releases_it_and_firms_the_float_area()
	{
		GameObject annie = Annie();
		GameObject plant = Zone<floatingplant>("FloatingPlant", 0);
		// The plant is set 0.05 high with a 0.4-tall box, so a short jump takes her out of it and
		// back in on landing.
		plant.transform.position = new Vector3(0, 0.05f, 0);
		plant.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.4f, 4);
		var release = plant.GetComponent<floatingplant>();
		release.bulb = new GameObject("Bulb");
		release.bulb.AddComponent<Renderer>();
		release.bone = plant.transform;
		release.FloatingPlant = Engine.Prefab("Floater");
		// The float area at x 5 starts as a trigger, and the plant's release makes it solid.
		GameObject area = Scenes.Pickup("FloatArea", 5);
		area.AddComponent<FloatArea>();
		Host.Seconds(0.1f);
		Assert.True(area.collider.isTrigger);

		// A 0.1 s jump and two seconds to land release the plant: a Floater clone tagged
		// "floating" appears and the bulb hides.
		HoldJump(0.1f);
		Host.Seconds(2);
		Assert.True(GameObject.Find("Floater(Clone)"));
		Assert.Equal("floating", GameObject.Find("Floater(Clone)").tag);
		Assert.False(release.bulb.renderer.enabled);
		Assert.False(area.collider.isTrigger);
	}

	[Fact]
	public void Jumping_on_the_pollen_block_plant_swaps_its_block_for_one_that_floats_down()
	{
		Annie();
		GameObject plant = Zone<PollenBlockPlant>("PollenBlockPlant", 0);
		var blocks = plant.GetComponent<PollenBlockPlant>();
		blocks.bone = plant.transform;
		blocks.block1 = Engine.Prefab("CarriedBlock");
		blocks.block = Engine.Prefab("FloatingBlock");
		blocks.block.AddComponent<Animation>();
		blocks.block.AddComponent<FloatingDevice>();
		var old = new GameObject("Block0");
		old.AddComponent<Rigidbody>();
		old.AddComponent<destroyBlock0>();
		// Setup alone spawns the carried block, and destroyBlock0 removes Block0.
		Host.Seconds(0.1f);
		Assert.True(GameObject.Find("CarriedBlock(Clone)"));
		Assert.False(old);

		// Holding jump for a second swaps the carried block for a floating one that sinks over the
		// next 0.2 s.
		HoldJump(1);
		GameObject block = GameObject.Find("FloatingBlock(Clone)");
		Assert.False(GameObject.Find("CarriedBlock(Clone)"));
		Assert.Equal("floating", block.tag);
		float y = block.transform.position.y;
		Host.Seconds(0.2f);
		Assert.True(block.transform.position.y < y);

		var area = new GameObject("Area") { tag = "FloatArea" };
		// Entering a FloatArea trigger stops the block, so its height stays the same over the
		// following 0.2 s.
		block.SendMessage("OnTriggerEnter", area.AddComponent<BoxCollider>());
		y = block.transform.position.y;
		Host.Seconds(0.2f);
		Assert.Equal(y, block.transform.position.y);
	}

	[Fact]
	public void Spike_ground_hurts_Annie_within_reach_while_raised_unless_the_blade_froze_it()
	{
		GameObject annie = Annie();
		var spikes = new GameObject("SpikeGround");
		// The spikes sit at x 0.3, within reach of Annie at x 0. They rise between 1.9 s and 2.1
		// s, when the hit lands and "Action" plays.
		spikes.transform.position = new Vector3(0.3f, -0.67f, 1);
		spikes.AddComponent<Animation>();
		var mesh = new GameObject("SpikeMesh");
		mesh.AddComponent<Renderer>();
		mesh.transform.parent = spikes.transform;
		spikes.AddComponent<SpikeGround>();
		Host.Seconds(1.9f);
		Assert.False(CharacterControler2D.hitLeft);
		Host.Seconds(0.2f);
		Assert.True(CharacterControler2D.hitLeft);
		Assert.Equal("Action", spikes.animation.current);

		Host.Seconds(1);
		// She is put back at the origin after the knock-back, so she is again within reach.
		annie.transform.position = Vector3.zero;
		Blade(spikes);
		Host.Seconds(0.5f);
		// The blade freezes the spikes, tinting the mesh's blue to 0.7, and they hurt nothing for
		// the next 3.2 s.
		Assert.Equal(0.7f, mesh.renderer.material.color.b);
		Host.Seconds(3.2f);
		Assert.False(CharacterControler2D.hitLeft);

		// Thawed, the spikes go on rising and lowering on their own time.
		Host.Seconds(7);
		Assert.Equal("Action", spikes.animation.current);
	}

	[Fact]
	public void Vines_hold_Annie_while_she_climbs_and_leaving_them_gives_her_gravity_back()
	{
		GameObject annie = Annie();
		// The vines are made 4 tall, so she is inside them for the whole climb. Entering holds her
		// at once with gravity 0.
		Zone<Vines>("Vines", 0).GetComponent<BoxCollider>().size = new Vector3(0.3f, 4, 4);
		Host.Seconds(0.1f);
		Assert.True(CharacterControler2D.ladder);
		Assert.Equal(0, CharacterControler2D.gravity);
		Joystick.movementY = 1;
		Host.Seconds(0.5f);
		// Half a second of climbing lifts her 0.3 to 0.4, about 0.7 units a second.
		Assert.InRange(annie.transform.position.y, 0.3f, 0.4f);
		Assert.Equal("Climb", annie.animation.current);

		Joystick.movementY = 0;
		Joystick.movementH = 1;
		// Walking right for a second takes her out of the vines, which restores gravity 10 and
		// lands her back at y 0.
		Host.Seconds(1);
		Assert.False(CharacterControler2D.ladder);
		Assert.Equal(10, CharacterControler2D.gravity);
		Assert.Equal(0, annie.transform.position.y);
	}
}
