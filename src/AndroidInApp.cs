/*
 * Runs a purchase button: a touch or click briefly shows the pressed texture, then sends a
 * purchase message to bridge for the first item flag that is set. Later calls to ReceiveFeedback
 * add that item's fixed amount to the stored money total, save it and notify the LobbyReader on
 * the Main Camera. buttonlock keeps presses from overlapping. Start must run before
 * ReceiveFeedback so that lobbyreader is set.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class AndroidInApp : MonoBehaviour
{
public Texture[] activatebutton;
public bool buttonlock=false;
public GameObject bridge;
public bool item01;
public bool item02;
public bool item03;
public bool item04;
public bool item05;

public GameObject feedbacktext;
private XMLMoneyReader reader;
private LobbyReader lobbyreader;

public int balance;
public void Start () {
	reader = new XMLMoneyReader();
	reader.ReadMoney();
	balance = reader.ReadTotalamount();
	
	lobbyreader = GameObject.Find("Main Camera").GetComponent("LobbyReader") as LobbyReader;
}

public void Update () {
	if (guiTexture.enabled == true && Input.touchCount > 0)
	{
			for (int b = 0; b < Input.touchCount; b++) { //loop all touch
				Touch touch = Input.GetTouch (b);
				// Only a touch that has just begun over the texture, while unlocked, starts the
				// transition; the lock is set at once, so two touches in the same frame can't
				// start two coroutines.
				if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)&& buttonlock==false){ //if the button is pushed, then activates
				buttonlock=true;
				StartCoroutine(TransitionScene ());
				}
			}//end for loop
	}//end if touch
}//end update



public void OnMouseDown()
    {
    if(buttonlock==false)
    	{
    	buttonlock=true;
    	StartCoroutine(TransitionScene ());
    	}
   }

//the transition screen
public IEnumerator TransitionScene() 
    {
    gameObject.guiTexture.texture= activatebutton[1];
	yield return new WaitForSeconds (0.3f);
	gameObject.guiTexture.texture= activatebutton[0];
		// Only the first true flag among item01 to item04 is sent; if none is set, nothing is sent
		// but the lock is still released.
		if(item01 == true)
			bridge.SendMessage("PurchaseItem01");
	else if(item02 == true)
			bridge.SendMessage("PurchaseItem02");
	else if(item03 == true)
			bridge.SendMessage("PurchaseItem03");
	else if(item04 == true)
			bridge.SendMessage("PurchaseItem04");
			// The lock is released only after the 0.3 s press animation and the message, so
			// presses during that window are ignored.
			buttonlock=false;
	}
public void ReceiveFeedback() {
	if(item01 == true){
	reader = new XMLMoneyReader();
	reader.ReadMoney();
	// The total is re-read from storage rather than taken from the cached balance, e.g. a stored
	// 200000 with item01 gives 700000.
	balance = reader.ReadTotalamount()+500000;
	// A negative result is neither written nor reported to the lobby.
	if(balance >=0)
			{
				reader.WriteTotalamount(balance);
				reader.Save();
				lobbyreader.FacebookAddMoney();
			}
	
		}
		else if(item02 == true){
	reader = new XMLMoneyReader();
	reader.ReadMoney();
	balance = reader.ReadTotalamount()+1200000;
	if(balance >=0)
			{
				reader.WriteTotalamount(balance);
				reader.Save();
				lobbyreader.FacebookAddMoney();
			}
	
		}
		else if(item03 == true){
	reader = new XMLMoneyReader();
	reader.ReadMoney();
	balance = reader.ReadTotalamount()+4000000;
	if(balance >=0)
			{
				reader.WriteTotalamount(balance);
				reader.Save();
				lobbyreader.FacebookAddMoney();
			}
	
		}
		else if(item04 == true){
	reader = new XMLMoneyReader();
	reader.ReadMoney();
	balance = reader.ReadTotalamount()+10000000;
	if(balance >=0)
			{
				reader.WriteTotalamount(balance);
				reader.Save();
				lobbyreader.FacebookAddMoney();
			}
	
		}
	}
}
