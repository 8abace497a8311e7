/*
 * Handles a button press for a fortune-telling screen: Update picks up touches and OnMouseDown
 * picks up clicks, and either one starts TransitionScene while the shared lock is clear. The
 * coroutine flashes the button, then acts on the flags. With neither flag set, it records serverID
 * as the answer to one question. With EnableConfirm set, it sends the answers. With only
 * EnableCancel set, it leaves the scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FortuneButton: MonoBehaviour
{
	private	FortuneTeller fortuneteller;
	private	TransDoorScript transdoorscript;	
	public  GameObject highlight;
	public	GameObject PopUp;
	public	GameObject AnimateObject;
	public	Texture[]	activatebutton;
	public	AudioClip	pushsound;
	public	int		serverID;
	public	int		ForQuestion;
	public	bool	EnableConfirm;
	public	bool	EnableCancel;
	/// <summary>
	/// Static, so every button shares one lock, and each Start clears it. Confirm sets it, so the
	/// answers are sent once.
	/// </summary>
	[System.NonSerialized]
	static public bool	locked;
	
	// Use this for initialization
	public void Start ()
	{
		locked = false;
		// TransitionScene writes to this reference, so Start must run before any press.
		fortuneteller = GameObject.Find("FortuneControl").GetComponent("FortuneTeller") as FortuneTeller;
	}
	
	public void Update()
	{
    	if ( guiTexture.enabled == true && Input.touchCount > 0)
    	{
        	for(int i = 0; i < Input.touchCount; i++)
	        {
        	    Touch touch = Input.GetTouch(i);
            	// Only the first frame of each touch counts, so holding a finger on the button
            	// does not trigger it again.
            	if (touch.phase == TouchPhase.Began)
	            {
	            	if (guiTexture.HitTest(touch.position) && !locked)
					{ StartCoroutine(TransitionScene()); }		
	            }
         	}
      }
	}	
	
	public void OnMouseDown()
	{
		if (!locked)
		{
			StartCoroutine(TransitionScene());
		}
	}
	
	public IEnumerator TransitionScene()
	{
 		// activatebutton needs at least two textures: index 1 is the pressed look, shown for 0.1
 		// s, and index 0 is the resting look.
 		gameObject.guiTexture.texture = activatebutton[1];
		yield return new WaitForSeconds (0.1f);		
 		gameObject.guiTexture.texture = activatebutton[0];

		if (!EnableConfirm && !EnableCancel)
		{
		   highlight.transform.position = gameObject.transform.position;
		   // ForQuestion picks the slot: for example, 3 stores serverID in Server03. Values
		   // outside 1 to 9 only move the highlight.
		   if (ForQuestion == 1) { fortuneteller.Server01 = serverID;}
		   else 
		   if (ForQuestion == 2) { fortuneteller.Server02 = serverID;}
		   else 
		   if (ForQuestion == 3) { fortuneteller.Server03 = serverID;}
		   else 
		   if (ForQuestion == 4) { fortuneteller.Server04 = serverID;}
		   else 
		   if (ForQuestion == 5) { fortuneteller.Server05 = serverID;}
		   else 
		   if (ForQuestion == 6) { fortuneteller.Server06 = serverID;}
		   else 
		   if (ForQuestion == 7) { fortuneteller.Server07 = serverID;}
		   else 
		   if (ForQuestion == 8) { fortuneteller.Server08 = serverID;}
		   else 
		   if (ForQuestion == 9) { fortuneteller.Server09 = serverID;}
		}
		else if (EnableConfirm && !locked)
		{ 
			// The lock is checked again here because the check before starting ran 0.1 s earlier.
			fortuneteller.SendToServer();
			locked = true;
			PopUp.SetActive(true);
		}
		else if (EnableCancel)
		{ 
			PopUp.SetActive(false);
			// Cancel runs only when EnableConfirm is false, or when the lock is already set.
			Application.LoadLevel("RateUsPage");
		}
	}
}
