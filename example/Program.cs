// Does Unity's part for the play scene (scene 3): lays the scene and its prefabs out in code from the game's
// script classes, with blank placeholders for meshes, textures and sounds, and runs it on the stand-in's
// frame loop. Everything the game does is done by its scripts.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build runs once before any frame and lays out the scene, the player, the HUD and the zombie and
/// terrain prefabs. It fills each script's public fields through a handful of small helpers, and
/// keeps the scene's root object inactive until every field is set. Fx, Clip and Tex are shared
/// placeholders for effect, sound and texture fields. The Text fields are where the scripts write
/// their output and where Main reads it back. Main then steps the engine in batches of 30 frames.
/// Before every frame it calls SwingHands, and each command-line argument becomes a touch at the
/// pixel Pixel gives for that control, which is where Build puts the control in front of the
/// camera.
/// </summary>
public static class PlayScene
{
	// the on-screen controls, tagged as Inputs reads them
	public static readonly string[] Controls = { "oben", "unten", "links", "rechts", "hitoben", "hitunten", "reload",
		"inventory", "Close_inventory", "slot1", "slot2", "slot3", "slot4", "menu", "watchadd" };
	/// <summary>
	/// Zombie(kind) takes entry kind - 1 from this array and from Walks, so kinds 1 to 8 use
	/// indices 0 to 7, and any other kind throws IndexOutOfRangeException.
	/// </summary>
	public static readonly Type[] Gores = { typeof(zombie01_gore), typeof(zobmie2_gore), typeof(zombie3_gore), typeof(zombie4_gore),
		typeof(zombie5_gore), typeof(zombie6_gore), typeof(zombie7_gore), typeof(zombie8_gore) };
	public static readonly Type[] Walks = { typeof(zombie_01_walk), typeof(zombie02_walk), typeof(zombie3_walk), typeof(zombie4_walk),
		typeof(zombie5_walk), typeof(zombie6_walk), typeof(zombie7_walk), typeof(zombie8_walk) };

	// blood, sparks, decals: a blank effect that goes after a second
	public static readonly GameObject Fx = Prefab("fx");
	/// <summary>
	/// All static field initializers run before this body, including Clip and Tex though they are
	/// written below. So Fx already exists when its components are added here, and all of this
	/// happens on the first use of PlayScene, the call to Main.
	/// </summary>
	static PlayScene()
	{
		Add<MeshRenderer>(Fx);
		Add<delteTimer>(Fx, d => d.DeleteTime = 1);
	}
	/// <summary>
	/// 44100 mono samples at 44100 Hz make a clip one second long, shared by every sound field.
	/// </summary>
	public static AudioClip Clip = AudioClip.Create("sound", 44100, 1, 44100, false);
	public static Texture2D Tex = new Texture2D(1, 1);
	/// <summary>
	/// Scripts get these as their output texts, and Main prints them after every 30 frames.
	/// </summary>
	public static Text Wave, Ammo, Cash, Score, Level, Exp, Health;
	/// <summary>
	/// Built inactive. Main reports the lost screen whenever a script has switched this object on.
	/// </summary>
	public static GameObject Lost;

	public static void Main(string[] args)
	{
		Engine.Reset();
		// Clearing PlayerPrefs means money, score, experience and level start empty, whatever an
		// earlier run saved.
		PlayerPrefs.DeleteAll();
		// A fixed seed makes draws from UnityEngine.Random repeat from run to run.
		UnityEngine.Random.InitState(8);
		Build();
		// the controls named by the arguments are held down for the whole run
		Input.touches = args.Select(c => new Touch { position = Pixel(Array.IndexOf(Controls, c)) }).ToArray();
		// 90 status lines, one after each 30 frames, 2700 frames in all.
		for (int second = 1; second <= 90; second++)
		{
			for (int frame = 0; frame < 30; frame++)
			{
				// Hand colliders are set before each frame, so that frame's hit checks see the
				// Attack_able state the previous frame left behind.
				SwingHands();
				Engine.Frame();
			}
			Console.WriteLine($"{second,3}s  {Wave.text} | ammo {Ammo.text} | cash {Cash.text} | score{Score.text} | lv {Level.text} exp {Exp.text} | health {Health.text}{(Lost.activeSelf ? " | lost screen" : "")}");
		}
		// Find reaches the spawner only while it is active in the scene, and its wave is read
		// straight from the script.
		Console.WriteLine($"money {PlayerPrefs.GetInt("money")}, score {PlayerPrefs.GetInt("score")}, highscore {PlayerPrefs.GetInt("highscore")}, " +
			$"exp {PlayerPrefs.GetInt("exp")}, level {PlayerPrefs.GetInt("lv")}, wave {GameObject.Find("zombie spawn").GetComponent<Zombie_spawn>().wave}");
	}

