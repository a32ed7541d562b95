using UnityEngine;
using UnityEngine.UI ;


public class buy_defence_Stuff : MonoBehaviour {


	public Text  OwnCout ;


	public Text  Text_for_sellDefence ;

	// how much it will cost to buy these 
	public int preis ;

	public Text Cash_cout;

	public string Defence_name ;

	void Start()
	{
		Cash_cout.text  = PlayerPrefs.GetInt("money").ToString ();
	}


	// this will just open these so we know how many we have and what kind of gun make this item UNLOCKED
	// when we open Weapon_info_buy
	public void update_own_state_defence() // guns will be stored this way !!! "GUN NAME" + ammo , so if "Glock17" is gun name we have the "ammo" names like "Glock17ammo" 
	{
		Text_for_sellDefence.text  = "Click here to buy " + Defence_name  ;
		OwnCout.text  = PlayerPrefs.GetInt(Defence_name + "ammo").ToString ();
	}


	// buys one more of this defence item if there is enough money
	public void buy_defence_ammo()
	{
		Text_for_sellDefence.text  = "Click here to buy " + Defence_name  ;
		OwnCout.text  = PlayerPrefs.GetInt(Defence_name + "ammo").ToString ();


		int Cout_C;
		Cout_C = PlayerPrefs.GetInt ("money");



		if (Cout_C > preis || Cout_C == preis) {
			Cout_C -= preis;

			PlayerPrefs.SetInt ("money", Cout_C); // cut the used off money

			int cout_clip;
			cout_clip = PlayerPrefs.GetInt(Defence_name + "ammo");
			cout_clip ++;
			PlayerPrefs.SetInt(Defence_name + "ammo", cout_clip); // add the new ammo


			OwnCout.text  = PlayerPrefs.GetInt(Defence_name + "ammo").ToString ();



			Cash_cout.text = PlayerPrefs.GetInt ("money").ToString();



		}




	}
	 


}
