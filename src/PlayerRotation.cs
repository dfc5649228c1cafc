/*
 * A component holding only the selected weapon's number, SelWeapon.
 */
using UnityEngine;

public class PlayerRotation : MonoBehaviour {

	public int SelWeapon;
}
