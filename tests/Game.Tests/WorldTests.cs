/*
 * Exercises level mechanics by placing trigger zones along x with Zone, setting statics such as
 * Joystick axes, Input.acceleration and CharacterControler2D flags, and stepping Host by frames or
 * seconds. Results are read from positions, animation names, collider trigger states, static flags
 * and spawned "(Clone)" objects. The cases cover the camera, knock-back hazards, distance-based
 * spawners, plant rides, shields, switches, puzzles and an underwater set built around Diver. Many
 * waits fall just before and just after a timer, pinning each delay to a narrow window.
 */
using UnityEngine;
using Xunit;

/// <summary>The camera, the plants, the puzzles and the underwater levels.</summary>
public class WorldTests : Play
{
	/// <summary>
	/// Builds the camera rig and lets 0.6 s of game time pass before looking up the
	/// MainCamera-tagged object, so every caller starts that much later.
	/// </summary>
	static GameObject MainCamera()
	{
		Scenes.Cameras();
		Host.Seconds(0.6f);
		return GameObject.FindWithTag("MainCamera");
	}

	[Fact]
	public void The_camera_follows_Annie_and_parallax_layers_move_against_it()
	{
		GameObject annie = Annie();
		GameObject camera = MainCamera();
		var layer = new GameObject("Hills").AddComponent<MoveScene>();
		var sky = new GameObject("Sky").AddComponent<MoveSceneLockY>();

		Joystick.movementH = 1;
		Host.Seconds(2);
		// After 2 s of walking right, Annie leads the camera by 0.3 to 1 unit and the camera moves
		// at 1 to 1.2 units per second. Both parallax layers have moved left past -0.5, and the
		// Y-locked sky stays at height 0.
		float behind = annie.transform.position.x - camera.transform.position.x;
		Assert.InRange(behind, 0.3f, 1);
		Assert.InRange(camera.GetComponent<CameraScrolling>().GetVelocity().x, 1, 1.2f);
		Assert.True(layer.transform.position.x < -0.5f);
		Assert.True(sky.transform.position.x < -0.5f);
		Assert.Equal(0, sky.transform.position.y);
	}

	[Fact]
	public void A_low_ceiling_zone_lowers_the_camera_while_Annie_is_in_it()
	{
		GameObject annie = Annie(-2);
		MainCamera();
		GameObject ceiling = Zone<TopCamera>("LowCeiling", 0);
		Blade(ceiling);
		// Outside the zone, with Annie at x -2, offsetY is 0.79. Inside it drops to 0.49 in one
		// frame and holds there on the next. It returns to 0.79 one frame after she leaves.
		Assert.Equal(0.79f, CameraController.offsetY);
		annie.transform.position = Vector3.zero;
		Host.Frame();
		Assert.Equal(0.49f, CameraController.offsetY, 5);
		Host.Frame();
		Assert.Equal(0.49f, CameraController.offsetY, 5);
		annie.transform.position = new Vector3(-2, 0, 0);
		Host.Frame();
		Assert.Equal(0.79f, CameraController.offsetY);
	}

	[Fact]
	public void The_camera_fades_on_death_and_comes_back_on_Annie()
	{
		GameObject annie = Annie();
		GameObject camera = MainCamera();
		annie.transform.position = new Vector3(4, 0, 0);
		Host.Seconds(1.5f);
		// Annie dies 1.5 s after being moved to x 4, so the later checks show her and the camera
		// coming back to 0. The Fade object plays "fadeIn" 0.2 s after death and "fadeOut" 1.2 s
		// later.
		CharacterControler2D.die = true;
		Host.Seconds(0.2f);
		Assert.Equal("fadeIn", GameObject.Find("Fade(Clone)").animation.current);
		Host.Seconds(1.2f);
		Assert.Equal(0, annie.transform.position.x);
		Assert.InRange(camera.transform.position.x, -0.1f, 0.1f);
		Assert.Equal("fadeOut", GameObject.Find("Fade(Clone)").animation.current);
	}

	[Fact]
	public void The_camera_follows_the_pollen_or_a_floating_plant_for_a_while()
	{
		Annie();
		GameObject camera = MainCamera();
		var pollen = new GameObject("Pollen") { tag = "Pollen" };
		pollen.transform.position = new Vector3(3, 0, 0);
		GoodPollen.shaking = true;
		// With pollen at x 3 shaking, input is locked and the camera passes x 1.5 by 3 s. By 10 s
		// control is back and shaking is cleared, and 3 s later the camera is near Annie at 0.
		Host.Seconds(3);
		Assert.False(CharacterControler2D.isControllable);
		Assert.True(camera.transform.position.x > 1.5f);
		Host.Seconds(7);
		Assert.True(CharacterControler2D.isControllable);
		Assert.False(GoodPollen.shaking);
		Host.Seconds(3);
		Assert.InRange(camera.transform.position.x, -0.1f, 0.2f);
		// A second shaking locks the input for its own time.
		GoodPollen.shaking = true;
		Host.Seconds(1);
		Assert.False(CharacterControler2D.isControllable);

		var floater = new GameObject("Floater") { tag = "floating" };
		floater.transform.position = new Vector3(-3, 0, 0);
		// The floating plant at x -3 draws the camera past -1.5 by 3 s. By 6 s it has returned
		// control and cleared floatActivate.
		floatingplant.floatActivate = true;
		Host.Seconds(3);
		Assert.True(camera.transform.position.x < -1.5f);
		Host.Seconds(3);
		Assert.True(CharacterControler2D.isControllable);
		Assert.False(floatingplant.floatActivate);
	}

