using UnityEngine;

public class get_score4 : MonoBehaviour
{
	public UnityEngine.UI.Text High_score_GUI;
	// Use this for initialization
	void Start ()
	{	
		int high = 0;
		high = PlayerPrefs.GetInt("highscore");			//Holt den Highscore und setzt ihn der mitgegebenen Anzeige
		High_score_GUI.text = high.ToString();
	}
}
