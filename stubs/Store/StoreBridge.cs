// A plain stand-in for the platform's billing plug-in and the store plug-in (not rebuilt):
// it takes the purchase requests the game sends to its bridge object (PurchaseItem01 to 04 from
// AndroidInApp, BuyCredit from PopupScript2), logs each one and answers unpaid: no callback, so
// no gold. Only a test's own call (Paid) makes it answer paid; then it sends the scene's
// callback message to the scene's callback object a frame later, as a plug-in's answer comes.
using System.Collections;
using UnityEngine;

public class StoreBridge : MonoBehaviour
{
	/// <summary>Which object the answer goes to, and which message (ReceiveFeedback, InAppGold1...).</summary>
	public GameObject callbackObject;
	public string callbackMessage;

	internal static bool Paid;

	void PurchaseItem01() { Purchase("PurchaseItem01"); }
	void PurchaseItem02() { Purchase("PurchaseItem02"); }
	void PurchaseItem03() { Purchase("PurchaseItem03"); }
	void PurchaseItem04() { Purchase("PurchaseItem04"); }
	void BuyCredit() { Purchase("BuyCredit"); }

	void Purchase(string request)
	{
		Debug.Log("store: " + request + (Paid ? ": paid" : ": unpaid"));
		if (Paid) StartCoroutine(Answer());
	}

	IEnumerator Answer()
	{
		yield return null;
		if (Paid) callbackObject.SendMessage(callbackMessage);
	}
}
