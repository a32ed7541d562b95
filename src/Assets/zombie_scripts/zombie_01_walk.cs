/*
 * Drives one zombie along a side-on lane. Each frame it compares its z with the player's: within 2
 * units it stops and starts a timed hand attack, otherwise it walks toward the player at 0.07 per
 * frame. Its x follows the player, and its height snaps to terrain heights looked up through a
 * step index in the voxel object's length and height lists. Start switches off the ragdoll
 * colliders, joint collision and rigidbody physics before the CharacterController moves the body.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class zombie_01_walk : MonoBehaviour {

	public GameObject VoxelCreator;
	
	public GameObject player;

	private CharacterController controller_zombie;

	public Animator zombie_controller;

	/// <summary>
	/// Index into Lenght_terrain and high_terrain for the segment under the zombie.
	/// </summary>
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
	
	private int time_in_air;
	
	private Ray ray;
	
	private RaycastHit hit;
	
	public bool walk;
	
	public bool attack;
	
	private bool stop_get_animation;

	public float Rest_till_come_back;
	
	public float Delay_till_attack_ready;

	/// <summary>
	/// Keeps a second attack coroutine from starting while one is running.
	/// </summary>
	bool CurrentAttack = false;

	public Coroutine Execute_zombie_attack;

	public GameObject[] Hands;

	public List<float> Lenght_terrain = new List<float>();

	public List<float> high_terrain = new List<float>();

	// Use this for initialization
	void Start () 
	{
		VoxelCreator = GameObject.Find ("voxel");

		player = VoxelCreator.GetComponent<VoxelTerrain>().Player;

		current_walk_step = 0;

		Lenght_terrain = VoxelCreator.GetComponent<VoxelTerrain>().Terrain_lenght;
		
		high_terrain = VoxelCreator.GetComponent<VoxelTerrain>().Terrain_high;
		
		controller_zombie = this.gameObject.GetComponent<CharacterController>();
		
		this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
		
		Colliderr = GetComponent<Gore_delete_rig>().Colliderr;
		
		Physic_Rig = GetComponent<Gore_delete_rig>().Physic_Rig;

		foreach(SphereCollider cols in Colliderr)
		{
			if(cols != null)
			{
				cols.enabled = false;
			}
		}
		foreach(CharacterJoint characters in CharakterJoints)
		{
			characters.enableCollision = false;
		}

		foreach(Rigidbody phy in Physic_Rig)
		{
			if(phy != null)
			{
				phy.isKinematic = true;
			}
		}
	}
	/// <summary>
	/// Touching a "block" lifts the zombie 2.4 above the terrain for the next 10 frames.
	/// </summary>
	void OnTriggerEnter(Collider other) 
	{
		if(other.tag == "block")
		{
			if(other.tag == "block")
				time_in_air = 10;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(zombie_controller == null)
		{
			return;
		}

		float Zombie_pos = this.gameObject.transform.position.z;
		
		float player_pos = player.transform.position.z;

		float pos_high;

		float pos_low;
		
		// pos_high - pos_low is the absolute z distance to the player.
		if(Zombie_pos > player_pos)
		{
			pos_high = Zombie_pos;
			pos_low = player_pos;
		}
		else
		{
			pos_high = player_pos;
			pos_low = Zombie_pos;
		}

		if(CurrentAttack == false)
		{
			// Under 2 units the attack starts and walking stops; a distance of exactly 2 matches
			// neither this nor the walk branch below, so the last speed is kept.
			if(pos_high - pos_low < 2.0f)
			{
				CurrentAttack = true;
				
				Execute_zombie_attack = StartCoroutine(Check_attacking());
				zombie_controller.SetInteger("zombie",1);
				Walk_speed = 0.0f;
			}
		}

		// Over 2 units, one of the two inner branches always applies, setting speed and a facing
		// of 0 or 180 degrees about y.
		if(pos_high - pos_low > 2.0f)
		{
			zombie_controller.SetInteger("zombie",0);
			if(Zombie_pos < player_pos - 1)
			{
				Walk_speed = 0.07f;		
				
				this.transform.localEulerAngles = new Vector3(0.0f,0.0f,0.0f);   
			}
			
			if(Zombie_pos > player_pos + 1)
			{
				Walk_speed = -0.07f;
				
				this.transform.localEulerAngles = new Vector3(0.0f,180.0f,0.0f);   
			}
		}

		// Moves the step index at most one place either way per frame; with Lenght_terrain
		// [0,5,10], z 7 and step 1, 7 > 5 raises it to 2, then 7 < 10 lowers it back to 1.
		if(Zombie_pos > Lenght_terrain[current_walk_step] && current_walk_step < Lenght_terrain.Count - 1)
		{
			current_walk_step++;
		}
		if(Zombie_pos < Lenght_terrain[current_walk_step])
		{
			if(current_walk_step > 0)
			current_walk_step--;
		}

		if(time_in_air < 1)
			this.transform.position = new Vector3(player.transform.position.x, high_terrain[current_walk_step], this.transform.position.z);
		else
		{
			this.transform.position = new Vector3(player.transform.position.x, high_terrain[current_walk_step] + 2.4f, this.transform.position.z);
			time_in_air--;
		}



		// Jump_speed is never assigned in this class; it supplies the vertical part of each Move.
		walk_direction = new Vector3(0,Jump_speed,Walk_speed);
		
		controller_zombie.Move(walk_direction);
	}
	
	

	
	/// <summary>
	/// Waits Delay_till_attack_ready, lets the hands hit for 0.1 s, then clears CurrentAttack so
	/// Update can start the next attack.
	/// </summary>
	IEnumerator Check_attacking() 
	{
		yield return new WaitForSeconds(Delay_till_attack_ready);

		foreach(GameObject x in Hands)
		{
			x.GetComponent<Hand_Hit>().Attack_able = true;
		}

		yield return new WaitForSeconds(0.1f);

		foreach(GameObject x in Hands)
		{
			x.GetComponent<Hand_Hit>().Attack_able = false;
		}

		CurrentAttack = false;

		StopCoroutine(Execute_zombie_attack);
	}
}
