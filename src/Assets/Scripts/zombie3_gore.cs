/*
 * Turns hits on a zombie into death effects. Head, body and explosion damage subtract from
 * z_health, and the first call that takes it below 1 runs Dead(), removes the walk script,
 * animator and CharacterController, and asks Gore_delete_rig to drop the ragdoll. Depending on the
 * flags, the head bursts, or a severed head or body copy is spawned and its bone rig is reparented
 * onto this zombie's spawn bones. Burn_damage swaps all three skin materials to Burn_Skin and
 * starts the burning coroutine, which keeps taking health until the zombie dies. already_dead,
 * already_burn and died keep each effect from running twice, and every death path drops a random
 * blood decal on the "block" surfaces below.
 */
using UnityEngine;
using System.Collections;
using System;
public class zombie3_gore : MonoBehaviour {
	/// <summary>
	/// Health pool; every damage path subtracts from it and treats any value below 1 (zero or
	/// negative) as dead.
	/// </summary>
	public int z_health;
	public Texture2D Head_blood_alpha;
	public Texture2D Body_blood_alpha;
	public Texture2D cover_Mesh;
	public SkinnedMeshRenderer Zombie_skin_parts;
	public Animator Zombie_animator;
	public AudioClip sound_cut_body;
	public AudioClip sound_cut_Head;
	public AudioClip sound_Head_bust;
	public GameObject Blood_head_bust;
	public GameObject Head_bust_postion_bone;
	public GameObject Body_cut_Blood;
	public GameObject Body_cut_Blood_postion_bone;
	public BoxCollider Head_collider;
	public BoxCollider Body_collider;
	public GameObject Head;
	public GameObject Body;
	public GameObject Head_burn;
	public GameObject Body_burn;
	public GameObject Head_spawn_bone;
	public GameObject Body_spawn_bone;
	/// <summary>
	/// Set by the first killing hit, so later hits only lower z_health without replaying the death
	/// effects.
	/// </summary>
	private bool already_dead;
	
	public GameObject Spawn_blood_decal;
	public GameObject blood_decal;
	/// <summary>
	/// Indexed with Random.Range(0,5), so it needs at least five textures (indices 0 to 4).
	/// </summary>
	public Texture2D[] BLood_Decals;
	
	/// <summary>
	/// Once true, Burn_damage does nothing more, and severed parts use the burnt prefabs and
	/// textures.
	/// </summary>
	private bool already_burn;
	public GameObject player;
	public int Reward_by_killing;
	public int score_by_killing;
	public GameObject zombie_spawn;
	
	private GameObject Bone_in_spawned;
	
	public GameObject Fire;
	public Texture2D Burn_Skin;
	private Coroutine Burn_routin;
	public GameObject[] Each_zombie_bone;
	/// <summary>
	/// Makes Dead() pay out once, whichever of the four death paths reaches it first.
	/// </summary>
	private bool died;
	public AudioSource zombie_sound;

	/// <summary>
	/// The player is looked up by name; Dead() later reads its exp, getScore and load_Cash_value
	/// components, so it must exist when the zombie dies.
	/// </summary>
	public void Start(){
		player = GameObject.Find ("Spieler");
	
	}

