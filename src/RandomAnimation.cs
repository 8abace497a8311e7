/*
 * Start waits 0 or 1 second, since integer Random.Range excludes its maximum, then cross-fades to
 * idle.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RandomAnimation : MonoBehaviour {

    public virtual IEnumerator Start () {
		
		yield return new WaitForSeconds (Random.Range(0,2));
		
		animation.CrossFade("idle");
	}

}
