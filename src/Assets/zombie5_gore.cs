/*
 * Handles a zombie's damage and death effects. Head, body, fire and explosion hits lower z_health,
 * and the first hit that brings it below 1 runs a death path once. Each death path calls Dead,
 * which adds the kill rewards to the saved player values and updates the spawner and the player
 * displays. It then removes the walking script, animator and CharacterController and passes the
 * rig to Gore_delete_rig. The gore comes from texture swaps on the three skinned materials,
 * spawned blood effects, loose head or body copies, and blood decals placed by a downward ray.
 * Burn_damage marks the zombie as burned, which switches later dismemberment to burned variants
 * and starts a repeating fire-damage coroutine.
 */
using UnityEngine;
using System.Collections;

public class zombie5_gore : MonoBehaviour
{
	private bool killed;
	/// <summary>
	/// Hit points. Each damage method subtracts from this value and treats anything below 1 as
	/// dead.
	/// </summary>
	public int z_health;
	public Texture2D Head_blood_alpha;
	public Texture2D Body_blood_alpha;
	public Texture2D cover_Mesh;
	/// <summary>
	/// Its materials are addressed by index 0, 1 and 2, so the renderer needs at least three
	/// materials.
	/// </summary>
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
	/// Set by whichever damage path first brings z_health below 1, so the death effects run only
	/// once. Later hits still lower z_health but do nothing else.
	/// </summary>
	private bool already_dead;

	public GameObject Spawn_blood_decal;
	public GameObject blood_decal;
	/// <summary>
	/// Indexed by Random.Range(0, 5), which returns 0 to 4, so this array needs at least five
	/// textures.
	/// </summary>
	public Texture2D[] BLood_Decals;

	/// <summary>
	/// Set once by Burn_damage. It switches dismemberment to the burned head and body prefabs and
	/// stops later burn calls from restarting the fire.
	/// </summary>
	private bool already_burn;

	public GameObject player;
	public int Reward_by_killing;
	public int score_by_killing;

	public GameObject zombie_spawn;
	private GameObject Bone_in_Body;
    
	public GameObject Fire;
	public Texture2D Burn_Skin;
	private Coroutine Burn_routin;
	public GameObject[] Each_zombie_bone;
	/// <summary>
	/// Separate from already_dead because it guards Dead itself, so the rewards and spawner
	/// counters change only once per zombie.
	/// </summary>
	private bool died;
	public AudioSource zombie_sound;

	public void Start ()
	{
		// Finds the object by its scene name. Dead later reads the exp, getScore and
		// load_Cash_value components from it.
		player = GameObject . Find ("Spieler");
	}

