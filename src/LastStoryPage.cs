/*
 * Acts as a button: a touch beginning over its GUITexture, or a mouse press, plays the press sound
 * and flashes the pressed texture for 0.1 seconds. It then waits one more second and loads the
 * Story19 scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LastStoryPage : MonoBehaviour {
	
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
		
		
		AudioSource.PlayClipAtPoint(pushsound, transform.position);
		
  		// Needs at least two textures, with index 1 shown while pressed and index 0 shown
  		// afterwards.
  		gameObject.guiTexture.texture = activatebutton[1];
  		yield return new WaitForSeconds(0.1f);
  		gameObject.guiTexture.texture = activatebutton[0];
  		
  		yield return new WaitForSeconds(1);
  		
  		Application.LoadLevel("Story19");
		
	}
}
