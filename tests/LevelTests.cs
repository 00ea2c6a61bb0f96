// The helicopter intro, the enemies and the melee fight, played in the example's level scene.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Timings in these tests assume the fixed 1/60 s frame. Each Do("wait ...") advances whole frames,
/// so bounds are given as ranges or rounded precisions.
/// </summary>
public class LevelTests {

	/// <summary>
	/// Straight-line distance from the named object to the player, in world units.
	/// </summary>
	static float Distance (string name) {
		return Vector3.Distance (Find (name).transform.position, Find ("player").transform.position);
	}

	/// <summary>How far the object's forward is from facing the player, in degrees.</summary>
	static double OffPlayer (string name) {
		// The angle is acos of the dot product of forward with the vector to the player, divided
		// by that vector's length, so forward is taken as unit length. Clamp keeps rounding from
		// pushing the cosine past ±1, where Acos returns NaN. For example, forward (0,0,1) and a
		// vector (1,0,1) to the player give 1/1.414 = 0.707, which is 45°.
		Transform t = Find (name).transform;
		Vector3 to = Find ("player").transform.position - t.position;
		return Math.Acos (Math.Clamp ((t.forward.x * to.x + t.forward.y * to.y + t.forward.z * to.z) / to.magnitude, -1, 1)) * 180 / Math.PI;
	}

	/// <summary>
	/// Heading around the y axis: Atan2(x, z) gives 0 facing +z and 90 facing +x. The result lies
	/// in -180 to 180.
	/// </summary>
	static double Yaw (Transform t) {
		return Math.Atan2 (t.forward.x, t.forward.z) * 180 / Math.PI;
	}

	[Fact]
	public void EnemyTurnsToThePlayerAndAdvancesWithinTenUnits () {
		// After two seconds the enemy is turned 45° off course. Within half a second it must face
		// the player again, to within 15°, and close 0.8 to 1.5 units.
		Open (3);
		Do ("wait 2");
		Transform enemy = Find ("enemy2").transform;
		enemy.rotation = enemy.rotation * Quaternion.Euler (0, 45, 0);
		float before = Distance ("enemy2");
		Do ("wait 0.5");
		Assert.True (OffPlayer ("enemy2") < 15);
		Assert.InRange (before - Distance ("enemy2"), 0.8f, 1.5f);

		// At (100,0,112) the enemy is too far away to act, so both its position and its rotation
		// must stay exactly as they were.
		enemy.position = new Vector3 (100, 0, 112);
		Quaternion facing = enemy.rotation;
		Do ("wait 0.5");
		Assert.Equal (new Vector3 (100, 0, 112), enemy.position);
		Assert.Equal (facing, enemy.rotation);
	}

	[Fact]
	public void ShooterApproachesOnlyBetweenItsRanges () {
		Open (3);
		Transform shooter = Find ("shooter").transform;
		Do ("wait 0.5");
		// Starting at (130,0,100), the shooter does not move at all.
		Assert.Equal (new Vector3 (130, 0, 100), shooter.position);

		shooter.position = new Vector3 (110, 0, 100);
		Do ("wait 1");
		// From (110,0,100) it walks in until it is 9 units off, to two decimal places, and faces
		// the player within 0.1°. Placed at (102,0,100) it holds still.
		Assert.Equal (9f, Distance ("shooter"), 2);
		Assert.True (OffPlayer ("shooter") < 0.1);

		shooter.position = new Vector3 (102, 0, 100);
		Do ("wait 0.5");
		Assert.Equal (new Vector3 (102, 0, 100), shooter.position);
	}

	[Fact]
	public void ReturnFiresABulletAlongTheShooterAtMostEveryHalfSecond () {
		Open (3);
		Do ("wait 1");
		Do ("key return");
		GameObject bullet = Engine.Objects.Single (g => g.name == "bullet(Clone)");
		Vector3 fired = bullet.transform.position;
		// The bullet is spawned at z 101 and has already moved one frame at 100 units/s, giving
		// 101 + 100/60. A further 0.1 s adds 10 on z and leaves x unchanged.
		Assert.Equal (101 + 100 / 60f, fired.z, 3);
		Do ("wait 0.1");
		Assert.Equal (fired.z + 10, bullet.transform.position.z, 3);
		Assert.Equal (fired.x, bullet.transform.position.x);

		// A second return within half a second fires nothing. After waiting 0.5 s more, a third
		// return fires, and the first bullet still exists beside the new one.
		Do ("key return");
		Assert.Single (Engine.Objects, g => g.name == "bullet(Clone)");
		Do ("wait 0.5");
		Do ("key return");
		Assert.Equal (2, Engine.Objects.Count (g => g.name == "bullet(Clone)"));
	}

