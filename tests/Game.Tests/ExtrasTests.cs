// The extras: the survey, the social rewards, in-app gold, cheat gold and the game reset.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests that drive whole scenes through text scripts run by HostRun, then check the printed lines
/// and the save files left behind. Each test builds its script by joining the scene constants below
/// with generated object lines and presses.
/// </summary>
public class ExtrasTests
{
	/// <summary>
	/// Confirm and Cancel both point their PopUp at ThankYou, which starts inactive, so a later
	/// "print ThankYou" shows whether a press got that far. The FortuneTeller holds the Confirm
	/// button and the receiver its answers go to.
	/// </summary>
	const string Survey = @"
levels Survey RateUsPage
object FortuneControl FortuneTeller
object ResultReceiver SurveyReceiver
object Highlight
object ThankYou
active ThankYou false
object ButtonConfirm GUITexture FortuneButton
set ButtonConfirm.FortuneButton.activatebutton ok,okpressed
set ButtonConfirm.FortuneButton.EnableConfirm true
set ButtonConfirm.FortuneButton.PopUp ThankYou
object Cancel GUITexture FortuneButton
set Cancel.FortuneButton.activatebutton no,nopressed
set Cancel.FortuneButton.EnableCancel true
set Cancel.FortuneButton.PopUp ThankYou
set FortuneControl.FortuneTeller.ButtonConfirm ButtonConfirm
set FortuneControl.FortuneTeller.ResultReceiver ResultReceiver
";

	/// <summary>
	/// Declares one answer button named after its question and id. For example, Answer(3, 2)
	/// declares A3_2 with ForQuestion 3 and serverID 2. Two answers to the same question differ
	/// only in the id, which is how the second survey test gets two buttons for question 1.
	/// </summary>
	static string Answer(int question, int id) => $@"
object A{question}_{id} GUITexture FortuneButton
set A{question}_{id}.FortuneButton.activatebutton a,apressed
set A{question}_{id}.FortuneButton.highlight Highlight
set A{question}_{id}.FortuneButton.ForQuestion {question}
set A{question}_{id}.FortuneButton.serverID {id}
";

	/// <summary>
	/// Each press is a click followed by a run of the given seconds. Press("ButtonConfirm", 2, 0)
	/// gives two clicks, each followed by "run 0", so they land with no time between them.
	/// </summary>
	static string Press(string name, int times = 1, double wait = 0.2) =>
		string.Concat(Enumerable.Repeat($"click {name}\nrun {wait}\n", times));

	[Fact]
	public void SurveyConfirmShowsWhenAllNineAreAnsweredAndSendsOneAnswerEach()
	{
		// One server id per question: index i answers question i + 1, so 2 goes to question 1 and
		// the final 3 to question 9.
		int[] ids = { 2, 4, 2, 5, 3, 1, 2, 4, 3 };
		string answers = string.Concat(ids.Select((id, i) => Answer(i + 1, id)));
		// Only the first eight questions are pressed here, so the first print of ButtonConfirm
		// comes with one question still open. A9_3 is pressed only after that print.
		string presses = string.Concat(ids.Take(8).Select((id, i) => Press($"A{i + 1}_{id}")));
		// After the ninth answer, Confirm is pressed three times: twice with no wait, then once
		// more after 0.2 s. This shows the answers are still sent only once.
		var run = new HostRun().Run(Survey + answers + "run 0.1\n" + presses +
			"print ButtonConfirm\n" + Press("A9_3") + "print ButtonConfirm\n" + Press("ButtonConfirm", 2, 0) + Press("ButtonConfirm") + "print ThankYou\n");
		// Printed lines read like "ButtonConfirm: inactive, ...", so splitting on space and comma
		// leaves the state at index 1. The two states come from before and after the ninth answer.
		Assert.Equal(new[] { "inactive", "active" },
			run.Lines.Where(l => l.StartsWith("ButtonConfirm:")).Select(l => l.Split(' ', ',')[1]));
		// sent once, however often Confirm is pressed
		Assert.Equal(new[] { "GenderFemale", "Age26to30", "OccWorker", "WhrAdvert", "TimeNight", "GmtimeLess2", "PriceOk", "LikeMusic", "LenghtLong" },
			run.Lines.Where(l => l.StartsWith("survey ")).Select(l => l.Substring(7)));
		// Single fails if ThankYou is printed more or less than once, so only the one print after
		// the Confirm presses is checked.
		Assert.StartsWith("ThankYou: active", run.Lines.Single(l => l.StartsWith("ThankYou:")));
		Assert.DoesNotContain("error", run.Output);
	}

