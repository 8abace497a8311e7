using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

//Total Power Script, general purpose total power script
//Power can be purchased and destracted from Total amount of Power
//This increments differently than TotalTalisman and MonetaryScript. The increment is due to the Inflation System linked with TotalMoneyScript
[System.Serializable]//public as doesnt make difference
public class TotalPowerScript : MonoBehaviour
{
	private XMLPowerReader reader;
	
	public int balance; //Power Amount
	public int powerincrement;
	public int totalpower; //amount of all power out there
	
	public Texture[] activatepower; //List of power images

	//Use predefined value instead as it wont work for dynamic value
	//Its pretty much boring since it is generated from Excel spreadsheet between rows and columns before putting in here
	public int[] balancelevel; //Unlock balance level amount
	public int i; //i as cost level and this must be the same as the one in MonetaryScript
	public int slotlimit; //Power icon amount
	public GameObject[] PowerIcon; //during Update, delete lastest icon after purchase is made to reveal new one.
	public GameObject PowerButton;
	public GameObject PowerInfo;
	public GameObject PowerBigIcon;
	public string[] powerlevelname; //Get from Power Level+1

	DetectIcon detecticon; //Reader from PowerIcon
	DetectIcon2 detecticon2; //Reader from GUIPowerIcon, which is Net Power
	GameObject Tmoney;	
	GameObject DetectPower;
	
	public bool InGameDetect = false;
	GameObject BuyPowerButton; 
	GameObject BuyPowerFuture;
	/// <summary>
	/// GUIPowerIcon must exist in the scene, or the GetComponent call on the null object throws.
	/// </summary>
	public virtual void  Start (){
		reader = new XMLPowerReader ();
		reader.ReadPower ();
		balance = reader.ReadTotalamount ();
		Tmoney = GameObject.Find ("Total Money");
		DetectPower = GameObject.Find ("GUIPowerIcon");
		detecticon2 = DetectPower.GetComponent ("DetectIcon2") as DetectIcon2;
		BuyPowerButton = GameObject.Find ("BuyPowerButton");
		BuyPowerFuture = GameObject.Find ("BuyPowerFuture");
	}
	/// <summary>
	/// When InGameDetect is true nothing here runs, so the icon, button and labels keep their last
	/// state.
	/// </summary>
	public virtual void  Update (){
		if (InGameDetect == false) {
			for (i = 0; i < slotlimit; i++) {
				// The gain added by AddPower is taken from the money script's current powerlevel,
				// set there from the same level table.
				powerincrement = ((Tmoney.GetComponent("TotalMoneyScript") as TotalMoneyScript).powerlevel);
				// A match with the balance moves the buy button to the current icon's height and
				// shows the info and large icon of the next slot.
				if (balance == balancelevel [i]) {
					PowerIcon [i].guiTexture.texture = activatepower [i];
					float powerbuttony = PowerIcon [i].transform.localPosition.y;
					Vector3 powerbuttonposition = PowerButton.transform.localPosition;
					powerbuttonposition.y = powerbuttony;
					PowerButton.transform.localPosition = powerbuttonposition;
					GetComponent<GUIText>().text = string.Empty + powerlevelname[i] +balance;
					detecticon = PowerIcon [i].GetComponent ("DetectIcon") as DetectIcon;
					// Reading slot i + 1 needs PowerIcon and activatepower to hold at least one
					// more entry than the matched slot.
					PowerInfo.guiText.text = PowerIcon [i + 1].guiText.text;
					PowerBigIcon.guiTexture.texture = activatepower [i + 1];
				}
				// Slot 23 is taken as the top level; balancelevel needs at least 24 entries, and
				// reaching it hides both buy buttons.
				if (balance == balancelevel [23]) {
					BuyPowerButton.SetActive (false);
					BuyPowerFuture.SetActive (false);
				}
			}
		}
	}

	/// <summary>
	/// The wait of one frame after saving lets the new balance be in place before the net power
	/// icon restarts.
	/// </summary>
	public virtual IEnumerator AddPower(){
		balance = reader.ReadTotalamount () + powerincrement; //adds the increment
		if (balance >= 0) {
			reader.WriteTotalamount (balance); //writes the new balance
			reader.Save ();
			yield return null;
			detecticon2.Start ();
		}
	}
	

	public virtual bool  ResetPower (){
		// The saved value is discarded and the balance is set to 15.
		balance = reader.ReadTotalamount () *0 + 15;
		gameObject.guiTexture.texture = activatepower [0];
		if (balance >= 0) {
			reader.WriteTotalamount (balance); //writes the new balance
			reader.Save ();
			return true;
		} else {
			return false;
		}
	}


	public virtual int  GetBalance (){
		return balance;
	}


}
