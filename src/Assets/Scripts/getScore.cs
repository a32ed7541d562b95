/*
 * Start zeroes the stored score and shows the saved highscore; UpdateScore reads the score from
 * PlayerPrefs, shows it, and on beating the highscore turns it green and saves it as the new
 * highscore.
 */
using UnityEngine;
using UnityEngine.UI;


public class getScore : MonoBehaviour
{ 
  public Text ScoreGui;
  public Text HighScoreGui;
  public int score;

    private void Start()
    {
       	  PlayerPrefs.SetInt("score",0);
          if (HighScoreGui !=  null)
          { 
            HighScoreGui.text = " " + PlayerPrefs.GetInt("highscore");
          }   
      
    }

  
  /// <summary>
  /// Updates the score and the highscore display.
  /// </summary>
     public void UpdateScore()
    {

      if (ScoreGui != null)
      {
	  score = PlayerPrefs.GetInt("score");
      ScoreGui.text = " " + score.ToString();
      var Current_High_score = PlayerPrefs.GetInt("highscore");
        //Check if Score is bigger than Highscore
      if (score > Current_High_score)
      {
        ScoreGui.color = Color.green;
        PlayerPrefs.SetInt("highscore",score);
      }



      }


      // Runs after the possible save above, so a new record shows at once.
      if (HighScoreGui !=  null)
      {
      
            HighScoreGui.text = " " + PlayerPrefs.GetInt("highscore");
      
      }
    }



    
	public delegate int Add_score_to_score(int anyvalue);

}