	[Fact]
	public void SurveyKeepsTheLastAnswerToAQuestionAndCancelLoadsRateUs()
	{
		// Both buttons answer question 1. The press on A1_2 comes second, so its serverID is
		// expected to be what Server01 holds.
		var run = new HostRun().Run(Survey + Answer(1, 1) + Answer(1, 2) + "run 0.1\n" + Press("A1_1") + Press("A1_2") +
			"print FortuneControl.FortuneTeller.Server01\nprint ButtonConfirm\n" + Press("Cancel") + "print ThankYou\n");
		Assert.Equal("2", run.Value("FortuneControl.FortuneTeller.Server01"));
		// With eight questions still unanswered, Confirm stays inactive.
		Assert.Contains(run.Lines, l => l.StartsWith("ButtonConfirm: inactive"));
		// Cancel loads the second level named in the levels line and sends no survey line.
		Assert.Contains("level RateUsPage", run.Lines);
		Assert.DoesNotContain(run.Lines, l => l.StartsWith("survey "));
	}

	/// <summary>
	/// Quoted names hold a space, so a set line quotes the whole object.component.field path.
	/// </summary>
	const string Lobby = @"
object PowerText GUIText
object MoneyText GUIText
object HealthText GUIText
object TalismanText GUIText
object ""Main Camera"" LobbyReader
set ""Main Camera.LobbyReader.textinfo"" PowerText,MoneyText,HealthText,TalismanText
";

	/// <summary>
	/// Facebook, Weibo and Connect are FacebookScript buttons told apart only by their Enable flag,
	/// and they share one PopUp and its text. Close hides that PopUp through EnableCancel. Total
	/// Money runs with every inflation flag off.
	/// </summary>
	const string Social = Lobby + @"
levels Lobby
object xmlstorage StoreData
set xmlstorage.StoreData.slot Robot01,Robot02,Robot03
object ""Total Money"" GUIText TotalMoneyScript
set ""Total Money.TotalMoneyScript.NEWpowerprice"" 0
set ""Total Money.TotalMoneyScript.talismaninflation"" false
set ""Total Money.TotalMoneyScript.powerinflation"" false
set ""Total Money.TotalMoneyScript.healthinflation"" false
object PopUp
active PopUp false
object PopUpText GUIText
object Facebook GUITexture FacebookScript
set Facebook.FacebookScript.activatebutton fb,fbpressed
set Facebook.FacebookScript.EnableFacebook true
set Facebook.FacebookScript.PopUp PopUp
set Facebook.FacebookScript.PopUpText PopUpText
object Weibo GUITexture FacebookScript
set Weibo.FacebookScript.activatebutton wb,wbpressed
set Weibo.FacebookScript.EnableWeibo true
set Weibo.FacebookScript.PopUp PopUp
set Weibo.FacebookScript.PopUpText PopUpText
object SignUp GUITexture AudioSource WeiboScriptSignUp
set SignUp.WeiboScriptSignUp.activatebutton su,supressed
object Connect GUITexture FacebookScript
set Connect.FacebookScript.activatebutton c,cpressed
set Connect.FacebookScript.EnableWeiboConnect true
set Connect.FacebookScript.PopUp PopUp
set Connect.FacebookScript.PopUpText PopUpText
object Close GUITexture FacebookScript
set Close.FacebookScript.activatebutton x,xpressed
set Close.FacebookScript.EnableCancel true
set Close.FacebookScript.PopUp PopUp
run 0.1
";

