using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

//Total Talisman Script, general purpose total talisman script
//Talisman can be purchased and destracted from Total amount of Talisman
//This increments differently than TotalPowerScript and MonetaryScript since It depends on the talisman ammount purchase method
[System.Serializable]//public as doesnt make difference
public class TotalTalismanScript : MonoBehaviour
{
	private XMLTalismanReader reader;
	
	public int balance; //Talisman Amount
	public int talismanincrement;
	public Texture[] activatetalisman; //List of talisman images
	public int[] balancelevel; //Unlock balance level amount
	public int slotlimit; //Talisman icon amount
	public int n; //n as cost level and this must be the same as the one in MonetaryScript
	public GameObject[] TalismanIcon; //during Update, delete lastest icon after purchase is made to reveal new one.
	public GameObject TalismanButton;
	public GameObject TalismanInfo;
	public GameObject TalismanBigIcon;
	public string[] talismanlevelname; //Get from Talisman Level+1

	DetectIcon detecticon; //Reader from TalismanIcon
	DetectIcon2 detecticon2; //Reader from GUITalismanIcon, which is Net Talismans
	GameObject DetectTalisman;
	
	GameObject Tmoney;
	GameObject BuyTalismanButton;
	GameObject BuyTalismanFuture;

	public virtual void  Start (){
		reader = new XMLTalismanReader ();
		reader.ReadTalisman ();
		balance = reader.ReadTotalamount ();
		Tmoney = GameObject.Find ("Total Money");
		DetectTalisman = GameObject.Find ("GUITalismanIcon");
		detecticon2 = DetectTalisman.GetComponent ("DetectIcon2") as DetectIcon2;
		BuyTalismanButton = GameObject.Find ("BuyTalismanButton");
		BuyTalismanFuture = GameObject.Find ("BuyTalismanFuture");
	}
	
	/// <summary>
	/// The plain count is written first and replaced with the level name and count when the balance
	/// matches a slot.
	/// </summary>
	public virtual void  Update (){
		GetComponent<GUIText>().text = string.Empty + balance;
		for (n = 0; n < slotlimit; n++) {
			// The gain for AddTalisman is the money script's talismanlevel from the talisman price
			// table.
			talismanincrement = ((Tmoney.GetComponent("TotalMoneyScript") as TotalMoneyScript).talismanlevel);
			if (balance == balancelevel [n]) {
				TalismanIcon [n].guiTexture.texture = activatetalisman [n];//the display of talisman purchase buttons
				float talismanbuttony = TalismanIcon [n].transform.localPosition.y;
				Vector3 talismanbuttonposition = TalismanButton.transform.localPosition;
				talismanbuttonposition.y = talismanbuttony;
				TalismanButton.transform.localPosition = talismanbuttonposition;
				GetComponent<GUIText>().text =  string.Empty + talismanlevelname[n] +balance;
				detecticon = TalismanIcon [n].GetComponent ("DetectIcon") as DetectIcon;
				// Slot n + 1 must exist in TalismanIcon and activatetalisman for every matchable
				// slot n.
				TalismanInfo.guiText.text = TalismanIcon [n + 1].guiText.text;
				TalismanBigIcon.guiTexture.texture = activatetalisman [n + 1];	
			}
			// Slot 23 is the top level, so balancelevel needs at least 24 entries.
			if (balance == balancelevel [23]) {
				BuyTalismanButton.SetActive (false);
				BuyTalismanFuture.SetActive (false);
			}
		}
	}
	
	/// <summary>
	/// Saving happens before the one-frame wait, then the net talisman icon restarts to show the
	/// new count.
	/// </summary>
	public virtual IEnumerator AddTalisman(){
		balance = reader.ReadTotalamount () + talismanincrement; //adds the increment
		if (balance >= 0) {
			reader.WriteTotalamount (balance); //writes the new balance
			reader.Save ();
			yield return null;
			detecticon2.Start ();
		}
	}


	public virtual bool  ResetTalisman (){
		// The saved value is discarded and the talisman count is set to 160.
		balance = reader.ReadTotalamount () *0 + 160;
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
