/*
 * Keeps the player's level, experience and skill points in PlayerPrefs and shows them in two UI
 * texts. Start only displays the stored values, while update_level turns surplus experience into
 * levels and refreshes the same display.
 */
using UnityEngine;
using UnityEngine.UI;
public class exp : MonoBehaviour {

    public Text EXP_Gui;
    public Text Level_Gui;
    public GameObject player_postion;
    public AudioClip lv_up_sound;

    void Start () {
        int level = PlayerPrefs.GetInt("lv");
        PlayerPrefs.SetInt("lv", level);
        int needed_exp = level * 50;
        EXP_Gui.text = (PlayerPrefs.GetInt("exp").ToString() + " / " + needed_exp.ToString());
        Level_Gui.text = PlayerPrefs.GetInt("lv").ToString();
    }
	public void update_level () {
        int level = PlayerPrefs.GetInt("lv");
        int current_exp = PlayerPrefs.GetInt("exp");
        

        // Level N costs N*50 exp; e.g. level 2 with 130 exp becomes level 3 with 30 left and 3
        // more points.
        while (level*50 < current_exp || level*50 == current_exp)
        {
            AudioSource.PlayClipAtPoint(lv_up_sound, player_postion.transform.position);
            int level_exp = level * 50;
            level++;
            current_exp -= level_exp;
            int point = PlayerPrefs.GetInt("point");
            point += 3;
            PlayerPrefs.SetInt("point", point);
        }
        // Saved only after the loop, so one call can grant several levels.
        PlayerPrefs.SetInt("exp", current_exp);
        PlayerPrefs.SetInt("lv",level);

        int needed_exp = level * 50;
        EXP_Gui.text = (PlayerPrefs.GetInt("exp").ToString() + " / " + needed_exp.ToString());
        Level_Gui.text = PlayerPrefs.GetInt("lv").ToString();
	}
  }
