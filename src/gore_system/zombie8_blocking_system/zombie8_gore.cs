/*
 * Handles a zombie's death and gore. Head, body, fire and explosion damage each lower z_health,
 * and the first call that drops it below 1 does the death work: it swaps textures on the skinned
 * mesh, spawns severed parts or blood effects, paints floor decals and removes walking, animation
 * and the character controller. The already_dead flag limits the death branch of the direct-damage
 * methods to one run. Dead() has its own died flag, so rewards and spawner counters change only
 * once. Burn_damage starts a repeating two-second burning coroutine, and the already_burn flag
 * makes later cuts use the burned head and body prefabs and skin.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections.Generic;



public class zombie8_gore : MonoBehaviour {
	/// <summary>
	/// Hit points. Death starts once this drops below 1, so zero and negative values both count as
	/// dead.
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
	bool already_dead = false;
	public GameObject Spawn_blood_decal;
	public GameObject blood_decal;
	/// <summary>
	/// Indexed by Random.Range(0, 5), which yields 0 to 4, so this array needs at least five
	/// textures.
	/// </summary>
	public Texture2D[] BLood_Decals;

	bool already_burn = false;

	public GameObject player;

	public int Reward_by_killing;
	public int score_by_killing;

	public GameObject zombie_spawn;

	GameObject myHead;
	GameObject Bone_in_Body;
	public GameObject Fire;
	public Texture2D Burn_Skin;
	Coroutine Burn_routin;

	/// <summary>
	/// Bones that Explosion_damage detaches from the skeleton. The two root bones and any bone
	/// sharing this object's joint stay attached.
	/// </summary>
	public GameObject[] Each_zombie_bone;

	bool died = false;
	public AudioSource zombie_sound;

	public void Start()
	{
		// Looked up by name once. Dead() relies on this object carrying the exp, getScore and
		// load_Cash_value components.
		player = GameObject.Find ("Spieler");
	}

	/// <summary>
	/// destroyAble hides the head with blood-alpha textures and removes the head collider. With
	/// cutOff false the head bursts into a blood effect; with cutOff true a separate head prefab is
	/// spawned and pinned to the neck bone. Example: z_health 30 and dmg 40 gives -10, so the death
	/// branch runs, and any later hit only lowers z_health further.
	/// </summary>
	public void Head_damage(int dmg, bool destroyAble, bool cutOff)
	{

		z_health = z_health - dmg;

		if(z_health < 1 && !already_dead)
		{
			already_dead = true;

			Dead();
			// Materials 0, 1, 5 and 6 get the cover texture on every head death, so the mesh needs
			// at least seven material slots.
			Zombie_skin_parts.materials[0].mainTexture = cover_Mesh;
			Zombie_skin_parts.materials[1].mainTexture = cover_Mesh;
			Zombie_skin_parts.materials[5].mainTexture = cover_Mesh;
			Zombie_skin_parts.materials[6].mainTexture = cover_Mesh;
			Destroy(GetComponent<zombie8_walk>());
			if(destroyAble == true)
			{
				// A burned zombie keeps its burn skin on slots 2 to 4 instead of getting the blood
				// alpha.
				if(already_burn == false)
				{
					Zombie_skin_parts.materials[2].mainTexture = Head_blood_alpha;
					Zombie_skin_parts.materials[3].mainTexture = Head_blood_alpha;
					Zombie_skin_parts.materials[4].mainTexture = Head_blood_alpha;
				}

				Destroy(Head_collider);
			}
			int Random_Blood = Random.Range(0, 5);
			if(destroyAble == true && cutOff == false)
			{
				AudioSource.PlayClipAtPoint(sound_Head_bust, transform.position);
				GameObject fireInstance2 = Instantiate(Blood_head_bust, Head_bust_postion_bone.transform.position,  Head_bust_postion_bone.transform.rotation);
				// Setting the parent and then clearing it leaves the effect at the bone's world
				// pose, and it does not follow the corpse afterwards.
				fireInstance2.transform.parent = Head_bust_postion_bone.transform;
				fireInstance2.transform.parent = null;
			}

			if(destroyAble == true && cutOff == true)
			{
				AudioSource.PlayClipAtPoint(sound_cut_Head, transform.position);
				if(already_burn == false)
				{
					myHead = Instantiate(Head, transform.position,  transform.rotation);
				}else{
					myHead = Instantiate(Head_burn, transform.position,  transform.rotation);
				}

				// Four draws of 1 to 99999 add up to a name between 4 and 399996. The Find path
				// below starts with this name, so it looks up the neck bone under this clone by
				// that name.
				int rnd1 = Random.Range(1,100000);
				int rnd2 = Random.Range(1,100000);
				int rnd3 = Random.Range(1,100000);
				int rnd4 = Random.Range(1,100000);

				int int_Add = rnd1 + rnd2 + rnd3+ rnd4;

				myHead.transform.name = int_Add.ToString();

				GameObject Neck_in_Head = GameObject.Find (int_Add.ToString() + "/drSatan/Armature/Bone/Bone_001/Bone_006");
				Neck_in_Head.transform.parent = Head_spawn_bone.transform;
				// Fixed offset in Head_spawn_bone's local space. The neck stays parented there, so
				// the severed head follows that bone.
				Neck_in_Head.transform.localPosition = new Vector3(-1.292618f, 0.0000000992441f, 0.06155326f);
				GameObject fireInstance2 = Instantiate(Blood_head_bust, Head_bust_postion_bone.transform.position,  Head_bust_postion_bone.transform.rotation);
				fireInstance2.transform.parent = Head_bust_postion_bone.transform;
				fireInstance2.transform.parent = null;

			}


			// Removes the rig parts through Gore_delete_rig, then the animator and controller, so
			// the corpse is no longer moved by script. zombie8_walk.Update also returns early once
			// the animator is gone.
			GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
			Destroy(Zombie_animator);
			Destroy(GetComponent<CharacterController>());
			RaycastHit[] hits;
			Ray ray = new Ray();
			// The ray starts 10 units above the zombie and is 10 long, so it ends at the zombie's
			// own position. Every collider tagged block along it gets a decal lifted 0.01 above
			// the hit point, so the decal does not sit in the surface plane.
			ray.origin = transform.position + new Vector3(0, 10, 0);
			ray.direction = Vector3.down;
			
			hits = Physics.RaycastAll(ray, 10.0F); 
			
			
			foreach(RaycastHit hit in hits)
			{
				if(hit.collider.tag == "block")
				{	
					GameObject fireInstance2 = Instantiate(blood_decal, hit.point + new Vector3(0,0.01f,0), Spawn_blood_decal.transform.rotation);					fireInstance2.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
				}
			}
		}
	}



	/// <summary>
	/// Body counterpart of Head_damage: the body collider is always removed on death. Only
	/// destroyAble with cutOff splits the zombie. It hides every slot except 2 and 3, which show
	/// the blood alpha or, once burned, the burn skin, and spawns a loose body part attached
	/// through its root bone.
	/// </summary>
	public void body_damage(int dmg, bool destroyAble, bool cutOff)
	{

		z_health = z_health - dmg;
		
		if(z_health < 1 && !already_dead)
		{
			already_dead = true;

			Dead();

			Destroy(GetComponent<zombie8_walk>());
			GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
			int Random_Blood = Random.Range(0, 5);

			Destroy(Body_collider);
			Destroy(Zombie_animator);
			Destroy(GetComponent<CharacterController>());

			GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
			if(destroyAble == true && cutOff == true)
			{
				AudioSource.PlayClipAtPoint(sound_cut_body, transform.position);
				GameObject fireInstance2 = Instantiate(Body_cut_Blood, Body_cut_Blood_postion_bone.transform.position,  Body_cut_Blood_postion_bone.transform.rotation);
				fireInstance2.transform.parent = Body_cut_Blood_postion_bone.transform;
				fireInstance2.transform.parent = null;

				Zombie_skin_parts.materials[0].mainTexture = cover_Mesh;
				Zombie_skin_parts.materials[1].mainTexture = cover_Mesh;
				Zombie_skin_parts.materials[5].mainTexture = cover_Mesh;
				Zombie_skin_parts.materials[6].mainTexture = cover_Mesh;
				Zombie_skin_parts.materials[4].mainTexture = cover_Mesh;
				if(already_burn == false)
				{
					Zombie_skin_parts.materials[2].mainTexture = Body_blood_alpha;
					Zombie_skin_parts.materials[3].mainTexture = Body_blood_alpha;
				}else{
					Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;
					Zombie_skin_parts.materials[3].mainTexture = Burn_Skin;
				}

				//build the body
				if(already_burn == false)
				{
					GameObject cloned_body_part = Instantiate(Body, transform.position,  transform.rotation);
					// Same random naming as the head clone but with narrower ranges: the sum lies
					// between 4 and 210996 and becomes the first segment of the Find path.
					int rnd1 = Random.Range(1,100000);
					int rnd2 = Random.Range(1,1000);
					int rnd3 = Random.Range(1,100000);
					int rnd4 = Random.Range(1,10000);

					int int_Add = rnd1 + rnd2 + rnd3+ rnd4;

					cloned_body_part.transform.name = int_Add.ToString();

					Bone_in_Body = GameObject.Find (int_Add.ToString() + "/drSatan/Armature/Bone/Bone_001");
					Bone_in_Body.transform.parent = Body_spawn_bone.transform;
					// Fixed pose relative to Body_spawn_bone. Clearing the parent afterwards
					// leaves the part at that world pose, free of the zombie.
					Bone_in_Body.transform.localPosition = new Vector3(-1.110796f, 0.00000008386277f, 0f);
					Bone_in_Body.transform.localEulerAngles = new Vector3(-0.403f, 0f, -0.147f);
					Bone_in_Body.transform.parent = null;
				}
				else{
					GameObject cloned_body_part = Instantiate(Body_burn, transform.position,  transform.rotation);
					int rnd1 = Random.Range(1,100000);
					int rnd2 = Random.Range(1,1000);
					int rnd3 = Random.Range(1,100000);
					int rnd4 = Random.Range(1,10000);
					
					int int_Add = rnd1 + rnd2 + rnd3+ rnd4;
					
					cloned_body_part.transform.name = int_Add.ToString();
					
					// Burned variant of the same lookup. In this branch the bone stays parented to
					// Body_spawn_bone.
					Bone_in_Body = GameObject.Find (int_Add.ToString() + "/drSatan/Armature/Bone/Bone_001");
					Bone_in_Body.transform.parent = Body_spawn_bone.transform;
					Bone_in_Body.transform.localPosition = new Vector3(-1.110796f, 0.00000008386277f, 0f);
					Bone_in_Body.transform.localEulerAngles = new Vector3(-0.403f, 0f, -0.147f);
				}

			}


			// Same downward ray and decal placement as in Head_damage.
			RaycastHit[] hits;
			Ray ray = new Ray();
			ray.origin = transform.position + new Vector3(0, 10, 0);
			ray.direction = Vector3.down;
			
			hits = Physics.RaycastAll(ray, 10.0F); 
			
			
			foreach(RaycastHit hit in hits)
			{
				if(hit.collider.tag == "block")
				{	
					GameObject fireInstance2 = Instantiate(blood_decal, hit.point + new Vector3(0,0.01f,0), Spawn_blood_decal.transform.rotation);
					fireInstance2.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
				}
			}
		}
	}

	/// <summary>
	/// Runs once per zombie: already_burn makes repeat calls return early, so only one chain of
	/// burning coroutines exists. All seven material slots switch to the burn skin, a floor decal
	/// is placed and the Fire object is shown.
	/// </summary>
	public void Burn_damage()
	{
		if(already_burn == true)
		{
			return;
		}
		already_burn = true;
		Burn_routin = StartCoroutine(burning());
		Zombie_skin_parts.materials[0].mainTexture = Burn_Skin;
		Zombie_skin_parts.materials[1].mainTexture = Burn_Skin;
		Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;
		Zombie_skin_parts.materials[3].mainTexture = Burn_Skin;
		Zombie_skin_parts.materials[4].mainTexture = Burn_Skin;
		Zombie_skin_parts.materials[5].mainTexture = Burn_Skin;
		Zombie_skin_parts.materials[6].mainTexture = Burn_Skin;
		int Random_Blood = Random.Range(0, 5);
		RaycastHit[] hits;
		Ray ray = new Ray();
		ray.origin = transform.position + new Vector3(0, 10, 0);
		ray.direction = Vector3.down;
		
		hits = Physics.RaycastAll(ray, 10.0F); 
		
		
		foreach(RaycastHit hit in hits)
		{
			if(hit.collider.tag == "block")
			{	
				GameObject fireInstance2 = Instantiate(blood_decal, hit.point + new Vector3(0,0.01f,0), Spawn_blood_decal.transform.rotation);
				fireInstance2.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
			}
		}
		Fire.SetActive(true);
	}


	/// <summary>
	/// Every two seconds, unless already_dead is set, this takes 25 health and drops a decal.
	/// Example: z_health 60 becomes 35, then 10, then -15 on the third tick, six seconds in, when
	/// the death teardown runs. It then starts a fresh copy of itself, so the chain ends at the
	/// first tick that finds already_dead set, whichever death path set it.
	/// </summary>
	IEnumerator burning()
	{
		yield return new WaitForSeconds(2);
		if(already_dead) yield break;
		z_health = z_health - 25;
		int Random_Blood = Random.Range(0, 5);

		RaycastHit[] hits;
		Ray ray = new Ray();
		ray.origin = transform.position + new Vector3(0, 10, 0);
		ray.direction = Vector3.down;
		
		hits = Physics.RaycastAll(ray, 10.0F); 
		
		
		foreach(RaycastHit hit in hits)
		{
			if(hit.collider.tag == "block")
			{	
				GameObject fireInstance2 = Instantiate(blood_decal, hit.point + new Vector3(0,0.01f,0), Spawn_blood_decal.transform.rotation);
				fireInstance2.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
			}
		}
		// The already_dead check at the start of each tick keeps this branch to one run, because
		// the next tick stops before reaching it.
		if(z_health < 1)
		{
			already_dead = true;
			Dead();
			Destroy(Zombie_animator);
			Destroy(GetComponent<CharacterController>());
			Destroy(Body_collider);
			Destroy(GetComponent<zombie8_walk>());
			GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
			
		}

		// Stops the current run through its handle, then stores the handle of the next run, so
		// Burn_routin always refers to the latest tick.
		StopCoroutine(Burn_routin);
		Burn_routin = StartCoroutine(burning());
	}

	/// <summary>
	/// Explosion death: a blood burst scaled up five times, burn skin on all seven slots, the
	/// skeleton split into loose bones and the Fire object shown.
	/// </summary>
	public void Explosion_damage(int dmg)
	{
		z_health = z_health - dmg;
		
		if(z_health < 1 && !already_dead)
		{
			already_dead = true;
			Dead();
			
			int Random_Blood = Random.Range(0, 5);
			RaycastHit[] hits;
			Ray ray = new Ray();
			ray.origin = transform.position + new Vector3(0, 10, 0);
			ray.direction = Vector3.down;
			
			hits = Physics.RaycastAll(ray, 10.0F); 
			
			
			foreach(RaycastHit hit in hits)
			{
				if(hit.collider.tag == "block")
				{	
					GameObject fireInstance2 = Instantiate(blood_decal, hit.point + new Vector3(0,0.01f,0), Spawn_blood_decal.transform.rotation);
					fireInstance2.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
				}
			}
			//make some blood
			GameObject fireInstance22 = Instantiate(Body_cut_Blood, Body_cut_Blood_postion_bone.transform.position,  Body_cut_Blood_postion_bone.transform.rotation);
			fireInstance22.transform.localScale = fireInstance22.transform.localScale * 5;
			fireInstance22.transform.parent = Body_cut_Blood_postion_bone.transform;
			fireInstance22.transform.parent = null;
			Zombie_skin_parts.materials[0].mainTexture = Burn_Skin;
			Zombie_skin_parts.materials[1].mainTexture = Burn_Skin;
			Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;
			Zombie_skin_parts.materials[3].mainTexture = Burn_Skin;
			Zombie_skin_parts.materials[4].mainTexture = Burn_Skin;
			Zombie_skin_parts.materials[5].mainTexture = Burn_Skin;
			Zombie_skin_parts.materials[6].mainTexture = Burn_Skin;
			foreach (GameObject element in Each_zombie_bone)
			{

				// A bone stays attached if its joint is the same component as this object's own,
				// including when both have none, or if it is one of the root bones named Bone and
				// Bone_001. Every other bone is unparented and loses its joint, so it falls apart
				// from the body.
				if(element.GetComponent<CharacterJoint>() != GetComponent<CharacterJoint>())
				{
					if(element.name != "Bone" && element.name != "Bone_001")
					{
						element.transform.parent = null;
						Destroy(element.GetComponent<CharacterJoint>());
					}

				}
			}

			Destroy(Zombie_animator);
			Destroy(GetComponent<CharacterController>());
			Destroy(Body_collider);
			Destroy(GetComponent<zombie8_walk>());
			GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
			Fire.SetActive(true);
		}
		
	}

	/// <summary>
	/// Credits the kill once, guarded by died, so overlapping death paths cannot pay twice. exp and
	/// score each grow by score_by_killing and money by Reward_by_killing, all read from and
	/// written back to PlayerPrefs; for example, stored exp 100 with score_by_killing 10 becomes
	/// 110. It also removes the zombie's voice, decrements the spawner's active and
	/// remaining-in-wave counters, and refreshes the player's level, score and cash displays.
	/// </summary>
	void Dead()
	{
		if(died == false)
		{
			died = true;
			
			int saved_exp = PlayerPrefs.GetInt("exp");
			int sum_exp = saved_exp + score_by_killing;
			PlayerPrefs.SetInt("exp", sum_exp);
			int saved_score = PlayerPrefs.GetInt("score");
			saved_score = saved_score + score_by_killing;
			PlayerPrefs.SetInt("score", saved_score);
			int saved_money = PlayerPrefs.GetInt("money");
			saved_money = saved_money + Reward_by_killing;
			PlayerPrefs.SetInt("money", saved_money);
			Destroy(zombie_sound);
			player.GetComponent<exp>().update_level();
			zombie_spawn.GetComponent<Zombie_spawn>().Active_zombies_map -=1;
			zombie_spawn.GetComponent<Zombie_spawn>().enemys_to_kill_in_wave -=1;
			player.GetComponent<getScore>().UpdateScore();
			player.GetComponent<load_Cash_value>().Update_Cash_sign();
		}
	}
}
