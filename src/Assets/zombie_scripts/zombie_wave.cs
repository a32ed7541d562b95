using UnityEngine;

public class zombie_wave : MonoBehaviour {

	public int TimerToSpawn;

	public GameObject zombie1;

	// Update is called once per frame
	void Update () 
	{
		TimerToSpawn --;

		if(TimerToSpawn < 1)
		{
			TimerToSpawn = 500;
			Instantiate(zombie1, transform.position, transform.rotation);
		}
	}
}
