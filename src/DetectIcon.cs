/*
 * Shows one icon's info text and turns the icon into an active button once a tracked total reaches
 * a threshold. Start finds the scene object for each enabled kind (health, power, talisman), waits
 * a frame and copies its balance; when several flags are set, the last one read wins. Once
 * unlocked, a touch that begins on the icon shows the info text.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class DetectIcon : MonoBehaviour
{
	
	public int balance;
	public int unlockvalue;

	public bool healthdetect = true;
	public bool powerdetect = false;
	public bool talismandetect = false;

	TotalMoneyScript totalmoneyscript;
	TotalHealthScript totalhealthscript;
	TotalPowerScript totalpowerscript;
	TotalTalismanScript totaltalismanscript;

	private GameObject TotalHealth;
	private GameObject TotalPower;
	private GameObject TotalTalisman;

	public Texture[] activatebutton;
	public GameObject TextInfo;

	public string generalinfo;
	public bool unlock;

	// Use this for initialization
	public virtual IEnumerator Start ()
	{
		// Needs activatebutton to hold at least one texture, since index 0 is the unlocked look.
		guiText.text = generalinfo;
		if(healthdetect)
		{
			TotalHealth = GameObject.Find ("Total Health");
			totalhealthscript = TotalHealth.GetComponent<TotalHealthScript>();
			// Waits one frame after finding the script and before reading its balance.
			yield return null;
			balance = totalhealthscript.balance;
		}
		
		if (powerdetect)
		{
			TotalPower = GameObject.Find ("Total Power");
			totalpowerscript = TotalPower.GetComponent<TotalPowerScript>();
			yield return null;
			balance = totalpowerscript.balance;
		}

		if (talismandetect)
		{
			TotalTalisman = GameObject.Find ("Total Talisman");
			totaltalismanscript = TotalTalisman.GetComponent<TotalTalismanScript>();
			yield return null;
			balance =totaltalismanscript.balance;
		}

		// Unlocks when the balance meets or passes the threshold, e.g. balance 5 with unlockvalue
		// 5. If no flag is set, the balance is the Inspector value.
		if(balance >= unlockvalue)
		{
			gameObject.guiTexture.texture = activatebutton[0];
			unlock = true;
		}

	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if(unlock)
		{
			// Each touch is checked, so any finger that lands on the icon triggers the info.
			if(Input.touchCount > 0)
			{
				for(int i=0; i<Input.touchCount; i++)
				{
				Touch touch = Input.GetTouch(i);
					if(touch.phase == TouchPhase.Began)
					{
						if(guiTexture.HitTest(touch.position))
						{
							ShowInfo();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Unlike the touch path, a mouse click shows the info whether or not the icon is unlocked.
	/// </summary>
	public virtual void OnMouseDown()
	{
		ShowInfo();
	}

	public virtual void ShowInfo()
	{
		TextInfo.guiText.text = generalinfo;
	}

}
