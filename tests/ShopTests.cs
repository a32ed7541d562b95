/*
 * Checks the shop screens against PlayerPrefs. Each test clears the scene with Scene.Fresh, seeds
 * "money" and other keys, and builds GameObjects whose components are wired in Add callbacks. It
 * then calls Scene.Wake, usually steps one Engine.Frame, and calls the shop methods directly.
 * Weapon, defence and gear entries take their stats from their GameObject's name, a comma list,
 * and pass the price, name and slot to shared buy and use buttons. A purchase is judged by the
 * money left, the key written for the item, and which of the two buttons is active.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// Makes one plain scene object per name, in the given order, so index i of the array belongs
	/// to the ith name.
	/// </summary>
	static GameObject[] Objs(params string[] names) => names.Select(n => Scene.Obj(n)).ToArray();

	/// <summary>
	/// Builds a buy button and a use button that both carry Intems_buy_use with identical wiring,
	/// so either one can switch the pair. Both share one cash sign, whose load_Cash_value writes
	/// into the returned Text.
	/// </summary>
	static (Intems_buy_use buy, Intems_buy_use use, Text cash) BuyAndUse()
	{
		Text cash = Scene.Text();
		GameObject sign = Scene.Obj("cash sign");
		sign.Add<load_Cash_value>(l => l.Cash_sign = cash);
		GameObject buy = Scene.Obj("buy"), use = Scene.Obj("use");
		// The use button starts hidden, so before any purchase only the buy button shows; the
		// tests then check that the pair swaps after a sale.
		use.SetActive(false);
		buy.Add<Intems_buy_use>(b => { b.Cash_sign_handel = sign; b.Buy_button = buy; b.use_button = use; });
		use.Add<Intems_buy_use>(b => { b.Cash_sign_handel = sign; b.Buy_button = buy; b.use_button = use; });
		return (buy.GetComponent<Intems_buy_use>(), use.GetComponent<Intems_buy_use>(), cash);
	}

	[Fact]
	public void Shop_tabs_show_one_list_and_scroll_it()
	{
		Scene.Fresh();
		GameObject[] weapons = Objs("w1", "w2"), defence = Objs("d1"), gear = Objs("g1");
		var menus = new[] { "weapons", "defence", "gear" }.Select(n => new GameObject(n, typeof(RectTransform)).transform as RectTransform).ToArray();
		ScrollRect scroll = Scene.Obj("scroll").Add<ScrollRect>();
		LoadLevel shop = Scene.Obj("shop").Add<LoadLevel>(l => { l.WeaponListOBJ = weapons; l.DefenceListOBJ = defence; l.GearListOBJ = gear;
			l.ScrollOn = scroll; l.Menu_weapon = menus[0]; l.Menu_Defence = menus[1]; l.Menu_Gear = menus[2]; });
		Scene.Wake();

		// Each tab takes two calls: the Shop_*_on method chooses which list is active, and the
		// ScrollOn_Menu_* method points the ScrollRect at that tab's RectTransform. The checks
		// after each pair need both calls.
		shop.Shop_Defence_on();
		shop.ScrollOn_Menu_Defence();
		Assert.True(defence[0].activeSelf);
		// Switching tabs hides every object of the other two lists, not only the first one.
		Assert.False(weapons[0].activeSelf || weapons[1].activeSelf || gear[0].activeSelf);
		Assert.Same(menus[1], scroll.content);
		shop.Shop_Gear_on();
		shop.ScrollOn_Menu_Gear();
		Assert.True(gear[0].activeSelf && !defence[0].activeSelf);
		Assert.Same(menus[2], scroll.content);
		shop.Shop_weapons_on();
		shop.ScrollOn_Menu_weapon();
		Assert.True(weapons[1].activeSelf && !gear[0].activeSelf);
		Assert.Same(menus[0], scroll.content);
	}

	[Fact]
	public void Weapon_shop_shows_a_weapon_sells_it_and_puts_it_in_its_slot()
	{
		Scene.Fresh();
		PlayerPrefs.SetInt("money", 500);
		GameObject player = Scene.Player(Vector3.zero);
		item_choose hands = Scene.Hands(player, false);
		var (buy, use, cash) = BuyAndUse();
		GameObject[] ammo = Objs("gas", "law", "m79", "pistol", "rifle", "shotgun", "sniper");
		RectTransform Bar() => (RectTransform)new GameObject("bar", typeof(RectTransform)).transform;
		RectTransform accuracy = Bar(), fireRate = Bar(), damage = Bar();
		// Each bar starts 200 wide, the figure that appears as the numerator in the expected
		// widths below.
		accuracy.sizeDelta = fireRate.sizeDelta = damage.sizeDelta = new Vector2(200, 10);
		// The checks below read the name as follows. Field 1 (20) is the weapon number, shown as
		// weapon_mesh[19] and later stored in the slot. Field 2 names the ownership key, field 3
		// (30) is the magazine, field 5 is the ammo type and field 7 (300) is the price. Fields 4
		// (4.5) and 8 (40) give the accuracy width.
		Shop_handler entry = Scene.Obj("20,usas,30,4.5,gasammo,0.1,300,40").Add<Shop_handler>(s => { s.Player = player; s.Price = Scene.Text(); s.Magazine = Scene.Text();
			s.ammo_type = Scene.Text(); s.Accuracy = accuracy; s.Fire_rate = fireRate; s.damage = damage; s.Ammo_types_to_buy = ammo; s.Slot_nummer = 2;
			s.Use_weapon = use.gameObject; s.Buy_weapon = buy.gameObject; });
		Scene.Wake();
		Engine.Frame();

		// the stats read the same on a phone set to German
		var culture = System.Globalization.CultureInfo.CurrentCulture;
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try { entry.ActiveGui(); }
		finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
		Assert.True(hands.weapon_mesh[19].activeSelf);
		Assert.Equal("300 $", entry.Price.text);
		Assert.Equal("30", entry.Magazine.text);
		Assert.Equal("gasammo", entry.ammo_type.text);
		// Only the first of the seven ammo objects, "gas", matches the entry's gasammo type.
		Assert.Equal(new[] { true, false, false, false, false, false, false }, ammo.Select(a => a.activeSelf));
		Assert.Equal(35.5f, accuracy.sizeDelta.x, 3);	// 200 / 200 * (40 - 4.5)
		// The fire-rate bar is 200 / 300 × 100 ≈ 66.67 wide.
		Assert.Equal(200 / 300f * 100, fireRate.sizeDelta.x, 3);
		Assert.Equal(8, damage.sizeDelta.x, 3);
		Assert.True(buy.gameObject.activeSelf && !use.gameObject.activeSelf);
		Assert.Equal(300, buy.price);

		// The purchase takes the 300 price that ActiveGui gave the buy button from the seeded 500,
		// leaving 200. It writes 1 under "usas", refreshes the shared cash text in the "200$" form
		// and swaps the buttons.
		buy.Buy_weapon();
		Assert.Equal(200, PlayerPrefs.GetInt("money"));
		Assert.Equal(1, PlayerPrefs.GetInt("usas"));
		Assert.Equal("200$", cash.text);
		Assert.True(use.gameObject.activeSelf && !buy.gameObject.activeSelf);

		// owned now: the shop arms the use button, which puts the weapon into slot 2
		entry.ActiveGui();
		use.Use_weapon();
		// The key's 2 comes from Slot_nummer and the stored 20 from the first field of the entry's
		// name.
		Assert.Equal(20, PlayerPrefs.GetInt("slot2"));
	}

	[Fact]
	public void Ammo_shop_adds_a_magazine()
	{
		Scene.Fresh();
		PlayerPrefs.SetInt("money", 100);
		PlayerPrefs.SetInt("shotgunammo", 4);
		ammo_gas shells = Scene.Obj("shells").Add<ammo_gas>(a => { a.Ammo_type = "shotgunammo"; a.ammo_preis = 60; a.Magazine_size = 8;
			a.Text_ammo_view = Scene.Text(); a.cash_sign = Scene.Text(); });
		Scene.Wake();
		Engine.Frame();
		Assert.Equal("4", shells.Text_ammo_view.text);

		// One purchase adds a whole magazine and charges once: shells go 4 + 8 = 12 and money 100
		// − 60 = 40. Both texts follow, the cash one in the "40 $" form.
		shells.Buy_ammo();
		Assert.Equal(12, PlayerPrefs.GetInt("shotgunammo"));
		Assert.Equal(40, PlayerPrefs.GetInt("money"));
		Assert.Equal("12", shells.Text_ammo_view.text);
		Assert.Equal("40 $", shells.cash_sign.text);
		// UpdateAmmo reads the key again, so a value changed elsewhere shows up without a
		// purchase.
		PlayerPrefs.SetInt("shotgunammo", 3);
		shells.UpdateAmmo();
		Assert.Equal("3", shells.Text_ammo_view.text);
	}

	[Fact]
	public void Defence_shop_shows_an_item_and_sells_its_ammo()
	{
		Scene.Fresh();
		PlayerPrefs.SetInt("money", 250);
		var (buy, use, _) = BuyAndUse();
		GameObject[] meshes = Objs("mine mesh", "spikes mesh");
		GameObject stuff = Scene.Obj("defence ammo");
		buy_defence_Stuff ammo = stuff.Add<buy_defence_Stuff>(b => { b.OwnCout = Scene.Text(); b.Text_for_sellDefence = Scene.Text(); b.Cash_cout = Scene.Text(); });
		// The name lists, in order, ID 1, name landmine, block range 10, price 100, damage 50 and
		// description boom, as the checks below show; ID 1 selects Meshes[0].
		shopHandel_defence entry = Scene.Obj("1,landmine,10,100,50,boom").Add<shopHandel_defence>(s => { s.Buy_button = buy.gameObject; s.Use_button = use.gameObject;
			s.Price_text = Scene.Text(); s.Block_range_text = Scene.Text(); s.damage_text = Scene.Text(); s.description_text = Scene.Text(); s.slot_nummer = 4;
			// One object serves as both the ammo button and the owned-state display, and it
			// carries the buy_defence_Stuff read below.
			s.Ammo_button = stuff; s.OwnStateDefence = stuff; s.Meshes = meshes; });
		Scene.Wake();
		Engine.Frame();
		Assert.Equal("250", ammo.Cash_cout.text);

		entry.Buy_defence_intem();
		Assert.True(meshes[0].activeSelf && !meshes[1].activeSelf);
		Assert.Equal(new[] { "100", "50", "10", "boom" }, new[] { entry.Price_text.text, entry.damage_text.text, entry.Block_range_text.text, entry.description_text.text });
		Assert.Equal(("landmine", 100, 4, 1), (buy.Object_name, buy.price, buy.Slot_Number, buy.ID));
		Assert.Equal("Click here to buy landmine", ammo.Text_for_sellDefence.text);

		// The ammo component gets its name and price from the entry, since neither is set on it
		// here. Two purchases give 250 − 2 × 100 = 50 money and 2 under "landmineammo".
		ammo.buy_defence_ammo();
		ammo.buy_defence_ammo();
		Assert.Equal(2, PlayerPrefs.GetInt("landmineammo"));
		Assert.Equal(50, PlayerPrefs.GetInt("money"));
		Assert.Equal("2", ammo.OwnCout.text);
		Assert.Equal("50", ammo.Cash_cout.text);
	}

	[Fact]
	public void Gear_shop_previews_sells_and_dresses()
	{
		Scene.Fresh();
		PlayerPrefs.SetInt("money", 120);
		// Weste_ID starts at -1, so the later value 1 can only come from Use_cloth.
		PlayerPrefs.SetInt("Weste_ID", -1);
		GameObject player = Scene.Player(Vector3.zero);
		item_choose hands = Scene.Hands(player, false);
		Text cash = Scene.Text();
		GameObject sign = Scene.Obj("cash sign");
		sign.Add<load_Cash_value>(l => l.Cash_sign = cash);
		GameObject buy = Scene.Obj("buy"), use = Scene.Obj("use");
		buy.Add<buy_use_cloth>(b => { b.Cash_sign_handel = sign; b.Buy_button = buy; b.use_button = use; });
		use.Add<buy_use_cloth>(b => { b.Cash_sign_handel = sign; b.Buy_button = buy; b.use_button = use; });
		GameObject[] vests = Objs("vest0", "vest1");
		// The name reads as ID 1, name kevlar, protection 20 and price 100, followed by one more
		// field. ID 1 lights vests[1]; the other four mesh lists are empty arrays.
		Gear_shophandel entry = Scene.Obj("1,kevlar,20,100,3").Add<Gear_shophandel>(g => { g.player = player; g.Weste_Mesh = vests; g.KopfBedeckung_Mesh = g.Shoes_Mesh =
			g.Hose_Mesh = g.Oberteil_Mesh = new GameObject[0]; g.text_price = Scene.Text(); g.text_protection = Scene.Text(); g.Buy_button = buy; g.Use_button = use; });
		Scene.Wake();
		Engine.Frame();

		entry.Buy_Gear();
		Assert.True(vests[1].activeSelf && !vests[0].activeSelf);
		Assert.Equal("+ 20", entry.text_protection.text);
		Assert.Equal("100", entry.text_price.text);
		Assert.True(buy.activeSelf && !use.activeSelf);

		// No price is set on the cloth buy button here, so Buy_Gear must have passed on the
		// entry's 100: 120 − 100 = 20.
		buy.GetComponent<buy_use_cloth>().Buy_cloth();
		Assert.Equal(20, PlayerPrefs.GetInt("money"));
		Assert.Equal("20$", cash.text);
		Assert.True(use.activeSelf && !buy.activeSelf);
		use.GetComponent<buy_use_cloth>().Use_cloth();
		Assert.Equal(1, PlayerPrefs.GetInt("Weste_ID"));

		// the player wears what "Weste_ID" says
		hands.update_cloth();
		Assert.True(hands.Weste_Mesh[1].activeSelf && !hands.Weste_Mesh[0].activeSelf);
	}

	[Fact]
	public void Not_enough_money_buys_nothing()
	{
		Scene.Fresh();
		// Every price below is 100, one more than the 99 held, so each of the four purchase paths
		// must refuse.
		PlayerPrefs.SetInt("money", 99);
		var (buy, use, _) = BuyAndUse();
		buy.price = 100;
		buy.Object_name = "k98";
		ammo_gas shells = Scene.Obj("shells").Add<ammo_gas>(a => { a.Ammo_type = "shotgunammo"; a.ammo_preis = 100; a.Magazine_size = 8; a.Text_ammo_view = Scene.Text(); });
		buy_defence_Stuff mines = Scene.Obj("mines").Add<buy_defence_Stuff>(b => { b.OwnCout = Scene.Text(); b.Text_for_sellDefence = Scene.Text();
			b.Cash_cout = Scene.Text(); b.Defence_name = "landmine"; b.preis = 100; });
		GameObject clothBuy = Scene.Obj("cloth buy"), clothUse = Scene.Obj("cloth use");
		clothUse.SetActive(false);
		buy_use_cloth cloth = clothBuy.Add<buy_use_cloth>(b => { b.Cash_sign_handel = buy.Cash_sign_handel; b.Buy_button = clothBuy; b.use_button = clothUse;
			b.preis = 100; b.cloth_name = "helmet"; });
		Scene.Wake();
		Engine.Frame();

		buy.Buy_weapon();
		shells.Buy_ammo();
		mines.buy_defence_ammo();
		cloth.Buy_cloth();
		Assert.Equal(99, PlayerPrefs.GetInt("money"));
		// Unset keys read 0, so a sum of zero means none of the four item or ammo keys was
		// written.
		Assert.Equal(0, PlayerPrefs.GetInt("k98") + PlayerPrefs.GetInt("shotgunammo") + PlayerPrefs.GetInt("landmineammo") + PlayerPrefs.GetInt("helmet"));
		// Refused purchases also leave both button pairs as they were.
		Assert.True(buy.gameObject.activeSelf && !use.gameObject.activeSelf && clothBuy.activeSelf && !clothUse.activeSelf);
	}

	[Fact]
	public void Ads_reward_money_points_or_a_revive()
	{
		Scene.Fresh();
		PlayerPrefs.SetInt("money", 10);
		PlayerPrefs.SetInt("point", 1);
		GameObject player = Scene.World(out _);
		playerWalk walk = player.Add<playerWalk>(p => { p.Health_gui = Scene.Text(); p.Lost_gui = Scene.Obj("lost"); });
		watchAdReward cashAd = Scene.Obj("cash ad").Add<watchAdReward>(w => { w.Ad_cash = true; w.Cash_gui = Scene.Text(); });
		watchAdReward pointsAd = Scene.Obj("points ad").Add<watchAdReward>(w => { w.Ad_points = true; w.points_gui = Scene.Text(); });
		LoadLevel lost = walk.Lost_gui.Add<LoadLevel>(l => { l.player = player; l.Lost_gUi = walk.Lost_gui; });
		Scene.Wake();
		Engine.Frame();

		// Each ad component rewards by its own flag. The cash ad adds 300 (10 → 310) and the
		// points ad adds 2 (1 → 3); each text starts with a space.
		cashAd.WatchADd();
		pointsAd.WatchADd();
		Assert.Equal(310, PlayerPrefs.GetInt("money"));
		Assert.Equal(" 310 $", cashAd.Cash_gui.text);
		Assert.Equal(3, PlayerPrefs.GetInt("point"));
		Assert.Equal(" 3", pointsAd.points_gui.text);

		// after losing, a watched ad brings the player back
		walk.Health = 0;
		walk.UpdateHealthGUI();
		Assert.True(walk.Lost_gui.activeSelf);
		lost.WatchADd();
		Assert.Equal(350, walk.Health);
		Assert.Equal("350", walk.Health_gui.text);
		Assert.False(walk.Lost_gui.activeSelf);

		// a skipped ad loads the menu
		Advertisement.result = ShowResult.Skipped;
		lost.WatchADd();
		// The result is set back to Finished before the check, so a failing assertion cannot leave
		// later ads skipped.
		Advertisement.result = ShowResult.Finished;
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
	}
}