	[Fact]
	public void SocialRewardsPayOnceAndKeepTheirFlagsSaved()
	{
		// Facebook is pressed twice, 1.5 s apart. PopUp is then closed, forced active again and
		// closed once more, so Close is checked on a popup it did not open.
		var run = new HostRun().Run(Social + Press("Facebook", 2, 1.5) + "print PopUp\nprint MoneyText.GUIText.text\n" + Press("SignUp", 1, 1) +
			Press("Close", 1, 0.5) + "active PopUp true\n" + Press("Close", 1, 0.5) + "print PopUp\n");
		// The page is opened on both presses, but the reward message is expected only once.
		Assert.Equal(2, run.Lines.Count(l => l == "url https://www.facebook.com/pages/Example-Game-Page/100000000000000"));
		Assert.Contains("url http://www.weibo.com/signup/signup.php", run.Lines);
		Assert.Single(run.Lines, "Give gold for a Facebook like");
		// the popup shows, and Close hides it each time
		Assert.Equal(new[] { "active", "inactive" }, run.Lines.Where(l => l.StartsWith("PopUp:")).Select(l => l.Split(' ', ',')[1]));
		// After the one Facebook reward, the money text is expected to read 5500.
		Assert.Equal("5500", run.Value("MoneyText.GUIText.text"));
		Assert.Contains("<FaceBookDone>true</FaceBookDone>", run.SaveFile("LeaderboardData.xml"));

		// Run is called again on the same HostRun. The later scripts therefore start from the
		// saves written before, which is why Facebook and Connect report that they were already
		// rewarded.
		run.Run(Social + Press("Connect", 1, 1.5));
		run.Run(Social + Press("Facebook", 1, 1.5) + Press("Weibo", 1, 1.5) + "print MoneyText.GUIText.text\n" + Press("Connect", 1, 1.5));
		Assert.Contains("You already rewarded Facebook", run.Lines);
		Assert.Contains("You already rewarded WeiboConnect", run.Lines); // its flag was saved too
		Assert.Contains("url http://www.weibo.com/u/1000000000/", run.Lines);
		// The money shown and the saved totalmoney must agree at 20500 after all three runs.
		Assert.Equal("20500", run.Value("MoneyText.GUIText.text"));
		Assert.Contains("totalmoney=\"20500\"", run.SaveFile("moneycollection.xml"));
	}

	/// <summary>
	/// Public so that ExtrasPaidStoreTests can run the same script in process. Each pack has its
	/// own bridge, which calls back to that pack through ReceiveFeedback. Confirm's Gui bridge
	/// calls back InAppGold1 with the 500000 gold value. The script ends with its own clicks and
	/// prints.
	/// </summary>
	public const string InApp = Lobby + @"
levels Store
object Bridge1 StoreBridge
object Bridge3 StoreBridge
object Pack1 GUITexture AndroidInApp
set Pack1.AndroidInApp.activatebutton p,ppressed
set Pack1.AndroidInApp.item01 true
set Pack1.AndroidInApp.bridge Bridge1
object Pack3 GUITexture AndroidInApp
set Pack3.AndroidInApp.activatebutton p,ppressed
set Pack3.AndroidInApp.item03 true
set Pack3.AndroidInApp.bridge Bridge3
set Bridge1.StoreBridge.callbackObject Pack1
set Bridge1.StoreBridge.callbackMessage ReceiveFeedback
set Bridge3.StoreBridge.callbackObject Pack3
set Bridge3.StoreBridge.callbackMessage ReceiveFeedback
object ButtonPopUp TransDoorScript
object PopMenu
object ThankYou
object Loading
object Value GUIText
active ThankYou false
active Loading false
object Reader LobbyReader
set Reader.LobbyReader.textinfo PowerText,MoneyText,HealthText,TalismanText
object Gui StoreBridge
object Confirm GUITexture PopupScript2
set Confirm.PopupScript2.activatebutton c,cpressed
set Confirm.PopupScript2.EnableConfirm true
set Confirm.PopupScript2.InAppGoldValue 500000
set Confirm.PopupScript2.popmenu PopMenu
set Confirm.PopupScript2.popmenuthankyou ThankYou
set Confirm.PopupScript2.popmenuvalue Value
set Confirm.PopupScript2.popmenuloading Loading
set Confirm.PopupScript2.Gui Gui
set Gui.StoreBridge.callbackObject Confirm
set Gui.StoreBridge.callbackMessage InAppGold1
run 0.1
click Pack3
run 0.5
click Confirm
run 0.5
print PopMenu
print Loading
print ThankYou
print Value.GUIText.text
print MoneyText.GUIText.text
";

