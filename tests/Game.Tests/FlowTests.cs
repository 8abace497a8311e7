/*
 * Tests the battle flow: the pause menu, the story chats before and after play, the endless map
 * with its waves and grade, and the score, combo and crystals. Each test joins shared scene
 * constants with its own commands and runs them through HostRun. Most tests then compare the
 * printed lines in order, through Shown, which drops the save readers' notes so that only game
 * output is matched.
 */
using System.Linq;
using Xunit;

public class FlowTests
{
	// A battle scene: the objects PlayerStats, ACam and the two story chats look up.
	const string Battle = @"
levels Stage01 Lobby PlayPage02
object ""Main Camera"" Camera touchattackmouse
tag ""Main Camera"" MainCamera
object TaoMaster GUIText PlayerStats
object Gold GUIText MoneyStats
object StageNumber GUIText
object Goldicon
object ""Main Gui"" TransDoorScript
object WarningBg TransDoorScript
object Hero TransDoorScript Animation
object Girl TransDoorScript Animation
object Third TransDoorScript Animation
object BorderUp TransDoorScript
object BorderDown TransDoorScript
object BulletMiss Collider
object GameText GUIText
object blacktransition GUITexture fadetexture
set blacktransition.GUITexture.enabled false
set blacktransition.fadetexture.Glowtexture blacktransition
set blacktransition.fadetexture.whitetoblack false
object GameSkipChat GUITexture GenericSceneSelectScript
set GameSkipChat.Transform.localPosition 0.9,0.1,0
set GameSkipChat.Transform.localScale 0,0,0
set GameSkipChat.GUITexture.pixelInset -40,-20,80,40
set GameSkipChat.GenericSceneSelectScript.StageSelect false
object GameChatBegin GUITexture InGameChat
object GameChatEnd GUITexture InGameChat
set GameChatBegin.Transform.localScale 0,0,0
set GameChatEnd.Transform.localScale 0,0,0
set GameChatBegin.GUITexture.pixelInset 200,50,400,100
set GameChatEnd.GUITexture.pixelInset 200,300,400,100
object spawn1
object spawn2
active spawn1 false
active spawn2 false
set TaoMaster.PlayerStats.hero Hero
set TaoMaster.PlayerStats.girl Girl
set TaoMaster.PlayerStats.blackborderup BorderUp
set TaoMaster.PlayerStats.blackborderdown BorderDown
set TaoMaster.PlayerStats.chatboxbegin GameChatBegin
set TaoMaster.PlayerStats.chatbox GameChatEnd
object pbar
object powerbutton01 GUITexture SpecialShootScript
object powerbutton02 GUITexture SpecialShootScript
object powerbutton03 GUITexture SpecialShootScript
set powerbutton01.Transform.localScale 0,0,0
set powerbutton02.Transform.localScale 0,0,0
set powerbutton03.Transform.localScale 0,0,0
set powerbutton01.SpecialShootScript.healthBar pbar
set powerbutton02.SpecialShootScript.healthBar pbar
set powerbutton03.SpecialShootScript.healthBar pbar
set powerbutton01.SpecialShootScript.rechargebutton ready,charging
set powerbutton02.SpecialShootScript.rechargebutton ready,charging
set powerbutton03.SpecialShootScript.rechargebutton ready,charging
object pbutton01pivot
object pbutton02pivot
object pbutton03pivot
object healthbar01
object healthbar02
object healthbar03
set healthbar01.Transform.localPosition 0,0.9,0
object Robot SuperpowerDamage
object Robot2 SuperpowerDamage
object Robot3 SuperpowerDamage
object mapname Animation ACam
set mapname.ACam.StartDelay 1
";

	/// <summary>
	/// The begin chat starts by itself and may bring out up to two hidden spawn points. The end
	/// chat loads PlayPage02 when it finishes. Each chat has one page.
	/// </summary>
	const string Chats = @"
set GameChatBegin.InGameChat.startchat true
set GameChatBegin.InGameChat.TotalPages 1
set GameChatBegin.InGameChat.hiddenspawnlimit 2
set GameChatBegin.InGameChat.hiddenspawnpoint spawn1,spawn2
set GameChatEnd.InGameChat.TotalPages 1
set GameChatEnd.InGameChat.pagename PlayPage02
";

	/// <summary>What the game printed, without the save readers' first-run notes.</summary>
	static string[] Shown(HostRun run)
	{
		// Keeps the order of the lines and drops empty ones and those starting "XML" or "Could
		// not".
		return run.Lines.Where(l => l != "" && !l.StartsWith("XML") && !l.StartsWith("Could not")).ToArray();
	}

