/*
 * Builds each scene's objects when the engine runs Build as its level loader. While the loader
 * runs, every GameObject made here joins the scene, and Prefab pulls its object straight back out
 * as an asset for Instantiate to copy later. Build picks a scene by index, and Level passes the
 * load screen, combo manager, explosion prefab and sound on to Spawner and Boss, which wire their
 * objects to them. No script gets Awake or OnEnable until Build returns, because the engine wakes
 * the new objects only then, in the order they were made. So every field set here is in place
 * before any script runs, and that same order drives Start and Update each frame.
 */
using UnityEngine;

/// <summary>
/// The scenes the game's scene files would hold: the objects, their components and the fields set on them.
/// Scene 0 is the main menu, 2 the items and upgrades shop, 6 the lose screen, any other index a level.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Any index without a case, such as 1, 3 or 7, builds the same level, so going from one level
	/// index to another rebuilds identical objects.
	/// </summary>
	public static void Build(int level)
	{
		switch (level)
		{
			case 0:
				MainMenu();
				break;
			case 2:
				Shop();
				break;
			case 6:
				LoseScreen();
				break;
			default:
				Level();
				break;
		}
	}

	static void MainMenu()
	{
		MakeCamera(0f);
		new GameObject("GameManager").AddComponent<GameManagerScript>();
		new GameObject("Score").AddComponent<scoreScript>();
		new GameObject("MainMenu").AddComponent<MainMenuScript>();
	}

	static void LoseScreen()
	{
		MakeCamera(0f);
		new GameObject("LoseScreen").AddComponent<LoseScreenScript>();
	}

	/// <summary>
	/// The camera is at y 0, so an item at (x, y) is at pixel (320 + 48x, 240 + 48y).
	/// </summary>
	static void Shop()
	{
		MakeCamera(0f);
		new GameObject("ShopMenu").AddComponent<itemsAndUpgradesMenuScript>();
		string[] items = { "Shield", "MultiMissile", "ChargedLaserBeam", "ShockWave", "EnergyDisc" };
		for (int i = 0; i < items.Length; i++)
		{
			// With i from 0 to 4 the items sit at x -5, -2.5, 0, 2.5 and 5, so by the pixel rule
			// above, Shield is at pixel (80, 288) and EnergyDisc at (560, 288).
			Make(items[i], items[i], new Vector3(-5f + 2.5f * i, 1f, 0f), 0.5f);
		}
		// (-2, -3) is pixel (224, 96) and the Replay button's (2, -3) is pixel (416, 96).
		Make("Next", "NextLevelButton", new Vector3(-2f, -3f, 0f), 0.5f);
		Make("Replay", "ReplayLevelButton", new Vector3(2f, -3f, 0f), 0.5f);
	}

	/// <summary>
	/// The camera sees x -6.67 to 6.67 and y -1.5 to 8.5; the player stays in the lower half, the
	/// enemies come from above.
	/// </summary>
	static void Level()
	{
		// The y range above is this 3.5 plus or minus the camera's default orthographic size of 5.
		MakeCamera(3.5f);
		// With radius 0 the load screen gets no collider, so it never takes part in trigger
		// contacts; z -1 places it between the camera at -10 and the play plane at 0.
		loadScreenScript loading = Make("LoadScreen", "Untagged", new Vector3(0f, 3.5f, -1f), 0f).AddComponent<loadScreenScript>();
		// As a sphere of radius 7 about the view's centre, it touches an object of radius 0.5 only
		// while their centres are within 7.5, e.g. a point at (0, 11) but not (0, 11.1).
		Make("ScreenBoundary", "screenBoundary", new Vector3(0f, 3.5f, 0f), 7f);
		// At unit scale the four boundaries reach in to y 15, y -5 and x ±9, all outside the view,
		// so an object meets them only after leaving the screen.
		Make("TopBoundary", "Boundary", new Vector3(0f, 25f, 0f), 10f);
		Make("BottomBoundary", "Boundary", new Vector3(0f, -15f, 0f), 10f);
		Make("LeftBoundary", "Boundary", new Vector3(-19f, 3.5f, 0f), 10f);
		Make("RightBoundary", "Boundary", new Vector3(19f, 3.5f, 0f), 10f);
		// As a prefab, the explosion gets no updates or contacts itself; each Instantiate adds a
		// live copy.
		GameObject explosion = Prefab("Explosion", "Untagged", 0f);
		GameObject sparks = Prefab("Sparks", "Untagged", 0f);
		// This one clip serves every sound field set in the level.
		AudioClip sound = new AudioClip();

		// Made before the player, the combo manager's scripts get Start and Update ahead of the
		// player's every frame.
		ComboManagerScript combo = new GameObject("ComboManager").AddComponent<ComboManagerScript>();
		combo.quadCombo = Text("QuadCombo");
		combo.octoCombo = Text("OctoCombo");
		combo.LUCKY13 = Text("Lucky13");
		combo.UNSTOPPABLE = Text("Unstoppable");
		combo.ACEPILOT = Text("AcePilot");
		combo.multiplierText = Text("Multiplier");
		combo.scoreText = Text("Score");
		combo.scorePopup = Text("ScorePopup");
		combo.scorePopup2 = Text("ScorePopup2");
		combo.scorePopup3 = Text("ScorePopup3");
		combo.scorePopup4 = Text("ScorePopup4");
		combo.explosionPrefab = explosion;
		combo.explosionPrefab2 = explosion;
		combo.comboIndicator = Prefab("ComboIcon", "Untagged", 0f);

		GameObject crosshair = Make("Crosshair", "Untagged", new Vector3(0f, 0f, 0f), 0f);
		crosshair.AddComponent<positionOnMousePos>();

		GameObject player = Make("Player", "Player", new Vector3(0f, 0f, 0f), 0.5f);
		player.AddComponent<AudioSource>();
		player.AddComponent<ParticleSystem>();
		PlayerScript playerScript = player.AddComponent<PlayerScript>();
		PlayerWeaponsScript weapons = player.AddComponent<PlayerWeaponsScript>();
		PlayerMovementScript movement = player.AddComponent<PlayerMovementScript>();
		PlayerInventoryManagerScript inventory = player.AddComponent<PlayerInventoryManagerScript>();
		takesDamageScript damage = player.AddComponent<takesDamageScript>();
		// These strings equal the tags given in Spawner to the enemy shot, "enemyLaser", and to
		// the enemy, "enemy".
		damage.takesDamageFrom1 = "enemyLaser";
		damage.takesDamageFrom2 = "enemy";
		// The ship's model turns to the crosshair; the player object itself moves along the screen's axes.
		Child(player, Make("Ship", "Untagged", new Vector3(0f, 0f, 0f), 0f)).AddComponent<PlayerFaceMouseScript>().mouseObject = crosshair;

		// Made without Make, the beam has no collider, and its LineRenderer, being a Renderer, is
		// what GetComponent<Renderer> finds on it.
		GameObject beam = Child(player, new GameObject("ChargedBeam"));
		beam.AddComponent<LineRenderer>();
		beam.AddComponent<AudioSource>();
		PlayerLaserBeamControlScript beamScript = beam.AddComponent<PlayerLaserBeamControlScript>();
		beamScript.particleObject = Make("BeamSparks", "Untagged", new Vector3(0f, 0f, 0f), 0f);
		beamScript.laserFiringSoundClip = sound;

		playerScript.loadingScript = loading;
		playerScript.comboScript = combo;
		playerScript.takeDamageScript = damage;
		playerScript.laserControlScript = beamScript;
		playerScript.explosionPrefab = explosion;
		playerScript.lifeIcon = Prefab("LifeIcon", "Untagged", 0f);

		weapons.playerScript = playerScript;
		weapons.loadingScript = loading;
		weapons.laserControlScript = beamScript;
		weapons.powerUpBar = Make("PowerUpBar", "Untagged", new Vector3(-5f, -1f, 0f), 0f).AddComponent<UIProgressBar>();
		weapons.playerShield = Child(player, Make("Shield", "playerShield", new Vector3(0f, 0f, 0f), 1f));
		// Its tag "playerLaser" is the first damage source that Spawner and Targeted list for
		// enemies and bosses.
		GameObject shot = Prefab("LaserShot", "playerLaser", 0.2f);
		shot.AddComponent<PlayerProjectileScript>().sparkParticleObject = sparks;
		weapons.LaserType1 = shot;
		weapons.fireSoundclip = sound;
		weapons.laserChargingSoundClip = sound;

		movement.loadingScript = loading;
		movement.playerScript = playerScript;

		inventory.playerScript = playerScript;
		inventory.multiMissileIcon = Prefab("MissileIcon", "Untagged", 0f);
		inventory.energyDiscIcon = Prefab("DiscIcon", "Untagged", 0f);
		inventory.shockWaveIcon = Prefab("ShockWaveIcon", "Untagged", 0f);
		inventory.multiMissileProjectile = Prefab("Missile", "playerMissile", 0.2f);
		inventory.multiMissileProjectile.AddComponent<PlayerMultiMissileProjectileScript>();
		inventory.energyDiscProjectile = Make("EnergyDisc", "playerEnergyDisc", new Vector3(0f, 0f, 0f), 0.4f);
		inventory.energyDiscProjectile.AddComponent<PlayerEnergyDiscProjectileScript>().sparksEffectObject = sparks;
		inventory.shockWaveObject = Child(player, Make("ShockWave", "playerSuperWeapon", new Vector3(0f, 0f, 0f), 2f));
		inventory.shockWaveObject.AddComponent<PlayerShockWaveScript>();
		inventory.shockWaveParticleEffect = sparks;

		Spawner(loading, combo, explosion, sound);
		Boss(loading, explosion);
	}

	static void Spawner(loadScreenScript loading, ComboManagerScript combo, GameObject explosion, AudioClip sound)
	{
		GameObject enemyShot = Prefab("EnemyShot", "enemyLaser", 0.2f);
		enemyShot.AddComponent<EnemyLaserClassBaseScript>();
		// The flag set next is copied into every shot. Instantiate wakes no inactive copy, and
		// only active objects' colliders are checked, so a pooled shot neither runs nor touches
		// anything until it is activated.
		enemyShot.AddComponent<StraightTrajectoryScript>().Speed = 5f;
		// Shots wait in the pool until fired.
		enemyShot.active = false;

		GameObject enemy = Prefab("Enemy", "enemy", 0.5f);
		enemy.AddComponent<AudioSource>();
		// In each Instantiate copy, this and the other fields pointing at the prefab's own
		// components are retargeted to the copy's components. Fields pointing at other prefabs,
		// such as the projectile or loot, stay shared.
		EnemyClassBaseScript enemyScript = enemy.AddComponent<EnemyClassBaseScript>();
		takesDamageScript damage = enemy.AddComponent<takesDamageScript>();
		chanceToDropItemWhenDestroyedScript loot = enemy.AddComponent<chanceToDropItemWhenDestroyedScript>();
		enemy.AddComponent<StraightTrajectoryScript>().Speed = 2f;
		FiresStraightScript fire = enemy.AddComponent<FiresStraightScript>();
		enemyScript.takeDamageScript = damage;
		enemyScript.enemyType = 1f;
		enemyScript.explosionPrefab = explosion;
		enemyScript.ComboScript = combo;
		damage.lootDropScript = loot;
		damage.takesDamageFrom1 = "playerLaser";
		damage.takesDamageFrom2 = "playerMissile";
		damage.takesDamageFrom3 = "playerEnergyDisc";
		loot.dropsCoin = true;
		loot.dropsAmmo = true;
		loot.spaceGold = Prefab("SpaceGold", "spaceGold", 0.2f);
		loot.spaceGold.AddComponent<SpaceGoldScript>();
		loot.spaceGold.AddComponent<collectableItemScript>();
		loot.multiMissileAmmo = Pickup("MissileAmmo", "missileAmmoPickup");
		loot.energyDiscAmmo = Pickup("DiscAmmo", "energyDiscAmmoPickup");
		loot.shockWaveAmmo = Pickup("ShockWaveAmmo", "shockWaveAmmoPickup");
		fire.Projectile = enemyShot;
		fire.fireSoundclip = sound;
		fire.timeToShoot = 3f;

		// The spawner sits at y 12.5, above the view's top at 8.5 and short of the top boundary's
		// reach at 15.
		SpawnerScript spawner = Make("Spawner", "Untagged", new Vector3(0f, 12.5f, 0f), 0f).AddComponent<SpawnerScript>();
		spawner.loadingScript = loading;
		spawner.enemyScript = enemyScript;
		spawner.Enemy = enemy;
		spawner.spawnStartTime = 1f;
		spawner.respawnTime = 2f;
		spawner.enemiesToSpawn = 12;
	}

	static void Boss(loadScreenScript loading, GameObject explosion)
	{
		// At y 7 with radius 1.5, the boss's circle reaches exactly the view's top edge at 8.5.
		GameObject boss = Make("Boss", "boss", new Vector3(0f, 7f, 0f), 1.5f);
		takesDamageScript damage = Targeted(boss, 0.1f);
		BossClassBaseScript bossScript = boss.AddComponent<BossClassBaseScript>();
		bossScript.damageScript = damage;
		bossScript.bossHealthBar = Make("BossHealthBar", "Untagged", new Vector3(0f, 8f, 0f), 0f).AddComponent<UIProgressBar>();
		bossScript.explosion = explosion;

		// A bare GameObject has no renderer or collider, so the boss spawner cannot be touched.
		BossSpawnScript spawner = new GameObject("BossSpawner").AddComponent<BossSpawnScript>();
		spawner.loadingScript = loading;
		spawner.bossScript = bossScript;
		spawner.miniBossScript = MiniBoss(new Vector3(-4f, 6f, 0f), bossScript, explosion);
		spawner.miniBossScript2 = MiniBoss(new Vector3(4f, 6f, 0f), bossScript, explosion);
		spawner.spawnTime = 40f;
	}

	static miniBossClassBaseScript MiniBoss(Vector3 position, BossClassBaseScript bossScript, GameObject explosion)
	{
		GameObject miniBoss = Make("MiniBoss", "miniBoss", position, 1f);
		Targeted(miniBoss, 0.5f);
		miniBossClassBaseScript miniBossScript = miniBoss.AddComponent<miniBossClassBaseScript>();
		miniBossScript.bossScript = bossScript;
		miniBossScript.explosion = explosion;
		return miniBossScript;
	}

	/// <summary>
	/// Damage from the player's shots, missiles and disc.
	/// </summary>
	static takesDamageScript Targeted(GameObject target, float damageToTake)
	{
		takesDamageScript damage = target.AddComponent<takesDamageScript>();
		damage.takesDamageFrom1 = "playerLaser";
		damage.takesDamageFrom2 = "playerMissile";
		damage.takesDamageFrom3 = "playerEnergyDisc";
		damage.damageToTake = damageToTake;
		return damage;
	}

	static void MakeCamera(float y)
	{
		// Camera.main takes the first active scene object that holds a Camera, whatever its tag.
		// Its rays start at this z of -10 and run along +z through the plane where objects sit.
		GameObject camera = new GameObject("Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0f, y, -10f);
		camera.AddComponent<Camera>();
	}

	/// <summary>
	/// An object with a renderer, and a collider of that radius unless it is 0.
	/// </summary>
	public static GameObject Make(string name, string tag, Vector3 position, float radius)
	{
		// Made while the engine loads, the object is appended to the scene, which fixes its place
		// in the wake and update order.
		GameObject made = new GameObject(name);
		made.tag = tag;
		made.transform.position = position;
		made.AddComponent<Renderer>();
		if (radius > 0f)
		{
			// The contact test uses this radius times the x scale. At unit scale, a laser shot of
			// 0.2 and an enemy of 0.5 touch when their centres are 0.7 or less apart.
			made.AddComponent<Collider>().radius = radius;
		}
		return made;
	}

	public static GameObject Prefab(string name, string tag, float radius)
	{
		// The object leaves the scene at once, so the components added to it afterwards are not
		// woken and take part only in copies.
		return Engine.Asset(Make(name, tag, new Vector3(0f, 0f, 0f), radius));
	}

	static GameObject Pickup(string name, string tag)
	{
		GameObject pickup = Prefab(name, tag, 0.3f);
		pickup.AddComponent<collectableItemScript>();
		return pickup;
	}

	static SpriteText Text(string name)
	{
		return Make(name, "Untagged", new Vector3(0f, 0f, 0f), 0f).AddComponent<SpriteText>();
	}

	public static GameObject Child(GameObject parent, GameObject child)
	{
		child.transform.parent = parent.transform;
		return child;
	}
}
