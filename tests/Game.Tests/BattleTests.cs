/*
 * Drives scripted battle scenes through HostRun and checks what gets printed and saved. Battle
 * builds the script. It swaps the ROBOTS line of Scene for four generated robot blocks. Per-test
 * setup goes in before the timed opening, and per-test actions go in after it. Tests that need
 * prior progress seed an XML save with WithSave before running. Assertions read printed values
 * with Value or All, whole lines with Lines, and written saves with SaveFile. Setup must go in the
 * before argument so it exists when the opening chat is skipped.
 */
using System.IO;
using System.Linq;
using Xunit;

public class BattleTests
{
	// A battle: robots 03, 05, 09, 12 and HUD slots, player, HUD, combo effects, opening and end chats, a zombie
	// prefab, a spawn point shown when the opening chat ends, a camera path moving at 1 and 2 kills.
	const string Scene = @"
object ""Main Gui"" TransDoorScript
object ""Main Camera"" Camera touchattackmouse TouchAttack FindParentScript AudioSource
tag ""Main Camera"" MainCamera
set ""Main Camera.FindParentScript.stagemusic"" ""Main Camera""
set ""Main Camera.FindParentScript.gameovermusic"" ""Main Camera""
set ""Main Camera.FindParentScript.victorymusic"" ""Main Camera""
set ""Main Camera.FindParentScript.bossmusic"" ""Main Camera""
object CameraRig FindCameraScript
object PowerSlots PowerId
object BattleSetup CameraScrollScript
object Robot01Icon TransformScript
object Robot02Icon TransformScript
object Robot03Icon TransformScript
object healthbar01pivot
object healthbar02pivot
set healthbar02pivot.Transform.position 0.2,0.9,0
object healthbar03pivot
object pbutton01pivot
set pbutton01pivot.Transform.position 0.6,0.1,0
object pbutton02pivot
set pbutton02pivot.Transform.position 0.75,0.1,0
object pbutton03pivot
set pbutton03pivot.Transform.position 0.9,0.1,0
ROBOTS
object TaoMaster GUIText PlayerStats
tag TaoMaster Player
object Gold GUIText MoneyStats
object StageNumber GUIText
object Goldicon
object WarningBg TransDoorScript
object Talisman50 GUIText
object TalismanZero GUIText
object hero TransDoorScript
object girl TransDoorScript
object blackborderup TransDoorScript
object blackborderdown TransDoorScript
object third
object GameText GUIText
object GameSkipChat GUITexture GenericSceneSelectScript
set GameSkipChat.GenericSceneSelectScript.StageSelect false
set GameSkipChat.Transform.localScale 0.05,0.05,1
object BulletMiss Collider
object bonusfx2 AudioSource
object bonusfx3 AudioSource
object bonusfx4 AudioSource
object bonusfx5 AudioSource
object combo_x2 Animation
object combo_x3 Animation
object combo_x4 Animation
object combo_x5 Animation
object healthwarning
object healthbarfill
object Health GUIText HealthStats
set Health.HealthStats.healthBar healthbarfill
set Health.HealthStats.healthwarning healthwarning
object ZombieAttackSpot Collider
object ZombieAttackAnimation Collider
object CameraHitEffects Animation
object shaker Animation
object GameChatBegin GUITexture InGameChat
set GameChatBegin.InGameChat.startchat true
set GameChatBegin.InGameChat.characterlist hero,girl,third
set GameChatBegin.InGameChat.GameText GameText
set GameChatBegin.InGameChat.hiddenspawnlimit 1
object GameChatEnd GUITexture InGameChat
set GameChatEnd.Transform.position 0.5,-1,0
set GameChatEnd.InGameChat.OpenLocation 0.5
set GameChatEnd.InGameChat.GameText GameText
set TaoMaster.PlayerStats.hero hero
set TaoMaster.PlayerStats.girl girl
set TaoMaster.PlayerStats.blackborderup blackborderup
set TaoMaster.PlayerStats.blackborderdown blackborderdown
set TaoMaster.PlayerStats.chatboxbegin GameChatBegin
set TaoMaster.PlayerStats.chatbox GameChatEnd
set TaoMaster.PlayerStats.TotalZombie 10
prefab zombieA Animation Collider touchdestroy zombiehop
tag zombieA kiongxi
clip zombieA die 0.5
prefab hitfx Animation
prefab mesh
prefab backsidestop Collider
prefab diefx Animation
prefab bibu Animation
parent hitfx zombieA
parent mesh zombieA
parent backsidestop zombieA
parent diefx zombieA
parent bibu zombieA
set zombieA.touchdestroy.effecthit hitfx
set zombieA.touchdestroy.effecthitname hit
set zombieA.touchdestroy.zombierenderer mesh
set zombieA.touchdestroy.effectdie diefx
set zombieA.touchdestroy.effectdiename burst
set zombieA.touchdestroy.effectBibu bibu
set zombieA.touchdestroy.effectBibuname glow
set zombieA.zombiehop.JumpDistance 1
prefab garbage
object SpawnPoint enemyRespawn enemyRespawnMain
set SpawnPoint.enemyRespawn.zombiePrefab zombieA
set SpawnPoint.enemyRespawn.MainSpawnScript true
set SpawnPoint.enemyRespawn.SpawnDelayTime 0.5
set SpawnPoint.enemyRespawn.RandomMove false
active SpawnPoint false
set GameChatBegin.InGameChat.hiddenspawnpoint SpawnPoint
object mapname Animation ACam
clip mapname point02 2
set mapname.ACam.zombieprefab zombieA
set mapname.ACam.garbagePrefab garbage
set mapname.ACam.SlotLimit 2
set mapname.ACam.LimitPoint 1,2
set mapname.ACam.Point point02,point03
";

