/*
 * Picks an icon texture, and for power and talisman a caption, from the slot whose unlock value
 * exactly equals a stored total. Start reads all three totals from their XML readers whatever the
 * flags say. It then scans slots 0 to slotlimit-1 for each enabled kind, and a later match
 * overwrites an earlier one.
 */
using UnityEngine;
using System;

[Serializable]
public class DetectIcon2 : MonoBehaviour
{

	XMLHealthReader hreader;
	XMLPowerReader preader;
	XMLTalismanReader treader;
	
	public int healthbalance;
	public int powerbalance;
	public int talismanbalance;
	
	public int balance;
	public int[] unlockvalue;
	/// <summary>
	/// Must not exceed the lengths of unlockvalue and activatebutton, or of activatetext too when
	/// power or talisman is checked.
	/// </summary>
	public int slotlimit;
	
	public bool healthdetect = true;
	public bool powerdetect = false;
	public bool talismandetect = false;
	public bool EnableLiveDetect;

	int n;

	TotalHealthScript totalhealthscript;
	TotalPowerScript totalpowerscript;
	TotalTalismanScript totaltalismanscript;
	
	private GameObject TotalHealth;
	private GameObject TotalPower;
	private GameObject TotalTalisman;

	public GameObject Infotext;
	public Texture[] activatebutton;
	public string[] activatetext;
	
	// Use this for initialization
	public virtual void Start ()
	{
		hreader = new XMLHealthReader();
		hreader.ReadHealth();
		healthbalance = hreader.ReadTotalamount();
		
		preader = new XMLPowerReader();
		preader.ReadPower();
		powerbalance = preader.ReadTotalamount();

		treader = new XMLTalismanReader();
		treader.ReadTalisman();
		talismanbalance = treader.ReadTotalamount();
		
		// The health branch sets only the texture, not the caption.
		if(healthdetect)
		{
			for(n = 0; n<slotlimit; n++)
			{
				if(healthbalance == unlockvalue[n])
				{
					gameObject.guiTexture.texture = activatebutton[n];
				}
			}
		}
		
		if (powerdetect)
		{
			for(n=0; n<slotlimit; n++)
			{
			// Equality, not a threshold: with unlockvalue {0,5,10} and powerbalance 5, slot 1's
			// texture and text are applied, while a balance of 7 matches none and leaves the icon
			// as it is.
			if(powerbalance == unlockvalue[n])
				{
				gameObject.guiTexture.texture = activatebutton[n];
				Infotext.guiText.text = activatetext[n];
				}
			}
		}
		
		if (talismandetect)
		{
			for(n = 0; n<slotlimit; n++)
			{
			if(talismanbalance == unlockvalue[n])
				{
				gameObject.guiTexture.texture = activatebutton[n];
				Infotext.guiText.text = activatetext[n];
				}
			}
		}
		
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		
	}	
}
