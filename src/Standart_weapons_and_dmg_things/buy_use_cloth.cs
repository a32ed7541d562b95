/*
 * Buys and equips clothing through PlayerPrefs. Buy_cloth charges preis from the stored money,
 * marks cloth_name as owned with 1, and hands name, category and ID to the use button's own
 * component, whose Use_cloth then records ID under the category key.
 */
using UnityEngine;

public class buy_use_cloth : MonoBehaviour {

	public string  Cloth_kategorie ;

	public string cloth_name;
	public int preis;
	public int ID;

	public GameObject Cash_sign_handel;

	public GameObject Buy_button;
	public GameObject use_button;


	public void Buy_cloth() // buy and unloak for future using
	{





		int Cout_C;
		Cout_C = PlayerPrefs.GetInt ("money");



		// Equal money is enough: with 50 money and preis 50, the purchase goes through and leaves
		// 0.
		if (Cout_C > preis || Cout_C == preis) {
			Cout_C -= preis;

			PlayerPrefs.SetInt ("money", Cout_C); // cut the used off money

			PlayerPrefs.SetInt(cloth_name, 1);
			Debug.Log ("was able to buy");

			use_button.SetActive(true);
			Buy_button.SetActive (false);

			use_button.GetComponent<buy_use_cloth> ().cloth_name = cloth_name ;
			use_button.GetComponent<buy_use_cloth> ().Cloth_kategorie = Cloth_kategorie;
			use_button.GetComponent<buy_use_cloth> ().ID = ID;

		}

		Cash_sign_handel.GetComponent<load_Cash_value> ().Update_Cash_sign ();


	}

	public void Use_cloth() // equip it to the character model
	{
		PlayerPrefs.SetInt (Cloth_kategorie, ID);



		Debug.Log ("use now" + Cloth_kategorie + "  " + ID);

	}
}
