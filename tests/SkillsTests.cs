/*
 * Checks the skill screen and the effect of bought skills, using the same PlayerPrefs keys for
 * both. The first test spends points one at a time and checks the keys and texts. The second seeds
 * the skill keys as percentages and checks that guns and player start with scaled values. It also
 * checks that guns created after start-up get the same scaling.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SkillsTests
{
	[Fact]
	public void A_point_buys_one_percent_of_each_skill()
	{
		Scene.Fresh();
		// Six points pay for exactly the six purchases below, one point each, so "point" ends at
		// 0.
		PlayerPrefs.SetInt("point", 6);
		PlayerPrefs.SetInt("health", 4);
		Get_skills skills = Scene.Obj("skills").Add<Get_skills>(g => { g.Points_Gui = Scene.Text(); g.FirerateGui = Scene.Text(); g.WalkSpeedGui = Scene.Text();
			g.MagazineSizeGui = Scene.Text(); g.FireSpreadGui = Scene.Text(); g.ReloadSpeedGui = Scene.Text(); g.HealthGui = Scene.Text(); });
		Scene.Wake();
		Engine.Frame();
		Assert.Equal(" 6", skills.Points_Gui.text);
		Assert.Equal("4 %", skills.HealthGui.text);

		skills.Skills_FireRate();
		skills.Skills_walkSpeed();
		skills.Skills_MagazinSize();
		skills.Skills_FireSpread();
		skills.Skills_reloadspeed();
		skills.Skills_Health();

		foreach (string key in new[] { "firerate", "walkspeed", "magazinesize", "firespread", "reloadspeed" })
			Assert.Equal(1, PlayerPrefs.GetInt(key));
		// Health is raised from its seeded 4, not from 0.
		Assert.Equal(5, PlayerPrefs.GetInt("health"));
		Assert.Equal(0, PlayerPrefs.GetInt("point"));
		Assert.Equal(" 0", skills.Points_Gui.text);
		Assert.Equal("1 %", skills.MagazineSizeGui.text);
		Assert.Equal("5 %", skills.HealthGui.text);

		// with no points nothing changes
		skills.Skills_FireRate();
		skills.Skills_Health();
		// Without points, neither the key nor its text changes.
		Assert.Equal(1, PlayerPrefs.GetInt("firerate"));
		Assert.Equal(5, PlayerPrefs.GetInt("health"));
		Assert.Equal("1 %", skills.FirerateGui.text);
	}

	[Fact]
	public void Skills_take_effect_on_the_weapons_and_the_player()
	{
		Scene.Fresh();
		// Each key is a percentage: magazine 10 × 1.5 = 15, fire rate 1 × (1 − 0.2) = 0.8, spread
		// 2 × 0.5 = 1, walk 0.1 × 1.5 = 0.15, reload speed 1 + 0.4 = 1.4 and health 350 × 1.1 =
		// 385.
		PlayerPrefs.SetInt("magazinesize", 50);
		PlayerPrefs.SetInt("firerate", 20);
		PlayerPrefs.SetInt("firespread", 50);
		PlayerPrefs.SetInt("reloadspeed", 40);
		PlayerPrefs.SetInt("walkspeed", 50);
		PlayerPrefs.SetInt("health", 10);
		PlayerPrefs.SetInt("pistolammo", 20);
		PlayerPrefs.SetInt("gasammo", 20);
		GameObject player = Scene.World(out _);
		var pistol = Scene.Gun<weapon_1911>(player, "pistolammo", Scene.Bullet(), "Magazine_size", 10, "Fire_rate", 1f, "Fire_spread", 2f);
		var usas = Scene.Gun<usas>(player, "gasammo", Scene.Bullet(), "Magazine_size", 10, "Fire_rate", 1f, "Fire_spread", 2f, "animator_Speed", 1f);
		var walk = player.Add<playerWalk>(p => { p.Walk_speed = 0.1f; p.Health_gui = Scene.Text(); p.Lost_gui = Scene.Obj("lost"); });
		Scene.Wake();
		Engine.Frame();

		Assert.Equal(15, pistol.Magazine_size);
		Assert.Equal(0.8f, pistol.Fire_rate, 4);
		Assert.Equal(1f, pistol.Fire_spread, 4);
		Assert.Equal(1.4f, player.GetComponent<Animator>().GetFloat("reloadspeed"), 4);
		Assert.Equal(15, usas.Magazine_size);
		Assert.Equal(0.8f, usas.Fire_rate, 4);
		Assert.Equal(1f, usas.Fire_spread, 4);
		Assert.Equal(0.15f, walk.Walk_speed, 4);
		Assert.Equal(385, walk.Health);
		Assert.Equal("385", walk.Health_gui.text);

		// the reload is 40 % faster: 1 s of reload sound in 1 / 1.4 s
		Scene.Hold("hitunten");
		// Firing first leaves the magazines something to refill. The 0.8 s run below is just over
		// 1 / 1.4 ≈ 0.714 s.
		Engine.Frame();
		Scene.Hold("reload");
		Engine.Frame();
		Assert.Equal(1.4f, player.GetComponent<Animator>().GetFloat("reloadspeed"), 4);
		Engine.Run(0.8f);
		Assert.Equal((15, 15), (pistol.Magazine, usas.Magazine));

		// the bought fire rate stays when more guns are loaded
		var k98 = Scene.Gun<k98>(player, "sniperammo", Scene.Bullet(), "Fire_rate", 1f);
		var ksg = Scene.Gun<ksg>(player, "shotgunammo", Scene.Bullet(), "Fire_rate", 1f);
		Engine.Frame();
		// Guns added after start-up still get 1 × 0.8, and the key stays at 20, so applying the
		// skill neither compounds the rate nor spends the points.
		Assert.Equal((0.8f, 0.8f, 20), (k98.Fire_rate, ksg.Fire_rate, PlayerPrefs.GetInt("firerate")));
	}
}