	// Unity's animation: the attack clip swings the hands into reach while they can hit
	public static void SwingHands()
	{
		// The stub's FindGameObjectsWithTag returns only active scene objects, so the hands inside
		// zombie prefabs are left alone and only zombies in the scene are switched. Build creates
		// every hand box disabled.
		foreach (GameObject hand in GameObject.FindGameObjectsWithTag("hand"))
			hand.GetComponent<Collider>().enabled = hand.GetComponent<Hand_Hit>().Attack_able;
	}

	/// <summary>
	/// Controls sit eight to a row, 150 pixels apart, starting at (100, 100). For example slot1 is
	/// index 9, which gives 100 + 1 * 150 = 250 for both x and y. A name missing from Controls
	/// gives index -1. C# keeps the sign of %, so that becomes pixel (-50, 100), outside every
	/// control's box.
	/// </summary>
	public static Vector2 Pixel(int control) => new Vector2(100 + control % 8 * 150, 100 + control / 8 * 150);

	/// <summary>
	/// The stub's parent setter keeps the world position, so localPosition is assigned afterwards
	/// to place the object relative to its parent. With a null parent the object is a root and the
	/// position is in world space.
	/// </summary>
	public static GameObject Obj(string name, GameObject parent, Vector3 position, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = position;
		return go;
	}

	public static GameObject Prefab(string name, string tag = "Untagged") => Engine.Prefab(new GameObject(name) { tag = tag });

	/// <summary>
	/// The fields are set only after AddComponent returns. On an object already active in the
	/// scene, the stub's AddComponent calls Engine.AwakeHierarchy before these assignments, which
	/// is why Build keeps its scene inactive.
	/// </summary>
	public static T Add<T>(GameObject go, Action<T> fields = null) where T : Component
	{
		T c = go.AddComponent<T>();
		fields?.Invoke(c);
		return c;
	}

