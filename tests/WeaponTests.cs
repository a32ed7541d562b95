/*
 * Checks firing, reloading, bullet flight and damage to zombies built by the Scene and PlayScene
 * helpers. Time is stepped with Engine.Frame and Engine.Run, and input is pressed with Scene.Hold.
 * Reserve ammo sits in a PlayerPrefs key per gun, and objects are counted by tag. The damage
 * figures assume zombies start at 60 health, as the untouched zombie in the explosions test shows.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponTests
{
	/// <summary>
	/// Bullets are found by their "bullet" tag, so destroyed ones drop out of the result.
	/// </summary>
	static GameObject[] Shots() => GameObject.FindGameObjectsWithTag("bullet");

	// a prefab with a trigger, tagged by its name
	static GameObject Trigger(string name)
	{
		GameObject go = PlayScene.Prefab(name, name);
		PlayScene.Box(go, Vector3.zero, Vector3.one, true);
		return go;
	}

	[Fact]
	public void Guns_fire_while_held_and_reload_from_the_ammo()
	{
		Scene.Fresh();
		PlayerPrefs.SetInt("pistolammo", 12);
		PlayerPrefs.SetInt("m79ammo", 3);
		GameObject player = Scene.Player(Vector3.zero);
		var pistol = Scene.Gun<weapon_1911>(player, "pistolammo", Scene.Bullet(), "Magazine_size", 5, "Fire_rate", 0.5f, "Fire_spread", 2f, "Schaden", 30);
		Scene.Wake();

		Scene.Hold("hitunten");
		// At a 0.5 s fire rate, 1.1 s of holding fires near 0, 0.5 and 1.0 s. That is three shots,
		// leaving 5 − 3 = 2 rounds with 12 still in reserve.
		Engine.Run(1.1f);
		Assert.Equal(2, pistol.Magazine);
		Assert.Equal(3, Shots().Length);
		Assert.All(Shots(), b => Assert.Equal(30, b.GetComponent<bullet>().Damage));
		// Every bullet starts more than 1.5 ahead of the player, who stands at the origin.
		Assert.True(Shots().All(b => b.transform.position.z > 1.5f));
		Assert.Equal("2 / 12", pistol.Current_ammo_text.text);

		Scene.Hold("reload");
		Engine.Run(1.1f);
		Assert.Equal(5, pistol.Magazine);
		// The reload takes only the 3 missing rounds: 12 − 3 = 9.
		Assert.Equal(9, PlayerPrefs.GetInt("pistolammo"));
		Assert.Equal("5 / 9", pistol.Current_ammo_text.text);

		// tapping fast does not beat the fire rate
		for (int frame = 0; frame < 12; frame++)
		{
			if (frame % 2 == 0) Scene.Hold("hitunten"); else Scene.Hold();
			Engine.Frame();
		}
		// Only one shot fires, 5 → 4, because releasing and pressing again does not cut short the
		// wait between shots.
		Assert.Equal(4, pistol.Magazine);

		// the grenade launcher works as the law: one grenade, and its ammo in the inventory's refresh
		Scene.Hold();
		// The pistol is switched off so that only the m79 reacts to the next press.
		pistol.gameObject.SetActive(false);
		GameObject grenade = Trigger("grenade");
		grenade.AddComponent<grenade>().Hit_explosion = PlayScene.Fx;
		var m79 = Scene.Gun<m79>(player, "m79ammo", grenade, "Magazine_size", 1);
		var refresh = Scene.Obj("refresh").Add<Update_ammo_status_on_weapons>(u => u.WeaponScripts = new[] { m79.gameObject });
		Engine.Frame();
		Scene.Hold("hitunten");
		Engine.Frame();
		Assert.Equal(0, m79.Magazine);
		Assert.Single(GameObject.FindGameObjectsWithTag("grenade"));
		PlayerPrefs.SetInt("m79ammo", 2);
		// The refresh reads the reserve again for each listed weapon, so the text shows the new 2
		// with no shot or reload.
		refresh.UpdateAmmoStatus();
		Assert.Equal("0 / 2", m79.Current_ammo_text.text);

		// the other guns fire from their magazines too
		Fires(p => Scene.Gun<k98>(p, "sniperammo", Scene.Bullet(), "Magazine_size", 5, "Schaden", 50));
		Fires(p => Scene.Gun<ksg>(p, "shotgunammo", Scene.Bullet(), "Magazine_size", 5, "Schaden", 50));
		Fires(p => Scene.Gun<usas>(p, "gasammo", Scene.Bullet(), "Magazine_size", 5, "Schaden", 50, "Anzahl_schüsse", 3));
		Fires(p => Scene.Gun<flameThrower>(p, "gasammo", Scene.Bullet(), "Magazine_size", 5));
		Fires(p => Scene.Gun<law>(p, "lawammo", Scene.Bullet(), "Magazine_size", 5));
	}

	static void Fires(System.Func<GameObject, MonoBehaviour> gunOf)
	{
		Scene.Fresh();
		MonoBehaviour gun = gunOf(Scene.Player(Vector3.zero));
		Scene.Wake();
		Scene.Hold("hitunten");
		Engine.Frame();
		// gunOf returns a MonoBehaviour, so Magazine is read by name through reflection, and every
		// gun passed in needs a public field with that name. One frame of fire takes the magazine
		// from 5 to 4.
		Assert.Equal(4, gun.GetType().GetField("Magazine").GetValue(gun));
		Assert.NotEmpty(Shots());
	}

	[Fact]
	public void Reloading_with_less_ammo_than_a_magazine_takes_what_is_left()
	{
		Scene.Fresh();
		PlayerPrefs.SetInt("pistolammo", 1);
		GameObject player = Scene.Player(Vector3.zero);
		var pistol = Scene.Gun<weapon_1911>(player, "pistolammo", Scene.Bullet(), "Magazine_size", 5, "Fire_rate", 0.5f, "Schaden", 30);
		Scene.Wake();
		Scene.Hold("hitunten");
		Engine.Run(0.6f);
		// Two shots fit into 0.6 s at a 0.5 s rate, leaving 3 of 5.
		Assert.Equal(3, pistol.Magazine);

		Scene.Hold("reload");
		Engine.Run(1.1f);
		// Only 1 round is in reserve, so the magazine reaches 4, not 5, and the key drops to 0.
		Assert.Equal(4, pistol.Magazine);
		Assert.Equal(0, PlayerPrefs.GetInt("pistolammo"));

		// the auto shotgun and the rocket launcher fill up from the ammo by their magazine's size
		foreach (int ammo in new[] { 30, 3 })
		{
			Scene.Fresh();
			PlayerPrefs.SetInt("gasammo", ammo);
			PlayerPrefs.SetInt("lawammo", ammo);
			player = Scene.Player(Vector3.zero);
			var usas = Scene.Gun<usas>(player, "gasammo", Scene.Bullet(), "Magazine_size", 5, "Fire_rate", 0.5f, "Schaden", 30, "Anzahl_schüsse", 1);
			var law = Scene.Gun<law>(player, "lawammo", Scene.Bullet(), "Magazine_size", 5, "Fire_rate", 0.5f);
			Scene.Wake();
			Scene.Hold("hitunten");
			Engine.Run(0.6f);
			Assert.Equal((3, 3), (usas.Magazine, law.Magazine));
			Scene.Hold("reload");
			Engine.Run(1.1f);
			// The two shots leave 3 in each gun. With 30 in reserve the reload puts 2 in, giving 5
			// with 28 left; with 3 in reserve it also gives 5, with 1 left.
			int full = System.Math.Min(5, ammo + 3);
			Assert.Equal((full, ammo + 3 - full), (usas.Magazine, PlayerPrefs.GetInt("gasammo")));
			Assert.Equal((full, ammo + 3 - full), (law.Magazine, PlayerPrefs.GetInt("lawammo")));
		}
	}

	[Fact]
	public void A_knife_swing_hurts_the_zombie_part_it_touches()
	{
		Scene.Fresh();
		GameObject player = Scene.World(out Zombie_spawn spawner);
		GameObject blade = PlayScene.Obj("blade", player, new Vector3(0, 1, 1));
		PlayScene.Box(blade, Vector3.zero, Vector3.one * 0.5f, true);
		BerserkerDmg damage = blade.Add<BerserkerDmg>(b => PlayScene.Wire(b, null, "schaden", 40));
		var knife = PlayScene.Obj("knife", player, Vector3.zero).Add<fatblade>(f => PlayScene.Wire(f, null, "ammoGui", Scene.Text(), "Munition_Cout", Scene.Text(),
			"Player_animator", player.Add<Animator>(), "BerserkerDmgScript", blade));
		Scene.Wake();
		zombie01_gore zombie = Scene.Zombie(Scene.Ground(30), spawner);
		Engine.Frame();
		Assert.False(damage.Attacking);

		Scene.Hold("hitunten");
		Engine.Frame();
		Assert.True(damage.Attacking);
		// The swing sets the animator integer "knife" to 3 on the same frame the blade starts
		// dealing damage.
		Assert.Equal(3, player.GetComponent<Animator>().GetInteger("knife"));
		blade.transform.position = zombie.transform.position + new Vector3(0, 0.75f, 0);
		Engine.Frame();
		// A body touch takes the blade's 40 from 60, leaving 20.
		Assert.Equal(20, zombie.z_health);

		// the head comes off: the cut piece's bone now sits in the zombie
		blade.transform.position = zombie.transform.position + new Vector3(0, 1.75f, 0);
		Engine.Frame();
		// The head takes the same plain 40, 20 − 40 = −20, with no doubling.
		Assert.Equal(-20, zombie.z_health);
		Assert.Contains("Bone_003", zombie.Bone_Head_Spawn_on_zombie.transform.Cast<Transform>().Select(t => t.name));
	}

	[Fact]
	public void A_bullet_flies_into_a_zombie_and_hurts_it()
	{
		zombie01_gore zombie = Scene.StandingZombie(40);
		GameObject shot = Object.Instantiate(Scene.Bullet(), zombie.transform.position + new Vector3(0, 1, -10), Quaternion.identity);
		shot.GetComponent<bullet>().Damage = 20;
		Engine.Frame();
		// In its first frame the bullet covers 1.5 units, from 10 in front of the zombie to 8.5.
		Assert.Equal(zombie.transform.position.z - 8.5f, shot.transform.position.z, 3);

		Engine.Run(0.5f);
		Assert.Equal(40, zombie.z_health);
		// Hitting the zombie destroys the bullet; Unity's overloaded == reports a destroyed object
		// as null.
		Assert.True(shot == null);

		// one that kills the zombie in front goes on into the next with what is left
		var front = Object.Instantiate(PlayScene.Zombie(5), Scene.Ground(35), Quaternion.identity).GetComponent<zombie5_gore>();
		front.zombie_spawn = zombie.zombie_spawn;
		front.GetComponent<zombie5_walk>().enabled = false;
		Engine.Frame();
		Object.Instantiate(Scene.Bullet(), zombie.transform.position + new Vector3(0, 1, -10), Quaternion.identity).GetComponent<bullet>().Damage = 80;
		Engine.Run(0.5f);
		// The 80 shot takes the front zombie from 60 to −20 and carries the remaining 20 into the
		// next one: 40 − 20 = 20.
		Assert.Equal((-20, 20), (front.z_health, zombie.z_health));

		// one that hits nothing is gone after 5 s
		shot = Object.Instantiate(Scene.Bullet(), new Vector3(-2, 30, 0), Quaternion.identity);
		shot.GetComponent<bullet>().Damage = 20;
		Engine.Run(4.9f);
		// The bullet is alive at 4.9 s and gone by 5.1 s, so its lifetime ends between the two.
		Assert.True(shot != null);
		Engine.Run(0.2f);
		Assert.True(shot == null);
	}

	[Fact]
	public void Bullets_count_head_hits_double_are_stopped_by_vests_and_blocks()
	{
		zombie01_gore zombie = Scene.StandingZombie(40);
		void Shoot(float height, float damage)
		{
			Object.Instantiate(Scene.Bullet(), zombie.transform.position + new Vector3(0, height, -6), Quaternion.identity).GetComponent<bullet>().Damage = damage;
			Engine.Run(0.3f);
		}
		Shoot(1.75f, 10);
		// A head shot of 10 counts 20, so 60 → 40; the body shot below counts a plain 10.
		Assert.Equal(40, zombie.z_health);
		Shoot(1, 10);
		Assert.Equal(30, zombie.z_health);

		// the vest wears down, then breaks and lets the rest through
		GameObject vest = PlayScene.Obj("vest", zombie.gameObject, new Vector3(0, 1, -3), "weste");
		PlayScene.Box(vest, Vector3.zero, Vector3.one);
		ProtectVest protect = vest.Add<ProtectVest>(p => p.Protection = 15);
		Shoot(1, 10);
		// While its protection lasts, the vest absorbs the whole 10: 15 → 5, and the zombie is
		// untouched. The next 10 uses the last 5, breaks the vest and lets the other 5 through: 30
		// → 25.
		Assert.Equal(5, protect.Protection);
		Assert.Equal(30, zombie.z_health);
		Shoot(1, 10);
		Assert.True(vest == null);
		Assert.Equal(25, zombie.z_health);
		Shoot(1, 10);
		Assert.Equal(15, zombie.z_health);

		// a block stops the bullet
		GameObject block = Scene.Obj("wall", zombie.transform.position + new Vector3(0, 1, -3), "block");
		PlayScene.Box(block, Vector3.zero, Vector3.one);
		Shoot(1, 10);
		// An object tagged "block" between the shooter and the zombie takes the shot, so there is
		// no damage and no bullet left.
		Assert.Equal(15, zombie.z_health);
		Assert.Empty(GameObject.FindGameObjectsWithTag("bullet"));
	}

	[Fact]
	public void Explosions_fire_and_spikes_hurt_the_zombies()
	{
		Scene.Fresh();
		Scene.World(out Zombie_spawn spawner);
		Scene.Wake();
		Engine.Run(0.3f);
		zombie01_gore near = Scene.Zombie(Scene.Ground(24), spawner), far = Scene.Zombie(Scene.Ground(38), spawner);
		Vector3 body = new Vector3(0, 0.75f, 0);
		GameObject grenade = Trigger("grenade");
		grenade.AddComponent<grenade>().Hit_explosion = PlayScene.Fx;
		grenade.GetComponent<grenade>().damage = 30;
		// into the block beside the near zombie
		Object.Instantiate(grenade, near.transform.position + new Vector3(-2, -1, -2), Quaternion.identity);
		Engine.Frame();
		// The 30 grenade takes the near zombie from 60 to 30; the far zombie, 14 further on, keeps
		// all 60.
		Assert.Equal((30, 60), (near.z_health, far.z_health));
		Engine.Run(0.2f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("grenade"));

		// a land mine goes off under a zombie and hurts all within 10
		GameObject mine = Trigger("mine");
		PlayScene.Wire(mine.AddComponent<land_mine>(), null, "damage", 5);
		Object.Instantiate(mine, far.transform.position + body + new Vector3(0, 0, 9), Quaternion.identity);
		Engine.Frame();
		// A mine 9 ahead of the far zombie and not touching it does nothing.
		Assert.Equal((30, 60), (near.z_health, far.z_health));
		Object.Instantiate(mine, far.transform.position + body, Quaternion.identity);
		Engine.Frame();
		// A mine placed on the zombie deals 5 (60 → 55) and spares the near zombie 14 away.
		Assert.Equal((30, 55), (near.z_health, far.z_health));
		Engine.Frame();
		// Only the untouched mine remains after the one that went off is removed.
		Assert.Single(GameObject.FindGameObjectsWithTag("mine"));

		// spikes hurt once and are used up
		GameObject spikes = Trigger("spikes");
		PlayScene.Wire(spikes.AddComponent<spikes_impact>(), null, "damage", 15, "spike_live_cout", 1);
		spikes.AddComponent<MeshRenderer>();
		Object.Instantiate(spikes, far.transform.position + body, Quaternion.identity);
		Engine.Run(0.1f);
		// The spikes deal 15, 55 → 40, and with spike_live_cout at 1 they are then used up.
		Assert.Equal(40, far.z_health);
		Assert.Empty(GameObject.FindGameObjectsWithTag("spikes"));

		// the flame sets a zombie alight: 10 a touch, 25 every 2 s after
		GameObject flame = Trigger("flame");
		flame.AddComponent<ChangeFlame>().FlameProcess = Enumerable.Repeat(PlayScene.Tex, 6).ToArray();
		flame.GetComponent<ChangeFlame>().FireMaterial = flame.AddComponent<MeshRenderer>();
		Object.Instantiate(flame, near.transform.position + new Vector3(0, 0.25f, 0), Quaternion.identity);	// it rises 0.5 a frame
		Engine.Frame();
		// The touch deals 10, 30 → 20, and the zombie's third material now shows the flame
		// texture.
		Assert.Equal(20, near.z_health);
		Assert.Same(PlayScene.Tex, near.Zombie_skin_parts.materials[2].mainTexture);
		Engine.Run(2.1f);
		Assert.Equal(20 - 10 - 25, near.z_health);	// rising, it touches the head too
		// A burning zombie loses its zombie_01_walk component; comparing with == null catches the
		// destroyed component.
		Assert.True(near.GetComponent<zombie_01_walk>() == null);

		// a grenade that touches head and body at once goes off once
		Object.Instantiate(grenade, far.transform.position + new Vector3(0, 1.5f, 0), Quaternion.identity);
		Engine.Frame();
		// 40 − 30 = 10: the 30 damage lands only once, although head and body both touch.
		Assert.Equal(10, far.z_health);
	}

	[Fact]
	public void Defence_items_are_put_down_one_a_press()
	{
		Scene.Fresh();
		PlayerPrefs.SetInt("landmineammo", 2);
		GameObject player = Scene.Player(new Vector3(0, 0, 5));
		GameObject mine = Trigger("mine");
		mine.AddComponent<land_mine>();
		place_defence hand = PlayScene.Obj("landmine", player, Vector3.zero).Add<place_defence>(p => { p.Defence_obj = mine; p.Current_ammo_text = Scene.Text(); });
		Scene.Wake();
		Engine.Frame();
		// The text shows the reserve count, 2 mines.
		Assert.Equal("2", hand.Current_ammo_text.text);

		Scene.Hold("hitunten");
		Engine.Run(0.5f);
		// Holding for 0.5 s places only one mine, at the player's own position.
		Assert.Single(GameObject.FindGameObjectsWithTag("mine"));
		Assert.Equal(new Vector3(0, 0, 5), GameObject.FindGameObjectsWithTag("mine")[0].transform.position);
		Assert.Equal("1", hand.Current_ammo_text.text);
		// Each pass releases and then presses again. The first press uses the last mine and the
		// second finds none left, so only two mines exist.
		for (int press = 0; press < 2; press++)
		{
			Scene.Hold();
			Engine.Frame();
			Scene.Hold("hitunten");
			Engine.Frame();
		}
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("mine").Length);
		Assert.Equal(0, PlayerPrefs.GetInt("landmineammo"));
		Assert.Equal("0", hand.Current_ammo_text.text);
	}
}
