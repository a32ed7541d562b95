/*
 * Tracks a zombie's health and turns its death into gore. Head, body, explosion and fire damage
 * each subtract from z_health, and the first hit that takes it below 1 strips movement and
 * animation, swaps skin textures, spawns severed parts or blood effects, and paints a blood decal
 * on any "block" surface below. already_dead gates the death branches so only one of them runs,
 * and died inside Dead keeps the reward payout to a single time. Burning is a coroutine that
 * restarts itself and deals 25 damage every two seconds.
 */
using UnityEngine;
using System.Collections;

public class zombie7_gore : MonoBehaviour
{
  private bool killed;
  /// <summary>
  /// Hit points. Every damage path subtracts from this value, and any value below 1 counts as dead,
  /// so 0 already kills.
  /// </summary>
  public int z_health;
  public Texture2D Head_blood_alpha;
  public Texture2D Body_blood_alpha;
  public Texture2D cover_Mesh;
  /// <summary>
  /// Material slots 0, 1 and 2 are retextured per death type, so the mesh must carry at least three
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
  /// Set at the start of each death branch, so later hits, blasts or burn ticks skip the death
  /// sequence.
  /// </summary>
  private bool already_dead;

  public GameObject Spawn_blood_decal;
  public GameObject blood_decal;
  public Texture2D[] BLood_Decals;

  /// <summary>
  /// Set once by Burn_damage. After that, cuts spawn the burnt head or body prefabs, and a head
  /// death keeps the burn skin instead of the bloody head textures.
  /// </summary>
  private bool already_burn;


  public GameObject player;
  public int Reward_by_killing;
  public int score_by_killing;
  public GameObject zombie_spawn;


  private GameObject Bone_in_Body;

  public GameObject Fire;
  public Texture2D Burn_Skin;

  /// <summary>
  /// Handle to the current burn coroutine, replaced on every tick.
  /// </summary>
  private Coroutine Burn_routin;

  public GameObject[] Each_zombie_bone;
  
 
  /// <summary>
  /// Guards the payout in Dead, separately from already_dead.
  /// </summary>
  private bool died;
  public AudioSource zombie_sound;

