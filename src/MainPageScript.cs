/*
 * Acts as a button that returns to the start scene: a touch beginning over its GUITexture, or a
 * mouse press, plays the sound, fades out, flashes the pressed texture and loads StartPage 0.6
 * seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainPageScript : MonoBehaviour {
	
	public Texture[] activatebutton;
	public AudioClip pushsound;
	
	public void Start () {
		
	}
	 
	public void Update () { 
		
		if (guiTexture.enabled == true){
	   
	   
			if (Input.touchCount > 0){
     		
     			for(int i =0; i<Input.touchCount; i++){
   		 			Touch touch = Input.GetTouch(i);
   		 
	   				if (touch.phase == TouchPhase.Began){
	          	
	       				if (guiTexture.HitTest(touch.position))
	       					StartCoroutine(TransitionScene());
	      			}
	     		}
   			}
 		}
	}
	
	public void OnMouseDown(){
		StartCoroutine(TransitionScene());
	}
	
	public IEnumerator TransitionScene() {
		// WaitForSeconds runs on scaled time, so the time scale is restored first; at 0 the waits
		// below would never finish.
		Time.timeScale = 1;
		
		AudioSource.PlayClipAtPoint(pushsound, transform.position);
		FadeInOut.fadeOut();
  		gameObject.guiTexture.texture = activatebutton[1];
  		yield return new WaitForSeconds(0.1f);
  		gameObject.guiTexture.texture = activatebutton[0];
  		
  		yield return new WaitForSeconds(0.5f);
  		
  		Application.LoadLevel("StartPage");
		
	}
}
