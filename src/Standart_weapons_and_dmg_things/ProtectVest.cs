using UnityEngine;

public class ProtectVest : MonoBehaviour {

	// wie viel Schaden die Weste noch abhaelt
	public int Protection;

	// a hit wears the vest down by the damage
	public void Vest_hit(int dmg)
	{
		Protection -= dmg;

		// Weste kaputt -> weg damit, die naechsten Treffer gehen an den Zombie
		if (Protection < 1)
		{
			Destroy(gameObject);
		}
	}
}
