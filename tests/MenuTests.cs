using UnityEngine;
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
		GameObject start = Scene.Obj("start");
		start.Add<First_start>(f => { f.Money_sign = money; f.controll_info = info; });
		Engine.Frame();

		Assert.Equal(350, PlayerPrefs.GetInt("money"));
		Assert.Equal("350$", sign.text);
		Assert.True(info.activeSelf);
		Assert.Equal(17, PlayerPrefs.GetInt("slot1"));
		Assert.Equal(-1, PlayerPrefs.GetInt("slot4"));
		Assert.Equal(-1, PlayerPrefs.GetInt("Weste_ID"));
		Assert.Equal(1, PlayerPrefs.GetInt("knife") & PlayerPrefs.GetInt("1911"));
		Assert.Equal(125, PlayerPrefs.GetInt("pistolammo"));

		// a second start changes nothing
		PlayerPrefs.SetInt("money", 20);
		info.SetActive(false);
		Scene.Obj("start again").Add<First_start>(f => { f.Money_sign = money; f.controll_info = info; });
		Assert.Equal(20, PlayerPrefs.GetInt("money"));
		Assert.False(info.activeSelf);
	}
}
