/*
 * Drives the game's zombie, wave, experience and terrain scripts through a simulated engine and
 * checks what they leave behind. Each test calls Scene.Fresh, builds its objects, calls
 * Scene.Wake, then moves time on with Engine.Frame or Engine.Run before it asserts. The kill tests
 * loop over zombie kinds 1 to 8 and reach each kind's own gore script by reflection through Gore
 * and Hit, so one test body covers eight script types. Money, score, experience and level are read
 * back from PlayerPrefs, which some tests seed before waking the scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ZombieTests
{
	/// <summary>
	/// Takes the first type in PlayScene.Gores that the zombie carries and sets that component's
	/// zombie_spawn field to the spawner's GameObject, so kill bookkeeping lands on this test's
	/// spawner; First throws if the zombie carries none of the listed types.
	/// </summary>
	static Component Gore(GameObject zombie, Zombie_spawn spawner)
	{
		Component gore = zombie.GetComponent(PlayScene.Gores.First(t => zombie.GetComponent(t) != null));
		gore.GetType().GetField("zombie_spawn").SetValue(gore, spawner.gameObject);
		return gore;
	}

	/// <summary>
	/// Invokes the public method named part on the gore component by reflection; args must match
	/// that method's parameters, e.g. (100, true, false) for a damage call, or none for
	/// Burn_damage.
	/// </summary>
	static void Hit(Component gore, string part, params object[] args) => gore.GetType().GetMethod(part).Invoke(gore, args);

	[Fact]
	public void Zombies_follow_the_player_and_their_hands_hit_in_reach()
	{
		// Each kind gets its own fresh scene, so a failure message carries the kind number.
		for (int kind = 1; kind <= 8; kind++)
		{
			Scene.Fresh();
			GameObject player = Scene.World(out _);
			playerWalk walk = player.Add<playerWalk>(p => { p.Health_gui = Scene.Text(); p.Lost_gui = Scene.Obj("lost"); });
			Scene.Wake();
			// The zombie starts 34 along z; 400 frames of hand swings let it walk in, turn and
			// strike.
			GameObject zombie = Object.Instantiate(PlayScene.Zombie(kind), new Vector3(-2, 0, 34), Quaternion.identity);
			for (int frame = 0; frame < 400; frame++)
			{
				PlayScene.SwingHands();
				Engine.Frame();
			}
			// It must stop between z 20.5 and 25, face 180 degrees, stand at the ground's x for z
			// 22, and have cut the player's health below 350.
			Assert.InRange(zombie.transform.position.z, 20.5f, 25);
			Assert.Equal(180, zombie.transform.eulerAngles.y, 1);
			Assert.Equal(Scene.Ground(22).x, zombie.transform.position.x);
			Assert.True(walk.Health < 350, "zombie" + kind);

			// past the level's last step they follow on
			float end = GameObject.Find("voxel").GetComponent<VoxelTerrain>().Terrain_lenght.Last();
			// The player goes 14 past the last terrain value and the zombie 4 past it; after 7 s
			// the zombie must be past end + 8, so it kept walking at least 4 units where no steps
			// are laid.
			player.transform.position = new Vector3(-2, 0, end + 14);
			zombie.transform.position = new Vector3(-2, zombie.transform.position.y, end + 4);
			Engine.Run(7);
			Assert.True(zombie.transform.position.z > end + 8, "zombie" + kind + " past the end");
		}
	}

	[Fact]
	public void A_dead_zombie_pays_its_reward_and_leaves_the_wave()
	{
		for (int kind = 1; kind <= 8; kind++)
		foreach (string part in new[] { "body_damage", "Head_damage" })
		{
			Scene.Fresh();
			// Seeding highscore 5 and money 100 makes the payout visible: money 100 becomes 125,
			// and a score of 10 beats 5, so highscore becomes 10 and the score text turns green.
			PlayerPrefs.SetInt("highscore", 5);
			PlayerPrefs.SetInt("money", 100);
			GameObject player = Scene.World(out Zombie_spawn spawner);
			Scene.Wake();
			GameObject zombie = Object.Instantiate(PlayScene.Zombie(kind), Scene.Ground(30), Quaternion.identity);
			Component gore = Gore(zombie, spawner);
			Engine.Frame();

			// a head hit that leaves the head on kills as well
			Hit(gore, part, 100, part == "body_damage", false);
			Engine.Frame();
			// One kill gives 25 money, 10 score and 10 exp; at level 1 the text reads "10 / 50".
			Assert.Equal((125, 10, 10, 1, 3), (PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("exp"), PlayerPrefs.GetInt("lv"), PlayerPrefs.GetInt("point")));
			Assert.Equal(10, PlayerPrefs.GetInt("highscore"));
			Assert.Equal(" 10", player.GetComponent<getScore>().ScoreGui.text);
			Assert.Equal(Color.green, player.GetComponent<getScore>().ScoreGui.color);
			Assert.Equal("125$", player.GetComponent<load_Cash_value>().Cash_sign.text);
			Assert.Equal("10 / 50", player.GetComponent<exp>().EXP_Gui.text);
			// The kill leaves no active zombie and lowers the wave's kill count from 20 to 19.
			Assert.Equal((0, 19), (spawner.Active_zombies_map, spawner.enemys_to_kill_in_wave));
			// The walk script, Animator and CharacterController are gone one frame after the kill,
			// and the body is destroyed within 6 s.
			Assert.True(zombie.GetComponent(PlayScene.Walks[kind - 1]) == null, "zombie" + kind);
			Assert.True(zombie.GetComponent<Animator>() == null && zombie.GetComponent<CharacterController>() == null, part + " zombie" + kind);
			Engine.Run(6);
			Assert.True(zombie == null);
		}
	}

	[Fact]
	public void A_cut_kills_every_kind_and_takes_its_bone_out_of_the_cut_piece()
	{
		for (int kind = 1; kind <= 8; kind++)
			foreach ((string part, bool burnt) in new[] { ("Head_damage", false), ("body_damage", false), ("body_damage", true) })
			{
				Scene.Fresh();
				Scene.World(out Zombie_spawn spawner);
				Scene.Wake();
				GameObject zombie = Object.Instantiate(PlayScene.Zombie(kind), Scene.Ground(30), Quaternion.identity);
				Component gore = Gore(zombie, spawner);
				Engine.Frame();

				// Burning first sends the burnt case down its own body path.
				if (burnt) Hit(gore, "Burn_damage");
				// Both flags true make the hit a cut.
				Hit(gore, part, 100, true, true);
				Engine.Frame();
				// No money is seeded here, so 25 is the reward alone.
				Assert.Equal(25, PlayerPrefs.GetInt("money"));
				// the next hit looks the gore script up; the walk script is gone
				Assert.True(zombie.GetComponent(gore.GetType()) != null && zombie.GetComponent(PlayScene.Walks[kind - 1]) == null, part + " zombie" + kind);
				// One second later z is unchanged: the cut zombie does not move.
				float z = zombie.transform.position.z;
				Engine.Run(1);
				Assert.True(z == zombie.transform.position.z, part + " zombie" + kind + " walks on");
				// the bone that the script found by its path has left the cut piece, which is named by a number
				Transform cut = GameObject.Find(kind == 7 ? "Bone_010" : kind == 8 ? "Bone_006" : "Bone_003").transform;
				Assert.False(int.TryParse(cut.root.name, out _), part + " zombie" + kind);
				// zombie 7's cut body falls free of it, burnt or not
				if (kind == 7 && part == "body_damage") Assert.True(cut.root != zombie.transform, "burnt " + burnt);
			}
	}

	[Fact]
	public void A_kill_pays_once_however_the_zombie_is_hit_after()
	{
		// Kind 1 standing 30 along z, reached directly through its zombie01_gore type.
		zombie01_gore zombie = Scene.StandingZombie(30);
		Zombie_spawn spawner = zombie.zombie_spawn.GetComponent<Zombie_spawn>();
		Engine.Frame();
		// The kill does not pay in the call itself; money stays 0 until the next frame.
		zombie.Head_damage(30, true, false);
		Assert.Equal(0, PlayerPrefs.GetInt("money"));
		// Further head, body and explosion hits on the dead zombie add nothing: after the frame
		// money is 25 and score 10, paid once.
		zombie.Head_damage(30, true, false);
		zombie.body_damage(30, true, false);
		zombie.Explosion_damage(30);
		Engine.Frame();
		Assert.Equal((25, 10), (PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("score")));
		Assert.Equal((0, 19), (spawner.Active_zombies_map, spawner.enemys_to_kill_in_wave));

		// every kind, burning, killed by an explosion or by the fire: later hits spawn no gore, and the fire goes out
		for (int kind = 1; kind <= 8; kind++)
			foreach (bool byFire in new[] { false, true })
			{
				Scene.Fresh();
				Scene.World(out spawner);
				Scene.Wake();
				GameObject body = Object.Instantiate(PlayScene.Zombie(kind), Scene.Ground(30), Quaternion.identity);
				Component gore = Gore(body, spawner);
				Engine.Frame();
				// Health is lowered to 20 so that burning alone kills within the 2.1 s run.
				gore.GetType().GetField("z_health").SetValue(gore, 20);
				Hit(gore, "Burn_damage");
				if (byFire) Engine.Run(2.1f);
				else Hit(gore, "Explosion_damage", 100);
				string how = (byFire ? "fire" : "explosion") + " zombie" + kind;
				Assert.Equal(25, PlayerPrefs.GetInt("money"));

				// Counting untagged objects before and after the later hits shows that no gore
				// pieces are spawned for a dead zombie.
				int objects = GameObject.FindGameObjectsWithTag("Untagged").Length;
				Hit(gore, "Explosion_damage", 100);
				Hit(gore, "Head_damage", 100, true, true);
				Hit(gore, "body_damage", 100, true, true);
				Assert.True(objects == GameObject.FindGameObjectsWithTag("Untagged").Length, how);
				// Health unchanged over 4.1 s means the fire has gone out.
				int health = (int)gore.GetType().GetField("z_health").GetValue(gore);
				Engine.Run(4.1f);
				Assert.True(health == (int)gore.GetType().GetField("z_health").GetValue(gore), how + " burns on");
				Assert.Equal((25, 0, 19), (PlayerPrefs.GetInt("money"), spawner.Active_zombies_map, spawner.enemys_to_kill_in_wave));
			}
	}

	[Fact]
	public void Exp_over_a_level_is_carried_into_the_next()
	{
		Scene.Fresh();
		// Level 1 needs 50 exp, so 140 is past it; update_level moves to level 2 and carries the
		// rest, 140 − 50 = 90, toward the next threshold of 100.
		PlayerPrefs.SetInt("lv", 1);
		PlayerPrefs.SetInt("exp", 140);
		exp level = Scene.Obj("exp").Add<exp>(e => { e.EXP_Gui = Scene.Text(); e.Level_Gui = Scene.Text(); e.player_postion = Scene.Root; });
		Scene.Wake();
		level.update_level();
		Assert.Equal((2, 90, 3), (PlayerPrefs.GetInt("lv"), PlayerPrefs.GetInt("exp"), PlayerPrefs.GetInt("point")));
		Assert.Equal("90 / 100", level.EXP_Gui.text);
		Assert.Equal("2", level.Level_Gui.text);
	}

	/// <summary>
	/// Builds a spawner with spawn points at z 40 and 50 and all eight zombie prefabs.
	/// </summary>
	static Zombie_spawn Spawner()
	{
		return Scene.Obj("zombie spawn").Add<Zombie_spawn>(z => { z.wave_gui = Scene.Text(); z.spawn1 = Scene.Obj("spawn1", new Vector3(-2, 0, 40));
			z.spawn2 = Scene.Obj("spawn2", new Vector3(-2, 0, 50)); z.zombie_01 = PlayScene.Zombie(1); z.zombie_02 = PlayScene.Zombie(2); z.zombie_03 = PlayScene.Zombie(3);
			z.zombie_04 = PlayScene.Zombie(4); z.zombie_05 = PlayScene.Zombie(5); z.zombie_06 = PlayScene.Zombie(6); z.zombie_07 = PlayScene.Zombie(7); z.zombie_08 = PlayScene.Zombie(8); });
	}

	/// <summary>
	/// Live zombies of every kind, found by tags zombie1 to zombie8.
	/// </summary>
	static GameObject[] Zombies() => Enumerable.Range(1, 8).SelectMany(k => GameObject.FindGameObjectsWithTag("zombie" + k)).ToArray();

	[Fact]
	public void Waves_spawn_zombies_at_the_spawn_points_on_their_timers()
	{
		Scene.Fresh();
		Scene.World(out _);
		Zombie_spawn spawner = Spawner();
		GameObject timed = Scene.Obj("timed spawn", new Vector3(-2, 0, 45));
		// A timed spawner at z 45 whose timer of 3 runs out within 0.1 s.
		timed.Add<zombie_wave>(w => { w.zombie1 = PlayScene.Zombie(1); w.TimerToSpawn = 3; });
		Scene.Wake();

		Engine.Run(0.1f);
		Assert.Single(Zombies());
		Assert.Equal(45, Zombies()[0].transform.position.z);
		// After spawning once it parks its timer at 500; disabling it keeps later counts to the
		// wave spawner's own zombies.
		Assert.Equal(500, timed.GetComponent<zombie_wave>().TimerToSpawn);
		timed.SetActive(false);

		// By 6 s the wave spawner has not spawned yet; one frame later its first zombie stands at
		// one of the two spawn points, and the counter shows 1/20 the frame after.
		Engine.Run(5.9f);
		Assert.Single(Zombies());
		Assert.Equal("wave:0  0/20", spawner.wave_gui.text);
		Engine.Frame();
		Assert.Equal(2, Zombies().Length);
		Assert.Contains(Zombies()[1].transform.position.z, new[] { 40f, 50f });
		Assert.Equal((1, 19), (spawner.Active_zombies_map, spawner.alreaddy_spawned_wave));
		Engine.Frame();
		Assert.Equal("wave:0  1/20", spawner.wave_gui.text);
	}

	[Fact]
	public void A_cleared_wave_counts_down_60_s_then_a_bigger_wave_comes()
	{
		Scene.Fresh();
		Scene.World(out _);
		Zombie_spawn spawner = Spawner();
		Scene.Wake();
		Engine.Frame();
		// A kill count of 0 clears the wave: it starts wave 1 with 25 zombies and a 60 s pause.
		spawner.enemys_to_kill_in_wave = 0;
		Engine.Run(6.1f);
		int zombies = Zombies().Length;
		Assert.Equal((1, 25, 25, 60), (spawner.wave, spawner.enemy_cout_wave, spawner.enemys_to_kill_in_wave, spawner.pause));

		// Halfway through the pause the text shows 30 s left and nothing spawns.
		Engine.Run(30);
		Assert.Equal("Next wave : 30", spawner.wave_gui.text);
		Assert.Equal(zombies, Zombies().Length);
		// After the rest of the pause and 6 s more, the pause is 0 and one new zombie has come.
		Engine.Run(30 + 6);
		Assert.Equal(0, spawner.pause);
		Assert.Equal(zombies + 1, Zombies().Length);
		Assert.Equal("wave:1  " + spawner.Active_zombies_map + "/25", spawner.wave_gui.text);

		// waves 13 to 15 spawn as well
		spawner.wave = 13;
		Engine.Run(6);
		Assert.Equal(zombies + 2, Zombies().Length);
	}

	/// <summary>
	/// The z of every block now in the scene.
	/// </summary>
	static float[] Blocks() => GameObject.FindGameObjectsWithTag("block").Select(b => b.transform.position.z).ToArray();

	[Fact]
	public void Terrain_is_built_into_chunks_near_the_player()
	{
		Scene.Fresh();
		GameObject player = Scene.Player(new Vector3(-2, 0, 20));
		VoxelTerrain terrain = PlayScene.Terrain(Scene.Root, player, 60);
		Active_chuck chunks = player.GetComponent<Active_chuck>();
		Scene.Wake();

		// The level has 120 steps, the first four at 2, 2, 4, 4, every height even, and each chunk
		// begins where the one before it ends.
		Assert.Equal(120, terrain.Terrain_lenght.Count);
		Assert.Equal(new[] { 2f, 2f, 4f, 4f }, terrain.Terrain_lenght.Take(4));
		Assert.All(terrain.Terrain_high, h => Assert.Equal(0, h % 2));
		Assert.Equal(chunks.ChuckBegin.Count, chunks.BuildedChucks.Count);
		Assert.Equal(chunks.ChuckBegin.Skip(1), chunks.ChuckEnd.SkipLast(1));
		// No blocks exist until the first chunk build runs.
		Assert.Empty(Blocks());

		// After 0.3 s the player's z of 20 has blocks and nothing past 80 is built; blocks at x
		// −2, z 20 stay at or below height index 18.
		Engine.Run(0.3f);
		Assert.Contains(20f, Blocks());
		Assert.DoesNotContain(Blocks(), z => z > 80);
		Assert.All(GameObject.FindGameObjectsWithTag("block").Where(b => b.transform.position.z == 20 && b.transform.position.x == -2),
			b => Assert.True(b.transform.position.y <= terrain.Terrain_high[18]));

		// the first chunk (0-20) begins 45 behind, but its end is within the window: it stays
		player.transform.position = new Vector3(-2, 0, 45);
		Engine.Run(0.3f);
		Assert.Contains(2f, Blocks());
	}

	[Fact]
	public void A_far_chunk_is_deleted_and_built_again_when_the_player_comes_near()
	{
		Scene.Fresh();
		GameObject player = Scene.Player(new Vector3(-2, 0, 20));
		PlayScene.Terrain(Scene.Root, player, 60);
		Scene.Wake();
		Engine.Run(0.3f);

		// At z 110 every chunk below 50 is gone and the player's own spot is built.
		player.transform.position = new Vector3(-2, 0, 110);
		Engine.Run(0.3f);
		Assert.DoesNotContain(Blocks(), z => z < 50);
		Assert.Contains(110f, Blocks());

		// Going back to z 20 builds its blocks again and drops everything past 80.
		player.transform.position = new Vector3(-2, 0, 20);
		Engine.Run(0.3f);
		Assert.Contains(20f, Blocks());
		Assert.DoesNotContain(Blocks(), z => z > 80);
	}
}
