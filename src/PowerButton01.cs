/*
 * Spawns the superpower prefab at this object's position when a touch begins inside its GUITexture
 * or on mouse down. Start waits one frame, then detaches the object from its parent while keeping
 * its world position.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PowerButton01 : MonoBehaviour
{
	public GameObject superpower ;
	
    public IEnumerator Start (){
		yield return null ;
		transform.parent=null;
	}
	
	public virtual void Update ()
	{
    	if (Input.touchCount > 0) {  
    		for (int i = 0; i < Input.touchCount ; i++) {   
				Touch touch = Input.GetTouch(i);
      if ((touch.phase == TouchPhase.Began) && guiTexture.HitTest(touch.position)){
			ReleasePower();      

			}
		}
	  }
	}
	
	public virtual void OnMouseDown (){
		ReleasePower();
	}
	
	public virtual void ReleasePower (){
		var power = Instantiate(superpower , transform.position , transform.rotation);
	}
}