	/// <summary>
	/// Fills one InGameChat with its two lines and three characters, all writing to GameText. The
	/// two lines are quoted as one value because they hold spaces.
	/// </summary>
	static string Chat(string name, string first, string second)
	{
		return $"set {name}.InGameChat.activateimage chatbox\nset {name}.InGameChat.characterChat \"{first},{second}\"\n" +
			$"set {name}.InGameChat.animationlistHero a,b\nset {name}.InGameChat.animationlistGirl a,b\n" +
			$"set {name}.InGameChat.characterlist Hero,Girl,Third\nset {name}.InGameChat.GameText GameText\n";
	}

	/// <summary>
	/// Only PauseButton opens PopMenu, with StopValue 0. Resume and Quit are children of PopMenu,
	/// and Quit alone has GoMenu. healthbar01 starts at y 0.9 so that its move can be seen.
	/// </summary>
	const string Pause = @"
levels Stage01 Lobby
object ""Main Gui"" TransDoorScript
object healthbar01
object healthbar02
object healthbar03
object healthbar01pivot
object healthbar02pivot
object healthbar03pivot
set healthbar01pivot.Transform.localPosition 0,0.9,0
set healthbar01.Transform.localPosition 0.2,0.9,0
object PopMenu
active PopMenu false
object PauseButton GUITexture PauseMenu
set PauseButton.Transform.localScale 0,0,0
set PauseButton.GUITexture.pixelInset 860,560,60,60
set PauseButton.PauseMenu.EnablePopup true
set PauseButton.PauseMenu.StopValue 0
set PauseButton.PauseMenu.PopMenu PopMenu
object Resume GUITexture PauseMenu
object Quit GUITexture PauseMenu
parent Resume PopMenu
parent Quit PopMenu
set Resume.Transform.localScale 0,0,0
set Quit.Transform.localScale 0,0,0
set Resume.GUITexture.pixelInset 400,300,160,40
set Quit.GUITexture.pixelInset 400,200,160,40
set Resume.PauseMenu.PopMenu PopMenu
set Quit.PauseMenu.PopMenu PopMenu
set Quit.PauseMenu.GoMenu true
run 0.2
";

