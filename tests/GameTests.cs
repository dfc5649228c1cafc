/*
 * Checks the menu, player, enemy bullet and camera rig against the UnityEngine classes here, using
 * xUnit. xUnit creates a new GameTests for every test, and its constructor restarts the engine,
 * captures console output and clears the static menu flags and ad counters, so each test sees only
 * its own effects. The Menu and Player helpers build objects as the host does and run one frame,
 * so each component's Start has run before the test acts.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// What Application.OpenURL prints for the store link, which each sharing button is expected to
	/// print once.
	/// </summary>
	const string Url = "OpenURL https://play.google.com/store/apps/details?id=com.example.moregames&hl=en\n";
	System.IO.StringWriter output = new System.IO.StringWriter ();

	public GameTests ()
	{
		Engine.Boot ();
		// Redirected after Boot, so every line a test prints later lands in output and can be
		// compared whole.
		Console.SetOut (output);
		menu.isQuit = false;
		menu.isPlay = false;
		StartAppWrapper.loaded = false;
		StartAppWrapper.shown = 0;
	}

	menu Menu (string music, string sound)
	{
		// Seeded before the first frame, which is when the new menu's Start runs.
		PlayerPrefs.SetString ("MusicOn", music);
		PlayerPrefs.SetString ("SoundOn", sound);
		menu m = new GameObject ("Menu").AddComponent<menu> ();
		m.mySkin = new GUISkin { customStyles = new GUIStyle[] { new GUIStyle () } };
		m.MenuAudio = new GameObject ("MenuAudio");
		Engine.Frame ();
		return m;
	}

	PlayerProperties Player ()
	{
		PlayerProperties p = new GameObject ("Player").AddComponent<PlayerProperties> ();
		p.SPlayerRotation = p.gameObject.AddComponent<PlayerRotation> ();
		p.GunTT = new GameObject ("GunTT");
		p.GunMachine = new GameObject ("GunMachine");
		Engine.Frame ();
		return p;
	}

	[Fact]
	public void StartKeepsFalseTurnsTheRestTrueAndAFreshStartReadsThemBack ()
	{
		Menu ("False", "");
		PlayerPrefs.SetString ("SoundOn", "unsaved");
		// Boot rereads PlayerPrefs from the file, so the unsaved SoundOn value is dropped and the
		// assertions see only what was saved.
		Engine.Boot ();
		Assert.Equal ("False", PlayerPrefs.GetString ("MusicOn"));
		Assert.Equal ("True", PlayerPrefs.GetString ("SoundOn"));
	}

	[Fact]
	public void StartLoadsTheMenuArtAndTheAds ()
	{
		menu m = Menu ("True", "True");
		// Seventeen images must exist as .png files under Resources beside the test program,
		// because Resources.Load gives null for any that is missing.
		Assert.Equal (17, typeof (menu).GetFields (BindingFlags.Instance | BindingFlags.NonPublic).Count (f => f.GetValue (m) is Texture));
		Assert.Equal ("AUTOMATIC BOTTOM", StartAppWrapper.banner);
		Engine.Frame ();
		Assert.Equal (1, StartAppWrapper.shown);
	}

	[Fact]
	public void MusicButtonFlipsTheSettingAndTheNextUpdateFollowsIt ()
	{
		menu m = Menu ("True", "True");
		Engine.Frame (750, 100);
		Assert.Equal ("False", PlayerPrefs.GetString ("MusicOn"));
		// Still active right after the click, because a frame runs OnGUI, which takes clicks,
		// after Update; the change appears only on the next Update.
		Assert.True (m.MenuAudio.activeSelf);
		Engine.Frame ();
		Assert.False (m.MenuAudio.activeSelf);
	}

	[Fact]
	public void SoundButtonFlipsTheSetting ()
	{
		Menu ("True", "True");
		Engine.Frame (50, 100);
		Assert.Equal ("False", PlayerPrefs.GetString ("SoundOn"));
	}

	[Fact]
	public void PlayTakesAClickItOverlapsAndLoadsTheLevelAfterTheIndicator ()
	{
		Menu ("True", "True");
		Engine.Frame (400, 300);
		Assert.Equal ("ActivityIndicatorStyle Large\nStartActivityIndicator\nLoadLevel 1\n", output.ToString ());
		Assert.True (menu.isPlay);
		// One coroutine is still queued after the click; the next frame advances it past its end,
		// and Frame then removes it.
		Assert.Single (Engine.coroutines);
		Engine.Frame ();
		Assert.Empty (Engine.coroutines);
	}

	[Fact]
	public void MoreAppsAndShareOpenTheStore ()
	{
		Menu ("True", "True");
		// (400, 340) and (400, 400) are expected to hit two different buttons that print the same
		// store link.
		Engine.Frame (400, 340);
		Assert.Equal (Url, output.ToString ());
		Engine.Frame (400, 400);
		Assert.Equal (Url + Url, output.ToString ());
	}

	[Fact]
	public void AClickOutsideEveryButtonChangesNothing ()
	{
		Menu ("True", "False");
		// (200, 50) is a point no menu button covers, so the settings stay as seeded and nothing
		// is printed.
		Engine.Frame (200, 50);
		Assert.Equal ("True", PlayerPrefs.GetString ("MusicOn"));
		Assert.Equal ("False", PlayerPrefs.GetString ("SoundOn"));
		Assert.Equal ("", output.ToString ());
	}

	[Fact]
	public void EscapeTogglesTheQuitDialogWhoseButtonsAloneAnswer ()
	{
		Menu ("True", "True");
		Engine.Frame (key: KeyCode.Escape);
		Assert.True (menu.isQuit);
		// While the quit dialog is open, a click on the music button's spot must not flip MusicOn.
		Engine.Frame (750, 100);
		Assert.Equal ("True", PlayerPrefs.GetString ("MusicOn"));
		// (430, 290) is expected to close the dialog and (300, 290) to quit, which
		// Application.Quit reports by printing Quit and setting Engine.quitting.
		Engine.Frame (430, 290);
		Assert.False (menu.isQuit);
		Engine.Frame (key: KeyCode.Escape);
		Engine.Frame (300, 290);
		Assert.True (Engine.quitting);
		Assert.Equal ("Quit\n", output.ToString ());
	}

	[Fact]
	public void PlayerStartLoadsAnAdAndSetsTheProperties ()
	{
		PlayerProperties p = Player ();
		Assert.True (StartAppWrapper.loaded);
		Assert.Equal (new float[] { 30, 0, 0, 1000 }, new float[] { p.playerAmmos, p.playerArmorPower, p.playerGernadesHave, p.playerHealth });
	}

	[Fact]
	public void LoadPlayerPropertiesTakesEachWeaponBranch ()
	{
		PlayerProperties p = Player ();
		PlayerPrefs.SetInt ("SelectedGun", 2);
		p.loadPlayerProperties ();
		Assert.Equal (2, p.SPlayerRotation.SelWeapon);
		Assert.True (p.GunMachine.activeSelf && !p.GunTT.activeSelf);
		Assert.Equal (1, StartAppWrapper.shown);

		PlayerPrefs.SetInt ("SelectedGun", 1);
		p.loadPlayerProperties ();
		Assert.Equal (1, p.SPlayerRotation.SelWeapon);
		Assert.True (p.GunTT.activeSelf && !p.GunMachine.activeSelf);
		Assert.Equal (2, StartAppWrapper.shown);

		PlayerPrefs.SetInt ("SelectedGun", 0);
		p.loadPlayerProperties ();
		Assert.Equal (1, p.SPlayerRotation.SelWeapon);
		Assert.Equal (3, StartAppWrapper.shown);
		// Boot rereads the saved file, which drops the unsaved 0, so the 1 read back must have
		// been saved by an earlier call.
		Engine.Boot ();
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedGun"));
	}

	[Fact]
	public void SavePlayerPropertiesPrintsItsName ()
	{
		Player ().savePlayerProperties ();
		Assert.Equal ("savePlayerProperties\n", output.ToString ());
	}

	[Fact]
	public void EnemyBulletTurnsAtItsSpeedAndLandsOnTheActiveFirePoint ()
	{
		// This inactive object with the same name comes first in the object list, so the test
		// passes only because GameObject.Find skips inactive objects.
		GameObject decoy = new GameObject ("EnemyFirePos");
		decoy.SetActive (false);
		new GameObject ("EnemyFirePos").transform.position = new Vector3 (10, 0, 0);
		EnemyBulletRotate bullet = new GameObject ("Bullet").AddComponent<EnemyBulletRotate> ();
		bullet.speed = 6;
		Engine.Frame ();
		// This matches a turn of 0.1 radian, which is speed 6 times the fixed 1/60 frame time: sin
		// 0.1 is about 0.10 and cos 0.1 is about 0.995, which prints as 1.00.
		Assert.Equal ("(0.10, 0.00, 1.00)", bullet.transform.forward.ToString ());
		// At 100 the step is about 1.67 radians, more than the roughly 1.47 left, so RotateTowards
		// lands exactly on the fire point's direction, (1, 0, 0).
		bullet.speed = 100;
		Engine.Frame ();
		Assert.Equal ("(1.00, 0.00, 0.00)", bullet.transform.forward.ToString ());
	}

	[Fact]
	public void CameraRigWaitsForTheHelicopterThenFollowsIt ()
	{
		folowHeli rig = new GameObject ("Rig").AddComponent<folowHeli> ();
		rig.transform.position = new Vector3 (1, 1, 1);
		// With no Apache(Clone) in the scene, the rig stays where it was put.
		Engine.Frame ();
		Assert.Equal ("(1.00, 1.00, 1.00)", rig.transform.position.ToString ());
		GameObject heli = new GameObject ("Apache(Clone)");
		heli.transform.position = new Vector3 (0, 5, -3);
		// The helicopter faces -X, and after the next frame the rig is expected to take both its
		// position and its heading.
		heli.transform.rotation = Quaternion.LookRotation (new Vector3 (-1, 0, 0));
		Engine.Frame ();
		Assert.Equal ("(0.00, 5.00, -3.00)", rig.transform.position.ToString ());
		Assert.Equal ("(-1.00, 0.00, 0.00)", rig.transform.forward.ToString ());
	}
}
