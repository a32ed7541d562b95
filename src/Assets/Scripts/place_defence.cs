using UnityEngine;
using UnityEngine.UI;

public class place_defence : MonoBehaviour {

	public GameObject player;
	// land_mine oder spikes, wird beim Spieler hingelegt
	public GameObject Defence_obj;
	public Text Current_ammo_text;
	// solange true wird nichts neues gelegt (ein Item pro Druck)
	public bool currently_placing;

	void Start ()
	{
		player = GameObject.Find("Spieler");
		updateCout();
	}

	// zeigt wie viele man noch hat, gespeichert als "<name>ammo"
	public void updateCout()
	{
		Current_ammo_text.text = PlayerPrefs.GetInt(gameObject.name + "ammo").ToString();
	}

	void Update ()
	{
		if (!player.GetComponent<Inputs>().Input_Shoot)
		{
			currently_placing = false;
			return;
		}

		int cout = PlayerPrefs.GetInt(gameObject.name + "ammo");
		if (!currently_placing && cout > 0)
		{
			currently_placing = true;
			Instantiate(Defence_obj, player.transform.position, Defence_obj.transform.rotation);
			PlayerPrefs.SetInt(gameObject.name + "ammo", cout - 1);
			updateCout();
		}
	}
}
