using UnityEngine;

public class Intems_buy_use : MonoBehaviour 
{
	//ID der Waffen Slot die geladen werden soll
	public int Slot_Number;
	//ID der Waffe
	public int ID;
	//Cash_Sign des shoppers
	public GameObject Cash_sign_handel;
	//Kaufbutton
	public GameObject Buy_button;
	//Nutz Button
	public GameObject use_button;
	//Name des Objekts das im Inventory gecheckt wird
	public string Object_name;
	//Preis fuer die Waffe
	public int price;
	
	//Use function
	public void Use_weapon()
	{
		//Speichern der Waffen ID in die Variable (Slot1,Slot2,....etc)
		PlayerPrefs.SetInt("slot"+Slot_Number,ID);
	}
	//Buy Funktion
	public void Buy_weapon()
	{
		//Hoe wie viel Geld kann man Ausgeben
		var get_actual_cash = PlayerPrefs.GetInt("money");
		if (get_actual_cash > price || get_actual_cash == price)
		{
			get_actual_cash -= price;
			PlayerPrefs.SetInt(Object_name,1);
			PlayerPrefs.SetInt("money",get_actual_cash);
			Debug.Log("new cash now : "+PlayerPrefs.GetInt("money"));
			//Updates Shop Cash Anzeige
			 Cash_sign_handel.GetComponent<load_Cash_value>().Update_Cash_sign();
			 //Macht Use Button bedienbar
			 use_button.SetActive(true);
			 //macht Kauf button unbedienbar
			 Buy_button.SetActive(false);
			
		}
		
	
	}
}
