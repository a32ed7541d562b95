/*
 * Handles a zombie's damage, death and gore. Head_damage, body_damage, Explosion_damage and the
 * burning coroutine each lower z_health. When it first drops below 1, they call Dead, which pays
 * out exp, score and money through PlayerPrefs and lowers the spawner's counters. They then strip
 * the walking script, Animator and CharacterController and call Gore_delete_rig's ragdoll removal.
 * already_dead keeps each damage path's death branch to one run, and already_burn, set by
 * Burn_damage, switches later cuts to burnt textures and prefabs. Every path stamps blood decals
 * on "block"-tagged surfaces found by a downward ray.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class zombie01_gore : MonoBehaviour {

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
    public GameObject Bone_Head_Spawn_on_zombie;
    public GameObject Bone_Head_Spawn_Dates;
    public GameObject Bone_Body_Spawn_on_zombie;
    public GameObject Bone_Body_Spawn_Dates;

    /// <summary>
    /// Set by each damage path right after Dead, so later hits only keep lowering z_health and skip
    /// all death and gore work.
    /// </summary>
    bool already_dead = false;
    public GameObject Spawn_blood_decal;
    public GameObject blood_decal;
    /// <summary>
    /// Indexes come from Random.Range(0, 5), whose int overload excludes the upper bound, giving 0
    /// to 4, so this array needs at least five textures.
    /// </summary>
    public Texture2D[] BLood_Decals;
    /// <summary>
    /// Set only by Burn_damage. Once true, Head_damage keeps the burnt head texture and spawns
    /// Head_burn, and body_damage uses Burn_Skin and Body_burn.
    /// </summary>
    bool already_burn = false;
    public GameObject player;
    public int Reward_by_killing;
    public int score_by_killing;
    public GameObject zombie_spawn;
    /// <summary>
    /// Root bone of the body most recently spawned by body_damage; both of its branches fill it
    /// before it is reattached.
    /// </summary>
    GameObject Bone_in_Body;

	public void Start()
	{
        // Dead later reads the exp, getScore and load_Cash_value components from this object.
        player = GameObject.Find("Spieler");
	}
    /// <summary>
    /// Kills once z_health drops below 1, e.g. 30 minus 40 gives -10. destroyAble decides whether
    /// the head is visibly removed, and cutOff picks a separate flying head (true) or a burst
    /// (false). With destroyAble false only the death cleanup and decals run.
    /// </summary>
    public void Head_damage(int dmg, bool destroyAble, bool cutOff)
    {
        z_health = z_health - dmg;
        if(z_health < 1 && !already_dead)
        {
            // Dead is called before already_dead is set; its own died flag keeps the payout to one
            // run.
            Dead();
            already_dead = true;
            Destroy(gameObject.GetComponent<zombie_01_walk>());
            
            if (destroyAble == true)
            {
                if (already_burn == false)
                {
                    // Renderer.materials hands back this renderer's own material instances, so
                    // texture swaps affect only this zombie; slot 3 is skipped once burnt so the
                    // burnt look stays.
                    Zombie_skin_parts.materials[3].mainTexture = Head_blood_alpha;
                }

                Zombie_skin_parts.materials[1].mainTexture = cover_Mesh;

                // With the head collider gone, later shots no longer register on the head.
                Destroy(Head_collider);
            }
            // One texture is picked per death and shared by every decal placed below.
            int Random_Blood = Random.Range(0, 5);
           
            if (destroyAble == true && cutOff == false)
            {
                AudioSource.PlayClipAtPoint(sound_Head_bust, transform.position);
                GameObject Temp_blood_head_bust = Instantiate(Blood_head_bust, Head_bust_postion_bone.transform.position, Head_bust_postion_bone.transform.rotation);
                // The effect ends unparented, so it stays where it spawned instead of following
                // the falling corpse.
                Temp_blood_head_bust.transform.parent = Head_bust_postion_bone.transform;
                Temp_blood_head_bust.transform.parent = null;
            }
            if(destroyAble == true && cutOff == true)
            {
                AudioSource.PlayClipAtPoint(sound_cut_Head, transform.position);
                GameObject Head_type;
                if (already_burn == true)
                {
                        Head_type = Instantiate(Head_burn, transform.position, transform.rotation);
                }
                else
                {
                        Head_type = Instantiate(Head, transform.position, transform.rotation);
                }
                    // Four draws of 1 to 99999 sum to between 4 and 399996. The sum becomes the
                    // spawned head's name so the path lookup below can reach its bones.
                    int Random_int = Random.Range(1, 100000);
                    int Random_int2 = Random.Range(1, 100000);
                    int Random_int3 = Random.Range(1, 100000);
                    int Random_int4 = Random.Range(1, 100000);


                  Random_int = Random_int + Random_int2 + Random_int3 + Random_int4;
                  Head_type.transform.name = Random_int.ToString();


                    // A path in GameObject.Find starts from a root object with that name, so the
                    // head prefab must contain Human_001/Bone/Bone_001/Bone_003.
                    GameObject Bone_To_Spawn = GameObject.Find(Random_int.ToString() + "/Human_001/Bone/Bone_001/Bone_003");
                    // The severed head's bone is moved under the zombie's head anchor and takes
                    // the local pose of Bone_Head_Spawn_Dates, tying the loose head to the corpse
                    // at a fixed offset.
                    Bone_To_Spawn.transform.parent = Bone_Head_Spawn_on_zombie.transform;
                    Bone_To_Spawn.transform.localPosition = Bone_Head_Spawn_Dates.transform.localPosition;
                    Bone_To_Spawn.transform.localRotation = Bone_Head_Spawn_Dates.transform.localRotation;


                GameObject Temp_blood_head_bust = Instantiate(Blood_head_bust, Head_bust_postion_bone.transform.position, Head_bust_postion_bone.transform.rotation);
                Temp_blood_head_bust.transform.parent = Head_bust_postion_bone.transform;
                Temp_blood_head_bust.transform.parent = null;
            }

            
            gameObject.GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();

           Destroy(Zombie_animator);
           Destroy(gameObject.GetComponent<CharacterController>());

            // The ray starts 10 units above the pivot and is 10 long, so it ends at the pivot.
            // RaycastAll returns every collider on it, each "block" gets a decal, and the 0.01
            // lift keeps the decal from z-fighting with the surface.
            Ray Raytodown = new Ray();
            Raytodown.origin = transform.position + new Vector3(0, 10, 0);
            Raytodown.direction = Vector3.down;
            RaycastHit[] hits = Physics.RaycastAll(Raytodown, 10f);
            foreach (RaycastHit hit in hits)
            {
                if (hit.collider.tag == "block")
                {
                    GameObject blood_decal1 = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
                    blood_decal1.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
                }
            }
        }
    }
    /// <summary>
    /// Same health rule as Head_damage. With destroyAble and cutOff both true, the body is hidden
    /// on the zombie and a torso prefab, plain or burnt, is spawned and bone-attached; otherwise
    /// only the death cleanup and decals run.
    /// </summary>
    public void body_damage(int dmg, bool destroyAble, bool cutOff)
    {
        z_health = z_health - dmg;
        if (z_health < 1 && !already_dead)
        {
            Dead();
            already_dead = true;
            Destroy(gameObject.GetComponent<zombie_01_walk>());
            gameObject.GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
            
            int Random_Blood = Random.Range(0, 5);
            // The body collider is removed on every death here, whatever the flags.
            Destroy(Body_collider);

            Destroy(Zombie_animator);
            Destroy(gameObject.GetComponent<CharacterController>());

            gameObject.GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();

            if (destroyAble == true && cutOff == true)
            {
                AudioSource.PlayClipAtPoint(sound_cut_body, transform.position);
                GameObject Temp_blood_body_bust = Instantiate(Body_cut_Blood, Body_cut_Blood_postion_bone.transform.position, Body_cut_Blood_postion_bone.transform.rotation);
                Temp_blood_body_bust.transform.parent = Body_cut_Blood_postion_bone.transform;
                Temp_blood_body_bust.transform.parent = null;
                // Slots 1 and 3 are covered, and slot 2 gets the blood alpha or Burn_Skin below.
                Zombie_skin_parts.materials[1].mainTexture = cover_Mesh;
                Zombie_skin_parts.materials[3].mainTexture = cover_Mesh;
                if (already_burn == false)
                {
                    Zombie_skin_parts.materials[2].mainTexture = Body_blood_alpha;
                    GameObject Body_Type = Instantiate(Body, transform.position, transform.rotation);
                    // Draws of up to 99999, 999, 99999 and 9999 give a name between 4 and 210996
                    // for the lookup below.
                    int Random_int = Random.Range(1, 100000);
                    int Random_int2 = Random.Range(1, 1000);
                    int Random_int3 = Random.Range(1, 100000);
                    int Random_int4 = Random.Range(1, 10000);


                    Random_int = Random_int + Random_int2 + Random_int3 + Random_int4;
                    Body_Type.transform.name = Random_int.ToString();
                    Bone_in_Body = GameObject.Find(Random_int.ToString() + "/Human_001/Bone");
                }
                else
                {
                   Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;
                    GameObject Body_Type = Instantiate(Body_burn, transform.position, transform.rotation);
                    int Random_int = Random.Range(1, 100000);
                    int Random_int2 = Random.Range(1, 1000);
                    int Random_int3 = Random.Range(1, 100000);
                    int Random_int4 = Random.Range(1, 10000);



                    Random_int = Random_int + Random_int2 + Random_int3 + Random_int4;
                    Body_Type.transform.name = Random_int.ToString();
                    Bone_in_Body = GameObject.Find(Random_int.ToString() + "/Human_001/Bone");
                }
                // The spawned body's root bone is reattached to Bone_Body_Spawn_on_zombie and
                // posed from Bone_Body_Spawn_Dates.
                Bone_in_Body.transform.parent = Bone_Body_Spawn_on_zombie.transform;
                Bone_in_Body.transform.localPosition = Bone_Body_Spawn_Dates.transform.localPosition;
                Bone_in_Body.transform.localRotation = Bone_Body_Spawn_Dates.transform.localRotation;
            }
            Ray Raytodown = new Ray();
            Raytodown.origin = transform.position + new Vector3(0, 10, 0);
            Raytodown.direction = Vector3.down;
            RaycastHit[] hits = Physics.RaycastAll(Raytodown, 10f);
            foreach (RaycastHit hit in hits)
            {
                if (hit.collider.tag == "block")
                {
                    GameObject blood_decal1 = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
                    blood_decal1.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
                }
            }
        }
    
    
    }


    public GameObject Fire;
    public Texture2D Burn_Skin;
    /// <summary>
    /// Repeated calls return at once, so a zombie ignites only once. It shows Fire, starts the
    /// burning tick, retextures slots 1 to 3 with Burn_Skin and places one decal scaled to 0.7.
    /// </summary>
    public void Burn_damage()
    {
        if (already_burn) return;
    
        Fire.SetActive(true);
        already_burn = true;
        // The handle is kept so the coroutine can stop and restart itself through Burn_routin.
        Burn_routin = StartCoroutine(burning());
        Zombie_skin_parts.materials[1].mainTexture = Burn_Skin;
        Zombie_skin_parts.materials[3].mainTexture = Burn_Skin;
        Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;

        int Random_Blood = Random.Range(0, 5);

        Ray Raytodown;
        Raytodown = new Ray();

        RaycastHit hit;
        hit = new RaycastHit();

        Raytodown.origin = transform.position;
        Raytodown.direction = Vector3.down;
        // This single ray starts at the pivot and has no length limit. When it hits nothing, hit
        // keeps its default and its collider is null, which the check below guards.
        Physics.Raycast(Raytodown, out hit);
        if (hit.collider != null && hit.collider.tag == "block")
        {
            GameObject blood_decal1 = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
            blood_decal1.transform.localScale = blood_decal1.transform.localScale * 0.7f;
            blood_decal1.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
        }
    }
  
    /// <summary>
    /// Takes no cut flags. On the killing hit it places decals, sprays a five-times-scaled blood
    /// burst, burns all skin slots, tears off limbs, runs the usual cleanup and shows Fire.
    /// </summary>
    public void Explosion_damage(int dmg)
    {
        z_health = z_health - dmg;
        if (z_health < 1 && !already_dead)
        {
            Dead();
            already_dead = true;
            int Random_Blood = Random.Range(0, 5);
            Ray Raytodown = new Ray();
            Raytodown.origin = transform.position + new Vector3(0, 10, 0);
            Raytodown.direction = Vector3.down;
            RaycastHit[] hits = Physics.RaycastAll(Raytodown, 10f);
            foreach (RaycastHit hit in hits)
            {
                if (hit.collider.tag == "block")
                {
                    GameObject blood_decal1 = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
                    blood_decal1.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
                }
            }


            GameObject Temp_blood_body_bust = Instantiate(Body_cut_Blood, Body_cut_Blood_postion_bone.transform.position, Body_cut_Blood_postion_bone.transform.rotation);
            Temp_blood_body_bust.transform.localScale = Temp_blood_body_bust.transform.localScale * 5;
            Temp_blood_body_bust.transform.parent = Body_cut_Blood_postion_bone.transform;
            Temp_blood_body_bust.transform.parent = null;
            Zombie_skin_parts.materials[1].mainTexture = Burn_Skin;
            Zombie_skin_parts.materials[3].mainTexture = Burn_Skin;
            Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;

            // Each listed bone whose CharacterJoint differs from this object's, and whose name is
            // neither "Bone" nor "Bone_001", is unparented and loses its joint so it comes apart
            // from the body.
            foreach (GameObject Bones_in_zombie in Each_zombie_bone)
            {
                if (Bones_in_zombie.GetComponent<CharacterJoint>() != gameObject.GetComponent<CharacterJoint>() && Bones_in_zombie.name != "Bone" && Bones_in_zombie.name != "Bone_001")
                {
                    Bones_in_zombie.transform.parent = null;
                    Destroy(Bones_in_zombie.GetComponent<CharacterJoint>());
                }
            }
            Destroy(Zombie_animator);
            Destroy(gameObject.GetComponent<CharacterController>());
            Destroy(Body_collider);
            Destroy(gameObject.GetComponent<zombie_01_walk>());
            gameObject.GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
            // Fire is shown here even if the zombie never burned before the explosion.
            Fire.SetActive(true);
        }
    }

    public GameObject[] Each_zombie_bone;


    Coroutine Burn_routin;
   /// <summary>
   /// Every 2 s it exits if the zombie is dead, removes 25 health, places decals and kills at
   /// health below 1, then starts itself again. For example, 60 goes to 35, then 10, then -15, so
   /// death comes on the third tick about 6 s after ignition, and the next run leaves at the
   /// already_dead check.
   /// </summary>
   IEnumerator burning()
    {
       yield return new WaitForSeconds(2.0f);
       if (already_dead) yield break;
           z_health = z_health - 25;
           int Random_Blood = Random.Range(0, 5);

           Ray Raytodown = new Ray();
           Raytodown.origin = transform.position + new Vector3(0, 10, 0);
           Raytodown.direction = Vector3.down;
           RaycastHit[] hits = Physics.RaycastAll(Raytodown, 10f);
           foreach (RaycastHit hit in hits)
           {
               if (hit.collider.tag == "block")
               {
                   GameObject blood_decal1 = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
                   blood_decal1.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
               }
           }

           if (z_health < 1)
           {
               Dead();
               already_dead = true;
               Destroy(Zombie_animator);
               Destroy(gameObject.GetComponent<CharacterController>());
               Destroy(Body_collider);
               Destroy(gameObject.GetComponent<zombie_01_walk>());
               gameObject.GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
           }
        // Burn_routin then holds the new run, keeping the chain going every 2 s.
        StopCoroutine(Burn_routin);
        Burn_routin = StartCoroutine(burning());

    }
    bool died = false;
   /// <summary>
   /// The died flag limits this to one run per zombie. score_by_killing is added to both "exp" and
   /// "score", and Reward_by_killing to "money"; e.g. exp 100 plus 10 is stored as 110.
   /// </summary>
   void Dead()
    {
        if (died == true) return;
        died = true;
        int C_exp = PlayerPrefs.GetInt("exp"); // -> Xp Leveln
        int New_Exp = C_exp + score_by_killing;
        PlayerPrefs.SetInt("exp", New_Exp);

        int score = PlayerPrefs.GetInt("score"); // -> Score
        score = score + score_by_killing;
        PlayerPrefs.SetInt("score", score);


        int C_Money = PlayerPrefs.GetInt("money"); // -> Cash
        C_Money = C_Money + Reward_by_killing;
        PlayerPrefs.SetInt("money", C_Money);

        // Destroying the AudioSource component ends this zombie's sound.
        Destroy(zombie_sound);
        player.GetComponent<exp>().update_level();
        // Each death lowers both the spawner's active count and the kills left in the wave by one.
        zombie_spawn.GetComponent<Zombie_spawn>().Active_zombies_map = zombie_spawn.GetComponent<Zombie_spawn>().Active_zombies_map - 1;
        zombie_spawn.GetComponent<Zombie_spawn>().enemys_to_kill_in_wave = zombie_spawn.GetComponent<Zombie_spawn>().enemys_to_kill_in_wave - 1; 
        // These refreshes run after the PlayerPrefs writes above, so the displays read the new
        // totals.
        player.GetComponent<getScore>().UpdateScore();
        player.GetComponent<load_Cash_value>().Update_Cash_sign();


    }
    public Text lv_gui;
    public Text ex_gui;

    public AudioSource zombie_sound;

}