	[Fact]
	public void A_cannon_takes_only_a_shielded_Annie_and_firing_spends_the_shield()
	{
		GameObject annie = Annie();
		GameObject cannon = Zone<Cannon>("Cannon", 0);
		var exit = cannon.AddComponent<CannonExit>();
		exit.cannonPowerX = 3;
		exit.cannonPowerY = 2;
		Host.Seconds(0.1f);
		Assert.False(CharacterControler2D.cannon);

		// Without a shield the cannon does nothing. Annie steps out to x 3 for a frame, takes the
		// shield and comes back, and that seats her in the cannon with input locked.
		annie.transform.position = new Vector3(3, 0, 0);
		Host.Frame();
		CharacterControler2D.shield = true;
		annie.transform.position = Vector3.zero;
		Host.Frame();
		Assert.True(CharacterControler2D.cannon);
		Assert.False(CharacterControler2D.isControllable);
		Host.Seconds(2.2f);

		// Host.ground goes to -5 before firing. One frame of Fire1 fires within 0.5 s, spends the
		// shield, ends the cannon state and lands her between x 1.3 and 1.6.
		Host.ground = -5;
		Input.SetButton("Fire1", true);
		Host.Frame();
		Input.SetButton("Fire1", false);
		Host.Seconds(0.5f);
		Assert.True(Cannon.fire);
		Assert.False(CharacterControler2D.shield);
		Assert.False(CharacterControler2D.cannon);
		Assert.InRange(annie.transform.position.x, 1.3f, 1.6f);
	}

