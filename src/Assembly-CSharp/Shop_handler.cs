/*
 * Reads a weapon's stats from the comma-separated name of its own GameObject and fills a shop
 * panel with them: text for magazine, ammo type and price, three stat bars scaled from the
 * numbers, a buy or use button chosen by a PlayerPrefs ownership flag, and one matching ammo
 * purchase object. Start records each bar's original size and position; ActiveGui restores that
 * size before every rescale, so Start must run first. The name fields are, in order: ID, name,
 * magazine, spread, ammo type, fire rate, price, damage.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Shop_handler : MonoBehaviour {
	public GameObject Player;
	public int CurrentWeaponId;
	public Text Price;
	public RectTransform Fire_rate;
	public RectTransform Accuracy;
	public RectTransform damage;
	public Text Magazine;
	public Text ammo_type;
    /// <summary>
    /// Index of the name field being read; each comma advances it by one.
    /// </summary>
    private int Current_Step;
	/// <summary>
	/// Buffers for the parsed name fields, reset to null on each ActiveGui call.
	/// </summary>
	private string ZwischenWert_ID;
	private string streung_zwischenwert;
	private string zwischenwert_munition;
	private string zwischenwert_preis;
    private string zwischenwert_AmmoType;
	private string zwischenwert_firerate;
	private string zwischenwert_damage;
	private string zwischenwert_name;
    /// <summary>
    /// Original bar sizes and positions captured in Start. The public position_* values replace the
    /// x of the stored positions each time ActiveGui runs.
    /// </summary>
    private Vector2 old_value_accurancy;
    public float position_accurancy;
    private Vector3 start_position_accurancy;
    private Vector2 old_value_firerate;
    public float position_firerate;
    private Vector3 start_position_firerate;
    private Vector2 old_value_damage;
    public float position_damage;
    private Vector3 start_position_damage;
    public int Slot_nummer;
    public GameObject[] Ammo_types_to_buy;
    public GameObject Use_weapon;
    public GameObject Buy_weapon;
    /// <summary>
    /// Captures each bar's size before any rescale, so each call starts from the same base width.
    /// </summary>
    private void Start()
    {
        old_value_accurancy = new Vector2(Accuracy.GetComponent<RectTransform>().rect.width, Accuracy.GetComponent<RectTransform>().rect.height);
        start_position_accurancy = Accuracy.GetComponent<RectTransform>().localPosition;
        old_value_firerate = new Vector2(Fire_rate.GetComponent<RectTransform>().rect.width, Fire_rate.GetComponent<RectTransform>().rect.height);
        start_position_firerate = Fire_rate.GetComponent<RectTransform>().localPosition;
        old_value_damage = new Vector2(damage.GetComponent<RectTransform>().rect.width, damage.GetComponent<RectTransform>().rect.height);
        start_position_damage = damage.GetComponent<RectTransform>().localPosition;
    }
    public void ActiveGui()
	{
        char[] name = gameObject.name.ToCharArray();
        Current_Step = 0;
        streung_zwischenwert = null;
        ZwischenWert_ID = null;
        zwischenwert_munition = null;
        zwischenwert_preis = null;
        zwischenwert_AmmoType = null;
        zwischenwert_firerate = null;
        zwischenwert_damage = null;
        zwischenwert_name = null;
        // Commas are not copied and fields after the eighth are ignored. For "3,Gun,30,5,pistol
        // ammo,0.1,200,20", the ID is "3", the magazine is "30", the spread is "5", the fire rate
        // is "0.1", the price is "200" and the damage is "20".
        foreach (char part in name)
        {
            if (Current_Step == 0 && part != ','){ZwischenWert_ID += part.ToString();}
            if (Current_Step == 1 && part != ',') { zwischenwert_name += part.ToString();}
            if (Current_Step == 2 && part != ','){zwischenwert_munition += part.ToString();}
            if(Current_Step == 3 && part != ',') { streung_zwischenwert += part; }
            if(Current_Step == 4 && part != ','){ zwischenwert_AmmoType += part; }
            if(Current_Step == 5 && part != ','){ zwischenwert_firerate += part; }
            if(Current_Step == 6 && part != ','){ zwischenwert_preis += part; }
            if(Current_Step == 7 && part != ','){ zwischenwert_damage += part; }
            if (part == ',') { Current_Step++; }
            // This runs once per character, so ChangeWeapon gets the ID digits read so far: 1,
            // then 12 and so on for "12,...". A name that starts with a comma leaves the ID null
            // and int.Parse throws.
            Player.GetComponent<item_choose>().ChangeWeapon(int.Parse(ZwischenWert_ID));
        }
        // PlayerPrefs.GetInt returns 0 for a missing key, so a weapon never recorded shows the Buy
        // button. Values other than 0 or 1 change neither button.
        if(PlayerPrefs.GetInt(zwischenwert_name) == 1)
        {
            Use_weapon.SetActive(true);
            Buy_weapon.SetActive(false);
            Use_weapon.GetComponent<Intems_buy_use>().ID = System.Convert.ToInt32(ZwischenWert_ID);
            Use_weapon.GetComponent<Intems_buy_use>().Slot_Number = Slot_nummer;
            Use_weapon.GetComponent<Intems_buy_use>().Object_name = zwischenwert_name;
            Use_weapon.GetComponent<Intems_buy_use>().price = System.Convert.ToInt32(zwischenwert_preis);
        }
        if (PlayerPrefs.GetInt(zwischenwert_name) == 0)
        {
            Buy_weapon.GetComponent<Intems_buy_use>().ID = System.Convert.ToInt32(ZwischenWert_ID);
            Buy_weapon.GetComponent<Intems_buy_use>().Slot_Number = Slot_nummer;
            Buy_weapon.GetComponent<Intems_buy_use>().Object_name = zwischenwert_name;
            Buy_weapon.GetComponent<Intems_buy_use>().price = System.Convert.ToInt32(zwischenwert_preis);
            Use_weapon.SetActive(false);
            Buy_weapon.SetActive(true);
        }
        // All ammo options are hidden first, so at most one is shown. An ammo string that matches
        // none of the seven literals exactly leaves all of them hidden, and the array needs at
        // least seven entries.
        foreach(GameObject target in Ammo_types_to_buy)
        {
            target.SetActive(false);
        }
        if(zwischenwert_AmmoType == "gasammo"){ Ammo_types_to_buy[0].SetActive(true);}
        if (zwischenwert_AmmoType == "law ammo"){Ammo_types_to_buy[1].SetActive(true);}
        if (zwischenwert_AmmoType == "m79ammo"){Ammo_types_to_buy[2].SetActive(true);}
        if (zwischenwert_AmmoType == "pistol ammo"){Ammo_types_to_buy[3].SetActive(true);}
        if (zwischenwert_AmmoType == "rilf ammo"){Ammo_types_to_buy[4].SetActive(true);}
        if (zwischenwert_AmmoType == "shotgun ammo"){Ammo_types_to_buy[5].SetActive(true);}
        if (zwischenwert_AmmoType == "sniper ammo"){Ammo_types_to_buy[6].SetActive(true);}
        
        CurrentWeaponId = int.Parse(ZwischenWert_ID);
        // Only x is replaced; y and z keep the values captured in Start.
        start_position_accurancy.x = position_accurancy;
        start_position_firerate.x = position_firerate;
        start_position_damage.x = position_damage;

        ammo_type.text = zwischenwert_AmmoType;
        Magazine.text = zwischenwert_munition;
        Price.text = zwischenwert_preis + " $";
        Accuracy.GetComponent<RectTransform>().sizeDelta = old_value_accurancy;
        // Longer spread gives a shorter bar. With a restored width of 200 and a spread of 5, the
        // width is 200/200*(40-5) = 35. A spread above 40 gives a negative width.
        Accuracy.GetComponent<RectTransform>().sizeDelta = new Vector2(((Accuracy.GetComponent<RectTransform>().rect.width / 200) * (40 - float.Parse(streung_zwischenwert, CultureInfo.InvariantCulture))), Accuracy.GetComponent<RectTransform>().rect.height);
        Accuracy.GetComponent<RectTransform>().localPosition = start_position_accurancy;

        Fire_rate.GetComponent<RectTransform>().sizeDelta = old_value_firerate;
        // A smaller fire-rate value gives a longer bar. With a width of 300 and a fire rate of
        // 0.1, the width is 300/300*(10/0.1) = 100. A fire rate of 0 gives an infinite width.
        Fire_rate.GetComponent<RectTransform>().sizeDelta = new Vector2(((Fire_rate.GetComponent<RectTransform>().rect.width / 300) * (10 / float.Parse(zwischenwert_firerate, CultureInfo.InvariantCulture))), Fire_rate.GetComponent<RectTransform>().rect.height);
        Fire_rate.GetComponent<RectTransform>().localPosition = start_position_firerate;

        damage.GetComponent<RectTransform>().sizeDelta = old_value_damage;
        // This works out to width*damage/1000. A width of 200 and a damage of 20 give 4.
        damage.GetComponent<RectTransform>().sizeDelta = new Vector2(((damage.GetComponent<RectTransform>().rect.width / 50000) * (50 * float.Parse(zwischenwert_damage, CultureInfo.InvariantCulture))), damage.GetComponent<RectTransform>().rect.height);
        damage.GetComponent<RectTransform>().localPosition = start_position_damage;
    }
}