	[Fact]
	public void ReturnTurnsOffTheHelicoptersOtherScripts () {
		Open (3);
		GameObject heli = Find ("helicopter");
		Do ("key return");
		// Return disables HelliTarget and HelliFollow but leaves HelliEffect on, and the
		// helicopter then stays exactly where it stopped.
		Assert.False (heli.GetComponent<HelliTarget> ().enabled);
		Assert.False (heli.GetComponent<HelliFollow> ().enabled);
		Assert.True (heli.GetComponent<HelliEffect> ().enabled);
		Vector3 stopped = heli.transform.position;
		Do ("wait 0.5");
		Assert.Equal (stopped, heli.transform.position);
	}

	[Fact]
	public void HelicopterFliesToItsPadAndItsFirstTouchBringsTheEnemies () {
		Open (3);
		GameObject heli = Find ("helicopter");
		Do ("wait 1");
		// One second in, the helicopter is still 4.8 to 5 units up, and the enemies are inactive.
		// At two seconds it rests on its pad at (90,0,100), the enemies are active, following has
		// started, and its audio volume is between 0.9 and 0.99.
		Assert.InRange (heli.transform.position.y, 4.8f, 5f);
		Assert.False (Find ("enemies").activeSelf);
		Assert.False (heli.GetComponent<HelliFollow> ().IsFollow);

		Do ("wait 1");
		Assert.Equal (new Vector3 (90, 0, 100), heli.transform.position);
		Assert.True (Find ("enemies").activeSelf);
		Assert.True (heli.GetComponent<HelliFollow> ().IsFollow);
		Assert.InRange (heli.GetComponent<AudioSource> ().volume, 0.9f, 0.99f);
	}

	[Fact]
	public void LandingFreesThePlayerAndStopsTheRotorThreeSecondsLater () {
		Open (3);
		Do ("wait 2");
		// By two seconds the player's controller is enabled and the helicopter is kinematic. The
		// rotor script turns off between 4.7 s and 4.9 s.
		Assert.True (Find ("player").GetComponent<FPSInputController> ().enabled);
		Assert.True (Find ("helicopter").GetComponent<Rigidbody> ().isKinematic);
		Do ("wait 2.7");
		Assert.True (Find ("rotor").GetComponent<HelliRotor> ().enabled);
		Do ("wait 0.2");
		Assert.False (Find ("rotor").GetComponent<HelliRotor> ().enabled);
	}

	[Fact]
	public void RotorTurnsSixTimesItsRpmInDegreesASecond () {
		Open (3);
		Transform rotor = Find ("rotor").transform;
		double before = Yaw (rotor);
		Engine.Frame ();
		// 300 rpm is 300 × 6 = 1800 degrees a second, so one 1/60 s frame turns the rotor 30°.
		Assert.Equal (300 * 6 / 60.0, Yaw (rotor) - before, 2);
	}

	[Fact]
	public void EnemyWithinFiveIsLedToThePlayerAndLetGoBeyondSix () {
		Open (3);
		Do ("wait 3");
		GameObject enemy = Find ("enemy1");
		// Three seconds in, enemy1 is close enough to be led by LookAtTarget, walking with
		// EnemyMovement off. Moved to (100,0,108), it is released within 0.1 s: LookAtTarget turns
		// off, EnemyMovement turns on, and it runs.
		Assert.True (enemy.GetComponent<LookAtTarget> ().enabled);
		Assert.False (enemy.GetComponent<EnemyMovement> ().enabled);
		Assert.Equal ("walk", enemy.GetComponent<Animation> ().playing);

		enemy.transform.position = new Vector3 (100, 0, 108);
		Do ("wait 0.1");
		Assert.False (enemy.GetComponent<LookAtTarget> ().enabled);
		Assert.True (enemy.GetComponent<EnemyMovement> ().enabled);
		Assert.Equal ("run", enemy.GetComponent<Animation> ().playing);
	}

