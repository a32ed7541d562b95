/*
 * Toggles a panel open and closed. Opening shows the targets and the close button and hides this
 * object's collider and image; closing does the reverse.
 */
using UnityEngine;
using UnityEngine.UI;
public class Set_active_of : MonoBehaviour {
	public GameObject[] Targets_to_change;
	bool on_off;
	bool Blocking;
	public GameObject Close_inventory_gui;
	public void ChangeStaat()
	{
		if (on_off == false && Blocking == false)
		{
			// Setting Blocking here stops the second branch from undoing this opening in the same
			// call. It is cleared again at the end.
			Blocking = true;
			on_off = true;
			
			GetComponent<BoxCollider> ().enabled = false;
			Close_inventory_gui.SetActive (true);
			GetComponent<Image> ().enabled = false;
			foreach(GameObject target in Targets_to_change)
			{
				target.SetActive (true); 	
			}
		}
		if(on_off == true && Blocking == false)
		{
			Blocking = true;
			on_off = false;
			
			GetComponent<BoxCollider> ().enabled = true;
			GetComponent<Image> ().enabled = true;
			Close_inventory_gui.SetActive (false);
			foreach(GameObject target in Targets_to_change)
			{
				target.SetActive (false);
			}
		}
		Blocking = false;
	}
}
