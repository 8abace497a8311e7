/*
 * Moves a strip of story panels named StoryAll sideways by 6.8 units per press. Each direction has
 * its own instance, and both share the static page counter movepos. A positive movedir pages back
 * and stops at 0. A negative movedir pages forward until movepos equals positionlimit, then fades
 * out and loads the credits scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LastSceneScript : MonoBehaviour {
	
	public int movedir = 1;
	public int positionlimit = -18;
	/// <summary>
	/// The counter is static so the back and forward buttons see the same value, and every Start
	/// resets it to 0.
	/// </summary>
	[System.NonSerialized]
	public static int movepos = 0;
	
	
	public Texture[] activatebutton;
	public AudioClip pushsound;
	
	public void Start () {
		movepos = 0;
		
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
		
  		gameObject.guiTexture.texture = activatebutton[1];
  		yield return new WaitForSeconds(0.1f);
  		gameObject.guiTexture.texture = activatebutton[0];
  		
  		if (movedir > 0){
  			if (movepos == 0) {
  				Debug.Log("Hit Left Edge : " + movepos);
  			}
  			else {
  				movepos = movepos + movedir;
  				// The offset is always 6.8 whatever the size of movedir, which only sets how far
  				// movepos steps.
  				var movex = GameObject.Find("StoryAll").transform.position.x +(6.8f);
				var  moveposition = GameObject.Find("StoryAll").transform.position;
				moveposition.x = movex;
				GameObject.Find("StoryAll").transform.position = moveposition;
				Debug.Log("Move Left : " + movepos);
			}
		}
		else if (movedir < 0){
			// With movedir -1 and the default limit of -18, eighteen presses take movepos from 0
			// to -18, and the nineteenth press loads the credits.
			if (movepos == positionlimit){
				FadeInOut.fadeOut();
				yield return new WaitForSeconds(0.5f);
				Debug.Log("Hit Right Edge : " + movepos);
				Application.LoadLevel("CreditPage");
			}
			else{
				movepos = movepos + movedir;
				var movex2 = GameObject.Find("StoryAll").transform.position.x -(6.8f);
				var  moveposition2 = GameObject.Find("StoryAll").transform.position;
				moveposition2.x = movex2;
				GameObject.Find("StoryAll").transform.position = moveposition2;
				Debug.Log("Move Right : " + movepos);
			}
		}
	}
}
