/*
 * Each test writes a text script of level, object, set, run, touch, click and print commands,
 * plays it through a fresh or reused HostRun, and checks the printed lines, the level loads and
 * the save files left in its data folder. Button builds a GUI button that taps can hit at a chosen
 * viewport x, and the Saves script fills the save folder before state moves. Tests that call Run
 * more than once on the same HostRun expect what one call saved to be there for the next call.
 */
using System.IO;
using System.Linq;
using Xunit;

public class MenuTests
{
	// An 80 by 80 pixel GUI button centred at viewport point x,0.5.
	static string Button(string name, string types, float x) =>
		$"object {name} {types} GUITexture\nset {name}.Transform.localScale 0,0,0\nset {name}.Transform.position {x},0.5,0\n" +
		$"set {name}.GUITexture.pixelInset -40,-40,80,80\n";

	[Fact]
	public void LogoFadesThenLoadsTheNamedLevelAndTheMoviePlays()
	{
		// The clock reaches 1.9, 2.5 and then 5.2 seconds. The black fader is still disabled and
		// no level is loaded at 1.9 s, it is enabled and half faded at 2.5 s, and StartPage has
		// loaded by 5.2 s.
		var run = new HostRun().Run(@"
levels Logo StartPage
object Logo LogoStartScript
set Logo.LogoStartScript.Stagename StartPage
object blacktransition GUITexture fadetexture
set blacktransition.GUITexture.enabled false
set blacktransition.fadetexture.Glowtexture blacktransition
set blacktransition.fadetexture.whitetoblack false
set blacktransition.fadetexture.blacktowhite true
set blacktransition.fadetexture.alpha 0
object Movie videoplay AudioSource
run 1.9
print blacktransition.GUITexture.enabled
print Application.loadedLevelName
run 0.6
print blacktransition.GUITexture.enabled
print blacktransition.fadetexture.alpha
run 2.7
print Application.loadedLevelName
");
		// The movie line only appears because the scene holds a videoplay object.
		Assert.Contains("movie OpeningVideo.mp4", run.Lines);
		// Only lines starting with "b", "A" or "level" are kept, so the movie and other output
		// drop out. The Replace turns the single-precision 0.50000006 into 0.5 so that the alpha
		// compares exactly.
		Assert.Equal(new[] { "blacktransition.GUITexture.enabled = False", "Application.loadedLevelName = ", "blacktransition.GUITexture.enabled = True",
			"blacktransition.fadetexture.alpha = 0.5", "level StartPage", "Application.loadedLevelName = StartPage" },
			run.Lines.Where(l => l.StartsWith("b") || l.StartsWith("A") || l.StartsWith("level")).Select(l => l.Replace("0.50000006", "0.5")));
	}

	[Fact]
	public void EachScreenButtonShowsItsPressedTextureFadesAndLoadsItsLevelWhileMainSongStays()
	{
		// Each tuple holds the button's script type, any set commands it needs, and the level it
		// must load. PlayPageScript builds PlayPage03 from its pagenumber of 3, and
		// StartGameScript2 builds PlayPage05 from the shared currentpagenumber of 5.
		var buttons = new[] {
			("MainPageScript", "", "StartPage"), ("MainmenuScript2", "", "StartPage"), ("LoadGameScript2", "", "UpgradeStorePage"),
			("OptionsScript", "", "OptionsPage"), ("StageSelectScript", "", "StageSelect"),
			("PlayPageScript", "set BPlayPageScript.PlayPageScript.pagenumber 3", "PlayPage03"),
			("StartGameScript2", "set PlayStoryScript.currentpagenumber 5", "PlayPage05"), ("LastStoryPage", "", "Story19"),
			("GenericSceneSelectScript", "set BGenericSceneSelectScript.GenericSceneSelectScript.pagename Lobby", "Lobby") };
		// The levels line must name every target level. The first Fader fades in for one second
		// before its alpha is printed, and that value becomes alpha[0] below.
		string scene = "levels " + string.Join(" ", buttons.Select(b => b.Item3)) + "\n" +
			"object MainSong MainSong\nobject Fader FadeInOut\nset Fader.FadeInOut.delaytime 0\nrun 1\nprint Fader.FadeInOut.alpha\n";
		// Time scale is forced to 0.5 before each tap, so the printed value shows which scripts
		// restore it to 1. The 0.3 s and 2.5 s runs let the fade and the load finish. A fresh
		// MainSong copy then appears in each new scene to test duplicate removal.
		foreach (var (type, extra, _) in buttons)
		{
			string b = "B" + type;
			// PlayPageScript gets no activatebutton textures, which is why its texture is later
			// expected to stay null.
			scene += Button(b, type, 0.5f) + (type == "PlayPageScript" ? "" : $"set {b}.{type}.activatebutton up,down\n") + extra + "\n" +
				$"set Time.timeScale 0.5\ntouch {b}\nprint {b}.GUITexture.texture\nprint Time.timeScale\nrun 0.3\n" +
				(type == "MainPageScript" ? "print Fader.FadeInOut.alpha\n" : "") + $"run 2.5\nobject Song{type} MainSong\nrun 0.1\n";
		}
		// A second fader is created after all the presses to check that fading in still works in a
		// later scene.
		scene += "object Fader2 FadeInOut\nset Fader2.FadeInOut.delaytime 0\nrun 1\nprint Fader2.FadeInOut.alpha\n";
		var run = new HostRun().Run(scene + "print MainSong\nprint SongLastStoryPage\n");
		// Exactly one level load is expected per press, in the order of the buttons.
		Assert.Equal(buttons.Select(b => "level " + b.Item3), run.Lines.Where(l => l.StartsWith("level ")));
		foreach (var (type, _, _) in buttons)
			Assert.Equal(type == "PlayPageScript" ? "null" : "down", run.Value($"B{type}.GUITexture.texture"));
		// Only the main page and main menu buttons set time back to 1.
		Assert.Equal(new[] { "1", "1", "0.5", "0.5" }, run.Lines.Where(l => l.StartsWith("Time.timeScale")).Take(4).Select(l => l.Substring(17)));
		// The fade darkens again (0.7 after a second of fading in) once the first button is pressed.
		float[] alpha = run.Lines.Where(l => l.StartsWith("Fader.")).Select(l => float.Parse(l.Substring(23))).ToArray();
		Assert.True(alpha[0] < 0.72f && alpha[1] > alpha[0], string.Join(",", alpha));
		// The next screen's fader fades in again after those presses.
		Assert.True(float.Parse(run.Value("Fader2.FadeInOut.alpha")) < 1f, run.Value("Fader2.FadeInOut.alpha"));
		// The first MainSong survives every load; the copies the later scenes bring are removed.
		Assert.Contains("MainSong: active, position (0.0, 0.0, 0.0)", run.Lines);
		// Single requires exactly one error line. So printing MainSong succeeded, and only the
		// last scene's song copy is missing.
		Assert.Equal("error: print SongLastStoryPage: no object named SongLastStoryPage", run.Lines.Single(l => l.Contains("error")));
	}

	[Fact]
	public void HiddenAndInfoButtonsIgnoreTapsAndGenericButtonRestartsTheLevelAndStopsTheSong()
	{
		// Hidden has its GUITexture disabled at x 0.2, and Info sits at x 0.4. Neither tap may
		// change a texture or load a level.
		var run = new HostRun().Run("levels Logo PlayPage07\nobject MainSong MainSong\n" + Button("Hidden", "MainPageScript", 0.2f) +
			"set Hidden.MainPageScript.activatebutton up,down\nset Hidden.GUITexture.enabled false\n" + Button("Info", "InfoScript2", 0.4f) + @"
touch Hidden
touch Info
run 1
print Hidden.GUITexture.texture
object R GenericSceneSelectScript GUITexture
set R.GenericSceneSelectScript.activatebutton up,down
set R.GenericSceneSelectScript.StageSelect false
set R.GenericSceneSelectScript.RestartLevel true
set R.GenericSceneSelectScript.DestroySong true
call Application.LoadLevelAdditive PlayPage07
click R
run 0.5
object Song2 MainSong
run 0.1
print Song2
");
		// The disabled button never switched to its pressed texture.
		Assert.Equal("null", run.Value("Hidden.GUITexture.texture"));
		// The first PlayPage07 comes from the additive load and the second from R's restart.
		Assert.Equal(new[] { "level PlayPage07", "level PlayPage07" }, run.Lines.Where(l => l.StartsWith("level ")));
		// DestroySong removed the first MainSong, so the later Song2 is not treated as a duplicate
		// and stays.
		Assert.Contains("Song2: active, position (0.0, 0.0, 0.0)", run.Lines);
		Assert.DoesNotContain("error", run.Output);
	}

	/// <summary>
	/// Each reader reads and then saves, leaving four default save files. Background and "Main
	/// Camera" give the state moves scene objects to act on.
	/// </summary>
	const string Saves = @"
levels StartPage UpgradeStorePage StageSelect Credit
call XMLCaveReader.ReadSelection 0
call XMLCaveReader.Save
call XMLMoneyReader.ReadMoney
call XMLMoneyReader.Save
call XMLRobotReader.ReadActive 0
call XMLRobotReader.Save
call XMLHealthReader.ReadHealth
call XMLHealthReader.Save
object Background
object ""Main Camera"" Camera
";

	[Fact]
	public void NewGameDeletesCaveMoneyAndRobotSavesAndLoadsTheUpgradeStore()
	{
		// The total of 1234 is saved first, so the later read shows whether the new game replaced
		// it.
		var run = new HostRun().Run(Saves + "call XMLMoneyReader.WriteTotalamount 1234\ncall StateDiagram.MoveState StartGame\nrun 0.1\nprint StateDiagram.gameState\n" +
			"print Background\ncall XMLMoneyReader.ReadMoney\ncall XMLMoneyReader.ReadTotalamount\n");
		Assert.Contains("level UpgradeStorePage", run.Lines);
		Assert.Equal("UpgradeStore", run.Value("StateDiagram.gameState"));
		Assert.Contains("error: print Background: no object named Background", run.Lines);
		// Only the health save survives a new game. The cave, money and robot files are deleted.
		Assert.Equal(new[] { "healthcollection.xml" }, Directory.GetFiles(run.DataPath, "*.xml", SearchOption.AllDirectories).Select(Path.GetFileName));
		Assert.Equal("500", run.Value("XMLMoneyReader.ReadTotalamount")); // the new game's gold, not the deleted save's
	}

	[Fact]
	public void CreditsComeBackToStartLoadGameLoadsStageSelectAndAnUnknownPairKeepsTheState()
	{
		// The moves are GameInfo, StartPage, PlayGame from StartPage (refused), LoadGame, and
		// GameInfo from LoadGame (refused). That gives True, True, False, True, False.
		var run = new HostRun().Run(Saves + @"
call StateDiagram.MoveState GameInfo
call StateDiagram.MoveState StartPage
call StateDiagram.MoveState PlayGame
print StateDiagram.gameState
call StateDiagram.MoveState LoadGame
print StateDiagram.gameState
call StateDiagram.MoveState GameInfo
print StateDiagram.gameState
");
		Assert.Equal(new[] { "level Credit", "level StartPage", "level StageSelect" }, run.Lines.Where(l => l.StartsWith("level ")));
		// Substring(25) skips "StateDiagram.MoveState = ", which is 22 characters plus 3. The same
		// width works for the gameState lines.
		Assert.Equal(new[] { "True", "True", "False", "True", "False" },
			run.Lines.Where(l => l.StartsWith("StateDiagram.MoveState")).Select(l => l.Substring(25)));
		Assert.Equal(new[] { "StartPage", "LoadGame", "LoadGame" }, run.Lines.Where(l => l.StartsWith("StateDiagram.gameState")).Select(l => l.Substring(25)));
		// Each of the two refused pairs prints "Unknown State" once and leaves gameState
		// unchanged.
		Assert.Equal(2, run.Lines.Count(l => l == "Unknown State"));
		// None of these moves deletes saves, so all four default files remain.
		Assert.Equal(4, Directory.GetFiles(run.DataPath, "*.xml", SearchOption.AllDirectories).Length);
	}

	/// <summary>
	/// The comic starts on page 0 with a limit of -2, and each Next moves one page toward it. The
	/// tap order is Back, Next, Next, Back, Next, Next, which gives left edge, -1, -2, -1, -2, then
	/// the right edge and a load.
	/// </summary>
	static string Comic(string type, string level) => $"levels {level}\nset PlayStoryScript.currentpagenumber 4\nobject StoryAll\n" +
		Button("Next", type, 0.8f) + $"set Next.{type}.movedir -1\nset Next.{type}.positionlimit -2\nset Next.{type}.activatebutton up,down\n" +
		Button("Back", type, 0.2f) + $"set Back.{type}.activatebutton up,down\nrun 0.1\ntouch Back\nrun 0.2\nprint StoryAll\n" +
		"touch Next\nrun 0.2\ntouch Next\nrun 0.2\ntouch Back\nrun 0.2\nprint StoryAll\ntouch Next\nrun 0.2\ntouch Next\nrun 0.6\n";

	[Fact]
	public void StoryComicMovesAPageATapAndPastTheLastPageLoadsThePlayPageOrTheCredits()
	{
		var run = new HostRun().Run(Comic("NextSceneScript", "PlayPage04"));
		// At page -1 StoryAll sits at x -6.8, so one page is 6.8 units wide.
		Assert.Equal(new[] { "StoryAll: active, position (0.0, 0.0, 0.0)", "StoryAll: active, position (-6.8, 0.0, 0.0)" },
			run.Lines.Where(l => l.StartsWith("StoryAll")));
		Assert.Equal(new[] { "Hit Left Edge : 0", "Move Right : -1", "Move Right : -2", "Move Left : -1", "Move Right : -2", "Hit Right Edge : -2" },
			run.Lines.Where(l => l.Contains(" : ")));
		Assert.Contains("level PlayPage04", run.Lines);
		// The last comic's pages move the same way and end on the credits.
		Assert.Equal("level CreditPage", new HostRun().Run(Comic("LastSceneScript", "CreditPage")).Lines.Single(l => l.StartsWith("level ")));
	}

	/// <summary>
	/// Only slot one of the stored map slots is unlocked, and NewMap starts inactive for
	/// DetectLockMap to show. Popup1 holds a confirm button and a cancel button. The main camera
	/// tag and the DragStuff slider serve the map drag.
	/// </summary>
	const string Map = @"
levels StageSelect PlayPage01 PlayPage02 ExpPage03
object MainSong MainSong
object Cam Camera
tag Cam MainCamera
object xmlstorage StoreData
set xmlstorage.StoreData.slot unlocked,none,none
object NewMap GUITexture
active NewMap false
object Lock DetectLockMap
set Lock.DetectLockMap.newmapbutton NewMap
object Map Collider
object slidecontrol DragStuff
set slidecontrol.DragStuff.targetItem Map
set slidecontrol.DragStuff.allowmovement false
set slidecontrol.DragStuff.speed 0.1
object Popup1
object Confirm1 MapInfoButton GUITexture
parent Confirm1 Popup1
set Confirm1.MapInfoButton.activatebutton up,down
set Confirm1.MapInfoButton.DestroySong true
object Cancel1 MapInfoButton GUITexture
parent Cancel1 Popup1
set Cancel1.MapInfoButton.activatebutton up,down
set Cancel1.MapInfoButton.confirmbutton false
set Cancel1.MapInfoButton.cancelbutton true
active Popup1 false
";

	/// <summary>
	/// Each stage button switches between the open, pressed and locked textures. It starts on
	/// "level" so the test can see whether the lock check replaced it.
	/// </summary>
	static string Stage(string name, int page, float x) => Button(name, "PlayStoryScript", x) +
		$"set {name}.PlayStoryScript.pagenumber {page}\nset {name}.PlayStoryScript.stagelockbutton open,pressed,locked\n" +
		$"set {name}.PlayStoryScript.popupmenu Popup1\nset {name}.GUITexture.texture level\n";

	[Fact]
	public void StageMapOpensAnOpenStagesPopupCancelsScrollsAndConfirmLoadsItsPlayPage()
	{
		// The script taps locked Stage2, which opens no popup, then opens and cancels Stage1's
		// popup. It drags the map, idles one second, then opens Stage1 again and confirms.
		var run = new HostRun().Run(Map + Stage("Stage1", 1, 0.2f) + Stage("Stage2", 2, 0.4f) + @"
set Confirm1.MapInfoButton.StageButton Stage1
set Cancel1.MapInfoButton.StageButton Stage1
run 0.1
print NewMap
print Stage2
touch Stage2
run 0.5
print Popup1
touch Stage1
run 0.5
print Popup1
click Cancel1
run 0.3
print Popup1
print Stage1
drag Map 960 320
drag Map 960 320
print Map
drag Map 0 640
print Map
run 1
print slidecontrol.DragStuff.boostlimit
touch Stage1
run 0.5
click Confirm1
run 3
print PlayStoryScript.currentpagenumber
print AudioListener.volume
print MainSong
");
		Assert.Contains("NewMap: active, position (0.0, 0.0, 0.0), texture none", run.Lines);
		Assert.Contains("Stage2: active, position (0.4, 0.5, 0.0), texture locked", run.Lines);
		// Split on space and comma leaves the state word second, for example "inactive" from
		// "Popup1: inactive, ...".
		Assert.Equal(new[] { "inactive", "active", "inactive" }, run.Lines.Where(l => l.StartsWith("Popup1")).Select(l => l.Split(' ', ',')[1]));
		Assert.Contains("Stage1: active, position (0.2, 0.5, 0.0), texture open", run.Lines);
		Assert.Equal(new[] { "Map: active, position (2.5, 0.0, 0.0)", "Map: active, position (0.4, 1.1, 0.0)" }, run.Lines.Where(l => l.StartsWith("Map:")));
		// Boostlimit is expected to come out close to the one second that passed without touches.
		Assert.InRange(float.Parse(run.Value("slidecontrol.DragStuff.boostlimit")), 0.9f, 1.1f); // a second without touches
		Assert.Equal("level PlayPage01", run.Lines.Single(l => l.StartsWith("level ")));
		Assert.Equal("1", run.Value("PlayStoryScript.currentpagenumber"));
		// Confirm carries DestroySong, so sound is muted and MainSong is gone by the time the play
		// page has loaded.
		Assert.Equal("0", run.Value("AudioListener.volume"));
		Assert.Contains("error: print MainSong: no object named MainSong", run.Lines);
	}

	[Fact]
	public void SavedStageUnlocksItsButtonAndExpansionPagesFollowTheStoreAndLoadExpPages()
	{
		// Both runs share one HostRun, so the stage save written by the first run is read by the
		// map in the second.
		var run = new HostRun();
		run.Run("call XMLStageReader.WriteActiveStage 1 1 2 false false\ncall XMLStageReader.Save\n");
		// A stagelock of false,false,true locks expansion page 2 and opens page 3. Confirm points
		// at Exp3 as a boss confirm, so it should load ExpPage03.
		run.Run(Map + Stage("Stage2", 2, 0.4f) + @"
run 0.1
set xmlstorage.StoreData.stagelock false,false,true
" + Stage("Exp2", 2, 0.6f) + Stage("Exp3", 3, 0.8f) + @"
set Exp2.PlayStoryScript.expansion true
set Exp3.PlayStoryScript.expansion true
set Confirm1.MapInfoButton.StageButton Exp3
set Confirm1.MapInfoButton.bossconfirmbutton true
run 0.1
print Stage2
print Stage2.PlayStoryScript.pagelevel
print Exp2
print Exp3
touch Exp2
run 0.5
print Popup1
touch Exp3
run 0.5
click Confirm1
run 0.7
");
		// With a saved stage, Stage2 keeps its "level" texture and reads pagelevel 2 from the
		// save.
		Assert.Contains("Stage2: active, position (0.4, 0.5, 0.0), texture level", run.Lines);
		Assert.Equal("2", run.Value("Stage2.PlayStoryScript.pagelevel"));
		Assert.Contains("Exp2: active, position (0.6, 0.5, 0.0), texture locked", run.Lines);
		Assert.Contains("Exp3: active, position (0.8, 0.5, 0.0), texture open", run.Lines);
		// Tapping the locked Exp2 left the popup closed.
		Assert.Contains("Popup1: inactive, position (0.0, 0.0, 0.0)", run.Lines);
		Assert.Equal("level ExpPage03", run.Lines.Single(l => l.StartsWith("level ")));
	}

	/// <summary>
	/// The seed fixes the random roll. The key list sets how many of each key kind are held, and
	/// the slot list gives the store data its slots.
	/// </summary>
	static string Boss(int seed, string keys) => $@"
levels StageSelect ExpPage11 ExpPage12
set Random.seed {seed}
object MainSong MainSong
object xmlstorage StoreData
set xmlstorage.StoreData.slot a,b,c
run 0.1
set xmlstorage.StoreData.key {keys}
object Info GUIText
object Count GUIText
" + Button("Key", "BossKeyUnlock", 0.5f) + @"
set Key.BossKeyUnlock.activatebutton up,down
set Key.BossKeyUnlock.infotext Info
set Key.BossKeyUnlock.keycounttext Count
";

	[Fact]
	public void GoldKeyIsSpentSavedAndAlwaysOpensTheBoss()
	{
		// The gold key count starts at 2 and drops to 1, and boss 2 then opens.
		var run = new HostRun().Run(Boss(2, "0,0,2") + @"
set Key.BossKeyUnlock.EnableKey02 true
set Key.BossKeyUnlock.bossID 2
run 0.1
touch Key
run 0.2
print Count.GUIText.text
run 2
");
		Assert.Equal("x1", run.Value("Count.GUIText.text"));
		Assert.Contains("level ExpPage12", run.Lines);
		string save = run.SaveFile("LeaderboardData.xml");
		Assert.Contains("<key02>1</key02>", save);
		Assert.Contains("<lockboss02>true</lockboss02>", save);
	}

	[Fact]
	public void IronKeyCanBreakAndWithNoKeyNothingIsSpent()
	{
		// The iron key count starts at 1. Seed 2 makes it break, and the second tap finds no key.
		var run = new HostRun().Run(Boss(2, "0,1,0") + @"
set Key.BossKeyUnlock.EnableKey01 true
set Key.BossKeyUnlock.bossID 1
run 0.1
touch Key
run 0.2
print Key.BossKeyUnlock.random01
print Info.GUIText.text
touch Key
run 2.2
print Count.GUIText.text
print xmlstorage.StoreData.lockboss
");
		// With seed 2 the roll is 77, which makes the iron key break.
		Assert.Equal("77", run.Value("Key.BossKeyUnlock.random01"));
		// The expected text is the message shown when the iron key breaks.
		Assert.Equal("可惜！铁锁匙坏了，成功率果然极低，幸好不贵。", run.Value("Info.GUIText.text"));
		Assert.Contains("no key", run.Lines);
		Assert.Equal("x0", run.Value("Count.GUIText.text"));
		// The broken key opens no boss, so every boss lock stays False and no level loads.
		Assert.Equal("False,False,False,False", run.Value("xmlstorage.StoreData.lockboss"));
		Assert.DoesNotContain(run.Lines, l => l.StartsWith("level "));
		Assert.Contains("<key01>0</key01>", run.SaveFile("LeaderboardData.xml"));
	}

	[Fact]
	public void CaveIsReadFromTheDefaultWrittenSavedReadBackAndReset()
	{
		var run = new HostRun();
		// The first read comes from the default, then cave 3 is written as conquered and saved,
		// and the read is repeated.
		run.Run("call XMLCaveReader.ReadSelection 0\ncall XMLCaveReader.ReadConquered\ncall XMLCaveReader.WriteActiveCave 0 3 true true\ncall XMLCaveReader.Save\n" +
			"call XMLCaveReader.ReadSelection 0\ncall XMLCaveReader.ReadConquered\n");
		Assert.Equal(new[] { "XMLCaveReader.ReadConquered = False", "XMLCaveReader.ReadConquered = True" }, run.Lines.Where(l => l.Contains("ReadConquered")));
		// A second Run reads the saved file back and then resets it.
		run.Run("call XMLCaveReader.ReadSelection 0\ncall XMLCaveReader.ReadCaveId\ncall XMLCaveReader.ReadConquered\ncall XMLCaveReader.ResetFiles\n");
		Assert.Equal("3", run.Value("XMLCaveReader.ReadCaveId"));
		Assert.Equal("True", run.Value("XMLCaveReader.ReadConquered"));
		// ResetFiles removes caveselection.xml, and the next read falls back to the default with
		// nothing selected.
		Assert.Null(run.SaveFile("caveselection.xml"));
		run.Run("call XMLCaveReader.ReadSelection 0\ncall XMLCaveReader.ReadSelected\n");
		Assert.Equal("False", run.Value("XMLCaveReader.ReadSelected"));
	}

	[Fact]
	public void SaveReadersGiveBackWhatWasSavedAndResetToTheDefault()
	{
		var run = new HostRun();
		// Money 40 is saved in one run and raised by 5 in the next, so 45 checks that the save was
		// read back.
		run.Run("call XMLMoneyReader.ReadMoney\ncall XMLMoneyReader.WriteTotalamount2 40\ncall XMLMoneyReader.Save\n");
		run.Run(@"call XMLMoneyReader.ReadMoney
call XMLMoneyReader.AddTotalamount2 5
call XMLMoneyReader.Save
call XMLRobotReader.ReadActive 0
call XMLRobotReader.ReadSelect 3
call XMLRobotReader.WriteActiveRobot 0 7 4
call XMLRobotReader.WriteSelectRobot 3 true
call XMLRobotReader.ReadSelect 3
call XMLRobotReader.ReadUnlock
call XMLRobotReader.Save
call XMLRobotReader.ReadActive 0
call XMLRobotReader.ReadPilotId
call XMLStageReader.ReadSelection 1
call XMLStageReader.WriteActiveStage 1 2 1 false false
call XMLStageReader.Save
call XMLStageReader.ReadSelection 1
call XMLStageReader.ReadLock
call XMLHealthReader.ReadHealth
call XMLHealthReader.WriteTotalamount 90
call XMLHealthReader.Save
call XMLHealthReader.ResetFiles
call XMLHealthReader.ReadHealth
call XMLHealthReader.ReadTotalamount
");
		Assert.Contains("newmap01=\"45\"", run.SaveFile("moneycollection.xml"));
		Assert.Equal("True", run.Value("XMLRobotReader.ReadUnlock"));
		Assert.Equal("4", run.Value("XMLRobotReader.ReadPilotId"));
		Assert.Equal("False", run.Value("XMLStageReader.ReadLock"));
		// The saved 90 is dropped by ResetFiles, and the default of 30 is read instead.
		Assert.Equal("30", run.Value("XMLHealthReader.ReadTotalamount"));
	}
}
