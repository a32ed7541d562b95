using UnityEngine;
using UnityEngine.UI;
public class exp : MonoBehaviour {

    public Text EXP_Gui;
    public Text Level_Gui;
    public GameObject player_postion;
    public AudioClip lv_up_sound;

    void Start () {
        int x = PlayerPrefs.GetInt("lv");
        PlayerPrefs.SetInt("lv", x);
        int y = x * 50;
        EXP_Gui.text = (PlayerPrefs.GetInt("exp").ToString() + " / " + y.ToString());
        Level_Gui.text = PlayerPrefs.GetInt("lv").ToString();
    }
	public void update_level () {
        int x = PlayerPrefs.GetInt("lv");
        int y = PlayerPrefs.GetInt("exp");
        

        while (x*50 < y || x*50 == y)
        {
            AudioSource.PlayClipAtPoint(lv_up_sound, player_postion.transform.position);
            int z = x * 50;
            x++;
            y -= z;
            int point = PlayerPrefs.GetInt("point");
            point += 3;
            PlayerPrefs.SetInt("point", point);
        }
        PlayerPrefs.SetInt("exp", y);
        PlayerPrefs.SetInt("lv",x);

        int xp = x * 50;
        EXP_Gui.text = (PlayerPrefs.GetInt("exp").ToString() + " / " + xp.ToString());
        Level_Gui.text = PlayerPrefs.GetInt("lv").ToString();
	}
  }
