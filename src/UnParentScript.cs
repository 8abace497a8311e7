/*
 * Waits one frame, detaches from its parent, waits another frame, then reparents under
 * "garbagecollector".
 */
using UnityEngine;
using System.Collections;

public class UnParentScript : MonoBehaviour {
	
	public virtual IEnumerator Start () {
		yield return null;
		transform.parent = null;
		yield return null;
		gameObject.transform.parent = GameObject.Find("garbagecollector").transform;
	}

}
