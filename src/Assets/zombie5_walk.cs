/*
 * Drives a living zombie along the z axis toward the player, over a terrain height table from
 * VoxelTerrain. Its x is locked to the player's x, and its height comes from the table rather than
 * from physics. Start turns the ragdoll parts off so the CharacterController moves the body.
 * Within 2 units of the player on z, the zombie stops and runs Check_attacking, which arms and
 * then disarms the hands' Hand_Hit components.
 */
using UnityEngine;
using System.Collections;
using UnityEngine . SceneManagement;
using System.Collections . Generic;
public class zombie5_walk : MonoBehaviour
{
	//external
	public GameObject VoxelCreator;
	public GameObject player;
	private CharacterController controller_zombie;
	public Animator zombie_controller;
	//internal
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
	private bool CurrentAttack;
	public Coroutine Execute_zombie_attack;
	public GameObject[] Hands;
	/// <summary>
	/// Compared with the zombie's z to pick an index. high_terrain gives the ground height at the
	/// same index, so both lists must cover every index reached.
	/// </summary>
	public List<float> Lenght_terrain= new List<float> ();
	public List<float> high_terrain= new List<float> ();

	void Start ()
	{

		VoxelCreator = GameObject.Find ("voxel");
		player = VoxelCreator.GetComponent<VoxelTerrain> ().Player_to_Path;
		current_walk_step = 0;

		Lenght_terrain = VoxelCreator.GetComponent<VoxelTerrain> ().Terrain_lenght;
		high_terrain = VoxelCreator.GetComponent<VoxelTerrain> ().Terrain_high;
		controller_zombie = gameObject.GetComponent<CharacterController> ();
		transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		Colliderr = GetComponent<Gore_delete_rig> ().Colliderr;
		Physic_Rig = GetComponent<Gore_delete_rig> ().Physic_Rig;

		// Turns the ragdoll colliders off, stops the joints from colliding and makes the
		// rigidbodies kinematic. Only the CharacterController moves the zombie until this script
		// is removed on death.
		foreach (SphereCollider SPC in Colliderr) {
			if (SPC != null) {
				SPC . enabled = false;
			}
		}
		foreach (CharacterJoint CJ in CharakterJoints) {
			CJ . enableCollision = false;
		}
		foreach (Rigidbody RG in Physic_Rig) {
			if (RG != null) {
				RG . isKinematic = true;
			}
		}

	}

	/// <summary>
	/// Any block trigger keeps the zombie raised by 2.4 for the next 10 frames, through the height
	/// step in Update.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		if (other . tag == "block" && other . tag == "block") {
			time_in_air = 10;
		}

	}

	void Update ()
	{ 
		// Unity reports destroyed objects as null, so once the animator is gone this script stops
		// moving the zombie.
		if (zombie_controller == null) {
			return;
		}
		float zombie_z = gameObject . transform . position . z;
		float player_z = player . transform . position . z;
		// max - min is the z distance to the player. With the zombie at 10 and the player at 14
		// the distance is 4, so the zombie walks at 0.05 per frame facing 0 degrees. At exactly 2,
		// neither branch runs.
		float max, min;
		if (zombie_z > player_z) {
			max = zombie_z;
			min = player_z;
		} else {
			max = player_z;
			min = zombie_z;
		}
		if (!CurrentAttack && max-min < 2) {
			CurrentAttack = true;
			Execute_zombie_attack = StartCoroutine (Check_attacking ());
			zombie_controller . SetInteger ("zombie", 1);
			Walk_speed = 0;
		}
		if (max-min > 2) {
			zombie_controller . SetInteger ("zombie", 0);
			// Within 1 unit of the player's z, neither turn applies and Walk_speed keeps its last
			// value.
			if (zombie_z < player_z - 1) {
				Walk_speed = 0.05F;
				transform.localEulerAngles = new Vector3 (0, 00, 00);
			}
			if (zombie_z > player_z + 1) {
				Walk_speed = -0.05F;
				transform.localEulerAngles = new Vector3 (0, 180, 00);
			}
		}
		// Moves the index at most one step per frame and keeps it between 0 and Count - 1.
		if (zombie_z > Lenght_terrain [current_walk_step] && current_walk_step < Lenght_terrain . Count - 1) {
			current_walk_step++;

		}
		if (zombie_z < Lenght_terrain [current_walk_step] && current_walk_step > 0) {
			current_walk_step--;

		}
		if (time_in_air < 1) {
			transform.position = new Vector3 (player . transform . position . x, high_terrain [current_walk_step], transform . position . z);
		} else {
			transform.position = new Vector3 (player . transform . position . x, high_terrain [current_walk_step] + 02.400000F, transform . position . z);
			time_in_air--;
		}
		// Moves by a fixed amount each frame, not scaled by frame time, after the position was set
		// directly above.
		walk_direction = new Vector3 (0, Jump_speed, Walk_speed);
		controller_zombie.Move (walk_direction);


	}

	/// <summary>
	/// Waits Delay_till_attack_ready, then arms every hand for that long again plus 0.01 seconds.
	/// It then disarms the hands and clears CurrentAttack so Update can start the next attack.
	/// </summary>
	IEnumerator Check_attacking ()
	{
		yield return new WaitForSeconds (Delay_till_attack_ready);
		foreach (GameObject Go in Hands) {
			Go.GetComponent<Hand_Hit> ().Attack_able = true;
		}
		yield return new WaitForSeconds (Delay_till_attack_ready);
		yield return new WaitForSeconds (0.01F);
		foreach (GameObject Go in Hands) {
			Go.GetComponent<Hand_Hit> ().Attack_able = false;
		}
		CurrentAttack = false;
		StopCoroutine (Execute_zombie_attack);
	}


}