	/// <summary>
	/// destroyAble alone bursts the head, destroyAble with cutOff spawns a separate head prefab,
	/// and destroyAble false kills with the head intact. Example: z_health 40 and dmg 50 leave -10,
	/// which is below 1, so this call kills.
	/// </summary>
	public void Head_damage(int dmg, bool destroyAble, bool cutOff)
	{

		z_health -= dmg;

		if(z_health < 1 && already_dead == false) {
			already_dead = true;

			Dead();//Give score & money


			// Material slot 1 is covered on every head kill; slots 0 and 2 get the head blood
			// texture only when the head is destroyed and not burnt.
			Zombie_skin_parts.materials[1].mainTexture = cover_Mesh;
			Destroy(GetComponent<zombie3_walk>());
			if(destroyAble == true) {
				if(already_burn ==false){
					Zombie_skin_parts.materials[0].mainTexture = Head_blood_alpha;
					Zombie_skin_parts.materials[2].mainTexture = Head_blood_alpha;
				}
				
				Destroy(Head_collider);
			}
			
			// Picked once, so every decal spawned by the loop below uses the same texture.
			int Random_Blood = UnityEngine.Random.Range(0,5);
			
			if(destroyAble == true && cutOff == false)
			{
				AudioSource.PlayClipAtPoint(sound_Head_bust , transform.position);
				GameObject Blood_pulver = Instantiate(Blood_head_bust, Head_bust_postion_bone.transform.position, Head_bust_postion_bone.transform.rotation);
				Blood_pulver.transform.parent = Head_bust_postion_bone.transform;
				Blood_pulver.transform.parent = null;
			}
			
			
			if(destroyAble == true && cutOff == true)
			{
				AudioSource.PlayClipAtPoint(sound_cut_Head , transform.position);
				
				GameObject Head_to_spawn;
				
				if(already_burn == true)
				{
					Head_to_spawn = Instantiate(Head_burn, transform.position, transform.rotation);
				}
				else
				{
					Head_to_spawn = Instantiate(Head, transform.position, transform.rotation);
				}
				
				// Each draw lies in 1 to 99999, so the name is a number from 4 to 399996; the Find
				// below addresses the new copy by this name in its path.
				int Random_name1 = UnityEngine.Random.Range(1,100000);
				int Random_name2 = UnityEngine.Random.Range(1,100000);
				int Random_name3 = UnityEngine.Random.Range(1,100000);
				int Random_name4 = UnityEngine.Random.Range(1,100000);
				int Random_name_together = Random_name1+Random_name2+Random_name3+Random_name4;
				
				Head_to_spawn.transform.name = Random_name_together.ToString();
				
				// Takes the head bone out of the spawned copy and hangs it on Head_spawn_bone at a
				// fixed local offset.
				GameObject Head_bone = GameObject.Find(Random_name_together.ToString() +"/zombie_03/Human_001/Bone/Bone_001/Bone_003");
				Head_bone.transform.parent = Head_spawn_bone.transform;
				Head_bone.transform.localPosition = new Vector3(-1.96383f,9.685755E-08f,0);
				
				GameObject Blood_pulver = Instantiate(Blood_head_bust, Head_bust_postion_bone.transform.position, Head_bust_postion_bone.transform.rotation);
				Blood_pulver.transform.parent = Head_bust_postion_bone.transform;
				Blood_pulver.transform.parent = null;

			}
		

			//Disable Humanoid Rigdoll Physics
			GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
			
			Destroy(Zombie_animator);
			Destroy(GetComponent<CharacterController>());
			
			
			
			// Casts from 10 units above the zombie straight down for 10 units, reaching its pivot
			// height, and handles every "block" hit, not just the first.
			RaycastHit[] ray;
			float Height = 10;
			float Length = 10;
			Ray ray2 = new Ray();
			ray2.origin = transform.position+ new Vector3(0,Height,0);
			ray2.direction = Vector3.down;
			
			ray = Physics.RaycastAll(ray2, Length);
			
			foreach(var hit in ray)
			{
				if(hit.collider.tag == "block")
				{
					// The 0.01 lift keeps the decal just above the block surface.
					GameObject Blood_Spawning = Instantiate(blood_decal, hit.point + new Vector3(0,0.01f,0), Spawn_blood_decal.transform.rotation);
					Blood_Spawning.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
				}
			}
			
		}
		
	}

