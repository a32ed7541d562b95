/*
 * Equips the player's character from PlayerPrefs and builds the inventory list. Each Change method
 * hides every mesh in a group and then shows the one whose index matches a stored ID. Weapons and
 * defence items are 1-based, so ID 1 selects element 0. Clothing IDs are 0-based. Awake reads the
 * IDs, shows the defence item and then the slot1 weapon, and dresses the character. Unless
 * StopLoadingInv is set, it then instantiates one UI entry for each owned weapon or defence
 * prefab. Ownership is the PlayerPrefs value stored under the part of the prefab name before its
 * first comma.
 */
using UnityEngine;

public class item_choose : MonoBehaviour {
	//Variablen
	public Animator Player;
	public int       Weapon_ID; //hantiert welche Waffe in der Hand gehalten wird
	public GameObject[] weapon_mesh;
	public GameObject[] weapon_inventory;

	public GameObject[] Berserker_Colliders; // void Colliders -> false -> true -> bestimmte Waffe -> bestimmter Collider

	public int Defence_ID;
	public GameObject[] Defence_mesh;
	public GameObject[] Defence_inventory;

	public GameObject Inventory;
	/// <summary>
	/// Handed to each instantiated inventory entry, and its update_slot_status component is
	/// refreshed once the entries are built.
	/// </summary>
	public GameObject Slot_update_;

	public int KopfBedeckung_ID;
	public GameObject[] KopfBedeckung_Mesh;

	public int Shoes_ID;
	public GameObject[] Shoes_Mesh;

	public int Hose_ID;
	public GameObject[] Hose_Mesh;

	public int oberteil_ID;
	public GameObject[] Oberteil_Mesh;

	public int Weste_ID;
	public GameObject[] Weste_Mesh;

	/// <summary>
	/// Scratch state for Load_inventory: item_name collects the ownership key and coute counts the
	/// commas seen so far. Both are reset after every prefab.
	/// </summary>
	private string item_name;
	private int coute = 0;

	/// <summary>
	/// When true, Awake still equips the character but does not build the inventory UI.
	/// </summary>
	public bool StopLoadingInv;


	void Awake()
	{
		//Lade aktuelle Equips
		KopfBedeckung_ID = PlayerPrefs.GetInt("KopfBedeckung_ID");
		Shoes_ID 		 = PlayerPrefs.GetInt("Shoes_ID");
		Hose_ID 		 = PlayerPrefs.GetInt("Hose_ID");
		oberteil_ID 	 = PlayerPrefs.GetInt("oberteil_ID");
		Weste_ID 		 = PlayerPrefs.GetInt("Weste_ID");

		// ChangeWeapon runs after ChangeDefence and hides every defence mesh, so after Awake the
		// slot1 weapon is what stays visible.
		Defence_ID = PlayerPrefs.GetInt("Defence_ID");
		ChangeDefence(PlayerPrefs.GetInt("Defence_ID"));
		ChangeWeapon(PlayerPrefs.GetInt("slot1"));

		// This reads the clothing IDs from PlayerPrefs again, so the values read above are
		// overwritten with the same keys.
		update_cloth();

		if (!StopLoadingInv)
		{
			Load_inventory();
			// Called only after Load_inventory, so the slot refresh runs once the entries exist
			// under Inventory.
			Slot_update_.GetComponent<update_slot_status>().Update_slots();
		}	
	}

	public void Load_inventory()
	{
		for (int i = 0; i < weapon_inventory.Length; i++)
		{
			
			// The key is the text before the first comma. A prefab named "k98,rifle" gives "k98",
			// and a name with no comma gives the whole name.
			char[] letters = weapon_inventory[i].name.ToCharArray();

        	foreach (char c in letters) 
        	{
            	if (c != ',' && coute == 0)
            	{
					item_name += System.Convert.ToString(c);
				}
            
				if (c == ',')
				{
					coute = coute + 1;
				}

        	}

        	// Only a stored value of exactly 1 counts as owned; a missing key reads as 0.
        	int owned = PlayerPrefs.GetInt(item_name);

        	if (owned == 1)
        	{
				// Each owned weapon makes the list 72 units taller so the new entry fits. Defence
				// entries below add no height.
				Inventory.GetComponent<RectTransform>().sizeDelta += new Vector2 (0, 72);
				GameObject Stelle = Instantiate(weapon_inventory[i], transform.position, Inventory.transform.rotation);
				Stelle.transform.parent = Inventory.transform;
				// The array index is prefixed, so prefab "k98,rifle" at index 3 becomes
				// "3,k98,rifle". Its key is then "3", not "k98".
				Stelle.name = i + "," + weapon_inventory[i].name;
				Stelle.GetComponent<inveotry_weapon_handeler>().player = gameObject;
				Stelle.GetComponent<inveotry_weapon_handeler>().Slot_update = Slot_update_;
			}

			item_name = null;
			coute = 0;
		}

		//Load Defence Inv
		for (int i = 0; i < 2; i++)
		{
			
			// Only the first two defence prefabs are checked, whatever the array length.
			char[] letters = Defence_inventory[i].name.ToCharArray();

        	foreach (char c in letters) 
        	{
            	if (c != ',' && coute == 0)
            	{
					item_name += System.Convert.ToString(c);
				}
            
				if (c == ',')
				{
					coute = coute + 1;
				}

        	}

        	int owned = PlayerPrefs.GetInt(item_name);

        	if (owned == 1)
        	{
				Inventory.GetComponent<RectTransform>().sizeDelta += new Vector2 (0, 0);
				GameObject Stelle = Instantiate(Defence_inventory[i], transform.position, Inventory.transform.rotation);
				Stelle.transform.parent = Inventory.transform;
				Stelle.name = i + "," + Defence_inventory[i].name;
				Stelle.GetComponent<inveotry_weapon_handeler>().player = gameObject;
				Stelle.GetComponent<inveotry_weapon_handeler>().Slot_update = Slot_update_;
			}

			item_name = null;
			coute = 0;
		}
	}

