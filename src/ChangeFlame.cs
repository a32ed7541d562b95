/*
 * Moves a flame upward each frame, plays a six-texture animation on its renderer, and burns
 * zombies it touches. Start launches the Flame coroutine, and Update pushes the object half a unit
 * along its local up axis every frame. A trigger hit schedules the flame's removal and checks six
 * pairs of zombie tags. For a matching tag, the owning part gets Burn_damage and loses 10 health.
 */
using UnityEngine;
using System.Collections;

public class ChangeFlame : MonoBehaviour
{
	/// <summary>
	/// Needs at least six entries, because Flame reads indices 0 through 5.
	/// </summary>
	public Texture2D[] FlameProcess;
	/// <summary>
	/// Seconds each texture is shown; six steps give about 6 × delay of life, e.g. delay 0.1 gives
	/// 0.6 seconds.
	/// </summary>
	public float delay;			
	public MeshRenderer FireMaterial;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine(Flame());
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Half a unit per frame in local space, so travel speed depends on frame rate.
		transform.Translate(Vector3.up/2.0f);
	
	}

	public void OnTriggerEnter(Collider other)
	{
		// Scheduled before the tag checks, so any trigger contact, zombie or not, removes the
		// flame after 0.5 seconds.
		Destroy(this.gameObject,0.5f);
		if(other.tag == "zombie1_body" || other.tag == "zombie1_head")
		{
			// The hit collider's Send_to_parent points to the part holding the gore component;
			// each tag block repeats this lookup.
			GameObject zHit = other.GetComponent<Send_to_parent>().Parent_zombie_part;
			zHit.GetComponent<zombie01_gore>().Burn_damage();
			zHit.GetComponent<zombie01_gore>().z_health -= 10;
		}
		if(other.tag == "zombie2_body" || other.tag == "zombie2_head")
		{
			GameObject zHit = other.GetComponent<Send_to_parent>().Parent_zombie_part;
			zHit.GetComponent<zobmie2_gore>().Burn_damage();
			zHit.GetComponent<zobmie2_gore>().z_health -= 10;
		}
		if(other.tag == "zombie3_body" || other.tag == "zombie3_head")
		{
			GameObject zHit = other.GetComponent<Send_to_parent>().Parent_zombie_part;
			zHit.GetComponent<zombie3_gore>().Burn_damage();
			zHit.GetComponent<zombie3_gore>().z_health -= 10;
		}
		if(other.tag == "zombie4_body" || other.tag == "zombie4_head")
		{
			GameObject zHit = other.GetComponent<Send_to_parent>().Parent_zombie_part;
			zHit.GetComponent<zombie4_gore>().Burn_damage();
			zHit.GetComponent<zombie4_gore>().z_health -= 10;
		}
		if(other.tag == "zombie5_body" || other.tag == "zombie5_head")
		{
			GameObject zHit = other.GetComponent<Send_to_parent>().Parent_zombie_part;
			zHit.GetComponent<zombie5_gore>().Burn_damage();
			zHit.GetComponent<zombie5_gore>().z_health -= 10;
		}
		if(other.tag == "zombie6_body" || other.tag == "zombie6_head")
		{
			GameObject zHit = other.GetComponent<Send_to_parent>().Parent_zombie_part;
			zHit.GetComponent<zombie6_gore>().Burn_damage();
			zHit.GetComponent<zombie6_gore>().z_health -= 10;
		}
	}

	IEnumerator Flame()
	{
		FireMaterial.GetComponent<Renderer>().material.mainTexture = FlameProcess[0];
		yield return new WaitForSeconds(delay);
		FireMaterial.GetComponent<Renderer>().material.mainTexture = FlameProcess[1];
		yield return new WaitForSeconds(delay);
		FireMaterial.GetComponent<Renderer>().material.mainTexture = FlameProcess[2];
		yield return new WaitForSeconds(delay);
		FireMaterial.GetComponent<Renderer>().material.mainTexture = FlameProcess[3];
		yield return new WaitForSeconds(delay);
		FireMaterial.GetComponent<Renderer>().material.mainTexture = FlameProcess[4];
		yield return new WaitForSeconds(delay);
		FireMaterial.GetComponent<Renderer>().material.mainTexture = FlameProcess[5];
		yield return new WaitForSeconds(delay);
		// Final removal after the last texture when no trigger has ended the flame first.
		Destroy(this.gameObject,0.005f);
	}
}
