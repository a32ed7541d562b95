using UnityEngine;
using UnityEngine.UI;

public class inveotry_weapon_handeler : MonoBehaviour
{
	public GameObject player;
	public GameObject[] All_weapons;
	public GameObject[] All_Defence;
	public string weapon_ID;
	public string Slot;
	public string weapon_name;
	public string Ammo_cout;
	public GameObject Slot_update;
	int currentStep;
	void Start ()
	{
	
		//Spieler component wird genutzt um die scripts der Waffen im Inventory dynamisch aktualisieren zu koennen.
		player = GameObject.Find("Spieler");
		//Alle Waffen
		All_weapons =  player.GetComponent<item_choose>().weapon_mesh;
		All_Defence = player.GetComponent<item_choose>().Defence_mesh;
	
	
	}
	public void Use_seltected_weapon()
	{
		
		//ID
		weapon_ID = null;
		//NAME
		weapon_name = null;
		//slot
		Slot = null;
		currentStep = 0;
		
		//string in char decalieren um einzelne zahlen auszulesen
		char [] Zwei_Char = this.gameObject.name.ToCharArray();
		//alle einzelnen characters durchlaufen und die daten an die verschiedenen variable feed
		foreach(var CharA in Zwei_Char)
		{
		//Character kein Komma 
			if(CharA != ',' && currentStep == 0)
			{
			//string wird zusammengesetzt zu einer vollstaendigen zahl
			//ID
			weapon_ID += CharA;
			}
			
			if(CharA != ',' && currentStep == 1)
			{
				//string wird zusammengesetzt zu einer vollstaendigen zusammengesetzten zeichenfolge
				//mame
				weapon_name += CharA;
			}
			
			if(CharA != ',' && currentStep == 2)
			{
				//string wird zusammengesetzt zu einer vollstaendigen zahl
				//slot
				Slot += CharA;
			}
			
			if(CharA == ',')
			{
			//Kommas werden beim zusammensetzen von Strings ignoriert und der naechste String erhaelt einen anderen tag
				currentStep ++;
			}
		}
		
		
		
		//split it
		int converted_ID = int.Parse(weapon_ID);
		//add 1 zu dieser weil nach konvertierung der Wert minus 1 ist
		converted_ID++;
		//set in slot
		PlayerPrefs.SetInt("slot"+Slot,converted_ID);
		//play the weapon scipt
		player.GetComponent<item_choose>().ChangeWeapon(converted_ID);
		//call this script to update the slot GUI sign
		Slot_update.GetComponent<update_slot_status>().Update_slots();
		//Initalisiert die Ammo Anzeige im Inventar
		foreach(var Alles in All_weapons)
		{
			if(Alles.activeSelf)
			{
				//Iniaalisiere die Variabel mit allen Waffenscripts
				weapon_1911 _1911 = Alles.GetComponent<weapon_1911>();
				place_defence place_def = Alles.GetComponent<place_defence>();
				k98 _sniper = Alles.GetComponent<k98>();
				fatblade _hand = Alles.GetComponent<fatblade>();
				usas _Gas = Alles.GetComponent<usas>();
				law _law = Alles.GetComponent<law>();
				ksg _shot = Alles.GetComponent<ksg>();
				m79 _m79 = Alles.GetComponent<m79>();
				flameThrower _flame = Alles.GetComponent<flameThrower>();
				
				
				if(_1911 != null)
				{
					//Aktualisiere die Ammo anzeige, falls ein 1911 aktiv ist
					Alles.GetComponent<weapon_1911> ().UpdateAmmo ();
				}
				
				if(place_def != null)
				{
					//Aktualisiere die Ammo anzeige, falls ein Verteidgungs item aktiv gesetzt ist
					Alles.GetComponent<place_defence> ().updateCout ();
				}
				
				if(_sniper != null)
				{
					//Aktualisiere die Ammo anzeige, falls k98 gesetzt wurde
					Alles.GetComponent<k98> ().UpdateAmmo ();
				}
				
				if(_hand != null)
				{
					//Fat blade
					Alles.GetComponent<fatblade> ().updateAmmo ();
				}
				if(_law != null)
				{
					//Rocket launcher
					Alles.GetComponent<law> ().UpdateAmmo ();
				}
				
				if(_Gas != null)
				{
					//Maschienen gewehr
					Alles.GetComponent<usas> ().UpdateAmmo ();
				}
				
				if(_shot != null)
				{
					//shotgun
					Alles.GetComponent<ksg> ().UpdateAmmo ();
				}
				
				if(_m79 != null)
				{
					//gas
					Alles.GetComponent<m79> ().UpdateAmmo ();
				}
				
				if(_flame != null)
				{
					//Flammenwerfer
					Alles.GetComponent<flameThrower> ().UpdateAmmo ();
				}
				
				
				
				
				
				
			}
		}
	}
	
	public void use_selected_defence()
	{
		Debug.Log ("execute defence check");
		//ID
		weapon_ID = null;
		//NAME
		weapon_name = null;
		//slot
		Slot = null;
		
		currentStep = 0;
		
		//string in char decalieren um einzelne zahlen auszulesen
		char [] Zwei_Char = this.gameObject.name.ToCharArray();
		//alle einzelnen characters durchlaufen und die daten an die verschiedenen variable feed
		foreach(var CharA in Zwei_Char)
		{
			//Character kein Komma 
			if(CharA != ',' && currentStep == 0)
			{
				//string wird zusammengesetzt zu einer vollstaendigen zahl
				//ID
				weapon_ID += CharA;
			}
			
			if(CharA != ',' && currentStep == 1)
			{
				//string wird zusammengesetzt zu einer vollstaendigen zusammengesetzten zeichenfolge
				//mame
				weapon_name += CharA;
			}
			
			if(CharA != ',' && currentStep == 2)
			{
				//string wird zusammengesetzt zu einer vollstaendigen zahl
				//slot
				Slot += CharA;
			}
			
			if(CharA == ',')
			{
				//Kommas werden beim zusammensetzen von Strings ignoriert und der naechste String erhaelt einen anderen tag
				currentStep ++;
			}
		}
		
		
		
		//split it
		int converted_ID = int.Parse(weapon_ID);
		//add 1 zu dieser weil nach konvertierung der Wert minus 1 ist
		converted_ID++;
		//set in slot
		PlayerPrefs.SetInt("slot"+Slot,converted_ID);
		//play the weapon script
		player.GetComponent<item_choose>().ChangeDefence(converted_ID);
		//call this script to update the slot GUI sign
		Slot_update.GetComponent<update_slot_status>().Update_slots();
		foreach(var Alles in All_Defence)
		{
			if(Alles.activeSelf)
			{
				Alles.GetComponent<place_defence>().updateCout();
				//Falls man noch im Placement modus steckt,der Placement modus wird damit gestoppt
				Alles.GetComponent<place_defence>().currently_placing = false;
			

			}
		}
	}
}