	/// <summary>
	/// Each "NN:damage" entry yields one robot block. The first two characters become the number in
	/// every object name, and the text after the colon becomes SuperDamage. For example, "05:30"
	/// gives Robot05 with SuperDamage 30. The blocks are joined with newlines so each generated
	/// line stays a separate script command.
	/// </summary>
	static readonly string Robots = string.Join("\n", new[] { "03:50", "05:30", "09:40", "12:10" }.Select(r =>
	{
		// p is the property prefix shared by the button settings below; for "03:50" it is
		// "powerbutton03.SpecialShootScript.".
		string n = r.Substring(0, 2), p = "powerbutton" + n + ".SpecialShootScript.";
		// Each robot gets a damage holder, a health bar, a power collider, an effect animation, a
		// recharge bar, and a GUI button with ready, charging and firing textures. The effect
		// object is used both as poweranimation and as powerrobot01, with the clip name fire.
		return $@"object Robot{n} SuperpowerDamage
set Robot{n}.SuperpowerDamage.SuperDamage {r.Substring(3)}
object healthbar{n}
object SuperpowerSpot{n} Collider
object PowerFx{n} Animation
object rechargebar{n}
object powerbutton{n} GUITexture SpecialShootScript
set powerbutton{n}.Transform.localScale 0.1,0.1,1
set {p}rechargebutton ready,charging,firing
set {p}healthBar rechargebar{n}
set {p}superpower SuperpowerSpot{n}
set {p}poweranimation PowerFx{n}
set {p}powerrobot01 PowerFx{n}
set {p}powername01 fire";
	}));

	// The opening chat is skipped once it shows; the first zombie comes 2 s later.
	internal static string Battle(string before = "", string after = "") =>
		Scene.Replace("ROBOTS", Robots) + before + "\nrun 2.5\nclick GameSkipChat\nrun 2\n" + after;

	/// <summary>
	/// Returns every printed value for a path, in output order, taking the text after "path = "
	/// (the path length plus three characters). A path printed three times gives three entries, so
	/// a test can check a value changing over time.
	/// </summary>
	static string[] All(HostRun run, string path) =>
		run.Lines.Where(l => l.StartsWith(path + " = ")).Select(l => l.Substring(path.Length + 3)).ToArray();

	/// <summary>
	/// Seeds a save file before the run and returns the HostRun so the test can run scripts on it
	/// afterwards.
	/// </summary>
	static HostRun WithSave(string file, string xml)
	{
		var run = new HostRun();
		Directory.CreateDirectory(run.Documents);
		// Files whose names start with talisman or robot go under DataPath; any other name goes
		// under Documents, the only folder created here.
		File.WriteAllText(Path.Combine(file.StartsWith("talisman") || file.StartsWith("robot") ? run.DataPath : run.Documents, file), xml);
		return run;
	}

