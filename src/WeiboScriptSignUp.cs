/*
 * On a mouse click or a touch that begins over its GUI texture, it plays pushsound, shows the
 * pressed texture for half a second, restores the normal one and opens a sign-up web page.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class WeiboScriptSignUp : MonoBehaviour
{
public AudioClip pushsound;
public Texture[] activatebutton;

public void Update () {
	if (Input.touchCount > 0)
	{
			for (int b = 0; b < Input.touchCount; b++) { //loop all touch
				Touch touch = Input.GetTouch (b);
				// There is no lock, so every new touch over the button starts its own coroutine
				// and opens the page again.
				if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)){ //if the button is pushed, then activates
					StartCoroutine(TransitionScene ());
					}
			}//end for loop
	}//end if touch
}//end update


public void OnMouseDown()
    {
    StartCoroutine(TransitionScene ());
   }

//the transition screen
public IEnumerator TransitionScene() 
    {
    AudioSource.PlayClipAtPoint(pushsound, transform.position);
    gameObject.guiTexture.texture= activatebutton[1];
	yield return new WaitForSeconds (0.5f);
	gameObject.guiTexture.texture= activatebutton[0];
	Application.OpenURL("http://www.weibo.com/signup/signup.php");
    }
}
