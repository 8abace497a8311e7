/*
 * Represents one selectable weapon in the chooser. After a one-second delay it reads its price
 * from RobotSelectScript's entry at weaponID-1. Every frame it clears its lock once that entry is
 * unlocked. When the drag object touches it, it hands its ID and price to ReadActive and the
 * unlock button. It then either freezes dragging and shows the unlock UI, or frees dragging and
 * hides it, depending on the lock.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class WeaponId : MonoBehaviour
{
	public int weaponID;
	public bool weaponlock = true;
	
	public int weaponprice;

	ReadActive readactive;
	ReadSelect readselect;
	RobotSelectScript robotselectscript;
	WeaponButtonScript weaponbuttonscript;
	
	// Use this for initialization
	public virtual IEnumerator Start ()
	{
		
		// Until this delay ends, weaponprice is still its Inspector value, so an early touch shows
		// that.
		yield return new WaitForSeconds (1);

		robotselectscript = GameObject.Find ("ControlSelection").GetComponent<RobotSelectScript>();
		// The cast drops any fraction, so a price of 99.9 becomes 99.
		weaponprice = (int)robotselectscript.robotSelect[(weaponID-1)].price;
		
		if(robotselectscript.robotSelect[(weaponID-1)].unlock == false)
		{
			weaponlock = true;
		}
	
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		robotselectscript = GameObject.Find ("ControlSelection").GetComponent<RobotSelectScript>();
		
		// Update only ever clears the lock; nothing here sets it back to locked.
		if(robotselectscript.robotSelect[(weaponID-1)].unlock == true)
		{
			weaponlock = false;
		}
	}
	
	public virtual void OnCollisionEnter (Collision collision)
	{
		if(collision.gameObject.name == "weaponDrag")
		{
			readactive = GameObject.Find ("weaponDrag").GetComponent<ReadActive>();
			// Setting weaponID before GraphicReset matters, because the reset shows the graphic
			// for the ID set here.
			readactive.weaponID = weaponID;
			readactive.GraphicReset();
			readactive.ShowPrice(weaponprice);
			
			weaponbuttonscript = GameObject.Find ("ControlUnlock").GetComponent<WeaponButtonScript>();
			weaponbuttonscript.weaponunlockID = weaponID;
			
			Debug.Log("weapon swap");
						
			// A locked weapon stops the main drag object from moving and shows the unlock texture,
			// price text and unlock button; an unlocked one reverses all four.
			if(weaponlock == true)
			{
			readselect = GameObject.Find ("weaponDragMAIN").GetComponent<ReadSelect>();
			readselect.MovementEnabled = false;
			UnityEngine.GameObject.Find ("weapontextureUnlock").guiTexture.enabled = true;
			UnityEngine.GameObject.Find ("ItemPriceText").guiText.enabled = true;
			UnityEngine.GameObject.Find ("ControlUnlock").guiTexture.enabled = true;
			}
			if(weaponlock == false)
			{
			readselect = GameObject.Find ("weaponDragMAIN").GetComponent<ReadSelect>();
			readselect.MovementEnabled = true;
			UnityEngine.GameObject.Find ("weapontextureUnlock").guiTexture.enabled = false;
			UnityEngine.GameObject.Find ("ItemPriceText").guiText.enabled = false;
			UnityEngine.GameObject.Find ("ControlUnlock").guiTexture.enabled = false;
			}
		}
	}
}
