/*
 * Handles one configurable menu button whose bool fields choose what a press does. After a 0.1 s
 * pressed-texture flash, it hides a panel, clears the lucky-store lock, or calls confirm, cancel
 * or no-money handlers on scripts found on StageButton for the map, weapon and upgrade pages. The
 * page flags and action flags are checked independently, so every combination that is set runs in
 * the same press. With DestroySong set, a map press fades the global volume to zero, destroys the
 * persistent MainSong and starts the next stage.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class MapInfoButton : MonoBehaviour
{
	public Texture[] activatebutton;
	
	public AudioClip pushsound;
	public GameObject StageButton;
	private PlayStoryScript playstoryscript;
	private WeaponButtonScript weaponbuttonscript;
	private UpgradeHealth upgradehealth;
	private UpgradePower upgradepower;
	private UpgradeTalisman upgradetalisman;
	private MainSong mainsong;
	private LuckyStoreButton luckystorebutton;
	
	/// <summary>
	/// buttonmap and confirmbutton default to true, so a new button fades out the screen on press
	/// unless the Inspector changes them.
	/// </summary>
	public bool buttonmap = true;
	public bool buttonweapon;
	public bool healthunlock;
	public bool powerunlock;
	public bool talismanunlock;

	public bool confirmbutton = true;
	public bool bossconfirmbutton;
	public bool cancelbutton;
	public bool nomoneybutton;
	
	public bool DestroySong;
	
	public bool genericcancel; // for all code to cancel without animation
	
	public bool luckystorecancel; // only for lucky store
	
	/// <summary>
	/// Hidden by either cancel flag, so it must be assigned whenever genericcancel or
	/// luckystorecancel is set.
	/// </summary>
	public GameObject cancelobject;
	
	public virtual void  Start (){

	}

	public virtual void  Update (){
	
		// Touch Screen // 
		
		// Mobile Control //
		if (guiTexture.enabled == true)
        {
          int i = 0;
   
	      // Each touch starting over the texture starts its own coroutine, so multi-touch can run
	      // several presses at once.
	      while (i < Input.touchCount) {
	        Touch touch = Input.GetTouch(i);
	        if (touch.phase == TouchPhase.Began
	        	&& guiTexture.HitTest(touch.position) )
	        	{
		        	StartCoroutine(TransitionScene());
	        	}
	        i++;
	      } 
		}
	
	}
	
	public virtual void  OnMouseDown (){
		StartCoroutine(TransitionScene());
	}
	
	public virtual IEnumerator TransitionScene (){
		
		Debug.Log("mapinfobutton bug");
		
		// activatebutton needs at least two textures: pressed at index 1, idle at index 0.
		gameObject.guiTexture.texture = activatebutton[1];
		yield return new WaitForSeconds (0.1f);
		gameObject.guiTexture.texture = activatebutton[0];
		
		if (genericcancel) {
			cancelobject.SetActive(false);
		}
		
		if (luckystorecancel) {
			cancelobject.SetActive(false);
			// Clearing the shared static lock lets LuckyStoreButton.CallConfirmBet reopen the
			// confirm panel again after a failed or finished bet.
			LuckyStoreButton.lockbutton = false;
			
			TransDoorScript transdoorscript;
			
			// Looked up by name on each press, so the scene needs an object named ConfirmBet with
			// a TransDoorScript.
			transdoorscript = GameObject.Find("ConfirmBet").GetComponent("TransDoorScript") as TransDoorScript;
			transdoorscript.CloseDoor();
		}
		
		// For Map //
		if (buttonmap) {
	
			// For Confirm Button //
			if (confirmbutton) {
			
				AudioSource.PlayClipAtPoint(pushsound, transform.position);
		
				if (bossconfirmbutton) { // mapinfobutton return true on fade finish
					playstoryscript = StageButton.GetComponent("PlayStoryScript") as PlayStoryScript;
					StartCoroutine(playstoryscript.GoNextStage());
					// yield break ends the whole press here, so the fade-out and every later flag
					// check are skipped for a boss confirm.
					yield break;
				}
	
				FadeInOut.fadeOut();
			}
	
			// For Cancel Button //
			if (cancelbutton) {
				AudioSource.PlayClipAtPoint(pushsound, transform.position);
				playstoryscript = StageButton.GetComponent("PlayStoryScript") as PlayStoryScript;
				playstoryscript.Cancel();
			}
			
			if (DestroySong) { // fade out the song in scene Map1-2-3 only
				// Steps the volume down by 0.1 every 0.25 s, about 2.5 s from 0.9 to 0 in all,
				// before the song object is destroyed.
				AudioListener.volume = 0.9f;
				yield return new WaitForSeconds (0.25f);
				AudioListener.volume = 0.8f;
				yield return new WaitForSeconds (0.25f);
				AudioListener.volume = 0.7f;
				yield return new WaitForSeconds (0.25f);
				AudioListener.volume = 0.6f;
				yield return new WaitForSeconds (0.25f);
				AudioListener.volume = 0.5f;
				yield return new WaitForSeconds (0.25f);
				AudioListener.volume = 0.4f;
				yield return new WaitForSeconds (0.25f);
				AudioListener.volume = 0.3f;
				yield return new WaitForSeconds (0.25f);
				AudioListener.volume = 0.2f;
				yield return new WaitForSeconds (0.25f);
				AudioListener.volume = 0.1f;
				yield return new WaitForSeconds (0.25f);
				AudioListener.volume = 0;
				
				// Throws if no object named MainSong exists; StopAndDestroy resets its static flag
				// so a new copy can persist later.
				mainsong = GameObject.Find("MainSong").GetComponent("MainSong") as MainSong;
				mainsong.StopAndDestroy();
				
				playstoryscript = StageButton.GetComponent("PlayStoryScript") as PlayStoryScript;
				StartCoroutine(playstoryscript.GoNextStage());
			}
		}
		
		// For Weapon Page //
		if (buttonweapon) {
		
			// For Confirm Button //
			if (confirmbutton) {
			
				Debug.Log("buttonweapon bug");
				
				// Components are fetched fresh on every press, so StageButton must carry the
				// script that matches whichever page flag is set.
				weaponbuttonscript = StageButton.GetComponent("WeaponButtonScript") as WeaponButtonScript;
				StartCoroutine(weaponbuttonscript.UnlockWeaponConfirm());
			}
	
			// For Cancel Button //
			if (cancelbutton) {
				Debug.Log("buttonweapon cancel bug");
				weaponbuttonscript = StageButton.GetComponent("WeaponButtonScript") as WeaponButtonScript;
				weaponbuttonscript.Cancel();
			}
			
		}
		
		// For upgrade health page //
		if (healthunlock) {
			
			// For Confirm Button //
			if (confirmbutton) {
				// Confirm, cancel and no-money flags can all be set together; each one that is set
				// calls its handler, in that order.
				upgradehealth = StageButton.GetComponent("UpgradeHealth") as UpgradeHealth;
				StartCoroutine(upgradehealth.UnlockConfirm());
			}
	
			// For Cancel Button //
			if (cancelbutton) {
				upgradehealth = StageButton.GetComponent("UpgradeHealth") as UpgradeHealth;
				upgradehealth.Cancel();
			}
			
			// for not enough money //
			
			if (nomoneybutton) {
				upgradehealth = StageButton.GetComponent("UpgradeHealth") as UpgradeHealth;
				upgradehealth.CancelNoMoney();
			}
		}
		
		// For upgrade Power page //
		if (powerunlock) {
			
			// For Confirm Button //
			if (confirmbutton) {
				upgradepower = StageButton.GetComponent("UpgradePower") as UpgradePower;
				StartCoroutine(upgradepower.UnlockConfirm());
			}
	
			// For Cancel Button //
			if (cancelbutton) {
				upgradepower = StageButton.GetComponent("UpgradePower") as UpgradePower;
				upgradepower.Cancel();
			}
			
			// for not enough money //
			
			if (nomoneybutton) {
				upgradepower = StageButton.GetComponent("UpgradePower") as UpgradePower;
				upgradepower.CancelNoMoney();
			}
		}
		
		// For upgrade Talisman page //
		if (talismanunlock) {
			
			// For Confirm Button //
			if (confirmbutton) {
				upgradetalisman = StageButton.GetComponent("UpgradeTalisman") as UpgradeTalisman;
				StartCoroutine(upgradetalisman.UnlockConfirm());
			}
	
			// For Cancel Button //
			if (cancelbutton) {
				upgradetalisman = StageButton.GetComponent("UpgradeTalisman") as UpgradeTalisman;
				upgradetalisman.Cancel();
			}
			
			// for not enough money //
			
			if (nomoneybutton) {
				upgradetalisman = StageButton.GetComponent("UpgradeTalisman") as UpgradeTalisman;
				upgradetalisman.CancelNoMoney();
			}
		}
		
		
		Debug.Log("mapinfobutton bug2");
	}
	
	public virtual void  FadeAudio (){
	}
}
