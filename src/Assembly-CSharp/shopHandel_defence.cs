/*
 * Fills a shop's defence detail panel from data packed into this GameObject's name.
 * Buy_defence_intem splits the name on commas into ID, object name, hit range, price, damage and
 * description. It shows the mesh for landmine or spike_01, passes the name and price to the ammo
 * button's buy_defence_Stuff, and sets up either the Use or the Buy button's Intems_buy_use from
 * the PlayerPrefs flag for that name. It then writes the texts, clears the parsing fields and asks
 * OwnStateDefence to refresh.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class shopHandel_defence : MonoBehaviour
{
    public GameObject Buy_button;
    public GameObject Use_button;
    public GameObject player;
    private char[] Defence_name;
    private string Preis;
    private string ZwischenWert_ID;
    private string gameObject_name;
    private string damage;
    private string Hit_range;
    private string Defence_description;
    private int Current_Step;
    public Text Price_text;
    public Text Block_range_text;
    public Text damage_text;
    public Text description_text;
    public int slot_nummer;
    public GameObject Ammo_button;
    public GameObject OwnStateDefence;
    public GameObject[] Meshes;

    public void Buy_defence_intem()
    {
        Defence_name = gameObject.name.ToCharArray();
        // Commas are never copied, so for example "3,landmine,5,200,40,Blows up" gives ID 3, name
        // landmine, range 5, price 200, damage 40 and description "Blows up". Text after a sixth
        // comma is dropped.
        foreach(char part in Defence_name)
        {
            if (Current_Step == 0 && part != ',') { ZwischenWert_ID += part; }
            if (Current_Step == 1 && part != ',') { gameObject_name += part; }
            if (Current_Step == 2 && part != ',') { Hit_range += part; }
            if (Current_Step == 3 && part != ',') { Preis += part; }
            if (Current_Step == 5 && part != ',') { Defence_description += part; }
            if (Current_Step == 4 && part != ',') { damage += part; }
            if (part == ',') { Current_Step++; }
        }
        // Every mesh is hidden first, so only the one matching the parsed name is left visible.
        foreach(GameObject target in Meshes)
        {
            target.SetActive(false);
        }
        if(gameObject_name == "landmine"){ Meshes[0].SetActive(true);}
        if (gameObject_name == "spike_01") { Meshes[1].SetActive(true); }
        Ammo_button.GetComponent<buy_defence_Stuff>().Defence_name = gameObject_name;
        Ammo_button.GetComponent<buy_defence_Stuff>().preis = Convert.ToInt32(Preis);
        // A flag of 1 shows Use and 0 shows Buy. Any other value leaves both buttons as they were.
        if(PlayerPrefs.GetInt(gameObject_name) == 1)
        {
            Use_button.SetActive(true);
            Buy_button.SetActive(false);
            Use_button.GetComponent<Intems_buy_use>().Object_name = gameObject_name;
            Use_button.GetComponent<Intems_buy_use>().ID = int.Parse(ZwischenWert_ID);
            Use_button.GetComponent<Intems_buy_use>().Slot_Number = slot_nummer;
            Use_button.GetComponent<Intems_buy_use>().price = int.Parse(Preis);
        }
        if (PlayerPrefs.GetInt(gameObject_name) == 0)
        {
            Buy_button.GetComponent<Intems_buy_use>().Object_name = gameObject_name;
            Buy_button.GetComponent<Intems_buy_use>().ID = int.Parse(ZwischenWert_ID);
            Buy_button.GetComponent<Intems_buy_use>().Slot_Number = slot_nummer;
            Buy_button.GetComponent<Intems_buy_use>().price = int.Parse(Preis);
            Use_button.SetActive(false);
            Buy_button.SetActive(true);
        }
        Price_text.text = Preis;
        damage_text.text = damage;
        Block_range_text.text = Hit_range;
        description_text.text = Defence_description;
        //clean up
        Current_Step = 0;
        // Together with the reset of Current_Step, this clearing is needed because parsing appends
        // with +=. Without it, the next call would add to this item's values.
        Preis = null;
        damage = null;
        Hit_range = null;
        Defence_description = null;
        gameObject_name = null;
        ZwischenWert_ID = null;
        OwnStateDefence.GetComponent<buy_defence_Stuff>().update_own_state_defence();
    }

}