	/// <summary>
	/// Reloads all five clothing IDs from PlayerPrefs and reapplies them, so it can be called after
	/// those keys change.
	/// </summary>
	public void update_cloth()
	{
		//Lade aktuelle Equips
		KopfBedeckung_ID = PlayerPrefs.GetInt("KopfBedeckung_ID");
		Shoes_ID 		 = PlayerPrefs.GetInt("Shoes_ID");
		Hose_ID 		 = PlayerPrefs.GetInt("Hose_ID");
		oberteil_ID 	 = PlayerPrefs.GetInt("oberteil_ID");
		Weste_ID 		 = PlayerPrefs.GetInt("Weste_ID");

		ChangeShoes();
		ChangeHose();
		ChangeWeste();
		ChangeKopfBedeckung();
		ChangeOberteil();
	}

	public void ChangeWeste()
	{
		//Hidde last model
		foreach (GameObject weapon in Weste_Mesh)
		{
			weapon.SetActive(false);
		}

		//change model to
		for(int i = 0; i < 45; i++)
		{
			// Only indices 0 to 44 are considered, so an ID outside that range leaves every vest
			// hidden.
			if (i == Weste_ID)
		 	{
				Weste_Mesh[i].SetActive(true);
			}
		}
	}

	public void ChangeOberteil()
	{
		//Hidde last model
		foreach (GameObject weapon in Oberteil_Mesh)
		{
			weapon.SetActive(false);
		}

		//change model to
		for(int i = 0; i < 45; i++)
		{
			if (i == oberteil_ID)
		 	{
				Oberteil_Mesh[i].SetActive(true);
			}
		}
	}

	public void ChangeHose()
	{
		//Hidde last model
		foreach (GameObject weapon in Hose_Mesh)
		{
			weapon.SetActive(false);
		}

		//change model to
		for(int i = 0; i < 2; i++)
		{
			// Only IDs 0 and 1 can show trousers; any other ID leaves them all hidden. ChangeShoes
			// follows the same rule.
			if (i == Hose_ID)
		 	{
				Hose_Mesh[i].SetActive(true);
			}
		}
	}

	public void ChangeShoes()
	{
		//Hidde last model
		foreach (GameObject weapon in Shoes_Mesh)
		{
			weapon.SetActive(false);
		}

		//change model to
		for(int i = 0; i < 2; i++)
		{
			if (i == Shoes_ID)
		 	{
				Shoes_Mesh[i].SetActive(true);
			}
		}
	}

	public void ChangeKopfBedeckung()
	{
		//Hidde last model
		foreach (GameObject weapon in KopfBedeckung_Mesh)
		{
			weapon.SetActive(false);
		}

		//aktiviere das Ausgewählte Ausrüstungsitem
		for(int i = 0; i < 45; i++)
		{
			if (i == KopfBedeckung_ID)
		 	{
				KopfBedeckung_Mesh[i].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Hides both weapons and defence items, so afterwards at most one defence mesh is shown and no
	/// weapon.
	/// </summary>
	public void ChangeDefence(int ID)
	{
		//Hidde last model
		foreach (GameObject weapon in Defence_mesh)
		{
			weapon.SetActive(false);
		}

		foreach (GameObject weapon in weapon_mesh)
		{
			weapon.SetActive(false);
		}

		for(int i = 0; i < 2; i++)
		{
			// 1-based: ID 1 shows Defence_mesh[0] and ID 2 shows Defence_mesh[1]. ID 0 shows
			// nothing.
			if (i + 1 == ID)
		 	{
				Defence_mesh[i].SetActive(true);
			}
		}
	}

	//Methoden

	public void ChangeWeapon(int ID)
	{
		// Stored before any mesh changes; 1-based, so 0 leaves the character unarmed.
		Weapon_ID = ID;

		//Hidde last model
		foreach (GameObject weapon in Defence_mesh)
		{
			weapon.SetActive(false);
		}

		foreach (GameObject weapon in weapon_mesh)
		{
			weapon.SetActive(false);
		}

		//deactivate all weapons
		for(int i = 0; i < 43; i++)
		{
			// Each weapon has an Animator integer named after its mesh. Setting the first 43 to 10
			// puts them all in one common state before the chosen one is shown.
			Player.SetInteger(weapon_mesh[i].name, 10);
		}

		//Deactivate all Extra colliders
		foreach(GameObject weapon in Berserker_Colliders)
		{
			// Null entries are skipped here and in the matching step below.
			if (weapon != null)
			{
				weapon.SetActive(false);
			}
		}


		//activate all weapons
		for(int i = 0; i < 44; i++)
		{
			//Show weapon by Weapon ID -> slot value
			if (i + 1 == Weapon_ID)
		 	{

		 		//Set extra Colliders collider
		 		for(int a = 0; a < Berserker_Colliders.Length; a++)
		 		{
		 			// A weapon's extra collider is matched by name: mesh "axe" enables the
		 			// collider named "axecollider".
		 			if (Berserker_Colliders[a] != null && weapon_mesh[i].name + "collider" == Berserker_Colliders[a].name)
		 			{
		 				Berserker_Colliders[a].SetActive(true);
		 			}
		 		}


				weapon_mesh[i].SetActive(true);
				// Only the first index that matches is shown.
				break;
			}
		}
	}
}
