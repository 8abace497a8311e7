/// <summary>
/// Holds a flat, serializable record of player progress: gold, three slot strings, counters for
/// potions, bagpacks, keys and active items, and flags for boss locks, stage locks and one-time
/// actions. Numbered fields sit side by side rather than in arrays, so each count or flag is read
/// and written by its own name.
/// </summary>
[System.Serializable]
public class DemoData
{  
    public int gold;
    
    public string slot01;
    public string slot02;
    public string slot03;
    
    public int potion00;
    public int potion01;
    public int potion02;
    public int potion03;
    public int potion04;
    public int potion05;
    
    public int bagpack00;
    public int bagpack01;
    public int bagpack02;
    public int bagpack03;
    public int bagpack04;
    public int bagpack05;
    
    public int key00;
    public int key01;
    public int key02;
    
    public int activeitem00;
    public int activeitem01;
    public int activeitem02;
    
    public bool lockboss01;
    public bool lockboss02;
   	public bool lockboss03; 
   	public bool lockboss04; 
    
    public bool firsttime;
    public bool FaceBookDone;
    public bool WeiboDone;
    public bool WBConnectDone;
    public bool RateUsGooglePlayDone;
    public bool RateUsAppStoreDone;

    public bool stagelock01;
   	public bool stagelock02; 
    public bool stagelock03; 
     public bool stagelock04;
    public bool stagelock05;
   	public bool stagelock06; 
    public bool stagelock07; 
     public bool stagelock08;
     
     public bool stagelock09;
    public bool stagelock10;
   	public bool stagelock11; 
    public bool stagelock12; 
     public bool stagelock13;
    public bool stagelock14;
   	public bool stagelock15; 
    
   /// <summary>
   /// Only the three slots get a starting value; every other field keeps the default of 0, false or
   /// null.
   /// </summary>
   public DemoData()
   {
        slot01 = "locked";
        slot02 = "locked";
        slot03 = "locked";
   }    
}