	[Fact]
	public void PauseStopsTimeAndOpensTheMenuResumeGoesOnQuitLoadsLobby()
	{
		// The Quit tap is followed by 0.9 s, a print of the level name and a further 0.2 s, so the
		// test shows when the Lobby load lands.
		var run = new HostRun().Run(Pause + @"
touch PauseButton
run 0.2
print Time.timeScale
print PopMenu
print healthbar01
touch Resume
run 0.2
print Time.timeScale
print PopMenu
print healthbar01
touch PauseButton
run 0.2
touch Quit
run 0.9
print Application.loadedLevelName
run 0.2
");
		// While paused, timeScale is 0 and healthbar01 sits at y -100. Resume brings back 1 and y
		// 0.9. The level name is still empty at 0.9 s after Quit, and "level Lobby" appears only
		// after the further 0.2 s.
		Assert.Equal(new[] { "Time.timeScale = 0", "PopMenu: active, position (0.0, 0.0, 0.0)", "healthbar01: active, position (0.2, -100.0, 0.0)",
			"Time.timeScale = 1", "PopMenu: inactive, position (0.0, 0.0, 0.0)", "healthbar01: active, position (0.2, 0.9, 0.0)",
			"Application.loadedLevelName = ", "level Lobby" }, Shown(run));
	}

	[Fact]
	public void AHiddenPauseButtonIgnoresTaps()
	{
		// With its GUITexture disabled, PauseButton is expected to leave timeScale at 1 and
		// PopMenu closed.
		var run = new HostRun().Run(Pause + @"
set PauseButton.GUITexture.enabled false
touch PauseButton
run 0.2
print Time.timeScale
print PopMenu
");
		Assert.Equal("1", run.Value("Time.timeScale"));
		Assert.Contains("PopMenu: inactive", run.Output);
	}

	[Fact]
	public void StartChatPagesThenPlayStartsAndSkipEndsTheEndChatWithItsPage()
	{
		// Two s let the begin chat start. Three touches page through it and close it, then
		// OpenDoor starts the end chat, which GameSkipChat cuts short.
		var run = new HostRun().Run(Battle + Chats + Chat("GameChatBegin", "Hero: zombies!", "Girl: run!") + Chat("GameChatEnd", "Hero: done", "Girl: home") + @"
run 2
print GameText.GUIText.enabled
touch GameChatBegin
print GameText.GUIText.text
touch GameChatBegin
print GameText.GUIText.text
print BulletMiss.Collider.enabled
touch GameChatBegin
run 0.2
print BulletMiss.Collider.enabled
print spawn2
print GameChatBegin
print GameSkipChat.GenericSceneSelectScript.SkipChatEnd
run 1.2
print healthbar01
send GameChatEnd OpenDoor
touch GameSkipChat
run 2.8
print blacktransition.GUITexture.enabled
print AudioListener.volume
print Application.loadedLevelName
run 0.3
");
		// Each touch swaps the texture and shows the next line. BulletMiss is off during the chat
		// and back on after it. spawn2 comes out because of the spawn limit. The skip leads to the
		// fade, volume 0 and the PlayPage02 load.
		Assert.Equal(new[] { "GameText.GUIText.enabled = True", "swap texture", "GameText.GUIText.text = Hero: zombies!", "swap texture",
			"GameText.GUIText.text = Girl: run!", "BulletMiss.Collider.enabled = False", "wait bug", "BulletMiss.Collider.enabled = True",
			"spawn2: active, position (0.0, 0.0, 0.0)", "GameChatBegin: inactive, position (0.0, 0.0, 0.0), texture chatbox",
			"GameSkipChat.GenericSceneSelectScript.SkipChatEnd = True", "wait bug confirm", "healthbar01: active, position (0.0, 0.9, 0.0)",
			"blacktransition.GUITexture.enabled = True", "AudioListener.volume = 0", "Application.loadedLevelName = ", "level PlayPage02" }, Shown(run));
	}

	[Fact]
	public void TapsDuringAPagesBlockTimeAreIgnored()
	{
		// The begin chat is switched off, so only the end chat runs, with a block time of 1,1. Two
		// quick touches right after OpenDoor leave the first line showing; after 1 s one touch
		// moves on.
		var run = new HostRun().Run(Battle + Chats + Chat("GameChatEnd", "Hero: done", "Girl: home") + @"
active GameChatBegin false
set GameChatEnd.InGameChat.EnableBlockMessage true
set GameChatEnd.InGameChat.blocktime 1,1
run 0.5
send GameChatEnd OpenDoor
touch GameChatEnd
touch GameChatEnd
print GameText.GUIText.text
run 1
touch GameChatEnd
print GameText.GUIText.text
");
		Assert.Equal(new[] { "GameText.GUIText.text = Hero: done", "swap texture", "GameText.GUIText.text = Girl: home" }, Shown(run));
	}

	/// <summary>
	/// An endless map that loops, with two zombie kinds. Zombie2 starts with 50 HP and drops 200.
	/// Seven grade images each have a grey texture, and 2.5 s pass before the test commands run.
	/// </summary>
	const string Endless = Battle + @"
set mapname.ACam.unlimited_run true
set mapname.ACam.SlotLimit 2
set mapname.ACam.LimitPoint 1,2
set mapname.ACam.Point point02,point03
set mapname.ACam.wavepointlimit 1
clip mapname point02 0.5
prefab Zombie1 zombiehop touchdestroy
prefab Zombie2 zombiehop touchdestroy
set Zombie2.touchdestroy.AlienHP 50
set Zombie2.touchdestroy.AmountDropMoney 200
set mapname.ACam.zombieprefab Zombie1,Zombie2
prefab SpawnSet
set mapname.ACam.SpawnPointPrefab SpawnSet
prefab Garbage
set mapname.ACam.garbagePrefab Garbage
object ZombiesSpawnPoints
set TaoMaster.PlayerStats.TotalZombie 3
object GradingSystem GradingSystem
object g0 GUITexture
object g1 GUITexture
object g2 GUITexture
object g3 GUITexture
object g4 GUITexture
object g5 GUITexture
object g6 GUITexture
set GradingSystem.GradingSystem.GradingGui g0,g1,g2,g3,g4,g5,g6
set GradingSystem.GradingSystem.GradingGuiGrey grey0,grey1,grey2,grey3,grey4,grey5,grey6
run 2.5
";

	[Fact]
	public void EndlessMapLoopsWithStrongerZombiesAndTheGradeFollowsTheWaves()
	{
		// AddZombiePoint is sent once, then twice, then three times, with prints between, so the
		// wave count, the buffs and the loop can be traced step by step.
		var run = new HostRun().Run(Endless + @"
send mapname AddZombiePoint
run 2
print Zombie1.touchdestroy.AlienHP
print garbagecollector
send mapname AddZombiePoint
send mapname AddZombiePoint
print mapname.ACam.wavepoint
print mapname.ACam.ZombieSpawned
print Zombie2.touchdestroy.AlienHP
print Zombie2.touchdestroy.AmountDropMoney
print Zombie1.zombiehop.JumpDistance
run 2
print Zombie2.touchdestroy.AlienHP
send mapname AddZombiePoint
send mapname AddZombiePoint
send mapname AddZombiePoint
run 0.1
print mapname.ACam.wavepoint
print Zombie1.zombiehop.JumpDistance
run 0.1
print ZombiesSpawnPoints
send mapname stopcamera
print g1
print g0
");
		// After the first loop, Zombie1's AlienHP is expected to read 22.
		Assert.Equal("22", run.Value("Zombie1.touchdestroy.AlienHP"));
		Assert.Contains("garbagecollector: active", run.Output);
		Assert.Equal("0", run.Value("mapname.ACam.ZombieSpawned"));
		// the move the second kill started was still waiting when the map looped: it buffs nothing
		Assert.Equal(new[] { "60", "60" }, run.Lines.Where(l => l.StartsWith("Zombie2.touchdestroy.AlienHP")).Select(l => l.Substring(31)));
		// Zombie2's drop is expected to rise from 200 to 220.
		Assert.Equal("220", run.Value("Zombie2.touchdestroy.AmountDropMoney"));
		// The wave count is expected to show 1 and then 2.
		Assert.Equal(new[] { "mapname.ACam.wavepoint = 1", "mapname.ACam.wavepoint = 2" }, run.Lines.Where(l => l.StartsWith("mapname.ACam.wavepoint")));
		// JumpDistance is 11 at both prints, so the second loop leaves it as it was.
		Assert.Equal(new[] { "Zombie1.zombiehop.JumpDistance = 11", "Zombie1.zombiehop.JumpDistance = 11" }, run.Lines.Where(l => l.Contains("JumpDistance")));
		Assert.Contains("ZombiesSpawnPoints: active", run.Output);
		// g1 is expected to show its grey texture and g0 to have none once the camera stops.
		Assert.Contains("g1: active, position (0.0, 0.0, 0.0), texture grey1", run.Lines);
		Assert.Contains("g0: active, position (0.0, 0.0, 0.0), texture none", run.Lines);
	}

	[Fact]
	public void GradeBandsAndANormalRunNeitherLoopsNorGrades()
	{
		// Grades wave 7 and then wave 19. It then turns looping off, resets the wave to 0 and
		// sends LoopMap, stopcamera and AddZombiePoint to show they do nothing on a normal run.
		var run = new HostRun().Run(Endless + @"
set mapname.ACam.wavepoint 7
send GradingSystem GradingStart
set mapname.ACam.wavepoint 19
send GradingSystem GradingStart
set mapname.ACam.wavepoint 0
set mapname.ACam.unlimited_run false
send mapname LoopMap
send mapname stopcamera
send mapname AddZombiePoint
print g3
print g6
print g0
print mapname.ACam.wavepoint
print mapname.ACam.ZombieSpawned
print mapname.ACam.cameramove
");
		// Wave 7 is expected to grey g3, and wave 19 to leave g6 without a texture.
		Assert.Contains("g3: active, position (0.0, 0.0, 0.0), texture grey3", run.Lines);
		Assert.Contains("g6: active, position (0.0, 0.0, 0.0), texture none", run.Lines);
		Assert.Contains("g0: active, position (0.0, 0.0, 0.0), texture none", run.Lines);
		Assert.Equal("0", run.Value("mapname.ACam.wavepoint"));
		Assert.Equal("0", run.Value("mapname.ACam.ZombieSpawned"));
		// The wave count, the spawned count and cameramove all stay at their start values.
		Assert.Equal("False", run.Value("mapname.ACam.cameramove"));
	}

	[Fact]
	public void KillsAndHitsRaiseTheScoreAMissRestartsTheComboAndCrystalsFollow()
	{
		// zombieA falls to two clicks: combo levels 1 and 2 add 1 + 2, the kill 1 more.
		var run = new HostRun().Run(BattleTests.Battle(@"
object Points GUIText PointScript
object Result ResultScript
set Result.ResultScript.limit01 4
set Result.ResultScript.limit02 30
object Crystaltest02 GUITexture
object Crystaltest03 GUITexture
set Crystaltest02.GUITexture.enabled false
set Crystaltest03.GUITexture.enabled false
prefab missfx
set ""Main Camera.touchattackmouse.miss"" missfx", @"
click zombie
run 0.6
click zombie
run 3
print Points.GUIText.text
print Crystaltest02.GUITexture.enabled
click BulletMiss
run 0.6
click zombie
run 0.6
click zombie
run 3
print Points.GUIText.text
print Crystaltest03.GUITexture.enabled
"));
		// The first kill gives 4 points, matching limit01, and Crystaltest02 shows. After the
		// miss, the second kill adds 4 more for 8, below limit02, and Crystaltest03 stays hidden.
		Assert.Equal(new[] { "Points.GUIText.text = Points : 000000004", "Crystaltest02.GUITexture.enabled = True",
			"Points.GUIText.text = Points : 000000008", "Crystaltest03.GUITexture.enabled = False" },
			run.Lines.Where(l => l.StartsWith("Points.") || l.StartsWith("Crystaltest")));
		Assert.DoesNotContain("error", run.Output);
	}
}
