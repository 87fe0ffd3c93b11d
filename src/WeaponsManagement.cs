using UnityEngine;

public class WeaponsManagement : MonoBehaviour {

	/// <summary>
	/// The level's weapons in store order: weapon n is at n - 1.
	/// </summary>
	public GameObject[] Weapons;
	/// <summary>
	/// The object that holds PlayerWeapons.
	/// </summary>
	public GameObject FPSPlayerWeapons;
}
