/*
 * xUnit tests for the menu scripts. Each starts from Scene.Fresh's empty scene with cleared
 * PlayerPrefs, adds scripts with their inspector fields set, and wakes the scene so their Start
 * runs on the next Engine.Frame. They check the starting values and texts, the build index each
 * button loads, the splash delay, level-ups, canvas scaling and timed destroys.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void First_start_sets_the_starting_values_once()
	{
		Scene.Fresh();
		Text sign = Scene.Text("cash");
		GameObject money = Scene.Obj("money sign");
		money.Add<load_Cash_value>(c => c.Cash_sign = sign);
		GameObject info = Scene.Obj("info");
		info.SetActive(false);
		Scene.Obj("start").Add<First_start>(f => { f.Money_sign = money; f.controll_info = info; });
		Scene.Wake();
		Engine.Frame();

		Assert.Equal(350, PlayerPrefs.GetInt("money"));
		Assert.Equal("350$", sign.text);
		Assert.True(info.activeSelf);
		Assert.Equal(17, PlayerPrefs.GetInt("slot1"));
		Assert.Equal(-1, PlayerPrefs.GetInt("slot4"));
		Assert.Equal(-1, PlayerPrefs.GetInt("Weste_ID"));
		// The bitwise and passes only when both keys are 1: 1 & 1 = 1, while a 0 in either gives
		// 0.
		Assert.Equal(1, PlayerPrefs.GetInt("knife") & PlayerPrefs.GetInt("1911"));
		Assert.Equal(125, PlayerPrefs.GetInt("pistolammo"));

		// a second start changes nothing
		PlayerPrefs.SetInt("money", 20);
		// Money at 20 and the info panel hidden stand for a game that has already started, so both
		// must survive a second First_start.
		info.SetActive(false);
		new GameObject("start again").Add<First_start>(f => { f.Money_sign = money; f.controll_info = info; });
		Assert.Equal(20, PlayerPrefs.GetInt("money"));
		Assert.False(info.activeSelf);
	}

	[Fact]
	public void Menu_shows_highscore_cash_and_exp()
	{
		Scene.Fresh();
		PlayerPrefs.SetInt("highscore", 420);
		PlayerPrefs.SetInt("money", 75);
		PlayerPrefs.SetInt("exp", 30);
		PlayerPrefs.SetInt("lv", 2);
		Text high = Scene.Text(), cash = Scene.Text(), exp = Scene.Text(), level = Scene.Text();
		Scene.Obj("menu").Add<get_score4>(g => g.High_score_GUI = high);
		Scene.Obj("cash").Add<load_Cash_value>(l => l.Cash_sign = cash);
		Scene.Obj("exp").Add<exp>(e => { e.EXP_Gui = exp; e.Level_Gui = level; });
		Scene.Wake();
		Engine.Frame();

		Assert.Equal("420", high.text);
		Assert.Equal("75$", cash.text);
		Assert.Equal("30 / 100", exp.text);
		Assert.Equal("2", level.text);
	}

	[Fact]
	public void Buttons_and_the_splash_load_their_scenes()
	{
		Scene.Fresh();
		LoadLevel load = Scene.Obj("buttons").Add<LoadLevel>();
		GameObject splash = Scene.Obj("splash");
		splash.Add<LoadLevel>();
		splash.Add<load_delay>(l => l.load_menuu = true);
		Scene.Wake();

		load.Load_gamesplash();
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		load.Load_play();
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
		load.Load_Shop();
		Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
		load.Load_Skills();
		Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);

		// after 4 s the splash loads the menu
		Engine.Run(3.9f);
		Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
		Engine.Run(0.2f);
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);

		load.Load_Exit();
		int frames = Engine.frameCount;
		// Load_Exit is expected to end the host loop, so Run(1) runs no frame and frameCount stays
		// the same.
		Engine.Run(1);
		Assert.Equal(frames, Engine.frameCount);
	}

	[Fact]
	public void Level_screen_turns_points_into_levels()
	{
		Scene.Fresh();
		PlayerPrefs.SetInt("levelpoints", 250);
		PlayerPrefs.SetInt("level", 1);
		Text points = Scene.Text();
		Scene.Obj("level").Add<level_handel>(l => { l.Exp_value = points; l.Level_point_to_get_up = 100; });
		Scene.Wake();
		Engine.Frame();

		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		// With 100 points per level, 250 points at level 1 buy one level and leave 150. The target
		// shown at level 2 is 200.
		Assert.Equal(150, PlayerPrefs.GetInt("levelpoints"));
		Assert.Equal("150 / 200", points.text);
	}

	[Fact]
	public void Canvas_is_scaled_to_the_screen_height()
	{
		Scene.Fresh();
		Screen.SetResolution(2560, 1440, true);
		GameObject canvas = Scene.Obj("canvas");
		Scene.Obj("resolution").Add<set_resolution>(s => s.canvas = canvas);
		Scene.Wake();
		Engine.Frame();
		// At 1440 pixels high the canvas keeps a scale of 1 after the first frame.
		Assert.Equal(1f, canvas.transform.localScale.x);

		Engine.Run(0.1f);
		Screen.SetResolution(1280, 720, true);
		Assert.Equal(new Vector3(2, 2, 2), canvas.transform.localScale);
	}

	[Fact]
	public void Timed_and_button_destroys_remove_their_objects()
	{
		Scene.Fresh();
		GameObject timed = Scene.Obj("timed");
		timed.Add<delteTimer>(d => d.DeleteTime = 2);
		GameObject shown = Scene.Obj("first show");
		destory button = Scene.Obj("button").Add<destory>(d => d.destory_obj = shown);
		Scene.Wake();

		button.destroy_firstshow();
		Engine.Run(1.9f);
		// Comparing with null detects destruction, because Unity's Object equality treats a
		// destroyed object as null.
		Assert.True(timed != null);
		Assert.True(shown == null);
		Engine.Run(0.2f);
		Assert.True(timed == null);
	}
}
