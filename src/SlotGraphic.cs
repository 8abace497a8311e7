/*
 * Manages the pictures shown in one weapon slot: it can place the slot at fixed phone or tablet
 * coordinates, and switch on only the graphic for the weapon in it. GraphicReset flashes all
 * graphics on, then one frame later shows only slotID's graphic; GraphicNull clears them after a
 * short delay.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class SlotGraphic : MonoBehaviour
{
	public GameObject[] slotGraphic;
	public int slotID;
	
	public bool iphoneversion = true;
	public bool ipadversion = false;
	public bool freeposition = false;
	
	public float Phonepositionx;
	public float Phonepositiony;
	public float Phonepositionz;
	
	public float Padpositionx;
	public float Padpositiony;
	public float Padpositionz;
	
	// Use this for initialization
	public virtual void Start ()
	{
	if(freeposition)
		{
			if(iphoneversion)
			{
				gameObject.transform.localPosition = new Vector3(Phonepositionx, Phonepositiony, Phonepositionz);
			}
			// If both device flags are set, the tablet position is applied second and wins.
			if(ipadversion)
			{
				gameObject.transform.localPosition = new Vector3(Padpositionx, Padpositiony, Padpositionz);
			}
		}
	}
	
	/// <summary>
	/// Unlike slotID, n here is a zero-based index.
	/// </summary>
	public virtual void GraphicStart (int n)
	{
		slotGraphic[n].renderer.enabled = true;
	}

	public virtual void GraphicReset ()
	{
		for (int i = 0; i < slotGraphic.Length; i++)
		{
		slotGraphic[i].renderer.enabled = true;
		}
		
		StartCoroutine(GraphicChange());
	}

	public virtual IEnumerator GraphicChange ()
	{
		for(int i = 0; i < slotGraphic.Length; i++)
		{
		slotGraphic[i].renderer.enabled = false;
		}

		yield return null;

		// slotID is 1-based: slotID 2 shows slotGraphic[1], and it must be at least 1.
		slotGraphic[slotID-1].renderer.enabled = true; 
	}

	/// <summary>
	/// Has to be started with StartCoroutine; calling it directly does nothing.
	/// </summary>
	public virtual IEnumerator GraphicNull ()
	{
		yield return new WaitForSeconds (0.1f);

		for(int i = 0; i < slotGraphic.Length; i++)
		{
		slotGraphic[i].renderer.enabled = false;
		}

		Debug.Log("clear image");


	}
}
