/*
 * Tests the currency and shop scripts. SourceController keeps coins, gems and bullets ("zidan") in
 * PlayerPrefs and shows them on labels. Around it are the ad switch and rewarded ads, the random
 * ad, the exchange of coins for bullets, ship buying, sharing and the VR switch. Each test starts
 * with 5 coins and 5 gems, started labels and the platform set to Android. Calls() lists the Java
 * method names recorded so far.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : SceneTest
{
	readonly SourceController source;
	readonly LabelShortMessage message;

	public ShopTests()
	{
		PlayerPrefs.SetInt("coins", 5);
		PlayerPrefs.SetInt("gems", 5);
		source = Add<SourceController>("source");
		(source.labelCoins, source.labelGems, source.labelZidan) = (Add<UILabel>("labelCoins"), Add<UILabel>("labelGems"), Add<UILabel>("labelZidan"));
		message = Add<LabelShortMessage>("message");
		message.label = Add<UILabel>("labelMessage");
		EditorScene.SendAll("Start");
		// On Android the scripts call the activity, and those calls are recorded in
		// AndroidJavaObject.calls for the asserts.
		Application.platform = RuntimePlatform.Android;
	}

	static int Count(string key)
	{
		return PlayerPrefs.GetInt(key, 0);
	}

	static string[] Calls()
	{
		return AndroidJavaObject.calls.Select(c => c.method).ToArray();
	}

	[Fact]
	public void AdSwitchGatesTheBanner()
	{
		AdController ad = Add<AdController>("ad");
		UICheckbox.current = ad.gameObject.AddComponent<UICheckbox>();
		// The click reads UICheckbox.current. Unchecked turns ads off, so IsAd(true) then makes no
		// call.
		ad.gameObject.SendMessage("OnClick");
		AdController.IsAd(true);
		Assert.False(Config.isAd);
		Assert.Empty(Calls());

		UICheckbox.current.isChecked = true;
		ad.gameObject.SendMessage("OnClick");
		AdController.IsAd(true);
		AdController.IsAd(false);
		AdController.OpenChapinAd();
		Application.platform = RuntimePlatform.LinuxPlayer;
		AdController.IsAd(true);
		// Checked, IsAd(true) gives openAd, IsAd(false) gives closeAd and OpenChapinAd gives
		// openAd. After leaving Android, IsAd(true) adds nothing, so there are three calls.
		Assert.Equal(new[] { "openAd", "closeAd", "openAd" }, Calls());
	}

	[Fact]
	public void RewardedAdIsAskedForAndPolledEveryFiveSeconds()
	{
		Add<BtnJiliAd>("jili").gameObject.SendMessage("OnClick");
		Assert.Equal(new[] { "OpenJiliAd" }, Calls());

		AdController ad = Add<AdController>("ad");
		AndroidJavaObject.replies["GetReward"] = "gem:3";
		Time.deltaTime = 3;
		// With 3 seconds a frame, the first Update at 3 s is below the 5 second poll interval and
		// asks nothing.
		ad.gameObject.SendMessage("Update");
		Assert.Single(Calls());
		ad.gameObject.SendMessage("Update");
		Assert.Equal(new[] { "OpenJiliAd", "GetReward" }, Calls());
		// The second Update reaches 6 s and polls once. The reply "gem:3" adds 3 gems to the
		// starting 5, giving 8.
		Assert.Equal(8, Count("gems"));

		AndroidJavaObject.replies["GetReward"] = "none";
		ad.gameObject.SendMessage("Update");
		ad.gameObject.SendMessage("Update");
		// A "none" reply adds nothing, however many polls happen.
		Assert.Equal(8, Count("gems"));
	}

	[Fact]
	public void RandomAdAsksOneAdAndGivesWhatItSays()
	{
		GameObject button = Add<BtnRandomAd>("random").gameObject;
		string[] rewards = { "Get a bullet!", "Get a coin!", "Get a gem!" }, keys = { "zidan", "coins", "gems" };
		// 2000 clicks cover the random choices. Each click must make exactly one ad call, of
		// either kind, and add one to at most one count, matching the message shown.
		for (int i = 0; i < 2000; i++)
		{
			int[] before = keys.Select(Count).ToArray();
			message.label.text = null;
			AndroidJavaObject.calls.Clear();
			button.SendMessage("OnClick");
			Assert.Contains(Assert.Single(Calls()), new[] { "OpenJiliAd", "openAd" });
			for (int k = 0; k < 3; k++) Assert.Equal(before[k] + (message.label.text == rewards[k] ? 1 : 0), Count(keys[k]));
		}
	}

	[Fact]
	public void ExchangeSpendsCoinsForBulletsWhenThereAreEnough()
	{
		BtnExchange exchange = Add<BtnExchange>("exchange");
		(exchange.de, exchange.add) = (3, 10);
		GameObject on = new GameObject("on"), off = new GameObject("off");
		(exchange.onObjs, exchange.notObjs) = (new[] { on }, new[] { off });
		on.SetActive(false);
		Click("exchange");
		// The first exchange spends 3 of the 5 coins, leaving 2, and shows 10 bullets.
		Assert.Equal(("2", "10"), (source.labelCoins.text, source.labelZidan.text));
		Assert.Equal((true, false), (on.activeSelf, off.activeSelf));

		on.SetActive(false);
		off.SetActive(true);
		Click("exchange");
		// With 2 coins the second exchange is refused, and the counts stay at 2 and 10.
		Assert.Equal((2, 10), (Count("coins"), Count("zidan")));
		// The on and off objects still end shown and hidden after the refused exchange.
		Assert.Equal((true, false), (on.activeSelf, off.activeSelf));
	}

	[Fact]
	public void ShipsAreBoughtWithGemsChosenAndRestored()
	{
		GameObject[] up = { new GameObject("up0"), new GameObject("up1") }, down = { new GameObject("down0"), new GameObject("down1") };
		down[1].transform.position = new Vector3(4, 0, 0);
		ShipController ships = NewShips(up, down);
		// Ship 1 costs 3 of the 5 gems. Ship 0 then fails, because 2 gems are left.
		Assert.True(ships.Goumai(1, 3));
		Assert.False(ships.Goumai(0, 3));
		Assert.Equal((false, true, true), (up[1].activeSelf, down[1].activeSelf, up[0].activeSelf));
		// The bought ship's index is stored in "myShips".
		Assert.Equal(("1", 2), (PlayerPrefs.GetString("myShips", ""), Count("gems")));
		ships.SetCurrentShip(down[1]);

		up[1].SetActive(true);
		ships = NewShips(up, down);
		Assert.False(up[1].activeSelf);
		// A new controller reads "myShips" and the chosen ship back at Start: it hides up1 again,
		// keeps ship 1 current and moves the frame to down1 at (4,0,0).
		Assert.Equal(1, ShipController.currentShip);
		Near(down[1].transform.position, ships.biaokuang.transform.position);
	}

	static ShipController NewShips(GameObject[] up, GameObject[] down)
	{
		ShipController ships = Add<ShipController>("ships");
		(ships.upShips, ships.downShips, ships.biaokuang) = (up, down, new GameObject("frame"));
		ships.gameObject.SendMessage("Start");
		return ships;
	}

	[Fact]
	public void ShareSendsTheMessageToTheActivity()
	{
		Add<BtnFenxiang>("share").gameObject.SendMessage("OnClick");
		var call = Assert.Single(AndroidJavaObject.calls);
		// The share text is passed unchanged as the only argument of onPress.
		Assert.Equal(("onPress", "这游戏真好玩，快来下载吧！"), (call.method, call.args[0]));
	}

	[Fact]
	public void VrSwitchDefaultsOnAndIsStored()
	{
		BtnVrOrNot vr = Add<BtnVrOrNot>("vr");
		UICheckbox.current = vr.gameObject.AddComponent<UICheckbox>();
		vr.gameObject.SendMessage("Start");
		// With no "isVR" stored, VR starts on and the checkbox is ticked.
		Assert.True(Config.isVr && UICheckbox.current.isChecked);

		UICheckbox.current.isChecked = false;
		vr.gameObject.SendMessage("OnClick");
		// Unticking and clicking stores "False" as text under "isVR".
		Assert.Equal("False", PlayerPrefs.GetString("isVR", ""));
		UICheckbox.current.isChecked = true;
		vr.gameObject.SendMessage("Start");
		// At the next Start the stored value wins over the ticked checkbox.
		Assert.False(Config.isVr || UICheckbox.current.isChecked);
	}

	[Fact]
	public void SourcesRefuseOverspendingAndSurviveANewController()
	{
		Assert.False(source.UseCoins(6));
		Assert.False(source.UseGems(6));
		// Overspending by one coin or gem is refused, while spending exactly all 5 gems is
		// allowed.
		Assert.True(source.UseGems(5));
		source.AddZidan(2);
		SourceController later = Add<SourceController>("later");
		(later.labelCoins, later.labelGems, later.labelZidan) = (source.labelCoins, source.labelGems, source.labelZidan);
		later.gameObject.SendMessage("Start");
		later.RefreshShow();
		// A new controller reads the counts from PlayerPrefs: 5 coins, 0 gems and the 2 added
		// bullets.
		Assert.Equal(("5", "0", "2"), (later.labelCoins.text, later.labelGems.text, later.labelZidan.text));
	}
}
