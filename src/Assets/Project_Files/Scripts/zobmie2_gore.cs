/*
 * Applies head, body, fire and explosion damage to a zombie and, when its health drops below 1,
 * turns it into a ragdoll with gore effects. Each kill path subtracts from z_health, calls Dead
 * for rewards and spawner counters, removes the walking script, Animator and CharacterController,
 * and calls Gore_delete_rig.Remove_Rigdoll_component. Cut-off hits spawn a separate head or torso
 * prefab and move one of its bones under a bone of this rig, while material textures are swapped
 * to hide or burn the cut parts. Blood decals are dropped on "block"-tagged ground found by a
 * downward raycast.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class zobmie2_gore : MonoBehaviour
{

    /// <summary>
    /// Hit points; a value below 1 counts as dead on every damage path.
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
    /// Guards the head, body and explosion kill branches so their teardown runs once.
    /// </summary>
    bool already_dead;

    public GameObject Spawn_blood_decal;
    public GameObject blood_decal;
    /// <summary>
    /// Indexed by Random.Range(0, 5), so at least five textures are needed.
    /// </summary>
    public Texture2D[] BLood_Decals;
    /// <summary>
    /// Set by Burn_damage; later cuts then use the burned prefabs and textures.
    /// </summary>
    bool already_burn;
    public GameObject player;

    public int Reward_by_killing;
    public int score_by_killing;
    public GameObject zombie_spawn;
    GameObject Bone_in_Body;

    public GameObject Fire;
    public Texture2D Burn_Skin;
    Coroutine Burn_routin;
    /// <summary>
    /// The bones that Explosion_damage detaches from the rig.
    /// </summary>
    public GameObject[] Each_zombie_bone;

    /// <summary>
    /// Guards Dead so rewards and counters change once per zombie.
    /// </summary>
    public bool died;

    public AudioSource zombie_sound;

    public void Start()
    {
        player = GameObject.Find("Spieler");
    }

    /// <summary>
    /// destroyAble removes the head collider and masks the head on materials 1 and 2; with cutOff
    /// false the head bursts, with it true a loose head prefab is spawned.
    /// </summary>
    public void Head_damage(int dmg, bool destroyAble, bool cutOff)
    {
        z_health -= dmg;
        if (z_health < 1 && !already_dead)
        {
           


            already_dead = true;
           
            Dead();
            Zombie_skin_parts.materials[0].mainTexture = cover_Mesh;

            // Object.Destroy takes effect at the end of the frame, so setting killed on this
            // component further down still reaches it.
            Destroy(GetComponent<zombie02_walk>());

            if (destroyAble)
            {
                if (!already_burn)
                {
                    Zombie_skin_parts.materials[1].mainTexture = Head_blood_alpha;
                    Zombie_skin_parts.materials[2].mainTexture = Head_blood_alpha;
                }

                Destroy(Head_collider);
            }
            // Random.Range with int bounds excludes the top value, giving 0 to 4.
            int Random_Blood = Random.Range(0, 5);

            if (destroyAble && !cutOff)
            {
                //bust
                AudioSource.PlayClipAtPoint(sound_Head_bust, transform.position);
                GameObject Bust_blood = Instantiate(Blood_head_bust, Head_bust_postion_bone.transform.position, Head_bust_postion_bone.transform.rotation);
                Bust_blood.transform.parent = Head_bust_postion_bone.transform;
                // Parenting then clearing the parent leaves the effect at the bone's world pose
                // but free in the scene.
                Bust_blood.transform.parent = null;
            }

            if (destroyAble && cutOff)
            {
                AudioSource.PlayClipAtPoint(sound_cut_Head, transform.position);


                GameObject Spawned_head;
                if (!already_burn)
                {

                    Spawned_head = Instantiate(Head, transform.position, transform.rotation);
                }else{

                   Spawned_head = Instantiate(Head_burn, transform.position, transform.rotation);
                }

                // Four draws of 1 to 99999 sum to between 4 and 399996; the sum names the spawned
                // head so GameObject.Find can reach its bone by path, and if two objects share a
                // name Find returns only one of them.
                int ramdom1 = Random.Range(1, 100000);
                int ramdom2 = Random.Range(1, 100000);
                int ramdom3 = Random.Range(1, 100000);
                int ramdom4 = Random.Range(1, 100000);
                int number = ramdom1 + ramdom2 + ramdom3 + ramdom4;
                Spawned_head.transform.name = number.ToString();
                GameObject bone_for_Head = GameObject.Find(number.ToString() + "/zombie_02/Human_001/Bone/Bone_001/Bone_003");
                // The loose head's bone is moved under Head_spawn_bone at a fixed local position.
                bone_for_Head.transform.parent = Head_spawn_bone.transform;
                bone_for_Head.transform.localPosition = new Vector3(-1.96383f, 9.685755e-08f, 0);

                //blood
                GameObject Bust_blood = Instantiate(Blood_head_bust, Head_bust_postion_bone.transform.position, Head_bust_postion_bone.transform.rotation);
                Bust_blood.transform.parent = Head_bust_postion_bone.transform;
                Bust_blood.transform.parent = null;
            }

            GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
            Destroy(Zombie_animator);
            Destroy(GetComponent<CharacterController>());


            Ray ray = new Ray();
            // The ray starts 10 units above the zombie and is 10 long, so it reaches down to the
            // zombie's pivot; each "block" hit gets a decal 0.01 above the surface.
            ray.origin = transform.position + new Vector3(0, 10, 0);
            ray.direction = Vector3.down;
            RaycastHit[] hits = Physics.RaycastAll(ray, 10);

            foreach (RaycastHit hit in hits)
            {
                if (hit.collider.tag == "block")
                {
                    GameObject Spawne_Blood_decal = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
                    Spawne_Blood_decal.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
                }
            }

            GetComponent<zombie02_walk>().killed = true;
        }
    }




    /// <summary>
    /// Same kill rule as Head_damage; with destroyAble and cutOff both set the torso is cut:
    /// materials 0 and 1 are covered, material 2 shows the cut or burn texture, and a loose body
    /// prefab is spawned.
    /// </summary>
    public void body_damage(int dmg,bool destroyAble,bool cutOff)
    {
        z_health -= dmg;
        if (z_health < 1 && !already_dead)
        {

            // Set before the walking script is destroyed below.
            GetComponent<zombie02_walk>().killed = true;


            Dead();
            already_dead = true;


            Destroy(GetComponent<zombie02_walk>());

            GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();


            int Random_Blood = Random.Range(0, 5);
            Destroy(Body_collider);
            Destroy(Zombie_animator);
            Destroy(GetComponent<CharacterController>());
           GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();

            if (destroyAble&&cutOff)
            {
                AudioSource.PlayClipAtPoint(sound_cut_body, transform.position);

                GameObject Bust_blood = Instantiate(Body_cut_Blood, Body_cut_Blood_postion_bone.transform.position, Body_cut_Blood_postion_bone.transform.rotation);
                Bust_blood.transform.parent = Body_cut_Blood_postion_bone.transform;
                Bust_blood.transform.parent = null;

                Zombie_skin_parts.materials[0].mainTexture = cover_Mesh;
                Zombie_skin_parts.materials[1].mainTexture = cover_Mesh;
                if (!already_burn)
                {
                    Zombie_skin_parts.materials[2].mainTexture = Body_blood_alpha;

                    GameObject Spawned_Object = Instantiate(Body, transform.position, transform.rotation);
                    // These draw ranges differ from the head case, so the sum runs from 4 to
                    // 210996.
                    int ramdom1 = Random.Range(1, 100000);
                    int ramdom2 = Random.Range(1, 1000);
                    int ramdom3 = Random.Range(1, 100000);
                    int ramdom4 = Random.Range(1, 10000);
                    int number = ramdom1 + ramdom2 + ramdom3 + ramdom4;
                    Spawned_Object.transform.name = number.ToString();
                    // The spawned body's root bone is reparented under Body_spawn_bone with a
                    // fixed local pose.
                    Bone_in_Body = GameObject.Find(number.ToString() + "/zombie_02/Human_001/Bone");
                    Bone_in_Body.transform.parent = Body_spawn_bone.transform;
                    Bone_in_Body.transform.localPosition = new Vector3(0.6312829f, 0, -0.05674219f);
                    Bone_in_Body.transform.localEulerAngles = new Vector3(90.00001f, 0f, -90.00001f);
                }
                else
                {
                    Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;

                    GameObject Spawned_Object = Instantiate(Body_burn, transform.position, transform.rotation);
                    int ramdom1 = Random.Range(1, 100000);
                    int ramdom2 = Random.Range(1, 1000);
                    int ramdom3 = Random.Range(1, 100000);
                    int ramdom4 = Random.Range(1, 10000);
                    int number = ramdom1 + ramdom2 + ramdom3 + ramdom4;
                    Spawned_Object.transform.name = number.ToString();
                    Bone_in_Body = GameObject.Find(number.ToString() + "/zombie_02/Human_001/Bone");
                    Bone_in_Body.transform.parent = Body_spawn_bone.transform;
                    Bone_in_Body.transform.localPosition = new Vector3(0.6312829f, 0, -0.05674219f);
                    Bone_in_Body.transform.localEulerAngles = new Vector3(90.00001f, 0f, -90.00001f);
                }
            }


            Ray ray = new Ray();
            ray.origin = transform.position + new Vector3(0, 10, 0);
            ray.direction = Vector3.down;
            RaycastHit[] hits = Physics.RaycastAll(ray, 10);

            foreach (RaycastHit hit in hits)
            {
                if (hit.collider.tag == "block")
                {
                    GameObject Spawne_Blood_decal = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
                    Spawne_Blood_decal.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
                }
            }



        }


    }




    /// <summary>
    /// Runs once per zombie: switches all three materials to Burn_Skin, starts the burn ticks,
    /// drops a decal and turns on the Fire object; the damage itself comes from burning.
    /// </summary>
    public void Burn_damage()
    {
        if (already_burn)
        {
            return;
        }
        
       already_burn = true;

        Burn_routin = StartCoroutine(burning());
        Zombie_skin_parts.materials[0].mainTexture = Burn_Skin;
        Zombie_skin_parts.materials[1].mainTexture = Burn_Skin;
        Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;



            int Random_Blood = Random.Range(0, 5);

            Ray ray = new Ray();
            ray.origin = transform.position + new Vector3(0, 10, 0);
            ray.direction = Vector3.down;
            RaycastHit[] hits = Physics.RaycastAll(ray, 10);

            foreach (RaycastHit hit in hits)
            {
                if (hit.collider.tag == "block")
                {
                    GameObject Spawne_Blood_decal = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
                    Spawne_Blood_decal.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
                }
            }
            Fire.SetActive(true);

    }
    /// <summary>
    /// Every 2 seconds takes 25 health and drops a decal, then starts a fresh copy of itself; e.g.
    /// 100 health dies on the fourth tick, 8 seconds after ignition. Once already_dead is set, the
    /// next tick ends the chain.
    /// </summary>
    IEnumerator burning()
    {
        yield return new WaitForSeconds(2f);
        if (already_dead) yield break;
        z_health = z_health - 25;

        int Random_Blood = Random.Range(0, 5);
        Ray ray = new Ray();
        ray.origin = transform.position + new Vector3(0, 10, 0);
        ray.direction = Vector3.down;
        RaycastHit[] hits = Physics.RaycastAll(ray, 10);

        foreach (RaycastHit hit in hits)
        {
            if (hit.collider.tag == "block")
            {
                GameObject Spawne_Blood_decal = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
                Spawne_Blood_decal.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
            }
        }

        // On this path only Body_collider is removed and no gore prefab is spawned.
        if (z_health < 1)
        {

            Dead();
            already_dead = true;
            Destroy(Zombie_animator);
            Destroy(GetComponent<CharacterController>());
            Destroy(Body_collider);
            Destroy(GetComponent<zombie02_walk>());
            GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();


        }

        StopCoroutine(Burn_routin);
        Burn_routin = StartCoroutine(burning());
    }


    /// <summary>
    /// Needs no flags from the hit: on death it always burns all materials, sprays a body blood
    /// effect scaled five times and scatters bones.
    /// </summary>
    public void Explosion_damage(int dmg)
    {
        z_health = z_health - dmg;
        if (z_health < 1 && !already_dead)
        {
            already_dead = true;



            Dead();
            int Random_Blood = Random.Range(0, 5);

            Ray ray = new Ray();
            ray.origin = transform.position + new Vector3(0, 10, 0);
            ray.direction = Vector3.down;
            RaycastHit[] hits = Physics.RaycastAll(ray, 10);

            foreach (RaycastHit hit in hits)
            {
                if (hit.collider.tag == "block")
                {
                    GameObject Spawne_Blood_decal = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
                    Spawne_Blood_decal.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
                }
            }


            GameObject Bust_blood = Instantiate(Body_cut_Blood, Body_cut_Blood_postion_bone.transform.position, Body_cut_Blood_postion_bone.transform.rotation);
            Bust_blood.transform.localScale = Bust_blood.transform.localScale * 5;
            Bust_blood.transform.parent = Body_cut_Blood_postion_bone.transform;
            Bust_blood.transform.parent = null;

            Zombie_skin_parts.materials[0].mainTexture = Burn_Skin;
            Zombie_skin_parts.materials[1].mainTexture = Burn_Skin;
            Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;

            foreach (GameObject bones in Each_zombie_bone)
            {
                // A bone is kept when its CharacterJoint equals this object's, including both
                // being absent, or when it is named "Bone" or "Bone_001"; every other listed bone
                // is unparented and loses its joint.
                if (bones.GetComponent<CharacterJoint>() != GetComponent<CharacterJoint>() && bones.name != "Bone" && bones.name != "Bone_001")
                {
                    bones.transform.parent = null;
                    Destroy(bones.GetComponent<CharacterJoint>());
                }


            }

            Destroy(Zombie_animator);
            Destroy(GetComponent<CharacterController>());
            Destroy(Body_collider);
            Destroy(GetComponent<zombie02_walk>());
            GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();

            Fire.SetActive(true);



        }


    }

    /// <summary>
    /// Adds score_by_killing to both "exp" and "score" and Reward_by_killing to "money" in
    /// PlayerPrefs, lowers the spawner's active and wave counters by one, then has the player's
    /// components refresh level, score and cash.
    /// </summary>
    void Dead()
    {
        if (!died)
        {
            died = true;

            int update_exp = PlayerPrefs.GetInt("exp");
            int set_Exp = update_exp + score_by_killing;
            PlayerPrefs.SetInt("exp", set_Exp);

            int update_score = PlayerPrefs.GetInt("score");
            update_score = update_score + score_by_killing;
            PlayerPrefs.SetInt("score", update_score);

            int update_money = PlayerPrefs.GetInt("money");
            update_money = update_money + Reward_by_killing;
            PlayerPrefs.SetInt("money", update_money);

            // Removing the AudioSource stops the zombie's own sound.
            Destroy(zombie_sound);
            player.GetComponent<exp>().update_level();
            zombie_spawn.GetComponent<Zombie_spawn>().Active_zombies_map--;
            zombie_spawn.GetComponent<Zombie_spawn>().enemys_to_kill_in_wave--;
            player.GetComponent<getScore>().UpdateScore();
            player.GetComponent<load_Cash_value>().Update_Cash_sign();
        }
    }

}
