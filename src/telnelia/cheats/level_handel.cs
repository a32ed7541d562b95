/*
 * Converts saved experience points into levels at startup, saves the new points and level, totals
 * cash and point rewards for each level gained, and shows progress toward the next level.
 */
using UnityEngine;
using UnityEngine.UI;

public class level_handel : MonoBehaviour {

    public Text level_text;
    public Text Exp_value;
    public int Level_points;
    public int current_level;
    public int Level_point_to_get_up;
    public int Earned_points;
    public int Earned_cash;

    // Use this for initialization
    void Start() {

        Level_points = PlayerPrefs.GetInt("levelpoints");
        current_level = PlayerPrefs.GetInt("level");
        // The cost of each level is Level_point_to_get_up times the current level, and a level is
        // gained only when points strictly exceed it. For example, with a step of 100, level 1 and
        // 250 points, the loop leaves 150 points at level 2 with 15 cash; 150 is not above 200.
        while (Level_points > Level_point_to_get_up * current_level)
        {
            Level_points -= (Level_point_to_get_up * current_level);
            current_level++;

            PlayerPrefs.SetInt("levelpoints", Level_points);
            PlayerPrefs.SetInt("level", current_level);

            Earned_cash += 5 + (5 * current_level);
            Earned_points += 2;
        }

        Exp_value.text = Level_points.ToString() + " / " + Level_point_to_get_up * current_level;

    }
}
