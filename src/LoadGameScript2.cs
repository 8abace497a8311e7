/*
 * Acts as a button: when a touch begins over its GUITexture or the mouse is pressed on it, it
 * plays the press sound, starts a fade-out, flashes the pressed texture and loads the upgrade
 * store scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadGameScript2 : MonoBehaviour {
	
	public Texture[] activatebutton;
	public AudioClip pushsound;
	public float TimeDelayAfterPress = 0.5f;
	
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
		
		AudioSource.PlayClipAtPoint(pushsound, transform.position);
		FadeInOut.fadeOut();
  		gameObject.guiTexture.texture = activatebutton[1];
  		yield return new WaitForSeconds(0.1f);
  		gameObject.guiTexture.texture = activatebutton[0];
  		// The default of 0.5 seconds plus the 0.1-second flash gives 0.6 seconds between the press
  		// and the scene load.
  		yield return new WaitForSeconds(TimeDelayAfterPress);
  		Application.LoadLevel("UpgradeStorePage");
  		
		}
}
