/*
 * Moves a zombie along a voxel path on the z axis. Each frame it compares its z with the player's,
 * walks toward the player at a fixed step or stops to attack within 3 units, and snaps x to the
 * player and y to the height of the terrain segment it is on. Segment boundaries and heights come
 * from VoxelTerrain on the object named voxel. Start switches the ragdoll parts off so the
 * CharacterController moves the body, and the gore script destroys this component on death.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class zombie6_walk : MonoBehaviour {

    public GameObject VoxelCreator;
    public GameObject player;

    private CharacterController controller_zombie;

    public Animator zombie_controller;

    /// <summary>
    /// Z boundaries of the path segments, walked in order by current_walk_step; high_terrain holds
    /// the matching heights.
    /// </summary>
    public List<float> Lenght_terrain = new List<float>();
    public List<float> high_terrain = new List<float>();
    /// <summary>
    /// Index into both terrain lists, kept between 0 and the last index.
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

    Vector3 walk_direction;

    bool Actice_jump;

    bool landed_on_floor;
    /// <summary>
    /// Frames left at the raised height; set to 10 by touching a block trigger and counted down in
    /// Update.
    /// </summary>
    int time_in_air;
    Ray ray;
    RaycastHit hit;

    public bool walk;
    public bool attack;
    bool stop_get_animation;

    public float Rest_till_come_back;
    public float Delay_till_attack_ready;

    /// <summary>
    /// True while Check_attacking runs, so only one attack cycle is started at a time.
    /// </summary>
    bool CurrentAttack;
    public Coroutine Execute_zombie_attack;

    public GameObject[] Hands;


    // Use this for initialization
    void Start () {
        VoxelCreator = GameObject.Find("voxel");
        player = VoxelCreator.GetComponent<VoxelTerrain>().Player_to_Path;
        current_walk_step = 0;

        Lenght_terrain = VoxelCreator.GetComponent<VoxelTerrain>().Terrain_lenght;
        high_terrain = VoxelCreator.GetComponent<VoxelTerrain>().Terrain_high;

        controller_zombie = gameObject.GetComponent<CharacterController>();

        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);

        // Ragdoll parts come from Gore_delete_rig and are disabled or made kinematic, so physics
        // does not fight the CharacterController while the zombie lives.
        Colliderr = GetComponent<Gore_delete_rig>().Colliderr;
        Physic_Rig = GetComponent<Gore_delete_rig>().Physic_Rig;
      
        foreach (SphereCollider sc in Colliderr)
        {
            if(sc!= null)
            sc.enabled = false;
        }

        foreach (CharacterJoint cj in CharakterJoints)
        {
            cj.enableCollision = false;
                   }

        foreach (Rigidbody sc in Physic_Rig)
        {
            if (sc != null)
                sc.isKinematic = true;
        }

    }

    /// <summary>
    /// Touching anything tagged block lifts the zombie 2.4 units for the next 10 frames, letting it
    /// step over the block.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "block")
        {
            Debug.Log("jump");

            if (other.tag == "block")
            {
                time_in_air = 10;
            }

        }
    }

    // Update is called once per frame
    void Update () {

        // Once the animator is destroyed, the zombie no longer moves or attacks.
        if (zombie_controller == null) {
            return;
        }

        float z_posGegner = gameObject.transform.position.z;
        float z_posPlayer = player.transform.position.z;

        float max_z;
        float min_z;
        if (z_posGegner > z_posPlayer)
        {
            max_z = z_posGegner;
            min_z = z_posPlayer;
        }
        else
        {
            max_z = z_posPlayer;
            min_z = z_posGegner;
        }

        if (CurrentAttack == false)
        {
            // Within 3 units on z an attack cycle starts and the zombie stops; at exactly 3
            // neither this nor the walk branch runs, and the previous speed stays.
            if ((max_z - min_z) < 3)
            {
                CurrentAttack = true;
                Execute_zombie_attack = StartCoroutine(Check_attacking());
                zombie_controller.SetInteger("zombie", 1);
                Walk_speed = 0;
            }
        }

        if ((max_z - min_z) > 3)
        {
            zombie_controller.SetInteger("zombie", 0);

            // Moves 0.08 per frame toward the player, turning to face +z or -z.
            if (z_posGegner < z_posPlayer - 1)
            {
                Walk_speed = 0.08f;
                transform.localEulerAngles = new Vector3(0, 0, 0);
            }

            if (z_posGegner > z_posPlayer + 1f)
            {
                Walk_speed = -0.08f;
                transform.localEulerAngles = new Vector3(0, 180, 0);
            }
        }

        // The index moves at most one step up and one step down per frame, judged against the
        // current segment's boundary.
        if (z_posGegner > Lenght_terrain[current_walk_step] && current_walk_step < Lenght_terrain.Count - 1)
        {
            current_walk_step += 1;
        }

        if(z_posGegner < Lenght_terrain[current_walk_step])
        {
            if(current_walk_step > 0) {
                current_walk_step -= 1;
            }

                
        }


        // x follows the player so the zombie stays in the player's lane.
        if (time_in_air < 1)
        {
            transform.position = new Vector3(player.transform.position.x,
                high_terrain[current_walk_step],
                transform.position.z);
        }
        else
        {
            transform.position = new Vector3(player.transform.position.x,
               high_terrain[current_walk_step]+ 2.4f,
               transform.position.z);

            time_in_air--;

        }

        walk_direction = new Vector3(0, Jump_speed, Walk_speed);
        // Jump_speed and Walk_speed are per-frame offsets, not scaled by deltaTime.
        controller_zombie.Move(walk_direction);
    }

    /// <summary>
    /// Waits Delay_till_attack_ready, lets the hands deal damage for Delay_till_attack_ready plus
    /// 0.01 seconds, then clears CurrentAttack so Update can start the next cycle.
    /// </summary>
    IEnumerator Check_attacking()
    {

            yield return new WaitForSeconds(Delay_till_attack_ready);

            foreach (GameObject hand in Hands)
            {
                hand.GetComponent<Hand_Hit>().Attack_able = true;
            }
  
            yield return new WaitForSeconds(Delay_till_attack_ready);

            yield return new WaitForSeconds(0.01f);

            foreach (GameObject hand in Hands)
            {
                hand.GetComponent<Hand_Hit>().Attack_able = false;
            }
        
        CurrentAttack = false;
        StopCoroutine(Execute_zombie_attack);
    }
}
