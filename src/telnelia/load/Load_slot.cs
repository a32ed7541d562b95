/*
 * Equips the item id saved under "slot" plus SlotNummer on the player's item_choose component.
 */
using UnityEngine;

public class Load_slot : MonoBehaviour {

    public string SlotNummer;
    public GameObject player;
	
	public void change_Slot () {
		// Slots "1" to "3" hold weapons and slot "4" holds defence; any other SlotNummer does
		// nothing.
		if(SlotNummer == "1" || SlotNummer=="2"|| SlotNummer == "3")
        {
            player.GetComponent<item_choose>().ChangeWeapon(PlayerPrefs.GetInt("slot" + SlotNummer));
        }
        if(SlotNummer=="4")
        {
            player.GetComponent<item_choose>().ChangeDefence(PlayerPrefs.GetInt("slot" + SlotNummer));
        }
	}
}
