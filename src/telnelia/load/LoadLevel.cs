/*
 * Handles menu and shop buttons: it chooses which shop list is visible and which panel the scroll
 * view drags, loads scenes by build index, and quits the application. It also offers a rewarded
 * video ad. An ad watched to the end restores the player's health and hides the lost screen. A
 * skipped or failed ad loads the menu scene instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class LoadLevel : MonoBehaviour {

    public GameObject[] WeaponListOBJ;
    public GameObject[] DefenceListOBJ;
    public GameObject[] GearListOBJ;
    /// <summary>
    /// Shared scroll view; the three ScrollOn_ methods only retarget its content, so the panel that
    /// scrolls is the one named by the last button pressed.
    /// </summary>
    public ScrollRect ScrollOn;
    public RectTransform Menu_weapon;
    public RectTransform Menu_Defence;
    public RectTransform Menu_Gear;
    public GameObject player;
    public GameObject Player_mesh;
    public GameObject Lost_gUi;

    private GameObject[] ZomiesAroundMe2;
    private GameObject[] ZomiesAroundMe3;
    private GameObject[] ZomiesAroundMe4;
    public GameObject[] ZomiesAroundMe5;
    private GameObject[] ZomiesAroundMe1;

    public void ScrollOn_Menu_weapon()
    {
        ScrollOn.content = Menu_weapon;
    }
    public void ScrollOn_Menu_Defence()
    {
        ScrollOn.content = Menu_Defence;
    }
    public void ScrollOn_Menu_Gear()
    {
        ScrollOn.content = Menu_Gear;
    }

    /// <summary>
    /// Each Shop_*_on method enables one of the three lists and disables the other two, so
    /// whichever was called last decides the visible category.
    /// </summary>
    public void Shop_weapons_on()
    {
        foreach (GameObject o in WeaponListOBJ)
        {
            o.SetActive(true);
        }
        foreach (GameObject o in DefenceListOBJ)
        {
            o.SetActive(false);
        }
        foreach (GameObject o in GearListOBJ)
        {
            o.SetActive(false);
        }
    }

    public void Shop_Defence_on()
    {
        foreach (GameObject o in WeaponListOBJ)
        {
            o.SetActive(false);
        }
        foreach (GameObject o in DefenceListOBJ)
        {
            o.SetActive(true);
        }
        foreach (GameObject o in GearListOBJ)
        {
            o.SetActive(false);
        }
    }

    public void Shop_Gear_on()
    {
        foreach (GameObject o in WeaponListOBJ)
        {
            o.SetActive(false);
        }
        foreach (GameObject o in DefenceListOBJ)
        {
            o.SetActive(false);
        }
        foreach (GameObject o in GearListOBJ)
        {
            o.SetActive(true);
        }
    }
 
    public void WatchADd()
    {
        // The ad is shown only when the rewardedVideo placement is ready; otherwise nothing
        // happens and HandleShowResult is not called.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                SuccessAd();
                break;
            case ShowResult.Skipped:
                Load_menu();
                break;
            case ShowResult.Failed:
                Load_menu();
                break;
        }
    }


    void SuccessAd()
    {
        // Revives the player by setting health to a fixed 350 and then refreshing the health
        // display, so the GUI matches the new value.
        player.GetComponent<playerWalk>().Health = 350;
        player.GetComponent<playerWalk>().UpdateHealthGUI();
        
        Lost_gUi.SetActive(false);
    }



public void Load_gamesplash()
    {
        // Scene numbers are build-settings indices, so reordering the build list changes which
        // scene each of these methods opens.
        SceneManager.LoadScene(1);
    }

    public void Load_menu()
    {
        SceneManager.LoadScene(2);
    }

    public void Load_play()
    {
        SceneManager.LoadScene(3);
    }
    public void Load_Shop()
    {
        SceneManager.LoadScene(4);
    }
    public void Load_Skills()
    {
        SceneManager.LoadScene(5);
    }

    public void Load_Exit()
    {
        Application.Quit();
    }
}
