/*
 * Drives the enemy, combo, loot, spawner, weapon, movement and boss scripts through whole frames
 * and checks what they leave in the scene and in the script statics. Each test first builds a
 * world, either the real level 1 with its load screen waited out through Play.ActiveLevel, or a
 * small scene made inside Play.Scene. It then advances time with Engine.Frame or Engine.Frames,
 * sometimes holding keys. It reads objects back by name through Play, so its assertions depend on
 * scene order and on objects kept in the scene while switched off. Play.Reset restores the
 * GameManagerScript and scoreScript statics before each scene, so scores and combo stats start
 * equal in every test.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 13 to 22: damage, kills and combos, loot, spawning, enemy fire and movement, the homing missile,
/// the bosses and the animated texture.
/// </summary>
public class EnemyTests
{
	/// <summary>
	/// Kills the index-th object named Enemy as a given enemy type. Play.All keeps scene order, so
	/// the same index picks the same object on every call. Play.Place switches it on at (0, 3)
	/// before callDestructor, and the one frame afterwards lets the combo, score and loot scripts
	/// react.
	/// </summary>
	static GameObject Kill(int index, float type)
	{
		GameObject enemy = Play.All("Enemy")[index];
		enemy.GetComponent<EnemyClassBaseScript>().enemyType = type;
		Play.Place(enemy, 0f, 3f).GetComponent<takesDamageScript>().callDestructor();
		Engine.Frame();
		return enemy;
	}

	[Fact]
	public void EnemiesTurnVulnerableOnScreenAndDieToHitsOrTheSuperWeapon()
	{
		Play.ActiveLevel();
		// At y 12.5 the enemy is not yet vulnerable one frame later, but it is after 40 more
		// frames.
		GameObject enemy = Play.Place(Play.Find("Enemy"), 0f, 12.5f);
		takesDamageScript damage = enemy.GetComponent<takesDamageScript>();
		Engine.Frame();
		Assert.False(damage.vulnerable);
		Engine.Frames(40);
		Assert.True(damage.vulnerable);
		// The laser shot is put half a unit below the enemy, so the two touch within the next two
		// frames.
		Play.Place(Play.Find("LaserShot"), 0f, enemy.transform.position.y - 0.5f);
		Engine.Frames(2);
		Assert.False(enemy.active);
		Assert.Equal(100f, scoreScript.Score);
		GameObject second = Play.Place(Play.All("Enemy")[1], 0f, 1.6f);
		Engine.Frame();
		// Holding "c" for one frame kills the second enemy at y 1.6 without any shot, and the
		// score goes from 100 to 200.
		Engine.Frame("c");
		Engine.Frame();
		Assert.False(second.active);
		Assert.Equal(200f, scoreScript.Score);
	}

	[Fact]
	public void DamageComesOnlyFromListedTagsOnceVulnerable()
	{
		takesDamageScript damage = null;
		Play.Scene(() =>
		{
			// A one-unit-wide target at the origin whose only damaging tag is playerLaser, taking
			// 0.4 per hit. It drops gold for both coin and ammo loot.
			GameObject target = Scenes.Make("Target", "miniBoss", new Vector3(0f, 0f, 0f), 0.5f);
			damage = target.AddComponent<takesDamageScript>();
			damage.lootDropScript = target.AddComponent<chanceToDropItemWhenDestroyedScript>();
			damage.lootDropScript.dropsCoin = true;
			damage.lootDropScript.spaceGold = damage.lootDropScript.shockWaveAmmo = Scenes.Prefab("Gold", "spaceGold", 0.2f);
			damage.takesDamageFrom1 = "playerLaser";
			damage.takesDamageFrom2 = "";
			damage.damageToTake = 0.4f;
		});
		Vector3 place = new Vector3(0f, 0f, 0f);
		// Play.Touch drops a 0.3-radius object with the given tag at the place and runs a frame. A
		// player laser before any boundary touch leaves health at 1, because the target is not yet
		// vulnerable.
		Play.Touch("playerLaser", place);
		Assert.Equal(1f, damage.health);
		Play.Touch("screenBoundary", place);
		Assert.True(damage.vulnerable);
		Play.Touch("NULL", place);
		Play.Touch("", place);
		// Tags that are not listed, including the enemy's own laser, leave health at 1 even though
		// the target is now vulnerable.
		Play.Touch("enemyLaser", place);
		Assert.Equal(1f, damage.health);
		Play.Touch("playerLaser", place);
		Play.Near(0.6f, damage.health);
		// The two takeDamage messages take health from 0.6 to 0.2, so they remove 0.4 in all.
		damage.SendMessage("takeDamage");
		damage.SendMessage("takeDamage");
		Play.Near(0.2f, damage.health);
		Engine.Frames(5);
		damage.SendMessage("takeDamage");
		// The capture collects everything Debug.Log writes during the three frames. Exactly one
		// "calculating item drop" line proves the drop is worked out once, even with a destroy
		// already under way.
		string log = Play.Output(() => Engine.Frames(3));
		Assert.True(damage.isDestroyed);
		Assert.Single(Regex.Matches(log, "calculating item drop"));
	}

	[Fact]
	public void KillsScoreExplodeAndThreeOfATypeRaiseTheMultiplier()
	{
		Play.ActiveLevel();
		ComboManagerScript combo = Play.Get<ComboManagerScript>("ComboManager");
		PlayerWeaponsScript weapons = Play.Get<PlayerWeaponsScript>("Player");
		weapons.powerUpEnergy = 0.5f;
		// Type 1 throughout, so the chain stays on one type. The first kill moves the enemy aside
		// to x -15, leaves one explosion and shows a popup of 100.
		GameObject enemy = Kill(0, 1f);
		Assert.False(enemy.active);
		Play.Near(-15f, enemy.transform.position.x);
		Assert.Single(Play.All("Explosion"));
		Assert.Equal("100", combo.scorePopup.Text);
		Assert.True(combo.scorePopup.renderer.enabled);
		Kill(1, 1f);
		Kill(2, 1f);
		Assert.Equal(2f, combo.scoreMultiplier);
		// The third kill of a type raises the multiplier to 2 and adds 0.3 to the weapon energy,
		// from 0.5 to 0.8.
		Play.Near(0.8f, weapons.powerUpEnergy);
		for (int i = 0; i < 6; i++)
		{
			Kill(i, 1f);
		}
		// The 1800 matches nine kills at 100 each: three at multiplier 1, three at 2 and three at
		// 3 (300 + 600 + 900). The final multiplier of 4 then counts one quad combo.
		Assert.Equal(1800f, scoreScript.Score);
		Assert.Equal("4", combo.multiplierText.Text);
		Assert.Equal(1, scoreScript.quadCombo);
		Assert.True(combo.quadCombo.renderer.enabled);
	}

	[Fact]
	public void EachComboPopupCountsItsOwnStat()
	{
		Play.ActiveLevel();
		ComboManagerScript combo = Play.Get<ComboManagerScript>("ComboManager");
		foreach (float multiplier in new[] { 3f, 7f, 12f, 16f, 19f })
		{
			// The three kills below raise each preset by one, to 4, 8, 13, 17 and 20. Each of
			// these totals lands on one stat, so all five end at 1 and the highest combo is 20.
			combo.scoreMultiplier = multiplier;
			for (int i = 0; i < 3; i++)
			{
				Kill(i, 1f);
			}
		}
		Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { scoreScript.quadCombo, scoreScript.octoCombo, scoreScript.LUCKY13, scoreScript.UNSTOPPABLE, scoreScript.ACEPILOT });
		Assert.Equal(20, scoreScript.highestCombo);
	}

	[Fact]
	public void AnotherTypeOrTheDeathOfThePlayerResetsTheCombo()
	{
		Play.ActiveLevel();
		ComboManagerScript combo = Play.Get<ComboManagerScript>("ComboManager");
		for (int i = 0; i < 4; i++)
		{
			Kill(i, 1f);
		}
		// Four type-1 kills score 300 + 200. The type-2 kill still scores 200 at multiplier 2
		// before the reset, giving 700, and afterwards the chain is 0 and the multiplier 1.
		Kill(4, 2f);
		Assert.Equal(1f, combo.scoreMultiplier);
		Assert.Equal(0, combo.currentChain);
		Assert.Equal(700f, scoreScript.Score);
		for (int i = 0; i < 3; i++)
		{
			Kill(i, 2f);
		}
		Assert.Equal(2f, combo.scoreMultiplier);
		// An enemy shot at the origin reaches the player and drops the multiplier back to 1.
		Play.Place(Play.Find("EnemyShot"), 0f, 0f);
		Engine.Frame();
		Assert.Equal(1f, combo.scoreMultiplier);
	}

	[Fact]
	public void DestroyedEnemiesDropCoinsAndAmmoThatFallToThePlayer()
	{
		Play.ActiveLevel();
		// Drops are random, so the loop kills up to twelve enemies until some shockwave ammo is
		// out, and the counts are taken from what actually fell.
		for (int i = 0; i < 12 && Play.Active("ShockWaveAmmo") == 0; i++)
		{
			Kill(i, 1f);
		}
		int coins = Play.Active("SpaceGold");
		int ammo = Play.Active("ShockWaveAmmo");
		Assert.True(coins > 0 && ammo > 0);
		Assert.Empty(Play.All("MissileAmmo"));
		Engine.Frames(300);
		Assert.Equal(0, Play.Active("SpaceGold") + Play.Active("ShockWaveAmmo"));
		// After 300 frames every pickup has reached the player. Money is expected to be 900 plus
		// one for each coin counted, and the shockwave icons shown stop at 2 however much ammo
		// fell.
		Assert.Equal(900f + coins, GameManagerScript.getPlayersMoney());
		Assert.Equal(Math.Min(ammo, 2), Play.Shown("ShockWaveIcon"));
		foreach (GameObject enemy in Play.All("Enemy"))
		{
			// With the ammo chance raised to 1000, the second round of twelve kills is expected to
			// give no shockwave ammo and between 1 and 120 coins.
			enemy.GetComponent<chanceToDropItemWhenDestroyedScript>().ammoDropMaxChance = 1000;
		}
		for (int i = 0; i < 12; i++)
		{
			Kill(i, 1f);
		}
		Assert.Equal(0, Play.Active("ShockWaveAmmo"));
		Assert.InRange(Play.Active("SpaceGold"), 1, 120);
	}

	[Fact]
	public void SpawnersSendPooledEnemiesUntilTheirQuota()
	{
		Play.Scene(() =>
		{
			loadScreenScript loading = Scenes.Make("LoadScreen", "Untagged", new Vector3(0f, 0f, 0f), 0f).AddComponent<loadScreenScript>();
			loading.loadTime = 0f;
			GameObject enemy = Scenes.Prefab("Enemy", "enemy", 0.5f);
			enemy.AddComponent<EnemyClassBaseScript>();
			// The fixed spawner sends enemies from its own place at (1, 9). The random one picks x
			// in [-2, 2] and y in [5, 6], and both have a quota of three.
			SpawnerScript spawner = Scenes.Make("Spawner", "Untagged", new Vector3(1f, 9f, 0f), 0f).AddComponent<SpawnerScript>();
			spawner.loadingScript = loading;
			spawner.Enemy = enemy;
			spawner.spawnStartTime = 1f;
			spawner.respawnTime = 0.5f;
			spawner.enemiesToSpawn = 3;
			SpawnerRandomSpawnPointScript random = Scenes.Make("RandomSpawner", "Untagged", new Vector3(0f, 0f, 0f), 0f).AddComponent<SpawnerRandomSpawnPointScript>();
			random.loadingScript = loading;
			random.Enemy = enemy;
			random.spawnStartTime = 1f;
			random.respawnTime = 0.5f;
			random.enemiesToSpawn = 3;
			random.minimumSpawnValueX = -2f;
			random.maximumSpawnValueX = 2f;
			random.minimumSpawnValueY = 5f;
			random.maximumSpawnValueY = 6f;
		});
		Engine.Frames(48);
		Assert.Equal(0, Play.Active("Enemy"));
		Engine.Frames(4);
		// Only switched-on enemies are counted, since spawned enemies come from the scene's pooled
		// copies. Index 0 is the fixed spawner's enemy, as its exact position shows.
		GameObject[] spawned = Play.All("Enemy").FindAll(g => g.active).ToArray();
		Assert.Equal(2, spawned.Length);
		Play.Near(1f, spawned[0].transform.position.x);
		Play.Near(9f, spawned[0].transform.position.y);
		Assert.InRange(spawned[1].transform.position.x, -2f, 2f);
		Assert.InRange(spawned[1].transform.position.y, 5f, 6f);
		Engine.Frames(60);
		Assert.Equal(6, Play.Active("Enemy"));
		// Once both quotas of three are met, six enemies are out and each spawner has switched
		// itself off.
		Assert.False(Play.Find("Spawner").active || Play.Find("RandomSpawner").active);
	}

	[Fact]
	public void EnemiesFireStraightSpreadAndOscillatingShotsThatPark()
	{
		Play.Scene(() =>
		{
			GameObject shot = Scenes.Prefab("Shot", "enemyLaser", 0.2f);
			shot.AddComponent<EnemyLaserClassBaseScript>();
			shot.AddComponent<StraightTrajectoryScript>();
			shot.active = false;
			// The shot prefab is off, so the only active copies are those the three shooters fire.
			// The player at (-4, 1) sits below the straight shooter.
			GameObject straight = Scenes.Make("Straight", "enemy", new Vector3(-4f, 5f, 0f), 0.5f);
			straight.AddComponent<AudioSource>();
			straight.AddComponent<FiresStraightScript>().Projectile = shot;
			GameObject spread = Scenes.Make("Spread", "enemy", new Vector3(0f, 5f, 0f), 0.5f);
			spread.AddComponent<AudioSource>();
			FiresSpreadScript spreadScript = spread.AddComponent<FiresSpreadScript>();
			spreadScript.Projectile = shot;
			spreadScript.dualSpreadDegree = 30f;
			spreadScript.maxActiveProjectiles = 2;
			GameObject oscillating = Scenes.Make("Oscillating", "enemy", new Vector3(4f, 5f, 0f), 0.5f);
			oscillating.AddComponent<AudioSource>();
			FiresOscillatingScript oscillatingScript = oscillating.AddComponent<FiresOscillatingScript>();
			oscillatingScript.Projectile = shot;
			oscillatingScript.degreeToAlterAim = 10f;
			oscillatingScript.maxActiveProjectiles = 2;
			Scenes.Make("Player", "Player", new Vector3(-4f, 1f, 0f), 0.5f);
		});
		Engine.Frames(248);
		Assert.Equal(0, Play.Active("Shot"));
		Engine.Frames(2);
		GameObject[] shots = Play.All("Shot").FindAll(g => g.active).ToArray();
		Assert.Equal(4, shots.Length);
		Play.Near(0f, shots[0].transform.up.x);
		// The spread pair leans 30 degrees each way, so up.x is sin 30 = 0.5 and -0.5. The
		// oscillating shot's -0.174 is sin 10, its degreeToAlterAim.
		Play.Near(0.5f, shots[1].transform.up.x);
		Play.Near(-0.5f, shots[2].transform.up.x);
		Play.Near(-0.174f, shots[3].transform.up.x);
		Engine.Frames(50);
		Assert.False(shots[0].active);
		// The straight shot, once switched off, is parked at x -12.
		Play.Near(-12f, shots[0].transform.position.x);
		// At y 1.5 the shooter's 0.5 radius overlaps the player's. After one frame it is switched
		// off and moved to y 15.
		GameObject shooter = Play.Place(Play.Find("Straight"), -4f, 1.5f);
		Engine.Frame();
		Assert.False(shooter.active);
		Play.Near(15f, shooter.transform.position.y);
		Engine.Frames(452);
		// The same three objects are read again. The spread pair keeps its ±0.5, but the
		// oscillating shot's aim has swung to -0.5.
		Play.Near(0.5f, shots[1].transform.up.x);
		Play.Near(-0.5f, shots[2].transform.up.x);
		Play.Near(-0.5f, shots[3].transform.up.x);
	}

	[Fact]
	public void EnemyBeamChargesGrowsToThePlayerAndHurtsIt()
	{
		Play.Scene(() =>
		{
			GameObject enemy = Scenes.Make("Enemy", "enemy", new Vector3(0f, 5f, 0f), 0f);
			enemy.AddComponent<AudioSource>();
			enemy.AddComponent<ParticleSystem>();
			EnemyFireLaserBeamScript fire = enemy.AddComponent<EnemyFireLaserBeamScript>();
			fire.laserChargeParticleEffect = Scenes.Prefab("Charge", "Untagged", 0f);
			GameObject beam = Scenes.Child(enemy, new GameObject("Beam"));
			// The 90 degree turn about x points the beam's own z axis along the line from the
			// enemy toward the player.
			beam.transform.Rotate(90f, 0f, 0f);
			beam.AddComponent<LineRenderer>();
			beam.AddComponent<AudioSource>();
			fire.laserControlScript = beam.AddComponent<EnemyLaserBeamControlScript>();
			fire.laserControlScript.particleObject = Scenes.Make("BeamHit", "Untagged", new Vector3(0f, 0f, 0f), 0f);
			fire.laserControlScript.growSpeed = 4f;
			Scenes.Make("Player", "Player", new Vector3(0f, 2f, 0f), 0.5f).AddComponent<takesDamageScript>().damageToTake = 0.1f;
		});
		LineRenderer line = Play.Get<LineRenderer>("Beam");
		takesDamageScript player = Play.Get<takesDamageScript>("Player");
		Engine.Frames(245);
		Assert.False(line.enabled);
		Engine.Frames(10);
		Assert.True(line.enabled);
		Engine.Frames(50);
		// The enemy stands at y 5 and the player at y 2, so once grown the beam's end point lies 3
		// along its own z. Player health under 0.9 means more than one 0.1 hit has landed.
		Play.Near(3f, line.GetPosition(1).z);
		Assert.True(player.health < 0.9f);
		Assert.True(Engine.now - Play.Get<AudioSource>("Beam").startedAt > 0.5);
		Engine.Frames(30);
		Assert.False(line.enabled);
	}

	[Fact]
	public void MovementScriptsMoveAndTurnTheirObjects()
	{
		Play.Scene(() =>
		{
			Vector3 origin = new Vector3(0f, 0f, 0f);
			Scenes.Make("Straight", "enemy", origin, 0f).AddComponent<StraightTrajectoryScript>();
			Scenes.Make("Sine", "enemy", origin, 0f).AddComponent<SinWaveMovementScript>();
			Scenes.Make("Spiral", "enemy", origin, 0f).AddComponent<SpiralMovementScript>().spiralMoveSpeed = 2f;
			OrbitMovementScript orbit = Scenes.Make("Orbit", "enemy", origin, 0f).AddComponent<OrbitMovementScript>();
			orbit.objectToOrbit = Scenes.Make("Centre", "Untagged", origin, 0f);
			orbit.MoveSpeed = 2f;
			Scenes.Make("Target", "Player", new Vector3(0f, -5f, 0f), 0.5f);
			Scenes.Make("Seeker", "enemy", new Vector3(3f, 0f, 0f), 0f).AddComponent<SeekBehaviourScript>();
			iTweenPath path = new GameObject("Path").AddComponent<iTweenPath>();
			path.pathName = "dive";
			// Two segments with Speed 1. In the stub tween, at half the time the eased fraction is
			// (1 - cos 90°) / 2 = 0.5. That puts the follower at along = 0.5 × 2 = 1, exactly on
			// the second node (2, 0).
			path.nodes = new[] { origin, new Vector3(2f, 0f, 0f), new Vector3(2f, -2f, 0f) };
			EnemyScriptFollowiTweenPath follower = Scenes.Make("Follower", "enemy", origin, 0f).AddComponent<EnemyScriptFollowiTweenPath>();
			follower.PathToFollow = "dive";
			follower.Speed = 1f;
			Scenes.Make("Swinger", "enemy", origin, 0f).AddComponent<RotateBackAndForthScript>();
			Scenes.Make("SpinX", "enemy", origin, 0f).AddComponent<rotateXScript>();
			Scenes.Make("SpinZ", "enemy", origin, 0f).AddComponent<rotateZScript>();
		});
		Engine.Frames(25);
		Play.Near(2f, Play.Find("Follower").transform.position.x);
		Play.Near(0f, Play.Find("Follower").transform.position.y);
		Engine.Frames(35);
		Play.Near(-4.88f, Play.Find("Straight").transform.position.y);
		Play.Near(-12.2f, Play.Find("Sine").transform.position.y);
		Assert.NotEqual(0f, Play.Find("Sine").transform.position.x);
		Assert.NotEqual(0f, Play.Find("Spiral").transform.position.x);
		Vector3 orbiting = Play.Find("Orbit").transform.position;
		Assert.NotEqual(0f, orbiting.x);
		Play.Find("Centre").active = false;
		Engine.Frames(10);
		// With its centre switched off, the orbiting object stays where it was.
		Assert.Equal(orbiting.x, Play.Find("Orbit").transform.position.x);
		// The seeker starts about 5.83 from the target (a 3 by 5 offset), so being within 5 shows
		// it moved toward it.
		Assert.True(Vector3.Distance(Play.Find("Seeker").transform.position, Play.Find("Target").transform.position) < 5f);
		Play.Near(2f, Play.Find("Follower").transform.position.x);
		Play.Near(-2f, Play.Find("Follower").transform.position.y);
		Assert.NotEqual(0f, Play.Find("Swinger").transform.forward.x);
		Assert.NotEqual(0f, Play.Find("SpinX").transform.forward.y);
		Assert.NotEqual(0f, Play.Find("SpinZ").transform.up.x);
	}

	[Fact]
	public void HomingMissileAimsAtTheNearestEnemyRetargetsAndStopsAtABoundary()
	{
		Play.Scene(() =>
		{
			Scenes.Make("Homing", "playerMissile", new Vector3(0f, 0f, 0f), 0.3f).AddComponent<homingProjectileScript>();
			Scenes.Make("Near", "enemy", new Vector3(0f, 6f, 0f), 0.5f);
			Scenes.Make("Far", "enemy", new Vector3(6f, 6f, 0f), 0.5f);
			Scenes.Make("Boundary", "Boundary", new Vector3(-10f, 6f, 0f), 1f);
		});
		GameObject missile = Play.Find("Homing");
		Assert.False(missile.active);
		// The missile starts off and is switched on and shown only by the search. With 45 as the
		// radius, both enemies and the boundary lie inside it.
		missile.GetComponent<homingProjectileScript>().FindNearestEnemyInSphere(45f);
		Assert.True(missile.active && missile.renderer.enabled);
		// It first faces the nearer enemy straight above. Six frames later it faces +x, and five
		// after that -x, toward the boundary at x -10.
		Play.Near(1f, missile.transform.forward.y);
		Engine.Frames(6);
		Play.Near(1f, missile.transform.forward.x);
		Engine.Frames(5);
		Play.Near(-1f, missile.transform.forward.x);
		Engine.Frames(20);
		Assert.False(missile.active || missile.renderer.enabled);
		// It stops switched off and hidden on reaching the boundary, whose one-unit radius starts
		// at x -9.
		Assert.True(missile.transform.position.x < -8f);
	}

	[Fact]
	public void BossesAppearAndTheBossFallsAfterItsEscorts()
	{
		Play.ActiveLevel();
		GameObject boss = Play.Find("Boss");
		takesDamageScript damage = boss.GetComponent<takesDamageScript>();
		UIProgressBar bar = Play.Get<UIProgressBar>("BossHealthBar");
		Engine.Frames(1995);
		Assert.False(boss.active || bar.renderer.enabled);
		Engine.Frames(10);
		Assert.True(boss.active && bar.renderer.enabled);
		Assert.Equal(2, Play.Active("MiniBoss"));
		// A destroyed mini boss leaves the scene, so one object named MiniBoss remains. The boss
		// turns vulnerable only after the second one goes.
		Play.Find("MiniBoss").GetComponent<takesDamageScript>().callDestructor();
		Engine.Frame();
		Assert.Single(Play.All("MiniBoss"));
		Assert.False(damage.vulnerable);
		Play.Find("MiniBoss").GetComponent<takesDamageScript>().callDestructor();
		Engine.Frame();
		Assert.True(damage.vulnerable);
		// Holding space fires at the boss, and the health bar's value follows the boss's health
		// exactly.
		Engine.Frames(100, "space");
		Assert.True(damage.health < 1f);
		Assert.Equal(damage.health, bar.Value);
		while (scoreScript.Score < 5000f)
		{
			Engine.Frame("space");
		}
		// When the score reaches 5000 the boss has fallen, and five explosions are in the scene.
		Assert.Equal(5, Play.All("Explosion").Count);
		Engine.Frames(149);
		// Level 2 is still not loaded 149 frames later, but it is after two more.
		// Application.LoadLevel only loads at the start of the frame after the call.
		Assert.Equal(1, Application.loadedLevel);
		Engine.Frames(2);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void MiniBossSpawnerShowsBothMiniBossesAtItsTime()
	{
		Play.Scene(() =>
		{
			miniBossSpawnScript spawner = new GameObject("Spawner").AddComponent<miniBossSpawnScript>();
			spawner.miniBossScript = Scenes.Make("MiniBoss", "miniBoss", new Vector3(-3f, 5f, 0f), 1f).AddComponent<miniBossClassBaseScript>();
			spawner.miniBossScript2 = Scenes.Make("MiniBoss", "miniBoss", new Vector3(3f, 5f, 0f), 1f).AddComponent<miniBossClassBaseScript>();
			// Both mini bosses start off. Neither is on after 98 frames, and both are on after
			// 100.
			spawner.spawnTime = 2f;
		});
		Engine.Frames(98);
		Assert.Equal(0, Play.Active("MiniBoss"));
		Engine.Frames(2);
		Assert.Equal(2, Play.Active("MiniBoss"));
	}

	[Fact]
	public void ProceduralTextureFlowAdvancesEachFrame()
	{
		Play.Scene(() =>
		{
			GameObject water = Scenes.Make("Water", "Untagged", new Vector3(0f, 0f, 0f), 0f);
			water.renderer.sharedMaterial = new ProceduralMaterial();
			water.AddComponent<AnimateProceduralTextureScript>().flowSpeed = 2f;
		});
		Engine.Frames(9);
		// Nine frames at flowSpeed 2 are expected to leave the material's Flow value at 1.4.
		Play.Near(1.4f, ((ProceduralMaterial)Play.Find("Water").renderer.sharedMaterial).GetProceduralFloat("Flow"));
	}
}
