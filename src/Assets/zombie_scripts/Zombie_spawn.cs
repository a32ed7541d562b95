/*
 * Runs an endless wave loop for a zombie game. A coroutine that restarts itself rolls a number
 * from 0 to 99 every spawn_delay seconds. Based on the current wave's band, it spawns one of eight
 * zombie prefabs at one of two spawn points. Each spawn raises the on-map count, lowers the count
 * still to spawn, and hands the new zombie this spawner's GameObject. When enemys_to_kill_in_wave
 * drops below 1, the wave number, wave size and spawn speed step up, and a 60-second countdown
 * coroutine takes over, restarting the spawn loop when it runs out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Zombie_spawn : MonoBehaviour {

	public Text wave_gui;

	public bool currently_spawning_in_procress;

	/// <summary>
	/// Handle of the running countdown, kept so each tick can stop it before starting the next one.
	/// </summary>
	public Coroutine pause_routine;

	public Coroutine ZOmbie_wave;

	/// <summary>
	/// Current wave number; it starts at 0 by default and selects the spawn-chance band in
	/// zombie_wave.
	/// </summary>
	public int wave;

	/// <summary>
	/// Kills still needed to end the wave; nothing in this class lowers it, and the wave only
	/// advances once it is below 1.
	/// </summary>
	public int enemys_to_kill_in_wave;

	/// <summary>
	/// Size of the current wave; it grows by 5 each wave and is copied into both per-wave counters.
	/// </summary>
	public int enemy_cout_wave;

	/// <summary>
	/// Zombies currently on the map; spawning pauses while this is 40 or more.
	/// </summary>
	public int Active_zombies_map;

	public float spawn_delay;

	/// <summary>
	/// Countdown seconds left before the next wave; any value of 1 or more suspends the spawn loop
	/// and the wave text in Update.
	/// </summary>
	public int pause;

	/// <summary>
	/// Zombies still to be spawned in this wave; spawning stops at 0 even while kills are still
	/// outstanding.
	/// </summary>
	public int alreaddy_spawned_wave;

	int random_zombie;

	bool already_Spawned_zombie;
	
	public GameObject zombie_01;
	
	public GameObject zombie_02;
	
	public GameObject zombie_03;
	
	public GameObject zombie_04;
	
	public GameObject zombie_05;
	
	public GameObject zombie_06;
	
	public GameObject zombie_07;
	
	public GameObject zombie_08;

	public GameObject cam;

	public GameObject Zombie_assemble;

	/// <summary>
	/// The two spawn positions; every spawn method picks one of them with equal odds.
	/// </summary>
	public GameObject spawn1;
	public GameObject spawn2;

	void Start () 
	{
										  	
		// Wave 0 starts with 20 to spawn and 20 to kill, and the first roll comes 6 seconds after
		// start.
		enemys_to_kill_in_wave = 20;

		enemy_cout_wave = 20;
		
		spawn_delay = 6.0F;

		alreaddy_spawned_wave = 20;
		
		ZOmbie_wave = StartCoroutine(zombie_wave());
	}
	
	
	// Update is called once per frame
	void Update () 
	{

		if(pause < 1)
		{
			// Shows, for example, "wave:2  12/30": the on-map count over the kills still needed.
			wave_gui.text = "wave:" + wave + "  " + Active_zombies_map + "/" + enemys_to_kill_in_wave;
		}
	}
	
	/// <summary>
	/// Ticks once per second: each run waits 1 s, lowers pause and shows it, then either restarts
	/// the spawn loop at 0 or starts a fresh copy of itself, so pause = 60 gives a 60-second break.
	/// </summary>
	public IEnumerator Pause()
	{
		yield return new WaitForSeconds(1.0f);
	
			pause --;
			wave_gui.text = "Next wave : " + pause;
			if(pause < 1)
			{
				StopCoroutine(pause_routine);
				ZOmbie_wave = StartCoroutine(zombie_wave());
			}
			else
			{
				StopCoroutine(pause_routine);
				pause_routine = StartCoroutine(Pause());
			}
	}
	

	
	/// <summary>
	/// One spawn step of the wave loop; it chains itself by starting a new copy at its end.
	/// </summary>
	public IEnumerator zombie_wave() 
	{
	
	
		yield return new WaitForSeconds(spawn_delay);

		// Random.Range with ints excludes the maximum, so the roll is 0 to 99; the ranges in each
		// band do not overlap, so at most one zombie spawns per step.
		random_zombie = Random.Range(0,100);

		// Waves 0 to 3: type 1 25%, type 7 25%, type 2 40%, type 3 6%, type 5 4% (rolls 96 to 99).
		if(wave < 4 && alreaddy_spawned_wave > 0 && Active_zombies_map < 40)
		{
			if(random_zombie > -1 && random_zombie < 25)
			{
				Zomibe1_spawn();

			}
			if(random_zombie > 24 && random_zombie < 50)
			{
				Zomibe7_spawn();

			}
			if(random_zombie > 49 && random_zombie < 90)
			{
				Zomibe2_spawn();

			}
			if(random_zombie > 89 && random_zombie < 96)
			{
				Zomibe3_spawn();

			}
			if(random_zombie > 95 && random_zombie <101)
			{
				Zomibe5_spawn();

			}
		}

		// && binds tighter than ||, so this band covers waves 4 to 8: type 1 20%, type 7 20%, type
		// 2 30%, type 3 20%, type 4 6%, type 5 1% (roll 96), type 8 3%.
		if(wave < 8 && wave > 3 || wave == 8)
		{
			if(alreaddy_spawned_wave > 0 && Active_zombies_map < 40)
			{
				if(random_zombie > -1 && random_zombie < 20)
				{
					Zomibe1_spawn();

				}
				if(random_zombie > 19 && random_zombie < 40)
				{
					Zomibe7_spawn();

				}
				if(random_zombie > 39 && random_zombie < 70)
				{
					Zomibe2_spawn();

				}
				if(random_zombie > 69 && random_zombie < 90)
				{
					Zomibe3_spawn();

				}
				if(random_zombie > 89 && random_zombie < 96)
				{
					Zomibe4_spawn();

				}
				if(random_zombie > 95 && random_zombie <97)
				{
					Zomibe5_spawn();

				}
				if(random_zombie > 96 && random_zombie < 101)
				{
					Zomibe8_spawn();

				}
			}

		}
		
		// Waves 9 to 12: type 1 10%, type 7 20%, type 2 20%, types 3 and 4 10% each; rolls 70 to
		// 99 all give type 5, 30%.
		if(wave < 12 && wave > 8 || wave == 12)
		{
			if(alreaddy_spawned_wave > 0 && Active_zombies_map < 40)
			{
				if(random_zombie > -1 && random_zombie < 10)
				{
					Zomibe1_spawn();

				}
				if(random_zombie > 9 && random_zombie < 30)
				{
					Zomibe7_spawn();

				}
				if(random_zombie > 29 && random_zombie < 50)
				{
					Zomibe2_spawn();

				}
				if(random_zombie > 49 && random_zombie < 60)
				{
					Zomibe3_spawn();

				}
				if(random_zombie > 59 && random_zombie < 70)
				{
					Zomibe4_spawn();

				}
				if(random_zombie > 69 && random_zombie < 80)
				{
					Zomibe5_spawn();

				}
				if(random_zombie > 79 && random_zombie <101)
				{
					Zomibe5_spawn();

				}
			}
		}
		// Waves above 12: type 1 20%, types 7, 3 and 4 10% each, type 5 30%; rolls 80 to 99 both
		// give type 6, 20%.
		if(wave > 12)
		{
			if(alreaddy_spawned_wave > 0 && Active_zombies_map < 40)
			{
				if(random_zombie > -1 && random_zombie < 20)
				{
					Zomibe1_spawn();

				}
				if(random_zombie > 19 && random_zombie < 30)
				{
					Zomibe7_spawn();

				}
				if(random_zombie > 29 && random_zombie < 40)
				{
					Zomibe3_spawn();

				}
				if(random_zombie > 39 && random_zombie < 50)
				{
					Zomibe4_spawn();

				}
				if(random_zombie > 49 && random_zombie < 80)
				{
					Zomibe5_spawn();

				}
				if(random_zombie > 79 && random_zombie < 90)
				{
					Zomibe6_spawn();

				}
				if(random_zombie > 89 && random_zombie < 101)
				{
					Zomibe6_spawn();

				}
			}
		}

		// Wave end: going from wave 0 to 1, the size goes from 20 to 25 and the delay from 6.0 to
		// 5.96 s, so wave n has 20 + 5n zombies rolled every 6.0 - 0.04n seconds.
		if(enemys_to_kill_in_wave < 1)
		{

			wave++;

			enemy_cout_wave = enemy_cout_wave + 5;

	
			alreaddy_spawned_wave = enemy_cout_wave;
	
			enemys_to_kill_in_wave = enemy_cout_wave;
	
			spawn_delay = spawn_delay - 0.04f;

			StopCoroutine(zombie_wave());
			pause_routine = StartCoroutine(Pause());
			// pause is set before the check below, which needs it at 60 so the spawn loop is not
			// chained again; Pause first reads it only after its 1-second wait.
			pause = 60;

		}

		// Chains the next step only while kills remain and no countdown runs; otherwise the loop
		// ends here until Pause restarts it.
		if(enemys_to_kill_in_wave > 0 && pause < 1)
		{
			ZOmbie_wave = StartCoroutine(zombie_wave());
		}

	}
	
	/// <summary>
	/// Random.Range(0, 2) yields 0 or 1, choosing spawn1 or spawn2; the counters change before
	/// Instantiate, and the clone takes the spawner's rotation and gets this GameObject in its gore
	/// component's zombie_spawn.
	/// </summary>
	public void Zomibe1_spawn()
	{
				
				int spawn_holder;
				
				spawn_holder = Random.Range(0,2);
				
				if(spawn_holder == 0)
				{
				
					Active_zombies_map ++;
					alreaddy_spawned_wave --;
					
					GameObject zombie_spawann = Instantiate(zombie_01, spawn1.transform.position, this.transform.rotation);
					
					zombie_spawann.GetComponent<zombie01_gore>().zombie_spawn = this.gameObject;
				}

				if(spawn_holder == 1)
				{
						
					Active_zombies_map ++;
					alreaddy_spawned_wave --;
					
					GameObject zombie_spawann = Instantiate(zombie_01, spawn2.transform.position, this.transform.rotation);
					
					zombie_spawann.GetComponent<zombie01_gore>().zombie_spawn = this.gameObject;
				}
			
	}
	
	/// <summary>
	/// Same pattern as Zomibe1_spawn, using zombie_02 and its zobmie2_gore component.
	/// </summary>
	public void Zomibe2_spawn()
	{
				
				int spawn_holder;
				
				spawn_holder = Random.Range(0,2);

				if(spawn_holder == 0)
				{
					Active_zombies_map ++;
				
					alreaddy_spawned_wave --;
				
					GameObject zombie_spawann = Instantiate(zombie_02, spawn1.transform.position, this.transform.rotation);
				
					zombie_spawann.GetComponent<zobmie2_gore>().zombie_spawn = this.gameObject;
				}

				if(spawn_holder == 1)
				{
					Active_zombies_map ++;
					
					alreaddy_spawned_wave --;
					
					GameObject zombie_spawann = Instantiate(zombie_02, spawn2.transform.position, this.transform.rotation);
					
					zombie_spawann.GetComponent<zobmie2_gore>().zombie_spawn = this.gameObject;
				}
			
	}
	
	/// <summary>
	/// Same pattern, using zombie_03 and zombie3_gore.
	/// </summary>
	public void Zomibe3_spawn()
	{
				
				int spawn_holder;
				
				spawn_holder = Random.Range(0,2);
				
				if(spawn_holder == 0)
				{	
					Active_zombies_map ++;
					alreaddy_spawned_wave --;
				
					GameObject zombie_spawann = Instantiate(zombie_03, spawn1.transform.position,this.transform.rotation);
				
					zombie_spawann.GetComponent<zombie3_gore>().zombie_spawn = this.gameObject;
				}

				if(spawn_holder == 1)
				{	
					Active_zombies_map ++;
					
					alreaddy_spawned_wave --;
					
					GameObject zombie_spawann = Instantiate(zombie_03, spawn2.transform.position,this.transform.rotation);
					
					zombie_spawann.GetComponent<zombie3_gore>().zombie_spawn = this.gameObject;
				}
			
	}
	
	/// <summary>
	/// Same pattern, using zombie_04 and zombie4_gore.
	/// </summary>
	public void Zomibe4_spawn()
	{
				
				int spawn_holder;
				
				spawn_holder = Random.Range(0,2);

				if(spawn_holder == 0)
				{	
					Active_zombies_map ++;
				
					alreaddy_spawned_wave --;
				
					GameObject zombie_spawann = Instantiate(zombie_04, spawn1.transform.position, this.transform.rotation);
				
					zombie_spawann.GetComponent<zombie4_gore>().zombie_spawn = this.gameObject;
				}

				if(spawn_holder == 1)
				{	
					Active_zombies_map ++;
					
					alreaddy_spawned_wave --;
					
					GameObject zombie_spawann = Instantiate(zombie_04, spawn2.transform.position, this.transform.rotation);
					
					zombie_spawann.GetComponent<zombie4_gore>().zombie_spawn = this.gameObject;
				}
			
	}
	
	/// <summary>
	/// Same pattern, using zombie_05 and zombie5_gore.
	/// </summary>
	public void Zomibe5_spawn()
	{
				
				int spawn_holder;
				
				spawn_holder = Random.Range(0,2);

				if(spawn_holder == 0)
				{
					Active_zombies_map ++;
				
					alreaddy_spawned_wave --;
				
					GameObject zombie_spawann = Instantiate(zombie_05, spawn1.transform.position,this.transform.rotation);
				
					zombie_spawann.GetComponent<zombie5_gore>().zombie_spawn = this.gameObject;

				}

				if(spawn_holder == 1)
				{
					Active_zombies_map ++;
			
					alreaddy_spawned_wave --;
					
					GameObject zombie_spawann = Instantiate(zombie_05, spawn2.transform.position,this.transform.rotation);
					
					zombie_spawann.GetComponent<zombie5_gore>().zombie_spawn = this.gameObject;
					
				}
			
	}
	
	/// <summary>
	/// Same pattern, using zombie_06 and zombie6_gore.
	/// </summary>
	public void Zomibe6_spawn()
	{
				
				int spawn_holder;
				
				spawn_holder = Random.Range(0,2);

				if(spawn_holder == 0)
				{
				Active_zombies_map ++;
				
				alreaddy_spawned_wave --;
				
				GameObject zombie_spawann = Instantiate(zombie_06, spawn1.transform.position,this.transform.rotation);
				
				zombie_spawann.GetComponent<zombie6_gore>().zombie_spawn = this.gameObject;
				}

				if(spawn_holder == 1)
				{
					Active_zombies_map ++;
					
					alreaddy_spawned_wave --;
					
					GameObject zombie_spawann = Instantiate(zombie_06, spawn2.transform.position,this.transform.rotation);
					
					zombie_spawann.GetComponent<zombie6_gore>().zombie_spawn = this.gameObject;
				}
			
	}
	
	/// <summary>
	/// Same pattern, using zombie_07 and zombie7_gore.
	/// </summary>
	public void Zomibe7_spawn()
	{
				
				int spawn_holder;
				
				spawn_holder = Random.Range(0,2);

				if(spawn_holder == 0)
				{
				Active_zombies_map ++;
				
				alreaddy_spawned_wave --;
				
				GameObject zombie_spawann = Instantiate(zombie_07, spawn1.transform.position, this.transform.rotation);
				
				zombie_spawann.GetComponent<zombie7_gore>().zombie_spawn = this.gameObject;
				}

				if(spawn_holder == 1)
				{
				Active_zombies_map ++;
				
				alreaddy_spawned_wave --;
				
				GameObject zombie_spawann = Instantiate(zombie_07, spawn2.transform.position, this.transform.rotation);
				
				zombie_spawann.GetComponent<zombie7_gore>().zombie_spawn = this.gameObject;
				}
			
	}
	
	/// <summary>
	/// Same pattern, using zombie_08 and zombie8_gore.
	/// </summary>
	public void Zomibe8_spawn()
	{
				
				int spawn_holder;
				
				spawn_holder = Random.Range(0,2);

				if(spawn_holder == 0)
				{
				Active_zombies_map ++;
				
				alreaddy_spawned_wave --;
				
				GameObject zombie_spawann = Instantiate(zombie_08, spawn1.transform.position, this.transform.rotation);
				
				zombie_spawann.GetComponent<zombie8_gore>().zombie_spawn = this.gameObject;
				}

				if(spawn_holder == 1)
				{
					Active_zombies_map ++;
					
					alreaddy_spawned_wave --;
					
					GameObject zombie_spawann = Instantiate(zombie_08, spawn2.transform.position, this.transform.rotation);
					
					zombie_spawann.GetComponent<zombie8_gore>().zombie_spawn = this.gameObject;

				}
			
	}
	
	
}