	public static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger = false)
		=> Add<BoxCollider>(go, b => { b.center = center; b.size = size; b.isTrigger = trigger; });

	/// <summary>
	/// Each HUD text gets its own root object outside the scene, so it is active before the scene
	/// wakes.
	/// </summary>
	public static Text Hud(string name) => Add<Text>(new GameObject(name));

	// inspector fields by name; what is left unset gets a placeholder: bones are parts of the zombie, other objects the blank effect
	public static void Wire(Component c, GameObject bone, params object[] fields)
	{
		// fields alternates names and values, so "z_health", 60 sets z_health to 60. A name that
		// is not a public instance field makes GetField return null and SetValue throw, and an odd
		// count reads past the array.
		for (int i = 0; i < fields.Length; i += 2) c.GetType().GetField((string)fields[i]).SetValue(c, fields[i + 1]);
		// Only fields still null at this point are filled, so values passed above stay. Value-type
		// fields are never null, and reference fields of other types, arrays included, stay null.
		foreach (FieldInfo f in c.GetType().GetFields())
		{
			if (f.GetValue(c) != null) continue;
			// The name test ignores case: any GameObject field whose name contains "bone" gets the
			// zombie's bone object, and every other GameObject field gets the shared Fx prefab.
			if (f.FieldType == typeof(GameObject)) f.SetValue(c, f.Name.ToLower().Contains("bone") ? bone : Fx);
			if (f.FieldType == typeof(Texture2D)) f.SetValue(c, Tex);
			if (f.FieldType == typeof(AudioClip)) f.SetValue(c, Clip);
		}
	}

	// a cut off head or body of kind 1-8, with the bones that its gore script finds in it by path
	public static GameObject Piece(int kind)
	{
		// parent moves down the chain, and each name in the path becomes a child of the one before
		// it.
		GameObject piece = Prefab("piece"), parent = piece;
		// For example, kind 4 gives zombie_04/Human_001/Bone/Bone_001/Bone_003, five objects
		// nested under piece. Kind 1 has no leading object, and any kind above 7 takes the last
		// path.
		string path = kind == 1 ? "Human_001/Bone/Bone_001/Bone_003" : kind <= 6 ? "zombie_0" + kind + "/Human_001/Bone/Bone_001/Bone_003"
			: kind == 7 ? "pedobear/Armature/Bone/Bone_001/Bone_010" : "drSatan/Armature/Bone/Bone_001/Bone_006";
		foreach (string name in path.Split('/')) parent = Obj(name, parent, Vector3.zero);
		return piece;
	}

	// a zombie of kind 1-8: walk and gore scripts, head and body to hit, hands that hurt, a skin to bleed on
	public static GameObject Zombie(int kind)
	{
		// The root is tagged by kind, for example zombie3. Head and body get that tag plus _head
		// or _body.
		GameObject root = Prefab("zombie" + kind, "zombie" + kind);
		float feet = kind == 3 || kind == 8 ? 2 : 0;	// their walk scripts keep them 2 below the ground
		// Every height below is raised by feet, so the controller centre is at 3 for kinds 3 and 8
		// and at 1 for the others.
		Add<CharacterController>(root, c => c.center = new Vector3(0, feet + 1, 0));
		Animator animator = Add<Animator>(root);
		Add<Gore_delete_rig>(root, g => { g.Colliderr = new SphereCollider[0]; g.Physic_Rig = new Rigidbody[0]; });
		GameObject head = Obj("head", root, new Vector3(0, feet + 1.75f, 0), "zombie" + kind + "_head");
		GameObject body = Obj("body", root, new Vector3(0, feet + 0.75f, 0), "zombie" + kind + "_body");
		// The hand stands 2.5 ahead. The 5-long box centred on it reaches from the zombie's origin
		// out to 5 along local z.
		GameObject hand = Obj("hand", root, new Vector3(0, feet + 1.2f, 2.5f), "hand");
		GameObject bone = Obj("Bone", root, new Vector3(0, feet + 1, 0));
		var skin = Add<SkinnedMeshRenderer>(Obj("skin", root, Vector3.zero), s => s.sharedMaterials = new Material[7]);
		Add<Send_to_parent>(head, s => s.Parent_zombie_part = root);
		Add<Send_to_parent>(body, s => s.Parent_zombie_part = root);
		// One piece serves as head, body and both burn versions.
		GameObject piece = Piece(kind);
		Add<Hand_Hit>(hand, h => { h.Blood_Flow = Fx; h.Schaden_Hand = 25; h.sound_HItted_player = Clip; });
		// Built disabled. SwingHands turns it on only while Hand_Hit reports Attack_able.
		Box(hand, Vector3.zero, new Vector3(0.4f, 0.4f, 5), true).enabled = false;
		// The head and body boxes are built inline as arguments, and all five decals share Tex.
		// Every GameObject, texture or sound field not named here falls to Wire's placeholders.
		Wire(root.AddComponent(Gores[kind - 1]), bone, "z_health", 60, "Reward_by_killing", 25, "score_by_killing", 10,
			"Zombie_skin_parts", skin, "Zombie_animator", animator, "Head_collider", Box(head, Vector3.zero, Vector3.one * 0.5f),
			"Body_collider", Box(body, Vector3.zero, new Vector3(0.8f, 1.5f, 0.6f)), "BLood_Decals", new[] { Tex, Tex, Tex, Tex, Tex },
			"Each_zombie_bone", new[] { bone }, "Head", piece, "Body", piece, "Head_burn", piece, "Body_burn", piece);
		// This gets the same Animator as the gore script, so both scripts drive the one Animator
		// on the root.
		Wire(root.AddComponent(Walks[kind - 1]), bone, "zombie_controller", animator, "Hands", new[] { hand },
			"CharakterJoints", new CharacterJoint[0], "Delay_till_attack_ready", 0.5f);
		return root;
	}

	// the voxel terrain along z and its chunk prefab of blocks, tagged "block", whose tops are the walking height
	public static VoxelTerrain Terrain(GameObject scene, GameObject player, int length)
	{
		// The box is centred 1 below the block and is 2 high, so it spans y -2 to 0 and the
		// block's own position is its top face.
		GameObject block = Prefab("block", "block");
		Box(block, new Vector3(0, -1, 0), new Vector3(2, 2, 2));
		Add<MeshRenderer>(block);
		GameObject chunk = Prefab("chunk");
		rebuildChuck builder = Add<rebuildChuck>(chunk);
		// Every public GameObject field of rebuildChuck gets this one prefab, so any block a chunk
		// builds is the same block.
		foreach (FieldInfo f in typeof(rebuildChuck).GetFields().Where(f => f.FieldType == typeof(GameObject))) f.SetValue(builder, block);
		// The terrain and its origin object both sit at the scene origin, with Breite_x and
		// Tiefe_y set to 6 and Länge_z set by the caller (Build passes 200).
		return Add<VoxelTerrain>(Obj("voxel", scene, Vector3.zero), v => { v.Start_origin_block = Obj("origin", scene, Vector3.zero); v.Chapter_detector = chunk;
			v.Player = v.Player_to_Path = player; v.Breite_x = 6; v.Länge_z = length; v.Tiefe_y = 6; v.Current_level = 1; });
	}

	public static void Build()
	{
		var scene = new GameObject("scene");
		scene.SetActive(false);	// loaded first, woken together
		Wave = Hud("wave"); Ammo = Hud("ammo"); Cash = Hud("cash"); Score = Hud("score"); Level = Hud("level"); Exp = Hud("exp"); Health = Hud("health");

		GameObject first = Obj("first start", scene, Vector3.zero);
		// place_defence looks the player up by the name Spieler. It starts at z 30, which is 30
		// and 64 short of the two spawns placed below.
		GameObject player = Obj("Spieler", scene, new Vector3(-2, 0, 30), "spieler");
		// Kept in the static field for Main's report, and starts inactive.
		GameObject lost = Lost = Obj("lost", scene, Vector3.zero);
		lost.SetActive(false);
		Add<First_start>(first, f => { f.Money_sign = player; f.controll_info = Obj("controls info", scene, Vector3.zero); });
		Add<LoadLevel>(lost, l => { l.player = player; l.Lost_gUi = lost; });

		// the player with the pistol (slot 1 = weapon 17) among the game's 44 weapons
		Add<CharacterController>(player, c => c.center = new Vector3(0, 1, 0));
		// reloadspeed starts at 1 on this Animator, which the 1911 and item_choose are also given.
		Animator animator = Add<Animator>(player, a => a.SetFloat("reloadspeed", 1));
		// Weapon i of 1 to 44 sits at index i - 1. Index 0 is the knife, and index 16 is the 1911,
		// the only weapon given a script.
		GameObject[] weapons = Enumerable.Range(1, 44).Select(i => Obj(i == 1 ? "knife" : i == 17 ? "1911" : "weapon" + i, player, new Vector3(0, 1.5f, 0.5f))).ToArray();
		GameObject bullet = Prefab("bullet");
		Box(bullet, Vector3.zero, new Vector3(0.1f, 0.1f, 1.5f), true);
		Add<bullet>(bullet, b => { b.Bullet_Speed = 1.5f; b.Blood_splatter = b.BLockHit_splatter = b.westeSplatter = Fx; b.BlockHit_sound = b.BulletHitFlesh = b.sound_hit_weste = Clip; });
		Add<weapon_1911>(weapons[16], w => { w.Weapon_animator = animator; w.Current_ammo_text = Ammo; w.Magazine_size = 17; w.Fire_rate = 1; w.Fire_spread = 2;
			w.Schaden = 25; w.Shoot_position = Obj("shoot position", weapons[16], Vector3.zero); w.weaponShoot_Posi = new Vector3(0, 0, 0.5f);
			w.MunitionType = "pistolammo"; w.ispistol = true; w.Shoot = w.Reload_sound = Clip; w.Bullet_obj = bullet; w.Shoot_particle = Fx; });

		// controls in front of the camera, where its touch rays reach them
		var cam = Add<Camera>(Obj("camera", scene, new Vector3(500, 0, -10)));
		// Each control goes at its pixel minus (640, 360), shifted by the camera's x of 500, so
		// pixel (640, 360) is straight ahead of the camera. For example, slot1's (250, 250) lands
		// at (110, -110, 0).
		GameObject[] controls = Controls.Select((tag, i) => Obj(tag, scene, new Vector3(500 + Pixel(i).x - 640, Pixel(i).y - 360, 0), tag)).ToArray();
		// Boxes are 100 wide and the controls are 150 apart, so neighbouring boxes never overlap.
		foreach (GameObject control in controls) Box(control, Vector3.zero, new Vector3(100, 100, 1));
		GameObject slotStatus = Obj("slot status", scene, Vector3.zero);
		Add<update_slot_status>(slotStatus, s => { s.slot1 = Hud("slot1"); s.slot2 = Hud("slot2"); s.slot3 = Hud("slot3"); s.slot4 = Hud("slot4");
			s.weaponArray = new string[44]; s.DefenceArray = new string[2]; s.player = player; });
		// Controls 9 to 12 are slot1 to slot4, so button i + 1 gets SlotNummer "i + 1".
		for (int i = 0; i < 4; i++)
		{
			string number = (i + 1).ToString();
			Add<Load_slot>(controls[9 + i], l => { l.SlotNummer = number; l.player = player; });
		}
		// Created with a RectTransform and parented under the still inactive scene, so it is not
		// woken here. Set_active_of on the inventory control gets it as its target.
		var panel = new GameObject("inventory panel", typeof(RectTransform));
		panel.transform.parent = scene.transform;
		panel.SetActive(false);
		// Index 8 is Close_inventory, which starts off. Index 7 is the inventory control.
		controls[8].SetActive(false);
		Add<Image>(controls[7]);
		Add<Set_active_of>(controls[7], s => { s.Targets_to_change = new[] { panel }; s.Close_inventory_gui = controls[8]; });
		// The order matters: Inputs below takes button i as the buyer for the ammo type at index
		// i.
		string[] ammoTypes = { "sniperammo", "m79ammo", "gasammo", "lawammo", "shotgunammo", "rilfammo", "pistolammo" };
		GameObject[] ammoButtons = ammoTypes.Select(a => Obj(a, scene, Vector3.zero)).ToArray();
		for (int i = 0; i < 7; i++)
		{
			string type = ammoTypes[i];
			Add<ammo_gas>(ammoButtons[i], a => { a.Ammo_type = type; a.Text_ammo_view = Hud(type); a.cash_sign = Cash; });
		}
		Add<Inputs>(player, p => { p.cam = cam; p.inventory = controls[7]; p.Lost = lost; p.slot1 = controls[9]; p.slot2 = controls[10];
			p.slot3 = controls[11]; p.slot4 = controls[12]; p.buy_ammo_sniper = ammoButtons[0]; p.buy_ammo_m79 = ammoButtons[1]; p.buy_ammo_gas = ammoButtons[2];
			p.buy_ammo_lawrocket = ammoButtons[3]; p.buy_ammo_shotgun = ammoButtons[4]; p.buy_ammo_rilf = ammoButtons[5]; p.buy_ammo_pistol = ammoButtons[6]; });
		// Entries are prefabs named by the weapon's object name plus ",1", or by the defence name
		// plus ",4", and inveotry_weapon_handeler is added with no fields set.
		GameObject InventoryEntry(string name)
		{
			GameObject entry = Prefab(name);
			Add<inveotry_weapon_handeler>(entry);
			return entry;
		}
		// weapon_inventory lines up with weapon_mesh one to one, each entry named after its mesh.
		// The five clothing fields share one empty array.
		Add<item_choose>(player, c => { c.Player = animator; c.weapon_mesh = weapons; c.Defence_mesh = new[] { Obj("landmine", player, Vector3.zero), Obj("spike_01", player, Vector3.zero) };
			c.weapon_inventory = weapons.Select(w => InventoryEntry(w.name + ",1")).ToArray(); c.Defence_inventory = new[] { InventoryEntry("landmine,4"), InventoryEntry("spike_01,4") };
			c.Berserker_Colliders = new GameObject[0]; c.Inventory = panel; c.Slot_update_ = slotStatus; c.KopfBedeckung_Mesh = c.Shoes_Mesh = c.Hose_Mesh = c.Oberteil_Mesh = c.Weste_Mesh = new GameObject[0]; });
		Add<playerWalk>(player, p => { p.Walk_speed = 0.1f; p.Health_gui = Health; p.Lost_gui = lost; });
		Add<exp>(player, e => { e.EXP_Gui = Exp; e.Level_Gui = Level; e.player_postion = player; e.lv_up_sound = Clip; });
		Add<getScore>(player, s => { s.ScoreGui = Score; s.HighScoreGui = Hud("highscore"); });
		Add<load_Cash_value>(player, l => l.Cash_sign = Cash);
		Add<Active_chuck>(player, a => a.AktivierungChuck_abstand = 30);

		Terrain(scene, player, 200);

		// the waves, a prefab for each zombie kind
		Add<Zombie_spawn>(Obj("zombie spawn", scene, Vector3.zero), z => { z.wave_gui = Wave; z.cam = cam.gameObject;
			// The spawns are at z 60 and 94, which is 30 and 64 ahead of the player's start at z
			// 30.
			z.spawn1 = Obj("spawn1", scene, new Vector3(-2, 0, 60)); z.spawn2 = Obj("spawn2", scene, new Vector3(-2, 0, 94));
			z.zombie_01 = Zombie(1); z.zombie_02 = Zombie(2); z.zombie_03 = Zombie(3); z.zombie_04 = Zombie(4);
			z.zombie_05 = Zombie(5); z.zombie_06 = Zombie(6); z.zombie_07 = Zombie(7); z.zombie_08 = Zombie(8); });

		// The prefabs and HUD texts are roots of their own, so they are not part of this wake-up.
		scene.SetActive(true);
	}
}