	/// <summary>
	/// Unlike Head_damage, every kill here removes Body_collider, and the body is split off only
	/// when both destroyAble and cutOff are true.
	/// </summary>
	public void body_damage(int dmg, bool destroyAble, bool cutOff) {
		z_health -= dmg;

		if(z_health < 1 && already_dead == false) {
				Dead();//Give score & money

			already_dead = true;
			Destroy(GetComponent<zombie3_walk>());
			
			//Disable Humanoid Rigdoll Physics
			GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
			
			
			int Random_Blood = UnityEngine.Random.Range(0,5);
			

			Destroy(Body_collider);
			Destroy(Zombie_animator);
			Destroy(GetComponent<CharacterController>());
			
			//Disable Humanoid Rigdoll Physics
			GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
			
			
			if(destroyAble == true && cutOff == true){
				AudioSource.PlayClipAtPoint(sound_cut_body , transform.position);
				
				
				GameObject Blood_pulver = Instantiate(Body_cut_Blood, Body_cut_Blood_postion_bone.transform.position, Body_cut_Blood_postion_bone.transform.rotation);
				Blood_pulver.transform.parent = Body_cut_Blood_postion_bone.transform;
				Blood_pulver.transform.parent = null;


				// Slots 0 and 1 are covered; slot 2 gets the body blood texture or Burn_Skin
				// depending on already_burn.
				Zombie_skin_parts.materials[0].mainTexture = cover_Mesh;
				Zombie_skin_parts.materials[1].mainTexture = cover_Mesh;

				if(already_burn ==false){
					Zombie_skin_parts.materials[2].mainTexture = Body_blood_alpha;
					
					GameObject Body_spawned = Instantiate(Body, transform.position, transform.rotation);
								
					// These draws cover 1 to 99999, 1 to 999, 1 to 99999 and 1 to 9999, so the
					// names range from 4 to 210996.
					int Random_name1 =  UnityEngine.Random.Range(1,100000);
					int Random_name2 =  UnityEngine.Random.Range(1,1000);
					int Random_name3 =  UnityEngine.Random.Range(1,100000);
					int Random_name4 =  UnityEngine.Random.Range(1,10000);
					int Random_name_together = Random_name1+Random_name2+Random_name3+Random_name4;
					
					Body_spawned.transform.name = Random_name_together.ToString();
					
					// The copy's whole bone root is moved under Body_spawn_bone with a fixed
					// offset and rotation.
					Bone_in_spawned = GameObject.Find(Random_name_together.ToString() +"/zombie_03/Human_001/Bone");
					Bone_in_spawned.transform.parent = Body_spawn_bone.transform;
					Bone_in_spawned.transform.localPosition = new Vector3(0.6312829f,0,-0.05674219f);
					Bone_in_spawned.transform.localEulerAngles= new Vector3(90.00001f,0,-164.198f);
				}
				else{
					Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;
					
					GameObject Body_spawned = Instantiate(Body_burn, transform.position, transform.rotation);
					
					int Random_name1 = UnityEngine.Random.Range(1,100000);
					int Random_name2 = UnityEngine.Random.Range(1,1000);
					int Random_name3 = UnityEngine.Random.Range(1,100000);
					int Random_name4 = UnityEngine.Random.Range(1,10000);
					int Random_name_together = Random_name1+Random_name2+Random_name3+Random_name4;
					
					Body_spawned.transform.name = Random_name_together.ToString();

					Bone_in_spawned = GameObject.Find(Random_name_together.ToString() +"/zombie_03/Human_001/Bone");
					Bone_in_spawned.transform.parent = Body_spawn_bone.transform;
					Bone_in_spawned.transform.localPosition = new Vector3(0.6312829f,0,-0.05674219f);
					Bone_in_spawned.transform.localEulerAngles= new Vector3(90.00001f,0,-164.198f);
				
					

			}
				
			}
			
			RaycastHit[] ray;
			float Height = 10;
			float Length = 10;
			Ray ray2 = new Ray();
			ray2.origin = transform.position+ new Vector3(0,Height,0);
			ray2.direction = Vector3.down;
			
			ray = Physics.RaycastAll(ray2, Length);
			
			foreach(var hit in ray)
			{
				if(hit.collider.tag == "block")
				{
					GameObject Blood_Spawning = Instantiate(blood_decal, hit.point + new Vector3(0,0.01f,0), Spawn_blood_decal.transform.rotation);
					Blood_Spawning.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
				}
			}
			

			
		}
	}
	
	/// <summary>
	/// Deals no damage itself; the burning coroutine it starts does. Repeat calls are ignored once
	/// already_burn is set, even after death.
	/// </summary>
	public void Burn_damage()
	{	
		if(already_burn == false) {
			already_burn = true;
			
			
			Burn_routin = StartCoroutine(burning());
			
			Zombie_skin_parts.materials[0].mainTexture = Burn_Skin;
			Zombie_skin_parts.materials[1].mainTexture = Burn_Skin;
			Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;
			
			int Random_Blood = UnityEngine.Random.Range(0,5);
			
			RaycastHit[] ray;
			float Height = 10;
			float Length = 10;
			Ray ray2 = new Ray();
			ray2.origin = transform.position+ new Vector3(0,Height,0);
			ray2.direction = Vector3.down;
			ray = Physics.RaycastAll(ray2, Length);
			
			foreach(var hit in ray) {
				if(hit.collider.tag == "block") {
					GameObject Blood_Spawning = Instantiate(blood_decal, hit.point + new Vector3(0,0.01f,0), Spawn_blood_decal.transform.rotation);
					Blood_Spawning.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
					// Burn decals are scaled to 70% of the prefab size, against 150% for
					// explosions and burning ticks.
					Blood_Spawning.transform.localScale *= 0.7f;
				}
			}


			Fire.SetActive(true);
		}
		
	}

