/*
 * Moves the player along the z lane from the flags on its Inputs component and keeps its height on
 * the terrain column it stands over. Start copies the column bounds and heights from the
 * VoxelTerrain on the object named "voxel". It then raises the walk speed and the base health of
 * 350 by the stored skill percentages. Each Update keeps current_walk_step on the right column,
 * sets y to that column's height, adding 2.4 for ten frames after a jump, and then moves by walk.
 * UpdateHealthGUI shows Health and turns on Lost_gui once it falls below 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class playerWalk : MonoBehaviour {

	// Ducken halbiert die Streuung der Waffen
	public static bool duck;

	public int Health;
	public Text Health_gui;
	// Verloren-Anzeige (LoadLevel blendet sie nach der Werbung wieder aus)
	public GameObject Lost_gui;

	public float Walk_speed;
	public GameObject VoxelCreator;
	public int current_walk_step;
	public List<float> Lenght_terrain = new List<float>();
	public List<float> high_terrain = new List<float>();

	CharacterController controller_player;
	int time_in_air;

	void Start ()
	{
		VoxelCreator = GameObject.Find("voxel");
		Lenght_terrain = VoxelCreator.GetComponent<VoxelTerrain>().Terrain_lenght;
		high_terrain = VoxelCreator.GetComponent<VoxelTerrain>().Terrain_high;
		controller_player = GetComponent<CharacterController>();

		// Skills: Laufgeschwindigkeit und Leben in %
		Walk_speed = Walk_speed + Walk_speed * (PlayerPrefs.GetInt("walkspeed") / 100f);
		Health = 350;
		// For example, a stored health skill of 20 gives 350 + (int)(350 * 0.2) = 420; the int
		// cast drops any fraction.
		Health = Health + (int)(Health * (PlayerPrefs.GetInt("health") / 100f));
		UpdateHealthGUI();
	}

	void Update ()
	{
		Inputs input = GetComponent<Inputs>();
		float walk = 0.0f;

		duck = input.Input_s;

		if (input.Input_d)
		{
			walk = Walk_speed;
			transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
		}
		if (input.Input_a)
		{
			walk = -Walk_speed;
			transform.localEulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
		}

		// Hoehe vom Terrain wie bei den Zombies
		if (transform.position.z > Lenght_terrain[current_walk_step] && current_walk_step < Lenght_terrain.Count - 1)
		{
			current_walk_step++;
		}
		if (transform.position.z < Lenght_terrain[current_walk_step])
		{
			if (current_walk_step > 0)
				current_walk_step--;
		}

		// springen
		if (input.Input_W && time_in_air < 1)
		{
			// A jump lasts ten frames, and a new one can only start after time_in_air has counted
			// down below 1.
			time_in_air = 10;
		}

		if (time_in_air < 1)
			transform.position = new Vector3(transform.position.x, high_terrain[current_walk_step], transform.position.z);
		else
		{
			transform.position = new Vector3(transform.position.x, high_terrain[current_walk_step] + 2.4f, transform.position.z);
			time_in_air--;
		}

		// Move only changes z; y was already placed directly from the terrain height above.
		controller_player.Move(new Vector3(0, 0, walk));
	}

	public void UpdateHealthGUI()
	{
		Health_gui.text = Health.ToString();

		if (Health < 1)
		{
			Lost_gui.SetActive(true);
		}
	}
}