	[Fact]
	public void InAppPurchasesGoToTheStoreBridgeWhichAnswersUnpaid()
	{
		// HostRun never sets StoreBridge.Paid, and the store answers unpaid. The Loading screen is
		// expected to stay up, ThankYou to stay hidden, money to stay at 500 and no money save to
		// be written.
		var run = new HostRun().Run(InApp);
		Assert.Contains("store: PurchaseItem03: unpaid", run.Lines);
		Assert.Contains("store: BuyCredit: unpaid", run.Lines);
		Assert.Contains(run.Lines, l => l.StartsWith("PopMenu: inactive"));
		Assert.Contains(run.Lines, l => l.StartsWith("Loading: active"));
		Assert.Contains(run.Lines, l => l.StartsWith("ThankYou: inactive"));
		Assert.Equal("500", run.Value("MoneyText.GUIText.text"));
		Assert.Null(run.SaveFile("moneycollection.xml"));
	}

	/// <summary>
	/// The message text starts disabled, so a later enabled=True can only come from the cheat.
	/// </summary>
	const string Cheat = @"
levels Lobby
object CheatMsg GUIText
set CheatMsg.GUIText.enabled false
object Cheat GUITexture CheatScript
set Cheat.CheatScript.CheatMsg CheatMsg
run 0.1
";

	[Fact]
	public void CheatThirtyQuickTapsAddFiveMillionGold()
	{
		// Thirty presses 0.5 s apart are expected to save 5000500. The message is expected to show
		// right away and to be gone 5 s later.
		var run = new HostRun().Run(Cheat + Press("Cheat", 30, 0.5) + "print CheatMsg.GUIText.enabled\nrun 5\nprint CheatMsg.GUIText.enabled\n");
		Assert.Contains("totalmoney=\"5000500\"", run.SaveFile("moneycollection.xml"));
		// Lines read like "CheatMsg.GUIText.enabled = True", so after splitting on spaces the
		// value sits at index 2.
		Assert.Equal(new[] { "True", "False" }, run.Lines.Where(l => l.StartsWith("CheatMsg.")).Select(l => l.Split(' ')[2]));
	}

	[Fact]
	public void CheatPauseOfFiveSecondsStartsTheCountAgain()
	{
		// After 29 presses, a 5 s pause and one more press, the count is expected to be back at 1,
		// with no gold saved.
		var run = new HostRun().Run(Cheat + Press("Cheat", 29, 0.5) + "run 5\n" + Press("Cheat") + "print Cheat.CheatScript.countclick\n");
		Assert.Equal("1", run.Value("Cheat.CheatScript.countclick"));
		Assert.Null(run.SaveFile("moneycollection.xml"));
	}

	/// <summary>
	/// Options comes first, then StartPage, the level the reset is expected to load. The Total
	/// objects and icons are the parts the reset rewrites.
	/// </summary>
	const string Reset = @"
levels Options StartPage
object GUIPowerIcon GUITexture DetectIcon2
object GUIHealthIcon GUITexture DetectIcon2
object GUITalismanIcon GUITexture DetectIcon2
object ""Total Money"" GUIText TotalMoneyScript
set ""Total Money.TotalMoneyScript.NEWpowerprice"" 0
set ""Total Money.TotalMoneyScript.talismaninflation"" false
set ""Total Money.TotalMoneyScript.powerinflation"" false
set ""Total Money.TotalMoneyScript.healthinflation"" false
object ""Total Power"" GUIText GUITexture TotalPowerScript
set ""Total Power.TotalPowerScript.activatepower"" power0,power1
object ""Total Health"" GUIText TotalHealthScript
object ""Total Talisman"" GUIText TotalTalismanScript
object Reset GUITexture PlayGameScript2
set Reset.PlayGameScript2.activatebutton r,rpressed
";

	/// <summary>
	/// Builds a HostRun whose save folders already hold files, so the reset tests can see which
	/// saves are rewritten and which are removed. Money starts at 777, so the later 500 can only
	/// come from the reset.
	/// </summary>
	static HostRun WithSaves()
	{
		var run = new HostRun();
		// File.WriteAllText does not create folders, so the Documents folder is made first.
		Directory.CreateDirectory(run.Documents);
		File.WriteAllText(Path.Combine(run.Documents, "moneycollection.xml"), "<selection><money totalmoney=\"777\" newmap01=\"0\" /></selection>");
		File.WriteAllText(Path.Combine(run.Documents, "healthcollection.xml"),
			"<selection><health totalhealth=\"90\" totalhealth2=\"3\" totalhealth3=\"4\" totalhealth4=\"0\" totalhealth5=\"0\" /></selection>");
		File.WriteAllText(Path.Combine(run.DataPath, "stageselection.xml"), "<selection />");
		File.WriteAllText(Path.Combine(run.DataPath, "robotselection.xml"), "<setting />");
		return run;
	}

