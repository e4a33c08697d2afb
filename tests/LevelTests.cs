// A level as the player plays it, through GameManager and the player's scripts.
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Playing
{
	[Fact]
	public void HudShowsScoresHealthButtonsAndARadarBlipForEachEnemyInRange ()
	{
		// The best score saved before load must show on the second label, next to a score of 0.
		PlayerPrefs.SetInt ("bestScore", 40);
		player.Load ("1");
		player.Frame ();
		// Each texture or button must be drawn on the first frame. The name is passed as the
		// message, so a failure says which one is missing.
		foreach (string shown in new[] { "scoree", "bestt", "bckHealth", "healthbarr", "point", "zoom", "pause", "shot", "radar" })
			Assert.True (Shows (shown), shown);
		Assert.Equal ("0", Label (0));
		Assert.Equal ("40", Label (1));
		// Scene 1 has eight enemies within 30 units of the player's start, and each must get its
		// own blip on the radar.
		int inRange = new[] { "Enemy1", "Enemy2", "Enemy3", "TopEnemy" }.SelectMany (GameObject.FindGameObjectsWithTag)
			.Count (e => Vector3.Distance (e.transform.position, Scenes.PlayerAt) <= 30);
		Assert.Equal (8, inRange);
		Assert.Equal (inRange, Engine.Gui.Count (d => d.Content == "blip"));
	}

	[Fact]
	public void SoundOffSilencesTheListenerAndTheHeli ()
	{
		// SoundOn is stored as a string, and "False" makes the load set the listener volume to
		// zero and hide the helicopter audio.
		PlayerPrefs.SetString ("SoundOn", "False");
		player.Load ("1");
		Assert.Equal (0, AudioListener.volume);
		Assert.False (Game.heliAudio.activeInHierarchy);
	}

	[Fact]
	public void HoldingFireShootsOncePerClipAndReloadsAfterThirty ()
	{
		player.Load ("1");
		// Holding fire through a full clip gives exactly thirty shots, each with a shell sound,
		// before the reload sound and animation start.
		Fire (() => Heard ("ReloadSound") > 0);
		Assert.Equal (30, Heard ("FireSound"));
		Assert.Equal (30, Heard ("shellSound"));
		Assert.True (Find ("GunMachine").animation.IsPlaying ("Reload"));
		float reloaded = Time.time;
		// The first shot after the reload comes four seconds after the reload started.
		Fire (() => Heard ("FireSound") > 30);
		Assert.Equal (4, Time.time - reloaded, 1);
		// A second full clip brings the total to sixty shots before the next reload.
		Fire (() => Heard ("ReloadSound") > 1);
		Assert.Equal (60, Heard ("FireSound"));
	}

	[Fact]
	public void MuzzleFlashIsLitOnTheFrameAfterTheShot ()
	{
		player.Load ("1");
		Renderer flash = Game.muzzleFlash;
		// The press fires at once, but the flash is lit only on the following frame and off again
		// on the frame after.
		player.Press (0.93f, 0.8f);
		Assert.Equal (1, Heard ("FireSound"));
		Assert.False (flash.enabled);
		player.Frame ();
		Assert.True (flash.enabled);
		player.Frame ();
		Assert.False (flash.enabled);
	}

	/// <summary>
	/// Each case gives a soldier, its death animation, and the seconds from the killing hit until
	/// it is destroyed.
	/// </summary>
	[Theory]
	[InlineData ("Enemy1", "Daying_on_belt", 2.5f)]
	[InlineData ("Enemy2", "Daying_squat", 1.5f)]
	[InlineData ("Enemy3", "MRG_Daying_squat", 1.5f)]
	[InlineData ("TopEnemy(Clone)", "Daying_on_back", 1.5f)]
	public void ShotSoldierPlaysItsDeathScoresTenOnceAndGoes (string name, string death, float seconds)
	{
		player.Load ("1");
		// TopEnemy(Clone) needs up to four seconds to spawn, while the other soldiers exist from
		// load.
		WaitUntil (() => Find (name) != null, 4);
		GameObject enemy = Find (name);
		AimAt (name);
		Fire (() => Heard ("enemyDeathSound") > 0, 1);
		float hit = Time.time;
		Assert.True (enemy.animation.IsPlaying (death));
		// Firing goes on until the soldier's tag has been logged three times, and the score must
		// still be 10, so a dying soldier scores only once.
		Fire (() => Engine.Output.Count (line => line == "log: " + enemy.tag) == 3, 1);
		Assert.Equal ("10", Label (0));
		WaitUntil (() => !enemy, 3);
		Assert.Equal (seconds, Time.time - hit, 1);
	}

	[Theory]
	[InlineData ("HeliSittingEnemy", "Daying_squat", 1.5f)]
	[InlineData ("HeliStandingEnemy", "Daying_on_belt", 2.5f)]
	public void HeliSoldierFallsOnTheFifthHitScoresThirtyAndGoes (string name, string death, float seconds)
	{
		player.Load ("2");
		GameObject soldier = Find (name);
		AimAt (name);
		// After four hits the soldier has not started dying and the score is still 0. The fifth
		// hit starts the death animation and adds 30.
		Fire (() => Engine.Output.Count (line => line == "log: " + name) == 4);
		Assert.False (soldier.animation.IsPlaying (death));
		Assert.Equal ("0", Label (0));
		Fire (() => Engine.Output.Count (line => line == "log: " + name) == 5);
		float hit = Time.time;
		Assert.True (soldier.animation.IsPlaying (death));
		Assert.Equal ("30", Label (0));
		WaitUntil (() => !soldier, 3);
		Assert.Equal (seconds, Time.time - hit, 1);
	}

	[Fact]
	public void SurfacesShowTheirEffectAndSound ()
	{
		player.Load ("1");
		(string tag, string effect, string sound)[] surfaces = {
			("Metal", "metalEffect", "metalSound"), ("Concrete", "concreteEffect", "concreteSound"),
			("completedirt", "dirtyEffect", "dirtySound"), ("Water", "waterEffect", "waterSound")
		};
		foreach (var (tag, effect, sound) in surfaces) {
			AimAt (tag);
			Fire (() => Heard (sound) > 0, 1);
			GameObject shown = Find (effect + "(Clone)");
			// The effect appears at the hit point GameManager stored from the shot's raycast, and
			// it is gone one second later.
			Assert.Equal (Game.hit.point, shown.transform.position);
			player.Wait (1);
			Assert.False (shown);
		}
		GameObject drum = Find ("Drum");
		AimAt ("Drum");
		// A shot into the drum shows benzemablack and an explosion effect, and the drum is
		// destroyed within half a second.
		Fire (() => Find ("benzemablack") != null, 1);
		Assert.True (Find ("drumExplosionEffect(Clone)"));
		player.Wait (0.5f);
		Assert.False (drum);
		AimAt ("EnemyHeli");
		Fire (() => Find ("enemyHeliSmoke") != null, 1);
		// The helicopter counts as metal, so after it is shot the metal sound has been heard twice
		// in all.
		Assert.Equal (2, Heard ("metalSound"));
	}

	[Fact]
	public void ZoomTogglesTheSniperViewButNotWhileReloading ()
	{
		player.Load ("1");
		// (0.95, 0.6) is the zoom button. It toggles the field of view between 10 and 40 and shows
		// the zooom overlay while zoomed.
		player.Tap (0.95f, 0.6f);
		player.Frame ();
		Assert.Equal (10, Game.camera.fieldOfView);
		Assert.True (Shows ("zooom"));
		player.Tap (0.95f, 0.6f);
		player.Frame ();
		Assert.Equal (40, Game.camera.fieldOfView);
		// While the gun reloads after a full clip, the zoom tap is ignored and the view stays at
		// 40.
		Fire (() => Heard ("ReloadSound") > 0);
		player.Tap (0.95f, 0.6f);
		player.Frame ();
		Assert.Equal (40, Game.camera.fieldOfView);
	}

	[Fact]
	public void DraggingTurnsTheView ()
	{
		player.Load ("2");
		float yaw = Yaw;
		// Aim drags degrees/320 of the screen width, so a 16-degree turn is a drag of 0.05.
		Aim (16);
		Assert.Equal (yaw + 16, Yaw, 1);
	}

	[Fact]
	public void TheSavedSensitivityScalesTheTurn ()
	{
		player.Load ("2");
		// A value of 2 puts the slider tap at 0.4 + 3/10 × 0.37 = 0.511 of the screen height.
		SetSensitivity (2);
		Assert.Equal (2, PlayerPrefs.GetFloat ("Sens"), 1);
		float yaw = Yaw;
		Aim (16);
		// At sensitivity 2 the same 16-degree drag turns the view 32 degrees, wrapped into 0 to
		// 360.
		Assert.Equal ((yaw + 32) % 360, Yaw, 0);
	}

	[Fact]
	public void PauseSilencesShowsAnAdAndItsSliderAndButtonsWork ()
	{
		player.Load ("2");
		Assert.Equal (0, PlayerPrefs.GetInt ("Pause"));
		// Pausing sets isPause, silences the listener, and shows an interstitial on a device. The
		// next frame removes heliAudio and stores Pause as 1.
		player.Tap (0.03f, 0.07f);
		Assert.True (GameManager.isPause);
		Assert.Equal (0, AudioListener.volume);
		Assert.Contains ("ad: interstitial", Engine.Output);
		player.Frame ();
		Assert.False (Find ("heliAudio"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Pause"));
		// This tap is 2.6 tenths of the way down the slider, which gives a sensitivity of 5 − 2.6
		// = 2.4. It is saved, and the third label reads 2.
		player.Tap (0.435f, 0.4f + 2.6f / 10 * 0.37f);
		Assert.Equal ("2", Label (2));
		Assert.Equal (2.4f, PlayerPrefs.GetFloat ("Sens"), 1);
		// (0.508, 0.4) resumes play. Escape reopens the dialog, and (0.508, 0.565) reloads scene
		// 2.
		player.Tap (0.508f, 0.4f);
		Assert.False (GameManager.isPause);
		Assert.Equal (1, AudioListener.volume);
		player.Key ("Escape");
		player.Tap (0.508f, 0.565f);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal ("scene: 2", Engine.Output.Last ());
	}

	// MouseLock frees the cursor when its scene is unloaded.
	[Fact]
	public void ThePauseMenuButtonLeavesTheLevelWithTheCursorFree ()
	{
		player.Load ("1");
		Assert.True (Screen.lockCursor);
		player.Key ("Escape");
		player.Tap (0.508f, 0.725f);
		Assert.Equal (0, Application.loadedLevel);
		Assert.False (Screen.lockCursor);
	}

	[Fact]
	public void PauseShowsNoAdOnTheEditor ()
	{
		// On the editor platform, pausing with Escape must not show an ad.
		Application.platform = RuntimePlatform.WindowsEditor;
		player.Load ("2");
		player.Key ("Escape");
		Assert.True (GameManager.isPause);
		Assert.DoesNotContain ("ad: interstitial", Engine.Output);
	}

	/// <summary>
	/// Runs frames until health reaches zero, plus 0.1 seconds so the death screen and its saved
	/// flags are in place.
	/// </summary>
	void Die ()
	{
		player.Frame ();
		WaitUntil (() => GameManager.MAX_HEALTH <= 0);
		player.Wait (0.1f);
	}

	[Fact]
	public void DeathShowsGameOverSavesABeatenBestAndStopsPlay ()
	{
		player.Load ("2");
		AimAt ("HeliSittingEnemy");
		// Killing the sitting heli soldier scores 30, which beats the fresh best score, so 30 must
		// be saved.
		Fire (() => Label (0) == "30");
		Die ();
		Assert.True (Shows ("gameOver"));
		Assert.Equal (1, PlayerPrefs.GetInt ("GameOver"));
		Assert.Equal (30, PlayerPrefs.GetInt ("bestScore"));
		// After death the radar, the player's scripts, the gun, and the sounds are all off, and
		// the cursor is free.
		Assert.False (Game.RadarCode.enabled || Game.Script.enabled || Game.rotationScript.enabled || Screen.lockCursor);
		Assert.False (Find ("Gun") || Find ("heliAudio") || Game.audio.enabled);
		// After death the camera sinks, so its local height is lower one second later.
		float height = Game.cameraPos.localPosition.y;
		player.Wait (1);
		Assert.True (Game.cameraPos.localPosition.y < height);
		// On the game-over screen, (0.5, 0.44) restarts scene 2. After dying again, (0.5, 0.66)
		// goes back to menu scene 0.
		player.Tap (0.5f, 0.44f);
		Assert.Equal (2, Application.loadedLevel);
		Die ();
		player.Tap (0.5f, 0.66f);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void DeathKeepsABestThatWasNotBeaten ()
	{
		// A saved best of 50 is kept when the run ends with only 10.
		PlayerPrefs.SetInt ("bestScore", 50);
		player.Load ("1");
		AimAt ("Enemy1");
		Fire (() => Label (0) == "10");
		Die ();
		Assert.Equal (50, PlayerPrefs.GetInt ("bestScore"));
	}

	[Fact]
	public void KillingLevelaShowsLevelClearAndItsButtons ()
	{
		player.Load ("1");
		// Killing Enemy1, Enemy2 and Enemy3 clears scene 1. The clear screen logs its ad and
		// switches the radar off.
		Kill ("Enemy1", "Enemy2", "Enemy3");
		player.Frame ();
		Assert.True (Shows ("levelClear"));
		Assert.Contains ("log: Level Clear Ads", Engine.Output);
		Assert.False (Game.RadarCode.enabled);
		// (0.508, 0.565) replays scene 1. After clearing it again, (0.508, 0.405) loads scene 2.
		player.Tap (0.508f, 0.565f);
		Assert.Equal ("scene: 1", Engine.Output.Last ());
		Kill ("Enemy1", "Enemy2", "Enemy3");
		player.Frame ();
		player.Tap (0.508f, 0.405f);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void RocketHitShowsTheExplosionAndShakesThePlayerBackToItsHeight ()
	{
		player.Load ("1");
		// The first rocket in scene 1 reaches the player within five seconds. It is removed, and
		// the explosion particles play.
		WaitUntil (() => Heard ("explosionSound") > 0, 5);
		Assert.False (Find ("Rocket(Clone)"));
		Assert.True (Find ("explosion").particleSystem.isPlaying);
		player.Wait (0.3f);
		// The hit throws the player above 0.5, and by 0.8 seconds it is back at a local height of
		// 0.392745.
		Assert.True (Find ("Player").transform.localPosition.y > 0.5f);
		player.Wait (0.5f);
		Assert.Equal (0.392745f, Find ("Player").transform.localPosition.y, 5);
	}

	[Fact]
	public void RocketThatHitsMetalIsRemovedWithoutHarm ()
	{
		player.Load ("2");
		// In scene 2 the rocket hits metal and is gone within half a second, without any explosion
		// sound.
		WaitUntil (() => Find ("Rocket(Clone)") != null, 5);
		player.Wait (0.5f);
		Assert.False (Find ("Rocket(Clone)"));
		Assert.Equal (0, Heard ("explosionSound"));
	}

	[Fact]
	public void LowHealthShowsSmokeAndNearSoldiersShowBlood ()
	{
		player.Load ("1");
		Assert.False (Shows ("Blood_Texture"));
		// Blood shows within five seconds as soldiers close in. Smoke does not yet show at 310
		// health and appears only once health is 300 or below.
		WaitUntil (() => Shows ("Blood_Texture"), 5);
		WaitUntil (() => GameManager.MAX_HEALTH <= 310);
		Assert.False (Find ("smoke"));
		WaitUntil (() => Find ("smoke") != null, 1);
		Assert.True (GameManager.MAX_HEALTH <= 300);
	}

	[Fact]
	public void GameManagersOtherCallsRepositionSoundAndDestroy ()
	{
		player.Load ("1");
		// The camera is zeroed first, so CameraRepositioning must move it back to height 0.9070835
		// and log its message.
		Find ("Main Camera").transform.localPosition = Vector3.zero;
		player.Send ("Main Camera", "CameraRepositioning");
		Assert.Contains ("log: Back to orignal position", Engine.Output);
		Assert.Equal (0.9070835f, Find ("Main Camera").transform.localPosition.y, 5);
		player.Send ("Main Camera", "PlayerGotHit");
		Assert.Equal (1, Heard ("playerGotHit"));
		player.Send ("Main Camera", "DrumFire");
		Assert.True (Find ("drumFireEffect(Clone)"));
		// The destroyHeli object is still present at 7.3 seconds and gone by 7.5.
		player.Wait (7.3f);
		Assert.True (Find ("destroyHeli"));
		player.Wait (0.2f);
		Assert.False (Find ("destroyHeli"));
	}

	[Fact]
	public void AdPackageRaisesItsFlagsAfterItsFirstFrame ()
	{
		player.Load ("1");
		// After scene 1 loads, all three ad flags read 1. After scene 2 loads they read 0, so each
		// load starts them again.
		foreach (string flag in new[] { "Pause", "GameOver", "LevelClear" })
			Assert.Equal (1, PlayerPrefs.GetInt (flag));
		player.Load ("2");
		foreach (string flag in new[] { "Pause", "GameOver", "LevelClear" })
			Assert.Equal (0, PlayerPrefs.GetInt (flag));
	}
}
