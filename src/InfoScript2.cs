/*
 * Treats a touch that begins over the enabled GUI texture, or a mouse press on the object, as a
 * tap that calls TransitionScene, which is empty here but virtual.
 */
using UnityEngine;

[System.Serializable]
public class InfoScript2 : MonoBehaviour {

    public virtual void Start () {
	
	}
	
    public virtual void Update () {
		
		if(guiTexture.enabled == true && Input.touchCount > 0)
		{
			// Every touch that begins over the texture in the same frame triggers its own call.
			for (var i=0; i<Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if(touch.phase == TouchPhase.Began &&  guiTexture.HitTest (touch.position) )
				{
					TransitionScene();
				}
			}		
		}
	}

    public virtual void OnMouseDown()
	{
	TransitionScene();	
	}	
	
	public virtual void TransitionScene(){}
}