	[Fact]
	public void ResetRewritesTheStartingTotalsAndLoadsStartPage()
	{
		// Reset is pressed once and given 2 s before the saves are read.
		var run = WithSaves().Run(Reset + "run 0.1\n" + Press("Reset", 1, 2));
		Assert.Contains("level StartPage", run.Lines);
		Assert.Contains("totalmoney=\"500\"", run.SaveFile("moneycollection.xml"));
		Assert.Contains("totalpower=\"15\"", run.SaveFile("powercollection.xml"));
		// totalhealth goes from 90 to 30 and totalhealth2 from 3 to 50, while totalhealth3 keeps
		// the 4 it was given.
		Assert.Contains("totalhealth=\"30\" totalhealth2=\"50\" totalhealth3=\"4\"", run.SaveFile("healthcollection.xml"));
		Assert.Contains("totaltalisman=\"160\"", run.SaveFile("talismancollection.xml"));
		// The stage and robot selection files written by WithSaves are expected to be unreadable
		// through SaveFile after the reset.
		Assert.Null(run.SaveFile("stageselection.xml"));
		Assert.Null(run.SaveFile("robotselection.xml"));
		Assert.DoesNotContain("error", run.Output);
	}

	[Fact]
	public void ResetWithDeleteInternalFileOnlyDeletesTheSaves()
	{
		// DeleteInternalFile is set before the first run, so it is in place before any press. With
		// it, the saves are expected to be removed without the "Game reset!" line, and StartPage
		// still loads.
		var run = WithSaves().Run(Reset + "set Reset.PlayGameScript2.DeleteInternalFile true\nrun 0.1\n" + Press("Reset", 1, 2));
		Assert.Contains("level StartPage", run.Lines);
		Assert.DoesNotContain("Game reset!", run.Lines);
		Assert.Null(run.SaveFile("moneycollection.xml"));
		Assert.Null(run.SaveFile("healthcollection.xml"));
		Assert.Null(run.SaveFile("stageselection.xml"));
	}
}

/// <summary>
/// xUnit does not run this collection in parallel with other tests. Its one test changes
/// process-wide state: StoreBridge.Paid, StandIn.Out and an environment variable.
/// </summary>
[CollectionDefinition("ExtrasPaidStore", DisableParallelization = true)]
public class ExtrasPaidStoreCollection { }

/// <summary>In-process, since only a test's own call may make the store answer paid.</summary>
[Collection("ExtrasPaidStore")]
public class ExtrasPaidStoreTests
{
	[Fact]
	public void PaidPurchasesAddThePacksGoldAndSaveIt()
	{
		// A fresh folder for each run, so no earlier save can change the totals.
		string data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		var output = new StringWriter();
		// The console writer and the data path are kept so that finally can put them back.
		TextWriter console = StandIn.Out;
		string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
		// Set before try, so the finally block always clears it, even if the run throws.
		StoreBridge.Paid = true;
		try
		{
			StandIn.Out = output;
			StandIn.Reset();
			// Static state is cleared before the script runs, since this test shares its process
			// with others.
			XMLMoneyReader.xml = null;
			Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", data);
			// Runs the InApp script directly, with everything it prints going to the StringWriter.
			new SceneScript().Run(new StringReader(ExtrasTests.InApp));
		}
		finally
		{
			StoreBridge.Paid = false;
			StandIn.Out = console;
			Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", path);
		}
		string text = output.ToString();
		Assert.Contains("store: PurchaseItem03: paid", text);
		Assert.Contains("ThankYou: active", text);
		Assert.Contains("Loading: inactive", text);
		// InAppGoldValue 500000 is expected to be shown with a thousands separator.
		Assert.Contains("Value.GUIText.text = 500,000", text);
		// The save sits under Documents inside the folder given through PERSISTENT_DATA_PATH.
		Assert.Contains("totalmoney=\"4500500\"", File.ReadAllText(Path.Combine(data, "Documents", "moneycollection.xml")));
		Assert.DoesNotContain("error", text);
	}
}
