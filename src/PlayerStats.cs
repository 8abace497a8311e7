/*
 * Holds the player's attack power, talisman count and kill tally for a stage, and runs the stage's
 * opening chat and victory sequence. Start loads attack and talismans from the XML readers, waits
 * half a second, then caches HUD objects and records the resting heights of the health bars and
 * weapons. StartChat and VictoryScene park those pieces at y = -100 and open the door scripts, and
 * GUIBackToPlace returns them to the recorded heights. ZombieAdd counts kills until VictoryScene,
 * whose EndTheGame banks gold and writes stage progress.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerStats : MonoBehaviour
{
    public float Attack ;
    public int AmountTalisman ;
	/// <summary>
	/// Talisman count captured once Start has loaded it. TalismanDeduct measures its 75, 50 and 25
	/// percent warnings against this value.
	/// </summary>
	int AmountTalismanStart ;
	int MinimumTotal = 1 ;
	
	public int TotalZombie;
	public int TotalZombieTMPwong;
    public int AmountZombie;
	public int limit01 = 200;
	public int limit02 = 1000 ;
	public int limit03 = 4000 ;
	public bool stagevictory = false;
	/// <summary>
	/// Copied from ACam at the end of Start. When set, reaching TotalZombie kills never ends the
	/// stage.
	/// </summary>
	bool unlimited_run ;
	
	public bool playeralive = true ;
	
	public GameObject hero ;
	public GameObject girl ;
	public GameObject blackborderup ;
	public GameObject blackborderdown ;
	public GameObject chatboxbegin ;
	public GameObject chatbox ;
	touchattackmouse TouchAttackMouse ;
	
	ACam acam ;
	FindParentScript findparentscript ;
	TransDoorScript transdoorscript ;
	TransDoorScript transdoorscript2 ;
	TransDoorScript transdoorscript3 ;
	TransDoorScript transdoorscript4 ;
	TransDoorScript transdoorscript5 ;
	TransDoorScript transdoorscript6 ;
	
	InGameChat ingamechat ;
	InGameChat ingamechat2 ;
	
	XMLTalismanReader reader ;
	XMLPowerReader preader ;
	
	MoneyStats moneystats;
	
	float point00;
	/// <summary>
	/// Resting local y of the three health bars and three weapons, read in Start so GUIBackToPlace
	/// can return them after they were parked at -100.
	/// </summary>
	float point01;
	float point02;
	float point03;
	float point04;
	float point05;
	float point06;
	
	GameObject totalmoney ;
	GameObject stagelevel ;
	GameObject goldicon ;
	GameObject gamemenu ;
	GameObject talismanwarning ; 
	
	GameObject HealthBar01;
	GameObject HealthBar02;
	GameObject HealthBar03;
	GameObject Weapon01;
	GameObject Weapon02;
	GameObject Weapon03;

	/// <summary>
	/// Seconds since stagevictory was set, held at 5 once the garbage collector has been destroyed.
	/// </summary>
	float Timer ;
	
	public bool gametesting ;
	public int TestingValue = 20 ;
	
	public bool ExpansionStage ;

    /// <summary>
    /// Attack as loaded in Start. AddTalisman restores Attack to this after TalismanDeduct zeroed
    /// it.
    /// </summary>
    public float AttackStart;
	
	public virtual IEnumerator Start ()
	{
		totalmoney = GameObject.Find("Gold");
		stagelevel=GameObject.Find("StageNumber");
		goldicon=GameObject.Find("Goldicon");
		gamemenu=GameObject.Find("Main Gui");
		talismanwarning = GameObject.Find("WarningBg");
		TouchAttackMouse = GameObject.Find ("Main Camera").GetComponent("touchattackmouse") as touchattackmouse ;
		transdoorscript = hero.GetComponent("TransDoorScript") as TransDoorScript ;
		transdoorscript2 = girl.GetComponent("TransDoorScript") as TransDoorScript ;
		transdoorscript3 = blackborderup.GetComponent("TransDoorScript") as TransDoorScript ;
		transdoorscript4 = blackborderdown.GetComponent("TransDoorScript") as TransDoorScript ;
		transdoorscript5 = gamemenu.GetComponent("TransDoorScript") as TransDoorScript ;
		transdoorscript6 = talismanwarning.GetComponent("TransDoorScript") as TransDoorScript ;
		ingamechat = chatbox.GetComponent("InGameChat") as InGameChat ;
		ingamechat2 = chatboxbegin.GetComponent("InGameChat") as InGameChat ;
		preader = new XMLPowerReader();
        reader = new XMLTalismanReader();
        preader.ReadPower();
		// Outside testing, attack is the saved power total. In testing the read still runs, but
		// multiplying it by zero discards it, so Attack equals TestingValue (20 by default).
		if (!gametesting)
        Attack = preader.ReadTotalamount() ;
		if (gametesting)
        Attack = preader.ReadTotalamount() * 0 + TestingValue;
        reader.ReadTalisman();
        AmountTalisman = reader.ReadTotalamount();
		// Everything below runs half a second later. Until then the HUD fields, recorded heights
		// and AttackStart are unset, so StartChat, GUIBackToPlace and VictoryScene must not run
		// earlier.
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("powerbutton01").transform.position=GameObject.Find("pbutton01pivot").transform.position;
		GameObject.Find("powerbutton02").transform.position=GameObject.Find("pbutton02pivot").transform.position;
		GameObject.Find("powerbutton03").transform.position=GameObject.Find("pbutton03pivot").transform.position;
		
		point01=GameObject.Find("healthbar01").transform.localPosition.y;
		point02=GameObject.Find("healthbar02").transform.localPosition.y;
		point03=GameObject.Find("healthbar03").transform.localPosition.y;
		point04=GameObject.Find("Robot").transform.localPosition.y;
		point05=GameObject.Find("Robot2").transform.localPosition.y;
		point06=GameObject.Find("Robot3").transform.localPosition.y;
		
		// These stay hidden until GUIBackToPlace shows them.
		totalmoney.guiText.enabled=false;
		stagelevel.guiText.enabled=false;
		goldicon.SetActive(false);
		
		HealthBar01 = GameObject.Find("healthbar01");
		HealthBar02 = GameObject.Find("healthbar02");
		HealthBar03 = GameObject.Find("healthbar03");
		Weapon01 = GameObject.Find("Robot");
		Weapon02 = GameObject.Find("Robot2");
		Weapon03 = GameObject.Find("Robot3");
		AmountTalismanStart = AmountTalisman ;
        AttackStart = Attack;
		
		acam = GameObject.Find("mapname").GetComponent("ACam") as ACam ;
		
		if (acam.unlimited_run == true)
		unlimited_run = true ;
	}
	
	public virtual void Update ()
	{
		// Redrawn every frame. With MinimumTotal at 1, the text is the plain talisman count.
		guiText.text = string.Empty+(AmountTalisman * MinimumTotal);
		if (stagevictory == true)
		{
			// While the victory flag is set, the garbage collector is moved to x = -100 every
			// frame. After 5 seconds it is destroyed and Timer is pinned at 5, so this check keeps
			// passing without further growth.
			Timer +=Time.deltaTime;
			
			if (GameObject.Find("garbagecollector")!=null)
			{
			Vector3 collectorpos = GameObject.Find("garbagecollector").transform.position;
			collectorpos.x=-100;
			GameObject.Find("garbagecollector").transform.position=collectorpos;
			}
			
			if (Timer > 5 )
			{
			Destroy(GameObject.Find("garbagecollector")) ;
			Timer = 5 ;
			}
		}
	}
	

	
	/// <summary>
	/// Shows hero and girl, parks all six HUD objects at y = -100, and opens five door scripts plus
	/// the opening chat box. EndStartChat undoes this.
	/// </summary>
	public virtual void StartChat ()
	{
		hero.SetActive(true);
		girl.SetActive(true);
		
		Vector3 healthpos01 = HealthBar01.transform.localPosition;
		healthpos01.y=-100;
		HealthBar01.transform.localPosition=healthpos01;
		Vector3 healthpos02 = HealthBar02.transform.localPosition;
		healthpos02.y=-100;
		HealthBar02.transform.localPosition=healthpos02;
		Vector3 healthpos03 = HealthBar03.transform.localPosition;
		healthpos03.y=-100;
		HealthBar03.transform.localPosition=healthpos03;
		Vector3 weaponpos01 = Weapon01.transform.localPosition;
		weaponpos01.y=-100;
		Weapon01.transform.localPosition=weaponpos01;
		Vector3 weaponpos02 = Weapon02.transform.localPosition;
		weaponpos02.y=-100;
		Weapon02.transform.localPosition=weaponpos02;
		Vector3 weaponpos03 = Weapon03.transform.localPosition;
		weaponpos03.y=-100;
		Weapon03.transform.localPosition=weaponpos03;
		
		transdoorscript.OpenDoor();
		transdoorscript2.OpenDoor();
		transdoorscript3.OpenDoor();
		transdoorscript4.OpenDoor();
		transdoorscript5.OpenDoor();
		ingamechat2.OpenDoor();
	}

	public virtual void EndStartChat ()
	{
		transdoorscript.CloseDoor();
		transdoorscript2.CloseDoor();
		transdoorscript3.CloseDoor();
		transdoorscript4.CloseDoor();
		transdoorscript5.CloseDoor();
		ingamechat2.CloseDoor();		
		// The HUD returns only after GUIBackToPlace's one-second delay, once the doors have begun
		// closing.
		StartCoroutine_Auto(GUIBackToPlace ());
		print("wait bug");
	}
	
	public virtual IEnumerator GUIBackToPlace ()
	{
	    yield return new WaitForSeconds(1);
		print("wait bug confirm");
		hero.SetActive(false);
		girl.SetActive(false);
		
		Vector3 healthpos01 = HealthBar01.transform.localPosition;
		healthpos01.y=point01;
		HealthBar01.transform.localPosition=healthpos01;
		Vector3 healthpos02 = HealthBar02.transform.localPosition;
		healthpos02.y=point02;
		HealthBar02.transform.localPosition=healthpos02;
		Vector3 healthpos03 = HealthBar03.transform.localPosition;
		healthpos03.y=point03;
		HealthBar03.transform.localPosition=healthpos03;
		Vector3 weaponpos01 = Weapon01.transform.localPosition;
		weaponpos01.y=point04;
		Weapon01.transform.localPosition=weaponpos01;
		Vector3 weaponpos02 = Weapon02.transform.localPosition;
		weaponpos02.y=point05;
		Weapon02.transform.localPosition=weaponpos02;
		Vector3 weaponpos03 = Weapon03.transform.localPosition;
		weaponpos03.y=point06;
		Weapon03.transform.localPosition=weaponpos03;
		
		// Reveals the money text, stage text and gold icon that Start hid.
		totalmoney.guiText.enabled=true;
		stagelevel.guiText.enabled=true;
		goldicon.SetActive(true);
	}
	
	
	/// <summary>
	/// This is an iterator, so nothing here runs until it is started as a coroutine. Each run
	/// spends one talisman while the player is alive, then shows at most one warning for five
	/// seconds. The thresholds compare the int count to a float fraction of AmountTalismanStart, so
	/// they fire only on exact matches. Starting from 20, warnings come at 15, 10 and 5. Starting
	/// from 10, 7.5 and 2.5 can't be hit, so only the 50 percent warning shows.
	/// </summary>
	public virtual IEnumerator TalismanDeduct (){
			if ( playeralive == true){
			AmountTalisman--;
			if (AmountTalisman == AmountTalismanStart * 0.75f )
			{
			    // The 75 percent branch also clears the other three banners before showing its
			    // own.
			    GameObject.Find("Talisman50").guiText.enabled = false;
			    GameObject.Find("Talisman25").guiText.enabled = false;
			    GameObject.Find("TalismanZero").guiText.enabled = false;
			    transdoorscript6.OpenDoor();
			    GameObject.Find("Talisman75").guiText.enabled = true;
			    yield return new WaitForSeconds(5);
			    transdoorscript6.CloseDoor();
			    GameObject.Find("Talisman75").guiText.enabled = false;
			}
			
			else if (AmountTalisman == AmountTalismanStart * 0.50f )
			{
			    transdoorscript6.OpenDoor();
			    GameObject.Find("Talisman50").guiText.enabled = true;
			    yield return new WaitForSeconds(5);
			    transdoorscript6.CloseDoor();
			    GameObject.Find("Talisman50").guiText.enabled = false;
			}
			
			else if (AmountTalisman == AmountTalismanStart * 0.25f )
			{
			    transdoorscript6.OpenDoor();
			    GameObject.Find("Talisman25").guiText.enabled = true;
			    yield return new WaitForSeconds(5);
			    transdoorscript6.CloseDoor();
			    GameObject.Find("Talisman25").guiText.enabled = false;
			}
			
			else if (AmountTalisman <= 0)
			{
			    // At zero or below, camera input loses its talisman flag and attack drops to 0.
			    // The count is clamped so it never shows negative.
			    TouchAttackMouse.GotTalisman= false;
			    transdoorscript6.OpenDoor();
			    Attack=0;
			    AmountTalisman=0;
			    GameObject.Find("TalismanZero").guiText.enabled = true;
			    yield return new WaitForSeconds(5);
			    transdoorscript6.CloseDoor();
			    GameObject.Find("TalismanZero").guiText.enabled = false;
			}
			
			}
	 }
	 
	/// <summary>
	/// Re-enables attacking and adds i talismans, and Attack ends equal to AttackStart.
	/// AmountTalismanStart is unchanged, so the warning thresholds stay based on the starting
	/// count.
	/// </summary>
	public virtual void AddTalisman( int i ){
		TouchAttackMouse.GotTalisman=true;
		AmountTalisman+=i ;
	    Attack = preader.ReadTotalamount() ;
        Attack = AttackStart;
	}
	
	/// <summary>
	/// Counts a kill; the last of TotalZombie is the victory. Endless runs loop through ACam.
	/// </summary>
	public virtual void ZombieAdd(){
		AmountZombie++ ;
		// Because this uses ==, kills past TotalZombie don't trigger victory again. In an endless
		// run, VictoryScene is never reached from here.
		if (unlimited_run == false && AmountZombie == TotalZombie)
			VictoryScene() ;
	}

	public virtual void VictoryScene (){
		print("victory");
		if (unlimited_run == false)
		stagevictory = true ;
		if (unlimited_run == true)
		{
			// Resetting the count lets the kill tally start over on the looped map.
			AmountZombie = 0 ;
			acam.LoopMap() ;
			print("go to acam and LOOP STAGE");
		}
		
		else
		{
				print("victory2");
				Destroy(GameObject.Find("mapname").GetComponent("ACam")) ;
	
				hero.SetActive(true);
				girl.SetActive(true);
				
				// The same HUD parking as StartChat, plus hiding the money text, stage text, gold
				// icon, health warning and BulletMiss collider. This branch starts no
				// GUIBackToPlace.
				Vector3 healthpos01 = HealthBar01.transform.localPosition;
				healthpos01.y=-100;
				HealthBar01.transform.localPosition=healthpos01;
				Vector3 healthpos02 = HealthBar02.transform.localPosition;
				healthpos02.y=-100;
				HealthBar02.transform.localPosition=healthpos02;
				Vector3 healthpos03 = HealthBar03.transform.localPosition;
				healthpos03.y=-100;
				HealthBar03.transform.localPosition=healthpos03;
				Vector3 weaponpos01 = Weapon01.transform.localPosition;
				weaponpos01.y=-100;
				Weapon01.transform.localPosition=weaponpos01;
				Vector3 weaponpos02 = Weapon02.transform.localPosition;
				weaponpos02.y=-100;
				Weapon02.transform.localPosition=weaponpos02;
				Vector3 weaponpos03 = Weapon03.transform.localPosition;
				weaponpos03.y=-100;
				Weapon03.transform.localPosition=weaponpos03;
				
				totalmoney.guiText.enabled=false;
				stagelevel.guiText.enabled=false;
				goldicon.SetActive(false);
				Vector3 warningpos = GameObject.Find("healthwarning").transform.localPosition;
				warningpos.y=-100;
				GameObject.Find("healthwarning").transform.localPosition=warningpos;
				GameObject.Find("BulletMiss").collider.enabled = false;
				print("victory3");
				StartCoroutine(EndTheGame()) ;
		}
	}
	
	/// <summary>
	/// Half a second after victory, opens the five door scripts and the ending chat box
	/// (ingamechat, not the opening ingamechat2). After another half second it plays victory music,
	/// banks gold and writes stage progress.
	/// </summary>
	public virtual IEnumerator EndTheGame (){
	    yield return new WaitForSeconds(0.5f);
		transdoorscript.OpenDoor();
		transdoorscript2.OpenDoor();
		transdoorscript3.OpenDoor();
		transdoorscript4.OpenDoor();
		transdoorscript5.OpenDoor();
		ingamechat.OpenDoor();
		yield return new WaitForSeconds(0.5f);
			findparentscript = GameObject.Find("Main Camera").GetComponent("FindParentScript") as FindParentScript ;
			StartCoroutine_Auto(findparentscript.VictoryMusic()) ;
			// The Gold object here is the one cached as totalmoney. SaveGold adds only this
			// stage's earnings.
			moneystats = GameObject.Find("Gold").GetComponent("MoneyStats") as MoneyStats ;
			moneystats.SaveGold();

			XMLStageReader reader = new XMLStageReader();
			
			// Writes records for the current page and the one before it with identical extra
			// arguments, then saves once.
			reader.WriteActiveStage(PlayStoryScript.currentpagenumber-1,PlayStoryScript.currentpagenumber-1,0,false,false);
			reader.WriteActiveStage(PlayStoryScript.currentpagenumber,PlayStoryScript.currentpagenumber,0,false,false);
			reader.Save();
			
			if (ExpansionStage == true)
			{
			  StoreData storedata = null;
			  storedata = GameObject.Find("xmlstorage").GetComponent("StoreData") as StoreData;
			  // Indexes stagelock by the current page number, which must lie inside the array for
			  // expansion stages.
			  storedata.stagelock[PlayStoryScript.currentpagenumber]=true;
			  storedata.Save();
			}
				
			print("stage done2");
	 }
}
