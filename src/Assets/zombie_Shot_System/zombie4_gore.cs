/*
 * Tracks one zombie's health and turns its death into gore. Head, body and explosion hits subtract
 * damage, and once health falls below 1 the already_dead flag lets the death sequence run only
 * once. That sequence pays the reward through Dead, removes the animator, CharacterController and
 * walk script, and hands the ragdoll to Gore_delete_rig. It also swaps skin textures, spawns
 * severed-part prefabs and blood effects, and drops a floor decal found by a downward raycast.
 * Burn_damage sets a burn state that changes which prefabs and textures a later death uses, and it
 * starts a coroutine that deals 25 damage every two seconds until the zombie dies.
 */
using UnityEngine;
using System.Collections;

public class zombie4_gore : MonoBehaviour {

	/// <summary>
	/// Below 1 counts as dead: every damage path tests z_health &lt; 1, so 0 and negative values
	/// both kill.
	/// </summary>
	public int z_health;

	//-------Get_Blood texture
	public Texture2D Head_blood_alpha;
	public Texture2D Body_blood_alpha;
	public Texture2D cover_Mesh;

	//--------Get Mesh & Animator--------
	public SkinnedMeshRenderer Zombie_skin_parts;
	public Animator Zombie_animator;

	//------- Audio-file force feedback ---------
	public AudioClip sound_cut_body;
	public AudioClip sound_cut_Head;
	public AudioClip sound_Head_bust;
	
	//--------Instantiate Blood-Effects--------
	public GameObject Blood_head_bust;
	public GameObject Head_bust_postion_bone;
	public GameObject Body_cut_Blood;
	public GameObject Body_cut_Blood_postion_bone;

	//---------body parts to block gun shoots-----------
	public BoxCollider Head_collider;
	public BoxCollider Body_collider;

	//---------Bodyparts-----------
	public GameObject Head;
	public GameObject Body;
	public GameObject Head_burn;
	public GameObject Body_burn;

	//--------Spawn spots--------
	public GameObject Head_spawn_bone;
	public GameObject Body_spawn_bone;

	//--------Spawn blood on Floor--------
	bool already_dead;
	public GameObject Spawn_blood_decal;
	public GameObject blood_decal;
	
	/// <summary>
	/// Indexed with Random.Range(0,5), which yields 0 to 4, so this array needs at least five
	/// entries.
	/// </summary>
	public Texture2D[] BLood_Decals;
	
	//--------Burn control--------
	bool already_burn;
	/// <summary>
	/// Replaced in Start by a scene lookup; Dead reads it to refresh the player's level, score and
	/// cash displays.
	/// </summary>
	public GameObject player;
	public int Reward_by_killing;
	public int score_by_killing;
	/// <summary>
	/// Must hold a Zombie_spawn component, whose live and per-wave counters Dead decrements.
	/// </summary>
	public GameObject zombie_spawn;

	GameObject myHead;
	GameObject Bone_in_Body;

	public GameObject Fire;
	public Texture2D Burn_Skin;

	/// <summary>
	/// Holds the running burning coroutine so each tick can stop its own handle before starting the
	/// next one.
	/// </summary>
	Coroutine Burn_routin;

	/// <summary>
	/// Only used by Explosion_damage, which detaches these bones from each other.
	/// </summary>
	public GameObject[] Each_zombie_bone;

	/// <summary>
	/// Separate from already_dead: it only guards the reward in Dead, so a zombie pays out once
	/// even when several damage paths reach Dead.
	/// </summary>
	bool died=false;

	//--------Add Sound-----------
	public AudioSource zombie_sound;
	


	
	public void Start()
	{
		//--------player object must be named "Spieler"
		player = GameObject.Find("Spieler");
	}


