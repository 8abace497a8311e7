using UnityEngine;
using System.Xml.Serialization;

//Total Money Script, general purpose total money script
//Items can be purchased and destracted from Total amount of money
//Make sure this script either attatches to 'Total Money' Gameobject or change the GameObject.find
//This script is used to deduct health, power and talisman
[System.Serializable] //public as doesnt make difference
public class TotalMoneyScript : MonoBehaviour
{
	private XMLMoneyReader reader;
	private XMLTalismanReader talismanreader;
	private TotalTalismanScript totaltalismanscript;
	private TotalPowerScript totalpowerscript;
	private TotalHealthScript totalhealthscript;
	
	public int balance; //general player's monetary balance
	public int talismanbalance; //general talisman power balance
	public int talismanvalue; //How much the talisman values when sold, multiply by talismanlevel
	public int pricehealth = 100; //its really just deduction value
	public int pricepower; 
	public int pricetalisman; //same as pricehealth
	public bool talismaninflation = true; //Inflation System To increase price after every talisman power upgrade
	public bool powerinflation = true;//Inflation System To increase price after every spiritual power upgrade
	public bool healthinflation = true;//Inflation For health system
	
	public int defaultgold = 500; //default gold at start
	public int talismanlevel = 200;
	public int powerlevel =15;
	public int healthlevel = 30;
	

	//=====================power inflation, actual inflation calculation:=========================
	public int talismanslotlimit; //This is Summation of powerlevelname until 100, (Last Entry - powerlevelname) + 2
	public int[] NEWtalismanprice; //power Increment by calling the one from powerloser
	public int[] NEWtalismanlevel; //This must be strict, must follow the pattern via Spreadsheet
	
	public int powerslotlimit;
	public int[] NEWpowerprice; //power Increment by calling the one from powerloser
	public int[] NEWpowerlevel; //This must be strict, must follow the pattern via Spreadsheet
	
	public int healthslotlimit;
	public int[] NEWhealthprice; //power Increment by calling the one from powerloser
	public int[] NEWhealthlevel; //This must be strict, must follow the pattern via Spreadsheet
	
	int n; //every talisman has each own price
	int i; //every power has each own price	
	int j; //every health has each own price
	
	public GameObject NoMoneyPop;
	
	GameObject Ttalisman;
	GameObject Tpower;
	GameObject Thealth;
	
	
	/// <summary>
	/// Start runs NEWpowerprice[i] while i is still 0, so pricepower begins at the first power
	/// price until Update matches a level.
	/// </summary>
	public virtual void  Start (){
		reader = new XMLMoneyReader ();
		reader.ReadMoney ();
		balance = reader.ReadTotalamount ();
		// Start reads the saved gold once into balance; Update only refreshes the price fields, so
		// balance changes only when a purchase or reset writes it.
		pricepower = NEWpowerprice[i];
		Ttalisman = GameObject.Find ("Total Talisman");
		Tpower = GameObject.Find ("Total Power"); 
		Thealth = GameObject.Find ("Total Health");
	}

	
		
	/// <summary>
	/// Every frame, each enabled inflation loop scans all slots and keeps the price and gain of the
	/// slot whose balancelevel equals that item's current balance; if none match, the last found
	/// values stay.
	/// </summary>
	public virtual void  Update (){	
	
		// The label shows the saved total read from the reader, which can differ from the cached
		// balance field.
		GetComponent<GUIText>().text = " "+ reader.ReadTotalamount ().ToString ();
		if (talismaninflation == true) {			
			// talismanslotlimit must not exceed the length of NEWtalismanprice, NEWtalismanlevel
			// or the talisman balancelevel array, or indexing throws.
			for (n = 0; n < talismanslotlimit; n++) {
				int v_balance = ((Ttalisman.GetComponent("TotalTalismanScript") as TotalTalismanScript).balance);
				int balance_level = ((Ttalisman.GetComponent("TotalTalismanScript") as TotalTalismanScript).balancelevel[n]);
				if (v_balance == balance_level) { 
					pricetalisman = NEWtalismanprice[n]; 
					talismanlevel = NEWtalismanlevel[n];
				}
			}
		}
		if (powerinflation == true) {			
			// The loop leaves i equal to powerslotlimit, so i no longer names the matched slot
			// afterwards.
			for (i = 0; i < powerslotlimit; i++) {
				int v_balance = ((Tpower.GetComponent("TotalPowerScript") as TotalPowerScript).balance);
				int balance_level = ((Tpower.GetComponent("TotalPowerScript") as TotalPowerScript).balancelevel[i]);
				if (v_balance == balance_level) { 
					pricepower = NEWpowerprice[i];
					powerlevel = NEWpowerlevel[i];
				}
			}
		}
		if (healthinflation == true) {			
			for (j = 0; j < healthslotlimit; j++) {
				int v_balance = ((Thealth.GetComponent("TotalHealthScript") as TotalHealthScript).balance);
				int balance_level = ((Thealth.GetComponent("TotalHealthScript") as TotalHealthScript).balancelevel[j]);
				if (v_balance == balance_level) { 
					pricehealth = NEWhealthprice[j];
					healthlevel = NEWhealthlevel[j];
				}
			}
		}		
	}
	
	//Purchase function is called whenever a talisman is purchased. Refer to PurchaseTalisman for the deduction.

	
	public virtual bool  PurchaseItem ( object  amount  ){
		int price = System.Convert.ToInt32 (amount);
		int remaining = reader.ReadTotalamount() - price; //minus the balance
		if (remaining >= 0) {
			balance = remaining;
			reader.WriteTotalamount (balance); //writes the new balance
			reader.Save ();
			return true;
		} else {

			// remaining is negative here and price is not, so this test holds whenever price is
			// zero or more.
			if (remaining <= price) {
				Debug.Log ("Not enough money");
				NoMoneyPop.SetActive (true);
			}
			return false;
		}
	}

	public virtual bool  ResetGold (){
		// Multiplying by zero discards whatever was saved, so the result is always defaultgold.
		int resetbalance = reader.ReadTotalamount () *0;//if any cheats insersion, just reset that
		balance = resetbalance + defaultgold;
		if (balance >= 0) {
			reader.WriteTotalamount (balance);
			reader.Save ();
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// The check uses the cached balance but the deduction uses the saved total, so both must agree
	/// for the check to protect the subtraction.
	/// </summary>
	public virtual bool  PurchaseHealth (){
		if (balance >= pricehealth) {
			balance = reader.ReadTotalamount () - pricehealth; //minus the balance
			reader.WriteTotalamount (balance); //writes the new balance
			reader.Save ();
			return true;
		} else {
			return false;
		}
	}

	public virtual bool  PurchasePower (){
		if (balance >= pricepower) {
			balance = reader.ReadTotalamount () - pricepower; //minus the balance
			reader.WriteTotalamount (balance); //writes the new balance
			reader.Save ();
			return true;
		} else {
			return false;
		}
	}

	public virtual bool  PurchaseTalisman (){
		if (balance >= pricetalisman) {
			balance = reader.ReadTotalamount () - pricetalisman; //minus the balance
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

	public virtual void  DisableMessage (){
	}
}
