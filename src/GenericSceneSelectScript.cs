/*
 * Turns a GUITexture into a configurable button. A touch that begins inside it, or a mouse press
 * on it, starts TransitionScene, which runs every enabled action flag in turn. StageSelect and
 * RestartLevel each play the press sound, fade out, flash the pressed texture and load a scene.
 * The two skip flags and DestroySong act on objects found by name.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GenericSceneSelectScript : MonoBehaviour {
	
	/// <summary>
	/// Index 1 is shown while pressed and index 0 restores the normal look, so at least two
	/// textures are needed.
	/// </summary>
	public Texture[] activatebutton;
	public AudioClip pushsound;
	public string pagename;
	public float TimeDelayAfterPress = 0.25f;
	public bool StageSelect = true;
	public bool SkipChatBegin;
	public bool SkipChatEnd;
	public bool RestartLevel;
	public bool DestroySong;
	
	private InGameChat ingamechat;
	private MainSong mainsong;
	
	public void Start () {
		AudioListener.volume = 1;
		
	}
	 
	public void Update () { 
		
		// Only an enabled texture reacts, and each touch that begins over it starts its own
		// transition.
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
		
		// The flags are checked one after another rather than as alternatives, so several can run
		// from a single press.
		if (StageSelect == true) {
			
			AudioSource.PlayClipAtPoint(pushsound, transform.position);
			FadeInOut.fadeOut();
	  		gameObject.guiTexture.texture = activatebutton[1];
	  		yield return new WaitForSeconds(0.5f);
	  		gameObject.guiTexture.texture = activatebutton[0];
	  		yield return new WaitForSeconds(TimeDelayAfterPress);
	  		Application.LoadLevel(pagename);
		
		}
		//added functions to skip chatting
		if (SkipChatBegin == true){
			ingamechat = GameObject.Find("GameChatBegin").GetComponent("InGameChat") as InGameChat;
			StartCoroutine(ingamechat.SkipChat());
		}
		if (SkipChatEnd == true){
			ingamechat = GameObject.Find("GameChatEnd").GetComponent("InGameChat") as InGameChat;
			StartCoroutine(ingamechat.SkipChat());
		}
		if (RestartLevel == true){
			AudioSource.PlayClipAtPoint(pushsound, transform.position);
			FadeInOut.fadeOut();
	  		gameObject.guiTexture.texture = activatebutton[1];
	  		yield return new WaitForSeconds(0.1f);
	  		gameObject.guiTexture.texture = activatebutton[0];
	  		yield return new WaitForSeconds(TimeDelayAfterPress);
	  		Application.LoadLevel(Application.loadedLevel);
		
		}
		if (DestroySong == true){
				mainsong = GameObject.Find("MainSong").GetComponent("MainSong") as MainSong;
				mainsong.StopAndDestroy();
		}
	}
}
