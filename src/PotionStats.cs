/*
 * Loads three potion usage counters and shows the counter for the first set level flag, in the
 * order 01, 02, 03. TransitionScene increments and saves the counter for each set flag.
 */
using UnityEngine;

[System.Serializable]
public class PotionStats : MonoBehaviour
{
	
	XMLHealthReader reader;
	
	public  bool PotionLevel01;
	public  bool PotionLevel02;
	public  bool PotionLevel03;
	public GameObject PotionText01;

	public int AmountUsage01 ;
	public int AmountUsage02 ;
	public int AmountUsage03 ;

	public virtual void Start ()
	{
		reader = new XMLHealthReader(); 
        reader.ReadHealth();
        AmountUsage01 = reader.ReadTotalamount2();
        AmountUsage02 = reader.ReadTotalamount3();
        AmountUsage03 = reader.ReadTotalamount4();
	}

	public virtual void Update ()
	{
	   // Only one counter is shown. If several flags are set, the lowest level wins.
	   if (PotionLevel01==true)
	   PotionText01.guiText.text= string.Empty+ AmountUsage01;
	   
	   else if (PotionLevel02==true)
       PotionText01.guiText.text= string.Empty+ AmountUsage02;
       
       else if (PotionLevel03==true)
       PotionText01.guiText.text= string.Empty+ AmountUsage03;
       }
       
    /// <summary>
    /// Unlike Update, each flag is checked on its own, so one call can raise and save several
    /// counters.
    /// </summary>
    public virtual void TransitionScene (){
       if (PotionLevel01==true){
       AmountUsage01+=1;
       reader.WriteTotalamount2(AmountUsage01);
       reader.Save();
       }
       
       if (PotionLevel02==true){
       AmountUsage02+=1;
       reader.WriteTotalamount3(AmountUsage02);
       reader.Save();
       }
       
       if (PotionLevel03==true){
       AmountUsage03+=1;
       reader.WriteTotalamount4(AmountUsage03);
       reader.Save();
       }
    }
}
