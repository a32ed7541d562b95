/*
 * xUnit tests that drive the player through simulated touches. Scene.Hold puts fingers on named
 * on-screen controls, Engine.Frame or Engine.Run advances the game, and the asserts read Inputs
 * flags, item_choose state, PlayerPrefs and UI texts. The first test covers input flags, slot
 * switching, the inventory panel and the menu control. The second covers walking, ducking, jumping
 * on the terrain and health lost to a hand. The third covers the inventory built from owned items
 * and the slots it fills.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
	/// <summary>
	/// Seven ammo buttons, all counting pistolammo. They are assigned below in order, so index 6 is
	/// buy_ammo_pistol, whose text the inventory check reads.
	/// </summary>
	static ammo_gas[] AmmoButtons() => Enumerable.Range(0, 7).Select(i =>
		Scene.Obj("ammo" + i).Add<ammo_gas>(a => { a.Ammo_type = "pistolammo"; a.Text_ammo_view = Scene.Text(); })).ToArray();

	[Fact]
	public void Touches_move_aim_shoot_switch_slots_and_open_the_inventory()
	{
		Scene.Fresh();
		PlayerPrefs.SetInt("slot2", 20);
		GameObject player = Scene.Player(Vector3.zero);
		item_choose hands = Scene.Hands(player, false);
		Inputs inputs = player.GetComponent<Inputs>();
		GameObject panel = hands.Inventory, inventory = Scene.Child("inventory"), close = Scene.Child("Close_inventory");
		// Both start hidden so that opening the inventory has something to show.
		panel.SetActive(false);
		close.SetActive(false);
		inventory.Add<Image>();
		inventory.Add<Set_active_of>(s => { s.Targets_to_change = new[] { panel }; s.Close_inventory_gui = close; });
		ammo_gas[] ammo = AmmoButtons();
		GameObject lost = Scene.Obj("lost");
		lost.Add<LoadLevel>();
		inputs.inventory = inventory;
		inputs.Lost = lost;
		(inputs.buy_ammo_sniper, inputs.buy_ammo_m79, inputs.buy_ammo_gas, inputs.buy_ammo_lawrocket, inputs.buy_ammo_shotgun, inputs.buy_ammo_rilf, inputs.buy_ammo_pistol)
			= (ammo[0].gameObject, ammo[1].gameObject, ammo[2].gameObject, ammo[3].gameObject, ammo[4].gameObject, ammo[5].gameObject, ammo[6].gameObject);
		inputs.slot2 = Scene.Child("slot2");
		inputs.slot2.Add<Load_slot>(l => { l.SlotNummer = "2"; l.player = player; });
		Scene.Wake();

		Scene.Hold("rechts", "hitoben");
		Engine.Frame();
		// Two held controls set both of their flags. Holding hitoben shoots while aiming, and the
		// next frame shows that hitunten shoots with Input_Idle instead of Input_Aim.
		Assert.True(inputs.Input_d && inputs.Input_Aim && inputs.Input_Shoot && !inputs.Input_Idle && !inputs.Input_a);
		Scene.Hold("oben", "unten", "links", "reload", "hitunten");
		Engine.Frame();
		Assert.True(inputs.Input_W && inputs.Input_s && inputs.Input_a && inputs.Input_reload && inputs.Input_Shoot && inputs.Input_Idle && !inputs.Input_Aim && !inputs.Input_d);
		Scene.Hold();
		Engine.Frame();
		// An empty Hold lifts every finger, so each flag held before drops back to false.
		Assert.False(inputs.Input_W || inputs.Input_Shoot || inputs.Input_reload);

		Scene.Hold("slot2");
		Engine.Frame();
		// slot2 holds ID 20. The Hands helper builds weapons with 1-based IDs into a 0-based
		// weapon_mesh, so ID 20 is index 19.
		Assert.Equal(20, hands.Weapon_ID);
		Assert.True(hands.weapon_mesh[19].activeSelf);

		PlayerPrefs.SetInt("pistolammo", 40);
		Scene.Hold("inventory");
		Engine.Frame();
		Assert.True(panel.activeSelf && close.activeSelf);
		// The 40 stored just before the tap appears in the pistol button's text.
		Assert.Equal("40", ammo[6].Text_ammo_view.text);
		Scene.Hold("Close_inventory");
		Engine.Frame();
		Assert.False(panel.activeSelf || close.activeSelf);

		// the close button where the inventory button was: a finger held there opens it once, the next tap closes it
		close.transform.position = inventory.transform.position;
		Scene.Hold("inventory");
		// The same finger stays for four frames, so only its first frame is TouchPhase.Began. The
		// panel opens once, and the close button now lying under the finger does not close it
		// again.
		for (int frame = 0; frame < 4; frame++) Engine.Frame();
		Assert.True(panel.activeSelf);
		Scene.Hold();
		Engine.Frame();
		// After one frame with no finger, the next touch counts as Began again and reaches the
		// close button.
		Scene.Hold("inventory");
		Engine.Frame();
		Assert.False(panel.activeSelf);

		Scene.Hold("menu");
		Engine.Frame();
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void The_player_walks_ducks_jumps_and_loses_its_health()
	{
		Scene.Fresh();
		GameObject player = Scene.World(out _);
		VoxelTerrain terrain = Scene.Child("voxel").GetComponent<VoxelTerrain>();
		GameObject lost = Scene.Obj("lost");
		lost.SetActive(false);
		playerWalk walk = player.Add<playerWalk>(p => { p.Walk_speed = 0.1f; p.Health_gui = Scene.Text(); p.Lost_gui = lost; });
		GameObject hand = Scene.Obj("hand", new Vector3(-2, 1, 30));
		PlayScene.Box(hand, Vector3.zero, Vector3.one, true);
		hand.Add<Hand_Hit>(h => { h.Attack_able = true; h.Schaden_Hand = 200; h.Blood_Flow = PlayScene.Fx; });
		Scene.Wake();

		Scene.Hold("rechts");
		Engine.Run(1);
		// With no walk-speed skill stored, 30 frames at 0.1 per frame carry the player from z 20
		// to 23.
		Assert.Equal(23, player.transform.position.z, 1);
		Assert.Equal(0, player.transform.eulerAngles.y, 1);
		float ground = terrain.Terrain_high[walk.current_walk_step];
		Assert.Equal(ground, player.transform.position.y);
		Scene.Hold("links", "unten");
		Engine.Frame();
		Assert.Equal(180, player.transform.eulerAngles.y, 1);
		Assert.True(playerWalk.duck);
		Scene.Hold("oben");
		Engine.Frame();
		Assert.False(playerWalk.duck);
		// Releasing unten clears duck, and oben starts a jump that puts y at the column height
		// plus 2.4.
		Assert.Equal(ground + 2.4f, player.transform.position.y, 3);
		Scene.Hold();
		// Half a second is 15 frames, more than the 10 a jump lasts, so the player is back on the
		// ground.
		Engine.Run(0.5f);
		Assert.Equal(ground, player.transform.position.y);

		// a hand that hits twice takes the health and shows the lost screen
		Assert.Equal("350", walk.Health_gui.text);
		hand.transform.position = player.transform.position;
		Engine.Frame();
		// 350 health minus the hand's 200 leaves 150, still above 0, so the lost screen stays
		// hidden.
		Assert.Equal("150", walk.Health_gui.text);
		Assert.False(lost.activeSelf);
		// Moving the hand off and back creates a new overlap, because OnTriggerEnter only comes
		// when contact begins. The second hit gives 150 - 200 = -50, which is below 1, so Lost_gui
		// turns on.
		hand.transform.position += new Vector3(0, 10, 0);
		Engine.Frame();
		hand.transform.position = player.transform.position;
		Engine.Frame();
		Assert.Equal(-50, walk.Health);
		Assert.True(lost.activeSelf);
	}

	[Fact]
	public void Inventory_lists_owned_items_and_fills_the_slots()
	{
		Scene.Fresh();
		PlayerPrefs.SetInt("slot1", 17);
		PlayerPrefs.SetInt("slot2", -1);
		PlayerPrefs.SetInt("slot3", -1);
		PlayerPrefs.SetInt("slot4", -1);
		PlayerPrefs.SetInt("1911", 1);
		PlayerPrefs.SetInt("weapon20", 1);
		PlayerPrefs.SetInt("landmine", 1);
		PlayerPrefs.SetInt("landmineammo", 3);
		PlayerPrefs.SetInt("pistolammo", 30);
		PlayerPrefs.SetInt("Weste_ID", 0);
		PlayerPrefs.SetInt("KopfBedeckung_ID", -1);
		GameObject player = Scene.Player(Vector3.zero);
		var pistol = Scene.Gun<weapon_1911>(player, "pistolammo", Scene.Bullet(), "Magazine_size", 7);
		item_choose hands = Scene.Hands(player);
		// The pistol takes index 16, the slot for ID 17, which slot1 holds.
		hands.weapon_mesh[16] = pistol.gameObject;
		pistol.name = "1911";
		hands.Defence_mesh[0].Add<place_defence>(p => { p.Defence_obj = PlayScene.Fx; p.Current_ammo_text = Scene.Text(); });
		update_slot_status slots = hands.Slot_update_.GetComponent<update_slot_status>();
		GameObject slot1 = Scene.Obj("slot 1");
		slot1.Add<Load_slot>(l => { l.SlotNummer = "1"; l.player = player; });
		var refresh = Scene.Obj("refresh").Add<Update_ammo_status_on_weapons>(u => u.WeaponScripts = hands.weapon_mesh);
		Scene.Wake();
		Engine.Frame();

		Assert.True(hands.Weste_Mesh[0].activeSelf && !hands.Weste_Mesh[1].activeSelf && !hands.KopfBedeckung_Mesh[0].activeSelf);
		Assert.True(pistol.gameObject.activeSelf);
		Assert.Equal("1911", slots.slot1.text);
		// Each entry is named by its array index and its prefab's name, and only items whose
		// PlayerPrefs key is 1 appear. So spike_01 and the unowned weapons are missing.
		Assert.Equal(new[] { "16,1911,1", "19,weapon20,1", "0,landmine,4" }, hands.Inventory.transform.Cast<Transform>().Select(t => t.name));
		Assert.Equal(144, ((RectTransform)hands.Inventory.transform).sizeDelta.y);

		var entries = hands.Inventory.transform.Cast<Transform>().Select(t => t.GetComponent<inveotry_weapon_handeler>()).ToArray();
		// Choosing weapon20 stores its ID, index 19 + 1 = 20, in slot1, shows its mesh and hides
		// the pistol.
		entries[1].Use_seltected_weapon();
		Assert.Equal(20, PlayerPrefs.GetInt("slot1"));
		Assert.True(hands.weapon_mesh[19].activeSelf && !pistol.gameObject.activeSelf);
		Assert.Equal("weapon20", slots.slot1.text);

		entries[2].use_selected_defence();
		// The landmine is stored in slot4 as 1, its index 0 plus 1. Its place_defence text then
		// shows the 3 stored as landmineammo.
		Assert.Equal(1, PlayerPrefs.GetInt("slot4"));
		Assert.True(hands.Defence_mesh[0].activeSelf && !hands.weapon_mesh[19].activeSelf);
		Assert.Equal("landmine", slots.slot4.text);
		Assert.Equal("3", hands.Defence_mesh[0].GetComponent<place_defence>().Current_ammo_text.text);

		entries[0].Use_seltected_weapon();
		PlayerPrefs.SetInt("pistolammo", 12);
		refresh.UpdateAmmoStatus();
		// The pistol's magazine of 7 is shown against the 12 pistolammo stored just before.
		Assert.Equal("7 / 12", pistol.Current_ammo_text.text);
		PlayerPrefs.SetInt("slot1", 20);
		// change_Slot rereads slot1 from PlayerPrefs, so after setting 20 it shows the mesh at
		// index 19.
		slot1.GetComponent<Load_slot>().change_Slot();
		Assert.True(hands.weapon_mesh[19].activeSelf);
	}
}