	[Fact]
	public void A_shooter_plants_bullet_knocks_Annie_back_and_bursts()
	{
		GameObject annie = Annie();
		Scenes.Gui("Health", 0, 0, true).AddComponent<AnnieHealth>();
		GameObject shooter = Zone<PollenShooter>("Shooter", 1.5f);
		GameObject shot = Engine.Prefab("Bullet");
		shot.AddComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 4);
		shot.AddComponent<bullet>();
		shot.AddComponent<BulletMov>().ExploPrefab = Engine.Prefab("Burst");
		shooter.GetComponent<PollenShooter>().bulletPlant = shot.transform;
		Host.Seconds(0.6f);
		Assert.True(GameObject.Find("Bullet(Clone)"));
		// Frames run until Annie is hit, with Time.time 5 as a cap so the loop ends even if no
		// bullet connects. The hit leaves health at 7, pushes her left of -0.1 and spawns a Burst.
		while (!CharacterControler2D.hitLeft && Time.time < 5)
		{
			Host.Frame();
		}
		Host.Seconds(0.3f);
		Assert.Equal(7, AnnieHealth.health);
		Assert.True(annie.transform.position.x < -0.1f);
		Assert.True(GameObject.Find("Burst(Clone)"));
	}

	[Fact]
	public void A_dropping_plants_drop_knocks_Annie_back_unless_the_blade_froze_the_plant()
	{
		GameObject annie = Annie();
		GameObject plant = Zone<DropingPlant>("DroppingPlant", 3);
		var drops = plant.GetComponent<DropingPlant>();
		drops.dropPoint = Scenes.Marker("DropPoint", 0).transform;
		drops.dropPoint.position = new Vector3(0, 1, 0);
		GameObject drop = Engine.Prefab("Drop");
		drop.AddComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 4);
		drop.AddComponent<Rigidbody>().isKinematic = true;
		drop.AddComponent<drop>().ExploPrefab = Engine.Prefab("Splash");
		drops.dropObject = drop.transform;

		// The blade freezes the plant. For 3.5 s no drop exists, the idle clip runs at speed 0.3
		// and the renderer's red channel is 0.4. By 5.5 s drops fall again.
		Blade(plant);
		Host.Seconds(3.5f);
		Assert.False(GameObject.Find("Drop(Clone)"));
		Assert.Equal(0.3f, plant.animation["Idle"].speed);
		Assert.Equal(0.4f, plant.GetComponentInChildren(typeof(Renderer)).GetComponent<Renderer>().material.color.r);

		Host.Seconds(2);
		Assert.True(GameObject.Find("Drop(Clone)") || GameObject.Find("Splash(Clone)"));
		// This uses the same hit loop, capped at Time.time 9. After the hit the idle speed is back
		// to 1.
		while (!CharacterControler2D.hitLeft && Time.time < 9)
		{
			Host.Frame();
		}
		Host.Seconds(0.3f);
		Assert.True(annie.transform.position.x < -0.1f);
		Assert.True(GameObject.Find("Splash(Clone)"));
		Assert.Equal(1, plant.animation["Idle"].speed);
	}

	[Fact]
	public void A_carnivore_lets_a_crouching_Annie_through_bites_her_near_and_sleeps_when_she_goes()
	{
		GameObject annie = Annie(-2);
		var mouth = new GameObject("Carnivore");
		mouth.transform.position = new Vector3(0.5f, -0.3f, 1);
		mouth.AddComponent<BoxCollider>();
		mouth.AddComponent<AudioSource>();
		mouth.AddComponent<Animation>();
		mouth.AddComponent<carnivore>();
		Host.Frame();
		Assert.False(mouth.collider.isTrigger);

		// The mouth starts solid. Holding movementY at -1 turns it into a trigger within 0.1 s.
		Joystick.movementY = -1;
		Host.Seconds(0.1f);
		Assert.True(mouth.collider.isTrigger);
		Joystick.movementY = 0;
		Host.Seconds(0.1f);

		// Moved onto the mouth after standing up, Annie is hit in that frame and "Attack" starts.
		// The clip time after 0.1 s shows it is not restarted while she stays near.
		annie.transform.position = new Vector3(0, 0, 0);
		Host.Frame();
		Assert.True(CharacterControler2D.hitLeft);
		Assert.Equal("Attack", mouth.animation.current);
		// Annie still near: one bite plays on.
		Host.Seconds(0.1f);
		Assert.True(mouth.animation["Attack"].time > 0.05f);

		// Once Annie is back at x -2, the mouth plays "Deactivate" within 1.2 s.
		annie.transform.position = new Vector3(-2, 0, 0);
		Host.Seconds(1.2f);
		Assert.Equal("Deactivate", mouth.animation.current);
	}

	[Fact]
	public void Spawners_place_their_plant_while_Annie_is_within_sight()
	{
		GameObject annie = Annie();
		var spawner = new GameObject("Spawner").AddComponent<Instantiate>();
		spawner.transform.position = new Vector3(3, 0, 0);
		spawner.vision = 1;
		spawner.mirror = true;
		spawner.plantPrefab = Engine.Prefab("Plant");
		var cannons = new GameObject("CannonSpawner").AddComponent<InstantiateCannon>();
		cannons.transform.position = new Vector3(3, 0, 0);
		cannons.vision = 1;
		cannons.plantPrefab = Engine.Prefab("CannonPlant");
		var cannonsL = new GameObject("CannonSpawnerL").AddComponent<InstantiateCannonL>();
		cannonsL.transform.position = new Vector3(3, 0, 0);
		cannonsL.vision = 1;
		cannonsL.plantPrefab = Engine.Prefab("CannonPlantL");
		var pieces = new GameObject("GemSpawner").AddComponent<InstantiateSmallGemPiece>();
		pieces.transform.position = new Vector3(3, 0, 0);
		pieces.vision = 1;
		pieces.plantPrefab = Engine.Prefab("GemPiece");
		// Each spawner sits at x 3 with vision 1. From x 0, three units away, none places
		// anything. From x 2.5, half a unit away, all do: the mirrored plant gets x scale -1 and
		// the cannon spawner tags itself "cannon".
		Host.Frame();
		Assert.False(GameObject.Find("Plant(Clone)") || GameObject.Find("CannonPlant(Clone)") || GameObject.Find("GemPiece(Clone)"));

		annie.transform.position = new Vector3(2.5f, 0, 0);
		Host.Frame();
		Assert.Equal(-1, GameObject.Find("Plant(Clone)").transform.localScale.x);
		Assert.Equal("cannon", cannons.tag);

		// Leaving removes the plain plant in that frame. The cannon plant survives 1.9 s and is
		// gone by 2.1 s, when its spawner is "Untagged" again, while the gem piece stays.
		annie.transform.position = Vector3.zero;
		Host.Frame();
		Assert.False(GameObject.Find("Plant(Clone)"));
		Host.Seconds(1.9f);
		Assert.True(GameObject.Find("CannonPlant(Clone)"));
		Host.Seconds(0.2f);
		Assert.False(GameObject.Find("CannonPlant(Clone)"));
		Assert.Equal("Untagged", cannons.tag);
		Assert.True(GameObject.Find("GemPiece(Clone)"));

		// Back within 2 s, Annie finds the same cannon plants.
		annie.transform.position = new Vector3(2.5f, 0, 0);
		Host.Frame();
		GameObject cannon = GameObject.Find("CannonPlant(Clone)");
		GameObject cannonL = GameObject.Find("CannonPlantL(Clone)");
		// The cannon plants found on return must still exist after one second away and 1.5 s back
		// in range, so a short absence keeps the same objects.
		annie.transform.position = Vector3.zero;
		Host.Seconds(1);
		annie.transform.position = new Vector3(2.5f, 0, 0);
		Host.Seconds(1.5f);
		Assert.True(cannon && cannonL);
	}

	[Fact]
	public void Annie_flies_on_the_watered_flying_plant_until_the_exit_zone()
	{
		GameObject annie = Annie();
		var plant = Zone<FlyingPlant>("FlyingPlant", 0).GetComponent<FlyingPlant>();
		plant.plantPrefab = Engine.Prefab("Flyer");
		plant.plantPrefab.AddComponent<Animation>();
		plant.plantPrefab.AddComponent<FlyingPlantFly>().ExploPrefab = Engine.Prefab("Puff");
		Zone<FlyingExitZone>("FlyingExit", 2.5f);
		Water();
		// Watering sets FlyingPlant.fly within 1.2 s. Placing Annie at (0.4, 1.2) puts her on the
		// Flyer, and within 0.5 s she is flying with the "Flying" clip.
		Host.Seconds(1.2f);
		Assert.True(FlyingPlant.fly);
		GameObject flyer = GameObject.Find("Flyer(Clone)");

		annie.transform.position = new Vector3(0.4f, 1.2f, 0);
		Host.Seconds(0.5f);
		Assert.True(CharacterControler2D.flying);
		Assert.Equal("Flying", annie.animation.current);
		// A downward tilt of 0.5 carries her past x 1 in a second, with the flyer kept at her
		// position minus its pos offset.
		Input.acceleration = new Vector3(0, -0.5f, 0);
		Host.Seconds(1);
		Assert.True(annie.transform.position.x > 1);
		Assert.Equal(annie.transform.position - flyer.GetComponent<FlyingPlantFly>().pos, flyer.transform.position);

		// Reaching the exit zone at x 2.5 ends the flight: the flyer is destroyed, a Puff appears
		// and the source plant plays "Deactivate".
		Host.Seconds(1.5f);
		Assert.False(CharacterControler2D.flying);
		Assert.False(flyer);
		Assert.True(GameObject.Find("Puff(Clone)"));
		Assert.Equal("Deactivate", plant.animation.current);
	}

	[Fact]
	public void Annie_rides_the_rocket_plant_she_jumps_on_until_the_exit_zone()
	{
		GameObject annie = Annie(0.6f);
		// Another plant, not opened, that the end of the flight leaves alone.
		GameObject spare = Zone<RocketPlant>("SpareRocketPlant", 10);
		spare.GetComponent<RocketPlant>().ExploPrefab = Engine.Prefab("Puff");
		GameObject plant = Zone<RocketPlant>("RocketPlant", 0, 2);
		plant.transform.position = new Vector3(0, 0.2f, 1);
		plant.GetComponent<RocketPlant>().ExploPrefab = Engine.Prefab("Puff");
		// The exit collider is 20 units tall, so the rising Annie still passes through it.
		Zone<RocketExitZone>("RocketExit", 3).GetComponent<BoxCollider>().size = new Vector3(0.3f, 20, 4);
		var flame = new GameObject("Flame");
		flame.AddComponent<ParticleEmitter>();
		flame.AddComponent<RocketParticle>();
		Water();
		Host.Seconds(1.2f);
		Assert.Equal("IdleActive", plant.animation.current);

		Joystick.movementH = 1;
		// Jumping right onto the watered plant for 0.5 s starts the ride. The plant becomes her
		// child, her x scale becomes 0.8, the flame emits and she rises.
		HoldJump(0.5f);
		Joystick.movementH = 0;
		Assert.True(CharacterControler2D.rocket);
		Assert.Equal(annie.transform, plant.transform.parent);
		Assert.Equal(0.8f, annie.transform.localScale.x);
		Assert.True(flame.particleEmitter.emit);
		float y = annie.transform.position.y;
		Host.Seconds(0.5f);
		Assert.True(annie.transform.position.y > y);

		// After 3 s the ride is over. The ridden plant is destroyed, the spare at x 10 survives,
		// her scale is back to 1 and the flame stops.
		Host.Seconds(3);
		Assert.False(CharacterControler2D.rocket);
		Assert.False(plant);
		Assert.True(spare);
		Assert.Equal(1, annie.transform.localScale.x);
		Assert.False(flame.particleEmitter.emit);
	}

	[Fact]
	public void A_fat_plant_that_eats_pollen_moves_the_platforms()
	{
		Annie();
		var spawner = new GameObject("FatPlantSpawner").AddComponent<instantiateFatPlant>();
		spawner.vision = 2;
		spawner.plantPrefab = Engine.Prefab("FatPlant");
		spawner.plantPrefab.AddComponent<Animation>();
		spawner.plantPrefab.AddComponent<FatPlant>();
		var lift = new GameObject("Lift").AddComponent<movePlat>();
		Host.Seconds(0.1f);
		GameObject fat = GameObject.Find("FatPlant(Clone)");
		Assert.StartsWith("Idle", fat.animation.current);

		GoodPollen.shaking = true;
		// 6.2 s of shaking makes the fat plant play "EatPollen". 1.6 s later both platform flags
		// are set and the lift sits at y -0.8 with y scale 9.2.
		Host.Seconds(6.2f);
		GoodPollen.shaking = false;
		Assert.Equal("EatPollen", fat.animation.current);
		Host.Seconds(1.6f);
		Assert.True(FatPlant.movePlat);
		Assert.True(instantiateFatPlant.state1);
		Assert.Equal(-0.8f, lift.transform.position.y);
		Assert.Equal(9.2f, lift.transform.localScale.y);
	}

	[Fact]
	public void Jumping_at_the_shooting_plant_fires_the_block_away_and_firms_the_path()
	{
		Annie();
		Zone<JumpShoot>("JumpShoot", 0);
		GameObject shooter = Zone<BlockShoot>("BlockShoot", 3);
		shooter.GetComponent<BlockShoot>().ExploPrefab = Engine.Prefab("Burst");
		GameObject block = new GameObject("PollenBlock 1(Clone)");
		var path = new GameObject("Path");
		path.AddComponent<BoxCollider>();
		path.AddComponent<collisionLevel4>();
		Host.Seconds(0.2f);
		Assert.True(path.collider.isTrigger);

		// Jumping for 0.7 s sets JumpShoot.shoot, moves the bare "PollenBlock 1(Clone)" object
		// under the shooter, tags the shooter "floating" and makes the path solid. 0.5 s later
		// deleteBlock0 is set and a Burst exists.
		HoldJump(0.7f);
		Assert.True(JumpShoot.shoot);
		Assert.Equal(shooter.transform, block.transform.parent);
		Assert.Equal("floating", shooter.tag);
		Assert.False(path.collider.isTrigger);
		Host.Seconds(0.5f);
		Assert.True(PollenBlockPlant.deleteBlock0);
		Assert.True(GameObject.Find("Burst(Clone)"));
	}

	[Fact]
	public void Shaking_the_watered_good_pollen_plant_releases_pollen()
	{
		Annie();
		GameObject plant = Zone<GoodPollen>("GoodPollen", 0);
		plant.transform.position = new Vector3(0, 0.2f, 2);
		plant.AddComponent<shake>().xa = Engine.Prefab("ShakeHint");
		var spawner = new GameObject("PollenSpawner").AddComponent<InstantiatePollen>();
		spawner.vision = 3;
		spawner.pollen = Engine.Prefab("Pollen");
		spawner.pollen.AddComponent<Rigidbody>();
		spawner.pollen.AddComponent<ParticleEmitter>();
		spawner.pollen.AddComponent<FlyingPollenW>().speed = 0.7f;
		// Four waypoints are placed at x 0.2, 0.4, 0.6 and 0.8, so the stop checked below lies
		// around 0.8.
		for (int i = 1; i <= 4; i++)
		{
			Scenes.Marker("Waypoint" + i, 0.2f * i);
		}
		Water();
		Host.Seconds(1.5f);
		Assert.True(GoodPollen.readyToShake);
		Assert.True(GoodPollen.shakeAction);
		Assert.True(GameObject.Find("ShakeHint(Clone)"));
		Assert.False(CharacterControler2D.isControllable);

		// A z acceleration of 2 for a single frame counts as a shake: shaking turns true and the
		// plant plays "Shake".
		Input.acceleration = new Vector3(0, 0, 2);
		Host.Frame();
		Input.acceleration = Vector3.zero;
		Assert.True(GoodPollen.shaking);
		Assert.Equal("Shake", plant.animation.current);
		Host.Seconds(0.5f);
		GameObject pollen = GameObject.Find("Pollen(Clone)");
		Assert.Equal("Pollen", pollen.tag);
		// It flies its waypoints and stops at the last one.
		Host.Seconds(2);
		Assert.Equal(Vector3.zero, pollen.rigidbody.velocity);
		Assert.InRange(pollen.transform.position.x, 0.7f, 0.9f);
	}

	[Fact]
	public void The_pollen_shield_lasts_its_time_and_glows_on_Annie()
	{
		Annie();
		Zone<PollenShield>("PollenShield", 0);
		var glow = new GameObject("Glow");
		glow.AddComponent<ParticleEmitter>();
		glow.AddComponent<AnniePollenShieldParticle>();
		Host.Seconds(0.1f);
		Assert.True(CharacterControler2D.shield);
		Assert.True(glow.particleEmitter.emit);
		// The shield is still on at 14.9 s and off at 15.1 s, and the glow emitter follows it.
		Host.Seconds(14.8f);
		Assert.True(CharacterControler2D.shield);
		Host.Seconds(0.2f);
		Assert.False(CharacterControler2D.shield);
		Assert.False(glow.particleEmitter.emit);
	}

	[Fact]
	public void A_shield_plant_taken_again_after_a_death_stays_its_15_s()
	{
		Annie();
		var spawner = new GameObject("ShieldSpawner").AddComponent<InstantiateShield>();
		spawner.vision = 1;
		spawner.plantPrefab = Engine.Prefab("ShieldPlant");
		Host.Frame();
		// The shield is taken at 0 s, Annie dies at 5 s and takes it again at 7 s. The plant still
		// exists at 17 s and is gone at 22.1 s, 15 s after the second pickup. Timing from the
		// first pickup would have ended at 15 s.
		CharacterControler2D.shield = true;
		Host.Seconds(5);
		CharacterControler2D.die = true;
		Host.Seconds(2);
		GameObject plant = GameObject.Find("ShieldPlant(Clone)");
		CharacterControler2D.shield = true;
		Host.Seconds(10);
		Assert.True(plant);
		Host.Seconds(5.1f);
		Assert.False(plant);
	}

	[Fact]
	public void The_wind_spends_the_shield_until_the_fat_plants_platform_stops_it()
	{
		Annie();
		CharacterControler2D.shield = true;
		GameObject wind = Zone<ParticleL3>("Wind", 0);
		wind.AddComponent<ParticleEmitter>();
		Host.Frame();
		// The wind spends the shield on the first frame and starts emitting. 1.3 s later it has
		// stopped and sits at (29.5, 1.46, 1).
		Assert.False(CharacterControler2D.shield);
		Assert.True(wind.particleEmitter.emit);
		Host.Seconds(1.3f);
		Assert.False(wind.particleEmitter.emit);
		Assert.Equal(new Vector3(29.5f, 1.46f, 1), wind.transform.position);

		// With FatPlant.movePlat set, the WindStop zone sets windstops, and moving the wind back
		// onto Annie leaves a fresh shield on.
		FatPlant.movePlat = true;
		Zone<WindStop>("WindStop", 0);
		Host.Seconds(0.1f);
		Assert.True(WindStop.windstops);
		CharacterControler2D.shield = true;
		wind.transform.position = new Vector3(0, 0.2f, 0);
		Host.Seconds(0.1f);
		Assert.True(CharacterControler2D.shield);
	}

	[Fact]
	public void A_power_zone_resets_the_puzzles_it_names()
	{
		// Annie starts at x 3, so the reset zone at 0 is entered only when the player is moved
		// there. One frame later all five flags are false.
		Annie(3);
		Zone<CPower>("Reset", 0).GetComponent<CPower>().PollenShieldReset = true;
		Wallbreaker.activate1 = Wallbreaker1.activate2 = FatPlant.movePlat = instantiateFatPlant.state1 = CharacterControler2D.shield = true;
		GameObject.FindWithTag("Player").transform.position = Vector3.zero;
		Host.Frame();
		Assert.False(Wallbreaker.activate1 || Wallbreaker1.activate2 || FatPlant.movePlat || instantiateFatPlant.state1 || CharacterControler2D.shield);
	}

	[Fact]
	public void The_wall_breaker_switch_opens_its_wall_half_a_second_later()
	{
		Annie();
		Zone<Wallbreaker>("Switch", 0);
		var wall = new GameObject("Wall");
		wall.AddComponent<BoxCollider>();
		wall.AddComponent<WallbrkCol>();
		var door = new GameObject("Door");
		door.AddComponent<Animation>();
		door.AddComponent<collision1>();
		Water();
		// Frames run until the switch sets activate1. 0.4 s later the wall is still solid and the
		// door idle. By 0.6 s the wall is a trigger and the door plays "Activate".
		while (!Wallbreaker.activate1)
		{
			Host.Frame();
		}
		Host.Seconds(0.4f);
		Assert.False(wall.collider.isTrigger);
		Assert.Equal("Idle", door.animation.current);
		Host.Seconds(0.2f);
		Assert.True(wall.collider.isTrigger);
		Assert.Equal("Activate", door.animation.current);
	}

	[Fact]
	public void The_blade_on_the_second_switch_toggles_its_wall()
	{
		Annie();
		GameObject button = Zone<Wallbreaker1>("Switch", 3);
		var wall = new GameObject("Wall");
		wall.AddComponent<BoxCollider>();
		wall.AddComponent<WallbrkCol1>();
		Host.Seconds(1);
		// The wall starts passable. The blade on the switch at x 3 sets activate2, and 0.6 s later
		// the wall is solid and the switch's x scale is 1.2.
		Assert.True(wall.collider.isTrigger);

		Blade(button);
		Assert.True(Wallbreaker1.activate2);
		Host.Seconds(0.6f);
		Assert.False(wall.collider.isTrigger);
		Assert.Equal(1.2f, button.transform.localScale.x);
	}

	[Fact]
	public void Watering_the_contracted_level_plant_grows_it_and_shrinks_its_twin()
	{
		GameObject annie = Annie(-3);
		Zone<LevelChReset>("Reset", -3);
		var spawner = new GameObject("LevelPlants").AddComponent<InstantiateLevelCh>();
		spawner.vision = 1;
		spawner.extended = Engine.Prefab("Extended");
		spawner.extended.AddComponent<AudioSource>();
		spawner.extended.AddComponent<Animation>();
		spawner.extended.AddComponent<LevelChange>();
		spawner.contracted = Scenes.Pickup("Contracted", 0);
		spawner.contracted.transform.parent = Engine.Prefab("ContractedPrefab").transform;
		spawner.contracted.AddComponent<AudioSource>();
		spawner.contracted.AddComponent<Animation>();
		spawner.contracted.AddComponent<LevelChangeContract>();
		spawner.PosExtended = Scenes.Marker("ExtendedAt", 3).transform;
		spawner.PosContracted = Scenes.Marker("ContractedAt", 0).transform;
		var block = new GameObject("Block");
		block.AddComponent<BoxCollider>();
		block.AddComponent<Renderer>();
		block.AddComponent<LevelChangeBlock>();
		var wall = new GameObject("Wall");
		wall.AddComponent<BoxCollider>();
		wall.AddComponent<Renderer>();
		wall.AddComponent<LevelChangeWall>();
		Host.Seconds(0.1f);
		// With Annie and the reset zone at x -3, away from the markers at 0 and 3, the contracted
		// plant reports contract.
		Assert.True(LevelChangeContract.contract);

		// At x 0 the spawned contracted plant is "Active" within 2.2 s, with the block solid and
		// the wall passable. Watering swaps the two contract flags. The block becomes a trigger
		// with green 0.7, and the wall becomes solid with green 1.
		annie.transform.position = Vector3.zero;
		Host.Seconds(2.2f);
		Assert.Equal("Active", GameObject.Find("Contracted(Clone)").animation.current);
		Assert.False(block.collider.isTrigger);
		Assert.True(wall.collider.isTrigger);
		Water();
		Host.Seconds(3);
		Assert.False(LevelChangeContract.contract);
		Assert.True(LevelChange.contract);
		Assert.True(block.collider.isTrigger);
		Assert.Equal(0.7f, block.renderer.material.color.g);
		Assert.False(wall.collider.isTrigger);
		Assert.Equal(1, wall.renderer.material.color.g);
	}

	[Fact]
	public void Puzzle_zones_switch_their_puzzle_on_and_off()
	{
		Annie(-3);
		var puzzle = new GameObject("Puzzle");
		var piece = new GameObject("Piece");
		piece.transform.parent = puzzle.transform;
		Zone<ActivatePuzzle>("On", 0).GetComponent<ActivatePuzzle>().PuzzleActivate = puzzle;
		Zone<DActivatePuzzle>("Off", 2).GetComponent<DActivatePuzzle>().PuzzleActivate = puzzle;
		// The puzzle is switched off before any frame. Walking right crosses the On zone at 0,
		// which activates the child piece, and then the Off zone at 2, which switches the puzzle
		// off.
		puzzle.SetActiveRecursively(false);
		Joystick.movementH = 1;
		Host.Seconds(2.7f);
		Assert.True(piece.activeInHierarchy);
		Host.Seconds(2);
		Assert.False(puzzle.active);
	}

	[Fact]
	public void A_boss_alga_pushes_Annie_back_until_she_touched_its_colour()
	{
		GameObject annie = Annie();
		GameObject wall = Zone<BossAlgaeCollider>("BlueWall", 1);
		wall.GetComponent<BossAlgaeCollider>().blue = true;
		Joystick.movementH = 1;
		Host.Seconds(1);
		// The blue wall at x 1 keeps Annie short of 0.7 after a second of walking. A blue alga
		// placed at her position sets blue1, and she then gets past x 1.5.
		Assert.True(annie.transform.position.x < 0.7f);

		Joystick.movementH = 0;
		Zone<BossAlgae>("BlueAlga", annie.transform.position.x).GetComponent<BossAlgae>().blue = true;
		Host.Seconds(0.6f);
		Assert.True(BossAlgae.blue1);
		Joystick.movementH = 1;
		Host.Seconds(2);
		Assert.True(annie.transform.position.x > 1.5f);
	}

	/// <summary>Annie as the underwater levels hold her, with her trailing "Trigger".</summary>
	static GameObject Diver(float settle = 1.6f)
	{
		// Both respawn markers start at x 0. The checkpoint test moves the in-game one.
		Scenes.Marker("savePos", 0);
		Scenes.Marker("savePosIngame", 0);
		var diver = new GameObject("Diver") { tag = "Player" };
		diver.AddComponent<Rigidbody>();
		diver.AddComponent<Animation>();
		diver.AddComponent<AudioSource>();
		var swim = diver.AddComponent<moveDiveMirror>();
		swim.windObject = Engine.Prefab("WindLeft");
		swim.windObject1 = Engine.Prefab("WindRight");
		swim.bulletPoint = diver.transform;
		var dive = diver.AddComponent<CharacterControlerDive>();
		dive.waterObject = Engine.Prefab("Water");
		dive.bubbleObject = Engine.Prefab("Bubble");
		dive.HitPartObject = Engine.Prefab("HitPart");
		dive.head = diver.transform;
		// The Trigger is a separate object linked back to the diver through its player field.
		var trigger = new GameObject("Trigger") { tag = "Trigger" };
		trigger.AddComponent<SphereCollider>().radius = 0.18f;
		trigger.AddComponent<TriggerDive>().player = diver.transform;
		// Returns only after settle seconds of game time, which the checkpoint test varies.
		Host.Seconds(settle);
		return diver;
	}

	/// <summary>
	/// Settling 0.2 s brings her back to x 0, and settling 1.6 s brings her back to the in-game
	/// marker at 7.5. With health 2, hitLeft alone makes her die within 0.1 s.
	/// </summary>
	[Theory]
	[InlineData(0.2f, 0)]
	[InlineData(1.6f, 7.5f)]
	public void A_diver_who_dies_after_the_first_2_s_comes_back_at_the_in_game_checkpoint(float dies, float x)
	{
		GameObject diver = Diver(dies);
		Scenes.Gui("Health", 0, 0, true).AddComponent<AnnieHealth>();
		// Where an in-game checkpoint further on has put its marker.
		GameObject.FindWithTag("savePosIngame").transform.position = new Vector3(7.5f, 0.5f, -1);
		AnnieHealth.health = 2;
		CharacterControler2D.hitLeft = true;
		Host.Seconds(0.1f);
		Assert.True(CharacterControler2D.die);
		Host.Seconds(1.6f);
		Assert.Equal(x, diver.transform.position.x);
		// Respawned once, she swims on from there.
		Joystick.movementH = 1;
		Host.Seconds(0.5f);
		// Half a second of swimming after the respawn carries her 0.3 to 0.7 past that point.
		Assert.InRange(diver.transform.position.x, x + 0.3f, x + 0.7f);
	}

	[Fact]
	public void Annie_swims_with_the_pad_and_shoots_water_underwater()
	{
		GameObject diver = Diver();
		Joystick.movementH = 1;
		Joystick.movementY = 1;
		Host.Seconds(0.5f);
		// Half a second with both axes at 1 moves the diver about 0.5 on each axis, with the
		// "Dive" clip.
		Assert.InRange(diver.transform.position.x, 0.45f, 0.55f);
		Assert.InRange(diver.transform.position.y, 0.45f, 0.55f);
		Assert.Equal("Dive", diver.animation.current);

		Joystick.movementH = -1;
		Joystick.movementY = 0;
		Host.Frame();
		// One frame of movementH -1 turns her left. Watering then spawns Water and sets
		// CharacterControler2D.action within 0.6 s.
		Assert.Equal(-1, diver.transform.localScale.x);
		Joystick.movementH = 0;
		Water();
		Host.Seconds(0.6f);
		Assert.True(GameObject.Find("Water(Clone)"));
		Assert.True(CharacterControler2D.action);
	}

	[Fact]
	public void A_held_blade_button_swings_the_divers_blade_once()
	{
		PlayerPrefs.SetInt("controls", 1);
		PlayerPrefs.SetInt("level", 7);
		GameObject diver = Diver();
		Controls();
		Vector2 on = Host.On(GameObject.Find("Action"), GameObject.FindWithTag("MyCamera").camera);
		// The swipe first switches the action button to the blade. Holding the button then keeps
		// the diver's "Action" clip running past 0.3 s, and WindRight appears by 0.5 s.
		Input.touches = new[] { new Touch { position = on, deltaPosition = new Vector2(-30, 0), phase = TouchPhase.Moved } };
		Host.Frame();
		Input.touches = new Touch[0];
		Host.Seconds(0.4f);

		Host.Touch(on, TouchPhase.Began);
		Host.Frame();
		Host.Touch(on, TouchPhase.Stationary);
		Host.Seconds(0.3f);
		Assert.True(diver.animation["Action"].time > 0.3f);
		Host.Seconds(0.2f);
		Assert.True(GameObject.Find("WindRight(Clone)"));
	}

	[Fact]
	public void A_sea_cannon_takes_only_a_shielded_Annie_and_firing_spends_the_shield()
	{
		GameObject diver = Diver();
		GameObject cannon = Zone<UWCannon>("SeaCannon", 3);
		cannon.GetComponent<UWCannon>().powerX = 4;
		diver.transform.position = new Vector3(3, 0, 0);
		Host.Seconds(1);
		Assert.False(Wallbreaker.activate1);
		// Without a shield, entering the sea cannon at x 3 leaves activate1 off and the diver
		// stays at 3.
		Assert.Equal(3, diver.transform.position.x);

		// She is moved to 0 for a frame, shielded, and put back at 3. activate1 turns on within
		// 0.1 s, and 1.2 s later she is between x 4.8 and 5.2 with the shield spent.
		diver.transform.position = Vector3.zero;
		Host.Frame();
		CharacterControler2D.shield = true;
		diver.transform.position = new Vector3(3, 0, 0);
		Host.Seconds(0.1f);
		Assert.True(Wallbreaker.activate1);
		Host.Seconds(1.2f);
		Assert.InRange(diver.transform.position.x, 4.8f, 5.2f);
		Assert.False(CharacterControler2D.shield);
	}

	[Fact]
	public void A_tentacle_bites_a_near_Annie_and_lets_her_through_while_it_eats_pollen()
	{
		GameObject diver = Diver();
		GameObject arm = Engine.Prefab("Tentacle");
		arm.AddComponent<BoxCollider>();
		arm.AddComponent<AudioSource>();
		arm.AddComponent<Animation>();
		arm.AddComponent<UWTentacle>();
		var spawner = new GameObject("TentacleSpawner").AddComponent<InstantiateCarnivore>();
		spawner.transform.position = new Vector3(2, -0.9f, 1);
		spawner.vision = 3;
		spawner.plantPrefab = arm;
		Host.Frame();
		// The spawner at x 2 with vision 3 places its tentacle on the first frame. Later checks
		// read that clone rather than the prefab.
		arm = GameObject.Find("Tentacle(Clone)");
		diver.transform.position = new Vector3(2.1f, 0, 0);
		Host.Frame();
		Assert.True(CharacterControler2D.hitLeft);
		Assert.Equal("Attack", arm.animation.current);

		diver.transform.position = Vector3.zero;
		Host.Seconds(1.5f);
		GoodPollen.shaking = true;
		Host.Seconds(2.5f);
		GoodPollen.shaking = false;
		// After 2.5 s of shaking the tentacle is a trigger and carnivoreEating is set. hitLeft is
		// cleared by hand, so the next approach shows no new hit.
		Assert.True(arm.collider.isTrigger);
		Assert.True(InstantiateCarnivore.carnivoreEating);
		CharacterControler2D.hitLeft = false;
		diver.transform.position = new Vector3(2.1f, 0, 0);
		Host.Frame();
		Assert.False(CharacterControler2D.hitLeft);
	}

	[Fact]
	public void A_sea_bullet_homes_in_on_Annie_and_knocks_her_back()
	{
		GameObject diver = Diver();
		GameObject shot = Engine.Prefab("SeaBullet");
		shot.AddComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 4);
		shot.AddComponent<Animation>();
		shot.AddComponent<UWbullet>();
		GameObject burst = Engine.Prefab("Burst");
		burst.AddComponent<ParticleEmitter>();
		shot.AddComponent<UWBulletMov>().ExploPrefab = burst;
		var near = (GameObject)Object.Instantiate(shot, new Vector3(1, 1, 1), Quaternion.identity);
		var far = (GameObject)Object.Instantiate(shot, new Vector3(-2, 2, 1), Quaternion.identity);
		float x = diver.transform.position.x;
		bool hit = false;
		// At most 150 frames run, stopping at the first hit.
		for (int i = 0; i < 150 && !hit; i++)
		{
			Host.Frame();
			hit = CharacterControler2D.hitLeft;
		}
		Assert.True(hit);
		Host.Seconds(0.3f);
		Assert.True(diver.transform.position.x < x);
		Assert.False(near);
		// The hit bursts that bullet once; the other flies on.
		Assert.Single(Object.FindObjectsOfType(typeof(ParticleEmitter)));
		Assert.True(far);
	}

	[Fact]
	public void Annie_rides_the_sea_rocket_plant_she_waters_along_the_path()
	{
		GameObject diver = Diver();
		GameObject plant = Zone<UWRocketPlant>("SeaRocket", 0, 2);
		plant.transform.position = new Vector3(0, 0, 1);
		var path = new GameObject("Path") { tag = "path" };
		path.transform.position = new Vector3(1, 0.5f, 0);
		// The plant sits at z 1 and a "path"-tagged object at (1, 0.5, 0). Watering makes the
		// plant play "Activate".
		Host.Seconds(0.6f);
		Water();
		Host.Seconds(0.3f);
		Assert.Equal("Activate", plant.animation.current);

		Joystick.movementH = 1;
		Joystick.movementY = 1;
		Host.Seconds(1);
		// A second of swimming up and right starts the ride: rocket and activate1 are set, the
		// plant is the diver's child and she plays "rocket". After 2 s of tilt she is exactly at
		// (2, 1.5, 0).
		Assert.True(CharacterControlerDive.rocket);
		Assert.True(Wallbreaker.activate1);
		Assert.Equal(diver.transform, plant.transform.parent);
		Assert.Equal("rocket", diver.animation.current);
		Input.acceleration = new Vector3(0, -0.5f, 0);
		Host.Seconds(2);
		Assert.Equal(new Vector3(2, 1.5f, 0), diver.transform.position);

		// Death ends the ride and destroys the plant within 0.5 s.
		CharacterControler2D.die = true;
		Host.Seconds(0.5f);
		Assert.False(CharacterControlerDive.rocket);
		Assert.False(plant);
	}

	[Fact]
	public void Water_surfaces_scroll_with_game_time()
	{
		var sea = new GameObject("Sea");
		sea.AddComponent<Renderer>();
		sea.AddComponent<water>();
		Host.Seconds(10);
		// 10 s of game time give a texture offset near 2, about 0.2 per second.
		Assert.InRange(sea.renderer.material.GetTextureOffset("_MainTex").x, 1.99f, 2.01f);
	}

	[Fact]
	public void The_sea_pollen_plant_releases_pollen_that_swims_to_its_waypoint_then_the_octopus()
	{
		GameObject diver = Diver();
		GameObject plant = Zone<UWGoodPollen>("SeaPollenPlant", 0);
		GameObject pollen = Engine.Prefab("SeaPollen");
		pollen.tag = "Pollen";
		pollen.AddComponent<UWPollen>().live = 4;
		plant.GetComponent<UWGoodPollen>().pollen = pollen.transform;
		Scenes.Marker("waypoint1", 2);
		var octopus = new GameObject("Octopus") { tag = "pulpo" };
		octopus.transform.position = new Vector3(0, 3, 0);
		Water();
		Host.Seconds(0.7f);
		Assert.True(GoodPollen.shaking);
		GameObject swimmer = GameObject.Find("SeaPollen(Clone)");
		// The pollen, with live 4, is past x 0.3 at 0.7 s and above y 0.5 three seconds later,
		// moving toward the octopus at y 3. Shaking clears 2 s after that, and the pollen is
		// destroyed within 4 s more.
		Assert.True(swimmer.transform.position.x > 0.3f);
		Assert.Equal("Active", plant.animation.current);

		Host.Seconds(3);
		Assert.True(swimmer.transform.position.y > 0.5f);
		Host.Seconds(2);
		Assert.False(GoodPollen.shaking);
		Host.Seconds(4);
		Assert.False(swimmer);
	}

	[Fact]
	public void The_sea_tongue_strikes_in_its_window_unless_the_blade_froze_it()
	{
		Diver();
		GameObject tongue = Zone<UWTongue>("Tongue", 0);
		// The tongue first strikes between 2.8 and 3.1 s after its zone appears, playing "Action".
		// Once the blade has frozen it, no hit comes in 4 s and its idle clip runs at speed 0.1.
		Host.Seconds(2.8f);
		Assert.False(CharacterControler2D.hitLeft);
		Host.Seconds(0.3f);
		Assert.True(CharacterControler2D.hitLeft);
		Assert.Equal("Action", tongue.animation.current);

		Host.Seconds(1);
		CharacterControler2D.hitLeft = false;
		Blade(tongue);
		Host.Seconds(4);
		Assert.False(CharacterControler2D.hitLeft);
		Assert.Equal(0.1f, tongue.animation["idle"].speed);
	}
}
