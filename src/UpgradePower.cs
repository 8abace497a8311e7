/*
 * Drives the buy button for a power upgrade. A tap or click opens a confirm popup and moves
 * dragsubject2 aside. UnlockConfirm, run as a coroutine, charges the Total Money object and starts
 * AddPower on Total Power, unless powermax is set. Start reads the cap once from Total Power, and
 * Update keeps powermax in step with Total Power's balance every frame. Cancel and CancelNoMoney
 * close their popups and put dragsubject2 back at x = 0.
 */
using System;
[System.Serializable]
public class UpgradePower : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture[] activatebutton;
	public UnityEngine.AudioClip pushsound;
	private TotalMoneyScript totalmoneyscript;
	private TotalPowerScript totalpowerscript;
	private UnityEngine.GameObject dragsubject;
	private UnityEngine.GameObject TotalPower;
	public int SlotLimit;
	public int BalanceLevel;
	public bool powermax;
	public int TotalBalance;
	public int PowerBalance;
	public UnityEngine.GameObject popupmenu;
	public UnityEngine.GameObject cancelmenu;
	/// <summary>
	/// The two frame waits give Total Power time to set slotlimit and balancelevel first. The cap
	/// is the entry for the last slot, so a slotlimit of 3 reads balancelevel[2].
	/// </summary>
	public System.Collections.IEnumerator Start()
	{
		dragsubject = UnityEngine.GameObject.Find("dragsubject2");
		TotalPower = UnityEngine.GameObject.Find("Total Power");
		yield return null;
		SlotLimit = ((TotalPowerScript)TotalPower.GetComponent("TotalPowerScript")).slotlimit;
		yield return null;
		BalanceLevel = ((TotalPowerScript)TotalPower.GetComponent("TotalPowerScript")).balancelevel[SlotLimit - 1];
	}
	
	public void Update()
	{
		// Each touch that begins inside the enabled button calls TransitionScene, so two fingers
		// landing in the same frame call it twice.
		if (((UnityEngine.Behaviour)GetComponent("GUITexture")).enabled == true && 0 < UnityEngine.Input.touchCount){
				for (int i=0;i < UnityEngine.Input.touchCount; i++){
				UnityEngine.Touch t = UnityEngine.Input.GetTouch(i);
				if ((t.phase == UnityEngine.TouchPhase.Began && guiTexture.HitTest(t.position)))
				{
					TransitionScene();
				}
			}
		}
		PowerBalance = ((TotalPowerScript)TotalPower.GetComponent("TotalPowerScript")).balance;
		if (PowerBalance == BalanceLevel)
		{
			powermax = true;
		}
		// A balance above BalanceLevel matches neither test, so powermax keeps its last value.
		if (PowerBalance < BalanceLevel)
		{
			powermax = false;
		}
	}
	
	public void OnMouseDown()
	{
		TransitionScene();
	}
	
	public virtual void TransitionScene()
	{
		popupmenu.SetActive(true);
		// Setting x = 100 moves dragsubject2 aside while the popup is open. It returns to 0 after
		// a purchase, at the cap, on Cancel or on CancelNoMoney.
		dragsubject.transform.position = (new UnityEngine.Vector3(100f, dragsubject.transform.position.y, dragsubject.transform.position.z));
	}
	
	public virtual System.Collections.IEnumerator UnlockConfirm()
	{
		UnityEngine.AudioSource.PlayClipAtPoint(pushsound, transform.position);
		gameObject.guiTexture.texture = activatebutton[1];
		yield return new UnityEngine.WaitForSeconds(0.1f);
		gameObject.guiTexture.texture = activatebutton[0];
		// This local TotalBalance hides the public field of the same name, which this method
		// leaves as it is.
		int TotalBalance = ((TotalMoneyScript)UnityEngine.GameObject.Find("Total Money").GetComponent("TotalMoneyScript")).balance;
		int PowerPrice = ((TotalMoneyScript)UnityEngine.GameObject.Find("Total Money").GetComponent("TotalMoneyScript")).pricepower;
		if (TotalBalance >= PowerPrice)
		{
			// At the cap the money is not spent; the popup below still closes and dragsubject2
			// comes back.
			if (!powermax)
			{
				totalmoneyscript = (TotalMoneyScript)UnityEngine.GameObject.Find("Total Money").GetComponent("TotalMoneyScript");
				totalmoneyscript.PurchasePower();
				totalpowerscript = (TotalPowerScript)TotalPower.GetComponent("TotalPowerScript");
				StartCoroutine(totalpowerscript.AddPower());
				dragsubject.transform.position = (new UnityEngine.Vector3(0f, dragsubject.transform.position.y, dragsubject.transform.position.z));
			}
			if (powermax)
			{
				UnityEngine.Debug.Log("maximum power");
				dragsubject.transform.position = (new UnityEngine.Vector3(0f, dragsubject.transform.position.y, dragsubject.transform.position.z));
			}
		}
		else if (TotalBalance < PowerPrice)
		{
			cancelmenu.SetActive(true);
			UnityEngine.Debug.Log("no money");
		}
		popupmenu.SetActive(false);
	}
	
	public virtual void Cancel()
	{
		popupmenu.SetActive(false);
		dragsubject.transform.position = (new UnityEngine.Vector3(0f, dragsubject.transform.position.y, dragsubject.transform.position.z));
	}
	
	public virtual void CancelNoMoney()
	{
		cancelmenu.SetActive(false);
		dragsubject.transform.position = (new UnityEngine.Vector3(0f, dragsubject.transform.position.y, dragsubject.transform.position.z));
	}
	
	public virtual void Main()
	{
	}
}
