/*
 * Switches chunks on and off by distance along z. Every 0.2 seconds it checks this object's z
 * against each chunk's begin–end span, widened by AktivierungChuck_abstand. It then calls
 * BuildChuck or DeleteChuck on that chunk's rebuildChuck component, but only when the chunk's
 * state changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Active_chuck : MonoBehaviour
{
    public bool[] Already_Active_Rebuild;

    public bool[] Already_Active_Delete;

    public int AktivierungChuck_abstand;

    public List<float> ChuckBegin;

    public List<float> ChuckEnd;

    public List<GameObject> BuildedChucks;

    public Active_chuck()
    {
        ChuckBegin = new List<float>();
        ChuckEnd = new List<float>();
        BuildedChucks = new List<GameObject>();
    }

    private void Start()
    {
        // Both flag arrays have 1500 entries. Index i also selects the i-th entry of ChuckBegin,
        // ChuckEnd and BuildedChucks.
        Already_Active_Rebuild = new bool[1500];
        Already_Active_Delete = new bool[1500];
        for (int i = 0; i < Already_Active_Delete.Length; i++)
        {
            Already_Active_Delete[i] = false;
            Already_Active_Rebuild[i] = false;
        }
        StartCoroutine(rebuildChucks());
    }

    public IEnumerator rebuildChucks()
    {
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < BuildedChucks.Count; i++)
        {
            // Example: begin 100, end 150 and distance 20 count as near while z is strictly
            // between 80 and 170.
            if (ChuckEnd[i] + AktivierungChuck_abstand > base.transform.position.z && ChuckBegin[i] - AktivierungChuck_abstand < base.transform.position.z)
            {
                if (!Already_Active_Rebuild[i])
                {
                    Already_Active_Rebuild[i] = true;
                    // Clearing the opposite flag re-arms the other branch, so each call runs once
                    // per crossing of the window.
                    Already_Active_Delete[i] = false;
                    BuildedChucks[i].GetComponent<rebuildChuck>().BuildChuck();
                }
            }
            else if (!Already_Active_Delete[i])
            {
                Already_Active_Delete[i] = true;
                Already_Active_Rebuild[i] = false;
                BuildedChucks[i].GetComponent<rebuildChuck>().DeleteChuck();
            }
        }
        StartCoroutine(rebuildChucks());
    }
}
