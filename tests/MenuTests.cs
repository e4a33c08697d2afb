// The splash, the menu and its cameras.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Playing
{
	[Fact]
	public void SplashFillsTheScreenAndLoadsSceneOneFiveSecondsLater ()
	{
		player.Load ("splash");
		// The splash texture is drawn over the whole 1280×720 screen, and scene 1 loads only when
		// five seconds have passed.
		Assert.Contains (new Drawn ("texture", "splashTexture", new Rect (0, 0, 1280, 720)), Engine.Gui);
		player.Wait (4.9f);
		Assert.Equal (Scenes.Splash, Application.loadedLevel);
		player.Wait (0.1f);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void MenuShowsItsButtonsAndTheMissionClicksAndLoadsSceneOne ()
	{
		player.Load ("0");
		foreach (string shown in new[] { "uper", "neche", "Logo_text", "bckGrnd", "mission", "settings", "more apps", "share", "help" })
			Assert.True (Shows (shown), shown);
		player.Tap (0.25f, 0.33f);
		// (0.25, 0.33) is the mission button. Skip(1) drops the first output line, and the rest
		// must match exactly and in this order.
		Assert.Equal (new[] { "sound: buttonClick", "activity indicator: Large", "log: Load Level", "scene: 1" }, Engine.Output.Skip (1));
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void StartTurnsAnyValueButFalseIntoTrueAndFalseSilencesTheClicks ()
	{
		player.Load ("0");
		// The values are written after a first load, so the second load must turn "maybe" into
		// "True" and keep "False" for sound.
		PlayerPrefs.SetString ("MusicOn", "maybe");
		PlayerPrefs.SetString ("SoundOn", "False");
		player.Load ("0");
		Assert.Equal ("True", PlayerPrefs.GetString ("MusicOn"));
		Assert.Equal ("False", PlayerPrefs.GetString ("SoundOn"));
		player.Tap (0.25f, 0.33f);
		// With sound off, the mission tap plays no click but still loads scene 1.
		Assert.Equal (0, Heard ("buttonClick"));
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void SettingsToggleMusicAndSoundAndBothSurviveARestart ()
	{
		// The prefs are kept in a temporary file so that a new Player reading the same path sees
		// the saved settings, as after a restart.
		Engine.PrefsPath = Path.GetTempFileName ();
		player.Load ("0");
		// Settings hides the mission button. (0.51, 0.69) turns sound off from the next frame,
		// (0.51, 0.49) turns music off, and (0.353, 0.21) goes back.
		player.Tap (0.25f, 0.43f);
		player.Frame ();
		Assert.False (Shows ("mission"));
		player.Tap (0.51f, 0.69f);
		Assert.Equal (1, AudioListener.volume);
		player.Frame ();
		Assert.Equal (0, AudioListener.volume);
		player.Tap (0.51f, 0.49f);
		player.Tap (0.353f, 0.21f);
		player.Frame ();
		Assert.True (Shows ("mission"));

		string prefs = Engine.PrefsPath;
		// A new Player clears the prefs path, so it is set again to the saved file before loading.
		var restarted = new Player ();
		Engine.PrefsPath = prefs;
		restarted.Load ("0");
		Assert.Equal ("False", PlayerPrefs.GetString ("MusicOn"));
		Assert.Equal ("False", PlayerPrefs.GetString ("SoundOn"));
		Assert.Equal (0, AudioListener.volume);
		File.Delete (prefs);
	}

	[Fact]
	public void HelpShowsUntilTheNextPress ()
	{
		player.Load ("0");
		// (0.25, 0.73) opens help, and a press anywhere closes it on the next frame.
		player.Tap (0.25f, 0.73f);
		player.Frame ();
		Assert.True (Shows ("hlp"));
		player.Press (0.9f, 0.9f);
		player.Frame ();
		Assert.False (Shows ("hlp"));
	}

	[Fact]
	public void MoreAppsAndShareOpenTheirAddressesOnADevice ()
	{
		player.Load ("0");
		// More apps (0.53) and share (0.63) each open one https address.
		player.Tap (0.25f, 0.53f);
		player.Tap (0.25f, 0.63f);
		Assert.Equal (2, Engine.Output.Count (line => line.StartsWith ("url: https://")));
	}

	[Fact]
	public void LinksOpenNothingOnTheEditor ()
	{
		// On the editor neither button opens an address, but both still play their click.
		Application.platform = RuntimePlatform.WindowsEditor;
		player.Load ("0");
		player.Tap (0.25f, 0.53f);
		player.Tap (0.25f, 0.63f);
		Assert.DoesNotContain (Engine.Output, line => line.StartsWith ("url: "));
		Assert.Equal (2, Heard ("buttonClick"));
	}

	[Fact]
	public void BackKeyShowsTheQuitDialogWhoseLeftButtonQuitsAndRightReturns ()
	{
		player.Load ("0");
		// Escape shows the quit dialog in place of the menu. Its right button (0.598) returns to
		// the menu, and its left button (0.428) quits.
		player.Key ("Escape");
		Assert.True (Shows ("texQuit"));
		Assert.False (Shows ("mission"));
		player.Tap (0.598f, 0.65f);
		player.Frame ();
		Assert.True (Shows ("mission"));
		Assert.False (Engine.HasQuit);
		player.Key ("Escape");
		player.Tap (0.428f, 0.65f);
		Assert.True (Engine.HasQuit);
	}

	static float Distance (string camera) => Vector3.Distance (Find (camera).transform.position, Find ("Helicopter").transform.position);

	[Theory]
	[InlineData ("Main Camera", -0.3f)]
	[InlineData ("Camera 2", -0.155f)]
	public void OrbitCamerasSpinIdleAroundTheHelicopter (string camera, float spin)
	{
		player.Load ("0");
		float yaw = Find (camera).transform.eulerAngles.y;
		player.Frame ();
		// Adding 360 before the modulo keeps the expected yaw in 0 to 360 when the negative spin
		// takes it below zero.
		Assert.Equal ((yaw + spin + 360) % 360, Find (camera).transform.eulerAngles.y, 2);
		// Each orbit camera keeps 12.5 units from the helicopter while it spins.
		Assert.Equal (12.5f, Distance (camera), 3);
	}

	[Fact]
	public void SmoothLookAtDragSetsTheSpinDirection ()
	{
		player.Load ("0");
		player.Press (0.6f, 0.5f);
		// A drag to the right sets the idle spin to +0.7 degrees per frame, in place of the
		// negative spin the camera starts with.
		player.Drag (0.7f, 0.5f);
		player.Release ();
		float yaw = Find ("Main Camera").transform.eulerAngles.y;
		player.Frame ();
		Assert.Equal (yaw + 0.7f, Find ("Main Camera").transform.eulerAngles.y, 2);
	}

	[Fact]
	public void PinchAndScrollZoomWithinTenToFifteen ()
	{
		player.Load ("0");
		// One scroll step brings the camera in from 12.5 to 11.5, and scrolling back by ten stops
		// at the upper limit of 15.
		player.Scroll (1);
		Assert.Equal (11.5f, Distance ("Main Camera"), 3);
		player.Scroll (-10);
		Assert.Equal (15, Distance ("Main Camera"), 3);
		// Two touches a tenth of the screen apart. Widening them by two pixels (2/1280) brings
		// Main Camera in to 14 and Camera 2 to 14.8, and a wide spread stops at the lower limit of
		// 10.
		player.Press (0.4f, 0.5f, 1);
		player.Press (0.5f, 0.5f, 2);
		player.Drag (0.5f + 2f / 1280, 0.5f, 2);
		Assert.Equal (14, Distance ("Main Camera"), 3);
		Assert.Equal (14.8f, Distance ("Camera 2"), 3);
		player.Drag (0.9f, 0.5f, 2);
		Assert.Equal (10, Distance ("Main Camera"), 3);
	}

	[Fact]
	public void AccelerometerReadsRelativeToThePoseAtStart ()
	{
		player.Load ("0");
		// Calibrating while tilted to (0, −1, 0) makes that same reading come out as −1 on z and 0
		// on y.
		player.Tilt (0, -1, 0);
		player.Send ("Main Camera", "calibrateAccelerometer");
		Vector3 reading = Find<SmoothLookAt> ("Main Camera").getAccelerometer (new Vector3 (0, -1, 0));
		Assert.Equal (-1, reading.z, 4);
		Assert.Equal (0, reading.y, 4);
	}

	[Fact]
	public void HeliMainWingSpinsTheRotorAtWingsSpeed ()
	{
		player.Load ("0");
		float angle = Find ("topfan").transform.localEulerAngles.z;
		player.Frame ();
		// The rotor turns 1000 degrees per second about its local z axis, so one frame adds 1000
		// times the step, wrapped at 360.
		Assert.Equal ((angle + 1000 * Engine.Step) % 360, Find ("topfan").transform.localEulerAngles.z, 2);
	}
}
