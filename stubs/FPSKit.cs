// Stand-ins for the scripts of the first-person shooter kit that the levels are built on (player,
// weapons), which is not part of this project: the fields that src/ reads and sets, and weapon
// selection, which prints the weapon put in hand.
using System.Collections;
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100;
    public bool invulnerable;
    public bool crosshairEnabled = true;
}

public class WeaponBehavior : MonoBehaviour
{
    public bool haveWeapon;
    public int ammo;
    public int bulletsPerClip;
    public int damage;
    public float range;
    public float fireRate;
}

public class PlayerWeapons : MonoBehaviour
{
    public int firstWeapon;

    public IEnumerator SelectWeapon(int index, bool animate, bool instant)
    {
        Debug.Log("Weapon " + index + " in hand");
        yield break;
    }
}
