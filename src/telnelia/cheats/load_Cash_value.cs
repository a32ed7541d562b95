/*
 * Shows the PlayerPrefs "money" value followed by "$" in a Text label, at start and whenever
 * Update_Cash_sign is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class load_Cash_value : MonoBehaviour {

    public Text Cash_sign;
    int cash;

	// Use this for initialization
	void Start () {
        cash = PlayerPrefs.GetInt("money");
        Cash_sign.text = cash + "$";
	}

    public void Update_Cash_sign()
    {
        Cash_sign.text = PlayerPrefs.GetInt("money") + "$";
    }
}