	/// <summary>
	/// Takes no cut flags: any kill here burns the skin, scatters the limbs, removes the body
	/// collider and lights Fire.
	/// </summary>
	public void Explosion_damage(int dmg)
	{
		z_health -= dmg;

		if(z_health < 1 && already_dead == false) {
			already_dead = true;
			Dead();//Give score & money

			int Random_Blood = UnityEngine.Random.Range(0,5);
			
			RaycastHit[] ray;
			float Height = 10;
			float Length = 10;
			Ray ray2 = new Ray();
			ray2.origin = transform.position+ new Vector3(0,Height,0);
			ray2.direction = Vector3.down;
			ray = Physics.RaycastAll(ray2, Length);
			
			foreach(var hit in ray)
			{
				if(hit.collider.tag == "block")
				{
					GameObject Blood_Spawning = Instantiate(blood_decal, hit.point + new Vector3(0,0.01f,0), Spawn_blood_decal.transform.rotation);
					Blood_Spawning.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
					Blood_Spawning.transform.localScale *= 1.5f;
				}
			}
			
			
			GameObject Blood_pulver = Instantiate(Body_cut_Blood, Body_cut_Blood_postion_bone.transform.position, Body_cut_Blood_postion_bone.transform.rotation);
			
			// The body-cut effect is spawned at five times its scale.
			Blood_pulver.transform.localScale *= 5;
			
			Blood_pulver.transform.parent = Body_cut_Blood_postion_bone.transform;
			Blood_pulver.transform.parent = null;
		
			Zombie_skin_parts.materials[0].mainTexture = Burn_Skin;
			Zombie_skin_parts.materials[1].mainTexture = Burn_Skin;
			Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;
			
			
			
			//Remove bone parent to not destory cut off body
			foreach(GameObject Bone in Each_zombie_bone)
			{
				// Every other bone is detached from the hierarchy and loses its joint. Bones whose
				// joint matches this object's own, and the ones named Bone and Bone_001, stay
				// attached.
				if(Bone.GetComponent<CharacterJoint>() != GetComponent<CharacterJoint>() && Bone.name != "Bone" && Bone.name != "Bone_001")
				{
					Bone.transform.parent = null;
					Destroy(Bone.GetComponent<CharacterJoint>());
				}
			}
	
			Destroy(Zombie_animator);
			Destroy(GetComponent<CharacterController>());
			Destroy(Body_collider);
			Destroy(GetComponent<zombie3_walk>());
			
			//Disable Humanoid Rigdoll Physics
			GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
			
			Fire.SetActive(true);
			
		}
	}
	
	/// <summary>
	/// Ticks every 2 seconds: each pass takes 25 health, spills a decal and then restarts itself.
	/// Example: z_health 60 drops to 35, then 10, then -15 on the third tick, about 6 seconds after
	/// ignition, which kills. Once already_dead is set, the next pass exits.
	/// </summary>
	IEnumerator burning()
	{
		yield return new WaitForSeconds(2);
		if(already_dead) yield break;
		z_health -= 25;
		
		
		int Random_Blood = UnityEngine.Random.Range(0,5);
		
		RaycastHit[] ray;
		float Height = 10;
		float Length = 10;
		Ray ray2 = new Ray();
		ray2.origin = transform.position+ new Vector3(0,Height,0);
		ray2.direction = Vector3.down;
		ray = Physics.RaycastAll(ray2, Length);
		
		foreach(var hit in ray)
		{
			if(hit.collider.tag == "block")
			{
				GameObject Blood_Spawning = Instantiate(blood_decal, hit.point + new Vector3(0,0.01f,0), Spawn_blood_decal.transform.rotation);
				Blood_Spawning.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
				Blood_Spawning.transform.localScale *= 1.5f;
			}
		}
		
		if(z_health < 1)
		{
			Dead();//Give score & money
			already_dead = true;

			//Destroy humnanoid rigdoll
							
			Destroy(Zombie_animator);
			Destroy(GetComponent<CharacterController>());
			Destroy(Body_collider);
			Destroy(GetComponent<zombie3_walk>());
			
			
			//Disable Humanoid Rigdoll Physics
			GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();

			}
		StopCoroutine(Burn_routin);
		Burn_routin = StartCoroutine(burning());	
	}

	/// <summary>
	/// Adds score_by_killing to both the "exp" and "score" PlayerPrefs keys and Reward_by_killing
	/// to "money". It then tells the spawner there is one fewer active zombie and one fewer left in
	/// the wave, and refreshes the player's level, score and cash displays.
	/// </summary>
	private void Dead() {
		//Cash
		//Score
		//Exp
		if(!died) {

			died = true;
			//Give exp
			int money_exp = PlayerPrefs.GetInt("exp");
			
			int money_exp_ended = money_exp + score_by_killing;
			
			PlayerPrefs.SetInt("exp", money_exp_ended);
			
			
			//Give point
			int score_safe = PlayerPrefs.GetInt("score");
			score_safe += score_by_killing;
			PlayerPrefs.SetInt("score", score_safe);
			
			//Give Cash reward
			int money_safe = PlayerPrefs.GetInt("money");
			
			money_safe += Reward_by_killing;
			
			PlayerPrefs.SetInt("money", money_safe);
			
			Destroy(zombie_sound);
			player.GetComponent<exp>().update_level();
			
			zombie_spawn.GetComponent<Zombie_spawn>().Active_zombies_map -= 1;
			
			//Update amount of killing this wave
			zombie_spawn.GetComponent<Zombie_spawn>().enemys_to_kill_in_wave -= 1;
			
			player.GetComponent<getScore>().UpdateScore();
			
			player.GetComponent<load_Cash_value>().Update_Cash_sign();
		}
	}
}
