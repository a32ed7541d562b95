/*
 * Shows a rewarded video ad and, only when it plays to the end, adds to counters stored in
 * PlayerPrefs and updates their labels. WatchADd starts the ad, and the ad system then calls
 * HandleShowResult, where the two flags choose the rewards (both may apply).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class watchAdReward : MonoBehaviour
{
    public bool Ad_cash;
    public bool Ad_points;
    public Text Cash_gui;
    public Text points_gui;
    public void WatchADd()
    {
        // If no ad is ready, nothing is shown and no callback runs, so no reward is given.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo",options);
        }
    }
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                if (Ad_cash == true)
                    {
                        success_ad_cash();
                    }
                    if (Ad_points == true)
                    {
                    success_ad_points();
                    }
                break;

            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }
    public void success_ad_cash()
    {
        // GetInt returns 0 for a missing key, so the first cash reward stores 300.
        int i = PlayerPrefs.GetInt("money");
        i = i + 300;
        PlayerPrefs.SetInt("money", i);
        Cash_gui.text = " " + i + " $";
    }

    public void success_ad_points()
    {
        int i = PlayerPrefs.GetInt("point");
        i = i + 2;
        PlayerPrefs.SetInt("point", i);
        points_gui.text = " " + i ;
    }
}
