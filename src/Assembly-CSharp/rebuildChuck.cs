/*
 * Turns two parallel arrays, up to 1500 positions and type IDs, into scene objects: BuildChuck
 * instantiates one prefab for each slot whose ID is 1 to 27 and records it in Spawned_Object, and
 * DeleteChuck destroys every recorded object and resets the count. Slots with an ID of 0 or any
 * other value spawn nothing. Start has to allocate Spawned_Object before BuildChuck runs, and the
 * shared counter CurrentSpawned links the two methods.
 */
using UnityEngine;
using UnityEngine.UI;
public class rebuildChuck : MonoBehaviour
{
	/// <summary>
	/// Posi_obj and ID_obj are read at the same index, so Posi_obj must be at least as long as
	/// ID_obj.
	/// </summary>
	public Vector3[] Posi_obj = new Vector3[1500];
	public int[] ID_obj = new int[1500];
	public GameObject[] Spawned_Object;
	public GameObject ForestLight_Tree;
	public GameObject ForestLight_Grass_Block;
	public GameObject ForestLight_Dirt_block;
	public GameObject ForestLight_Stone_block;
	public GameObject ForestLight_Flower1;
	public GameObject ForestLight_Flower2;
	public GameObject ForestLight_Flower3;
	public GameObject ForestLight_Zaun;
	public GameObject Desert_sand;
	public GameObject Desert_sand_innen;
	public GameObject Desert_HeuBalleN;
	public GameObject Desert_Kaktus;
	public GameObject ForestDark_Busch;
	public GameObject ForestDark_Fackel;
	public GameObject ForestDark_Tree;
	public GameObject ForestDark_Grass;
	public GameObject Snow_snowman;
	public GameObject snow_snow_block;
	public GameObject Snow_tree;
	public GameObject half_block_lightForest_right;
	public GameObject half_block_lightForest_left;
	public GameObject half_block_darkForest_right;
	public GameObject half_block_darkForest_left;
	public GameObject half_block_snow_right;
	public GameObject half_block_snow_left;
	public GameObject half_block_desert_right;
	public GameObject half_block_desert_left;
	/// <summary>
	/// Next free index in Spawned_Object. It keeps growing across BuildChuck calls and returns to 0
	/// only in DeleteChuck; going past the end of the array throws IndexOutOfRangeException.
	/// </summary>
	private int CurrentSpawned;
	public void Start()
    {
        // This replaces any inspector contents. With 2500 slots, one full build of 1500 objects
        // leaves room for 1000 more before DeleteChuck has to run.
        Spawned_Object = new GameObject[2500];
	}
	public void BuildChuck()
	{
		// The ID checks are independent ifs, but the IDs are distinct, so each slot spawns at most
		// one object.
		for (int ii = 0; ii < ID_obj.Length; ii++)
		{
			// IDs 1 to 8 are light-forest pieces, 9 to 12 desert, 13 to 16 dark forest, 17 to 19
			// snow and 20 to 27 half blocks.
			if (ID_obj[ii] == 1)
			{
				// Every spawn uses this object's current rotation, not a per-slot rotation.
				Spawned_Object[CurrentSpawned] = Instantiate (ForestLight_Tree, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 2)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (ForestLight_Grass_Block, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 3)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (ForestLight_Dirt_block, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}	
			if (ID_obj[ii] == 4)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (ForestLight_Stone_block, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 5)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (ForestLight_Flower1, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 6)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (ForestLight_Flower2, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 7)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (ForestLight_Flower3, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 8)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (ForestLight_Zaun, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 9)
			{
				// Desert pieces start here, at ID 9.
				Spawned_Object[CurrentSpawned] = Instantiate (Desert_sand, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 10)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (Desert_sand_innen, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 11)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (Desert_HeuBalleN, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 12)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (Desert_Kaktus, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 13)
			{
				// Dark-forest pieces cover IDs 13 to 16.
				Spawned_Object[CurrentSpawned] = Instantiate (ForestDark_Busch, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 14)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (ForestDark_Fackel, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 15)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (ForestDark_Tree, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 16)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (ForestDark_Grass, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 17)
			{
				// Snow pieces cover IDs 17 to 19.
				Spawned_Object[CurrentSpawned] = Instantiate (Snow_snowman, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 18)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (snow_snow_block, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 19)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (Snow_tree, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 20)
			{
				// Half blocks come in right-then-left pairs: light forest 20/21, dark forest
				// 22/23, snow 24/25 and desert 26/27.
				Spawned_Object[CurrentSpawned] = Instantiate (half_block_lightForest_right, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 21)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (half_block_lightForest_left, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 22)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (half_block_darkForest_right, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 23)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (half_block_darkForest_left, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 24)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (half_block_snow_right, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 25)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (half_block_snow_left, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 26)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (half_block_desert_right, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 27)
			{
				Spawned_Object[CurrentSpawned] = Instantiate (half_block_desert_left, Posi_obj [ii], transform.rotation);
				CurrentSpawned++;
			}
		}
	}
	public void DeleteChuck()
	{
		// This walks all 2500 slots, including unused ones. The array keeps references to the
		// destroyed objects until the next build overwrites them.
		foreach(GameObject target in Spawned_Object)
		{
			// Resetting the counter inside the loop has the same result as doing it once. The next
			// BuildChuck then fills the array again from index 0.
			CurrentSpawned = 0;
			Destroy(target);
		}
	}
}
