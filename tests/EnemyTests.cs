// The soldiers, rocket troops, spawners, helicopters and cameras.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads a scene through the shared player and advances it frame by frame. Playing
/// restores the game's statics before each test, so values such as GameManager.MAX_HEALTH and the
/// helicopters' static flags start fresh in every test.
/// </summary>
public class EnemyTests : Playing
{
	[Fact]
	public void SoldierWalksInThenStopsFacingThePlayerAndEachInRangeTakesHealth ()
	{
		player.Load ("1");
		GameObject soldier = Find ("Enemy1");
		float start = Distance (soldier);
		// A single frame after load is enough for the soldier to be playing its walk animation and
		// already closer to the player.
		player.Frame ();
		Assert.True (soldier.animation.IsPlaying ("walk"));
		Assert.True (Distance (soldier) < start);
		// WaitUntil fails the test if the soldier is not within 20 units of the player after six
		// seconds. The further 1.5 seconds pass before its facing is checked.
		WaitUntil (() => Distance (soldier) <= 20, 6);
		player.Wait (1.5f);
		Vector3 stand = soldier.transform.position, ahead = soldier.transform.TransformDirection (0, 0, 1);
		Vector3 toPlayer = Scenes.PlayerAt - stand;
		// Only the horizontal part of the direction to the player is compared, so a difference in
		// height does not count. A dot product above 0.999 puts the soldier's forward axis within
		// about 2.6 degrees of that direction.
		Assert.True (Vector3.Dot (ahead, new Vector3 (toPlayer.x, 0, toPlayer.z).normalized) > 0.999f);
		WaitUntil (() => Find ("flame(Clone)") != null, 1);
		// Every soldier with SoldierAI1 within 20 units is counted across all four tags, not just
		// Enemy1, because each one in range takes health on the same frame.
		int shooting = new[] { "Enemy1", "Enemy2", "Enemy3", "TopEnemy" }.SelectMany (GameObject.FindGameObjectsWithTag)
			.Count (e => e.GetComponent<SoldierAI1> () && Distance (e) <= 20);
		float health = GameManager.MAX_HEALTH;
		player.Frame ();
		// Each shooter in range takes 0.089 per frame. For example, three in range give an
		// expected drop of 0.267, compared to two decimal places.
		Assert.Equal (health - 0.089f * shooting, GameManager.MAX_HEALTH, 2);
		Assert.Equal (stand, soldier.transform.position);
		// While it attacks, the soldier is held in place with all its rigidbody constraints
		// frozen. Moving the player 50 units away takes it out of range, and the constraints go
		// back to none.
		Assert.Equal (RigidbodyConstraints.FreezeAll, soldier.rigidbody.constraints);
		Find ("Player").transform.position += new Vector3 (0, 0, 50);
		player.Frame ();
		Assert.Equal (default, soldier.rigidbody.constraints);
	}

	[Fact]
	public void EnemyFireSoundIsMutedUntilThreeSecondsAndAgainWhenHealthIsGone ()
	{
		player.Load ("1");
		AudioSource sound = Find<AudioSource> ("EnemyFireSound");
		// The fire sound is still muted at 2.9 seconds and unmuted by 3.1.
		player.Wait (2.9f);
		Assert.True (sound.mute);
		player.Wait (0.2f);
		Assert.False (sound.mute);
		// Once health reaches zero, the next frame mutes the sound again and puts Enemy1 back to
		// idle.
		WaitUntil (() => GameManager.MAX_HEALTH <= 0);
		player.Frame ();
		Assert.True (sound.mute);
		Assert.True (Find ("Enemy1").animation.IsPlaying ("idle"));
	}

	[Fact]
	public void PauseStopsTheSoldiersAndTheirHarm ()
	{
		player.Load ("1");
		player.Wait (6);
		// Screen positions are fractions of width and height, so (0.03, 0.07) is the pause button
		// near the top-left corner.
		player.Tap (0.03f, 0.07f);
		player.Frame ();
		float health = GameManager.MAX_HEALTH;
		// Over eleven paused seconds, Enemy1's animation does not run and health does not drop at
		// all.
		player.Wait (11);
		Assert.False (Find ("Enemy1").animation.isPlaying);
		Assert.Equal (health, GameManager.MAX_HEALTH);
	}

