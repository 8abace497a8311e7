/*
 * Runs boss-stage scripts and small scene-effect scripts through HostRun and checks printed values
 * in order. Stage is a shared boss scene. It wires the boss to its mesh, health display, phase
 * controller, shield, summon effects and prefabs, alongside the player's HUD and health. The first
 * four tests append settings and timed actions to it. Shown flattens output into one ordered array
 * that each test compares at once. The final-boss test reuses one HostRun for two scripts so the
 * second can see what the first saved.
 */
using System;
using System.Globalization;
using System.Linq;
using Xunit;

public class BossTests
{
	/// <summary>The printed values (an object's line whole), but lines starting with skip.</summary>
	static string[] Shown(HostRun run, string skip = "\n") => run.Lines.Where(l => (l.Contains(" = ") || l.Contains(", position ")) && !l.StartsWith(skip))
		.Select(l => l.Contains(" = ") ? l.Substring(l.IndexOf(" = ") + 3) : l).ToArray();

	// A boss stage: the player's side (health 30, gold 500, power 15) and a boss of 100 health.
	const string Stage = @"
levels PlayPage03 Lobby
set PlayStoryScript.currentpagenumber 3
object ""Main Camera"" Camera AudioSource FindParentScript touchattackmouse
tag ""Main Camera"" MainCamera
set ""Main Camera.FindParentScript.stagemusic"" ""Main Camera""
set ""Main Camera.FindParentScript.bossmusic"" ""Main Camera""
set ""Main Camera.FindParentScript.victorymusic"" ""Main Camera""
object Robot SuperpowerDamage
set Robot.SuperpowerDamage.SuperDamage 40
object Robot2 SuperpowerDamage
object Robot3 SuperpowerDamage
object hero TransDoorScript
object girl TransDoorScript
object blackborderup TransDoorScript
object blackborderdown TransDoorScript
object ""Main Gui"" TransDoorScript
object WarningBg TransDoorScript
object BulletMiss Collider
object GameText GUIText
object GameSkipChat GUITexture
object chatbox InGameChat
object chatboxbegin InGameChat
object TaoMaster GUIText PlayerStats touchdestroy
set TaoMaster.PlayerStats.hero hero
set TaoMaster.PlayerStats.girl girl
set TaoMaster.PlayerStats.blackborderup blackborderup
set TaoMaster.PlayerStats.blackborderdown blackborderdown
set TaoMaster.PlayerStats.chatbox chatbox
set TaoMaster.PlayerStats.chatboxbegin chatboxbegin
object Gold GUIText MoneyStats
object StageNumber GUIText
object Goldicon
object powerbutton01
object powerbutton02
object powerbutton03
object pbutton01pivot
object pbutton02pivot
object pbutton03pivot
object healthbar01
object healthbar02
object healthbar03
object healthwarning
object mapname Animation ACam
set mapname.ACam.enabled false
object hbar
object Health GUIText HealthStats
set Health.HealthStats.healthBar hbar
set Health.HealthStats.healthwarning healthwarning
object garbagecollector
object allclear
object BossAttackSpot Collider
object ZombieAttackAnimation Collider
object ZombieAttackSpot Collider
set ZombieAttackSpot.Transform.position 0,0,-5
object shaker Animation
object CameraHitEffects Animation
object BossHealthDropDown TransDoorScript
set BossHealthDropDown.TransDoorScript.OpenLocation 0.3
object hitfx Animation
object BossMesh Animation Renderer ColourChanger
clip BossMesh spawn 1
clip BossMesh prepare 0.5
clip BossMesh summon 0.5
clip BossMesh die 1
object BossShield
object BossMiss Collider
object BossDetectPlayerSuper Collider AudioSource AutoFacingFace
set BossDetectPlayerSuper.AutoFacingFace.EnableAutoFace false
set BossDetectPlayerSuper.AutoFacingFace.EnableDetectPower true
object power Collider
object BossUnhide
object Summon1 Animation
object Summon2 Animation
object Summon3 Animation
prefab bulletP Animation
prefab zombieP Animation Collider touchdestroy
object bossbar
object BossHP GUIText HealthStats
set BossHP.HealthStats.PlayerHealth false
set BossHP.HealthStats.BossHealth true
set BossHP.HealthStats.bossdrophealth 100
set BossHP.HealthStats.healthBar bossbar
set BossHP.HealthStats.ObjectTarget BossMesh
set BossHP.HealthStats.BossMeshName BossMesh
object BossControl BossControlScript
set BossControl.BossControlScript.NumberOfPhases 5
object Boss Collider AudioSource BossScript touchdestroy AutoFacingFace
set Boss.AutoFacingFace.AimSpot ZombieAttackSpot
set Boss.touchdestroy.BossHealth BossHP
set Boss.touchdestroy.ObjectTarget BossMesh
set Boss.touchdestroy.effecthit hitfx
set Boss.touchdestroy.effecthitname hit
set Boss.BossScript.ObjectTarget BossMesh
set Boss.BossScript.SuperDetection BossDetectPlayerSuper
set Boss.BossScript.BossShield BossShield
set Boss.BossScript.BosscontrolSet BossControl
set Boss.BossScript.BossmissSet BossMiss
set Boss.BossScript.BossunhideSet BossUnhide
set Boss.BossScript.SummonEffSet01 Summon1
set Boss.BossScript.SummonEffSet02 Summon2
set Boss.BossScript.SummonEffSet03 Summon3
set Boss.BossScript.BossSummonSet01 Summon1
set Boss.BossScript.BossSummonSet02 Summon2
set Boss.BossScript.BossSummonSet03 Summon3
set Boss.BossScript.BossIdle idle1
set Boss.BossScript.BossPrepare prepare
set Boss.BossScript.BossSummon summon
set Boss.BossScript.allowsummon true
set Boss.BossScript.ExposeTime 3
set Boss.BossScript.zombiePrefab zombieP
set Boss.BossScript.shootingPrefab bulletP
set Boss.BossScript.shootingPrefab2 bulletP
set Boss.BossScript.shootingPrefab3 bulletP
set BossControl.BossControlScript.Phase01Trigger Boss
set BossHP.HealthStats.BossScriptTarget Boss
set BossDetectPlayerSuper.AutoFacingFace.BossHealth BossHP
";

