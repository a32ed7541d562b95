/*
 * Damages zombies that touch this trigger collider. On contact with one of eight body tags it
 * spawns a blood effect, swaps the spike to the bloody texture, damages the zombie and counts down
 * the spike's remaining uses. The hit body collider carries a Send_to_parent component whose
 * Parent_zombie_part points at the object holding the gore script, so the collider touched and the
 * object damaged are different. Each tag maps to its own gore component type; the eight blocks are
 * otherwise identical.
 */
using UnityEngine;
public class spikes_impact : MonoBehaviour {
   public GameObject Blood_bust;
	 public Texture2D Bloody_spikes;
	 public int damage;
	 /// <summary>
	 /// Remaining hits before the spike destroys itself; decremented once per zombie contact.
	 /// </summary>
	 public int spike_live_cout;
   public void OnTriggerEnter(Collider other) {
	    if(other.tag == "zombie8_body")
        {
            // The effect spawns at the spike's position, not at the contact point, and its spawn
            // rotation is then overwritten by a fixed Euler angle whatever the spike's
            // orientation.
            GameObject myObject = Instantiate(Blood_bust, transform.position, transform.rotation);
            myObject.transform.eulerAngles = new Vector3(27, -77, -90);
            // Assigning through material gives this renderer its own material instance, so only
            // this spike turns bloody, and it stays bloody afterwards.
            GetComponent<MeshRenderer>().material.mainTexture = Bloody_spikes;
            spike_live_cout -= 1;
            // Needs a Send_to_parent on the touched collider and a zombie8_gore on the object it
            // references; the two false flags are the same for every tag.
            GameObject Parent_zombie = other.GetComponent<Send_to_parent>().Parent_zombie_part;
            Parent_zombie.GetComponent<zombie8_gore>().body_damage(damage, false, false);
            // Equality test: with spike_live_cout set to 3, the third hit destroys the spike.
            // Destroy takes effect after this frame, so the tag checks below still run, but tags
            // are distinct and none of them can match.
            if (spike_live_cout == 0)
            {
                Destroy(gameObject);
            }
        }

        // Same handling as above, dispatching to zombie01_gore.
        if (other.tag == "zombie1_body")
        {
            GameObject myObject = Instantiate(Blood_bust, transform.position, transform.rotation);
            myObject.transform.eulerAngles = new Vector3(27, -77, -90);
            GetComponent<MeshRenderer>().material.mainTexture = Bloody_spikes;
            spike_live_cout -= 1;
            GameObject Parent_zombie = other.GetComponent<Send_to_parent>().Parent_zombie_part;
            Parent_zombie.GetComponent<zombie01_gore>().body_damage(damage, false, false);
            if (spike_live_cout == 0)
            {
                Destroy(gameObject);
            }
        }
        if (other.tag == "zombie2_body")
        {
            GameObject myObject = Instantiate(Blood_bust, transform.position, transform.rotation);
            myObject.transform.eulerAngles = new Vector3(27, -77, -90);
            GetComponent<MeshRenderer>().material.mainTexture = Bloody_spikes;
            spike_live_cout -= 1;
            GameObject Parent_zombie = other.GetComponent<Send_to_parent>().Parent_zombie_part;
            // This tag dispatches to zobmie2_gore.
            Parent_zombie.GetComponent<zobmie2_gore>().body_damage(damage, false, false);
            if (spike_live_cout == 0)
            {
                Destroy(gameObject);
            }
        }

        if (other.tag == "zombie3_body")
        {
            GameObject myObject = Instantiate(Blood_bust, transform.position, transform.rotation);
            myObject.transform.eulerAngles = new Vector3(27, -77, -90);
            GetComponent<MeshRenderer>().material.mainTexture = Bloody_spikes;
            spike_live_cout -= 1;
            GameObject Parent_zombie = other.GetComponent<Send_to_parent>().Parent_zombie_part;
            // Same sequence for zombie3, with damage going to zombie3_gore.
            Parent_zombie.GetComponent<zombie3_gore>().body_damage(damage, false, false);
            if (spike_live_cout == 0)
            {
                Destroy(gameObject);
            }
        }
        if (other.tag == "zombie4_body")
        {
            GameObject myObject = Instantiate(Blood_bust, transform.position, transform.rotation);
            myObject.transform.eulerAngles = new Vector3(27, -77, -90);
            GetComponent<MeshRenderer>().material.mainTexture = Bloody_spikes;
            spike_live_cout -= 1;
            GameObject Parent_zombie = other.GetComponent<Send_to_parent>().Parent_zombie_part;
            Parent_zombie.GetComponent<zombie4_gore>().body_damage(damage, false, false);
            if (spike_live_cout == 0)
            {
                Destroy(gameObject);
            }
        }
        if (other.tag == "zombie5_body")
        {
            GameObject myObject = Instantiate(Blood_bust, transform.position, transform.rotation);
            myObject.transform.eulerAngles = new Vector3(27, -77, -90);
            GetComponent<MeshRenderer>().material.mainTexture = Bloody_spikes;
            spike_live_cout -= 1;
            GameObject Parent_zombie = other.GetComponent<Send_to_parent>().Parent_zombie_part;
            // Same sequence for zombie5, with damage going to zombie5_gore.
            Parent_zombie.GetComponent<zombie5_gore>().body_damage(damage, false, false);
            if (spike_live_cout == 0)
            {
                Destroy(gameObject);
            }
        }
        if (other.tag == "zombie6_body")
        {
            GameObject myObject = Instantiate(Blood_bust, transform.position, transform.rotation);
            myObject.transform.eulerAngles = new Vector3(27, -77, -90);
            GetComponent<MeshRenderer>().material.mainTexture = Bloody_spikes;
            spike_live_cout -= 1;
            GameObject Parent_zombie = other.GetComponent<Send_to_parent>().Parent_zombie_part;
            Parent_zombie.GetComponent<zombie6_gore>().body_damage(damage, false, false);
            if (spike_live_cout == 0)
            {
                Destroy(gameObject);
            }
        }
        if (other.tag == "zombie7_body")
        {
            GameObject myObject = Instantiate(Blood_bust, transform.position, transform.rotation);
            myObject.transform.eulerAngles = new Vector3(27, -77, -90);
            GetComponent<MeshRenderer>().material.mainTexture = Bloody_spikes;
            spike_live_cout -= 1;
            GameObject Parent_zombie = other.GetComponent<Send_to_parent>().Parent_zombie_part;
            // Last tag, zombie7, damages zombie7_gore; a collider with any other tag leaves the
            // spike unchanged.
            Parent_zombie.GetComponent<zombie7_gore>().body_damage(damage, false, false);
            if (spike_live_cout == 0)
            {
                Destroy(gameObject);
            }
        }
    }
}