	[Fact]
	public void PassengersChaseAttackAndGetTheirSpeedBackWhenThePlayerLeaves ()
	{
		player.Load ("2");
		// The passengers are dropped about 40 seconds into scene 2, so they exist at 40.1 seconds.
		player.Wait (40.1f);
		GameObject passenger = Find ("Passenger(Clone)");
		HeliSoldierAttackAI ai = passenger.GetComponent<HeliSoldierAttackAI> ();
		float start = Distance (passenger);
		player.Frame ();
		Assert.True (Distance (passenger) < start);
		// localSpeed reaching zero marks the passenger stopping to attack. It must then be within
		// attackDist, playing attack, and fully frozen.
		WaitUntil (() => ai.localSpeed == 0, 10);
		Assert.True (Distance (passenger) <= ai.attackDist);
		Assert.True (passenger.animation.IsPlaying ("attack"));
		Assert.Equal (RigidbodyConstraints.FreezeAll, passenger.rigidbody.constraints);
		Find ("Player").transform.position += new Vector3 (0, 0, 50);
		player.Frame ();
		// Once the player is out of range, the passenger's speed goes back to 0.8 and its
		// constraints are released on the same frame.
		Assert.Equal (0.8f, ai.localSpeed);
		Assert.Equal (default, passenger.rigidbody.constraints);
	}

	[Fact]
	public void HeliSoldiersWalkToTheirDropPointThenSwitchOnSoldierAI1AndAttack ()
	{
		player.Load ("2");
		player.Wait (46.1f);
		HeliSoldierAI ai = Find<HeliSoldierAI> ("HeliSittingEnemy");
		Assert.True (ai.enabled);
		// AIScriptInvoke starts off and must be switched on within four seconds, once the soldier
		// stands within attackDist of the player.
		Assert.False (ai.AIScriptInvoke.enabled);
		WaitUntil (() => ai.AIScriptInvoke.enabled, 4);
		Assert.True (Vector3.Distance (ai.model.position, ai.player.position) <= ai.attackDist);
		Assert.Equal (0, ai.localSpeed);
		Assert.True (ai.model.animation.IsPlaying ("attack"));
	}

	[Fact]
	public void RocketTrooperWalksInThenLaunchesAtOnceAndEveryTenSecondsWhileThePlayerIsInRange ()
	{
		player.Load ("1");
		player.Frame ();
		GameObject trooper = Find ("Marine_Troop_RocketGun(Clone)");
		Assert.True (trooper.animation.IsPlaying ("walk"));
		// The first rocket must appear within five seconds. By then the trooper stands within 5
		// units of the player and has switched from walk to attack.
		WaitUntil (() => Find ("Rocket(Clone)") != null, 5);
		float launched = Time.time;
		Assert.True (Distance (trooper) <= 5);
		Assert.Equal (999, GameManager.MAX_HEALTH);
		Assert.True (trooper.animation.IsPlaying ("attack"));
		Assert.Equal (1, Heard ("zombieFootStep"));
		// The test waits for the first rocket to be gone, so the next wait cannot match that same
		// rocket. The second launch must come ten seconds after the first, to one decimal place.
		WaitUntil (() => !Find ("Rocket(Clone)"), 3);
		WaitUntil (() => Find ("Rocket(Clone)") != null, 11);
		Assert.Equal (10, Time.time - launched, 1);
		Assert.Equal (RigidbodyConstraints.FreezeAll, trooper.rigidbody.constraints);
		// At 500 units away the player is out of the trooper's range. Its constraints are
		// released, and no health is lost over eleven seconds, which is longer than the ten-second
		// launch interval.
		Find ("Player").transform.position += new Vector3 (0, 0, 500);
		player.Frame ();
		Assert.Equal (default, trooper.rigidbody.constraints);
		float health = GameManager.MAX_HEALTH;
		player.Wait (11);
		Assert.Equal (health, GameManager.MAX_HEALTH);
	}

