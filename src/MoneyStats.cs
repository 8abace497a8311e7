/*
 * Loads the saved gold total and keeps it on this object's GUIText, refreshing every half second.
 * It tracks this stage's earnings separately, and SaveGold adds only those to the saved total.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MoneyStats : MonoBehaviour
{

    XMLMoneyReader reader;

    public int TotalMoney = 100;
    public int StageMoney ;

    public virtual void Start ()
    {
		reader = new XMLMoneyReader(); 
        reader.ReadMoney();
        TotalMoney = reader.ReadTotalamount();
        StartCoroutine_Auto(ReadMoney());
        StageMoney = 0;
	}
	
	public virtual void AddGold ( int i  ){
		TotalMoney += i;
		StageMoney += i;
	}
	
	public virtual IEnumerator ReadMoney (){
		while (true)
		{
		    yield return new WaitForSeconds(0.5f);
			guiText.text = string.Empty+TotalMoney;
	    }
	}
	
	public virtual void SaveGold (){
		if (reader == null)
			reader = new XMLMoneyReader(); 
		
		reader.ReadMoney();		
		reader.AddTotalamount(StageMoney);
		reader.Save();	
		
		// Cleared after saving, so a repeated SaveGold call passes zero rather than adding the
		// same earnings twice.
		StageMoney = 0;
		print("Gold Added");
		
	}
}
