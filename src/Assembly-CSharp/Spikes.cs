/*
 * Reads this spike type's saved integer from PlayerPrefs at start. Its other callbacks are empty.
 */
using UnityEngine;
using UnityEngine.UI;
public class Spikes : MonoBehaviour {

	public int Spike_Own;
	public string Spike_type_name;


	void Start()
	{
		Spike_Own = PlayerPrefs.GetInt (Spike_type_name);
	}

	void Update ()
	{
	}
	void OnTriggerEnter(Collider other)
	{
	}
}
