using UnityEngine;

public class get_score4 : MonoBehaviour
{
	public UnityEngine.UI.Text High_score_GUI;
	// Use this for initialization
	void Start ()
	{	
		// Shows 0 while no highscore has been stored.
		High_score_GUI.text = PlayerPrefs.GetInt("highscore").ToString();			//Holt den Highscore und setzt ihn der mitgegebenen Anzeige
	}
}