	/// <summary>
	/// Handles a hit to the head. With destroyAble, it removes the head collider and, unless the
	/// zombie is burned, swaps materials 0 and 2 to the head-blood texture. With cutOff false it
	/// spawns a burst effect, and with cutOff true it spawns a loose head. Without destroyAble,
	/// only the shared death steps and the decal run.
	/// </summary>
	public void Head_damage (int dmg, bool destroyAble, bool cutOff)
	{		
		z_health -= dmg;
		if (z_health < 1 && !already_dead) {
			already_dead = true;
			Dead ();
			// Material 1 gets the cover texture on every head kill, whatever the flags are.
			Zombie_skin_parts . materials [1].mainTexture = cover_Mesh;
			Destroy (GetComponent<zombie5_walk> ());


			if (destroyAble == true) {

				if (already_burn == false) {
					Zombie_skin_parts . materials [0].mainTexture = Head_blood_alpha;
					Zombie_skin_parts . materials [2].mainTexture = Head_blood_alpha;
				}


				Destroy (Head_collider);
			}

			int Random_blood;
			Random_blood = Random . Range (0, 5);
			if (destroyAble == true && cutOff == false) {
				AudioSource.PlayClipAtPoint (sound_Head_bust, transform.position);
				GameObject blood;
				
				
				blood = Instantiate (Blood_head_bust, Head_bust_postion_bone . transform . position, Head_bust_postion_bone . transform . rotation);


				blood . transform . parent = Head_bust_postion_bone . transform;
				blood . transform . parent = null;
			}
            
			if (destroyAble == true && cutOff == true) {
				AudioSource . PlayClipAtPoint (sound_cut_Head, transform . position);
				GameObject dismembered_head;
				if (already_burn == true) {
					dismembered_head = Instantiate (Head_burn, transform . position, transform . rotation);

				} else {
					dismembered_head = Instantiate (Head, transform . position, transform . rotation);
				}
				// Random.Range's upper bound is exclusive, so each value runs from 1 to 99999 and
				// the sum from 4 to 399996. This name lets the path lookup below find this new
				// copy rather than an earlier one, unless two names clash.
				int rnd1, rnd2, rnd3, rnd4, full;
				rnd1 = Random . Range (1, 100000);
				rnd2 = Random . Range (1, 100000);
				rnd3 = Random . Range (1, 100000);
				rnd4 = Random . Range (1, 100000);
				full = rnd1 + rnd2 + rnd3 + rnd4;
				dismembered_head . transform . name = full . ToString ();
				// A slash path makes GameObject.Find start from a root object with the first name.
				// That matches the copy just named, which has no parent. A null result would fail
				// on the next line, so the Head prefab must contain this hierarchy.
				GameObject Bone_in_zombie = GameObject . Find (full . ToString () + "/zombie_05/Human_001/Bone/Bone_001/Bone_003");
				// The found bone of the loose head is moved under this zombie's Head_spawn_bone at
				// a fixed local offset.
				Bone_in_zombie . transform . parent = Head_spawn_bone.transform;
				Bone_in_zombie . transform . localPosition = new Vector3 (-1.96383F, 9.685755E-08F, 0);

				GameObject blood2;
				blood2 = Instantiate (Blood_head_bust, Head_bust_postion_bone . transform . position, Head_bust_postion_bone . transform . rotation);

				blood2 . transform . parent = Head_bust_postion_bone . transform;
				blood2 . transform . parent = null;
			}

			GetComponent<Gore_delete_rig> ().Remove_Rigdoll_component ();
			Destroy (Zombie_animator);
			Destroy (GetComponent<CharacterController> ());
			RaycastHit[] hits;
			Ray ray = new Ray ();
			// The ray starts 10 units above the zombie and is 10 units long, so it reaches exactly
			// down to the zombie's own height; at y = 3 it spans 13 to 3. Every hit tagged block
			// gets a decal lifted 0.01 so it sits just above the surface, and all decals use the
			// one texture chosen above.
			ray . origin = transform . position + new Vector3 (0, 10, 0);
			ray . direction = Vector3 . down;
			hits = Physics . RaycastAll (ray, 10);
			foreach (RaycastHit Ray_Hit in hits) {
				if (Ray_Hit . collider. tag == "block") {

					GameObject blood_da = Instantiate(blood_decal, Ray_Hit . point + new Vector3 (0, 0.01F, 0), Spawn_blood_decal . transform . rotation);

					blood_da . GetComponent<Renderer> () . material . mainTexture =BLood_Decals [Random_blood];

				}
			}


		}
	}

