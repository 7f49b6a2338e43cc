/*
 * Drives the player's scenes through Play and Engine and checks moving, aiming, the standard shot,
 * the charged beam, the shield, the special weapons and the lives against frame counts. Most tests
 * begin with Play.Start or Play.ActiveLevel. Tests that need unlocked weapons call Play.Reset,
 * unlock through GameManagerScript and only then call Play.Load and Play.Wait, so the unlocks come
 * before the level loads. Scores, lives and unlocks are statics on scoreScript and
 * GameManagerScript, so tests write these directly before asserting on them.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 6 to 12: moving, aiming, the weapons, the shield, the special weapons and the lives.
/// </summary>
public class PlayerTests
{
	[Fact]
	public void ArrowKeysMoveThePlayerInsideTheBoundsWhileTheLevelIsActive()
	{
		Play.Start(1);
		Transform player = Play.Find("Player").transform;
		Engine.Frames(10, "right");
		// The first ten frames with right held must leave x at 0, and only the frames after 740
		// more move the ship. In the load screen test the level turns active on frame 749.
		Play.Near(0f, player.position.x);
		Engine.Frames(740);
		Engine.Frames(10, "right");
		Play.Near(1.2f, player.position.x);
		Engine.Frames(100, "right", "up");
		Play.Near(6.53f, player.position.x);
		Play.Near(4.4f, player.position.y);
		// Once isPlaying is cleared, left input must leave x at 6.53.
		Play.Get<PlayerScript>("Player").isPlaying = false;
		Engine.Frames(10, "left");
		Play.Near(6.53f, player.position.x);
	}

	[Fact]
	public void CrosshairFollowsTheMouseAndTheShipFacesIt()
	{
		Play.Start(1);
		Engine.mouse = new Vector3(480f, 240f, 0f);
		Engine.Frame();
		Vector3 aim = Play.Find("Crosshair").transform.position;
		Play.Near(3.333f, aim.x);
		Play.Near(3.5f, aim.y);
		Play.Near(0f, aim.z);
		Vector3 facing = Play.Find("Ship").transform.forward;
		// Worked example: the length is about 4.833, so facing must be about (0.690, 0.724).
		float length = (float)Math.Sqrt(aim.x * aim.x + aim.y * aim.y);
		Play.Near(aim.x / length, facing.x);
		Play.Near(aim.y / length, facing.y);
	}

	[Fact]
	public void SpaceFiresPooledShotsThatParkWithSparksWhenTheyHit()
	{
		Play.ActiveLevel();
		Engine.Frame("space");
		GameObject shot = Play.All("LaserShot").Find(g => g.active);
		Play.Near(0f, shot.transform.position.x);
		Engine.Frames(29, "space");
		// Thirty frames of space yield two live shots, which matches the shot cool down measured
		// in the next test.
		Assert.Equal(2, Play.Active("LaserShot"));
		Assert.True(shot.transform.position.y > 6f);
		Engine.Frames(100);
		Assert.Equal(0, Play.Active("LaserShot"));
		// Both shots end inactive at x -19 rather than being destroyed, with one Sparks object per
		// shot.
		Play.Near(-19f, shot.transform.position.x);
		Assert.Equal(2, Play.All("Sparks").Count);
	}

	[Fact]
	public void ShotsAndTheDiscWaitForTheirCoolDowns()
	{
		Play.Reset();
		GameManagerScript.unlockEnergyDisc();
		Play.Load(1);
		Play.Wait();
		Engine.Frames(20, "space");
		// The second shot lands between frame 21 and frame 22, so the cool down is about twenty
		// frames.
		Assert.Equal(1, Play.Active("LaserShot"));
		Engine.Frames(2, "space");
		Assert.Equal(2, Play.Active("LaserShot"));
		Play.Collect("energyDiscAmmoPickup");
		Play.Collect("energyDiscAmmoPickup");
		GameObject disc = Play.Find("EnergyDisc");
		Engine.Frame("q");
		Engine.Frames(510);
		Assert.False(disc.active);
		Engine.Frame("q");
		// A second press 511 frames after the first disc must still be refused. The press 250
		// frames later is accepted.
		Assert.False(disc.active);
		Engine.Frames(250);
		Engine.Frame("q");
		Assert.True(disc.active);
	}

	[Fact]
	public void HeldButtonChargesTheBeamWhichKillsEnemiesUntilReleased()
	{
		Play.ActiveLevel();
		Play.Find("TopBoundary").active = false;
		chanceToDropItemWhenDestroyedScript loot = Play.Place(Play.Find("Enemy"), 0f, 5f).GetComponent<chanceToDropItemWhenDestroyedScript>();
		// Turning off the coin and ammo drops leaves the 100 points from killing the enemy as the
		// only score.
		loot.dropsCoin = loot.dropsAmmo = false;
		LineRenderer beam = Play.Get<LineRenderer>("ChargedBeam");
		// Seventy-four held frames are too few to fire. By 174 frames the beam is on, its sound
		// started over 1.5 seconds earlier and energy is below 1.
		Engine.Frames(74, "mouse0");
		Assert.False(beam.enabled);
		Engine.Frames(100, "mouse0");
		Assert.True(beam.enabled);
		Assert.Equal(100f, scoreScript.Score);
		Assert.False(Play.Find("BeamSparks").active);
		Assert.True(Engine.now - Play.Get<AudioSource>("ChargedBeam").startedAt > 1.5);
		Assert.True(Play.Get<PlayerWeaponsScript>("Player").powerUpEnergy < 1f);
		Engine.Frame();
		Assert.False(beam.enabled);
	}

	[Fact]
	public void BeamStopsOnAnEarlyReleaseOrWhenEnergyRunsOut()
	{
		Play.ActiveLevel();
		LineRenderer beam = Play.Get<LineRenderer>("ChargedBeam");
		// Releasing after 40 frames, before the charge completes, must leave the beam off.
		Engine.Frames(40, "mouse0");
		Engine.Frames(60);
		Assert.False(beam.enabled);
		Play.Get<PlayerWeaponsScript>("Player").powerUpEnergy = 0.1f;
		Engine.Frames(80, "mouse0");
		Assert.True(beam.enabled);
		// Holding on with energy at 0.1, the beam must switch off within twenty frames as the
		// energy runs out.
		Engine.Frames(20, "mouse0");
		Assert.False(beam.enabled);
	}

	[Fact]
	public void ZTogglesTheShieldWhileEnergyLasts()
	{
		Play.ActiveLevel();
		GameObject shield = Play.Find("Shield");
		Engine.Frame("z");
		Assert.True(shield.active && shield.renderer.enabled && scoreScript.invulnerable);
		// A frame without z separates each press, so the next z is a fresh toggle.
		Engine.Frame();
		Engine.Frame("z");
		Assert.False(shield.active || scoreScript.invulnerable);
		Engine.Frame();
		Engine.Frame("z");
		// After 260 frames the shield has used its energy and turns itself off. A later z cannot
		// bring it back.
		Engine.Frames(260);
		Assert.False(shield.active || shield.renderer.enabled || scoreScript.invulnerable);
		Engine.Frame();
		Engine.Frame("z");
		Assert.False(shield.active || scoreScript.invulnerable);
	}

	[Fact]
	public void SpecialWeaponsFireFromTheirAmmo()
	{
		Play.Reset();
		GameManagerScript.unlockMultiMissile();
		GameManagerScript.unlockEnergyDisc();
		Play.Load(1);
		Play.Wait();
		Play.Collect("missileAmmoPickup");
		Play.Collect("energyDiscAmmoPickup");
		Assert.Equal(1, Play.Shown("MissileIcon"));
		Assert.Equal(1, Play.Shown("DiscIcon"));
		// e, q and c pressed in one frame must fire six missiles, the disc and the shock wave
		// together.
		Engine.Frame("e", "q", "c");
		Assert.Equal(6, Play.Active("Missile"));
		Play.Near(-0.643f, Play.All("Missile")[0].transform.up.x);
		Play.Near(0.574f, Play.All("Missile")[5].transform.up.x);
		Assert.Equal(0, Play.Shown("MissileIcon") + Play.Shown("DiscIcon"));
		GameObject disc = Play.Find("EnergyDisc");
		GameObject wave = Play.Find("ShockWave");
		Assert.True(disc.active && wave.active);
		Engine.Frames(30);
		Assert.True(wave.transform.localScale.x > 1.1f);
		Assert.NotEqual(0f, disc.transform.position.x);
		Engine.Frames(40);
		Assert.False(wave.active);
		// When the wave ends, its scale is set back to 1 for its next use.
		Assert.Equal(1f, wave.transform.localScale.x);
		Engine.Frames(450);
		Assert.False(disc.active);
		Play.Collect("missileAmmoPickup");
		Play.Collect("missileAmmoPickup");
		Engine.Frame("e");
		Engine.Frame();
		Engine.Frame("e");
		// After the reload, missile 0 must point the same way, so the same fan of angles is used
		// again.
		Play.Near(-0.643f, Play.All("Missile")[0].transform.up.x);
	}

	[Fact]
	public void AmmoStopsAtThreeAndLockedWeaponsTakeNone()
	{
		Play.ActiveLevel();
		for (int i = 0; i < 4; i++)
		{
			Play.Collect("shockWaveAmmoPickup");
		}
		// Four pickups must leave only two icons showing.
		Assert.Equal(2, Play.Shown("ShockWaveIcon"));
		Play.Collect("missileAmmoPickup");
		// With multi-missile locked, its pickup adds no ammo and e fires nothing.
		Assert.Equal(0, Play.Get<PlayerInventoryManagerScript>("Player").multiMissileAmmo);
		Engine.Frame("e");
		Assert.Equal(0, Play.Active("Missile"));
	}

	[Fact]
	public void FatalHitHidesTheShipThenBringsItBackBlinking()
	{
		Play.ActiveLevel();
		GameObject player = Play.Find("Player");
		PlayerScript playerScript = player.GetComponent<PlayerScript>();
		Play.Place(Play.Find("EnemyShot"), 0f, 0f);
		Engine.Frame();
		Assert.Equal(5, scoreScript.lives);
		Assert.Equal(5, Play.Shown("LifeIcon"));
		Assert.False(player.renderer.enabled || playerScript.isPlaying);
		// The dead ship waits at y -2.5, turns visible after 80 frames and is under control again
		// after 120, near y 0.
		Play.Near(-2.5f, player.transform.position.y);
		Engine.Frames(80);
		Assert.True(player.renderer.enabled);
		Engine.Frames(40);
		Assert.True(playerScript.isPlaying);
		Assert.InRange(player.transform.position.y, 0f, 0.1f);
		Engine.Frames(5);
		// Five frames later it is hidden again, which is the blink, and it is shown once more
		// after 200 frames.
		Assert.False(player.renderer.enabled);
		Engine.Frames(200);
		Assert.True(player.renderer.enabled);
		Assert.Equal(1f, player.GetComponent<takesDamageScript>().health);
	}

	[Fact]
	public void ScoreAwardsExtraLivesAt50000Then100000()
	{
		Play.ActiveLevel();
		scoreScript.Score = 49998f;
		Engine.Frame();
		// 49998 is below 50000 and gives no bonus. Exactly 50000 gives one life, 99000 gives none
		// and 100000 gives the next.
		Assert.Equal(6, scoreScript.lives);
		scoreScript.Score = 50000f;
		Engine.Frame();
		Assert.Equal(7, scoreScript.lives);
		Assert.Equal(7, Play.Shown("LifeIcon"));
		scoreScript.Score = 99000f;
		Engine.Frame();
		Assert.Equal(7, scoreScript.lives);
		scoreScript.Score = 100000f;
		Engine.Frame();
		Assert.Equal(8, scoreScript.lives);
	}

	[Fact]
	public void LastLifeSubmitsTheStatsAndLoadsTheLoseScreen()
	{
		Play.ActiveLevel();
		scoreScript.lives = 1;
		scoreScript.Score = 700f;
		scoreScript.UNSTOPPABLE = 2;
		string output = Play.Output(() =>
		{
			Play.Place(Play.Find("EnemyShot"), 0f, 0f);
			Engine.Frame();
		});
		// The final hit writes the score and the UNSTOPPABLE count to output before the scene
		// changes.
		Assert.Contains("stats.submit(\"Score\", 700)", output);
		Assert.Contains("stats.submit(\"UNSTOPPABLE\", 2)", output);
		Engine.Frame();
		// The lose scene, index 6, is loaded only one frame after the fatal hit.
		Assert.Equal(6, Application.loadedLevel);
	}
}
