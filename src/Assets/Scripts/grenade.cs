/*
 * Flies a projectile along a curving path and, on its first trigger contact, blows up and deals
 * flat damage to nearby zombies with any of eight tags. Start plays the launch clip at the spawn
 * point. Update moves the grenade along its local up axis by Fly_speed and pitches it by Senkung
 * degrees each frame, so the path bends. OnTriggerEnter spawns Hit_explosion, schedules the
 * grenade's destruction 0.1 s later, then scans the tags in the order zombie1, zombie8, zombie2 to
 * zombie7, each through its own gore component.
 */
using UnityEngine;
using UnityEngine.UI;

public class grenade : MonoBehaviour 
{
	public AudioClip begin_Sound;
	public int damage;
	
	public GameObject Hit_explosion;
	public float Fly_speed;
	public float Senkung;
	
	/// <summary>
	/// These arrays are filled only when the grenade explodes, and any values set in the Inspector
	/// are replaced by the tag search results.
	/// </summary>
	public GameObject[] Zombie1_all;
	public GameObject[] Zombie2_all;
	public GameObject[] Zombie3_all;
	public GameObject[] Zombie4_all;
	public GameObject[] Zombie5_all;
	public GameObject[] Zombie6_all;
	public GameObject[] Zombie7_all;
	public GameObject[] Zombie8_all;
	
	void Start ()
	{
		AudioSource.PlayClipAtPoint(begin_Sound,transform.position);
	}
	
	void Update () 
	{
		//vorwaerts fliegen
		transform.Translate(Vector3.up * Fly_speed);
		//ein wenig absinken lassen
		transform.Rotate(Senkung,0,0);
		
	}
	
	/// <summary>
	/// Set on the first trigger, so further contacts during the 0.1 s before destruction neither
	/// spawn another explosion nor deal damage again.
	/// </summary>
	bool exploded;
	public void OnTriggerEnter(Collider other)
	{
	//nur einmal explodieren
	if(exploded) return;
	exploded = true;
	//Explosion
	Instantiate(Hit_explosion,transform.position,transform.rotation);
	//Grana zerstoeren
	Destroy(this.gameObject,0.1f);
		//damage in der naehe
	Zombie1_all = GameObject.FindGameObjectsWithTag ("zombie1");
	foreach(var zombie in Zombie1_all)
	{
		//distanz
		float distanz = Vector3.Distance(gameObject.transform.position,zombie.transform.position);
		// The range is strictly under 10 units: a zombie 9.9 away takes the full damage value, and
		// one at exactly 10 takes none. Damage does not fall off with distance.
		if(distanz < 10){
			// Each zombie1-tagged object must carry zombie01_gore. If it is missing, GetComponent
			// returns null and the call throws, which skips every later group.
			zombie.GetComponent<zombie01_gore>().Explosion_damage(damage);
		}
	}
	
	
	Zombie8_all = GameObject.FindGameObjectsWithTag ("zombie8");
	foreach(var zombie in Zombie8_all)
	{
		//distanz
		float distanz = Vector3.Distance(gameObject.transform.position,zombie.transform.position);
		if(distanz < 10){
			
			zombie.GetComponent<zombie8_gore>().Explosion_damage(damage);
		}
	}
	
	
	Zombie2_all = GameObject.FindGameObjectsWithTag ("zombie2");
	foreach(var zombie in Zombie2_all)
	{
		
		//distanz
		float distanz = Vector3.Distance(gameObject.transform.position,zombie.transform.position);
		if(distanz < 10){
			zombie.GetComponent<zobmie2_gore>().Explosion_damage(damage);
		}
	}
	
	Zombie3_all = GameObject.FindGameObjectsWithTag ("zombie3");
	foreach(var zombie in Zombie3_all)
	{
		
		//distanz
		float distanz = Vector3.Distance(gameObject.transform.position,zombie.transform.position);
		if(distanz < 10){
			zombie.GetComponent<zombie3_gore>().Explosion_damage(damage);
		}
	}
	
	Zombie4_all = GameObject.FindGameObjectsWithTag ("zombie4");
	foreach(var zombie in Zombie4_all)
	{
		
		//distanz
		float distanz = Vector3.Distance(gameObject.transform.position,zombie.transform.position);
		if(distanz < 10){
			
			zombie.GetComponent<zombie4_gore>().Explosion_damage(damage);
		}
	}
	
	
	Zombie5_all = GameObject.FindGameObjectsWithTag ("zombie5");
	foreach(var zombie in Zombie5_all)
	{
		
		//distanz
		float distanz = Vector3.Distance(gameObject.transform.position,zombie.transform.position);
		if(distanz < 10){
			
			zombie.GetComponent<zombie5_gore>().Explosion_damage(damage);
		}
	}
	Zombie6_all = GameObject.FindGameObjectsWithTag ("zombie6");
	foreach(var zombie in Zombie6_all)
	{
		
		//distanz
		float distanz = Vector3.Distance(gameObject.transform.position,zombie.transform.position);
		if(distanz < 10){
			
			zombie.GetComponent<zombie6_gore>().Explosion_damage(damage);
		}
	}
	Zombie7_all = GameObject.FindGameObjectsWithTag ("zombie7");
	foreach(var zombie in Zombie7_all)
	{
		
		//distanz
		float distanz = Vector3.Distance(gameObject.transform.position,zombie.transform.position);
		if(distanz < 10){
			
			zombie.GetComponent<zombie7_gore>().Explosion_damage(damage);
		}
	}


	}
}
