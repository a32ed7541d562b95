/*
 * Moves a zombie along z toward the player, snapping x to the player's and y to a height table
 * from the VoxelTerrain found on "voxel". Start copies the terrain tables and makes the ragdoll
 * parts from Gore_delete_rig inert. Update chooses walking or attacking by z distance, tracks the
 * terrain segment and moves the CharacterController each frame. Check_attacking opens the Hand_Hit
 * hands for 0.1 s after a delay, then clears CurrentAttack so Update can start the next attack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class zombie02_walk : MonoBehaviour {

    public GameObject VoxelCreator;
    public GameObject player;
    /// <summary>
    /// Lenght_terrain holds z breakpoints and high_terrain the ground height at the same index;
    /// current_walk_step indexes both.
    /// </summary>
    public List<float> Lenght_terrain = new List<float>();
    public List<float> high_terrain = new List<float>();
    CharacterController controller_zombie;
    public Animator zombie_controller;
    public int current_walk_step = 0;
    public float Walk_speed = 0.2f;
    public float Jump_speed;
    public bool walk_left;
    public bool walk_right;
    public int Jump_cout;
    public bool start_jump;
    public SphereCollider[] Colliderr;
    public CharacterJoint[] CharakterJoints;
    public Rigidbody[] Physic_Rig;
    Vector3 walk_direction;
    public bool Actice_jump;
    public bool landed_on_floor;
    public bool began_jump;
    public bool in_air;
    Ray ray;
    RaycastHit hit;
    public bool walk;
    public bool attack;
    bool stop_get_animation = false;
    /// <summary>
    /// Frames left at the raised height; a "block" trigger sets it to 10.
    /// </summary>
    public int time_in_air=0;
    public bool killed;
   public float Rest_till_come_back;
   public float Delay_till_attack_ready;
   bool CurrentAttack;
   public Coroutine Execute_zombie_attack; 
   public GameObject[] Hands;

    void Start () {
        VoxelCreator = GameObject.Find("voxel");
        player = VoxelCreator.GetComponent<VoxelTerrain>().Player_to_Path;
        current_walk_step = 0;
        Lenght_terrain = VoxelCreator.GetComponent<VoxelTerrain>().Terrain_lenght;
        high_terrain = VoxelCreator.GetComponent<VoxelTerrain>().Terrain_high;
    	controller_zombie = gameObject.GetComponent<CharacterController>();
    	this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);

        // Colliders and rigidbodies come from Gore_delete_rig, with null entries skipped.
        // CharakterJoints is the inspector array and is used without a null check.
        Colliderr = gameObject.GetComponent<Gore_delete_rig>().Colliderr;
        Physic_Rig = gameObject.GetComponent<Gore_delete_rig>().Physic_Rig;

        // Disabling the sphere colliders and joint collisions and making the rigidbodies kinematic
        // keeps the ragdoll inert while the CharacterController moves the zombie.
        foreach(SphereCollider temp_Colliderr in Colliderr)
	    {
		  if(temp_Colliderr != null)
          {
            temp_Colliderr.enabled = false;
          }

		}

		 foreach(CharacterJoint Temp_CharakterJoints in CharakterJoints)
	    {
		  Temp_CharakterJoints.enableCollision = false;
		}

		foreach(Rigidbody Physic_Rig_temp in Physic_Rig)
	   {
            if (Physic_Rig_temp != null)
		    {
			     Physic_Rig_temp.isKinematic = true;
            }
		}
    }
     void OnTriggerEnter(Collider other)
    {
        if (other.tag == "block")
        {
            // Touching a block lifts the zombie 2.4 units for the next 10 frames.
            time_in_air = 10;
        }
    }

    void Update()
    {
        // Update stops once the Animator reference is missing, as happens after the gore script
        // destroys it.
        if (!zombie_controller)
            return;

    	float Zombie_pos_z = gameObject.transform.position.z;
        float Player_pos_z = player.transform.position.z;

        float max_z;
        float min_z;
        if (Zombie_pos_z > Player_pos_z)
        {
            max_z = Zombie_pos_z;
            min_z = Player_pos_z;
        }
        else
        {
            max_z = Player_pos_z;
            min_z = Zombie_pos_z;
        }

        // Any gap over 2.3 also exceeds 1, so exactly one turn applies: +0.2 while facing 0°, or
        // -0.2 while facing 180°.
        if (max_z - min_z > 2.3f)
        	{
    		zombie_controller.SetInteger("zombie", 0);
			if (Zombie_pos_z < Player_pos_z - 1)
			{
				Walk_speed = 0.2f;
				transform.localEulerAngles = new Vector3(0, 0, 0);
			}

			if (Zombie_pos_z > Player_pos_z + 1)
			{
				Walk_speed = -0.2f;
				transform.localEulerAngles = new Vector3(0, 180, 0);
			}
		}

        // A gap under 2.3 starts one attack and stops movement. A gap of exactly 2.3 matches
        // neither test and keeps the previous speed.
        if (!CurrentAttack && max_z - min_z < 2.3f)
        {

            CurrentAttack = true;

                Execute_zombie_attack = StartCoroutine(Check_attacking());
                zombie_controller.SetInteger("zombie", 1);
                Walk_speed = 0;
        }

        // The index settles on the last breakpoint not above z. With breakpoints 5, 10, 15 and z =
        // 12, it goes 0, 1, 2 and then back to 1.
        if (Zombie_pos_z > Lenght_terrain[current_walk_step] && current_walk_step < Lenght_terrain.Count - 1)
        {
            current_walk_step = current_walk_step + 1;
        }

        if (Zombie_pos_z < Lenght_terrain[current_walk_step])
        {
            if (current_walk_step > 0)
            {
                current_walk_step = current_walk_step - 1;
            }

        }

        // y is overwritten with the table height every frame, so Move's vertical part never
        // accumulates.
        if (time_in_air < 1)
        {
            transform.position = new Vector3(player.transform.position.x, high_terrain[current_walk_step], transform.position.z);
        }
        else
        {
            transform.position = new Vector3(player.transform.position.x, high_terrain[current_walk_step] + 2.4f, transform.position.z);
            time_in_air = time_in_air - 1;
        }

        // Move takes a displacement for this frame, so Walk_speed is in units per frame.
        walk_direction = new Vector3(0, Jump_speed, Walk_speed);
        controller_zombie.Move(walk_direction);
    }


    /// <summary>
    /// Hands can hit only during the 0.1 s window after Delay_till_attack_ready.
    /// </summary>
    IEnumerator Check_attacking()
    {
        yield return new WaitForSeconds(Delay_till_attack_ready);
        foreach(GameObject temp_Hands in Hands)
        {
            temp_Hands.GetComponent<Hand_Hit>().Attack_able = true;
        }
        yield return new WaitForSeconds(0.1f);
          foreach(GameObject temp_Hands in Hands)
        {
            temp_Hands.GetComponent<Hand_Hit>().Attack_able = false;
        }
        // Clearing the flag lets the next close frame in Update start a new attack.
        CurrentAttack = false;
        StopCoroutine(Execute_zombie_attack);
    }
}
