/*
 * Drives one shop item button: on touch or click it highlights itself, shows its item's text and
 * owned amount, and passes its price to the shared buy button and its category to the shared equip
 * button. Start finds those objects by name, loads amount and price for ItemID from StoreData,
 * shows the text and at once marks the equipped potion or bag icon. AddAmount and EquipItem write
 * changes back into StoreData. Selection has no lock flag, so every visible button reacts to
 * input.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Xml.Serialization;

[System.Serializable]
public class ShopItemButton : MonoBehaviour
{
    private StoreData storedata;
    private ButtonItem buttonitem;
    private ButtonItem buttonequip;
    private GameObject infoTEXT;
    private GameObject iconhighlight;

    private string ItemDescription;

    public Texture[] activatebutton;
    public AudioClip pushsound;

    public bool EnablePotion;
    public bool EnableBagPack;
    public bool EnableKey;

    private string ItemInformation;
    
    public int ItemID;
    public int ItemAmount;
    private int ItemPrice;

    public void Start()
    {
        iconhighlight = GameObject.Find("iconhighlight");
        infoTEXT = GameObject.Find("InfoText");

        // Lookups go by object name and component type name; a missing object makes the following
        // member access throw.
        storedata = GameObject.Find("xmlstorage").GetComponent("StoreData") as StoreData;
        buttonitem = GameObject.Find("button buy").GetComponent("ButtonItem") as ButtonItem;
        buttonequip = GameObject.Find("button equip").GetComponent("ButtonItem") as ButtonItem;

        // ItemID picks the StoreData slot: 1 to 3 read potion[1..3], 4 to 6 bagpack[1..3], 7 and 8
        // key[1..2]. Item 1 also starts its own selection. IDs outside 0 to 8 leave description
        // and price unset.
        if(ItemID == 1){
           ItemAmount = storedata.potion[1];
           ItemDescription = "金创药"+"\n"+"战斗时使用可以"+"\n"+"即时回複30HP";
           ItemPrice = 100;
           StartCoroutine(SelectItem());
        }
        else if(ItemID == 2){        
           ItemAmount = storedata.potion[2];
           ItemDescription = "大補丸"+"\n"+"战斗时使用可以"+"\n"+"即时回複100HP";
           ItemPrice = 800;
        }
        else if(ItemID == 3){        
           ItemAmount = storedata.potion[3];
           ItemDescription = "还魂丹"+"\n"+"战斗时使用可以"+"\n"+"即时回複500HP";
           ItemPrice = 2000;
        }
        else if(ItemID == 4){
           ItemAmount = storedata.bagpack[1];
           ItemDescription = "小符包内含10张"+"\n"+"战斗时缺符可以"+"\n"+"即时補充10张";
           ItemPrice = 100;
        }
        else if(ItemID == 5){
           ItemAmount = storedata.bagpack[2];
           ItemDescription = "中符包内含50张"+"\n"+"战斗时缺符可以"+"\n"+"即时補充50张";
           ItemPrice = 500;
        }
        else if(ItemID == 6){
           ItemAmount = storedata.bagpack[3];
           ItemDescription = "大符包内含100张"+"\n"+"战斗时缺符可以"+"\n"+"即时補充100张";
           ItemPrice = 1000; 
        }
        else if(ItemID == 7){
           ItemAmount = storedata.key[1];
           ItemDescription = "铁锁匙，成功率低"+"\n"+"铁锁匙很易损坏，"+"\n"+"但是很便宜。";
           ItemPrice = 200;
        }
        else if(ItemID == 8){
           ItemAmount = storedata.key[2];
           ItemDescription =  "金锁匙，成功率高"+"\n"+"虽然很贵，但是"+"\n"+"金锁匙无往不利。";
           ItemPrice = 300000;
        }
        else if(ItemID == 0){
           Debug.Log ("You forgot to assign ItemID");
        }

        // For item 1, SelectItem has paused at its 0.1 second wait, so this text is shown first
        // and then rewritten by SelectItem.
        InfoText();

        // activeitem[1] holds the equipped potion ID and activeitem[2] the bag ID; a match copies
        // this button's texture onto that icon.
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
						if (guiTexture.HitTest(touch.position)) {  
							StartCoroutine(SelectItem());
						}  
					}
			  }		
		  }
        }
    }
     
    public void OnMouseDown()
     {
        StartCoroutine(SelectItem());
     }

    public IEnumerator SelectItem()
    {
      AudioSource.PlayClipAtPoint(pushsound, transform.position);
      // activatebutton needs at least two textures: index 1 is the pressed look for 0.1 seconds,
      // index 0 the normal one.
      gameObject.guiTexture.texture = activatebutton[1];
      yield return new WaitForSeconds (0.1f);
      gameObject.guiTexture.texture = activatebutton[0];
      
      iconhighlight.transform.position = gameObject.transform.position;
      InfoText();

      // Only the price and this object go to the shared buttons; no amount or name is passed.
      buttonitem.CurrentItem = gameObject;
      buttonitem.CurrentPrice = ItemPrice;

      buttonequip.CurrentItem = gameObject;
      
      // Keys hide the equip button, matching EquipItem, which ignores IDs 7 and 8.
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
    /// Adds one unit, copies the count into the slot Start read from and saves; for example ItemID
    /// 2 with 4 owned sets potion[2] to 5.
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
    
     /// <summary>
     /// The item name is part of ItemDescription here, so one text object carries name, description
     /// and amount.
     /// </summary>
     public void InfoText()
     {
        ItemInformation = string.Empty + ItemDescription + "\n" + "目前数量 ：" + ItemAmount;
        infoTEXT.guiText.text = ItemInformation;
        
        Debug.Log ("info text " + ItemAmount);
     }
   
}
