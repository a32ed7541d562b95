/*
 * Shows the names of the items equipped in four slots. It copies the weapon and defence mesh names
 * from the player's item_choose component, then reads each slot's saved index from PlayerPrefs and
 * skips slots stored as -1. Slots 1 to 3 index weapons and slot 4 indexes defence items.
 */
using UnityEngine;
using UnityEngine.UI;
public class update_slot_status : MonoBehaviour {
	public Text slot1;
	public Text slot2;
	public Text slot3;
	public Text slot4;
public string[]  weaponArray;
public string[]  DefenceArray;
public GameObject player;
 public void Update_slots()
    {
// weaponArray and DefenceArray must be at least as long as the mesh arrays they copy.
for (int i = 0; i < player.GetComponent<item_choose>().weapon_mesh.Length; i++)
        {
            weaponArray[i] = player.GetComponent<item_choose>().weapon_mesh[i].name;
        }
        for (int i = 0; i < player.GetComponent<item_choose>().Defence_mesh.Length; i++)
        {
            DefenceArray[i] = player.GetComponent<item_choose>().Defence_mesh[i].name;

        }
        if (PlayerPrefs.GetInt("slot1") != -1)
        {
            // Saved slot values are 1-based, so a stored 3 shows weaponArray[2].
            slot1.text = weaponArray[PlayerPrefs.GetInt("slot1") - 1];
        }
        if (PlayerPrefs.GetInt("slot2") != -1)
        {
            slot2.text = weaponArray[PlayerPrefs.GetInt("slot2") - 1];
        }
        if (PlayerPrefs.GetInt("slot3") != -1)
        {
            slot3.text = weaponArray[PlayerPrefs.GetInt("slot3") - 1];
        }
        if (PlayerPrefs.GetInt("slot4") != -1)
        {
            slot4.text = DefenceArray[PlayerPrefs.GetInt("slot4") - 1];
        }

    }
}
