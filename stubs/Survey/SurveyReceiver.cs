// A small stand-in for the survey server (not on these machines): it takes the answers
// FortuneTeller.SendToServer sends to its ResultReceiver object, one message an answer, records
// each and prints it as "survey ANSWER".
using System.Collections.Generic;
using UnityEngine;

public class SurveyReceiver : MonoBehaviour
{
	public readonly List<string> answers = new List<string>();

	void Answer(string answer)
	{
		answers.Add(answer);
		Debug.Log("survey " + answer);
	}

	void GenderMale() { Answer("GenderMale"); }
	void GenderFemale() { Answer("GenderFemale"); }
	void Age15Below() { Answer("Age15Below"); }
	void Age16to20() { Answer("Age16to20"); }
	void Age21to25() { Answer("Age21to25"); }
	void Age26to30() { Answer("Age26to30"); }
	void Age31to35() { Answer("Age31to35"); }
	void Age36to40() { Answer("Age36to40"); }
	void Age41to45() { Answer("Age41to45"); }
	void Age46Above() { Answer("Age46Above"); }
	void OccStudent() { Answer("OccStudent"); }
	void OccWorker() { Answer("OccWorker"); }
	void OccFarmer() { Answer("OccFarmer"); }
	void OccBoss() { Answer("OccBoss"); }
	void OccWife() { Answer("OccWife"); }
	void OccJobless() { Answer("OccJobless"); }
	void OccOther() { Answer("OccOther"); }
	void WhrSocialMedia() { Answer("WhrSocialMedia"); }
	void WhrFriends() { Answer("WhrFriends"); }
	void WhrSearchEngine() { Answer("WhrSearchEngine"); }
	void WhrLimitedFree() { Answer("WhrLimitedFree"); }
	void WhrAdvert() { Answer("WhrAdvert"); }
	void TimeMorning() { Answer("TimeMorning"); }
	void TimeAfternoon() { Answer("TimeAfternoon"); }
	void TimeNight() { Answer("TimeNight"); }
	void TimeSleep() { Answer("TimeSleep"); }
	void GmtimeLess2() { Answer("GmtimeLess2"); }
	void Gmtime2to4() { Answer("Gmtime2to4"); }
	void Gmtime4to8() { Answer("Gmtime4to8"); }
	void PriceCheap() { Answer("PriceCheap"); }
	void PriceOk() { Answer("PriceOk"); }
	void PriceExpensive() { Answer("PriceExpensive"); }
	void LikeGraphic() { Answer("LikeGraphic"); }
	void LikeStory() { Answer("LikeStory"); }
	void LikeGameplay() { Answer("LikeGameplay"); }
	void LikeMusic() { Answer("LikeMusic"); }
	void LikeGambling() { Answer("LikeGambling"); }
	void LenghtShort() { Answer("LenghtShort"); }
	void LenghtOk() { Answer("LenghtOk"); }
	void LenghtLong() { Answer("LenghtLong"); }
}
