/*
 * Moves a zombie along a side-scrolling track. It follows the player's x, walks at a fixed speed
 * toward the player along z, and snaps its height to the terrain profile shared by VoxelTerrain.
 * Start puts the ragdoll parts from Gore_delete_rig to sleep so the CharacterController drives the
 * body. Within 2.3 units it stops and runs Check_attacking, which arms the Hand_Hit hands briefly,
 * and touching a "block" trigger lifts it for a few frames so it can climb.
 */
using System.Collections.Generic;

using UnityEngine;
using System.Collections;

public class zombie3_walk : MonoBehaviour {
	public GameObject VoxelCreator;
	public GameObject player;
	private CharacterController controller_zombie;
	public Animator zombie_controller;
	public int current_walk_step;
	public float Walk_speed;
	public float Jump_speed;
	public bool walk_left;
	public bool walk_right;
	
	private int time_in_air;
	
	public SphereCollider[] Colliderr;
	public CharacterJoint[] CharakterJoints;
	public Rigidbody[] Physic_Rig;
	
	public List<float> Lenght_terrain = new List<float>();
	public List<float> high_terrain = new List<float>();
	
	private Vector3 walk_direction;
	
	private bool landed_on_floor;
	
	private Ray ray;
	private RaycastHit hit;
	
	public bool walk;
	public bool attack;
	private bool stop_get_animation;
	private Coroutine jump;
	public bool began_jump;
	public bool in_air;
	
	public float Delay_till_attack_ready;
	private bool CurrentAttack;
	public Coroutine Execute_zombie_attack;
	public GameObject[] Hands;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "block"){
			
			// Holds the zombie at step height plus 0.4 for the next 15 frames, instead of 2 below
			// it.
			time_in_air = 15;
			
			Debug.Log("block detected, Jump now");
		}
	
	}
	
	// Use this for initialization
	void Start () {
		Jump_speed = -0.3f;
		VoxelCreator = GameObject.Find("voxel");
		player = VoxelCreator.GetComponent<VoxelTerrain>().Player_to_Path;
		current_walk_step = 0;
	
		// These are the VoxelTerrain lists themselves, not copies: breakpoints along z and the
		// ground height of each segment.
		Lenght_terrain = VoxelCreator.GetComponent<VoxelTerrain>().Terrain_lenght;
		high_terrain = VoxelCreator.GetComponent<VoxelTerrain>().Terrain_high;
		
		controller_zombie = gameObject.GetComponent<CharacterController>();
	
		transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z);
	
		Colliderr = GetComponent<Gore_delete_rig>().Colliderr;
		Physic_Rig = GetComponent<Gore_delete_rig>().Physic_Rig;
		
		// Ragdoll colliders are disabled and rigidbodies made kinematic so they don't fight the
		// CharacterController while the zombie walks.
		foreach(SphereCollider collider in Colliderr)
		{
			if(collider != null)
				collider.enabled = false;
		}
		
		foreach(CharacterJoint Joint in CharakterJoints)
		{
			Joint.enableCollision = false;
		}
		
		foreach(Rigidbody Rig in Physic_Rig)
		{
			if(Rig != null)
				Rig.isKinematic = true;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// Stops all movement once the animator reference is gone.
		if(zombie_controller == null)
			return;
		float my_position = gameObject.transform.position.z;
		float player_position = player.transform.position.z;
		float biggest;
		float smallest;
		
		if(my_position > player_position)
		{
			biggest = my_position;
			smallest = player_position;
		}
		else
		{
			biggest = player_position;
			smallest =	my_position;	
		}

		// The distance is measured along z only: strictly over 2.3 walks, strictly under 2.3
		// attacks, and exactly 2.3 does neither.
		if(biggest - smallest > 2.3f){
			
			zombie_controller.SetInteger("zombie",0);
			
			// Example: zombie at z 10 and player at z 15 give a distance of 5, over 2.3, and 10 <
			// 14, so the speed is +0.2 and the zombie faces forward.
			if(my_position < player_position - 1)
			{
				Walk_speed = 0.2f;
				transform.localEulerAngles = new Vector3(0,0,0);
			}
			if(my_position > player_position + 1)
			{
				Walk_speed = -0.2f;
				transform.localEulerAngles = new Vector3(0,180,0);
			}	
		}
		
		if(CurrentAttack == false && biggest - smallest < 2.3f)
		{
			CurrentAttack = true;
			
			Execute_zombie_attack = StartCoroutine(Check_attacking());
			zombie_controller.SetInteger("zombie",1);
			Walk_speed = 0;
			
		}
		
		// The step moves at most one index per frame and stays between 0 and the last index.
		if(my_position > Lenght_terrain[current_walk_step] && current_walk_step < Lenght_terrain.Count - 1)
		{
			current_walk_step += 1;
		}
		
		
		if(my_position <  Lenght_terrain[current_walk_step]  && 0 < current_walk_step)
		{	
			current_walk_step -= 1;
		}
		
			
		// x is locked to the player's x every frame.
		if(time_in_air < 1)
		{
			transform.position = new Vector3(player.transform.position.x,high_terrain[current_walk_step] -2 ,transform.position.z );
		}
		else
		{
			transform.position = new Vector3(player.transform.position.x,high_terrain[current_walk_step] + 0.4f  ,transform.position.z ) ;
			time_in_air -= 1;
		}
		
		
		// Jump_speed stays at -0.3 from Start, so Move always pushes down as well as along z.
		walk_direction = new Vector3(0, Jump_speed, Walk_speed);
			
		
		controller_zombie.Move(walk_direction);
		
		


	}
	/// <summary>
	/// Arms the hands for 0.1 seconds after Delay_till_attack_ready, then clears CurrentAttack so
	/// Update may start the next attack.
	/// </summary>
	private System.Collections.IEnumerator Check_attacking()
	{
		yield return new WaitForSeconds(Delay_till_attack_ready);
		foreach(GameObject Hand in Hands)
		{
			Hand.GetComponent<Hand_Hit>().Attack_able = true;
		}
		yield return new WaitForSeconds(0.1f);
		foreach(GameObject Hand in Hands)
		{
			Hand.GetComponent<Hand_Hit>().Attack_able = false;
		}
		
		CurrentAttack = false;
		StopCoroutine(Execute_zombie_attack);
	}
}