	[Fact]
	public void TopEnemySpawnerKeepsFiveAtTheirPointsAndATopEnemyFromThreeSeconds ()
	{
		player.Load ("1");
		(string clone, string point)[] placed = {
			("Soldier1(Clone)", "Enemy_Origin_pt1"), ("Soldier2(Clone)", "Enemy_Origin_pt2"), ("Marine_Troop_RocketGun(Clone)", "Enemy_Origin_pt4"),
			("Soldier4(Clone)", "Enemy_Origin_pt5"), ("Soldier5(Clone)", "Enemy_Origin_pt3")
		};
		foreach (var (clone, point) in placed)
			Assert.Equal (Find (point).transform.position, Find (clone).transform.position);
		player.Wait (2.9f);
		// The TopEnemy clone does not exist at 2.9 seconds and does by 3.1.
		Assert.False (Find ("TopEnemy(Clone)"));
		player.Wait (0.2f);
		Assert.True (Find ("TopEnemy(Clone)"));
		// Sending TopEnemyInstantiate to the spawner directly must add a TopEnemy standing exactly
		// at Enemy_Origin_pt6.
		player.Send ("TopEnemySpawner", "TopEnemyInstantiate");
		Assert.Contains (GameObject.FindGameObjectsWithTag ("TopEnemy"), e => e.transform.position.Equals (Find ("Enemy_Origin_pt6").transform.position));
	}

	[Fact]
	public void NextTopEnemyComesFourSecondsAfterTheLastIsGone ()
	{
		player.Load ("1");
		WaitUntil (() => Find ("TopEnemy(Clone)") != null, 4);
		// Kill fires until the TopEnemy is hit and then waits for the object to be destroyed, so
		// the timer starts only once it is gone.
		Kill ("TopEnemy(Clone)");
		float gone = Time.time;
		WaitUntil (() => Find ("TopEnemy(Clone)") != null, 5);
		// The replacement must arrive four seconds after the last one is destroyed, to one decimal
		// place.
		Assert.Equal (4, Time.time - gone, 1);
	}

	[Fact]
	public void EnemyPointSpawnerReplacesAKilledEnemyAtItsMarkerOnTheNextFrame ()
	{
		player.Load ("2");
		// In scene 2 the rocket trooper stands on pt3 and Soldier1, 2, 4 and 5 on their own
		// numbered markers.
		for (int i = 1; i <= 5; i++)
			Assert.Equal (Find ("Enemy_Origin_pt" + i).transform.position,
				Find (i == 3 ? "Marine_Troop_RocketGun(Clone)" : "Soldier" + i + "(Clone)").transform.position);
		Kill ("Soldier1(Clone)");
		// One frame after Soldier1 is destroyed, a new Soldier1 clone must stand on its marker.
		player.Frame ();
		Assert.Equal (Find ("Enemy_Origin_pt1").transform.position, Find ("Soldier1(Clone)").transform.position);
	}

