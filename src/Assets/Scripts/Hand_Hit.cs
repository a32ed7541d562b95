using UnityEngine;

public class Hand_Hit : MonoBehaviour
{

	public GameObject Blood_Flow;
	public AudioClip sound_HItted_player;
	//Pruefen ob der Zombie im Aktivenzustand mit der Hand trifft
	public bool Attack_able;
	//Schaden der mit der Hand angerichtet wird
	public int Schaden_Hand;
	
	
	public void OnTriggerEnter(Collider other)
	{
		//Abfragen ob der Tag Spieler ist
		if (other.tag == "spieler" && Attack_able == true) 
		{
			Debug.Log("HITTED");
			//Dem Spieler schaden zufuegen
			other.GetComponent<playerWalk>().Health -= Schaden_Hand;
			//Play sound
			AudioSource.PlayClipAtPoint(sound_HItted_player,transform.position);
			//Partikel spawnen
			Instantiate(Blood_Flow,transform.position,transform.rotation);
			
			other.GetComponent<playerWalk>().UpdateHealthGUI();
		
		
		
		}
	}
}
