using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

// Upgrade store, item shop, garage, lobby and lucky store, each on a scene of its own.
public class StoreTests
{
	static string Seq(int n, Func<int, object> f) => string.Join(",", Enumerable.Range(0, n).Select(f));
	static string Gui(string o, double x, double y, double s = 0.1) => $"set \"{o}.Transform.position\" {x},{y},0\nset \"{o}.Transform.localScale\" {s},{s},1\n";
	const string Money = "object \"Total Money\" GUIText TotalMoneyScript\nobject NoMoneyPop\nset \"Total Money.TotalMoneyScript.NoMoneyPop\" NoMoneyPop\n";
	const string NoInflation = "set \"Total Money.TotalMoneyScript.NEWpowerprice\" 0\nset \"Total Money.TotalMoneyScript.talismaninflation\" false\n" +
		"set \"Total Money.TotalMoneyScript.powerinflation\" false\nset \"Total Money.TotalMoneyScript.healthinflation\" false\n";

	/// <summary>A fresh save folder holding these saves (file name, root element's child).</summary>
	static HostRun Saves(params (string file, string xml)[] saves)
	{
		var run = new HostRun();
		foreach (var (file, xml) in saves)
		{
			string path = Path.Combine(file == "talismancollection.xml" || file == "robotselection.xml" ? run.DataPath : run.Documents, file);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, xml);
		}
		return run;
	}
	static (string, string) Gold(int g) => ("moneycollection.xml", $"<selection><money totalmoney=\"{g}\" newmap01=\"0\" /></selection>");

	// Health, power and talisman, 24 levels each: level j is base + step*j and costs price + 50*j.
	static string Upgrade()
	{
		var s = new StringBuilder("levels UpgradeStorePage\nobject dragsubject2\n" + Money + "object Health GUIText HealthStats\nset Health.HealthStats.NotInGame true\n");
		var items = new[] { ("Health", 30, 30, 100, 0.2), ("Power", 15, 5, 150, 0.5), ("Talisman", 160, 40, 120, 0.8) };
		foreach (var (N, b, step, price, y) in items)
		{
			string n = N.ToLower(), T = $"\"Total {N}.Total{N}Script", M = "\"Total Money.TotalMoneyScript";
			s.Append($"set {M}.{n}slotlimit\" 24\nset {M}.NEW{n}price\" {Seq(24, j => price + 50 * j)}\nset {M}.NEW{n}level\" {Seq(24, j => step)}\n");
			s.Append($"object \"Total {N}\" GUIText Total{N}Script\nobject {N}Cursor\nobject {N}Info GUIText\nobject {N}Big GUITexture\n");
			s.Append($"object GUI{N}Icon GUITexture DetectIcon2\nobject Buy{N}Button GUITexture Upgrade{N}\nobject Buy{N}Future\n");
			s.Append($"object {N}Popup\nobject {N}Confirm GUITexture MapInfoButton\nobject {N}Cancel GUITexture MapInfoButton\n");
			s.Append($"object {N}NoMoney\nobject {N}NoMoneyOK GUITexture MapInfoButton\nparent {N}NoMoneyOK {N}NoMoney\n");
			s.Append($"parent {N}Confirm {N}Popup\nparent {N}Cancel {N}Popup\n");
			for (int j = 0; j < 25; j++) s.Append($"object {N}{j} GUITexture GUIText\nset {N}{j}.GUIText.text {N}-{j}\n");
			s.Append($"set {T}.balancelevel\" {Seq(24, j => b + step * j)}\nset {T}.slotlimit\" 24\nset {T}.{N}Icon\" {Seq(25, j => N + j)}\n");
			s.Append($"set {T}.activate{n}\" {Seq(25, j => n + j)}\nset {T}.{N}Button\" {N}Cursor\nset {T}.{N}Info\" {N}Info\nset {T}.{N}BigIcon\" {N}Big\n");
			if (n != "health") s.Append($"set {T}.{n}levelname\" {Seq(24, j => "Lv" + (j + 1) + ":")}\nset GUI{N}Icon.DetectIcon2.healthdetect false\nset GUI{N}Icon.DetectIcon2.{n}detect true\n");
			s.Append($"set GUI{N}Icon.DetectIcon2.slotlimit 24\nset GUI{N}Icon.DetectIcon2.unlockvalue {Seq(24, j => b + step * j)}\nset GUI{N}Icon.DetectIcon2.activatebutton {Seq(24, j => "net" + j)}\n");
			s.Append($"set GUI{N}Icon.DetectIcon2.activatetext {Seq(24, j => "net-" + j)}\nset GUI{N}Icon.DetectIcon2.Infotext {N}Info\n");
			s.Append($"set Buy{N}Button.Upgrade{N}.activatebutton up,down\nset Buy{N}Button.Upgrade{N}.popupmenu {N}Popup\nset Buy{N}Button.Upgrade{N}.cancelmenu {N}NoMoney\n");
			s.Append(Gui($"Buy{N}Button", 0.9, y) + Gui($"{N}Confirm", 0.4, y) + Gui($"{N}Cancel", 0.6, y) + Gui($"{N}NoMoneyOK", 0.5, y) + Gui($"GUI{N}Icon", 0, 0, 0));
			foreach (var (btn, flag) in new[] { ("Confirm", "confirmbutton"), ("Cancel", "cancelbutton"), ("NoMoneyOK", "nomoneybutton") })
				s.Append($"set {N}{btn}.MapInfoButton.buttonmap false\nset {N}{btn}.MapInfoButton.{n}unlock true\nset {N}{btn}.MapInfoButton.confirmbutton false\n" +
					$"set {N}{btn}.MapInfoButton.{flag} true\nset {N}{btn}.MapInfoButton.StageButton Buy{N}Button\nset {N}{btn}.MapInfoButton.activatebutton ok,okdown\n");
			s.Append($"active {N}Popup false\nactive {N}NoMoney false\n");
		}
		// an icon that tells its level's info once that level is reached
		s.Append("object IconInfo GUIText\nadd Health1 DetectIcon\nset Health1.DetectIcon.unlockvalue 60\nset Health1.DetectIcon.generalinfo second\n" +
			"set Health1.DetectIcon.activatebutton open\nset Health1.DetectIcon.TextInfo IconInfo\n" + Gui("Health1", 0.1, 0.9, 0.05));
		return s.ToString() + "run 0.2\n";
	}

	[Fact]
	public void UpgradeConfirmSpendsTheLevelsPriceAndRaisesTheLevel()
	{
		var run = new HostRun().Run(Upgrade() + "touch BuyHealthButton\nprint dragsubject2\ntouch HealthConfirm\nrun 0.5\n" +
			"print HealthPopup\nprint \"Total Money.TotalMoneyScript.pricehealth\"\nprint Health1\nprint HealthInfo.GUIText.text\nprint GUIHealthIcon\n" +
			"print Health.HealthStats.drophealth\ntouch BuyPowerButton\ntouch PowerConfirm\nrun 0.5\nprint \"Total Power.GUIText.text\"\n");
		Assert.Contains("dragsubject2: active, position (100.0, 0.0, 0.0)", run.Lines);
		Assert.Contains("HealthPopup: inactive", run.Output);
		Assert.Contains("totalhealth=\"60\"", run.SaveFile("healthcollection.xml"));
		Assert.Equal("150", run.Value("Total Money.TotalMoneyScript.pricehealth"));
		Assert.Contains("Health1: active, position (0.1, 0.9, 0.0), texture health1", run.Lines);
		Assert.Equal("Health-2", run.Value("HealthInfo.GUIText.text"));
		Assert.Contains("GUIHealthIcon: active, position (0.0, 0.0, 0.0), texture net1", run.Lines);
		Assert.Equal("60", run.Value("Health.HealthStats.drophealth"));
		Assert.Equal("Lv2:20", run.Value("Total Power.GUIText.text"));
		Assert.Contains("totalmoney=\"250\"", run.SaveFile("moneycollection.xml")); // 500 - 100 - 150
		Assert.DoesNotContain("error", run.Output);
	}

	[Fact]
	public void UpgradeWithTooLittleGoldOpensTheNoMoneyPopupAndCancelCloses()
	{
		var run = Saves(Gold(50)).Run(Upgrade() + "touch BuyHealthButton\ntouch HealthConfirm\nrun 0.5\nprint HealthNoMoney\n" +
			"touch HealthNoMoneyOK\nrun 0.3\nprint HealthNoMoney\nprint dragsubject2\ntouch BuyPowerButton\ntouch PowerCancel\nrun 0.3\nprint PowerPopup\n");
		Assert.Contains("HealthNoMoney: active", run.Output);
		Assert.Contains("HealthNoMoney: inactive", run.Output);
		Assert.Contains("dragsubject2: active, position (0.0, 0.0, 0.0)", run.Lines);
		Assert.Contains("PowerPopup: inactive", run.Output);
		Assert.Null(run.SaveFile("healthcollection.xml"));
		Assert.Contains("totalmoney=\"50\"", run.SaveFile("moneycollection.xml"));
	}

	[Fact]
	public void UpgradeAtTheTopLevelHidesTheBuyButtonsAndSellsNothing()
	{
		var run = Saves(("talismancollection.xml", "<selection><talisman totaltalisman=\"1080\" /></selection>"),
			("healthcollection.xml", "<selection><health totalhealth=\"60\" totalhealth2=\"50\" totalhealth3=\"0\" totalhealth4=\"0\" totalhealth5=\"0\" /></selection>"))
			.Run(Upgrade() + "touch BuyTalismanButton\nrun 0.3\nprint BuyTalismanButton\nprint BuyTalismanFuture\nprint TalismanPopup\ntouch Health1\nprint IconInfo.GUIText.text\n");
		Assert.Contains("BuyTalismanButton: inactive", run.Output);
		Assert.Contains("BuyTalismanFuture: inactive", run.Output);
		Assert.Contains("TalismanPopup: inactive", run.Output);
		Assert.Contains("totaltalisman=\"1080\"", run.SaveFile("talismancollection.xml"));
		Assert.Equal("second", run.Value("IconInfo.GUIText.text")); // health 60 reached icon 1
	}

	// The item shop: two potions, two bags and the iron key (prices 8000, 800, 8000, 100).
	const string Shop = "levels ItemShop Lobby\nobject xmlstorage StoreData\nset xmlstorage.StoreData.slot 1,2,3\n" + Money + NoInflation +
		"object iconhighlight\nobject InfoText GUIText\nobject InfoNameText GUIText\nobject EquipedPot GUITexture\nobject EquipedBag GUITexture\nobject EquipedFX GUITexture\n" +
		"object BuyPopup\nobject PopupText GUIText\nobject \"popup confirm\" GUITexture ButtonItem\nobject \"popup cancel\" GUITexture ButtonItem\n" +
		"parent \"popup confirm\" BuyPopup\nparent \"popup cancel\" BuyPopup\nset \"popup confirm.ButtonItem.EnablePopUp\" true\n" +
		"set \"popup cancel.ButtonItem.CancelPopUp\" true\nset \"popup cancel.ButtonItem.PopUp\" BuyPopup\n" +
		"object \"button buy\" GUITexture ButtonItem\nobject \"button equip\" GUITexture ButtonItem\nobject \"button confirm\" GUITexture ButtonItem\n" +
		"set \"button buy.ButtonItem.EnableBuy\" true\nset \"button equip.ButtonItem.EnableEquip\" true\nset \"button confirm.ButtonItem.EnableConfirm\" true\n" +
		"set \"button buy.ButtonItem.PopUp\" BuyPopup\nset \"button buy.ButtonItem.PopUpText\" PopupText\nset \"button equip.ButtonItem.PopUp\" BuyPopup\nset \"button equip.ButtonItem.PopUpText\" PopupText\n" +
		"set \"popup confirm.Transform.position\" 0.4,0.5,0\nset \"popup cancel.Transform.position\" 0.6,0.5,0\n" +
		"set \"button buy.Transform.position\" 0.8,0.2,0\nset \"button equip.Transform.position\" 0.8,0.4,0\nset \"button confirm.Transform.position\" 0.8,0.6,0\n" +
		"object Item2 GUITexture LockableShopItemButton\nobject Item4 GUITexture LockableShopItemButton\nobject Item5 GUITexture LockableShopItemButton\nobject Item7 GUITexture LockableShopItemButton\n" +
		"set Item2.Transform.position 0.2,0.9,0\nset Item4.Transform.position 0.3,0.9,0\nset Item5.Transform.position 0.4,0.9,0\nset Item7.Transform.position 0.5,0.9,0\n" +
		"set Item2.LockableShopItemButton.ItemID 2\nset Item4.LockableShopItemButton.ItemID 4\nset Item5.LockableShopItemButton.ItemID 5\nset Item7.LockableShopItemButton.ItemID 7\n" +
		"set Item2.LockableShopItemButton.activatebutton pot2,d\nset Item4.LockableShopItemButton.activatebutton bag1,d\nset Item5.LockableShopItemButton.activatebutton bag2,d\nset Item7.LockableShopItemButton.activatebutton key1,d\n" +
		"set Item2.GUITexture.texture pot2\nset Item4.GUITexture.texture bag1\nset Item5.GUITexture.texture bag2\nset Item7.GUITexture.texture key1\n" +
		"set \"popup confirm.ButtonItem.activatebutton\" a,d\nset \"popup cancel.ButtonItem.activatebutton\" a,d\nset \"button buy.ButtonItem.activatebutton\" a,d\n" +
		"set \"button equip.ButtonItem.activatebutton\" a,d\nset \"button confirm.ButtonItem.activatebutton\" a,d\nactive BuyPopup false\nactive NoMoneyPop false\n" +
		"set NoMoneyPop.Transform.localScale 0,0,1\nset EquipedPot.Transform.localScale 0,0,1\nset EquipedBag.Transform.localScale 0,0,1\nset EquipedFX.Transform.localScale 0,0,1\n" +
		"set \"popup confirm.Transform.localScale\" 0.1,0.1,1\nset \"popup cancel.Transform.localScale\" 0.1,0.1,1\nset \"button buy.Transform.localScale\" 0.1,0.1,1\n" +
		"set \"button equip.Transform.localScale\" 0.1,0.1,1\nset \"button confirm.Transform.localScale\" 0.1,0.1,1\nset Item2.Transform.localScale 0.05,0.05,1\n" +
		"set Item4.Transform.localScale 0.05,0.05,1\nset Item5.Transform.localScale 0.05,0.05,1\nset Item7.Transform.localScale 0.05,0.05,1\nrun 1.2\n";
	const string Buy = "run 0.2\ntouch \"button buy\"\nrun 0.2\nprint BuyPopup\ntouch \"popup confirm\"\nrun 0.3\n";

	[Fact]
	public void ShopBuyTakesThePriceAndAddsOneEquipAndConfirmSaveAndLoadTheLobby()
	{
		var run = Saves(Gold(1000));
		run.Run(Shop + "touch Item4\n" + Buy + "print xmlstorage.StoreData.bagpack\nprint InfoText.GUIText.text\n" +
			"touch \"button equip\"\nrun 0.3\nprint EquipedBag\ntouch \"button confirm\"\nrun 0.3\n");
		Assert.Contains("BuyPopup: active", run.Output);
		Assert.Equal("0,1,0,0,0,0", run.Value("xmlstorage.StoreData.bagpack"));
		Assert.Contains("目前数量 ：1", run.Output); // the info text's count line
		Assert.Contains("texture bag1", run.Lines.Single(l => l.StartsWith("EquipedBag:")));
		Assert.Contains("level Lobby", run.Lines);
		Assert.Contains("totalmoney=\"200\"", run.SaveFile("moneycollection.xml"));
		Assert.Contains("<bagpack01>1</bagpack01>", run.SaveFile("LeaderboardData.xml"));
		Assert.Contains("<activeitem02>4</activeitem02>", run.SaveFile("LeaderboardData.xml"));
		run.Run(Shop + "print EquipedBag\n"); // the saved equip shows on the next visit
		Assert.Contains("texture bag1", run.Lines.Single(l => l.StartsWith("EquipedBag:")));
		Assert.DoesNotContain("error", run.Output);
	}

	[Fact]
	public void ShopRefusesABuyOverTheGoldCancelClosesAndKeysCannotBeEquipped()
	{
		var run = new HostRun().Run(Shop + "touch Item2\n" + Buy + "print NoMoneyPop\nprint BuyPopup\nprint xmlstorage.StoreData.potion\n" +
			"touch Item7\nrun 0.2\nprint \"button equip\"\ntouch \"button buy\"\nrun 0.2\nprint PopupText.GUIText.text\ntouch \"popup cancel\"\nrun 0.3\nprint BuyPopup\n" +
			"touch Item5\nrun 0.2\ntouch \"button equip\"\nrun 0.3\nprint BuyPopup\nprint xmlstorage.StoreData.activeitem\nprint \"Total Money.TotalMoneyScript.balance\"\n");
		Assert.Contains("NoMoneyPop: active", run.Output);
		Assert.Equal("0,0,0,0,0,0", run.Value("xmlstorage.StoreData.potion"));
		Assert.Contains("(hidden)", run.Lines.Single(l => l.StartsWith("button equip:")));
		Assert.Contains("\n铁锁匙 价格100金子", run.Output);
		Assert.Equal(2, run.Lines.Count(l => l.StartsWith("BuyPopup: inactive")));
		// a bag with none left is still equipped, with the popup advising another
		Assert.Contains("BuyPopup: active", run.Lines.Last(l => l.StartsWith("BuyPopup:")));
		Assert.Equal("0,0,5", run.Value("xmlstorage.StoreData.activeitem"));
		Assert.Equal("500", run.Value("Total Money.TotalMoneyScript.balance"));
	}
}
