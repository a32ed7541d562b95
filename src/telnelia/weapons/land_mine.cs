/*
 * Makes a one-shot mine. The first trigger contact with a collider tagged zombie1_body through
 * zombie8_body spawns the Explosion prefab, then damages every zombie of the eight types within 10
 * units and destroys the mine. Contact with any other collider is ignored. Zombies are looked up
 * by tag at the moment of the blast, and each object found must carry the gore component that
 * matches its tag.
 */
using UnityEngine;

public class land_mine : MonoBehaviour {

    public GameObject Explosion;
    
    /// <summary>
    /// These arrays are overwritten with FindGameObjectsWithTag results on each detonation, so
    /// values assigned in the Inspector are not used.
    /// </summary>
    public GameObject[] Zombie1_all;
    public GameObject[] Zombie2_all;
    public GameObject[] Zombie3_all;
    public GameObject[] Zombie4_all;
    public GameObject[] Zombie5_all;
    public GameObject[] Zombie6_all;
    public GameObject[] Zombie7_all;
    public GameObject[] Zombie8_all;

    /// <summary>
    /// Passed unchanged to every zombie in range; the amount does not fall off with distance.
    /// </summary>
    public int damage;
    
    public void OnTriggerEnter(Collider other)
    {
        // The trigger checks the "_body" tags, while the damage search below uses the plain
        // zombie1 to zombie8 tags.
        if (other.tag != "zombie1_body" &&
            other.tag != "zombie2_body" &&
            other.tag != "zombie3_body" &&
            other.tag != "zombie4_body" &&
            other.tag != "zombie5_body" &&
            other.tag != "zombie6_body" &&
            other.tag != "zombie7_body" &&
            other.tag != "zombie8_body")
        {
            return;
        }

        else
        {

            Zombie1_all = GameObject.FindGameObjectsWithTag("zombie1");
            Zombie2_all = GameObject.FindGameObjectsWithTag("zombie2");
            Zombie3_all = GameObject.FindGameObjectsWithTag("zombie3");
            Zombie4_all = GameObject.FindGameObjectsWithTag("zombie4");
            Zombie5_all = GameObject.FindGameObjectsWithTag("zombie5");
            Zombie6_all = GameObject.FindGameObjectsWithTag("zombie6");
            Zombie7_all = GameObject.FindGameObjectsWithTag("zombie7");
            Zombie8_all = GameObject.FindGameObjectsWithTag("zombie8");

            // The explosion effect is spawned at the mine's position and rotation before any
            // damage is applied.
            Instantiate(Explosion, this.transform.position, this.transform.rotation);

            foreach (GameObject Zomb in Zombie1_all)
            {
                // Distance is measured between transform positions, not colliders, and the test is
                // strict, so a zombie exactly 10 units away takes no damage.
                float distanz = Vector3.Distance(this.gameObject.transform.position, Zomb.transform.position);
                if (distanz < 10)
                {
                    // If an object tagged zombie1 lacks zombie01_gore, the call throws; the rest
                    // of the blast is then skipped and the mine is not destroyed.
                    Zomb.GetComponent<zombie01_gore>().Explosion_damage(damage);
                }
            }

            // The tag groups are handled in the order 1, 8, 2 to 7; this affects only the order of
            // the damage calls.
            foreach (GameObject Zomb in Zombie8_all)
            {
                float distanz = Vector3.Distance(this.gameObject.transform.position, Zomb.transform.position);
                if (distanz < 10)
                {
                    Zomb.GetComponent<zombie8_gore>().Explosion_damage(damage);
                }
            }

            foreach (GameObject Zomb in Zombie2_all)
            {
                float distanz = Vector3.Distance(this.gameObject.transform.position, Zomb.transform.position);
                if (distanz < 10)
                {
                    Zomb.GetComponent<zobmie2_gore>().Explosion_damage(damage);
                }
            }
            foreach (GameObject Zomb in Zombie3_all)
            {
                float distanz = Vector3.Distance(this.gameObject.transform.position, Zomb.transform.position);
                if (distanz < 10)
                {
                    Zomb.GetComponent<zombie3_gore>().Explosion_damage(damage);
                }
            }

            foreach (GameObject Zomb in Zombie4_all)
            {
                float distanz = Vector3.Distance(this.gameObject.transform.position, Zomb.transform.position);
                if (distanz < 10)
                {
                    Zomb.GetComponent<zombie4_gore>().Explosion_damage(damage);
                }
            }
            foreach (GameObject Zomb in Zombie5_all)
            {
                float distanz = Vector3.Distance(this.gameObject.transform.position, Zomb.transform.position);
                if (distanz < 10)
                {
                    Zomb.GetComponent<zombie5_gore>().Explosion_damage(damage);
                }
            }
            foreach (GameObject Zomb in Zombie6_all)
            {
                float distanz = Vector3.Distance(this.gameObject.transform.position, Zomb.transform.position);
                if (distanz < 10)
                {
                    Zomb.GetComponent<zombie6_gore>().Explosion_damage(damage);
                }
            }
            foreach (GameObject Zomb in Zombie7_all)
            {
                float distanz = Vector3.Distance(this.gameObject.transform.position, Zomb.transform.position);
                if (distanz < 10)
                {
                    Zomb.GetComponent<zombie7_gore>().Explosion_damage(damage);
                }
            }

            // Removing the mine stops it from detonating again on later contacts.
            Destroy(this.gameObject);
        }
    }
}