	/// <summary>
	/// Handles a body hit. On death it always drops the body collider. When destroyAble and cutOff
	/// are both true, it also covers materials 0 and 1 and spawns a loose body copy, using the
	/// burned prefab and texture if Burn_damage ran earlier.
	/// </summary>
	public void body_damage (int dmg, bool destroyAble, bool cutOff)
	{

		z_health -= dmg;
		if (z_health < 1 && !already_dead) {
			already_dead = true;
			Dead ();
			Destroy (GetComponent<zombie5_walk> ());
               
          
			GetComponent<Gore_delete_rig> ().Remove_Rigdoll_component ();
      
			int Random_blood;
			Random_blood = Random . Range (0, 5);
			Destroy (Body_collider);
			Destroy (Zombie_animator);
			Destroy (GetComponent<CharacterController> ());
			GetComponent<Gore_delete_rig> ().Remove_Rigdoll_component ();

			if (destroyAble == true && cutOff == true) {
				AudioSource . PlayClipAtPoint (sound_cut_body, transform . position);
				
				GameObject blood;
				blood = Instantiate (Body_cut_Blood, Body_cut_Blood_postion_bone . transform . position, Body_cut_Blood_postion_bone . transform . rotation);

				blood . transform . parent = Body_cut_Blood_postion_bone . transform;
				blood . transform . parent = null;

				Zombie_skin_parts . materials [0].mainTexture = cover_Mesh;
				Zombie_skin_parts . materials [1].mainTexture = cover_Mesh;

				if (already_burn == false) {
					Zombie_skin_parts . materials [2].mainTexture = Body_blood_alpha;
					GameObject dismembered_body;
					dismembered_body = Instantiate (Body, transform . position, transform . rotation);
					int rnd1, rnd2, rnd3, rnd4, full;
					rnd1 = Random . Range (1, 100000);
					// The ranges here are narrower than in the head version, so the sum runs from
					// 4 to 210996.
					rnd2 = Random . Range (1, 1000);
					rnd3 = Random . Range (1, 100000);
					rnd4 = Random . Range (1, 10000);
					full = rnd1 + rnd2 + rnd3 + rnd4;
					dismembered_body . transform . name = full . ToString ();
					Bone_in_Body = GameObject . Find (full . ToString () + "/zombie_05/Human_001/Bone");
					Bone_in_Body . transform . parent = Body_spawn_bone.transform;
					Bone_in_Body . transform . localPosition = new Vector3 (0.28F, 0, -0.54F);
					Bone_in_Body . transform . localEulerAngles = new Vector3 (90.00001F, 0, -100.00001F);
					// The bone is unparented again after placement, so it keeps the placed world
					// pose but no longer follows Body_spawn_bone. The burned branch below leaves
					// its bone parented.
					Bone_in_Body . transform . parent = null;
				} else {
					Zombie_skin_parts . materials [2].mainTexture = Burn_Skin;
					GameObject Burn_body;
					Burn_body = Instantiate (Body_burn, transform . position, transform . rotation);
					int rnd1, rnd2, rnd3, rnd4, full;
					rnd1 = Random . Range (1, 100000);
					rnd2 = Random . Range (1, 1000);
					rnd3 = Random . Range (1, 100000);
					rnd4 = Random . Range (1, 10000);
					full = rnd1 + rnd2 + rnd3 + rnd4;
					Burn_body . transform . name = full . ToString ();
					Bone_in_Body = GameObject . Find (full . ToString () + "/zombie_05/Human_001/Bone");
					Bone_in_Body . transform . parent = Body_spawn_bone.transform;
					Bone_in_Body . transform . localPosition = new Vector3 (0.6312829F, 0, -0.05674219F);
					Bone_in_Body . transform . localEulerAngles = new Vector3 (90.00001F, 0, -90.00001F);
				}
			}




			RaycastHit[] hits;
			Ray ray = new Ray ();
			ray . origin = transform . position + new Vector3 (0, 10, 0);
			ray . direction = Vector3 . down;
			hits = Physics . RaycastAll (ray, 10);
			foreach (RaycastHit Ray_Hit in hits) {
				if (Ray_Hit . collider. tag == "block") {
					GameObject blood = Instantiate(blood_decal, Ray_Hit . point + new Vector3 (0, 0.01F, 0), Spawn_blood_decal . transform . rotation);

					blood . GetComponent<Renderer> () . material . mainTexture  = BLood_Decals [Random_blood];

				}
			}

		}
	}


	/// <summary>
	/// Runs once per zombie, on a living or dead zombie. It sets every material to the burn
	/// texture, leaves a decal, shows the Fire object and starts burning for damage over time. It
	/// does not change z_health itself.
	/// </summary>
	public void Burn_damage ()
	{

		if (already_burn == false) {
			already_burn = true;
			Burn_routin = StartCoroutine (burning ());
			Zombie_skin_parts . materials [0].mainTexture = Burn_Skin;
			Zombie_skin_parts . materials [1].mainTexture = Burn_Skin;
			Zombie_skin_parts . materials [2].mainTexture = Burn_Skin;

			int Random_blood2;
			Random_blood2 = Random . Range (0, 5);
			RaycastHit[] hits;
			Ray ray = new Ray ();
			ray . origin = transform . position + new Vector3 (0, 10, 0);
			ray . direction = Vector3 . down;
			hits = Physics . RaycastAll (ray, 10);
			foreach (RaycastHit Ray_Hit in hits) {
				if (Ray_Hit . collider. tag == "block") {
					GameObject blood = Instantiate(blood_decal, Ray_Hit . point + new Vector3 (0, 0.01F, 0), Spawn_blood_decal . transform . rotation);

					blood . GetComponent<Renderer> () . material . mainTexture  = BLood_Decals [Random_blood2];

				}
			}
            

			Fire.SetActive (true);          
        
		}
	}

