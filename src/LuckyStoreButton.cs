/*
 * Runs a bet-and-spin button for a lucky-store screen. A press either starts a spin, or reopens
 * the confirm-bet panel when this is not a confirm button or a spin holds the lock. A spin charges
 * betmoney through TotalMoneyScript, rolls a percentage, plays a pot animation and shows a result
 * popup. It then pays out through the same PurchaseItem call with a negative amount. Start must
 * run before any press, since it finds the door and money scripts by scene object name. The static
 * lockbutton flag is shared by every instance and with MapInfoButton, which clears it on cancel.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class LuckyStoreButton : MonoBehaviour
{
	public Texture[] activatebutton;
	
	public AudioClip pushsound;
	public AudioClip magicsound;
	private TotalMoneyScript totalmoneyscript;
	private TransDoorScript transdoorscript;
	private TransDoorScript transdoorscript2;
	private TransDoorScript transdoorscript3;
	
	public float number;
	public float result;
	
	public GameObject resulttext;
	/// <summary>
	/// Static, so one flag covers every instance: it is true from the start of a spin until the
	/// result popup has shown, and while it is set CallConfirmBet does nothing past its flash and
	/// sound.
	/// </summary>
	[NonSerialized]
	public static bool lockbutton;
	
	[NonSerialized]
	public static float winresult;
	[NonSerialized]
	public static float loseresult;
	[NonSerialized]
	public static float match;
	
	public float betmoney = 100;
	
	/// <summary>
	/// Chooses the press action: true starts a spin (unless alllock is set), false only reopens the
	/// confirm-bet panel.
	/// </summary>
	public bool ConfirmBetButton = true;
	
	public GameObject Button;
	public GameObject OtherButton01;
	public GameObject OtherButton02;
	
	public GameObject Popmenu;
	public GameObject GoldenPot;
	public GameObject GoldenParticle;
	
	// Result text //
	
	public String textlose;
	public String textwinhalf;
	public String textwin;
	public String textjackpot;
	
	/// <summary>
	/// Per-instance guard set during a spin, so further presses on this button go to CallConfirmBet
	/// instead of starting a second spin.
	/// </summary>
	public bool alllock;
	
	public virtual void  Start (){
		lockbutton = false;
		// GameObject.Find returns null when no object has the given name, so the scene needs
		// objects named Total Money, ConfirmBet, ResultPopmenu and BeforeBetmenu or these lines
		// throw.
		totalmoneyscript = GameObject.Find("Total Money").GetComponent("TotalMoneyScript") as TotalMoneyScript;
		transdoorscript = GameObject.Find("ConfirmBet").GetComponent("TransDoorScript") as TransDoorScript;
		transdoorscript2 = GameObject.Find("ResultPopmenu").GetComponent("TransDoorScript") as TransDoorScript;
		transdoorscript3 = GameObject.Find("BeforeBetmenu").GetComponent("TransDoorScript") as TransDoorScript;
	}
	
	public virtual void  Update (){
		
		// Touch Screen //
		if (guiTexture.enabled == true)
        {
          int i = 0;
   
	      // Every touch that begins over the texture this frame starts its own coroutine, so two
	      // fingers can start two at once.
	      while (i < Input.touchCount) {
	        Touch touch = Input.GetTouch(i);
	        if (touch.phase == TouchPhase.Began
	        	&& guiTexture.HitTest(touch.position) )
	        	{
		        	if (ConfirmBetButton && !alllock) {
		   				StartCoroutine(TransitionScene());
		   			} else {
		   				StartCoroutine(CallConfirmBet());
		   			}
	        	}
	        i++;
	      } 
		}
	
	}
	
	public virtual void  OnMouseDown (){
   
   		if (ConfirmBetButton && !alllock) {
			StartCoroutine(TransitionScene());
		} else {
			StartCoroutine(CallConfirmBet());
		}
   		
	}
	
	public virtual IEnumerator CallConfirmBet (){
	
		// activatebutton needs at least two textures: index 1 is shown as pressed for 0.3 s, then
		// index 0 restores the idle look.
		gameObject.guiTexture.texture = activatebutton[1];
		yield return new WaitForSeconds (0.3f);
		gameObject.guiTexture.texture = activatebutton[0];
	
		AudioSource.PlayClipAtPoint(pushsound, transform.position);
	
		// Swaps panels: hides the result popup, shows Button and hides the two other buttons, then
		// reopens the confirm-bet door and closes the result door.
		if (!lockbutton) {
			Popmenu.SetActive(false);
			transdoorscript.CloseDoor();
			Button.SetActive(true);
			OtherButton01.SetActive(false);
			OtherButton02.SetActive(false);
			transdoorscript.OpenDoor();
			transdoorscript2.CloseDoor();
		} else {
			yield break;
		}	
	}
	
	public virtual IEnumerator TransitionScene (){
			
		// Both locks are set before the first yield, so a press during the 0.3 s flash cannot
		// start a second spin.
		alllock = true;
		lockbutton = true;
		
		AudioSource.PlayClipAtPoint(pushsound, transform.position);
			
		gameObject.guiTexture.texture = activatebutton[1];
		yield return new WaitForSeconds (0.3f);
		gameObject.guiTexture.texture = activatebutton[0];
		
		// check total money //
					
		if (!totalmoneyscript.PurchaseItem(betmoney)) {
			transdoorscript.CloseDoor();
			alllock = false;
			yield break;
		}
		
		transdoorscript.CloseDoor();
		transdoorscript3.CloseDoor();
		
		// random number between 0 - 10000 //

		number = UnityEngine.Random.Range(0,10000);
		yield return null;
		number = (number/10000) * 100; // random percent
  
		//////// no - win ////////
  
  		if ( (number >= 0) && (number <= 40f) ) { // 40%
  			AudioSource.PlayClipAtPoint(magicsound, transform.position);
			GoldenPot.animation.Play("lose");
  			yield return new WaitForSeconds(5);
			transdoorscript2.OpenDoor();
			Popmenu.SetActive(true);
			resulttext.guiText.text = textlose;
			yield return new WaitForSeconds(1);
			lockbutton = false;
			transdoorscript3.OpenDoor();
  			Debug.Log("i LOSE");
  			alllock = false;
  			yield break;
  			// lose
  		} else if ( (number >= 40.01f) && (number <= 75f) ) { // 35%
  			
  			AudioSource.PlayClipAtPoint(magicsound, transform.position);
			GoldenPot.animation.Play("win");
			GoldenParticle.SetActive(true);
  			yield return new WaitForSeconds(5);
			transdoorscript2.OpenDoor();
			Popmenu.SetActive(true);
			// With betmoney 100 this gives -150, which is passed to PurchaseItem as a negative
			// amount through the same call that charged the bet.
			result = betmoney*-1.5f;
			totalmoneyscript.PurchaseItem(result);
			resulttext.guiText.text = textwinhalf;
			yield return new WaitForSeconds(1);
  			lockbutton = false;
  			transdoorscript3.OpenDoor();
  			Debug.Log("i win half");
  			alllock = false;
  			yield break;
  			
  			// halfwin
  		} else if ( (number >= 75.01f) && (number <= 99.75f) ) { // 24.75%
  			
  			AudioSource.PlayClipAtPoint(magicsound, transform.position);
			GoldenPot.animation.Play("win");
			GoldenParticle.SetActive(true);
  			yield return new WaitForSeconds(5);
			transdoorscript2.OpenDoor();
			Popmenu.SetActive(true);
			// With betmoney 100 this gives -200.
			result = betmoney*-2;
			totalmoneyscript.PurchaseItem(result);
			resulttext.guiText.text = textwin;
			yield return new WaitForSeconds(1);
  			lockbutton = false;
  			transdoorscript3.OpenDoor();
  			Debug.Log("i win 2x");
  			alllock = false;
  			yield break;
  			
  			// 2x
  		} else if ( (number >= 99.76f) && (number <= 100f) ) { // 0.25%
  			
  			AudioSource.PlayClipAtPoint(magicsound, transform.position);
			GoldenPot.animation.Play("jackpot");
			GoldenParticle.SetActive(true);
  			// The jackpot waits 6 s rather than 5 before showing the popup.
  			yield return new WaitForSeconds(6);
			transdoorscript2.OpenDoor();
			Popmenu.SetActive(true);
			// With betmoney 100 this gives -30000.
			result = betmoney*-300;
			totalmoneyscript.PurchaseItem(result);
			resulttext.guiText.text = textjackpot;
			yield return new WaitForSeconds(1);
  			lockbutton = false;
  			transdoorscript3.OpenDoor();
  			Debug.Log("300x Hulaeh! JACKPOT!");
  			alllock = false;
  			yield break;
  			
  			// 300x
  		} 
  
  
	}
	
	/// <summary>
	/// Closes only the confirm-bet door; both locks are left as they are.
	/// </summary>
	public virtual void  LuckyStoreCloseDoor (){
		transdoorscript.CloseDoor();
	}
}