	/// <summary>
	/// ZombieAttackSpot sits at z -5 from the boss at the origin, so facing it gives yaw 180. The
	/// values come in order: the boss hidden, then shown, then its facing. After the first power,
	/// the drop-down, the shield and one garbagecollector child are printed. Health reads 100
	/// before the second power and 60 after it, then phase 2. After the taps come health 0,
	/// AmountTalisman 156 and BossAlive false. Three seconds later the mesh has sunk to y -100 and
	/// the stage is won.
	/// </summary>
	[Fact]
	public void BossEntersIsHurtOnlyWhileExposedThenDiesPaysAndWinsTheStage()
	{
		var run = new HostRun().Run(Stage + @"
run 0.5
print BossMesh
run 1.6
print BossMesh
print Boss.Transform.eulerAngles
trigger BossDetectPlayerSuper power
run 1.2
print BossHealthDropDown
print BossShield
print garbagecollector.Transform.childCount
print BossHP.HealthStats.bossdrophealth
trigger BossDetectPlayerSuper power
print BossHP.HealthStats.bossdrophealth
run 2.2
print BossControl.BossControlScript.PhaseIndicator
click Boss
run 0.5
click Boss
run 0.5
click BossMiss
run 0.5
click Boss
print BossHP.HealthStats.bossdrophealth
print TaoMaster.PlayerStats.AmountTalisman
print BossControl.BossControlScript.BossAlive
run 3
print BossMesh
print TaoMaster.PlayerStats.stagevictory
");
		// Hidden, then shown facing the attack spot with its health bar down; a power on the shielded
		// boss does nothing, on the exposed boss takes 40 and moves the phase on; taps take 15 each.
		Assert.Equal(new[] { "BossMesh: inactive, position (0.0, 0.0, 0.0)", "BossMesh: active, position (0.0, 0.0, 0.0)",
			"(-0.0, 180.0, 0.0)", "BossHealthDropDown: active, position (0.3, 0.0, 0.0)", "BossShield: inactive, position (0.0, 0.0, 0.0)",
			"1", "100", "60", "2", "0", "156", "False", "BossMesh: active, position (0.0, -100.0, 0.0)", "True" }, Shown(run));
		// The win writes 600 gold and unlocks stage 3, matching currentpagenumber 3 in Stage.
		Assert.Contains("totalmoney=\"600\"", run.SaveFile("moneycollection.xml"));
		Assert.Contains("stageid=\"3\" lock=\"False\"", run.SaveFile("stageselection.xml"));
		Assert.DoesNotContain("error", run.Output);
	}

	/// <summary>
	/// ExposeTime 1 shortens each phase so five phases fit in the run. After 10 s the controller
	/// must be in phase 4 with six children under garbagecollector, and one summoned zombie must
	/// carry SummonByBoss. 3.5 s later it must be back at phase 1 with nine children, logging the
	/// wrap from Phase06.
	/// </summary>
	[Fact]
	public void BossCyclesShotsAndSummonsThenStartsAgainAtPhaseOne()
	{
		var run = new HostRun().Run(Stage + @"
set Boss.BossScript.ExposeTime 1
run 10
print BossControl.BossControlScript.PhaseIndicator
print garbagecollector.Transform.childCount
print zombie.touchdestroy.SummonByBoss
run 3.5
print BossControl.BossControlScript.PhaseIndicator
print garbagecollector.Transform.childCount
");
		// Phase 4 summoned three zombies after three shots; past phase 5 it starts again at phase 1.
		Assert.Equal(new[] { "4", "6", "True", "1", "9" }, Shown(run));
		Assert.Contains("Phase06 back to Phase01", run.Lines);
	}

	/// <summary>
	/// The final boss's super curse (curseTime 1) must log its line and point GameChatEnd at
	/// PlayPageEnding01 by 3.2 s. By 8.7 s the curse must be over, with the boss back in phase 1. A
	/// second script on the same HostRun has no boss. Its map must activate the hidden newmap
	/// button, which works only if the first script saved the new map.
	/// </summary>
	[Fact]
	public void FinalBossCurseSavesTheNewMapWhichTheMapPageThenShows()
	{
		var run = new HostRun();
		run.Run(Stage + @"
object GameChatEnd InGameChat
object xmlstorage StoreData
set xmlstorage.StoreData.slot locked,locked,locked
set BossControl.BossControlScript.FinalBoss true
set BossControl.BossControlScript.curseTime 1
run 3.2
print GameChatEnd.InGameChat.pagename
run 5.5
print BossControl.BossControlScript.BossSuperCurse
print BossControl.BossControlScript.PhaseIndicator
");
		Assert.Contains("I am SUPER boss!", run.Lines);
		Assert.Equal("PlayPageEnding01", run.Value("GameChatEnd.InGameChat.pagename"));
		Assert.Equal("False", run.Value("BossControl.BossControlScript.BossSuperCurse"));
		Assert.Equal("1", run.Value("BossControl.BossControlScript.PhaseIndicator"));
		run.Run(@"
object xmlstorage StoreData
set xmlstorage.StoreData.slot locked,locked,locked
object newmap
active newmap false
object map DetectLockMap
set map.DetectLockMap.newmapbutton newmap
run 0.1
print newmap
");
		Assert.Contains("newmap: active, position (0.0, 0.0, 0.0)", run.Lines);
	}

	/// <summary>
	/// A mini boss with melee on. The bullet's instance, named bulletP(Clone) as the engine names
	/// instances, reaches ZombieAttackSpot and takes health from 30 to 20. A later melee of
	/// AttackMeleeValue 5 takes it to 15. Killing it with three taps must add one zombie point and
	/// show 600 gold. It must not win the stage or write any money save.
	/// </summary>
	[Fact]
	public void MiniBossShotsAndMeleeHurtThePlayerAndItsDeathOnlyCountsAZombiePoint()
	{
		var run = new HostRun().Run(Stage + @"
set BossHP.HealthStats.EnableMiniBoss true
set Boss.BossScript.EnableMiniBoss true
set Boss.BossScript.enableAttackMelee true
set Boss.BossScript.AttackMeleeValue 5
set Boss.BossScript.BossMelee melee
set Boss.BossScript.ExposeTime 1
clip BossMesh melee 1
add bulletP Collider AutoFacingFace touchdestroy
set bulletP.AutoFacingFace.EnableBossPower true
set bulletP.AutoFacingFace.EnableAutoFace false
run 3.2
trigger ""bulletP(Clone)"" ZombieAttackSpot
trigger BossDetectPlayerSuper power
click Boss
print BossMesh.ColourChanger.ColourGetHit
print Health.HealthStats.drophealth
print garbagecollector.Transform.childCount
print Boss.BossScript.AttackMelee
run 9.5
print Health.HealthStats.drophealth
click Boss
run 0.5
click Boss
run 0.5
click Boss
run 3
print Gold.MoneyStats.TotalMoney
print mapname.ACam.ZombieSpawned
print TaoMaster.PlayerStats.stagevictory
");
		// Health lines are matched by prefix and split on spaces, so the last word of each is its
		// value.
		Assert.Equal(new[] { "20", "15" }, run.Lines.Where(l => l.StartsWith("Health.")).Select(l => l.Split(' ').Last()));
		Assert.Equal("0", run.Value("garbagecollector.Transform.childCount"));
		Assert.Equal("True", run.Value("Boss.BossScript.AttackMelee"));
		Assert.Equal("True", run.Value("BossMesh.ColourChanger.ColourGetHit"));
		Assert.Equal("600", run.Value("Gold.MoneyStats.TotalMoney"));
		Assert.Equal("1", run.Value("mapname.ACam.ZombieSpawned"));
		Assert.Equal("False", run.Value("TaoMaster.PlayerStats.stagevictory"));
		// SaveFile returning null shows the money file was never written.
		Assert.Null(run.SaveFile("moneycollection.xml"));
	}

	/// <summary>
	/// Each effect script acts on its own object. RandomAnimation starts zed idle, and tapping the
	/// power button plays it. pb leaves holder within 1 s; boom is still there then, and holder is
	/// empty a second later. RotationLoop turns spinner 90 degrees in 1 s at yaxis 90.
	/// DistanceScript reports maxdistance 12 with the box at z 12.9 and sets bfinish once the box
	/// moves to z -0.5. fadetexture hides glow, and AnimateGui and BossTimeUp move and scale their
	/// objects.
	/// </summary>
	[Fact]
	public void SceneEffectsMoveSpinScaleFadeParentAndDestroyTheirObjects()
	{
		var run = new HostRun().Run(@"
object cam Camera
tag cam MainCamera
object panel AnimateGui
set panel.AnimateGui.ObjectHere panel
object spinner RotationLoop
set spinner.RotationLoop.yaxis 90
object zed Animation RandomAnimation
clip zed idle 5
object bg ObjectScale
object holder
object boom AutoDestroyScript
parent boom holder
object garbagecollector
prefab power UnParentScript
object pb GUITexture PowerButton01
set pb.PowerButton01.superpower power
parent pb holder
object BulletPoint
object box DistanceScript
set box.Transform.position 0,0,12.9
object glow GUITexture fadetexture
set glow.fadetexture.Glowtexture glow
set glow.fadetexture.fadeSpeed 0.5
object blk FadeBlack
object bar BossTimeUp
print zed.Animation.isPlaying
run 1
print pb.Transform.parent
print box.DistanceScript.maxdistance
print bg.Transform.localScale
print spinner.Transform.eulerAngles
print holder.Transform.childCount
print panel
print bar
print blk.FadeBlack.alpha
touch pb
click pb
print zed.Animation.isPlaying
set box.Transform.position 0,0,-0.5
run 1
print garbagecollector.Transform.childCount
print box.DistanceScript.bfinish
print holder.Transform.childCount
print glow
run 1
print blk.FadeBlack.alpha
send blk FadingIn
run 1
print blk.FadeBlack.alpha
run 2
print panel
run 39.8
print bar.Transform.localScale
");
		// Two powers end under garbagecollector, boom is gone, the timer bar is at half after 45 s.
		string[] expected = { "False", "null", "12", "(15.0, 10.0, 200.0)", "(0.0, 90.0, 0.0)", "1", "panel: active, position (-0.5, 0.0, 0.0)",
			"bar: active, position (0.3, 0.9, 0.0)", "True", "2", "True", "0", "glow: inactive, position (0.0, 0.0, 0.0), texture none",
			"panel: active, position (1.7, 0.0, 0.0)", "(0.5, 1.0, 1.0)" };
		// Lines starting with blk. are skipped here because the alpha values are checked
		// separately, rounded.
		Assert.Equal(expected, Shown(run, "blk."));
		// FadeBlack holds black 2 s, fades 0.3 a second, then FadingIn turns it back from 0.
		Assert.Equal(new[] { 1, 0.66, 0.3 }, run.Lines.Where(l => l.StartsWith("blk.")).Select(l => Math.Round(double.Parse(l.Split(' ').Last(), CultureInfo.InvariantCulture), 2)));
	}

	/// <summary>
	/// Dragging the reel past its limit snaps it to x 1.2 and locks dragging for half a second; a
	/// drag after that moves it to x 3.0. Clicking guibtn leaves hopper not hopping until its 1 s
	/// AttackScreen clip ends. The button-mode door opens to 0.3 and closes to 0 within 0.2 s.
	/// FadeBlack leaves glow grey at 0.5. DisablePopup hides only spin2, the spinner with
	/// disablefunction set.
	/// </summary>
	[Fact]
	public void ReelSnapsBackPastItsLimitDoorsSlideAndEffectsKeepTheirFlags()
	{
		var run = new HostRun().Run(@"
object cam Camera
tag cam MainCamera
object reel BecomeChild Collider
set reel.Transform.position 0,0,10
object door TransDoorScript
set door.TransDoorScript.EnableButtonMode true
set door.TransDoorScript.doorInterval 1
set door.TransDoorScript.OpenLocation 0.3
set door.TransDoorScript.DoorOpenSpeed 0.1
object guibtn GUITexture
set guibtn.Transform.position 0.03125,0.921875,0
object hopper Animation zombiehop CallAnimation
set hopper.zombiehop.enabled false
clip hopper AttackScreen 1
object glow GUITexture fadetexture
set glow.fadetexture.Glowtexture glow
set glow.fadetexture.whitetoblack false
set glow.fadetexture.blacktowhite true
set glow.fadetexture.alpha 0
object spin RotationLoop
object spin2 RotationLoop
set spin2.RotationLoop.disablefunction true
object unp UnParentScript
run 0.1
send glow FadeBlack
send spin DisablePopup
send spin2 DisablePopup
drag reel 1184 320
print reel
print reel.BecomeChild.dragable
run 0.6
print reel.BecomeChild.dragable
drag reel 672 320
print reel
click guibtn
print hopper.zombiehop.hopping
run 1
print hopper.zombiehop.hopping
print door
send door CloseDoor
run 0.2
print door
print glow.GUITexture.color
print spin
print spin2
");
		// Past x 10 the reel snaps to 1.2, locked half a second; hopping waits out the clip.
		string[] expected = { "reel: active, position (1.2, 0.0, 10.0)", "False", "True", "reel: active, position (3.0, 0.0, 10.0)",
			"False", "True", "door: active, position (0.3, 0.0, 0.0)", "door: active, position (0.0, 0.0, 0.0)",
			"RGBA(0.500, 0.500, 0.500, 1.000)", "spin: active, position (0.0, 0.0, 0.0)", "spin2: inactive, position (0.0, 0.0, 0.0)" };
		// Object lines are compared whole, so each expected string includes both the active flag
		// and the position.
		Assert.Equal(expected, Shown(run));
		// No garbagecollector in the scene: UnParentScript fails on its second step.
		Assert.Contains("at UnParentScript.Start", run.Output);
	}

	/// <summary>
	/// GoToCamera plays point01 and, after LimitPoint01 two zombie points, moves on to point02.
	/// While point02 plays, the three power buttons must report poweractivated false, and true
	/// again once it ends. After stopcamera, a further AddZombiePoint must leave ZombieSpawned at
	/// 2.
	/// </summary>
	[Fact]
	public void CameraMovesOnAtItsLimitSavingGoldAndStopsCountingOnceStopped()
	{
		var run = new HostRun().Run(@"
object Gold GUIText MoneyStats
object powerbutton01 SpecialShootScript
object powerbutton02 SpecialShootScript
object powerbutton03 SpecialShootScript
set powerbutton01.SpecialShootScript.enabled false
set powerbutton02.SpecialShootScript.enabled false
set powerbutton03.SpecialShootScript.enabled false
object cammove Animation GoToCamera
set cammove.GoToCamera.LimitPoint01 2
clip cammove point01 3
clip cammove point02 2
run 0.1
print cammove.Animation.isPlaying
run 2
print cammove.Animation.isPlaying
send Gold AddGold 40
send cammove AddZombiePoint
send cammove AddZombiePoint
run 1.1
print powerbutton01.SpecialShootScript.poweractivated
run 2
print powerbutton01.SpecialShootScript.poweractivated
send cammove stopcamera
send cammove AddZombiePoint
print cammove.GoToCamera.ZombieSpawned
");
		// At the limit the buttons lock for point02 and gold is saved; once stopped no spawn counts.
		Assert.Equal(new[] { "False", "True", "False", "True", "2" }, Shown(run));
		// The gold added with AddGold 40 must be in the save written when the camera reached its
		// limit, giving 540.
		Assert.Contains("totalmoney=\"540\"", run.SaveFile("moneycollection.xml"));
	}
}
