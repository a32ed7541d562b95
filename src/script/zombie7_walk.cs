/*
 * Moves a zombie along the z axis toward the player. It copies the player's x, takes its height
 * from VoxelTerrain's step lists, and starts an attack when the two z positions are within 1.5
 * units. Start turns the ragdoll pieces off so the CharacterController drives the body. When the
 * gore component destroys the animator, this script stops.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class zombie7_walk : MonoBehaviour
{
  /// <summary>
  /// The z boundaries of terrain steps, paired by index with high_terrain, which gives the ground
  /// height of each step. Start replaces both lists with the VoxelTerrain lists.
  /// </summary>
  public System.Collections.Generic.List<float> Lenght_terrain = new List<float>();
  public System.Collections.Generic.List<float> high_terrain = new List<float>();

  public GameObject VoxelCreator;

  public GameObject player;
  CharacterController controller_zombie;
  public Animator zombie_controller;
  public int current_walk_step;
  
  public float Walk_speed;
  public float Jump_speed;
  public bool walk_left;
  public bool walk_right;

  public int Jump_cout;
  public bool start_jump;

  
  public SphereCollider[] Colliderr;  
  public CharacterJoint[] CharakterJoints;
  public Rigidbody[] Physic_Rig;


  private Vector3 walk_direction;

  private bool Actice_jump;

  private bool landed_on_floor;
  /// <summary>
  /// Frames left to hold the zombie 2.4 above the ground.
  /// </summary>
  private int time_in_air;


  
  private Ray ray;
  private RaycastHit hit;

  public bool walk;
  public bool attack;

  private bool stop_get_animation;
  
  public float Rest_till_come_back;
  public float Delay_till_attack_ready;
  bool CurrentAttack;
  public Coroutine Execute_zombie_attack;

  public GameObject[] Hands;

	private void Start()
  {
    // Needs an object named "voxel" that carries VoxelTerrain, which also supplies the player to
    // follow.
    VoxelCreator = GameObject.Find("voxel");
    player = VoxelCreator.GetComponent<VoxelTerrain>()
			.Player_to_Path;    
	Lenght_terrain = VoxelCreator.GetComponent<VoxelTerrain>().Terrain_lenght;
	high_terrain = VoxelCreator.GetComponent<VoxelTerrain>().Terrain_high;

	

	
    current_walk_step = 0;
    controller_zombie = gameObject.GetComponent<CharacterController>();
    transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    Colliderr = GetComponent<Gore_delete_rig>().Colliderr;
    Physic_Rig = GetComponent<Gore_delete_rig>().Physic_Rig;

    // Ragdoll colliders are disabled and rigidbodies made kinematic, so they stay inert while
    // alive. Null entries are skipped there, but CharakterJoints has no null check.
    foreach (SphereCollider x in Colliderr)
    {
      if (x != null)
      {
        x.enabled = false;
      }
    }

    foreach (CharacterJoint x in CharakterJoints)
    {
      x.enableCollision = false;
    }

    foreach (Rigidbody x in Physic_Rig)
    {
      if (x != null)
      {
        x.isKinematic = true;
      }
    }
  }

  /// <summary>
  /// Touching a "block" trigger lifts the zombie for the next 10 frames.
  /// </summary>
  private void OnTriggerEnter(Collider other)
  {
    
    if (other.tag == "block" && other.tag == "block")
    {
        time_in_air = 10;        
    }
  }

  private void Update()
  {
          if (zombie_controller == null)
          {
              return;
          }
          
          float zombie_z = gameObject.transform.position.z;
          float player_z = player.transform.position.z;
          float far_away_each_other;
          float Near_Together;
          

          // Orders the two z values so their difference is the absolute gap. Example: zombie at 3
          // and player at 5 gives 2.
          if (zombie_z > player_z)
          {
              far_away_each_other = zombie_z;
              Near_Together = player_z;
          }
          else
          {
              far_away_each_other = player_z;
              Near_Together = zombie_z;
          }
          if (!CurrentAttack)
          {
              // CurrentAttack stays true until Check_attacking finishes, so attacks never overlap,
              // and walking halts while close.
              if (far_away_each_other - Near_Together < 1.5f)
              {
                  CurrentAttack = true;

                  Execute_zombie_attack = StartCoroutine(Check_attacking());

                  zombie_controller.SetInteger("zombie", 1);
                  Walk_speed = 0.0f;
              }
          }

          if (far_away_each_other - Near_Together > 1.5f)
          {
              zombie_controller.SetInteger("zombie", 0);

              if (zombie_z < player_z - 1)
              {
                  Walk_speed = 0.05f;
                  transform.localEulerAngles = new Vector3(0, 0, 0);
              }
              if (zombie_z > player_z + 1)
              {
                  Walk_speed = -0.05f;
                  transform.localEulerAngles = new Vector3(0, 180, 0);
              }
          }

          // Moves at most one step each way per frame. Example: boundaries [0,10,20] and z 12 from
          // step 0 go to step 1, and from step 1 go up to 2 and back to 1. The lists must be
          // non-empty, and high_terrain must be at least as long.
          if (zombie_z > Lenght_terrain[current_walk_step] && current_walk_step < Lenght_terrain.Count - 1)
          {
              current_walk_step = current_walk_step + 1;
          }
          if (zombie_z < Lenght_terrain[current_walk_step])
          {
              if (current_walk_step > 0)
              {
                  current_walk_step = current_walk_step - 1;
              }
          }


          if (time_in_air < 1)
          {
              transform.position = new Vector3(player.transform.position.x, high_terrain[current_walk_step], transform.position.z);
          }
          else
          {
              transform.position = new Vector3(player.transform.position.x, high_terrain[current_walk_step] + 2.4f, transform.position.z);
              time_in_air = time_in_air - 1;
          }
          // Move is not scaled by deltaTime, so the speeds are distances per frame.
          walk_direction = new Vector3(0, Jump_speed, Walk_speed);
          controller_zombie.Move(walk_direction);
  }

  /// <summary>
  /// Hands can hit from one Delay_till_attack_ready after the start until about twice that plus
  /// 0.01. Example: a delay of 0.5 gives 0.5s to 1.01s. Then another attack may begin.
  /// </summary>
  IEnumerator Check_attacking()
  {
    yield return new WaitForSeconds(Delay_till_attack_ready);
    foreach (GameObject h in Hands)
    {
      h.GetComponent<Hand_Hit>().Attack_able = true;
    }    
    yield return new WaitForSeconds(Delay_till_attack_ready);
    yield return new WaitForSeconds(0.01f);
    foreach (GameObject h in Hands)
    {
      h.GetComponent<Hand_Hit>().Attack_able = false;
    }  
    CurrentAttack = false;
    StopCoroutine(Execute_zombie_attack);   
  }
}
