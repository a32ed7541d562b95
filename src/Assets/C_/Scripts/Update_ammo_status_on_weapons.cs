/*
 * Asks each active weapon object in the WeaponScripts array to update its ammo by calling
 * UpdateAmmo on whichever known weapon components it carries. Nothing is stored between calls.
 */
using UnityEngine;

public class Update_ammo_status_on_weapons : MonoBehaviour {
	/// <summary>
	/// Assigned in the Unity Inspector. Every entry must be set, because a null element throws when
	/// its active flag is read.
	/// </summary>
	public GameObject[] WeaponScripts;
	 public void UpdateAmmoStatus()
    {
        foreach (GameObject Weapon in WeaponScripts)
        {
            // Objects whose active flag is false are skipped entirely.
            if (Weapon.active == true)
            {
                // Each type is tested on its own rather than with else-if, so an object carrying
                // several of these components has each one updated, and an object with none is
                // left alone.
                if (Weapon.GetComponent<weapon_1911>() != null)
                {
                    Weapon.GetComponent<weapon_1911>().UpdateAmmo();
                }
                if (Weapon.GetComponent<usas>() != null)
                {
                    Weapon.GetComponent<usas>().UpdateAmmo();
                }
                if (Weapon.GetComponent<m79>() != null)
                {
                    Weapon.GetComponent<m79>().UpdateAmmo();
                }
                if (Weapon.GetComponent<law>() != null)
                {
                    Weapon.GetComponent<law>().UpdateAmmo();
                }
                if (Weapon.GetComponent<ksg>() != null)
                {
                    Weapon.GetComponent<ksg>().UpdateAmmo();
                }
                if (Weapon.GetComponent<k98>() != null)
                {
                    Weapon.GetComponent<k98>().UpdateAmmo();
                }
                if (Weapon.GetComponent<flameThrower>() != null)
                {
                    Weapon.GetComponent<flameThrower>().UpdateAmmo();
                }
            }

        }
    }
}
