/*
 * Waits a quarter second, parents the object named Main Camera to this one, then after another
 * quarter second zeroes its world position and rotation.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class FindCameraScript : MonoBehaviour
{
	Transform parent;
	public IEnumerator Start()
	{
			yield return new WaitForSeconds(0.25f);
			Transform mainCamera = GameObject.Find("Main Camera").transform;
			mainCamera.parent = transform;
			yield return new WaitForSeconds(0.25f);
		mainCamera.transform.position = new Vector3(0,0,0);
		mainCamera.transform.rotation = Quaternion.Euler(new Vector3(0f,0f,0f));
	}
}