  // Use this for initialization
  public void Start()
  {
    // Dead later calls exp, getScore and load_Cash_value on this object, so the scene needs an
    // object with this name that carries those components.
    player = GameObject.Find("Spieler");
  }
  /// <summary>
  /// Applies a head hit. A killing hit always runs the shared death steps. destroyAble also removes
  /// the head collider, and cutOff then chooses between a severed head and a burst. Example:
  /// z_health 30 and dmg 40 gives -10, so the zombie dies.
  /// </summary>
  public void Head_damage(int dmg, bool destroyAble, bool cutOff)
  {
    z_health = z_health - dmg;

    if (z_health < 1 && !already_dead)
    {
		already_dead = true;
		Dead();

      // Slot 2 gets covered on every head death, whatever the flags are.
      Zombie_skin_parts.materials[2].mainTexture = cover_Mesh;

      // Without zombie7_walk, nothing repositions the body each frame any more, so the ragdoll can
      // fall freely.
      Destroy(this.GetComponent<zombie7_walk>());

      if (destroyAble)
      {
        if (!already_burn)
        {
          Zombie_skin_parts.materials[0].mainTexture = Head_blood_alpha;
          Zombie_skin_parts.materials[1].mainTexture = Head_blood_alpha;
        }

        Destroy(Head_collider);
      }

      // Random.Range with int bounds excludes the maximum, so this gives 0 to 4, and BLood_Decals
      // needs at least five textures.
      int Random_Blood = Random.Range(0, 5);
     

        
      
      if (destroyAble && !cutOff)
      {
        AudioSource.PlayClipAtPoint(sound_Head_bust, transform.position);
        // The effect is created at the bone's pose and ends up unparented, so it stays where the
        // head was instead of following the falling body.
        GameObject bl = Instantiate(Blood_head_bust, Head_bust_postion_bone.transform.position, Head_bust_postion_bone.transform.rotation);
        bl.transform.parent = Head_bust_postion_bone.transform;
        bl.transform.parent = null;
      }

      if (destroyAble && cutOff)
      {
        AudioSource.PlayClipAtPoint(sound_cut_Head, transform.position);
        GameObject cutted_head;
        if (already_burn)
        {
          cutted_head = Instantiate(Head_burn, transform.position, transform.rotation);
        }
        else
        {
          cutted_head = Instantiate(Head, transform.position, transform.rotation);
        }

        // The four values are summed into a name so the new copy can be found by path with
        // GameObject.Find. Example: 12 + 500 + 7 + 3 gives the root name "522".
        int ran = Random.Range(1, 100000);
        int ran1 = Random.Range(1, 100000);
        int ran2 = Random.Range(1, 100000);
        int ran3 = Random.Range(1, 100000);

        int ran_all = ran + ran1 + ran2 + ran3;

        cutted_head.transform.name = ran_all.ToString();

        GameObject head_in_zombie = UnityEngine.GameObject.Find(ran_all.ToString() + "/pedobear/Armature/Bone/Bone_001/Bone_010");
        // Places the copy's head bone at a fixed offset under Head_spawn_bone, then detaches it so
        // it keeps that world pose.
        head_in_zombie.transform.parent = Head_spawn_bone.transform;
        head_in_zombie.transform.localPosition = new Vector3(-1.96383f, 9.685755e-08f, 0.0f);
        head_in_zombie.transform.parent = null;



        GameObject bl = Instantiate(Blood_head_bust, Head_bust_postion_bone.transform.position, Head_bust_postion_bone.transform.rotation);
        bl.transform.parent = Head_bust_postion_bone.transform;
        bl.transform.parent = null;
      }
      // Hands the rig over to Gore_delete_rig before the animator and controller are destroyed.
      GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();


      Destroy(Zombie_animator);
      Destroy(this.GetComponent<CharacterController>());


      // The ray starts 10 units above the zombie and is 10 long, so it reaches down to the
      // zombie's pivot height. Every "block" hit gets a decal raised 0.01 off the surface, and all
      // decals from one death share the texture picked above.
      Ray ray = new Ray();
      ray.origin = this.transform.position + new Vector3(0, 10, 0);
      ray.direction = Vector3.down;
      RaycastHit[] hits = Physics.RaycastAll(ray, 10);
      foreach (RaycastHit hit in hits)
      {
        if (hit.collider.tag == "block")
        {
          GameObject bl = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
          bl.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
        }
      }
    }
  }