	/// <summary>
	/// destroyAble allows the head to be removed; cutOff then chooses between a severed head prefab
	/// (true) and a burst with no prefab (false).
	/// </summary>
	public void Head_damage(int dmg,bool destroyAble,bool cutOff)
	{

		//--------reduce health

		z_health -= dmg;

		if(z_health < 1)
		{
			// Further hits after death still lower z_health but skip this block, so nothing is
			// spawned twice.
			if(!already_dead)
			{
				already_dead=true;

				Dead();

				//-------Change Skin
				Zombie_skin_parts.materials[2].mainTexture = cover_Mesh;
				
				//-------Kill zombie
				Destroy(GetComponent<zombie4_walk>());

				//--------If Enemy has head

				if(destroyAble==true)
				{
					//--------arterys--------
					if(!already_burn)
					{
						// Skipped when burning so the blood textures don't overwrite the Burn_Skin
						// set by Burn_damage.
						Zombie_skin_parts.materials[0].mainTexture = Head_blood_alpha;
						Zombie_skin_parts.materials[1].mainTexture = Head_blood_alpha;
					}
					
					//--------disable hit area
					Destroy(Head_collider);
				}
				
				// Drawn once per death so every decal spawned by this death shares one texture.
				int Blood_decal_random = Random.Range(0,5);
				
				//--------erase head---------
				if(destroyAble==true && cutOff==false)
				{
					AudioSource.PlayClipAtPoint(sound_Head_bust , transform.position);
					
					GameObject Blood_bust = Instantiate(Blood_head_bust,Head_bust_postion_bone.transform.position,Head_bust_postion_bone.transform.rotation);
					Blood_bust.transform.parent = Head_bust_postion_bone.transform;
					// Setting the parent and then clearing it keeps the world pose, so the effect
					// ends up at the bone's position with no parent.
					Blood_bust.transform.parent = null;
					
				}
				
				//--------cut head--------
				if(destroyAble==true && cutOff==true)
				{
					
					AudioSource.PlayClipAtPoint(sound_cut_Head , transform.position);

					//--------Spawn cut Head--------
					if(already_burn)
					{
						// A burning zombie drops the burnt head variant, so the severed head
						// matches the burnt skin.
						myHead=Instantiate(Head_burn,transform.position,transform.rotation);
						
					}else
					{
						myHead=Instantiate(Head,transform.position,transform.rotation);
					}


					//--------Rename head------
					int i1 = Random.Range(1, 100000);
					int i2 = Random.Range(1, 100000);
					int i3 = Random.Range(1, 100000);
					int i4 = Random.Range(1, 100000);

					// Four draws from 1 to 99999 sum to a value between 4 and 399996, which
					// becomes the spawned head's name.
					int final_number = (i1+i2+i3+i4);
					
					myHead.transform.name = final_number.ToString();

					//-------Parent head to bone------
					GameObject bone_of_head = GameObject.Find(final_number.ToString()+"/zombie_04/Human_001/Bone/Bone_001/Bone_003");

					// The path lookup only resolves if the spawned prefab keeps the
					// zombie_04/Human_001/Bone/Bone_001/Bone_003 hierarchy under the new name; the
					// found bone is then moved under Head_spawn_bone.
					bone_of_head.transform.parent = Head_spawn_bone.transform;
					// Places the head bone at a fixed local offset under Head_spawn_bone.
					bone_of_head.transform.localPosition= new Vector3(-1.96383f,1.157292e-07f,0);

					//--------head cut Blood--------
					GameObject Blood_cut_head = Instantiate(Blood_head_bust,Head_bust_postion_bone.transform.position,Head_bust_postion_bone.transform.rotation);
					Blood_cut_head.transform.parent = Head_bust_postion_bone.transform;
					Blood_cut_head.transform.parent = null;
					
					
				}
				
				//--------remove ragdoll components-------

				GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
				
				//-------Remove animation
				Destroy(Zombie_animator);

				
				//-------Remove walk---------
				Destroy(GetComponent<CharacterController>());

				
				//----------------------SPAWN BLOOD------------------------
				//Spawn blood on the floor
				//detect terain
				Ray ray = new Ray();
				ray.origin = transform.position + new Vector3(0, 10, 0);
				ray.direction = Vector3.down;
				// The ray starts 10 units above the zombie and is 10 long, so it reaches down
				// exactly to the zombie's pivot height.
				RaycastHit[] hits = Physics.RaycastAll(ray, 10);
				
				foreach (RaycastHit hit_ran in hits) 
				{
					// Only colliders tagged "block" get a decal; if several block colliders lie on
					// the ray, each one gets its own decal.
					if (hit_ran.collider.tag == "block") 
					{

						// Raised 0.01 above the hit point so the decal sits just above the surface
						// it lands on.
						GameObject blood_terrain_decal = Instantiate(blood_decal, hit_ran.point + new Vector3(0,0.01f,0), Spawn_blood_decal.transform.rotation);
						
						blood_terrain_decal.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Blood_decal_random];
						
					}
				}
				
				//-------Stop walking frawards player
				GetComponent<zombie4_walk>().killed=true;
			}
		}
	}
		

	/// <summary>
	/// Same death guard as Head_damage; only a cut (destroyAble and cutOff both true) spawns a
	/// separate body part.
	/// </summary>
	public void body_damage(int dmg,bool destroyAble,bool cutOff)
	{
		//-------reduce zombie healt --------
		z_health -= dmg;

		//--------kill Zombie--------
		if(z_health < 1)
		{
			if(!already_dead)
			{
			
				//-------Stop walk
				already_dead=true;
				// This runs before Destroy below; Unity removes components at the end of the
				// frame, so the flag is written while the script still exists.
				GetComponent<zombie4_walk>().killed=true;
				Dead();
				Destroy(GetComponent<zombie4_walk>());
				GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
				
				//-------change Randomness_Blood
				int Blood_decal_random = Random.Range(0,5);
				
				//-------destroy main body for blusting
				Destroy(Body_collider);
				
				//-------delete Animation
				Destroy(Zombie_animator);
				
				//-------Destroy walkability
				Destroy(GetComponent<CharacterController>());
				
				//-------delete Gore
				this.GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
				
				//-------cut body
				if(destroyAble == true &&  cutOff == true)
				{
					//-------play sound 
					AudioSource.PlayClipAtPoint(sound_cut_body , transform.position);
					
					//-------Surprise cut
					GameObject cuted_body_effect =Instantiate(Body_cut_Blood,Body_cut_Blood_postion_bone.transform.position, Body_cut_Blood_postion_bone.transform.rotation);
					cuted_body_effect.transform.parent = Body_cut_Blood_postion_bone.transform;
					cuted_body_effect.transform.parent = null;
					
					//-------set skins
					Zombie_skin_parts.materials[0].mainTexture = cover_Mesh;
					Zombie_skin_parts.materials[2].mainTexture = cover_Mesh;
					
					// An unburned cut spawns the Body prefab with blood textures; a burned cut
					// uses Body_burn and Burn_Skin instead.
					if(!already_burn)
					{
						Zombie_skin_parts.materials[1].mainTexture = Body_blood_alpha;

						GameObject cuted_main = Instantiate(Body,transform.position,transform.rotation);
						
						int i1 = Random.Range(1, 100000);
						// The ranges differ from the head's: the sum runs from 4 to 210996.
						int i2 = Random.Range(1, 1000);
						int i3 = Random.Range(1, 100000);
						int i4 = Random.Range(1, 10000);
						
						int final_number = (i1+i2+i3+i4);
						
						cuted_main.transform.name = final_number.ToString();

						//-------parent to boones	
						Bone_in_Body = GameObject.Find(final_number.ToString()+"/zombie_04/Human_001/Bone");
						
						Bone_in_Body.transform.parent = Body_spawn_bone.transform;
						Bone_in_Body.transform.localPosition = new Vector3(0.28f,0,-0.54f);
						Bone_in_Body.transform.localEulerAngles =  new Vector3(90.00001f,0.0f,-100.00001f); 
						// Clearing the parent keeps the bone's world pose, so it ends up placed by
						// Body_spawn_bone but no longer attached to it.
						Bone_in_Body.transform.parent = null;
						
					
					}else
					{
						//-------------burning dear Zombie---------------

						//-------get burn texture

						Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;
						
						//-------Spawn body
						GameObject cuted_main2 = Instantiate(Body_burn,transform.position,transform.rotation);
						
						
						
						int i1 = Random.Range(1, 100000);
						int i2 = Random.Range(1, 1000);
						int i3 = Random.Range(1, 100000);
						int i4 = Random.Range(1, 10000);
						
						int final_number = (i1+i2+i3+i4);
						
						cuted_main2.transform.name = final_number.ToString();

						//--------parent to bone--------
						Bone_in_Body = GameObject.Find(final_number.ToString()+"/zombie_04/Human_001/Bone");
						// Unlike the unburned branch, this bone stays parented under
						// Body_spawn_bone.
						Bone_in_Body.transform.parent = Body_spawn_bone.transform;
						Bone_in_Body.transform.localPosition = new Vector3(0.6312829f,0,-0.05674219f);
						Bone_in_Body.transform.localEulerAngles =  new Vector3(90.00001f,0.0f,-90.00001f); 
						
						
					}
					
				}
				

				//----------------------SPAWN BLOOD------------------------
				//Spawn blood on the floor
				//detect terain
				Ray ray = new Ray();
				ray.origin = transform.position + new Vector3(0, 10, 0);
				ray.direction = Vector3.down;
				RaycastHit[] hits = Physics.RaycastAll(ray, 10);
				
				foreach (RaycastHit hit_ran in hits) 
				{
					if (hit_ran.collider.tag == "block") 
					{
						
						//-------spawn coorect decal
						GameObject blood_terrain_decal = Instantiate(blood_decal, hit_ran.point + new Vector3(0,0.01f,0), Spawn_blood_decal.transform.rotation);
						
						blood_terrain_decal.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Blood_decal_random];
						
					}
				}
				
			}
		}
		
	}


	/// <summary>
	/// Deals no direct damage; it only starts the timed burn, and the already_burn flag makes later
	/// calls do nothing.
	/// </summary>
	public void Burn_damage()
	{

		//-------if allready set on fire--------
		
		if(already_burn)
		{
			// A second fire hit returns here, so only one burning loop runs per zombie.
			return;
		}

		//-------set fire state ---------
		
		already_burn = true;

		//-------start Burn Loop

		Burn_routin = StartCoroutine(burning());

		Zombie_skin_parts.materials[0].mainTexture = Burn_Skin;
		Zombie_skin_parts.materials[1].mainTexture = Burn_Skin;
		Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;


		//--------BLOOD ON FLOOR--------
		//Spawn blood on the floor
		//--------detect terain------

		int Blood_decal_random = Random.Range(0,5);
		
		// BLOOD ON GROUND--->>>

		Ray ray = new Ray();
		ray.origin = transform.position + new Vector3(0, 10, 0);
		ray.direction = Vector3.down;
		RaycastHit[] hits = Physics.RaycastAll(ray, 10);
		
		foreach (RaycastHit hit_ran in hits) 
		{
			if (hit_ran.collider.tag == "block") 
			{

				//-------put decal down -------
				GameObject blood_terrain_decal = Instantiate(blood_decal, hit_ran.point + new Vector3(0,0.01f,0), Spawn_blood_decal.transform.rotation);
				
				blood_terrain_decal.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Blood_decal_random];
				
			}
		}

		//-------Set on fire--------
		Fire.SetActive(true); 

	}

	public void Explosion_damage(int dmg)
	{

		//--------reduce healt------
		z_health -= dmg;
		
		// Health and the dead flag are checked together, so an explosion hitting an already dead
		// zombie only lowers z_health.
		if(z_health < 1 && !already_dead)
		{
			//--------kill him--------
			already_dead=true;
			Dead();

			//-------change Randomness_Blood
			int Random_Blood = Random.Range(0,5);
		
		
	
			//--------BLOOD ON FLOOR--------
			//Spawn blood on the floor
			//--------detect terain------
			Ray ray = new Ray();
			ray.origin = transform.position + new Vector3(0, 10, 0);
			ray.direction = Vector3.down;
			RaycastHit[] hits = Physics.RaycastAll(ray, 10);
			
			foreach (RaycastHit hit_ran in hits) 
			{
				if (hit_ran.collider.tag == "block") 
				{

					//-------Apply for blood decal
					GameObject blood_terrain_decal = Instantiate(blood_decal, hit_ran.point + new Vector3(0,0.01f,0), Spawn_blood_decal.transform.rotation);
					
					blood_terrain_decal.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
					
				}
			}


			
			//-------Exploshion gore--------
			GameObject blood_particle_explosion =Instantiate(Body_cut_Blood,Body_cut_Blood_postion_bone.transform.position, Body_cut_Blood_postion_bone.transform.rotation);
			
			// The usual cut-blood effect, scaled up five times for the blast.
			blood_particle_explosion.transform.localScale = blood_particle_explosion.transform.localScale * 5.0f ;
			
			blood_particle_explosion.transform.parent = Body_cut_Blood_postion_bone.transform;
			blood_particle_explosion.transform.parent = null;
			
			//-------Texture Zombie--------
			Zombie_skin_parts.materials[0].mainTexture = Burn_Skin;
			// The explosion always applies the burn skin, even if the zombie never burned.
			Zombie_skin_parts.materials[1].mainTexture = Burn_Skin;
			Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;
			
			//-------disconect zombie--------
			foreach (GameObject each_bone  in Each_zombie_bone) 
			{
				
				//-------break connection--------
				if(each_bone.GetComponent<CharacterJoint>() != GetComponent<CharacterJoint>() &&  each_bone.name != "Bone" &&  each_bone.name != "Bone_001")
				{
					
					// Bones whose CharacterJoint matches this object's own joint, and bones named
					// "Bone" or "Bone_001", are left attached; every other listed bone loses its
					// parent and joint.
					each_bone.transform.parent = null;
					Destroy(each_bone.GetComponent<CharacterJoint>());
				}
			}
			
			//-------Destroy collision--------
			Destroy(Zombie_animator);
			Destroy(GetComponent<CharacterController>());
			Destroy(Body_collider);
			Destroy(GetComponent<zombie4_walk>());
			GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
			
			//-------Set on fire--------
			Fire.SetActive(true); 
			
		}
		
	}

	//--------add little bit burnedHealth all 2 second ------
	IEnumerator burning()
	{

		// Each tick waits first, so the first 25 damage lands two seconds after ignition. For
		// example, with 60 health the values go 35, 10, then -15, so the zombie dies on the third
		// tick, about six seconds in.
		yield return new WaitForSeconds(2f);
		// Ends the loop once any path has killed the zombie, including a previous tick of this
		// coroutine.
		if(already_dead) yield break;

		//-------health -25-------
		z_health -=25;

		//--------Spawn some random gore on floor--------
		int Random_Blood = Random.Range(0,5);
		
		//--------BLOOD ON FLOOR--------
		//Spawn blood on the floor
		//--------detect terain------
		Ray ray = new Ray();
		ray.origin = transform.position + new Vector3(0, 10, 0);
		ray.direction = Vector3.down;
		RaycastHit[] hits = Physics.RaycastAll(ray, 10);
		
		foreach (RaycastHit hit_ran in hits) 
		{
			if (hit_ran.collider.tag == "block") 
			{
				//-------Set Blood decal--------
				GameObject blood_terrain_decal = Instantiate(blood_decal, hit_ran.point + new Vector3(0,0.01f,0), Spawn_blood_decal.transform.rotation);

				blood_terrain_decal.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
				
			}
		}

		//--------zombie dies from burning------
		if(z_health < 1)
		{


			
			//--------OMG Zombie die with FIYA--------
			already_dead=true;
			// The burn death only strips components; unlike the hit paths, it spawns no severed
			// parts and changes no textures here.
			Dead();
			
			//-------Destroy body from fyre dead
			Destroy(Zombie_animator);
			Destroy(GetComponent<CharacterController>());
			Destroy(Body_collider);
			Destroy(GetComponent<zombie4_walk>());
			
			GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
	
		}

		//-------start Loop again 2 seconds------
		StopCoroutine(Burn_routin);
		// Restarting the coroutine continues the loop every two seconds; without it the burn would
		// deal damage only once.
		Burn_routin = StartCoroutine(burning());
	}

	//--------AddExp---------
	void Dead()
	{
		
		if(!died)
		{

			died = true;



			//----------------------------
			//Add_Exp
			int Cuurent_Exp = PlayerPrefs.GetInt("exp");
			
			// Experience and score both grow by score_by_killing; for example, exp 100 with
			// score_by_killing 10 becomes 110.
			int additional_Ep = Cuurent_Exp + score_by_killing;

			// PlayerPrefs keeps these totals between game sessions, and missing keys read as 0.
			PlayerPrefs.SetInt("exp" , additional_Ep);

			//-------Score add--------
			
			int Cuurent_score = PlayerPrefs.GetInt("score");
			
			Cuurent_score += score_by_killing;
			
			PlayerPrefs.SetInt("score" , Cuurent_score);

			//-------Cash Add-------
			
			int Current_Money = PlayerPrefs.GetInt("money");
			
			// Money grows by the separate Reward_by_killing value.
			Current_Money += Reward_by_killing;

			PlayerPrefs.SetInt("money" , Current_Money);

			Destroy(zombie_sound);
			player.GetComponent<exp>().update_level();
				
			// Both counters drop by exactly one per zombie because the died flag blocks a repeat.
			zombie_spawn.GetComponent<Zombie_spawn>().Active_zombies_map--;
			zombie_spawn.GetComponent<Zombie_spawn>().enemys_to_kill_in_wave--;
			
			// Runs after the PlayerPrefs writes so the displays read the updated totals.
			player.GetComponent<getScore>().UpdateScore();
			player.GetComponent<load_Cash_value>().Update_Cash_sign();
			

		}

	}
}
