/*
 * Fades a glow texture's alpha down and deactivates its object once it reaches zero. Another
 * script restarts the fade by setting alpha back to 1. FadeBlack runs as an endless coroutine that
 * raises alpha while blacktowhite is set.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class fadetexture : MonoBehaviour 
{
	public float initialDelay = 1;
	public float fadeSpeed = 1;
	
	[NonSerialized]
	static int fadeDir = -1;
	
	public float alpha = 1;
	
	public GUITexture Glowtexture;

	public bool whitetoblack = true;
	public bool blacktowhite;
	
	// Use this for initialization
	public virtual void Start ()
		{
		
		}
	
	// Update is called once per frame
	public virtual void Update ()
		{
		if(whitetoblack == true)
		{
		gameObject.guiTexture.enabled = true;
				
		// Example: fadeSpeed 1 at 0.02 s per frame lowers alpha by 0.02, so a full fade from 1
		// takes about one second.
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
		
		{
			Color color = Glowtexture.color;
			color.a = alpha;
			Glowtexture.color = color;
		}
		
		// Clamp01 stops alpha exactly at 0, so this check is reached, and the object switches
		// itself off.
		if(alpha == 0)
			{
			gameObject.SetActive(false);
			}
		}
		}


	public virtual IEnumerator FadeBlack ()
		{
		while(true)
		{
		if(blacktowhite == true)
		{
		// Subtracting the negative direction raises alpha toward 1, the opposite of Update.
		alpha -= fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
		
		{
			Color color = Glowtexture.color;
			color.a = alpha;
			Glowtexture.color = color;
		}
		}

		yield return null;
		}
		} 
}