  /// <summary>
  /// Torso counterpart of Head_damage. A killing hit always removes the body collider. Only
  /// destroyAble together with cutOff spawns a severed body, and it uses the burnt prefab when
  /// already_burn is set.
  /// </summary>
  public void body_damage(int dmg, bool destroyAble, bool cutOff)
  {
    z_health = z_health - dmg;
    if (z_health < 1 && !already_dead)
    {      
		already_dead = true;
		
		Dead();
      Destroy(this.GetComponent<zombie7_walk>());

      GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();

      int Random_Blood = Random.Range(0, 5);

      Destroy(Body_collider);

      Destroy(Zombie_animator);
      Destroy(this.GetComponent<CharacterController>());

      GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
   

      if (destroyAble && cutOff)
      {
        AudioSource.PlayClipAtPoint(sound_cut_body, transform.position);
        GameObject bl = Instantiate(Body_cut_Blood, Body_cut_Blood_postion_bone.transform.position, Body_cut_Blood_postion_bone.transform.rotation);
        bl.transform.parent = Body_cut_Blood_postion_bone.transform;
        bl.transform.parent = null;

        
		// Slots 0 and 2 are covered. Slot 1 then gets the blood alpha, or slot 2 gets the burn
		// skin if the zombie is burning.
		Zombie_skin_parts.materials[0].mainTexture = cover_Mesh;
		Zombie_skin_parts.materials[2].mainTexture = cover_Mesh;
		
        if (!already_burn)
        {
          Zombie_skin_parts.materials[1].mainTexture = Body_blood_alpha;
		  
          GameObject cutted_body = Instantiate(Body, transform.position, transform.rotation);

          // These ranges are narrower than the head's: ran1 is 1 to 999 and ran3 is 1 to 9999.
          // Only the sum is used, as the name of the spawned body.
          int ran = Random.Range(1, 100000);
          int ran1 = Random.Range(1, 1000);
          int ran2 = Random.Range(1, 100000);
          int ran3 = Random.Range(1, 10000);

          int ran_all = ran + ran1 + ran2 + ran3;

          cutted_body.transform.name = ran_all.ToString();

          Bone_in_Body = UnityEngine.GameObject.Find(ran_all.ToString() + "/pedobear/Armature/Bone/Bone_001");
          // Sets the root bone of the copy to a fixed offset and a -8 degree z tilt relative to
          // Body_spawn_bone, then detaches it in world space.
          Bone_in_Body.transform.parent = Body_spawn_bone.transform;
          Bone_in_Body.transform.localPosition = new Vector3(-2.143256f, 0.0000001689924f, 3.988316e-08f);
          Bone_in_Body.transform.localEulerAngles = new Vector3(0, -0.322f, -8);
          Bone_in_Body.transform.parent = null;
        }
        else
        {
          Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;

          GameObject cutted_body = Instantiate(Body_burn, transform.position, transform.rotation);

          int ran = Random.Range(1, 100000);
          int ran1 = Random.Range(1, 1000);
          int ran2 = Random.Range(1, 100000);
          int ran3 = Random.Range(1, 10000);

          int ran_all = ran + ran1 + ran2 + ran3;

          cutted_body.transform.name = ran_all.ToString();

          Bone_in_Body = UnityEngine.GameObject.Find(ran_all.ToString() + "/pedobear/Armature/Bone/Bone_001");
          Bone_in_Body.transform.parent = Body_spawn_bone.transform;
          Bone_in_Body.transform.localPosition = new Vector3(-2.143256f, 0.0000001689924f, 3.988316e-08f);
          Bone_in_Body.transform.localEulerAngles = new Vector3(0, -0.322f, -8);
          Bone_in_Body.transform.parent = null;
        }
      }


      Ray ray = new Ray();
      ray.origin = this.transform.position + new Vector3(0, 10, 0);
      ray.direction = Vector3.down;
      RaycastHit[] hits = Physics.RaycastAll(ray, 10);
      foreach (RaycastHit hit in hits)
      {
        if (hit.collider.tag == "block")
        {
          GameObject bl = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
          bl.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
        }
      }
    }
  }

  /// <summary>
  /// Only the first call does anything. It starts the burn ticks, applies the burn skin to all
  /// three slots, drops a decal and shows Fire. It deals no damage itself and never checks for
  /// death.
  /// </summary>
  public void Burn_damage()
  {
    if (already_burn) return;
    already_burn = true;
    Burn_routin = StartCoroutine(burning());
    Zombie_skin_parts.materials[0].mainTexture = Burn_Skin;
    Zombie_skin_parts.materials[1].mainTexture = Burn_Skin;
    Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;
    int Random_Blood = Random.Range(0, 5);
    Ray ray = new Ray();
    ray.origin = this.transform.position + new Vector3(0, 10, 0);
    ray.direction = Vector3.down;
    RaycastHit[] hits = Physics.RaycastAll(ray, 10);
    foreach (RaycastHit hit in hits)
    {
      if (hit.collider.tag == "block")
      {
        GameObject bl = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
        bl.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
      }
    }

    Fire.SetActive(true);
  }

  /// <summary>
  /// A killing blast needs no destroyAble flag. It drops a decal, spawns the body blood effect at
  /// five times its scale, burns every slot and scatters the bones.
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
      ray.origin = this.transform.position + new Vector3(0, 10, 0);
      ray.direction = Vector3.down;
      RaycastHit[] hits = Physics.RaycastAll(ray, 10);
      foreach (RaycastHit hit in hits)
      {
        if (hit.collider.tag == "block")
        {
          GameObject bl = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
          bl.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
        }
      }


      GameObject bll = Instantiate(Body_cut_Blood, Body_cut_Blood_postion_bone.transform.position, Body_cut_Blood_postion_bone.transform.rotation);
      bll.transform.localScale = bll.transform.localScale * 5;
      bll.transform.parent = Body_cut_Blood_postion_bone.transform;
      bll.transform.parent = null;
        
