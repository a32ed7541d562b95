using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Moves the zombie along z toward the player. x is copied from the player each frame, and y is
/// snapped to the terrain height table.
/// </summary>
public class zombie4_walk : MonoBehaviour {
	//---------load treeway player script--------
	public GameObject VoxelCreator;

	//---------load player coordinates----------
	public GameObject player; 

	//---------load zombie controll---------
	CharacterController controller_zombie;
	

	/// animation player controll
	public Animator zombie_controller;
	
	
	//STEP4 ZOMBIE controll
	/// walking things zombie
	public int current_walk_step;
	public float Walk_speed;
	public float Jump_speed;
	public bool walk_left=false;
	public bool walk_right=false;
	public int Jump_cout;
	public bool start_jump=false;
	public SphereCollider[] Colliderr;
	public CharacterJoint[] CharakterJoints;
	public Rigidbody[] Physic_Rig;
	
	//--------walk direction-----
	Vector3 walk_direction;
	public List<float> Lenght_terrain =new List<float>();
	public List<float> high_terrain =new List<float>();

	//--------time in air---------
	bool Actice_jump;
	bool landed_on_floor;
	
	int time_in_air;

	Ray ray;

	RaycastHit hit;

	//-------walking/Hitting controlle--------

	public bool walk;
	
	public bool attack;

	bool stop_get_animation;

	/////////////////////////////START
	void Start ()
	{
		//-------Set script goal---------
		VoxelCreator = GameObject.Find("voxel");
		
		player = VoxelCreator.GetComponent<VoxelTerrain>().Player_to_Path
			;

		//--------strt position---
		current_walk_step = 0;

		// These are the same List instances VoxelTerrain holds, not copies. Lenght_terrain must be
		// non-empty, and high_terrain must be at least as long.
		Lenght_terrain = VoxelCreator.GetComponent<VoxelTerrain>().Terrain_lenght;
		high_terrain = VoxelCreator.GetComponent<VoxelTerrain>().Terrain_high;


		
		//--------strt position---
		controller_zombie =  gameObject.GetComponent<CharacterController>();

		transform.position = new Vector3(transform.position.x , transform.position.y , transform.position.z);
		
		
		

		//-------make zombie avable to walk and falldown--------
		Colliderr = GetComponent<Gore_delete_rig>().Colliderr;
		Physic_Rig = GetComponent<Gore_delete_rig>().Physic_Rig;

		// While the zombie is alive, its ragdoll colliders are off and its bodies are kinematic,
		// so they do not fight the CharacterController. Null entries are skipped.
		foreach (SphereCollider each_Collide in Colliderr) 
		{
			if(each_Collide != null)
			{
				each_Collide.enabled = false;

			}


		}

		//-------Disconect for dead effect------

		foreach (CharacterJoint each_Joint in CharakterJoints)
			
		{
			
			// This loop has no null check, so every CharakterJoints entry must be assigned.
			each_Joint.enableCollision = false;
			
		}
		
		//-------Let Physics work together--------
		foreach (Rigidbody rb  in Physic_Rig) 
			
		{
			if(rb != null)
			{
				
				rb.isKinematic=true;
			}
			
			
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "block" && other.tag == "block" )
		{
			
		
			// Raises the zombie by 2.4 for the next 10 frames.
			time_in_air = 10;

		}

	}

	/////////////////////////////// THIS SCRIPOTS CONTROLL THE ZOMBIE AND WALK IT TO THE SPOT OF PLAYER
	void Update ()
	{
		// The gore script destroys the animator on death, which stops all movement here.
		if(zombie_controller == null)
		{
			return;
		}


		float zombie_z = gameObject.transform.position.z;
		float player_z = player.transform.position.z;

		float max_z;
		float min_z;
		
		// max_z-min_z is the absolute z distance. For example, a zombie at 10 and a player at 7
		// are 3 apart, which triggers an attack.
		if(zombie_z>player_z)
		{
			max_z=zombie_z;
			min_z=player_z;
		}
		else
		{
			max_z=player_z;
			min_z=zombie_z;
		}

		//--------CHEK Attack-----
		if(!CurrentAttack)
		{
			if((max_z-min_z)<4.5f)
			{
				
				
				CurrentAttack=true;
				
				//-------start Attack--------
				Execute_zombie_attack  = StartCoroutine(Check_attacking());
				
				
				//-------set attack animation---------
				zombie_controller.SetInteger("zombie" , 1);
				
				//-------Walk speed 0------
				Walk_speed = 0;

			}
		}


		// At exactly 4.5 neither branch runs. Above 4.5 the zombie is always more than 1 away, so
		// one of the two speed branches always applies.
		if((max_z-min_z)>4.5f)
		{

			zombie_controller.SetInteger("zombie" , 0);
			
			if(zombie_z<player_z-1)
			{
				
				
				Walk_speed = 0.07f;
				transform.localEulerAngles = new Vector3(0,0,0);
				
			}
			
			if(zombie_z>player_z+1)
			{
				
				
				Walk_speed = -0.07f;
				transform.localEulerAngles = new Vector3(0,180,0);
			}
		}
		
		///////////////////STEP4 Move zombie

		if (zombie_z > Lenght_terrain[current_walk_step] && current_walk_step < Lenght_terrain.Count - 1)
		{
				
				current_walk_step = current_walk_step +1;
		}
		
		if (zombie_z < Lenght_terrain[current_walk_step] && current_walk_step > 0)
		{
				current_walk_step = current_walk_step -1;

		}


		if(time_in_air <1)
		{
			transform.position = new Vector3(player.transform.position.x , high_terrain[current_walk_step] , transform.position.z);
		}else
		{
			transform.position = new Vector3(player.transform.position.x , high_terrain[current_walk_step]+2.4f , transform.position.z);
			time_in_air = time_in_air -1;
		}

		// Move takes a per-frame displacement that is not scaled by deltaTime. At 0.07 per frame,
		// 60 fps gives 4.2 units/s.
		walk_direction = new Vector3(0, Jump_speed, Walk_speed);
		
		
		controller_zombie.Move(walk_direction);
		
	}
	//---------------CHeck attack controller-------------

public bool killed;
public float Rest_till_come_back;
public float Delay_till_attack_ready;



	bool CurrentAttack;
	
public Coroutine Execute_zombie_attack;

	//--------get hands for decativate damage--------
	public GameObject[] Hands;

	/// <summary>
	/// The hands can hit for Delay_till_attack_ready + 0.01 s. With a delay of 0.5, they are live
	/// for 0.51 s and the whole cycle lasts 1.01 s.
	/// </summary>
	IEnumerator Check_attacking()
	{
		
		//------delay for hands attack-----
		yield return new WaitForSeconds (Delay_till_attack_ready);
		
	//--------set truw attack event---
		foreach (GameObject item in Hands) 
		{
			
			item.GetComponent<Hand_Hit>().Attack_able = true;
			
		}
		
		//------delay for hands attack-----
		yield return new WaitForSeconds (Delay_till_attack_ready);
		
		//------delay till next attack is rdy------

		yield return new WaitForSeconds (0.01f);
		
		//------set false attack event---

		
		foreach (GameObject item in Hands) 
		{

			item.GetComponent<Hand_Hit>().Attack_able = false;
		
		}
		
		
		// Clearing this lets Update start the next attack once the zombie is in range again.
		CurrentAttack = false;
		StopCoroutine(Execute_zombie_attack);
		
	}
}
