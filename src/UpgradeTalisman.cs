/*
 * Runs the buy button for a talisman upgrade. A tap or click opens a confirm popup and moves
 * dragsubject2 aside. UnlockConfirm then charges Total Money and starts AddTalisman on Total
 * Talisman, unless talismanmax is set. Start reads the cap from Total Talisman after two frames.
 * Update refreshes talismanmax from that object's balance, but only while this GUITexture is
 * enabled, so a disabled button keeps its last talismanmax.
 */
using System;
[System.Serializable]
public class UpgradeTalisman : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture[] activatebutton;
	public UnityEngine.AudioClip pushsound;
	private TotalMoneyScript totalmoneyscript;
	private TotalTalismanScript totaltalismanscript;
	private UnityEngine.GameObject dragsubject;
	private UnityEngine.GameObject TotalTalisman;
	public int SlotLimit;
	public int BalanceLevel;
	public bool talismanmax;
	public int TotalBalance;
	public int TalismanBalance;
	public UnityEngine.GameObject popupmenu;
	public UnityEngine.GameObject cancelmenu;
	/// <summary>
	/// The two frame waits let Total Talisman set slotlimit and balancelevel first. The cap is the
	/// entry at slotlimit - 1, so with 5 slots it is balancelevel[4].
	/// </summary>
	public System.Collections.IEnumerator Start()
	{
		dragsubject = UnityEngine.GameObject.Find("dragsubject2");
		TotalTalisman = UnityEngine.GameObject.Find("Total Talisman");
		yield return null;
		SlotLimit = ((TotalTalismanScript)TotalTalisman.GetComponent("TotalTalismanScript")).slotlimit;
		yield return null;
		BalanceLevel = ((TotalTalismanScript)TotalTalisman.GetComponent("TotalTalismanScript")).balancelevel[SlotLimit - 1];
	}
	
	public void Update()
	{
		// Both the touch check and the cap refresh sit under this test, so neither runs while the
		// button is disabled.
		if (((UnityEngine.Behaviour)GetComponent("GUITexture")).enabled == true)
		{
			if (0 < UnityEngine.Input.touchCount){
				for (int i=0;i < UnityEngine.Input.touchCount; i++){
				UnityEngine.Touch t = UnityEngine.Input.GetTouch(i);
				if ((t.phase == UnityEngine.TouchPhase.Began && guiTexture.HitTest(t.position)))
				{
					TransitionScene();
				}
			}
			}
			TalismanBalance = ((TotalTalismanScript)TotalTalisman.GetComponent("TotalTalismanScript")).balance;
			if (TalismanBalance == BalanceLevel)
			{
				talismanmax = true;
			}
			// A balance above BalanceLevel matches neither branch, leaving talismanmax as it was.
			if (TalismanBalance < BalanceLevel)
			{
				talismanmax = false;
			}
		}
	}
	
	public void OnMouseDown()
	{
		TransitionScene();
	}
	
	public virtual void TransitionScene()
	{
		popupmenu.SetActive(true);
		dragsubject.transform.position = (new UnityEngine.Vector3(100f, dragsubject.transform.position.y, dragsubject.transform.position.z));
	}
	
	/// <summary>
	/// Meant to run as a coroutine. It shows the pressed texture for 0.1 s before checking money,
	/// so the purchase takes effect at least 0.1 s after the press.
	/// </summary>
	public virtual System.Collections.IEnumerator UnlockConfirm()
	{
		UnityEngine.AudioSource.PlayClipAtPoint(pushsound, transform.position);
		gameObject.guiTexture.texture = activatebutton[1];
		yield return new UnityEngine.WaitForSeconds(0.1f);
		gameObject.guiTexture.texture = activatebutton[0];
		int TotalBalance = ((TotalMoneyScript)UnityEngine.GameObject.Find("Total Money").GetComponent("TotalMoneyScript")).balance;
		int TalismanPrice = ((TotalMoneyScript)UnityEngine.GameObject.Find("Total Money").GetComponent("TotalMoneyScript")).pricetalisman;
		// Balance and price are read fresh from Total Money on each confirm. An equal amount, such
		// as 50 against a price of 50, counts as enough.
		if (TotalBalance >= TalismanPrice)
		{
			// At the cap no money is taken; the popup closes and dragsubject2 comes back.
			if (!talismanmax)
			{
				totalmoneyscript = (TotalMoneyScript)UnityEngine.GameObject.Find("Total Money").GetComponent("TotalMoneyScript");
				totalmoneyscript.PurchaseTalisman();
				totaltalismanscript = (TotalTalismanScript)UnityEngine.GameObject.Find("Total Talisman").GetComponent("TotalTalismanScript");
				StartCoroutine(totaltalismanscript.AddTalisman());
				dragsubject.transform.position = (new UnityEngine.Vector3(0f, dragsubject.transform.position.y, dragsubject.transform.position.z));
			}
			if (talismanmax)
			{
				UnityEngine.Debug.Log("maximum talisman");
				dragsubject.transform.position = (new UnityEngine.Vector3(0f, dragsubject.transform.position.y, dragsubject.transform.position.z));
			}
		}
		else if (TotalBalance < TalismanPrice)
		{
			// Nothing is bought here, and dragsubject2 stays at x = 100 until CancelNoMoney hides
			// this menu.
			cancelmenu.SetActive(true);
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
