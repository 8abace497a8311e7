/*
 * A step button for the object named StoryAll. Each tap plays pushsound, shows activatebutton[1]
 * for 0.1 seconds, then restores activatebutton[0]. A positive movedir adds 6.8 to the strip's x
 * and raises movepos, stopping at 0; a negative movedir subtracts 6.8 and lowers movepos. Pressing
 * at positionlimit fades out and loads the play page for PlayStoryScript.currentpagenumber.
 * movepos is static, so every instance shares one position.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class NextSceneScript : MonoBehaviour {
	
	public int movedir;
	public int positionlimit;
	[System.NonSerialized]
	public static int  movepos;

	public Texture[] activatebutton;
	
	public 	AudioClip pushsound;
		
	
	public	NextSceneScript()
	{
		// With the default limit of -18, a negative-direction button moves 18 times (movepos 0 to
		// -18, a total shift of 122.4), and the 19th press loads the scene.
		movedir = 1;
		positionlimit = -18;
	}
    public virtual void Start () {
		
		
		// Start on any instance resets the shared position to 0.
		movepos = 0;
	}
	
    public virtual void Update () {
		
		if(guiTexture.enabled == true && Input.touchCount > 0)
		{
			for (var i=0; i<Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if(touch.phase == TouchPhase.Began &&  guiTexture.HitTest (touch.position) )
				{
					StartCoroutine(TransitionScene());
				}
			}		
		}
	}	

    public virtual void OnMouseDown()
	{
	StartCoroutine(TransitionScene());	
	}
	
    public virtual IEnumerator TransitionScene()
	{
		AudioSource.PlayClipAtPoint(pushsound, transform.position);
		gameObject.guiTexture.texture = activatebutton[1];	
		
		yield return new WaitForSeconds (0.1f);
		
		gameObject.guiTexture.texture = activatebutton[0];	
		
		if(movedir > 0)
		{
			if(movepos == 0)
					Debug.Log("Hit Left Edge : " + movepos);
			else
			{
				movepos += movedir;
				float storyX = GameObject.Find("StoryAll").transform.position.x + 6.8f;
				Vector3 storyPosition = GameObject.Find("StoryAll").transform.position;
				storyPosition.x = storyX;
				GameObject.Find("StoryAll").transform.position = storyPosition;
				Debug.Log("Move Left : " + movepos);
			}		
		}
		else if(movedir < 0)
		{
			if(movepos == positionlimit)
			{
				FadeInOut.fadeOut();
				yield return new WaitForSeconds (0.5f);
				Debug.Log("Hit Right Edge : " + movepos);
				// ToString("00") pads the page number, so page 7 loads PlayPage07.
				Application.LoadLevel("PlayPage" + PlayStoryScript.currentpagenumber.ToString("00"));
			}
			else
			{
				movepos += movedir;
				float storyX = GameObject.Find("StoryAll").transform.position.x - 6.8f;
				Vector3 storyPosition = GameObject.Find("StoryAll").transform.position;
				storyPosition.x = storyX;
				GameObject.Find("StoryAll").transform.position = storyPosition;
				Debug.Log("Move Right : " + movepos);
			}	
		}
	}	
}
