using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// builds the objects a test's job reads, with the example's helpers; the stand-in keeps one scene,
// so each test starts from an empty one, and the objects wake together as a loaded scene does
static class Scene
{
	/// <summary>
	/// every object a test builds hangs under this root, and Fresh replaces it, so nothing from an
	/// earlier test stays reachable through it
	/// </summary>
	public static GameObject Root;

	/// <summary>
	/// clears the engine and all saved prefs so no money, ammo or skill carries over from the test
	/// before
	/// </summary>
	public static void Fresh()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		// a fixed seed, so random spreads and choices repeat from run to run
		UnityEngine.Random.InitState(7);
		Root = new GameObject("scene");
		// the root stays off, so components added now wait for Wake before their Awake runs
		Root.SetActive(false);
	}

	/// <summary>
	/// one switch on the root wakes every child in the same step, as a scene load does
	/// </summary>
	public static void Wake() => Root.SetActive(true);

	// an object of the scene by name, before it wakes
	public static GameObject Child(string name) => Root.transform.Cast<Transform>().First(t => t.name == name).gameObject;

	public static GameObject Obj(string name, string tag = "Untagged") => PlayScene.Obj(name, Root, Vector3.zero, tag);

	public static GameObject Obj(string name, Vector3 position, string tag = "Untagged") => PlayScene.Obj(name, Root, position, tag);

	// inspector fields are set before Awake, as a scene loads them
	public static T Add<T>(this GameObject go, Action<T> fields = null) where T : Component
	{
		// switching the object off keeps Awake from running before the fields are set, even on an
		// object that is already awake
		bool active = go.activeSelf;
		go.SetActive(false);
		T c = PlayScene.Add(go, fields);
		// restores the object's own flag, so an object left off on purpose (a use button) stays
		// off; under the inactive root it still waits for Wake
		go.SetActive(active);
		return c;
	}

	public static Text Text(string name = "text") => PlayScene.Hud(name);

	// "Spieler" with Inputs and what a kill pays into, the camera and the on-screen controls its touches reach
	public static GameObject Player(Vector3 position)
	{
		GameObject player = Obj("Spieler", position, "spieler");
		player.Add<CharacterController>(c => c.center = new Vector3(0, 1, 0));
		// x 500 keeps the controls away from the lane at x -2; with the offsets below, the pixel
		// (640, 360) lands at (500, 0), straight in front of the camera
		var cam = Obj("camera", new Vector3(500, 0, -10)).Add<Camera>();
		// each control gets a 100 by 100 box tagged with its own name at its pixel, which is the
		// point Hold touches
		for (int i = 0; i < PlayScene.Controls.Length; i++)
			PlayScene.Box(Obj(PlayScene.Controls[i], new Vector3(500 + PlayScene.Pixel(i).x - 640, PlayScene.Pixel(i).y - 360, 0), PlayScene.Controls[i]), Vector3.zero, new Vector3(100, 100, 1));
		player.Add<Inputs>(i => i.cam = cam);
		player.Add<exp>(e => { e.EXP_Gui = Text(); e.Level_Gui = Text(); e.player_postion = player; });
		player.Add<getScore>(s => { s.ScoreGui = Text(); s.HighScoreGui = Text(); });
		player.Add<load_Cash_value>(l => l.Cash_sign = Text());
		player.Add<Active_chuck>(a => a.AktivierungChuck_abstand = 30);
		return player;
	}

	// the player on a terrain, and the wave counter a kill lowers (its waves not running)
	public static GameObject World(out Zombie_spawn spawner)
	{
		// x -2 is the lane Ground puts zombies on
		GameObject player = Player(new Vector3(-2, 0, 20));
		PlayScene.Terrain(Root, player, 30);
		// disabled, so no wave spawns; it is only there to be counted down by kills
		spawner = Obj("zombie spawn").Add<Zombie_spawn>(z => { z.enabled = false; z.enemys_to_kill_in_wave = 20; z.Active_zombies_map = 1; });
		return player;
	}

	// the lane over the terrain's middle blocks, at its walking height
	public static Vector3 Ground(float z) => new Vector3(-2, GameObject.Find("voxel").GetComponent<VoxelTerrain>().Terrain_high[(int)z - 2], z);

	// a zombie of kind 1, standing still
	public static zombie01_gore Zombie(Vector3 position, Zombie_spawn spawner)
	{
		var zombie = UnityEngine.Object.Instantiate(PlayScene.Zombie(1), position, Quaternion.identity).GetComponent<zombie01_gore>();
		// a kill reports to this spawner
		zombie.zombie_spawn = spawner.gameObject;
		// without its walk the zombie stays where it was put, so a hit lands where the test aims
		zombie.GetComponent<zombie_01_walk>().enabled = false;
		return zombie;
	}

	// item_choose on the player: the game's 44 weapons by fixed bounds (17 the pistol), the two defence items,
	// two pieces of each kind of clothing, the inventory panel and the slot texts
	public static item_choose Hands(GameObject player, bool loadInventory = true)
	{
		// reuses an Animator already on the player, so guns and hands drive the same one
		Animator animator = player.GetComponent<Animator>() ?? player.Add<Animator>();
		GameObject Part(string name) => PlayScene.Obj(name, player, Vector3.zero);
		// weapon i is at index i - 1, so the shop's ID 20 shows weapon_mesh[19]
		GameObject[] weapons = Enumerable.Range(1, 44).Select(i => Part(i == 17 ? "1911" : "weapon" + i)).ToArray();
		GameObject[] Cloth(string kind) => new[] { Part(kind + "0"), Part(kind + "1") };
		GameObject Entry(string name)
		{
			GameObject entry = PlayScene.Prefab(name);
			entry.AddComponent<inveotry_weapon_handeler>();
			return entry;
		}
		var panel = new GameObject("inventory panel", typeof(RectTransform));
		panel.transform.parent = Root.transform;
		GameObject status = Obj("slot status");
		status.Add<update_slot_status>(s => { s.slot1 = Text(); s.slot2 = Text(); s.slot3 = Text(); s.slot4 = Text();
			// the sizes match the 44 weapons and 2 defence items above
			s.weaponArray = new string[44]; s.DefenceArray = new string[2]; s.player = player; });
		return player.Add<item_choose>(c => { c.Player = animator; c.weapon_mesh = weapons; c.Defence_mesh = new[] { Part("landmine"), Part("spike_01") };
			c.weapon_inventory = weapons.Select(w => Entry(w.name + ",1")).ToArray(); c.Defence_inventory = new[] { Entry("landmine,4"), Entry("spike_01,4") };
			// with loadInventory false the saved inventory is not read at wake
			c.Berserker_Colliders = new GameObject[0]; c.Inventory = panel; c.Slot_update_ = status; c.StopLoadingInv = !loadInventory;
			c.KopfBedeckung_Mesh = Cloth("head"); c.Oberteil_Mesh = Cloth("top"); c.Weste_Mesh = Cloth("vest"); c.Shoes_Mesh = Cloth("shoes"); c.Hose_Mesh = Cloth("trousers"); });
	}

	// a gun in the player's hand, shooting projectile, with its text and shoot position
	public static T Gun<T>(GameObject player, string ammo, GameObject projectile, params object[] fields) where T : MonoBehaviour
	{
		// reloadspeed 1 is set only when the Animator is new here; one added earlier keeps the
		// value it has
		Animator animator = player.GetComponent<Animator>() ?? player.Add<Animator>(a => a.SetFloat("reloadspeed", 1));
		GameObject gun = PlayScene.Obj(typeof(T).Name, player, new Vector3(0, 1.5f, 0));
		GameObject shoot = PlayScene.Obj("shoot position", gun, Vector3.zero);
		// fields are name and value pairs; the shared ones follow the caller's, and the
		// flamethrower names its projectile Fire_obj
		return gun.Add<T>(g => PlayScene.Wire(g, null, fields.Concat(new object[] { "Weapon_animator", animator, "Current_ammo_text", Text(), "Shoot_position", shoot,
			typeof(T) == typeof(flameThrower) ? "Fire_obj" : "Bullet_obj", projectile, "MunitionType", ammo }).ToArray()));
	}

	public static GameObject Bullet()
	{
		GameObject bullet = PlayScene.Prefab("bullet");
		// a thin trigger, long along z, the way it flies; it moves 1.5 a frame
		PlayScene.Box(bullet, Vector3.zero, new Vector3(0.1f, 0.1f, 1.5f), true);
		PlayScene.Wire(bullet.AddComponent<bullet>(), null, "Bullet_Speed", 1.5f);
		// Shots finds bullets by this tag
		bullet.tag = "bullet";
		return bullet;
	}

	// a fresh world with a zombie standing on the lane at z
	public static zombie01_gore StandingZombie(float z)
	{
		Fresh();
		World(out Zombie_spawn spawner);
		Wake();
		// after Wake, since Ground reads the terrain that World builds
		return Zombie(Ground(z), spawner);
	}

	// the named controls held down, as fingers on the screen
	public static void Hold(params string[] controls)
		=> Input.touches = controls.Select(c => new Touch { position = PlayScene.Pixel(Array.IndexOf(PlayScene.Controls, c)) }).ToArray();
}
