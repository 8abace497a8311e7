/*
 * Blinks this object's material between colorStart and colorEnd for blinkduration seconds whenever
 * StartChangingColour runs, then puts it back to colorStart; ChangeColour polls ColourGetHit every
 * frame.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class ColourChanger : MonoBehaviour
{

	public Color colorStart = Color.red;
	public Color colorEnd = Color.green;
	public float duration = 1.0f;
	public float blinkduration=1f;
	public bool ColourGetHit =false;
	public bool ColourAgain = false;
	public void Start()
	{
		StartCoroutine(ChangeColour());
	}

	public IEnumerator ChangeColour()
	{
		Debug.Log ("Colour Changed");
		while(true==true)
		{
			yield return null;
			if (ColourGetHit == true) {
				// Runs from 0 to 1 and back; with duration 1, at time 1.5 lerp is 0.5.
				float lerp = Mathf.PingPong (Time.time, duration) / duration;
				renderer.material.color = Color.Lerp (colorStart, colorEnd, lerp);
				Debug.Log ("Colour Changed2");
			}
		}
	}
	
	public IEnumerator StartChangingColour()
	{
		// While ColourAgain is true the call does nothing.
		if (ColourAgain == false) {
			ColourGetHit = true;
			yield return new WaitForSeconds (blinkduration);
			ColourGetHit = false;
			renderer.material.color = colorStart;
		}
		
	}
}
