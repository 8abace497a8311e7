/*
 * Each store scene is built as a script from small text helpers and then played through HostRun. O
 * creates an object and sets its fields through S, B adds a button's pressed and normal textures,
 * and Seq and Each expand lists. Saves writes save files before a run, while Has, Saved, States
 * and Values read results back from the output and the save folder. Money and Fixed give every
 * scene its total-money display, and Fixed also zeroes inflation so prices stay exactly as set.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// Jobs 7-11: upgrade store, item shop, garage, lobby and lucky store, a scene each.
public class StoreTests
{
	/// <summary>
	/// Joins f(0) to f(n-1) with commas; for example Seq(3, j =&gt; 30 + 30 * j) gives "30,60,90".
	/// </summary>
	static string Seq(int n, Func<int, object> f) => string.Join(",", Enumerable.Range(0, n).Select(f));
	/// <summary>
	/// Splits on spaces and commas and concatenates f for each piece.
	/// </summary>
	static string Each(string names, Func<string, string> f) => string.Concat(names.Split(' ', ',').Select(f));
	// "object NAME TYPES", then S on its last type
	static string O(string name, string types, string sets = "") => $"object \"{name}\" {types}\n" + S(name, types.Split(' ').Last(), sets);
	// "set NAME.TYPE.k v" for each k=v; k may name its own type
	static string S(string name, string type, string sets) => string.Concat(sets.Split(';', StringSplitOptions.RemoveEmptyEntries)
		.Select(x => x.Split('=', 2)).Select(kv => $"set \"{name}.{(kv[0].Contains('.') ? "" : type + ".")}{kv[0]}\" {kv[1]}\n"));
	/// <summary>
	/// The trailing space lets G + type give two type names.
	/// </summary>
	const string G = "GUITexture ";
	// a button: its pressed and normal textures
	static string B(string name, string type, string sets) => O(name, G + type, "activatebutton=a,d;" + sets);
	/// <summary>
	/// NoMoneyPop starts hidden, and a refused purchase is expected to show it.
	/// </summary>
	static readonly string Money = O("NoMoneyPop", "") + "active NoMoneyPop false\n" + O("Total Money", "GUIText TotalMoneyScript", "NoMoneyPop=NoMoneyPop");
	static readonly string Fixed = Money + S("Total Money", "TotalMoneyScript", "NEWpowerprice=0;talismaninflation=false;powerinflation=false;healthinflation=false");
	const string Gold = "print \"Total Money.TotalMoneyScript.balance\"\n";
	static void Has(HostRun run, params string[] parts) { foreach (string part in parts) Assert.Contains(part, run.Output); }
	/// <summary>
	/// TrimEnd('2') maps a slot total to its file. For example, "health2=51" looks for
	/// totalhealth2="51" in healthcollection.xml.
	/// </summary>
	static void Saved(HostRun run, string save) { string[] s = save.Split('='); Assert.Contains($"total{s[0]}=\"{s[1]}\"", run.SaveFile(s[0].TrimEnd('2') + "collection.xml")); }
	// "ai": printed active, then inactive
	static string States(HostRun run, params string[] starts) => string.Concat(run.Lines.Where(l => starts.Any(l.StartsWith)).Select(l => l.Split(' ')[1][0]));
	// the values printed on lines starting so, blanks left out
	static string Values(HostRun run, params string[] starts) => string.Join(" ", run.Lines.Where(l => starts.Any(l.StartsWith)).Select(l => l.Split(" = ")[1]).Where(v => v != ""));

	// a save folder holding saves such as "money=1000 health=60"
	static HostRun Saves(string saves)
	{
		var run = new HostRun();
		foreach (string[] s in saves.Split(' ').Select(x => x.Split('=')))
		{
			// Talisman saves go to DataPath and all others to Documents. Health gets its extra
			// slot totals and money its newmap01 so that the readers find every attribute.
			string dir = s[0] == "talisman" ? run.DataPath : run.Documents, more = s[0] == "health" ? " totalhealth2='50' totalhealth3='0' totalhealth4='0' totalhealth5='0'" : s[0] == "money" ? " newmap01='0'" : "";
			Directory.CreateDirectory(dir);
			// For example, "money=1000" writes <selection><money totalmoney='1000' newmap01='0'
			// /></selection>.
			File.WriteAllText(Path.Combine(dir, s[0] + "collection.xml"), $"<selection><{s[0]} total{s[0]}='{s[1]}'{more} /></selection>");
		}
		return run;
	}

	// Health, power and talisman, 24 levels: level j is base + step*j and costs price + 50*j.
	static string Upgrade() => "object dragsubject2\n" + Money + O("Health", "GUIText HealthStats", "NotInGame=true") + O("IconInfo", "GUIText") +
		string.Concat(new[] { ("Health", 30, 30, 100), ("Power", 15, 5, 150), ("Talisman", 160, 40, 120) }.Select(i =>
		{
			// N, b, step and price are the name, base value, step per level and first price.
			var (N, b, step, price) = i;
			// Level j is b + step * j. Health runs 30, 60 and so on, while talisman runs from 160
			// to 160 + 40 * 23 = 1080, its top level.
			string n = N.ToLower(), lv = Seq(24, j => b + step * j);
			// Prices rise by 50 per level, so health costs 100, then 150. Power and Talisman have
			// a levelname list of "L", while Health, with base 30, has none.
			return S("Total Money", "TotalMoneyScript", $"{n}slotlimit=24;NEW{n}price={Seq(24, j => price + 50 * j)};NEW{n}level={Seq(24, j => step)}") +
				Each(Seq(25, j => N + j), o => O(o, G + "GUIText", "text=" + o)) +
				Each($"{N}Popup {N}NoMoney {N}Cursor Buy{N}Future", o => O(o, "")) + O(N + "Info", "GUIText") + O(N + "Big", "GUITexture") +
				O($"Buy{N}Button", G + $"Upgrade{N}", $"activatebutton=up,down;popupmenu={N}Popup;cancelmenu={N}NoMoney") +
				Each("confirm cancel nomoney", f => B(N + f, "MapInfoButton", $"buttonmap=false;{n}unlock=true;confirmbutton=false;{f}button=true;" +
					$"StageButton=Buy{N}Button") + $"parent {N}{f} {N}{(f == "nomoney" ? "NoMoney" : "Popup")}\n") +
				O($"GUI{N}Icon", G + "DetectIcon2", $"slotlimit=24;unlockvalue={lv};activatebutton={Seq(24, j => "net" + j)};activatetext={Seq(24, j => j)};" +
					$"Infotext={N}Info;healthdetect={n == "health"};{n}detect=true") +
				O($"Total {N}", $"GUIText Total{N}Script", $"balancelevel={lv};slotlimit=24;{N}Icon={Seq(25, j => N + j)};activate{n}={Seq(25, j => n + j)};" +
					$"{N}Button={N}Cursor;{N}Info={N}Info;{N}BigIcon={N}Big" + (b == 30 ? "" : $";{n}levelname={Seq(24, j => "L")}")) + $"active {N}Popup false\nactive {N}NoMoney false\n";
		})) + S("BuyHealthButton", "Transform", "localScale=0.1,0.1,1;position=0.9,0.2,0") + "add Health1 DetectIcon\n" +
		S("Health1", "DetectIcon", "unlockvalue=60;generalinfo=second;activatebutton=open;TextInfo=IconInfo") + "run 0.2\n";

	[Fact]
	public void UpgradeSpendsTheLevelsPriceAndRaisesIt()
	{
		// The opening steps buy health and power. Then each BalanceLevel is set and confirmed
		// again, and dragsubject2 is printed after each confirm.
		var run = new HostRun().Run(Upgrade() + "touch BuyHealthButton\nprint dragsubject2\nclick Healthconfirm\nrun 0.5\nprint HealthPopup\nprint Health1\n" +
			"print HealthInfo.GUIText.text\nprint GUIHealthIcon\nclick BuyPowerButton\nclick Powerconfirm\nrun 0.5\nprint \"Total Power.GUIText.text\"\n" +
			string.Concat(new[] { ("Health", 60), ("Power", 20), ("Talisman", 160) }.Select(t => $"set Buy{t.Item1}Button.Upgrade{t.Item1}.BalanceLevel {t.Item2}\n" +
				$"run 0.1\nclick Buy{t.Item1}Button\nclick {t.Item1}confirm\nrun 0.5\nprint dragsubject2\n")));
		// the popup opens and closes, the icons follow, power's label shows its new level
		Has(run, "dragsubject2: active, position (100", "HealthPopup: inactive", "texture health1\n", "texture net1\n", "HealthInfo.GUIText.text = Health2",
			"Power.GUIText.text = L20");
		Saved(run, "health=60");
		Saved(run, "money=250"); // 500 - 100 - 150 (health's second price)
		// a confirm at each top level sells nothing and brings dragsubject2 back
		Assert.Equal(3, run.Lines.Count(l => l.StartsWith("dragsubject2: active, position (0.0")));
		Assert.DoesNotContain("error", run.Output);
	}

	[Fact]
	public void UpgradeRefusesLowGoldAndTheTopLevel()
	{
		// 50 gold is below health's price, talisman is already at 1080, and health 60 matches the
		// DetectIcon's unlockvalue.
		var run = Saves("money=50 talisman=1080 health=60").Run(Upgrade() + "click BuyHealthButton\nclick Healthconfirm\nrun 0.5\nprint HealthNoMoney\n" +
			"click Healthnomoney\nrun 0.3\nprint HealthNoMoney\nprint dragsubject2\nprint BuyTalismanButton\nclick Health1\nprint IconInfo.GUIText.text\n");
		// The no-money popup shows on confirm and hides after its own button is clicked.
		Assert.Equal("ai", States(run, "HealthNoMoney"));
		// 1080 is the top level; health 60 reached icon 1
		Has(run, "dragsubject2: active, position (0.0", "BuyTalismanButton: inactive", "IconInfo.GUIText.text = second");
		Assert.Contains("totalhealth='60'", run.SaveFile("healthcollection.xml")); // not saved again
	}

	// The item shop: a potion, two bags and the iron key (8000, 800, 8000, 100).
	static readonly string Shop = O("xmlstorage", "StoreData", "slot=1,2,3") + Fixed +
		Each("iconhighlight BuyPopup", o => O(o, "")) + Each("InfoText InfoNameText PopupText", o => O(o, "GUIText")) + Each("EquipedPot EquipedBag EquipedFX", o => O(o, "GUITexture")) +
		Each("confirm:EnablePopUp cancel:CancelPopUp button_buy:EnableBuy button_equip:EnableEquip confirm2:EnableConfirm", b => B(b.Split(':')[0].Replace('_', ' '),
			"ButtonItem", b.Split(':')[1] + "=true;PopUp=BuyPopup;PopUpText=PopupText")) + "parent confirm BuyPopup\nparent cancel BuyPopup\n" +
		Each("2:pot2 4:bag1 5:bag2 7:key1", i => O("Item" + i[0], G + "LockableShopItemButton", $"ItemID={i[0]};activatebutton={i[2..]},d;GUITexture.texture={i[2..]}")) +
		"active BuyPopup false\nrun 1.2\n";
	const string Buy = "run 0.2\nclick \"button buy\"\nrun 0.2\nprint BuyPopup\nclick confirm\nrun 0.3\n";

	[Fact]
	public void ShopBuysEquipsSavesAndLoadsTheLobby()
	{
		var run = Saves("money=1000");
		// Bag1 costs 800 of the 1000 gold, leaving 200. After the equip, gold and a 15-entry
		// stagelock with entries 12 and 13 true are set before confirm2 loads the lobby.
		run.Run(Shop + "click Item4\n" + Buy + "print InfoText.GUIText.text\nclick \"button equip\"\nrun 0.3\nset xmlstorage.StoreData.gold 250\n" +
			$"set xmlstorage.StoreData.stagelock {Seq(15, i => i == 12 || i == 13)}\nclick confirm2\nrun 0.3\n");
		Has(run, "BuyPopup: active", "目前数量 ：1", "level Lobby");
		Saved(run, "money=200");
		Assert.Contains("<bagpack01>1</bagpack01>", run.SaveFile("LeaderboardData.xml"));
		Assert.DoesNotContain("error", run.Output);
		// A second Run in the same save folder shows what the first one saved.
		run.Run(Shop + "print EquipedBag\nprint xmlstorage.StoreData.gold\nprint xmlstorage.StoreData.stagelock\n"); // the saved equip shows on the next visit
		Assert.Contains("texture bag1", run.Output);
		Assert.Equal("250", run.Value("xmlstorage.StoreData.gold"));
		// The last five stagelock entries, 10 to 14, are False, False, True, True, False.
		Assert.EndsWith("False,False,True,True,False", run.Value("xmlstorage.StoreData.stagelock"));
	}

	[Fact]
	public void ShopRefusesLowGoldCancelsAndKeepsKeysOff()
	{
		// The 8000 potion is refused with 500 gold, the key's equip button stays hidden, the key
		// purchase is cancelled, and equipping the unowned bag2 reopens the popup.
		var run = new HostRun().Run(Shop + "click Item2\n" + Buy + "print NoMoneyPop\nprint BuyPopup\nprint xmlstorage.StoreData.potion\nclick Item7\nrun 0.2\n" +
			"print \"button equip\"\nclick \"button buy\"\nrun 0.2\nclick cancel\nrun 0.3\nprint BuyPopup\nclick Item5\nrun 0.2\n" +
			"click \"button equip\"\nrun 0.3\nprint BuyPopup\nprint xmlstorage.StoreData.activeitem\n" + Gold);
		Has(run, "NoMoneyPop: active", "potion = 0,0,0,0,0,0", "none (hidden)", "activeitem = 0,0,5", "balance = 500");
		// popup: bought, refused, cancelled (key), open again equipping a bag with none left
		Assert.Equal("aiia", States(run, "BuyPopup"));
	}

	// The garage: robots 1-3 in the slots, 4 locked for 1000 (default save); a potion sells at robot 4's price.
	static string Unlock(string b, string pop, string more) => O(pop, "") + B(b, "WeaponButtonScript", "translatemodeup=false;unlockmode=true;" +
		$"WeaponSlot=Home;glowslot04=g4;glowMoney=g4;popupmenu={pop};{more}") + B(b + "OK", "MapInfoButton",
		$"buttonmap=false;buttonweapon=true;StageButton={b}") + $"parent {b}OK {pop}\nactive {pop} false\n";
	/// <summary>
	/// Each of the four robots has a body renderer, an icon with its ID, and one slot graphic per
	/// slot. Slot graphics start disabled. Robots 1 to 4 are selectable with matching pilots, and
	/// the active slots start empty.
	/// </summary>
	static readonly string Garage = "object Cam Camera\ntag Cam MainCamera\n" + Fixed + O("Home", "") + Each("PotionText weapontext2 ItemPriceText", o => O(o, "GUIText")) +
		Each("g1 g2 g3 g4", o => O(o, G + "fadetexture", "Glowtexture=" + o)) + Each("weaponDragGui weapontextureUnlock", o => O(o, "GUITexture")) +
		B("ButtonConfirm", "garagenext", "StartGame=true;Transform.localScale=0.1,0.1,1;Transform.position=0.9,0.1,0") +
		O("StatsPotion", "PotionStats", "PotionText01=PotionText;PotionLevel01=true") +
		Each("1 2 3 4", r => O("wg" + r, "Renderer") + O("RobotIcon" + r, "WeaponId", "weaponID=" + r) + Each("1 2 3", i => O($"s{i}g{r}", "Renderer", "enabled=false"))) +
		Each("1 2 3", i => O("weaponslot0" + i, "SlotGraphic", $"slotGraphic=s{i}g1,s{i}g2,s{i}g3,s{i}g4")) + O("weaponDrag", "Collider ReadActive", "glowslot01=g1;" +
		"glowslot02=g2;glowslot03=g3;weaponGraphic=wg1,wg2,wg3,wg4;WeaponDrag=weaponDrag;weaponDragGui=weaponDragGui;weapontext2=weapontext2;weaponGUI=a,b,c,d") +
		O("weaponDragMAIN", "Collider ReadSelect", "targetItem=weaponDragMAIN;OriSpot=Home;GUIOriSpot=Home;GUITransform=weaponDragGui;DragWeaponCollider=weaponDrag") +
		Unlock("ControlUnlock", "UnlockPopup", "") + Unlock("ControlPotion", "PotionPopup", "consumableitem=true;weaponunlockID=4") +
		O("ControlSelection", "RobotSelectScript", "robotActive=id=0,id=0,id=0") +
		$"set ControlSelection.RobotSelectScript.robotSelect {Seq(4, r => $"id={r + 1};pilotid={r + 1}")}\nrun 1.2\n";
	/// <summary>
	/// Robot 4's icon touches the drag collider, then the unlock button and its popup confirm are
	/// clicked.
	/// </summary>
	const string Pick4 = "collide RobotIcon4 weaponDrag\nrun 0.2\nclick ControlUnlock\nrun 0.1\nclick ControlUnlockOK\nrun 0.6\n";

	[Fact]
	public void GarageUnlocksARobotAndNextSavesTheSlots()
	{
		// With 5000 gold, the unlock and the potion cost 1000 each, leaving 3000. The potion
		// raises health slot 2 from 50 to 51.
		var run = Saves("money=5000").Run(Garage + "collide RobotIcon4 weaponDrag\nrun 0.2\ndrag weaponDragMAIN 600 400\nprint weaponDragMAIN\n" +
			Pick4 + "drag weaponDragMAIN 600 400\nprint weaponDragMAIN\nrun 0.1\ncollide weaponDrag weaponslot01\nrun 0.2\nprint s1g4.Renderer.enabled\nprint wg4.Renderer.enabled\nrun 0.5\nprint wg4.Renderer.enabled\nclick ControlPotion\nrun 0.1\n" +
			"click ControlPotionOK\nrun 0.6\nprint PotionText.GUIText.text\ntouch ButtonConfirm\nrun 0.3\n");
		// the drag moves robot 4 only once unlocked
		Has(run, "MAIN: active, position (0.0, 0.0", "MAIN: active, position (0.6", "s1g4.Renderer.enabled = True", "PotionText.GUIText.text = 51", "level Lobby");
		string robots = run.SaveFile("robotselection.xml");
		// Splitting on robotid=" and taking the first character of each piece gives the slot
		// order.
		Assert.Equal("423", string.Concat(robots.Split("robotid=\"").Skip(1).Select(x => x[0])));
		Assert.Equal("423", string.Concat(robots.Split("pilotid=\"").Skip(1).Select(x => x[0]))); // robot 4 took its own pilot to slot 1
		Assert.Equal("False True", Values(run, "wg4.")); // the dropped robot's graphic hides till it is home
		// Five pieces means "True" appears four times.
		Assert.Equal(5, robots.Split("True").Length); // four unlocked
		Saved(run, "money=3000");
		Saved(run, "health2=51");
		Assert.DoesNotContain("error", run.Output);
	}

	[Fact]
	public void GarageClearsADuplicateAndRefusesLowGold()
	{
		// Robot 2 is dropped into slot 3 as well, which clears that slot. The default 500 gold is
		// then too little for robot 4's 1000.
		var run = new HostRun().Run(Garage + "collide RobotIcon2 weaponDrag\nrun 0.2\ncollide weaponDrag weaponslot03\nrun 0.3\nprint ButtonConfirm\n" +
			"touch ButtonConfirm\nrun 0.3\n" + Pick4 + "print NoMoneyPop\nprint RobotIcon4.WeaponId.weaponlock\n");
		Has(run, "texture none (hidden)", "NoMoneyPop: active", "weaponlock = True"); // slot 3 emptied: Next hides
		Assert.DoesNotContain("level Lobby", run.Output);
	}

	const string Totals = "Power Money Health Talisman";

	[Fact]
	public void LobbyShowsTotalsRobotsAndChatsInTurn()
	{
		const string chat = "boychatbox=Boy;girlchatbox=Girl;lobbyrandomchat=LobbyChat;";
		// Robot slots 9, 5 and 7 are saved, so robots 2 and 9 become the unchosen and chosen cases
		// to check.
		var run = Saves("money=777 power=25 health=90 talisman=200");
		File.WriteAllText(Path.Combine(run.DataPath, "robotselection.xml"), "<setting><active>" +
			Each("9 5 7", r => $"<robot robotid='{r}' pilotid='{r}' />") + "</active></setting>");
		// Seed 7 fixes the chat order. Six three-second steps print the two chat boxes so that the
		// lines A1 to A4 can be checked.
		run.Run("set Random.seed 7\n" + Each(Totals + " Boy Girl", o => O(o, "GUIText")) +
			O("Holder", "", "Transform.position=1,2,0") + Each("2 5 7 9", r => O("Robot0" + r, "RobotScript", "robotid=" + r) + O("lobbyicon0" + r, "")) +
			O("Lobby", "LobbyReader", "textinfo=" + Totals.Replace(' ', ',') + ";weaponholder=Holder,Holder,Holder") + Each("LobbyChat Chat", o => O(o, "RandomChat")) +
			S("LobbyChat", "RandomChat", chat + "ChatControl=true;chatrange=1;chatobject=Chat;repeatednumber=-1") + S("Chat", "RandomChat", chat + "chattext01=A1,A2,A3,A4") + "run 0.2\n" + Each(Totals, o => $"print {o}.GUIText.text\n") +
			"print lobbyicon09\nprint lobbyicon02\nrun 2\n" + string.Concat(Enumerable.Repeat("print Boy.GUIText.text\nprint Girl.GUIText.text\nrun 3\n", 6)));
		// the totals, the chosen third robot's icon placed and the unchosen one's not, the chat not played twice in a row
		Has(run, "= 25\n", "= 777\n", "= 90\n", "= 200\n", "lobbyicon09: active, position (1.0", "lobbyicon02: active, position (0.0", "Same Dialogue");
		Assert.Equal("A1 A2 A3 A4", Values(run, "Boy.", "Girl."));
	}

	// The lucky store: bets of 100 on 500 gold; the seed picks the draw (9: 1.5x, 1: nothing, 2: 2x, 79: 300x).
	static readonly string Lucky = Fixed + Each("ConfirmBet ResultPopmenu BeforeBetmenu", d => O(d, "TransDoorScript")) + Each("Particle Popmenu", o => O(o, "")) +
		O("Pot", "Animation") + O("Result", "GUIText") + B("Bet", "LuckyStoreButton", "textlose=lose;textwinhalf=half;textwin=win;" +
		"textjackpot=jackpot;resulttext=Result;Popmenu=Popmenu;GoldenPot=Pot;GoldenParticle=Particle") + B("Open", "LuckyStoreButton", "ConfirmBetButton=false;" +
		"Popmenu=Popmenu;Button=Bet;OtherButton01=Particle;OtherButton02=Particle") + B("Cancel", "MapInfoButton", "buttonmap=false;" +
		"confirmbutton=false;luckystorecancel=true;cancelobject=Bet") + "run 0.2\n";
	/// <summary>
	/// The first click on Bet opens the bet and the second places it. The seven-second run lets the
	/// draw finish before gold and the result text are printed.
	/// </summary>
	static string Draw(int seed) => $"set Random.seed {seed}\nclick Bet\nrun 1\nclick Bet\nrun 7\n" + Gold + "print Result.GUIText.text\n";

	[Fact]
	public void LuckyBetPaysTheDraw()
	{
		// 500 - 100 + 150 = 550.
		var run = new HostRun().Run(Lucky + Draw(9));
		Assert.Equal("550 half", Values(run, "Total Money.", "Result."));
		Saved(run, "money=550");
	}

	[Fact]
	public void LuckyPaysEachDrawAndRefusesABetOverGold()
	{
		var run = new HostRun().Run(Lucky + Draw(1) + Draw(2) + Draw(79) + "set Bet.LuckyStoreButton.betmoney 50000\nclick Bet\nrun 1\nprint NoMoneyPop\n" +
			"click Open\nrun 0.5\nprint Popmenu\nclick Cancel\nrun 0.3\nprint Bet\nclick Open\nrun 0.5\nprint Bet\nprint Popmenu\n" + Gold);
		// Seed 1 loses (400), seed 2 pays 2x (400 - 100 + 200 = 500), and seed 79 pays 300x (500 -
		// 100 + 30000 = 30400). The 50000 bet is refused, so gold stays at 30400.
		Assert.Equal("400 lose 500 win 30400 jackpot 30400", Values(run, "Total Money.", "Result."));
		Has(run, "NoMoneyPop: active");
		// a refused bet keeps the lock (Open does nothing) till Cancel (hiding Bet) frees it
		Assert.Equal("aiai", States(run, "Popmenu:", "Bet:"));
	}
}
