/*
 * Drives one lockable shop item button that, when touched or clicked, shows its item's name,
 * description and owned amount and passes its price, name and amount to the shared buy and equip
 * buttons. Start finds scene objects by name and loads the item's data from StoreData by ItemID.
 * After a one-second wait, it marks the equipped potion or bag icon. AddAmount and EquipItem write
 * changes back into StoreData's arrays, and a static flag gates selection for every instance at
 * once.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Xml.Serialization;

[System.Serializable]
public class LockableShopItemButton : MonoBehaviour
{
    private StoreData storedata;
    private ButtonItem buttonitem;
    private ButtonItem buttonequip;
    private GameObject nameTEXT;
    private GameObject infoTEXT;
    private GameObject iconhighlight;

    private string ItemDescription;

    public Texture[] activatebutton;
    public AudioClip pushsound;

    public bool EnablePotion;
    public bool EnableBagPack;
    public bool EnableKey;

    private string ItemName;
    private string ItemInformation;
    
    public int ItemID;
    public int ItemAmount;
    private int ItemPrice;

    /// <summary>
    /// Static, so one value is shared by every instance; Update and OnMouseDown start SelectItem
    /// only while it is true, and each Start sets it to true.
    /// </summary>
    public static bool lockbutton;

    public IEnumerator Start()
    {
        lockbutton = true;
        iconhighlight = GameObject.Find("iconhighlight");
        infoTEXT = GameObject.Find("InfoText");

        nameTEXT = GameObject.Find("InfoNameText");


        // Lookups go by object name and component type name, so a renamed or missing object makes
        // the following member access throw.
        storedata = GameObject.Find("xmlstorage").GetComponent("StoreData") as StoreData;
        buttonitem = GameObject.Find("button buy").GetComponent("ButtonItem") as ButtonItem;
        buttonequip = GameObject.Find("button equip").GetComponent("ButtonItem") as ButtonItem;

        // ItemID picks the StoreData slot: 1 to 3 read potion[1..3], 4 to 6 bagpack[1..3], 7 and 8
        // key[1..2]. Item 1 also selects itself at startup. Any ID outside 0 to 8 leaves name,
        // description and price unset.
        if(ItemID == 1){
           ItemAmount = storedata.potion[1];
           ItemName = "金创药";
           ItemDescription = "战斗时使用可以"+"\n"+"即时回複30HP";
           ItemPrice = -252525;
           StartCoroutine(SelectItem());
        }
        else if(ItemID == 2){        
           ItemAmount = storedata.potion[2];
           ItemName = "大補丸";
           ItemDescription = "战斗时使用可以"+"\n"+"即时回複500HP";
           ItemPrice = 8000;
        }
        else if(ItemID == 3){        
           ItemAmount = storedata.potion[3];
           ItemName = "还魂丹";
           ItemDescription = "战斗时使用可以"+"\n"+"即时回複10000HP";
           ItemPrice = 80000;
        }
        else if(ItemID == 4){
           ItemAmount = storedata.bagpack[1];
           ItemName = "小符包";
           ItemDescription = "内含灵符5张，"+"\n"+"战斗时缺符可以"+"\n"+"即时補充5张";
           ItemPrice = 800;
        }
        else if(ItemID == 5){
           ItemAmount = storedata.bagpack[2];
           ItemName = "中符包";
           ItemDescription = "内含灵符20张，"+"\n"+"战斗时缺符可以"+"\n"+"即时補充20张";
           ItemPrice = 8000;
        }
        else if(ItemID == 6){
           ItemAmount = storedata.bagpack[3];
           ItemName = "大符包";
           ItemDescription = "内含灵符120张，"+"\n"+"战斗时缺符可以"+"\n"+"即时補充120张";
           ItemPrice = 80000; 
        }
        else if(ItemID == 7){
           ItemAmount = storedata.key[1];
           ItemName = "铁锁匙";
           ItemDescription = "成功率低容易损坏，"+"\n"+"但是很便宜。";
           ItemPrice = 100;
        }
        else if(ItemID == 8){
           ItemAmount = storedata.key[2];
           ItemName = "金锁匙";
           ItemDescription =  "虽然很贵，但是"+"\n"+"金锁匙无往不利。";
           ItemPrice = 300000;
        }
        else if(ItemID == 0){
           Debug.Log ("You forgot to assign ItemID");
        }
        
        // Needs infoTEXT and nameTEXT, so it must follow the lookups above; a null name or
        // description concatenates as empty.
        InfoText();
        
        yield return new WaitForSeconds (1);
        
        // activeitem[1] holds the equipped potion ID and activeitem[2] the bag ID, as EquipItem
        // sets them; a match copies this button's texture onto that icon.
        if(ItemID == storedata.activeitem[1])
        {
			GameObject.Find("EquipedPot").guiTexture.texture = gameObject.guiTexture.texture;
        }
        else if(ItemID == storedata.activeitem[2])
        {
			GameObject.Find("EquipedBag").guiTexture.texture = gameObject.guiTexture.texture;
        }
    }

    public void Update()
    {
        if(guiTexture.enabled == true)// if this button is visible
        {  
          if (Input.touchCount > 0)
		  {
			  // Each touch that begins inside the button this frame starts its own SelectItem.
			  for (var i = 0; i < Input.touchCount; ++i) {  
					Touch touch = Input.GetTouch(i);
					if (touch.phase == TouchPhase.Began) {  
						if (guiTexture.HitTest(touch.position) && lockbutton) { 
							StartCoroutine(SelectItem());
						}  
					}
			  }		
		  }
        }
    }
     

    public void OnMouseDown()
     {
      if(lockbutton)
        StartCoroutine(SelectItem());
     }

    

    /// <summary>
    /// activatebutton needs at least two textures: index 1 shows for 0.1 seconds as the pressed
    /// look, then index 0 returns.
    /// </summary>
    public IEnumerator SelectItem()
    {
      AudioSource.PlayClipAtPoint(pushsound, transform.position);
      gameObject.guiTexture.texture = activatebutton[1];
      yield return new WaitForSeconds (0.1f);
      gameObject.guiTexture.texture = activatebutton[0];
      
      iconhighlight.transform.position = gameObject.transform.position;
      InfoText();

      // The shared buttons keep the values of whichever item button was selected last.
      buttonitem.CurrentItem = gameObject;
      buttonitem.CurrentPrice = ItemPrice;
      buttonitem.CurrentName = ItemName;

      buttonequip.CurrentItem = gameObject;
      buttonequip.CurrentAmount = ItemAmount;

      // Keys hide the equip button, matching EquipItem, which has no case for IDs 7 and 8.
      if(ItemID == 1 || ItemID == 2 || ItemID == 3)// potion
      {
            buttonequip.Bagpack = false;
            buttonequip.Potion = true;
            buttonequip.Key = false;
            buttonequip.ShowButton();
      }
      else if(ItemID == 4 || ItemID == 5 || ItemID == 6)// bagpack
      {
            buttonequip.Potion = false;
            buttonequip.Bagpack = true;
            buttonequip.Key = false;
            buttonequip.ShowButton();
      }
      else if(ItemID == 7 || ItemID == 8)// key
      {
            buttonequip.Potion = false;
            buttonequip.Bagpack = false;
            buttonequip.Key = true;
            buttonequip.HideButton();
      }
    }
    
    /// <summary>
    /// Adds one unit and copies the count into the slot Start read from, then saves; for example
    /// ItemID 5 with 2 owned sets bagpack[2] to 3.
    /// </summary>
    public void AddAmount()
    {
         ItemAmount++;
         if(ItemID == 1) 
            storedata.potion[1] = ItemAmount;
         else if(ItemID == 2)
            storedata.potion[2] = ItemAmount;
         else if(ItemID == 3)            
            storedata.potion[3] = ItemAmount;
         else if(ItemID == 4)
            storedata.bagpack[1] = ItemAmount;
         else if(ItemID == 5)
            storedata.bagpack[2] = ItemAmount;
         else if(ItemID == 6)
            storedata.bagpack[3] = ItemAmount;
         else if(ItemID == 7)
            storedata.key[1] = ItemAmount;
         else if(ItemID == 8)
            storedata.key[2] = ItemAmount;
         
         buttonequip.CurrentAmount = ItemAmount;
         
         storedata.Save();
         InfoText();
         Debug.Log ("You bought an item");
        
    }

    /// <summary>
    /// Replaces any earlier choice in the item's category; this method does not call Save.
    /// </summary>
    public void EquipItem()
    {

          if(ItemID == 1)
            storedata.activeitem[1] = 1;
          else if(ItemID == 2)
            storedata.activeitem[1] = 2;
          else if(ItemID == 3)
            storedata.activeitem[1] = 3;
          else if(ItemID == 4)
            storedata.activeitem[2] = 4;
          else if(ItemID == 5)
            storedata.activeitem[2] = 5;
          else if(ItemID == 6)
            storedata.activeitem[2] = 6;
    }
    
     public void InfoText()
     {
        ItemInformation = string.Empty + ItemDescription + "\n" + "目前数量 ：" + ItemAmount;
        infoTEXT.guiText.text = ItemInformation;
        nameTEXT.guiText.text = string.Empty + ItemName;
        Debug.Log ("info text " + ItemAmount);
     }
   
}