	[Fact]
	public void EnemyInReachAttacksAndThreeHitsKillIt () {
		Open (3);
		// enemy2 is moved far off so that only enemy1 takes part. The opening punch lands on
		// nothing: no life is lost and enemy1 plays no animation.
		Find ("enemy2").transform.position = new Vector3 (100, 0, 150);
		Animation player = Find ("player").GetComponent<Animation> ();
		GameObject enemy = Find ("enemy1");
		Do ("call btn_Punch");
		Do ("wait 0.5");
		Assert.Equal ("punch", player.playing);
		Assert.Equal (0, enemyDetector.enemyLifeCount);
		Assert.Null (enemy.GetComponent<Animation> ().playing);

		Do ("wait 3.3");
		// About 3.8 s in, enemy1 stops 1.4 to 1.5 units from the player and holds there. Its
		// attack makes the player react between 4.8 s and 5.1 s.
		Assert.InRange (Distance ("enemy1"), 1.4f, 1.5f);
		Vector3 stopped = enemy.transform.position;
		Do ("wait 1");
		Assert.Equal (stopped, enemy.transform.position);
		Assert.NotEqual ("react", player.playing);
		Do ("wait 0.3");
		Assert.Equal ("react", player.playing);

		// A hit cut short by stepping out of reach leaves the next one free to land.
		Do ("call btn_Punch");
		enemy.transform.position = stopped + new Vector3 (0, 0, 2);
		Do ("wait 1");
		// The kill count is read before the three hits. Each hit repaints one more body part with
		// the "hit" material: first part1, then part2. The third hit adds one kill and turns off
		// distanceMeter and the collider.
		int killed = TimeController.enemyCounter;
		Do ("call btn_Kick");
		Do ("wait 0.5");
		Assert.Equal ("react", enemy.GetComponent<Animation> ().playing);
		Assert.Equal (1, enemyDetector.enemyLifeCount);
		Assert.Equal ("hit", Find ("part1").GetComponent<MeshRenderer> ().material.name);
		Assert.Equal ("skin", Find ("part2").GetComponent<MeshRenderer> ().material.name);
		Do ("wait 2.5");
		Do ("call btn_Punch");
		Do ("wait 0.5");
		Assert.Equal ("hit", Find ("part2").GetComponent<MeshRenderer> ().material.name);
		Do ("wait 2.5");
		Do ("call btn_Punch");
		Do ("wait 0.5");
		Assert.Equal (killed + 1, TimeController.enemyCounter);
		Assert.False (enemy.GetComponent<distanceMeter> ().enabled);
		Assert.False (enemy.GetComponent<BoxCollider> ().enabled);
		Do ("wait 2.1");
		// The dead enemy still exists 2.6 s after the killing punch and is destroyed by 2.9 s.
		Assert.True (enemy);
		Do ("wait 0.3");
		Assert.False (enemy);
	}

	[Fact]
	public void LastEnemysDeathCompletesTheLevel () {
		Open (3);
		Do ("wait 4.5");
		// Three punches three seconds apart kill enemy1. The success dialog stays hidden while
		// enemy2 lives.
		for (int i = 0; i < 3; i++) {
			Do ("call btn_Punch");
			Do ("wait 3");
		}
		Assert.False (Find ("enemy1"));
		Do ("wait 1.5");
		Assert.False (Find ("success").activeSelf);

		// With no meshes left to repaint, one hit kills.
		Transform body = Find ("enemy2").transform.GetChild (0);
		// Child 1 is detached before child 0, so removing the first child does not shift the index
		// of the second.
		body.GetChild (1).parent = null;
		body.GetChild (0).parent = null;
		Do ("call btn_Punch");
		Do ("wait 3");
		Assert.False (Find ("enemy2"));
		Do ("wait 0.5");
		Assert.False (Find ("success").activeSelf);
		// Success appears between 3.5 s and 4 s after the last kill. It freezes time and leaves
		// myCash at 100.
		Do ("wait 0.5");
		Assert.True (Find ("success").activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (100, PlayerPrefs.GetInt ("myCash"));
	}
}
