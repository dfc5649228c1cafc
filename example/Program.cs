/*
 * Reads commands until input ends or Application.Quit sets Engine.quitting. After every frame it
 * prints one status line: the two saved audio settings, whether menu audio is active, the quit
 * flag, the ad count, the selected weapon, the bullet's heading and the rig's position.
 */
using System;
using UnityEngine;

// The host's part: builds the scene as the inspector would, then runs one frame a line of input.
class Program
{
	static void Main ()
	{
		// Boot comes first, so the object list and coroutine queue start empty and PlayerPrefs are
		// read again from the saved file.
		Engine.Boot ();
		menu menu = new GameObject ("Menu").AddComponent<menu> ();
		menu.mySkin = new GUISkin { customStyles = new GUIStyle[] { new GUIStyle () } };
		menu.MenuAudio = new GameObject ("MenuAudio");

		PlayerProperties player = new GameObject ("Player").AddComponent<PlayerProperties> ();
		player.SPlayerRotation = player.gameObject.AddComponent<PlayerRotation> ();
		player.GunTT = new GameObject ("GunTT");
		player.GunMachine = new GameObject ("GunMachine");

		new GameObject ("EnemyFirePos").transform.position = new Vector3 (10, 0, 10);
		EnemyBulletRotate bullet = new GameObject ("EnemyBullet").AddComponent<EnemyBulletRotate> ();
		bullet.speed = 2;
		new GameObject ("Apache(Clone)").transform.position = new Vector3 (0, 5, -3);
		folowHeli rig = new GameObject ("CameraRig").AddComponent<folowHeli> ();

		string line;
		while (!Engine.quitting && (line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ');
			// A key line needs a KeyCode name such as Escape, since Enum.Parse throws on other
			// text; a click line needs two numbers measured from the screen's top left.
			if (words [0] == "key")
				Engine.Frame (key: Enum.Parse<KeyCode> (words [1]));
			else if (words [0] == "click")
				Engine.Frame (float.Parse (words [1]), float.Parse (words [2]));
			else
				Engine.Frame ();
			// load and save run after the frame, so that frame's Start, Update and OnGUI have
			// already happened.
			if (words [0] == "load")
				player.loadPlayerProperties ();
			if (words [0] == "save")
				player.savePlayerProperties ();
			Console.WriteLine ("MusicOn={0} SoundOn={1} MenuAudio={2} quit={3} ads={4} weapon={5} bullet={6} rig={7}",
				PlayerPrefs.GetString ("MusicOn"), PlayerPrefs.GetString ("SoundOn"), menu.MenuAudio.activeSelf,
				menu.isQuit, StartAppWrapper.shown, player.SPlayerRotation.SelWeapon, bullet.transform.forward, rig.transform.position);
		}
	}
}
