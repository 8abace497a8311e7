/*
 * A nine-question survey form: each ServerNN field holds the chosen answer as a small code, and 0
 * means unanswered. Nothing in this class writes the answers; they arrive through the public
 * fields. Update shows ButtonConfirm only once every field is nonzero. SendToServer turns each
 * code into a method name and sends it to ResultReceiver through SendMessage. GenerateResult is a
 * coroutine that waits half a second and then sends the whole set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FortuneTeller : MonoBehaviour {

	/// <summary>
	/// Answer codes are 1-based, with 0 meaning unanswered. Valid ranges per field: Server01 1-2,
	/// Server02 1-8, Server03 1-7, Server04 1-5, Server05 1-4, Server06 1-3, Server07 1-3, Server08
	/// 1-5, Server09 1-3.
	/// </summary>
	public int Server01;
	public int Server02;
	public int Server03;
	public int Server04;
	public int Server05;
	public int Server06;
	public int Server07;
	public int Server08;
	public int Server09;

	public  GameObject ButtonConfirm;
	public 	GameObject ResultReceiver;
    public 	GameObject InfoText;
	public 	string 	Info;

	// Use this for initialization
    public virtual void Start () {
	
	}
	
	// Update is called once per frame
    public virtual void Update () {
	
		// This runs every frame, so the button follows the fields as soon as they change. A value
		// outside a field's range still counts as answered here, but SendToServer sends nothing
		// for it.
		if(Server01 == 0 || Server02 == 0 || Server03 == 0 || Server04 == 0 || Server05 == 0 || Server06 == 0 || Server07 == 0 || Server08 == 0 || Server09 == 0 )
		{
			ButtonConfirm.SetActive(false);
		}
		else
		{
			ButtonConfirm.SetActive(true);
		}
	}
	
	public virtual void SendToServer()
	{
		// Each question is a separate if/else chain, so an unmatched value skips only that
		// question's message. Example: Server01 = 2 and Server02 = 3 send GenderFemale, then
		// Age21to25.
		if( Server01 == 1 )
		{
			ResultReceiver.SendMessage("GenderMale");
		}	
		else if( Server01 == 2 )
		{
			ResultReceiver.SendMessage("GenderFemale");
		}
		
		if( Server02 == 1 )
		{
			ResultReceiver.SendMessage("Age15Below");
		}
		else if( Server02 == 2 )
		{
			ResultReceiver.SendMessage("Age16to20");
		}
		else if( Server02 == 3 )
		{
			ResultReceiver.SendMessage("Age21to25");
		}
		else if( Server02 == 4 )
		{
			ResultReceiver.SendMessage("Age26to30");
		}
		else if( Server02 == 5 )
		{
			ResultReceiver.SendMessage("Age31to35");
		}
		else if( Server02 == 6 )
		{
			ResultReceiver.SendMessage("Age36to40");
		}
		else if( Server02 == 7 )
		{
			ResultReceiver.SendMessage("Age41to45");
		}
		else if( Server02 == 8 )
		{
			ResultReceiver.SendMessage("Age46Above");
		}	
		
		if( Server03 == 1 )
		{
			ResultReceiver.SendMessage("OccStudent");
		}
		else if( Server03 == 2 )
		{
			ResultReceiver.SendMessage("OccWorker");
		}
		else if( Server03 == 3 )
		{
			ResultReceiver.SendMessage("OccFarmer");
		}
		else if( Server03 == 4 )
		{
			ResultReceiver.SendMessage("OccBoss");
		}
		else if( Server03 == 5 )
		{
			ResultReceiver.SendMessage("OccWife");
		}
		else if( Server03 == 6 )
		{
			ResultReceiver.SendMessage("OccJobless");
		}
		else if( Server03 == 7 )
		{
			ResultReceiver.SendMessage("OccOther");
		}	
		
		if( Server04 == 1 )
		{
			ResultReceiver.SendMessage("WhrSocialMedia");
		}
		else if( Server04 == 2 )
		{
			ResultReceiver.SendMessage("WhrFriends");
		}
		else if( Server04 == 3 )
		{
			ResultReceiver.SendMessage("WhrSearchEngine");
		}
		else if( Server04 == 4 )
		{
			ResultReceiver.SendMessage("WhrLimitedFree");
		}
		else if( Server04 == 5 )
		{
			ResultReceiver.SendMessage("WhrAdvert");
		}		
		
		if( Server05 == 1 )
		{
			ResultReceiver.SendMessage("TimeMorning");
		}
		else if( Server05 == 2 )
		{
			ResultReceiver.SendMessage("TimeAfternoon");
		}
		else if( Server05 == 3 )
		{
			ResultReceiver.SendMessage("TimeNight");
		}
		else if( Server05 == 4 )
		{
			ResultReceiver.SendMessage("TimeSleep");
		}		
		
		if( Server06 == 1 )
		{
			ResultReceiver.SendMessage("GmtimeLess2");
		}
		else if( Server06 == 2 )
		{
			ResultReceiver.SendMessage("Gmtime2to4");
		}
		else if( Server06 == 3 )
		{
			ResultReceiver.SendMessage("Gmtime4to8");		
		}	
		
		if( Server07 == 1 )
		{
			ResultReceiver.SendMessage("PriceCheap");
		}
		else if( Server07 == 2 )
		{
			ResultReceiver.SendMessage("PriceOk");
		}
		else if( Server07 == 3 )
		{
			ResultReceiver.SendMessage("PriceExpensive");		
		}	
		
		if( Server08 == 1 )
		{
			ResultReceiver.SendMessage("LikeGraphic");
		}
		else if( Server08 == 2 )
		{
			ResultReceiver.SendMessage("LikeStory");
		}
		else if( Server08 == 3 )
		{
			ResultReceiver.SendMessage("LikeGameplay");
		}
		else if( Server08 == 4 )
		{
			ResultReceiver.SendMessage("LikeMusic");
		}
		else if( Server08 == 5 )
		{
			ResultReceiver.SendMessage("LikeGambling");		
		}		
		
		if( Server09 == 1 )
		{
			ResultReceiver.SendMessage("LenghtShort");
		}
		else if( Server09 == 2 )
		{
			ResultReceiver.SendMessage("LenghtOk");
		}
		else if( Server09 == 3 )
		{
			ResultReceiver.SendMessage("LenghtLong");		
		}	
	}	
	
	public virtual IEnumerator GenerateResult()
	{
		// This must be run through StartCoroutine; the 0.5 second wait happens before any message
		// is sent.
		yield return new WaitForSeconds (0.5f);
		SendToServer();
	}
}
