using UnityEngine;
using UnityEngine.UI;
public class rebuildChuck : MonoBehaviour
{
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
	private int CurrentSpawned;
	public void Start()
    {
        Spawned_Object = new GameObject[2500];
	}
	public void BuildChuck()
	{
		for (int ii = 0; ii < ID_obj.Length; ii++)
		{
			if (ID_obj[ii] == 1)
			{
				GameObject spawn = Instantiate (ForestLight_Tree, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn;
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 2)
			{
				GameObject spawn2 = Instantiate (ForestLight_Grass_Block, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn2;
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 3)
			{
				GameObject spawn3 = Instantiate (ForestLight_Dirt_block, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn3;
				CurrentSpawned++;
			}	
			if (ID_obj[ii] == 4)
			{
				GameObject spawn4 = Instantiate (ForestLight_Stone_block, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn4;
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 5)
			{
				GameObject spawn5 = Instantiate (ForestLight_Flower1, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn5;
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 6)
			{
				GameObject spawn6 = Instantiate (ForestLight_Flower2, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn6;
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 7)
			{
				GameObject spawn7 = Instantiate (ForestLight_Flower3, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn7;
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 8)
			{
				GameObject spawn8 = Instantiate (ForestLight_Zaun, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn8;
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 9)
			{
				GameObject spawn9 = Instantiate (Desert_sand, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn9;
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 10)
			{
				GameObject spawn10 = Instantiate (Desert_sand_innen, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn10;
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 11)
			{
				GameObject spawn11 = Instantiate (Desert_HeuBalleN, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn11;
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 12)
			{
				GameObject spawn12 = Instantiate (Desert_Kaktus, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn12;
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 13)
			{
				GameObject spawn13 = Instantiate (ForestDark_Busch, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn13;
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 14)
			{
				GameObject spawn14 = Instantiate (ForestDark_Fackel, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn14;
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 15)
			{
				GameObject spawn15 = Instantiate (ForestDark_Tree, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn15;
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 16)
			{
				GameObject spawn16 = Instantiate (ForestDark_Grass, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn16;
				CurrentSpawned++;
			}
			if (ID_obj[ii] == 17)
			{
				GameObject spawn17 = Instantiate (Snow_snowman, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn17;
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 18)
			{
				GameObject spawn18 = Instantiate (snow_snow_block, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn18;
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 19)
			{
				GameObject spawn19 = Instantiate (Snow_tree, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn19;
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 20)
			{
				GameObject spawn20 = Instantiate (half_block_lightForest_right, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn20;
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 21)
			{
				GameObject spawn21 = Instantiate (half_block_lightForest_left, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn21;
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 22)
			{
				GameObject spawn22 = Instantiate (half_block_darkForest_right, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn22;
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 23)
			{
				GameObject spawn23 = Instantiate (half_block_darkForest_left, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn23;
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 24)
			{
				GameObject spawn24 = Instantiate (half_block_snow_right, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn24;
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 25)
			{
				GameObject spawn25 = Instantiate (half_block_snow_left, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn25;
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 26)
			{
				GameObject spawn26 = Instantiate (half_block_desert_right, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn26;
				CurrentSpawned++;
			}
			
			if (ID_obj[ii] == 27)
			{
				GameObject spawn27 = Instantiate (half_block_desert_left, Posi_obj [ii], transform.rotation);
				Spawned_Object[CurrentSpawned] = spawn27;
				CurrentSpawned++;
			}
		}
	}
	public void DeleteChuck()
	{
		foreach(GameObject target in Spawned_Object)
		{
			CurrentSpawned = 0;
			Destroy(target);
		}
	}
}