	/// <summary>
	/// Explosions use a death-only path. It leaves a decal, spawns the body-blood effect at five
	/// times its scale, applies the burn texture, and breaks the rig apart before removing the
	/// movement components.
	/// </summary>
	public void Explosion_damage (int dmg)
	{
		z_health -= dmg;
		if (z_health < 1 && !already_dead) {
			already_dead = true;
			Dead ();
			int Random_blood2;
			Random_blood2 = Random . Range (0, 5);
			RaycastHit[] hits;
			Ray ray = new Ray ();
			ray . origin = transform . position + new Vector3 (0, 10, 0);
			ray . direction = Vector3 . down;
			hits = Physics . RaycastAll (ray, 10);
			foreach (RaycastHit Ray_Hit in hits) {
				if (Ray_Hit . collider. tag == "block") {
					GameObject blood = Instantiate(blood_decal, Ray_Hit . point + new Vector3 (0, 0.01F, 0), Spawn_blood_decal . transform . rotation);

					blood . GetComponent<Renderer> () . material . mainTexture  = BLood_Decals [Random_blood2];

				}
			}

			GameObject blood2;
			blood2 = Instantiate (Body_cut_Blood, Body_cut_Blood_postion_bone . transform . position, Body_cut_Blood_postion_bone . transform . rotation);

			blood2 . transform . localScale = blood2 . transform . localScale * 5;
			blood2 . transform . parent = Body_cut_Blood_postion_bone . transform;
			blood2 . transform . parent = null;



			Zombie_skin_parts . materials [0].mainTexture = Burn_Skin;
			Zombie_skin_parts . materials [1].mainTexture = Burn_Skin;
			Zombie_skin_parts . materials [2].mainTexture = Burn_Skin;
			// Detaches each listed bone to the scene root and removes its joint so the bone falls
			// separately. Bones named Bone or Bone_001 stay attached. So does any bone whose
			// CharacterJoint lookup returns the same reference as this object's own, which
			// includes the case where both are absent.
			foreach (GameObject GO in Each_zombie_bone) {
				if (GO . GetComponent<CharacterJoint> () != GetComponent<CharacterJoint> () && GO . name != "Bone" && GO . name != "Bone_001") {
					GO . transform . parent = null;
					Destroy (GO . GetComponent<CharacterJoint> ());
                        
				}
			}
			Destroy (Zombie_animator);
			Destroy (GetComponent<CharacterController> ());
			Destroy (Body_collider);
			Destroy (GetComponent<zombie5_walk> ());
			GetComponent<Gore_delete_rig> ().Remove_Rigdoll_component ();
			Fire . SetActive (true);
           
		}
	}

	/// <summary>
	/// Fire damage loop. Every 2 seconds it takes 25 health and leaves a decal, then starts a fresh
	/// copy of itself, and it ends at the first tick after the zombie is dead. With z_health 60,
	/// the ticks leave 35, then 10, then -15, which kills the zombie about 6 seconds after the fire
	/// started.
	/// </summary>
	IEnumerator burning ()
	{
		yield return new WaitForSeconds (2.0F);
		if (already_dead)
			yield break;

		z_health -= 25;
		int Random_blood2;
		Random_blood2 = Random . Range (0, 5);
		Ray ray = new Ray ();
		ray . origin = transform . position + new Vector3 (0, 10, 0);
		ray . direction = Vector3 . down;
		RaycastHit[] hits = Physics . RaycastAll (ray, 10);
		foreach (RaycastHit Ray_Hit in hits) {
			if (Ray_Hit . collider. tag == "block") {
				GameObject blood = Instantiate(blood_decal, Ray_Hit . point + new Vector3 (0, 0.01F, 0), Spawn_blood_decal . transform . rotation);

				blood . GetComponent<Renderer> () . material . mainTexture  = BLood_Decals [Random_blood2];

			}
		}
		// Death by fire runs the same removal steps as the other paths but spawns no blood effect
		// or loose parts.
		if (z_health < 1) {
			already_dead = true;
			Dead ();
			Destroy (Zombie_animator);
			Destroy (GetComponent<CharacterController> ());
			Destroy (Body_collider);
			Destroy (GetComponent<zombie5_walk> ());
			GetComponent<Gore_delete_rig> ().Remove_Rigdoll_component ();
           
		}
		StopCoroutine (Burn_routin);
		Burn_routin = StartCoroutine (burning ());
	}

	/// <summary>
	/// Applies the kill rewards once. Both exp and score grow by score_by_killing, and money grows
	/// by Reward_by_killing; PlayerPrefs.GetInt returns 0 for a missing key. The spawner's live and
	/// remaining-in-wave counters each drop by one, and the player's level, score and cash displays
	/// refresh after the values are saved.
	/// </summary>
	void Dead ()
	{
		//ZAHLEN AKTUALISIEREN
		if (!died) {
			died = true;
			int exp = PlayerPrefs.GetInt ("exp");
			int exp_new = exp + score_by_killing;
			PlayerPrefs.SetInt ("exp", exp_new);

			int score = PlayerPrefs.GetInt ("score");
			score += score_by_killing;
			PlayerPrefs.SetInt ("score", score);
               
			int money = PlayerPrefs.GetInt ("money");
			money += Reward_by_killing;
			PlayerPrefs.SetInt ("money", money);


			Destroy (zombie_sound);
			player . GetComponent<exp> () . update_level ();
			zombie_spawn . GetComponent<Zombie_spawn> () . Active_zombies_map--;
			zombie_spawn . GetComponent<Zombie_spawn> () . enemys_to_kill_in_wave--;
			player . GetComponent<getScore> () . UpdateScore ();
			player . GetComponent<load_Cash_value> () . Update_Cash_sign ();
		}
	}


}
