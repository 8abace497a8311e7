/*
 * Handles a dragged weapon landing on one of three slots. On contact, it reports the weapon to
 * RobotSelectScript, points that slot's graphic at the weapon and flashes its glow. It then hides
 * the drag visuals and, half a second later, TimeReset restores them. GraphicReset and ShowPrice
 * are called from outside to switch which weapon is being dragged; weaponID is 1-based throughout.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class ReadActive : MonoBehaviour
{
	
	private RobotSelectScript robotselectscript;

	fadetexture Fadetexture1;
	fadetexture Fadetexture2;
	fadetexture Fadetexture3;

	SlotGraphic slotgraphic1;
	SlotGraphic slotgraphic2;
	SlotGraphic slotgraphic3;

	PotionStats potionstats;
	GameObject PotionText01;

	WeaponButtonScript weaponbuttonscript;
	
	public int weaponID;
	
	/// <summary>
	/// These gate which slots react. A drop clears the other two, so touching a second slot within
	/// the half second does nothing.
	/// </summary>
	public bool slot01detected = true;
	public bool slot02detected = true;
	public bool slot03detected = true;
	
	
	public bool BackOri;
	public GameObject OriSpot;
	
	public GameObject[] weaponGraphic;

	public GameObject WeaponDrag;

	public GameObject glowslot01;
	public GameObject glowslot02;
	public GameObject glowslot03;

	public GameObject weapontext2;

	public int SlotIndex;

	public Texture[] weaponGUI;
	public GameObject weaponDragGui;


	// Use this for initialization
	public virtual void Start ()
	{
		Fadetexture1 = glowslot01.GetComponent<fadetexture>();
		Fadetexture2 = glowslot02.GetComponent<fadetexture>();
		Fadetexture3 = glowslot03.GetComponent<fadetexture>();

		robotselectscript = GameObject.Find ("ControlSelection").GetComponent<RobotSelectScript>();
	
		slotgraphic1 = GameObject.Find ("weaponslot01").GetComponent<SlotGraphic>();
		slotgraphic2 = GameObject.Find ("weaponslot02").GetComponent<SlotGraphic>();
		slotgraphic3 = GameObject.Find ("weaponslot03").GetComponent<SlotGraphic>();

		potionstats = GameObject.Find ("StatsPotion").GetComponent<PotionStats>();
		PotionText01 = potionstats.PotionText01;

		weaponbuttonscript = GameObject.Find ("ControlUnlock").GetComponent<WeaponButtonScript>();
	
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{

	}
	
	public virtual void OnCollisionEnter (Collision collision)
	{
		if(collision.gameObject.name == "weaponslot01" && slot01detected)
		{
			Debug.Log("slot01 detected");
			robotselectscript.Slot01(weaponID);
			slotgraphic1.slotID = weaponID;
			// The slot graphic shows slotID-1, so the slotID set just above must already be valid.
			slotgraphic1.GraphicReset();
			
			slot01detected = true;
			slot02detected = false;
			slot03detected = false;
			
			BackOri = true;
			
			// Setting alpha to 1 makes the glow's fade component start again from fully opaque.
			Fadetexture1.alpha = 1;
			
			// The drag collider stays off until TimeReset, so the same contact cannot keep firing
			// while the object returns.
			WeaponDrag.collider.enabled = false;
			
			weaponGraphic[weaponID-1].renderer.enabled = false;
			
			weaponDragGui.guiTexture.enabled = false;
			
			// Each qualifying drop schedules its own reset; repeated hits on the same slot can
			// queue more than one.
			Invoke("TimeReset", 0.5f);
		}
		
		if(collision.gameObject.name == "weaponslot02" && slot02detected)
		{
			Debug.Log("slot02 detected");
			robotselectscript.Slot02(weaponID);
			// This slot's component is looked up again by name before use, not taken from the
			// Start cache.
			slotgraphic2 = GameObject.Find ("weaponslot02").GetComponent<SlotGraphic>();
			slotgraphic2.slotID = weaponID;
			slotgraphic2.GraphicReset();
			
			slot01detected = false;
			slot02detected = true;
			slot03detected = false;
			
			BackOri = true;
			
			Fadetexture2.alpha = 1;
			
			WeaponDrag.collider.enabled = false;
			
			weaponGraphic[weaponID-1].renderer.enabled = false;
			
			weaponDragGui.guiTexture.enabled = false;
			
			Invoke("TimeReset", 0.5f);
		}
		
		if(collision.gameObject.name == "weaponslot03" && slot03detected)
		{
			Debug.Log("slot03 detected");
			robotselectscript.Slot03(weaponID);
			slotgraphic3 = GameObject.Find ("weaponslot03").GetComponent<SlotGraphic>();
			slotgraphic3.slotID = weaponID;
			slotgraphic3.GraphicReset();
			
			slot01detected = false;
			slot02detected = false;
			slot03detected = true;
			
			BackOri = true;
			
			Fadetexture3.alpha = 1;
			
			WeaponDrag.collider.enabled = false;
			
			weaponGraphic[weaponID-1].renderer.enabled = false;
			
			weaponDragGui.guiTexture.enabled = false;
			
			Invoke("TimeReset", 0.5f);
		}
	}
	
	
	/// <summary>
	/// Runs half a second after a drop on a slot, once the dragged robot is back home.
	/// </summary>
	public virtual void TimeReset ()
	{
		// Re-arms all three slots and brings back the collider, graphic and drag GUI hidden by the
		// drop.
		slot01detected = true;
		slot02detected = true;
		slot03detected = true;
		
		WeaponDrag.collider.enabled = true;
		
		weaponGraphic[weaponID-1].renderer.enabled = true;
		
		weaponDragGui.guiTexture.enabled = true;
		
		Debug.Log("back to original spot");
	}

	/// <summary>
	/// Enables every weapon graphic first, then lets the coroutine hide them and show only the
	/// current weapon one frame later.
	/// </summary>
	public virtual void GraphicReset ()
	{
		for (int i = 0; i < weaponGraphic.Length; i++)
		{
		weaponGraphic[i].renderer.enabled = true;
		}
		
		StartCoroutine(GraphicChange());
	}

	public virtual IEnumerator GraphicChange ()
	{
		// Besides hiding each graphic, every iteration clears the consumable flag on the unlock
		// button and hides the potion text.
		for(int index = 0; index < weaponGraphic.Length; index++)
		{
		weaponGraphic[index].renderer.enabled = false;
		weaponbuttonscript.consumableitem = false;
		PotionText01.guiText.enabled = false;
		}

		yield return null;

		// weaponID 3 shows weaponGraphic[2] and uses weaponGUI[2]; both arrays need an entry at
		// weaponID-1.
		weaponGraphic[weaponID-1].renderer.enabled = true; 
		weaponDragGui.guiTexture.texture = weaponGUI[weaponID-1];

		Debug.Log("graphic changed");
		yield return null;
	}

	public virtual void ShowPrice (int weaponprice)
	{
		// Concatenating with an empty string turns the int into its decimal text, e.g. 250 becomes
		// "250".
		weapontext2.guiText.text = "" + weaponprice;
	}

}
