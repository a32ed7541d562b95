/*
 * Handles a zombie's damage and death effects. Head, body, explosion and fire damage all subtract
 * from one shared health value, and the first hit that drops it below 1 runs a death path once.
 * Each death path swaps skin textures on the skinned mesh, removes the walker, animator and
 * character controller, asks Gore_delete_rig to remove its ragdoll component, and drops a floor
 * blood decal. Head and body cuts spawn separate severed-part prefabs and move their bones into
 * place. Fire damage starts a coroutine that repeats every two seconds until death, and Dead pays
 * out experience, score and money once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Advertisements;

public class zombie6_gore : MonoBehaviour {

    private bool killed;
    /// <summary>
    /// Shared by head, body, explosion and fire damage; any path that leaves it below 1 (zero or
    /// negative) kills the zombie.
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
    /// Set by the first damage path that brings z_health below 1; later hits still lower z_health
    /// but skip every death effect, and the burning loop exits once it is true.
    /// </summary>
    private bool already_dead;
    public GameObject Spawn_blood_decal;
    public GameObject blood_decal;

    /// <summary>
    /// Indexed by Random.Range(0, 5), which yields 0 to 4, so it needs at least five textures.
    /// </summary>
    public Texture2D[] BLood_Decals;
    /// <summary>
    /// Set by the first Burn_damage call; later calls then return early, and head and body cuts use
    /// the burned prefabs and textures.
    /// </summary>
    private bool already_burn;

    public GameObject player;

    public int Reward_by_killing;
    public int score_by_killing;
    public GameObject zombie_spawn;

    /// <summary>
    /// Root bone of the latest spawned severed body, found by path under its randomly named
    /// instance.
    /// </summary>
    private GameObject Bone_in_Body;
    public GameObject Fire;
    public Texture2D Burn_Skin;
    /// <summary>
    /// Handle of the running burning loop, replaced each time the loop restarts itself.
    /// </summary>
    Coroutine Burn_routin;

    /// <summary>
    /// Bones that Explosion_damage may detach from the skeleton to scatter the body.
    /// </summary>
    public GameObject[] Each_zombie_bone;

    /// <summary>
    /// Guards Dead so rewards and spawner counters change once per zombie, even if several death
    /// paths reach it.
    /// </summary>
    private bool died;

    public AudioSource zombie_sound;

    // Use this for initialization
    public void Start()

    {
        // Looked up by name because Dead needs the player's exp, getScore and load_Cash_value
        // components.
        player = GameObject.Find("Spieler");


    }

    /// <summary>
    /// destroyAble removes the head: with cutOff false the head bursts into blood, with cutOff true
    /// a separate head prefab is spawned. With destroyAble false the zombie still dies but keeps
    /// its head.
    /// </summary>
    public void Head_damage(int dmg, bool destroyAble, bool cutOff)
    {
        z_health = z_health - dmg;

        if (z_health < 1 && !already_dead)
        {
            already_dead = true;
            Dead();
            // Material slot 2 gets the cover texture on every head kill, whatever the flags.
            Zombie_skin_parts.materials[2].mainTexture = cover_Mesh;
            Destroy(GetComponent<zombie6_walk>());

            if (destroyAble == true)
            {
                // A burned skin is kept rather than overwritten with the bloody head alpha.
                if (already_burn == false)
                {
                    Zombie_skin_parts.materials[0].mainTexture = Head_blood_alpha;
                    Zombie_skin_parts.materials[1].mainTexture = Head_blood_alpha;
                }

                Destroy(Head_collider);
            }

            // Drawn before the branches so the floor decal below uses one texture index from 0 to
            // 4.
            int random_blood = UnityEngine.Random.Range(0, 5);

            if (destroyAble == true && cutOff == false)
            {
                AudioSource.PlayClipAtPoint(sound_Head_bust, this.transform.position);

                GameObject blood2 = Instantiate(Blood_head_bust, Head_bust_postion_bone.transform.position, Head_bust_postion_bone.transform.rotation);

                // Parenting and then unparenting leaves the blood effect at the bone's world pose
                // without following the corpse.
                blood2.transform.parent = Head_bust_postion_bone.transform;
                blood2.transform.parent = null;
            }

            if (destroyAble == true && cutOff == true)
            {
                AudioSource.PlayClipAtPoint(sound_cut_Head, this.transform.position);

                GameObject head;
                if (already_burn)
                {
                    head = Instantiate(Head_burn, this.transform.position, this.transform.rotation);
                }
                else
                {
                    head = Instantiate(Head, this.transform.position, this.transform.rotation);
                }

                // The sum of four draws of 1 to 99999 (4 to 399996) becomes the new head's name,
                // so GameObject.Find can reach a bone inside this one instance by path.
                int Random_Number1 = UnityEngine.Random.Range(1, 100000);
                int Random_Number2 = UnityEngine.Random.Range(1, 100000);
                int Random_Number3 = UnityEngine.Random.Range(1, 100000);
                int Random_Number4 = UnityEngine.Random.Range(1, 100000);
                int Random_Number_plus = Random_Number1 + Random_Number2 + Random_Number3 + Random_Number4;

                head.transform.name = Random_Number_plus.ToString();

                GameObject Bone_in_Head4 = GameObject.Find(Random_Number_plus.ToString() + "/zombie_06/Human_001/Bone/Bone_001/Bone_003");
                // The spawned head's bone is attached under Head_spawn_bone at a fixed local
                // offset, so it appears where the head was.
                Bone_in_Head4.transform.parent = Head_spawn_bone.transform;
                Bone_in_Head4.transform.localPosition = new Vector3(-1.96383f, 9.685755e-08f, 0);

                GameObject blood2 = Instantiate(Blood_head_bust, Head_bust_postion_bone.transform.position, Head_bust_postion_bone.transform.rotation);

                blood2.transform.parent = Head_bust_postion_bone.transform;
                blood2.transform.parent = null;
            }

            // Runs after the walker is destroyed, so the body is no longer steered and can fall.
            GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
            Destroy(Zombie_animator);
            Destroy(GetComponent<CharacterController>());

            Ray ray2 = new Ray();
            RaycastHit[] hits;

            // The ray starts 10 units above the zombie and runs 10 units down, covering the span
            // down to its own position; every hit tagged block gets a decal 0.01 above the
            // surface, all sharing one random texture.
            ray2.origin = this.transform.position + new Vector3(0, 10, 0);
            ray2.direction = Vector3.down;

            hits = Physics.RaycastAll(ray2, 10);

            foreach (RaycastHit hit in hits)
            {
                if (hit.collider.tag == "block")
                {

                    GameObject decal = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
                    decal.GetComponent<Renderer>().material.mainTexture = BLood_Decals[random_blood];

                }
            }
        }
    }

    /// <summary>
    /// Same kill rule as Head_damage. The body collider is removed on every body kill; only
    /// destroyAble and cutOff together spawn a severed body, its burned or normal variant chosen by
    /// already_burn.
    /// </summary>
    public void body_damage(int dmg, bool destroyAble, bool cutOff)
    {
        z_health = z_health - dmg;

        if (z_health < 1 && !already_dead)
        {
            already_dead = true;
            Dead();
            Destroy(GetComponent<zombie6_walk>());
            GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();

            int random_blood = UnityEngine.Random.Range(0, 5);
            Destroy(Body_collider);
            Destroy(Zombie_animator);
            Destroy(GetComponent<CharacterController>());

            GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();

            if (destroyAble == true && cutOff == true)
            {

                AudioSource.PlayClipAtPoint(sound_cut_body, this.transform.position);

                GameObject blood2 = Instantiate(Body_cut_Blood, Body_cut_Blood_postion_bone.transform.position, Body_cut_Blood_postion_bone.transform.rotation);

                blood2.transform.parent = Body_cut_Blood_postion_bone.transform;
                blood2.transform.parent = null;

                // Slots 0 and 2 get the cover texture; slot 1 gets the bloody body alpha or the
                // burn skin below.
                Zombie_skin_parts.materials[0].mainTexture = cover_Mesh;
                Zombie_skin_parts.materials[2].mainTexture = cover_Mesh;

                if (already_burn == false)
                {
                    Zombie_skin_parts.materials[1].mainTexture = Body_blood_alpha;

                    GameObject body = Instantiate(Body, this.transform.position, this.transform.rotation);

                    // Draws here range 1 to 99999, 1 to 999, 1 to 99999 and 1 to 9999, so the name
                    // lies between 4 and 210996.
                    int Random_Number1 = UnityEngine.Random.Range(1, 100000);
                    int Random_Number2 = UnityEngine.Random.Range(1, 1000);
                    int Random_Number3 = UnityEngine.Random.Range(1, 100000);
                    int Random_Number4 = UnityEngine.Random.Range(1, 10000);
                    int Random_Number_plus = Random_Number1 + Random_Number2 + Random_Number3 + Random_Number4;

                    body.transform.name = Random_Number_plus.ToString();

                    // The body's root bone is moved under Body_spawn_bone at a fixed pose, then
                    // unparented so it keeps that world pose on its own.
                    Bone_in_Body = GameObject.Find(Random_Number_plus.ToString() + "/zombie_06/Human_001/Bone");
                    Bone_in_Body.transform.parent = Body_spawn_bone.transform;
                    Bone_in_Body.transform.localPosition = new Vector3(0.28f, 0f, -0.54f);
                    Bone_in_Body.transform.localEulerAngles = new Vector3(90.00001f, 0f, -100.00001f);
                    Bone_in_Body.transform.parent = null;
                }
                else
                {
                    Zombie_skin_parts.materials[1].mainTexture = Burn_Skin;

                    GameObject body = Instantiate(Body_burn, this.transform.position, this.transform.rotation);

                    int Random_Number1 = UnityEngine.Random.Range(1, 100000);
                    int Random_Number2 = UnityEngine.Random.Range(1, 1000);
                    int Random_Number3 = UnityEngine.Random.Range(1, 100000);
                    int Random_Number4 = UnityEngine.Random.Range(1, 10000);
                    int Random_Number_plus = Random_Number1 + Random_Number2 + Random_Number3 + Random_Number4;

                    body.transform.name = Random_Number_plus.ToString();

                    // The burned body's root bone uses its own offset and angles and stays
                    // parented to Body_spawn_bone.
                    Bone_in_Body = GameObject.Find(Random_Number_plus.ToString() + "/zombie_06/Human_001/Bone");
                    Bone_in_Body.transform.parent = Body_spawn_bone.transform;
                    Bone_in_Body.transform.localPosition = new Vector3(0.6312829f, 0f, -0.05674219f);
                    Bone_in_Body.transform.localEulerAngles = new Vector3(90.00001f, 0f, -90.00001f);
                }
            }

            Ray ray2 = new Ray();
            RaycastHit[] hits;

            ray2.origin = this.transform.position + new Vector3(0, 10, 0);
            ray2.direction = Vector3.down;

            hits = Physics.RaycastAll(ray2, 10);

            foreach (RaycastHit hit in hits)
            {
                if (hit.collider.tag == "block")
                {

                    GameObject decal = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
                    decal.GetComponent<Renderer>().material.mainTexture = BLood_Decals[random_blood];

                }
            }
        }
    }

    /// <summary>
    /// Runs once per zombie; later calls return at once. It does not check already_dead, so a
    /// corpse can still catch fire, and the loop it starts then exits after its first wait.
    /// </summary>
    public void Burn_damage()
    {
        if (already_burn==true)
        {
            return;
        }

        already_burn = true;
        // Starts the two-second damage loop in burning.
        Burn_routin = StartCoroutine(burning());

        Zombie_skin_parts.materials[0].mainTexture = Burn_Skin;
        Zombie_skin_parts.materials[1].mainTexture = Burn_Skin;
        Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;

        int random_blood = UnityEngine.Random.Range(0, 5);

        Ray ray2 = new Ray();
        RaycastHit[] hits;

        ray2.origin = this.transform.position + new Vector3(0, 10, 0);
        ray2.direction = Vector3.down;

        hits = Physics.RaycastAll(ray2, 10);

        foreach (RaycastHit hit in hits)
        {
            if (hit.collider.tag == "block")
            {

                GameObject decal = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
                decal.GetComponent<Renderer>().material.mainTexture = BLood_Decals[random_blood];

            }
        }
        // The fire effect is switched on last and is not switched off anywhere in this class.
        Fire.SetActive(true);
    }

    /// <summary>
    /// Kills through the same health rule but scatters the skeleton instead of cutting a part: a
    /// scaled blood burst, burn skin on all three slots and detached bones.
    /// </summary>
    public void Explosion_damage(int dmg)
    {
        z_health = z_health - dmg;

        if (z_health < 1 && !already_dead)
        {
            already_dead = true;
            Dead();
            int random_blood = UnityEngine.Random.Range(0, 5);

            Ray ray2 = new Ray();
            RaycastHit[] hits;

            ray2.origin = this.transform.position + new Vector3(0, 10, 0);
            ray2.direction = Vector3.down;

            hits = Physics.RaycastAll(ray2, 10);

            foreach (RaycastHit hit in hits)
            {
                if (hit.collider.tag == "block")
                {
                    GameObject decal = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
                    decal.GetComponent<Renderer>().material.mainTexture = BLood_Decals[random_blood];
                }
            }

            GameObject blood2 = Instantiate(Body_cut_Blood, Body_cut_Blood_postion_bone.transform.position, Body_cut_Blood_postion_bone.transform.rotation);
            // Five times the prefab's scale, larger than the blood from a body cut.
            blood2.transform.localScale = blood2.transform.localScale * 5;

            blood2.transform.parent = Body_cut_Blood_postion_bone.transform;
            blood2.transform.parent = null;

            Zombie_skin_parts.materials[0].mainTexture = Burn_Skin;
            Zombie_skin_parts.materials[1].mainTexture = Burn_Skin;
            Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;

            // A bone stays attached when its CharacterJoint is the same as the one on this object,
            // or when it is named Bone, Bone_001, Bone_023 or Bone_024; each other bone is
            // unparented and loses its joint, so it falls separately.
            for (int i = 0; i < Each_zombie_bone.Length; i++)
            {
                if (Each_zombie_bone[i].GetComponent<CharacterJoint>() != this.GetComponent<CharacterJoint>())
                {
                    if (Each_zombie_bone[i].name != "Bone")
                    {
                        if (Each_zombie_bone[i].name != "Bone_001")
                        {
                            if (Each_zombie_bone[i].name != "Bone_023")
                            {
                                if (Each_zombie_bone[i].name != "Bone_024")
                                {
                                    Each_zombie_bone[i].transform.parent = null;
                                    Destroy(Each_zombie_bone[i].GetComponent<CharacterJoint>());
                                }
                            }
                        }
                    }
                }
            }

            Destroy(Zombie_animator);
            Destroy(GetComponent<CharacterController>());
            Destroy(Body_collider);
            Destroy(GetComponent<zombie6_walk>());

            GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
            Fire.SetActive(true);
        }
    }

    /// <summary>
    /// Every two seconds, unless the zombie has died meanwhile, takes 25 health and drops a decal,
    /// then starts a fresh copy of itself, so the fire continues until death. Example: with
    /// z_health 60 the ticks leave 35, then 10, then -15, and that third tick kills.
    /// </summary>
    IEnumerator burning()
    {
        yield return new WaitForSeconds(2);
        if (already_dead) yield break;

        z_health = z_health - 25;
        int random_blood = UnityEngine.Random.Range(0, 5);

        Ray ray2 = new Ray();
        RaycastHit[] hits;

        ray2.origin = transform.position + new Vector3(0, 10, 0);
        ray2.direction = Vector3.down;

        hits = Physics.RaycastAll(ray2, 10);

        foreach (RaycastHit hit in hits)
        {
            if (hit.collider.tag == "block")
            {

                GameObject decal = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
                decal.GetComponent<Renderer>().material.mainTexture = BLood_Decals[random_blood];
            }
        }

        // Only health is checked here, since already_dead was tested before the damage; death by
        // fire runs no cutting effects.
        if (z_health < 1)
        {
            already_dead = true;
            Dead();
            Destroy(Zombie_animator);
            Destroy(GetComponent<CharacterController>());
            Destroy(Body_collider);
            Destroy(GetComponent<zombie6_walk>());

            GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();

        }

        // Stopping the stored handle and starting a new loop keeps Burn_routin pointing at the
        // newest run.
        StopCoroutine(Burn_routin);
        Burn_routin = StartCoroutine(burning());
    }
    /// <summary>
    /// Pays out once: adds score_by_killing to both exp and score and Reward_by_killing to money in
    /// PlayerPrefs (missing keys read as 0). It then lowers the spawner's active and left-in-wave
    /// counts by one and refreshes the player's level, score and cash displays.
    /// </summary>
    private void Dead()
    {
        if(died == false)
        {
            died = true;

            int PPs_exp = PlayerPrefs.GetInt("exp");
            int New_exp = PPs_exp + score_by_killing;
            PlayerPrefs.SetInt("exp", New_exp);

            int PPs_score = PlayerPrefs.GetInt("score");
            PPs_score = PPs_score + score_by_killing;
            PlayerPrefs.SetInt("score", PPs_score);

            int PPs_money = PlayerPrefs.GetInt("money");
            PPs_money = PPs_money + Reward_by_killing;
            PlayerPrefs.SetInt("money", PPs_money);

            // The zombie's own sound source is removed so it falls silent on death.
            Destroy(zombie_sound);

            player.GetComponent<exp>().update_level();
            zombie_spawn.GetComponent<Zombie_spawn>().Active_zombies_map--;
            zombie_spawn.GetComponent<Zombie_spawn>().enemys_to_kill_in_wave--;
            player.GetComponent<getScore>().UpdateScore();
            player.GetComponent<load_Cash_value>().Update_Cash_sign();
        }
    }
}