	[Fact]
	public void EnemyHeliFliesInDropsFourLeavesAndSwitchesItsSoldiersOn ()
	{
		player.Load ("2");
		HeliScriptInvoke sequence = Find<HeliScriptInvoke> ("EnemyHeli");
		// These are the four soldier AIs that the helicopter sequence switches on after it starts
		// to leave.
		HeliSoldierAI[] soldiers = { sequence.heliSittingEnemyScriptOn, sequence.heliStandingEnemy1ScriptOn, sequence.heliStandingEnemy2ScriptOn, sequence.heliStandingEnemy3ScriptOn };
		// Step advances one frame and returns how far the helicopter moved in it. This is compared
		// with maxMovementSpeed times the engine's frame step.
		float Step () { Vector3 from = sequence.transform.position; player.Frame (); return Vector3.Distance (from, sequence.transform.position); }
		// Arrival starts at 35 seconds: the script is off and no helicopter sound has played at
		// 34.9, and by 35.1 the script is on and the sound has played once.
		player.Wait (34.9f);
		Assert.False (sequence.ArrivingScript.enabled);
		Assert.Equal (0, Heard ("enemyHeliAudio"));
		player.Wait (0.2f);
		Assert.True (sequence.ArrivingScript.enabled);
		Assert.Equal (1, Heard ("enemyHeliAudio"));
		Assert.Equal (sequence.ArrivingScript.maxMovementSpeed * Engine.Step, Step (), 4);
		// No passenger exists at about 39.9 seconds. By about 40.1, six standing and two sitting
		// heli soldiers carry their tags.
		player.Wait (4.8f);
		Assert.False (Find ("Passenger(Clone)"));
		player.Wait (0.2f);
		Assert.Equal (6, GameObject.FindGameObjectsWithTag ("HeliStandingEnemy").Length);
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("HeliSittingEnemy").Length);
		// Five seconds later, the arriving script has handed over to the departing script, which
		// moves at its own maxMovementSpeed.
		player.Wait (5);
		Assert.False (sequence.ArrivingScript.enabled);
		Assert.True (sequence.DepartingScript.enabled);
		Assert.Equal (sequence.DepartingScript.maxMovementSpeed * Engine.Step, Step (), 4);
		Assert.DoesNotContain (soldiers, s => s.enabled);
		// None of the soldiers' AIs are on when the departure starts, and all of them are on one
		// second later.
		player.Wait (1);
		Assert.All (soldiers, s => Assert.True (s.enabled));
		// The helicopter sound is stopped at about 55 seconds, around twenty seconds after the
		// arrival began.
		player.Wait (8.8f);
		Assert.DoesNotContain ("sound stopped: enemyHeliAudio", Engine.Output);
		player.Wait (0.2f);
		Assert.Contains ("sound stopped: enemyHeliAudio", Engine.Output);
	}

	[Fact]
	public void SecondHeliClosesInAtFourTenthsOfTheStepWithItsOwnFlags ()
	{
		player.Load ("2");
		HeliAI2 heli = Find<HeliAI2> ("Heli2");
		// heliArrival is a static shared by every HeliAI2, and it is already true when the scene
		// loads.
		Assert.True (HeliAI2.heliArrival);
		Vector3 from = heli.transform.position, dest = heli.target.position - from;
		player.Frame ();
		// The first frame moves the helicopter toward its target at 0.4 of the full per-frame
		// step. For example, a speed of 10 with a 0.02 step gives 0.08 units.
		Vector3 step = dest.normalized * heli.maxMovementSpeed * Engine.Step * 0.4f;
		Assert.True (Vector3.Distance (from + step, heli.transform.position) < 1e-4f);
		player.Wait (5);
		// Both flags are false after five seconds, and heliEnemiesJumpOut is set by eleven. The
		// HeliAI flags with the same names stay false, so the two classes keep separate statics.
		Assert.False (HeliAI2.heliArrival || HeliAI2.heliEnemiesJumpOut);
		player.Wait (6);
		Assert.True (HeliAI2.heliEnemiesJumpOut);
		Assert.False (HeliAI.heliEnemiesJumpOut || HeliAI.heliArrival);
	}

	[Fact]
	public void ParachuteCameraShowsTheParachuteAndHidesItsCameraAtSixSeconds ()
	{
		player.Load ("2");
		GameObject camera = Find ("CameraPlayer");
		Assert.False (Find ("Parachute"));
		// The player camera is still active at 5.9 seconds. By 6.1 the parachute has appeared and
		// the camera is deactivated.
		player.Wait (5.9f);
		Assert.True (camera.activeInHierarchy);
		player.Wait (0.2f);
		Assert.True (Find ("Parachute"));
		Assert.False (camera.activeInHierarchy);
	}

	[Fact]
	public void SwitchShowsTheParachuteHidesBothCamerasThenBringsTheParachuteCameraBack ()
	{
		player.Load ("1");
		GameObject playerCamera = Find ("CameraPlayer"), parachuteCamera = Find ("CameraParachute");
		// In scene 1 the switch happens between 3.85 and 3.95 seconds and hides both cameras. The
		// parachute camera comes back between about 13.85 and 14.05 seconds.
		player.Wait (3.85f);
		Assert.False (Find ("Parachute"));
		player.Wait (0.1f);
		Assert.True (Find ("Parachute"));
		Assert.False (playerCamera.activeInHierarchy || parachuteCamera.activeInHierarchy);
		player.Wait (9.9f);
		Assert.False (parachuteCamera.activeInHierarchy);
		player.Wait (0.2f);
		Assert.True (parachuteCamera.activeInHierarchy);
	}
}