      Zombie_skin_parts.materials[0].mainTexture = Burn_Skin;
      Zombie_skin_parts.materials[1].mainTexture = Burn_Skin;
      Zombie_skin_parts.materials[2].mainTexture = Burn_Skin;

      // Detaches every listed bone except those named Bone and Bone_001, and except any whose
      // joint matches this object's, then removes its joint. When this object has no
      // CharacterJoint, bones without one also match (null equals null) and stay attached.
      foreach (GameObject t in Each_zombie_bone)
      {
        if (t.GetComponent<CharacterJoint>() != this.GetComponent<CharacterJoint>())
        {
          if (t.name != "Bone" && t.name != "Bone_001")
          {
            t.transform.parent = null;
            Destroy(t.GetComponent<CharacterJoint>());
          }
        }
      }

      Destroy(Zombie_animator);
      Destroy(this.GetComponent<CharacterController>());
      Destroy(Body_collider);
      Destroy(this.GetComponent<zombie7_walk>());

      GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
      Fire.SetActive(true);
    }
  }

  /// <summary>
  /// Waits two seconds, then ends if another path has already killed the zombie. Otherwise it deals
  /// 25 damage and drops a decal. Example from 60: 35 at 2s, 10 at 4s, -15 at 6s and death, and the
  /// tick at 8s stops. This death path removes no severed parts.
  /// </summary>
  IEnumerator burning()
  {
    yield return new WaitForSeconds(2);
    if (already_dead) yield break;
    z_health = z_health - 25;

    int Random_Blood = Random.Range(0, 5);
    Ray ray = new Ray();
    ray.origin = this.transform.position + new Vector3(0, 10, 0);
    ray.direction = Vector3.down;
    RaycastHit[] hits = Physics.RaycastAll(ray, 10);
    foreach (RaycastHit hit in hits)
    {
      if (hit.collider.tag == "block")
      {
        GameObject bl = Instantiate(blood_decal, hit.point + new Vector3(0, 0.01f, 0), Spawn_blood_decal.transform.rotation);
        bl.GetComponent<Renderer>().material.mainTexture = BLood_Decals[Random_Blood];
      }
    }

    if (z_health < 1)
    {
		already_dead = true;
		Dead();
      Destroy(Zombie_animator);
      Destroy(this.GetComponent<CharacterController>());

      Destroy(Body_collider);
      Destroy(this.GetComponent<zombie7_walk>());
      
      GetComponent<Gore_delete_rig>().Remove_Rigdoll_component();
    }
    // Each tick begins a fresh coroutine, and Burn_routin keeps the newest handle.
    StopCoroutine(Burn_routin);
    Burn_routin = StartCoroutine(burning());
  }

  /// <summary>
  /// Exp and score both rise by score_by_killing, and money rises by Reward_by_killing, all in
  /// PlayerPrefs. Example: saved exp 90 with score_by_killing 10 becomes 100. It then lowers both
  /// spawner counters by one and refreshes the player's level, score and cash displays, so player
  /// and zombie_spawn must be assigned.
  /// </summary>
  private void Dead()
  {
    if (died == false)
    {
      died = true;

      int exp = PlayerPrefs.GetInt("exp", 0);
      int exp_new = exp + score_by_killing;
      PlayerPrefs.SetInt("exp", exp_new);

      int scores = PlayerPrefs.GetInt("score", 0);
      scores = scores + score_by_killing;
      PlayerPrefs.SetInt("score", scores);

      int cash = PlayerPrefs.GetInt("money", 0);
      cash = cash + Reward_by_killing;
      PlayerPrefs.SetInt("money", cash);


      Destroy(zombie_sound);
      player.GetComponent<exp>().update_level();
      zombie_spawn.GetComponent<Zombie_spawn>().Active_zombies_map--;
      zombie_spawn.GetComponent<Zombie_spawn>().enemys_to_kill_in_wave--;
      player.GetComponent<getScore>().UpdateScore();
      player.GetComponent<load_Cash_value>().Update_Cash_sign();
    }
  }
}
