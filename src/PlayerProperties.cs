/*
 * Sets the player's starting stats, restores the saved gun choice from PlayerPrefs and shows ads.
 * Start resets the stats and preloads an ad, and loadPlayerProperties then turns on the matching
 * gun and shows that ad.
 */
using UnityEngine;

[System.Serializable]
public class PlayerProperties : MonoBehaviour {

	public PlayerRotation SPlayerRotation;
	 
	public GameObject GunTT;
	public GameObject GunMachine;
	public GameObject RL;

	public int playerAmmos;
	public int playerArmorPower;
	public int playerGernadesHave;
	public float playerHealth;

	public void StartApptInitialize (){StartAppWrapper.loadAd ();
	}

	public void ShowStartApp(){

		StartAppWrapper.showAd ();
		// Loads the next ad right after showing one, so one is always queued.
		StartAppWrapper.loadAd ();
	}

	public void Start (){

		StartApptInitialize ();
		playerAmmos = 30;
		playerArmorPower = 0;
		playerGernadesHave = 0;
		playerHealth = 1000;	

	}
	
	public void savePlayerProperties(){

		print ("savePlayerProperties");

	}

	public void loadPlayerProperties(){

		// Any other stored value, including a missing key (which reads as 0), goes to the else
		// branch.
		if (PlayerPrefs.GetInt ("SelectedGun") == 1) {

			SPlayerRotation.SelWeapon = 1;
			GunTT.SetActive (true);
			GunMachine.SetActive (false);

		} else if (PlayerPrefs.GetInt ("SelectedGun") == 2) {

			
			SPlayerRotation.SelWeapon = 2;
			GunMachine.SetActive (true);
			GunTT.SetActive (false);
		
		} else {

			SPlayerRotation.SelWeapon = 1;
			GunTT.SetActive (true);
			GunMachine.SetActive (false);

			// Writes 1 back so that later loads find a valid choice.
			PlayerPrefs.SetInt ("SelectedGun", 1);
			PlayerPrefs.Save ();

		}
		// Runs after every branch: one ad a load.
		ShowStartApp ();


	
	}
	 

}
