// The example's scenes, built in code where Unity would load scene files: the fewest objects that
// let the game's jobs run, wired as the scripts expect. Textures, sounds and animation clips are
// plain named placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The builders share the static player field: Gunner sets it, and Rifleman, RocketTrooper,
/// HeliSoldier and Passenger read it. Within a level Gunner must therefore run first, or they get
/// null or the destroyed seat of the last level.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// This is the index after the three numbered scenes; Player.Load maps the name splash to it.
	/// </summary>
	public const int Splash = 3;
	// The player stands here and looks along -z, where the enemies come from.
	public static readonly Vector3 PlayerAt = new (0, 0.392745f, 20);
	static Transform player;

	/// <summary>
	/// Each soldier gets every one of these clips under the name given here, with its length in
	/// seconds.
	/// </summary>
	static readonly (string name, float length)[] clips = {
		("walk", 1), ("attack", 0.5f), ("idle", 1), ("run", 1),
		("Daying_on_belt", 3), ("Daying_squat", 2), ("MRG_Daying_squat", 2), ("Daying_on_back", 2)
	};
	/// <summary>
	/// Fill names an AnimationClip field's placeholder from this map, so that it matches a clip the
	/// soldiers hold; a field missing here gets its own name.
	/// </summary>
	static readonly Dictionary<string, string> clipOfField = new () {
		["moveAnim"] = "walk", ["attackAnim"] = "attack", ["idleAnim"] = "idle", ["IdleAnim"] = "idle",
		["runAnim"] = "run", ["dieAnim"] = "MRG_Daying_squat"
	};

	public static void Register ()
	{
		Engine.Scenes [0] = MainMenu;
		Engine.Scenes [1] = LevelOne;
		Engine.Scenes [2] = LevelTwo;
		Engine.Scenes [Splash] = () => Fill (Make ("Splash").AddComponent<SplashScreen> ());
	}

	// A point at yaw degrees to the right of the player's first view, distance units away.
	static Vector3 Ahead (float yaw, float distance, float y = 1) => new (
		PlayerAt.x - distance * MathF.Sin (yaw * Mathf.Deg2Rad), y, PlayerAt.z - distance * MathF.Cos (yaw * Mathf.Deg2Rad));

	static void MainMenu ()
	{
		GameObject menu = Make ("Menu");
		menu.AddComponent<AudioSource> ();
		Menu script = menu.AddComponent<Menu> ();
		// Each name becomes one of customStyles, in order. A null still takes its place and is
		// named style N after its index, so the later names keep their positions.
		script.mySkin = Skin ("plain", "mission", "settings", "more apps", "share", "help", null, null, null,
			"music on", "music off", "sound on", "sound off");
		// Fill runs after the fields set by hand, because it only fills fields that are still
		// null.
		Fill (script);
		GameObject heli = Make ("Helicopter");
		heli.AddComponent<HeliMainWing> ().topfan = Make ("topfan", heli.transform, new Vector3 (0, 1.5f, 0));
		// Both cameras stand at z -12.5 with the helicopter as their target; only this one is
		// tagged MainCamera.
		GameObject orbit = Make ("Main Camera", null, new Vector3 (0, 0, -12.5f), "MainCamera");
		orbit.AddComponent<Camera> ();
		orbit.AddComponent<SmoothLookAt> ().target = heli.transform;
		GameObject second = Make ("Camera 2", null, new Vector3 (0, 0, -12.5f));
		second.AddComponent<Camera> ();
		second.AddComponent<SmoothLookAtCam1> ().target = heli.transform;
	}

	static void LevelOne ()
	{
		GameObject levela = Make ("levela");
		// The heli is made before Gunner so that its inactive smoke child can be handed to
		// GameManager.
		GameObject heli = Target ("EnemyHeli", -144, 8);
		Gunner (levela, Inactive (Make ("enemyHeliSmoke", heli.transform)));
		Rifleman ("Enemy1", "Enemy1", Ahead (8, 24), levela.transform);
		Rifleman ("Enemy2", "Enemy2", Ahead (16, 24), levela.transform);
		Rifleman ("Enemy3", "Enemy3", Ahead (24, 24), levela.transform);
		string[] surfaces = { "Metal", "Concrete", "completedirt", "Water", "Drum" };
		// Five tagged targets stand 8 units out at yaws from -64 to -128 in steps of 16; the Drum,
		// at i = 4, sits at -64 - 64 = -128.
		for (int i = 0; i < surfaces.Length; i++)
			Target (surfaces [i], -64 - 16 * i, 8);
		// This makes Enemy_Origin_pt1 to pt5, 24 units out; pt1 is Ahead (-16, 24), about (6.6, 1,
		// -3.1).
		Markers (24, -16, -24, -32, -48, 40);
		Make ("Enemy_Origin_pt6", null, Ahead (-8, 15));
		TopEnemySpawner spawner = Make ("TopEnemySpawner").AddComponent<TopEnemySpawner> ();
		(spawner.enemy1, spawner.enemy2, spawner.enemy3, spawner.enemy4, spawner.enemy5) = Squad ();
		spawner.top_enemy = Rifleman ("TopEnemy", "TopEnemy").gameObject;
		Make ("EnemyFireSound").AddComponent<AudioSource> ();
		Make ("GameControllerAdPackage").AddComponent<GameControllerAdPackage> ();
		Switch cameras = Make ("Switch").AddComponent<Switch> ();
		cameras.CameraPlayer = Camera ("CameraPlayer");
		cameras.CameraParachute = Camera ("CameraParachute");
		cameras.Parachute = Make ("Parachute");
	}

	static void LevelTwo ()
	{
		// Level two's heli stands 40 units out at yaw -30 and 6 units high; its landing point lies
		// on the same bearing, 12 units out.
		GameObject heli = Target ("EnemyHeli", -30, 40, 6);
		heli.GetComponent<BoxCollider> ().size = new Vector3 (3, 2, 6);
		Gunner (null, Inactive (Make ("enemyHeliSmoke", heli.transform)));
		heli.AddComponent<AudioSource> ();
		HeliScriptInvoke sequence = heli.AddComponent<HeliScriptInvoke> ();
		// The arriving and departing flights and the passenger spawner start disabled, so the
		// engine runs no Start or Update on them until something enables them.
		sequence.ArrivingScript = Off (heli.AddComponent<HeliAI> ());
		sequence.ArrivingScript.target = Make ("landing", null, Ahead (-30, 12, 2)).transform;
		sequence.ArrivingScript.maxMovementSpeed = 10;
		sequence.DepartingScript = Off (heli.AddComponent<HeliAIReturn> ());
		sequence.DepartingScript.target = Make ("away", null, Ahead (-30, 200, 30)).transform;
		sequence.DepartingScript.maxMovementSpeed = 10;
		heli.AddComponent<HeliMainWing> ().topfan = Make ("topfan", heli.transform, new Vector3 (0, 1, 0));
		Make ("ins", heli.transform, new Vector3 (0, -1, 0));
		HeliEnemyInstantiate passengers = sequence.heliEnemyInstantiation = Off (heli.AddComponent<HeliEnemyInstantiate> ());
		passengers.sittingEnemy = Passenger ("HeliSittingEnemy");
		passengers.enemy1 = Passenger ("HeliStandingEnemy");
		passengers.enemy2 = Passenger ("HeliStandingEnemy");
		passengers.enemy3 = Passenger ("HeliStandingEnemy");
		// The four dropped soldiers stand 15 units out at yaws 16, 24, 32 and 40.
		sequence.heliSittingEnemyScriptOn = HeliSoldier ("HeliSittingEnemy", 16);
		sequence.heliStandingEnemy1ScriptOn = HeliSoldier ("HeliStandingEnemy", 24);
		sequence.heliStandingEnemy2ScriptOn = HeliSoldier ("HeliStandingEnemy", 32);
		sequence.heliStandingEnemy3ScriptOn = HeliSoldier ("HeliStandingEnemy", 40);
		Fill (sequence);
		HeliAI2 second = Make ("Heli2", null, Ahead (30, 80, 10)).AddComponent<HeliAI2> ();
		second.target = Make ("Heli2 target", null, Ahead (30, 20, 6)).transform;
		second.maxMovementSpeed = 10;
		Fill (second);
		// The third marker, at yaw 0, lies straight ahead: Ahead (0, 30) is (0, 1, -10).
		Markers (30, -16, -24, 0, -40, 48);
		EnemyPointSpawner spawner = Make ("EnemyPointSpawner").AddComponent<EnemyPointSpawner> ();
		(spawner.enemy1, spawner.enemy2, spawner.enemy3, spawner.enemy4, spawner.enemy5) = Squad ();
		// A crate between the rocket trooper's stand and the player takes its rockets.
		Target ("Metal", 0, 3);
		Make ("EnemyFireSound").AddComponent<AudioSource> ();
		ParachuteCamera parachute = Make ("ParachuteCamera").AddComponent<ParachuteCamera> ();
		parachute.CameraPlayer = Camera ("CameraPlayer");
		parachute.Parachute = Make ("Parachute");
	}

	// The player: a seat turned to look along -z, the capsule that enemies aim at, and the camera
	// with GameManager, the aim, the cursor lock, the radar and the gun.
	static void Gunner (GameObject levela, GameObject enemyHeliSmoke)
	{
		GameObject seat = Make ("Player", null, PlayerAt);
		// Yaw 180 turns the seat's forward from +z to -z, toward where the enemies are built.
		seat.transform.rotation = Quaternion.Euler (0, 180, 0);
		player = seat.transform;
		Make ("Capsule", player, new Vector3 (0, 0.5f, 0), "Player").AddComponent<BoxCollider> ().size = new Vector3 (1.6f, 3, 1.6f);
		Make ("heliInterier", player, new Vector3 (-0.0170173f, 1.294332f, -0.1130926f));
		GameObject camera = Make ("Main Camera", player, new Vector3 (0, 0.9070835f, 0), "MainCamera");
		camera.AddComponent<Camera> ().fieldOfView = 40;
		camera.AddComponent<AudioSource> ();
		GameManager game = camera.AddComponent<GameManager> ();
		// CharacterController, CameraRotation, MouseLock and RadarScript all sit on the camera, so
		// the turn CameraRotation gives the camera is the view that RadarScript reads.
		game.character = camera.AddComponent<CharacterController> ();
		game.character.size = new Vector3 (0.5f, 0.5f, 0.5f);
		game.rotationScript = camera.AddComponent<CameraRotation> ();
		game.Script = camera.AddComponent<MouseLock> ();
		game.RadarCode = camera.AddComponent<RadarScript> ();
		game.cameraPos = camera.transform;
		game.Player_Gun = Make ("Gun", camera.transform);
		game.GunMachine = Make ("GunMachine", game.Player_Gun.transform);
		Animation gun = game.GunMachine.AddComponent<Animation> ();
		gun.AddClip (new AnimationClip ("Fire", 0.1f), "Fire");
		gun.AddClip (new AnimationClip ("Reload", 2), "Reload");
		game.muzzleFlash = Make ("MuzzleFlash", game.Player_Gun.transform).AddComponent<Renderer> ();
		game.heliAudio = Make ("heliAudio", player);
		game.heliAudio.AddComponent<AudioSource> ();
		game.explosion = Inactive (Make ("explosion", player));
		game.explosion.AddComponent<ParticleSystem> ();
		game.smoke = Inactive (Make ("smoke", player));
		game.benzemablack = Make ("benzemablack", null, Ahead (-128, 8));
		game.destroyHeli = Make ("destroyHeli", null, Ahead (150, 30));
		game.enemyHeliSmoke = enemyHeliSmoke;
		game.levela = levela;
		// This skin has eighteen styles: zoom at index 0, pause at 8, and menu, resume, restart
		// and next level at 14 to 17. The rest are placeholders.
		game.guiSkin = Skin ("zoom", null, null, null, null, null, null, null, "pause", null, null, null, null, null,
			"menu", "resume", "restart", "next level");
		// Fill comes last, so it leaves every field set above as it is.
		Fill (game);
	}

	// A soldier: a box to shoot, a body to move, every clip the scripts play and a gun point for its
	// flame. Without a place it is a prefab.
	static (GameObject, Transform gun) Soldier (string name, string tag, Vector3? at, Transform parent)
	{
		// With no place, the soldier is an asset: the parent is ignored and the engine never runs
		// its scripts.
		GameObject soldier = at is Vector3 place ? Make (name, parent, place) : Engine.Prefab (name);
		soldier.tag = tag;
		// A placed soldier is turned to face the player across the ground; y is zeroed so that it
		// does not lean.
		if (at != null)
			soldier.transform.rotation = Quaternion.LookRotation (new Vector3 (PlayerAt.x - at.Value.x, 0, PlayerAt.z - at.Value.z));
		soldier.AddComponent<BoxCollider> ().size = new Vector3 (1, 2, 1);
		// The engine's physics step reports an overlap only when at least one of the two boxes has
		// a Rigidbody. The Capsule and the targets have none, so each soldier needs one.
		soldier.AddComponent<Rigidbody> ();
		soldier.AddComponent<AudioSource> ();
		Animation animation = soldier.AddComponent<Animation> ();
		foreach (var (clip, length) in clips)
			animation.AddClip (new AnimationClip (clip, length), clip);
		return (soldier, Make ("gun", soldier.transform, new Vector3 (0, 0.5f, 0.6f)).transform);
	}

	static SoldierAI1 Rifleman (string name, string tag, Vector3? at = null, Transform parent = null)
	{
		var (soldier, gun) = Soldier (name, tag, at, parent);
		SoldierAI1 ai = soldier.AddComponent<SoldierAI1> ();
		ai.model = soldier.transform;
		ai.posGo = gun;
		ai.player = player;
		return Fill (ai);
	}

	// The five prefabs that a spawner keeps alive; the third is the rocket trooper.
	static (GameObject, GameObject, GameObject, GameObject, GameObject) Squad () => (
		Rifleman ("Soldier1", "Enemy1").gameObject, Rifleman ("Soldier2", "Enemy2").gameObject, RocketTrooper (),
		Rifleman ("Soldier4", "Enemy1").gameObject, Rifleman ("Soldier5", "Enemy2").gameObject);

	// The rocket trooper's prefab, with the Rocket child that its script launches.
	static GameObject RocketTrooper ()
	{
		var (trooper, _) = Soldier ("Marine_Troop_RocketGun", "Enemy3", null, null);
		RocketSoldierAI ai = trooper.AddComponent<RocketSoldierAI> ();
		ai.model = trooper.transform;
		ai.player = player;
		ai.rocketPostion = Make ("rocketPostion", trooper.transform, new Vector3 (0, 0.3f, 1));
		GameObject rocket = Make ("Rocket", trooper.transform, new Vector3 (0.3f, 0.5f, 0.5f));
		rocket.AddComponent<TrailRenderer> ();
		rocket.AddComponent<RocketCollision> ();
		Fill (ai);
		return trooper;
	}

	// A soldier that the enemy heli drops, its SoldierAI1 off until HeliSoldierAI switches it on.
	static HeliSoldierAI HeliSoldier (string tag, float yaw)
	{
		// The soldier's name is its tag, and its SoldierAI1 is created disabled.
		SoldierAI1 rifle = Off (Rifleman (tag, tag, Ahead (yaw, 15)));
		HeliSoldierAI ai = Off (rifle.gameObject.AddComponent<HeliSoldierAI> ());
		ai.model = rifle.model;
		ai.posGo = rifle.posGo;
		// The player field gets a drop point on the same bearing, 13 units out, 2 nearer the real
		// player than the soldier's 15; player2 gets the real player.
		ai.player = Make ("drop point", null, Ahead (yaw, 13)).transform;
		ai.player2 = player;
		ai.attackDist = 0.5f;
		ai.runDistance = 20;
		ai.AIScriptInvoke = rifle;
		return Fill (ai);
	}

	static GameObject Passenger (string tag)
	{
		var (passenger, gun) = Soldier ("Passenger", tag, null, null);
		HeliSoldierAttackAI ai = passenger.AddComponent<HeliSoldierAttackAI> ();
		ai.model = passenger.transform;
		ai.posGo = gun;
		ai.player = player;
		ai.attackDist = 6;
		Fill (ai);
		return passenger;
	}

	static GameObject Target (string tag, float yaw, float distance, float y = 1.3f)
	{
		// The target's name and tag are the same; it gets a box but no Rigidbody.
		GameObject target = Make (tag, null, Ahead (yaw, distance, y), tag);
		target.AddComponent<BoxCollider> ();
		return target;
	}

	static void Markers (float distance, params float[] yaws)
	{
		// Names count from pt1: the yaw at index i becomes Enemy_Origin_pt(i + 1).
		for (int i = 0; i < yaws.Length; i++)
			Make ("Enemy_Origin_pt" + (i + 1), null, Ahead (yaws [i], distance));
	}

	static GameObject Camera (string name)
	{
		GameObject camera = Make (name);
		camera.AddComponent<Camera> ();
		return camera;
	}

	static GameObject Make (string name, Transform parent = null, Vector3 at = default, string tag = "Untagged")
	{
		var made = new GameObject (name) { tag = tag };
		// The parent is set first, so at is taken relative to it, or as the world position when
		// there is no parent.
		made.transform.parent = parent;
		made.transform.localPosition = at;
		return made;
	}

	static GameObject Inactive (GameObject inactive)
	{
		// SetActive false also hides the children; the engine runs nothing on an object that is
		// not active in its hierarchy.
		inactive.SetActive (false);
		return inactive;
	}

	static T Off<T> (T script) where T : Behaviour
	{
		// The engine calls no Start, Update or OnGUI on a disabled script.
		script.enabled = false;
		return script;
	}

	static GUISkin Skin (params string[] names)
	{
		var skin = new GUISkin { customStyles = new GUIStyle [names.Length] };
		for (int i = 0; i < names.Length; i++)
			skin.customStyles [i] = new GUIStyle { name = names [i] ?? "style " + i };
		return skin;
	}

	// Gives each public field the builder left empty a placeholder named after it: a texture, a
	// sound, one of the clips the models hold, or a prefab.
	static T Fill<T> (T script) where T : Component
	{
		// Fill reads the fields of T, the type named at the call, and replaces only nulls.
		// Matching is by exact type name, so a field of any other type, such as Texture2D, stays
		// null. Textures are 64 by 64, and a GameObject field gets a prefab, which is never in the
		// scene.
		foreach (FieldInfo field in typeof (T).GetFields (BindingFlags.Instance | BindingFlags.Public))
			if (field.GetValue (script) == null)
				field.SetValue (script, field.FieldType.Name switch {
					nameof (Texture) => new Texture { name = field.Name, width = 64, height = 64 },
					nameof (AudioClip) => new AudioClip (field.Name),
					nameof (AnimationClip) => new AnimationClip (clipOfField.GetValueOrDefault (field.Name, field.Name), 1),
					nameof (GameObject) => Engine.Prefab (field.Name),
					_ => null
				});
		return script;
	}
}
