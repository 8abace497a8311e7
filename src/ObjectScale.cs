/*
 * Start scales the object to fill the main orthographic camera's view; for example, size 5 at
 * 1920x1080 gives 17.78 by 10.
 */
using UnityEngine;

[System.Serializable]
public class ObjectScale : MonoBehaviour {
	// Use this for initialization
    public virtual void Start () {
		
		float height = Camera.main.orthographicSize * 2.0f;
		float width = height * Screen.width / Screen.height;
		transform.localScale = new Vector3(width, height, 200f);
		
	}
}
