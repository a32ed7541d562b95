using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs in Awake so the starting values are stored before other scripts' Start methods read them.
/// </summary>
public class First_start : MonoBehaviour
{
	public GameObject Money_sign;	
	public GameObject controll_info;
/*
 * Testfunktion zum erstmaligen öffnen des games
 */
	void Awake ()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so this block runs only until
		// "firststart" has been stored as 1.
		if(PlayerPrefs.GetInt("firststart") == 0)	//Wenn das Spiel zum ersten mal gestartet wird
		{
			PlayerPrefs.SetInt("firststart",1); //Aktiviert die erste starts 
			
			int geld = 350;	//dem spieler gib geld damit er ein paar normale sachen kaufen kann
			
			PlayerPrefs.SetInt("money", geld);
			
			controll_info.SetActive(true);
			
			PlayerPrefs.SetInt("slot1",-1); //Alle Waffenslots sind erstmal leer
			PlayerPrefs.SetInt("slot2",-1);
			PlayerPrefs.SetInt("slot3",-1);
			PlayerPrefs.SetInt("slot4",-1);
			PlayerPrefs.SetInt("slot4",-1);
			
			PlayerPrefs.SetInt("KopfBedeckung_ID",-1);	//Das Aktuell getragene kopfItem ist deaktiviert
			PlayerPrefs.SetInt("Shoes_ID",-1);
			PlayerPrefs.SetInt("Hose_ID",-1);
			PlayerPrefs.SetInt("oberteil_ID",-1);
			PlayerPrefs.SetInt("Weste_ID",-1);
			
			PlayerPrefs.SetInt("money", geld);	//Das shaben des erstes starts wird gepeichert
			PlayerPrefs.SetInt("knife", 1);		//Messer freischalten
			PlayerPrefs.SetInt("1911", 1);		//Pistole freischalten
			PlayerPrefs.SetInt("pistolammo", 125);
			// This later write replaces the -1 stored for slot1 above, so the first weapon slot
			// starts holding 17.
			PlayerPrefs.SetInt("slot1", 17);
			PlayerPrefs.SetInt("Defence_ID", -1);
			
			// Called after "money" is stored so the sign shows the starting 350.
			Money_sign.GetComponent<load_Cash_value>().Update_Cash_sign();	//Aktualisiert das Geldschild
			
		}
	}
}
