using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class FindCameraScript : MonoBehaviour
{
	Transform parent;
	public IEnumerator Start()
	{
			// Waits a quarter second before looking up the camera by exact name.
			yield return new WaitForSeconds(0.25f);
			Transform power01 = GameObject.Find("Main Camera").transform;
			power01.parent = transform;
			yield return new WaitForSeconds(0.25f);
		// Sets world position and rotation, not values relative to the new parent.
		power01.transform.position = new Vector3(0,0,0);
		power01.transform.rotation = Quaternion.Euler(new Vector3(0f,0f,0f));
	}
}