	/// <summary>
	/// The robot selection save puts robots 12, 3 and 9 in the active list, and Robot05 is left out
	/// and must end inactive. The checks cover the HUD after setup (icon, button, health bar), the
	/// camera under CameraRig, and the effects of one two-click kill. That kill should count one
	/// zombie, leave zombieA with AlienHP 22, create garbagecollector and save 600 gold.
	/// </summary>
	[Fact]
	public void SetupRenamesRobotsAndHudThenAKillMovesTheCameraAndStrengthensZombies()
	{
		var run = WithSave("robotselection.xml", "<setting><active><robot robotid='12' pilotid='1' /><robot robotid='3' pilotid='2' />" +
			"<robot robotid='9' pilotid='3' /></active></setting>");
		// RobotScript and its robotid go in through before so they exist when the scene starts;
		// the {r:00} format pads 3 to 03 to match the generated names such as Robot03.
		run.Run(Battle(string.Concat(new[] { 3, 5, 9, 12 }.Select(r => $"add Robot{r:00} RobotScript\nset Robot{r:00}.RobotScript.robotid {r}\n")), @"
print Robot05
print Robot2
print Robot02Icon.TransformScript.robotid
print powerbutton02.SpecialShootScript.superpower
print healthbar02
print Robot3.Transform.parent
print ""Main Camera.Transform.parent""
click zombie
run 0.6
click zombie
run 3
print mapname.ACam.ZombieSpawned
print zombieA.touchdestroy.AlienHP
print garbagecollector
"));
		// Only the start of Robot05's line is compared, so its position is not checked.
		Assert.StartsWith("Robot05: inactive", run.Lines.Single(l => l.StartsWith("Robot05")));
		Assert.Contains("Robot2: active, position (0.1, 0.0, 0.0)", run.Lines);
		Assert.Equal("9", run.Value("Robot02Icon.TransformScript.robotid"));
		Assert.Equal("power2", run.Value("powerbutton02.SpecialShootScript.superpower"));
		Assert.Contains("healthbar02: active, position (0.2, 0.9, 0.0)", run.Lines);
		Assert.Equal("Main Camera", run.Value("Robot3.Transform.parent"));
		Assert.Equal("CameraRig", run.Value("Main Camera.Transform.parent"));
		Assert.Equal("1", run.Value("mapname.ACam.ZombieSpawned"));
		// AlienHP is read on the zombieA prefab, not on a spawned zombie, so this checks the value
		// later spawns inherit.
		Assert.Equal("22", run.Value("zombieA.touchdestroy.AlienHP"));
		Assert.Contains(run.Lines, l => l.StartsWith("garbagecollector: active"));
		Assert.Contains("totalmoney=\"600\"", run.SaveFile("moneycollection.xml"));
		// Output holds every line, not just printed values, so any error text anywhere fails the
		// test.
		Assert.DoesNotContain("error", run.Output);
	}

	/// <summary>
	/// JumpDistance 0 keeps the zombie standing where it spawned, and InitiateZombie 2 gives the
	/// point two spawns. After 3 s the count reads 1 because the point has waited while that zombie
	/// stood near. Killing it releases the last spawn, after which the point must be gone and the
	/// new zombie stands at the origin.
	/// </summary>
	[Fact]
	public void SpawnPointWaitsWhileAZombieStandsNearAndGoesWhenItsCountIsSpent()
	{
		var run = new HostRun().Run(Battle(@"
set zombieA.zombiehop.JumpDistance 0
set SpawnPoint.enemyRespawn.InitiateZombie 2", @"
run 3
print SpawnPoint.enemyRespawn.InitiateZombie
click zombie
run 0.6
click zombie
run 3
print SpawnPoint
print zombie
"));
		Assert.Equal("1", run.Value("SpawnPoint.enemyRespawn.InitiateZombie"));
		// A destroyed object makes print write an error line, which is how the spent spawn point
		// is detected.
		Assert.Contains("error: print SpawnPoint: no object named SpawnPoint", run.Lines);
		Assert.Contains("zombie: active, position (0.0, 0.0, 0.0)", run.Lines);
	}

	/// <summary>
	/// The save grants 2 talismans against a zombie with 100 HP. Each of the first two taps takes
	/// 15: 100 to 85 with Talisman50 shown, then 85 to 70 with TalismanZero shown and GotTalisman
	/// false. The third tap, with none left, leaves 70 and the player's text at 0.
	/// </summary>
	[Fact]
	public void TapsSpendTalismansWithWarningsAndWithNoneLeftDoNoHarm()
	{
		var run = WithSave("talismancollection.xml", "<selection><talisman totaltalisman=\"2\" /></selection>");
		run.Run(Battle("set zombieA.touchdestroy.AlienHP 100", @"
touch zombie
run 0.6
print zombie.touchdestroy.AlienHP
print Talisman50.GUIText.enabled
click zombie
run 0.6
print zombie.touchdestroy.AlienHP
print TalismanZero.GUIText.enabled
print ""Main Camera.touchattackmouse.GotTalisman""
click zombie
run 0.6
print zombie.touchdestroy.AlienHP
print TaoMaster.GUIText.text
"));
		Assert.Equal("True", run.Value("Talisman50.GUIText.enabled"));
		Assert.Equal("True", run.Value("TalismanZero.GUIText.enabled"));
		Assert.Equal("False", run.Value("Main Camera.touchattackmouse.GotTalisman"));
		Assert.Equal(new[] { "85", "70", "70" }, All(run, "zombie.touchdestroy.AlienHP"));
		Assert.Equal("0", run.Value("TaoMaster.GUIText.text"));
	}

	/// <summary>
	/// AlienAttackValue 15 against a full bar of 30. One ZombieAttackAnimation hit leaves 15/30,
	/// scales healthwarning up and counts one zombie in ACam. The second hit, during a 1 s
	/// AttackScreen clip, must kill the player. That moves Main Camera to Camera_boy_died's
	/// position (5, 1, -3), clears playeralive, and slides deadbuttons from 0 to its OpenLocation
	/// 0.5 within the following second.
	/// </summary>
	[Fact]
	public void ZombiesAtTheAttackSpotTakeHealthAndAtZeroThePlayerDies()
	{
		var run = new HostRun().Run(Battle(@"
object Camera_boy_died
set Camera_boy_died.Transform.position 5,1,-3
object cha_boy_main Animation
clip cha_boy_main died 1
object deadbuttons TransDoorScript
set deadbuttons.TransDoorScript.OpenLocation 0.5
set zombieA.touchdestroy.AlienAttackValue 15", @"
trigger zombie ZombieAttackAnimation
run 1
print Health.GUIText.text
print healthwarning.Transform.localScale
print mapname.ACam.ZombieSpawned
run 2
clip zombie AttackScreen 1
trigger zombie ZombieAttackAnimation
click zombie
run 0.5
print zombie.zombiehop.hopping
run 2.7
print Health.HealthStats.drophealth
print ""Main Camera""
print TaoMaster.PlayerStats.playeralive
print deadbuttons.Transform.position
run 1
print deadbuttons.Transform.position
"));
		Assert.Equal("15/30", run.Value("Health.GUIText.text"));
		Assert.Equal("(3.0, 3.0, 1.0)", run.Value("healthwarning.Transform.localScale"));
		Assert.Equal("1", run.Value("mapname.ACam.ZombieSpawned"));
		// The click lands while AttackScreen plays, and half a second later the zombie is expected
		// not to be hopping.
		Assert.Equal("False", run.Value("zombie.zombiehop.hopping"));
		// After the killing hit, drophealth is expected to read -1, not 0.
		Assert.Equal("-1", run.Value("Health.HealthStats.drophealth"));
		Assert.Contains("Main Camera: active, position (5.0, 1.0, -3.0)", run.Lines);
		Assert.Equal("False", run.Value("TaoMaster.PlayerStats.playeralive"));
		// All keeps print order: the first position is read right after death and the second one
		// second later.
		Assert.Equal(new[] { "(0.0, 0.0, 0.0)", "(0.5, 0.0, 0.0)" }, All(run, "deadbuttons.Transform.position"));
		Assert.DoesNotContain("error", run.Output);
	}

	/// <summary>
	/// Robot03 has SuperDamage 50 and ElementDamage01 20, and the zombie has 100 HP with element01
	/// on. A power hit adds both: 50 + 20 = 70, leaving 30 HP and showing 70. At the first touch
	/// the button is not ready, so time stays at 1 and PowerFx03 stays off. Six seconds later a
	/// touch halves timeScale and shows the effect until its 1.5 s clip ends. A later click shows
	/// Critical!X3 from SuperCrit 3, and a power3 hit deactivates the bullet.
	/// </summary>
	[Fact]
	public void AChargedPowerSlowsTimeDamagesWhatItHitsThenRecharges()
	{
		var run = new HostRun().Run(Battle(@"
set Robot03.SuperpowerDamage.ElementDamage01 20
set Robot03.SuperpowerDamage.SuperCrit 3
clip PowerFx03 fire 1.5
set powerbutton03.SpecialShootScript.shootInterval 10
set powerbutton03.SpecialShootScript.SlowMotionSpeed 0.5
set zombieA.touchdestroy.AlienHP 100
set zombieA.touchdestroy.element01 true
prefab dmgtext GUIText
parent dmgtext zombieA
set zombieA.touchdestroy.GUIDamageText dmgtext
object bullet Collider touchdestroy AutoFacingFace
set bullet.AutoFacingFace.EnableBossPower true
set bullet.AutoFacingFace.EnableAutoFace false
object bulletdie Animation
parent bulletdie bullet
set bullet.touchdestroy.effecthit bulletdie
set bullet.touchdestroy.effecthitname hit
set bullet.touchdestroy.effectdie bulletdie
set bullet.touchdestroy.effectdiename burst", @"
touch powerbutton01
run 0.5
print Time.timeScale
print PowerFx03.GameObject.active
run 6
touch powerbutton01
run 0.5
print Time.timeScale
print PowerFx03.GameObject.active
trigger zombie power
run 0.2
print zombie.touchdestroy.AlienHP
print dmgtext.GUIText.text
run 2
print Time.timeScale
print PowerFx03.GameObject.active
print powerbutton01.GUITexture.texture
click zombie
run 0.1
print dmgtext.GUIText.text
trigger bullet power3
run 0.5
print bullet
"));
		// The three timeScale reads are before the power, during it (SlowMotionSpeed 0.5) and
		// after it ends.
		Assert.Equal(new[] { "1", "0.5", "1" }, All(run, "Time.timeScale"));
		Assert.Equal(new[] { "False", "True", "False" }, All(run, "PowerFx03.GameObject.active"));
		Assert.Equal("30", run.Value("zombie.touchdestroy.AlienHP"));
		Assert.Contains("dmgtext.GUIText.text = 70", run.Lines);
		// After firing, the button texture must be the second rechargebutton entry, charging.
		Assert.Equal("charging", run.Value("powerbutton01.GUITexture.texture"));
		Assert.Contains("dmgtext.GUIText.text = Critical!X3", run.Lines);
		Assert.Contains("bullet: inactive, position (0.0, 0.0, 0.0)", run.Lines);
	}

	/// <summary>
	/// Builds a PotionAndBag slot at x 0.1 and the given y, turning on the kind flag (EnablePotion
	/// or EnableBagpack). The sign and info objects it refers to must be created by the caller, as
	/// the potion test does.
	/// </summary>
	static string Slot(string o, string y, string kind) => $@"
object {o} GUITexture PotionAndBag
set {o}.Transform.position 0.1,{y},0
set {o}.Transform.localScale 0.1,0.1,1
set {o}.PotionAndBag.{kind} true
set {o}.PotionAndBag.itemtexture i0,i1,i2,i3,i4,i5
set {o}.PotionAndBag.activatebutton a0,a1
set {o}.PotionAndBag.infoTEXT info
set {o}.PotionAndBag.Sign sign";

	/// <summary>
	/// A StoreData object with three slots. The potion test writes its save with it in a first run
	/// and includes it again in the battle; the victory test adds it to the battle.
	/// </summary>
	const string Store = "\nobject xmlstorage StoreData\nset xmlstorage.StoreData.slot a,b,c\n";

	/// <summary>
	/// The first run writes store data: active items 0, 1, 4, two level-one potions and one bag.
	/// The battle then drops health from 30 to 15 with one hit. Each potion tap adds AmountAddLife
	/// 5: 15 to 20, then 25, and with both potions spent a further tap leaves 25. The potion slot
	/// brings health to 30. Bag taps must leave AmountTalisman at 165 both times.
	/// </summary>
	[Fact]
	public void PotionsHealAndSaveOneFewerBagsAddTalismansNoneLeftDoNothing()
	{
		var run = WithSave("healthcollection.xml", "<selection><health totalhealth=\"30\" totalhealth2=\"2\" totalhealth3=\"0\" totalhealth4=\"0\" totalhealth5=\"0\" /></selection>");
		// The same HostRun runs twice, so the store save from this first script is on disk when
		// the battle starts.
		run.Run(Store + @"run 0.1
set xmlstorage.StoreData.activeitem 0,1,4
set xmlstorage.StoreData.potion 0,2,0,0,0,0
set xmlstorage.StoreData.bagpack 0,1,0,0,0,0
send xmlstorage Save");
		run.Run(Battle(Store + @"
object potioncount GUIText
object potionbutton GUITexture SpecialShootScript
set potionbutton.Transform.position 0.1,0.3,0
set potionbutton.Transform.localScale 0.1,0.1,1
set potionbutton.SpecialShootScript.ConsumableItem true
set potionbutton.SpecialShootScript.PotionLevel01 true
set potionbutton.SpecialShootScript.ConsumableCount potioncount
set potionbutton.SpecialShootScript.healthBar potioncount
set potionbutton.SpecialShootScript.rechargebutton p0,p1,p2
set potionbutton.SpecialShootScript.AmountAddLife 5
object StatsPotion GUIText PotionStats
set StatsPotion.PotionStats.PotionLevel01 true
set StatsPotion.PotionStats.PotionText01 StatsPotion
object sign GUITexture
object info GUIText" + Slot("potionslot", "0.5", "EnablePotion") + Slot("bagslot", "0.7", "EnableBagpack") + @"
set zombieA.touchdestroy.AlienAttackValue 15", @"
print StatsPotion.GUIText.text
trigger zombie ZombieAttackAnimation
run 1
touch potionbutton
touch potionbutton
run 0.5
print Health.HealthStats.drophealth
touch potionbutton
run 0.5
print Health.HealthStats.drophealth
touch potionbutton
run 0.5
print Health.HealthStats.drophealth
touch potionslot
run 0.5
print Health.HealthStats.drophealth
touch bagslot
run 0.5
print TaoMaster.PlayerStats.AmountTalisman
touch bagslot
run 0.5
print TaoMaster.PlayerStats.AmountTalisman
"));
		Assert.Equal("2", run.Value("StatsPotion.GUIText.text"));
		Assert.Equal(new[] { "20", "25", "25", "30" }, All(run, "Health.HealthStats.drophealth")); // a potion a tap, however quick
		// Both level-one potions are used in the battle, so the saved count must drop to 0.
		Assert.Contains("totalhealth2=\"0\"", run.SaveFile("healthcollection.xml"));
		Assert.Equal(new[] { "165", "165" }, All(run, "TaoMaster.PlayerStats.AmountTalisman"));
		Assert.Contains("<potion01>1</potion01>", run.SaveFile("LeaderboardData.xml"));
	}

	/// <summary>
	/// With TotalZombie 2, the first kill must not win and the second must. The win saves 700 gold,
	/// unlocks stage 3 for page 3, and writes stagelock04 to the leaderboard save. It also slides
	/// GameChatEnd from y -1 to its OpenLocation 0.5 and enables GameText.
	/// </summary>
	[Fact]
	public void AllZombiesDownWinsTheStageSavesGoldAndOpensTheNextStage()
	{
		var run = new HostRun().Run(Battle(Store + @"
set TaoMaster.PlayerStats.TotalZombie 2
set TaoMaster.PlayerStats.ExpansionStage true
set PlayStoryScript.currentpagenumber 3", @"
click zombie
run 0.6
click zombie
run 3
print TaoMaster.PlayerStats.stagevictory
click zombie
run 0.6
click zombie
run 4
print TaoMaster.PlayerStats.stagevictory
print GameChatEnd
print GameText.GUIText.enabled
"));
		Assert.Equal(new[] { "False", "True" }, All(run, "TaoMaster.PlayerStats.stagevictory"));
		Assert.Contains("totalmoney=\"700\"", run.SaveFile("moneycollection.xml"));
		Assert.Contains("<stage stageid=\"3\" lock=\"False\"", run.SaveFile("stageselection.xml"));
		Assert.Contains("<stagelock04>true</stagelock04>", run.SaveFile("LeaderboardData.xml"));
		// Only the y position changes: the scene places GameChatEnd at (0.5, -1, 0) and the
		// expected line has it at y 0.5.
		Assert.Contains("GameChatEnd: active, position (0.5, 0.5, 0.0), texture none", run.Lines);
		Assert.Equal("True", run.Value("GameText.GUIText.enabled"));
	}
}
