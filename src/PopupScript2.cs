/*
 * Drives a popup button and the in-app gold popups around it. Start reads the saved balance
 * through XMLMoneyReader and finds the TransDoorScript on ButtonPopUp. Every tap or click closes
 * that door, restores normal time, plays the press sound, flashes the button, then acts on the
 * first of EnablePopup, DisablePopup or EnableConfirm that is set. Confirm hands off to the Gui
 * object's BuyCredit and shows a loading popup. The InAppGold methods add InAppGoldValue to the
 * saved total, write it back, swap the loading popup for the thank-you popup and copy the balance
 * into LobbyReader.
 */
using UnityEngine;
using System.Collections;

public class PopupScript2 : MonoBehaviour {
	
	public Texture[] activatebutton;
	
	public bool ButtonInterupt;
	public bool EnablePopup;
	public bool DisablePopup;
			
	public bool EnableConfirm;
			
	public AudioClip pushsound;
	public GameObject popmenu;
	public GameObject popmenuthankyou;
	public GameObject popmenuvalue;
	public GameObject popmenuloading;
	
	public GameObject Gui;
	
	private XMLMoneyReader reader;
	private LobbyReader lobbyreader;
	private TransDoorScript transdoorscript;
	public int balance = 0;
	public int InAppGoldValue = 0;
	
	void Start ()
	{
		
		reader = new XMLMoneyReader();
		reader.ReadMoney(); 
		balance = reader.ReadTotalamount();
		
		transdoorscript = GameObject.Find ("ButtonPopUp").GetComponent("TransDoorScript") as TransDoorScript;
		
	}
	
	void Update (){
		
		if (guiTexture.enabled == true && Input.touchCount > 0) {	
			for ( int i = 0; i < Input.touchCount; i++){
				Touch touch = Input.GetTouch(i);
				if( touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position) ){
					StartCoroutine(TransitionScene());
				}
			}
		}
		
	}
	
	void OnMouseDown (){
		
		StartCoroutine(TransitionScene());
		
	}
	

	
	/// <summary>
	/// Only the DisablePopup branch reopens the door closed at the start; after EnablePopup or
	/// EnableConfirm the door stays closed.
	/// </summary>
	IEnumerator TransitionScene () {
			
		transdoorscript.CloseDoor();
		// WaitForSeconds runs on scaled time, so setting timeScale back to 1 first lets the button
		// flash finish even when timeScale had been 0.
		Time.timeScale = 1f;
		
		AudioSource.PlayClipAtPoint(pushsound, transform.position);
		
		guiTexture.texture = activatebutton[1];
		yield return new WaitForSeconds (0.1f);
		guiTexture.texture = activatebutton[0];

		if ( EnablePopup == true ){
			popmenu.SetActive (true);
			ButtonInterupt = true;
		}
		else if (DisablePopup == true ){
			transdoorscript.OpenDoor();
			popmenu.SetActive (false);
			ButtonInterupt = false;
		}
		
		else if (EnableConfirm == true ){
		// SendMessage calls BuyCredit on every component of Gui that has it. With no receiver it
		// logs an error by default.
		Gui.SendMessage ("BuyCredit");
		popmenu.SetActive (false);
		ButtonInterupt = false;
		popmenuloading.SetActive (true);
		}
		
	}
	
	void InAppGold1() {
			
		// The money file is read again here rather than reusing balance from Start, so a total
		// saved since then is kept. For example, 200 saved plus an InAppGoldValue of 500000 writes
		// 500200.
		reader = new XMLMoneyReader();
		reader.ReadMoney(); 
		balance = reader.ReadTotalamount() + InAppGoldValue ;
				
		if (balance >= 0){
            		reader.WriteTotalamount(balance);
					reader.Save();
					popmenuthankyou.SetActive(true);
					popmenuloading.SetActive (false);
					popmenuvalue.guiText.text = "500,000";
			}
			
			// LobbyReader is looked up by the object name Reader on every call. mbalance is set
			// even when the save branch above is skipped.
			lobbyreader=GameObject.Find ("Reader").GetComponent("LobbyReader") as LobbyReader;
			lobbyreader.mbalance = balance ;	
		
	}
	
	void InAppGold2() {
		
		reader = new XMLMoneyReader();
		reader.ReadMoney(); 
		balance = reader.ReadTotalamount() + InAppGoldValue ;
		
		
		if (balance >= 0){
            		reader.WriteTotalamount(balance);
					reader.Save();
					popmenuthankyou.SetActive(true);
					popmenuloading.SetActive (false);
					popmenuvalue.guiText.text = "1,200,000";
			}
		
		lobbyreader=GameObject.Find ("Reader").GetComponent("LobbyReader") as LobbyReader;
		lobbyreader.mbalance = balance ;	
		
		}
	
	void InAppGold3() {
		
		reader = new XMLMoneyReader();
		reader.ReadMoney(); 
		balance = reader.ReadTotalamount() + InAppGoldValue ;
		
		
		if (balance >= 0){
            		reader.WriteTotalamount(balance);
					reader.Save();
					popmenuthankyou.SetActive(true);
					popmenuloading.SetActive (false);
					popmenuvalue.guiText.text = "353333";
			}
		
		lobbyreader=GameObject.Find ("Reader").GetComponent("LobbyReader") as LobbyReader;
		lobbyreader.mbalance = balance ;	}
	
	void InAppGold4() {
		
		reader = new XMLMoneyReader();
		reader.ReadMoney(); 
		balance = reader.ReadTotalamount() + InAppGoldValue ;
		
		
		if (balance >= 0){
            		reader.WriteTotalamount(balance);
					reader.Save();
					popmenuthankyou.SetActive(true);
					popmenuloading.SetActive (false);
					popmenuvalue.guiText.text = "4,000,000";
			}
		
		lobbyreader=GameObject.Find ("Reader").GetComponent("LobbyReader") as LobbyReader;
		lobbyreader.mbalance = balance ;	
		
		
	}
	
	void InAppGold5() {
		
		reader = new XMLMoneyReader();
		reader.ReadMoney(); 
		balance = reader.ReadTotalamount() + InAppGoldValue ;
		
		
		if (balance >= 0){
            		reader.WriteTotalamount(balance);
					reader.Save();
					popmenuthankyou.SetActive(true);
					popmenuloading.SetActive (false);
					popmenuvalue.guiText.text = "10,000,000";
			}
		
		lobbyreader=GameObject.Find ("Reader").GetComponent("LobbyReader") as LobbyReader;
		lobbyreader.mbalance = balance ;	
		
	}
	
}
