/*
 * Runs a health-upgrade button. A touch or click opens a popup and moves dragsubject to local x
 * 100. Confirming through UnlockConfirm charges the health price, adds health and restarts
 * HealthStats, unless healthmax shows the last unlock level is reached. Update keeps healthmax in
 * step with the health balance. The cancel paths close their menu and put dragsubject back at
 * world x 0.
 */
using UnityEngine;
using System.Collections;

//Health Upgrade
public class UpgradeHealth : MonoBehaviour {
	
	public Texture[] activatebutton;
	
	TotalMoneyScript totalmoneyscript;
	TotalHealthScript totalhealthscript;
	HealthStats healthstats;
	GameObject dragsubject;
	GameObject TotalHealth;


	public AudioClip pushsound;

	public int SlotLimit;
	public int BalanceLevel;
	public bool healthmax = false;
	public int TotalBalance;
	public int HealthBalance;
	public GameObject popupmenu;
	public GameObject cancelmenu;	

	/// <summary>
	/// Reads the health script only after frame waits. BalanceLevel becomes the last balancelevel
	/// entry: a slotlimit of 24 gives index 23.
	/// </summary>
	public virtual IEnumerator Start() {
		dragsubject = GameObject.Find ("dragsubject2");
		TotalHealth = GameObject.Find ("Total Health");
		yield return null;
		SlotLimit = (TotalHealth.GetComponent ("TotalHealthScript") as TotalHealthScript).slotlimit;
		yield return null;
		BalanceLevel =(TotalHealth.GetComponent ("TotalHealthScript") as TotalHealthScript).balancelevel [SlotLimit-1]; //-1 as its starting of 0

	}
	
	//TouchScreen Recognition
	public virtual void  Update (){ 
		// Input and the healthmax check run only while the GUITexture is enabled. Several touches
		// beginning on it in one frame call TransitionScene once each.
		if(GetComponent<GUITexture>().enabled == true){
			if (Input.touchCount > 0) {   
				for (int i = 0; i < Input.touchCount; i++) {
					Touch touch = Input.GetTouch (i);
					if (touch.phase == TouchPhase.Began) { 
						if (GetComponent<GUITexture>().HitTest(touch.position)) {
							TransitionScene ();
						}
					}
				}
			}			
			
			HealthBalance = (TotalHealth.GetComponent ("TotalHealthScript") as TotalHealthScript).balance;

			// Set on an exact match with the top level and cleared below it; a balance above the
			// top level keeps the previous value.
			if(HealthBalance == BalanceLevel){
				healthmax = true;
			}
			if(HealthBalance < BalanceLevel){
				healthmax = false;
			}
		}
	}
	
	//Mouse recognition
	public virtual void  OnMouseDown (){
		TransitionScene (); 
	}
	
	public virtual void TransitionScene () { 
		
		//call popup display
		popupmenu.SetActive (true);
		
		//move to front
		int dragsubjectposition = 100;
		// Shifts the local position here, while the confirm and cancel paths set the world
		// position x.
		Vector3 dragposition = dragsubject.transform.localPosition;
		dragposition.x = dragsubjectposition;
		dragsubject.transform.localPosition = dragposition;
	}
	
	
	//Confirms Health Upgrade
	public virtual IEnumerator UnlockConfirm (){
		AudioSource.PlayClipAtPoint (pushsound, transform.position);
		gameObject.guiTexture.texture = activatebutton [1]; //activates button via texture and extra imaggeUp
		// The pressed texture shows for 0.1 seconds before the purchase check runs.
		yield return new WaitForSeconds (0.1f);
		gameObject.guiTexture.texture = activatebutton [0];
		int TotalBalance = ((GameObject.Find("Total Money").GetComponent("TotalMoneyScript") as TotalMoneyScript).balance);

		int HealthPrice = ((GameObject.Find("Total Money").GetComponent("TotalMoneyScript") as TotalMoneyScript).pricehealth);
		
		// With enough money but healthmax true, nothing is bought; the popup still closes and
		// dragsubject comes back.
		if(TotalBalance >= HealthPrice){
			if (healthmax == false) {
				//Deduct money
				totalmoneyscript = (GameObject.Find("Total Money").GetComponent("TotalMoneyScript") as TotalMoneyScript);
				// PurchaseHealth checks its own balance field against pricehealth, then writes the
				// reduced stored total. The health increase and stats refresh then run as
				// coroutines on this object.
				totalmoneyscript.PurchaseHealth();
				//increase health level internally
				totalhealthscript = (GameObject.Find("Total Health").GetComponent("TotalHealthScript") as TotalHealthScript);
				StartCoroutine(totalhealthscript.AddHealth());
				//Item has successfully unlocked, Do Stuffs
				healthstats = (GameObject.Find("Health").GetComponent("HealthStats") as HealthStats);
				StartCoroutine(healthstats.Start());
				//bringdragsubject
				int dragsubjectposition = 0;
				Vector3 dragposition = dragsubject.transform.position;
				dragposition.x = dragsubjectposition;
				dragsubject.transform.position = dragposition;
			}
			if (healthmax == true) {
				Debug.Log ("maximum talisman");				
				dragsubject.transform.position = new Vector3(0, dragsubject.transform.position.y, dragsubject.transform.position.z);
			}
		}else  if(TotalBalance < HealthPrice){
			cancelmenu.SetActive(true);
			Debug.Log("health no money");
		}
		popupmenu.SetActive (false);
	}
	
	//This cancels the whole deal
	public virtual void  Cancel (){
		popupmenu.SetActive (false);
		//bringdragsubject
		int dragsubjectposition = 0;
		Vector3 dragposition = dragsubject.transform.position;
		dragposition.x = dragsubjectposition;
		dragsubject.transform.position = dragposition;
	}
	
	/// <summary>
	/// Closes the no-money menu opened by UnlockConfirm and returns dragsubject to world x 0.
	/// </summary>
	public virtual void  CancelNoMoney (){
		cancelmenu.SetActive (false);
		//bringdragsubject
		int dragsubjectposition = 0;
		Vector3 dragposition = dragsubject.transform.position;
		dragposition.x = dragsubjectposition;
		dragsubject.transform.position = dragposition;
	}
}
