/*
 * Moves a zombie along a terrain profile taken from the VoxelTerrain on the voxel object, using
 * only the z axis. x is pinned to the player's x and y to the height of the terrain step the
 * zombie is on. Each frame it turns toward the player and walks while more than 2.1 units away, or
 * stands still and starts a timed hand attack when closer. Ragdoll parts shared with
 * Gore_delete_rig are made inert at start, and movement stops once the gore script destroys the
 * animator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class zombie8_walk : MonoBehaviour {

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
	
	public List<float> Lenght_terrain = new List<float>();
	public List<float> high_terrain = new List<float>();
	
	
	public SphereCollider[] Colliderr;
	public CharacterJoint[] CharakterJoints;
	public Rigidbody[] Physic_Rig;
	
	
	/// <summary>
	/// Touching a block lifts the zombie for 15 frames, counted down in Update.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{

		if(other.tag == "block")
		{
			time_in_air = 15;
		}
	}
	
	Vector3 walk_direction;

	bool landed_on_floor;
	Ray ray;
	RaycastHit hit;

	public bool walk = false;
	public bool attack = false;


	bool stop_get_animation;

	//jump
	Coroutine jump;
	public bool began_jump;
	public bool in_air;


	//Attacking
	public float Delay_till_attack_ready;
	bool CurrentAttack;

	public Coroutine Execute_zombie_attack;
	
	void Start () {
		Jump_speed = -0.3f;
		VoxelCreator = GameObject.Find("voxel");
		player = VoxelCreator.GetComponent<VoxelTerrain>().Player_to_Path;

		current_walk_step = 0;
		// Parallel lists: Lenght_terrain holds the z where each step begins and high_terrain its
		// height. Both need an entry for every step, and there must be at least one step.
		Lenght_terrain = VoxelCreator.GetComponent<VoxelTerrain>().Terrain_lenght;
		high_terrain = VoxelCreator.GetComponent<VoxelTerrain>().Terrain_high;

		controller_zombie = gameObject.GetComponent<CharacterController>();

		transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z);

		Colliderr = GetComponent<Gore_delete_rig>().Colliderr;
		Physic_Rig = GetComponent<Gore_delete_rig>().Physic_Rig;
		// Ragdoll colliders are off, joint collision is off and the bodies are kinematic, so the
		// controller and animation carry the rig rather than physics.
		foreach( SphereCollider element in Colliderr)
		{
			if(element != null)
			{
				element.enabled = false;
			}
			
		}
		
		foreach( CharacterJoint element in CharakterJoints)
		{
			element.enableCollision = false;
		}
		foreach( Rigidbody element in Physic_Rig)
		{
			if(element != null)
			{
				element.isKinematic = true;
			}
		}
	}

	public GameObject[] Hands;

	void Update () {
		if(zombie_controller == null)
		{
			return;
		}
		//calc height

		float zombie_progress = gameObject.transform.position.z;
		float player_progress = player.transform.position.z;
		float max_z;
		float min_z;
		
		if(zombie_progress > player_progress)
		{
			max_z = zombie_progress;
			min_z = player_progress;
		}
		else
		{
			max_z = player_progress;
			min_z = zombie_progress;
		}

		// Beyond 2.1 units on z the zombie walks 0.06 per frame toward the player, facing 0 or 180
		// degrees. Within 1 unit of the player's z the previous speed is kept. At exactly 2.1,
		// neither this branch nor the attack branch runs.
		if(max_z - min_z > 2.1f)
		{
			zombie_controller.SetInteger("zombie", 0);
			if(zombie_progress < player_progress - 1)
			{
				Walk_speed = 0.06f;
				transform.localEulerAngles = new Vector3(0, 0, 0);
			}
			
			if(zombie_progress > player_progress + 1)
			{
				Walk_speed = -0.06f;
				
				transform.localEulerAngles = new Vector3(0, 180, 0);
			}
			
		}

		// An attack starts only when none is running. Check_attacking clears CurrentAttack when it
		// ends.
		if(!CurrentAttack && max_z - min_z < 2.1f)
		{
			
			CurrentAttack = true;
			Execute_zombie_attack = StartCoroutine(Check_attacking());
			zombie_controller.SetInteger("zombie", 1);
			Walk_speed = 0;
			

		}

		// Moves the step index by at most one each way per frame, settling on the step whose start
		// the zombie has reached. Example: with starts 0, 5 and 10 and z at 6, step 0 rises to 1
		// and step 2 drops to 1.
		if(zombie_progress > Lenght_terrain[current_walk_step] && current_walk_step < Lenght_terrain.Count - 1)
		{
			current_walk_step = current_walk_step +1;
		}

		if(zombie_progress < Lenght_terrain[current_walk_step] && current_walk_step > 0)
		{
			current_walk_step = current_walk_step -1;
		}

		// While time_in_air counts down, the zombie is held 0.4 above the step height. Otherwise
		// it is set 2 below that height before the downward Move.
		if(time_in_air < 1)
		{
			transform.position = new Vector3(player.transform.position.x, high_terrain[current_walk_step] - 2, transform.position.z);
		}else{

			transform.position = new Vector3(player.transform.position.x, high_terrain[current_walk_step] + 0.4f, transform.position.z);
			time_in_air = time_in_air -1;
		}

		walk_direction = new Vector3(0 , Jump_speed, Walk_speed);


		controller_zombie.Move(walk_direction);
	}

	/// <summary>
	/// After Delay_till_attack_ready seconds the hands can hit for 0.0625 seconds. They are then
	/// disabled, and a new attack may start.
	/// </summary>
	IEnumerator Check_attacking()
	{
		yield return new WaitForSeconds(Delay_till_attack_ready);
		foreach( GameObject element in Hands)
		{
			element.GetComponent<Hand_Hit>().Attack_able = true;
		}
		yield return new WaitForSeconds(0.0625f);
		foreach( GameObject element in Hands)
		{
			element.GetComponent<Hand_Hit>().Attack_able = false;
		}


		CurrentAttack = false;

		StopCoroutine(Execute_zombie_attack);
	}
}
