/*
 * Waits four seconds after start, then asks the LoadLevel component on the same GameObject to load
 * the menu, the game splash, or both, depending on which flags are set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class load_delay : MonoBehaviour {

    public bool load_menuu;
    public bool load_gamesplashj;

	// Use this for initialization
	void Start () {
        if (load_menuu)
        {
            StartCoroutine(load_menu());
        }
        if (load_gamesplashj)
        {
            StartCoroutine(load_gamesplash());
        }
	}

    IEnumerator load_gamesplash()
    {
        // Both coroutines run on their own schedule, so if both flags are set, both loads fire
        // after the same four-second delay.
        yield return new WaitForSeconds(4);

        GetComponent<LoadLevel>().Load_gamesplash();
    }
    IEnumerator load_menu()
    {
        yield return new WaitForSeconds(4);

        GetComponent<LoadLevel>().Load_menu();
    }
}
