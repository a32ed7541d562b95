/*
 * Keeps an ammo count in PlayerPrefs under the key named by Ammo_type, shows it in a text field,
 * and sells one magazine per Buy_ammo call by moving ammo_preis out of the stored "money".
 */
using UnityEngine;
using UnityEngine.UI;

public class ammo_gas : MonoBehaviour
{
    public Text Text_ammo_view;

    /// <summary>
    /// Cached copy of the stored count; Buy_ammo adds to this copy, so UpdateAmmo must run after
    /// outside changes to that key or a purchase overwrites them.
    /// </summary>
    private int ammo;

    public int ammo_preis;

    public int Magazine_size;

    public string Ammo_type;

    public Text cash_sign;

    public ammo_gas()
    {
    }

    private void Start()
    {
        ammo = PlayerPrefs.GetInt(Ammo_type);
        Text_ammo_view.text = PlayerPrefs.GetInt(Ammo_type).ToString();
    }

    public void UpdateAmmo()
    {
        ammo = PlayerPrefs.GetInt(Ammo_type);
        Text_ammo_view.text = PlayerPrefs.GetInt(Ammo_type).ToString();
    }

    public void Buy_ammo()
    {
        int tmp_money = PlayerPrefs.GetInt("money");
        // Price equal to money is allowed: 100 money, price 100 leaves 0.
        if (ammo_preis < tmp_money || ammo_preis == tmp_money)
        {
            tmp_money -= ammo_preis;
            PlayerPrefs.SetInt("money", tmp_money);
            ammo += Magazine_size;
            PlayerPrefs.SetInt(Ammo_type, ammo);
            Text_ammo_view.text = PlayerPrefs.GetInt(Ammo_type).ToString();
            cash_sign.text = PlayerPrefs.GetInt("money").ToString() + " $";
        }
    }
}
