/*
 * Slides ObjectHere along x at InitialSpeed per second, stops it after StopTime seconds, and from
 * DelayTime onward moves it at ReverseSpeed; it also runs in the editor.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class AnimateGui : MonoBehaviour
{
public GameObject ObjectHere;
public float InitialSpeed = -2;
public float ReverseSpeed = 2;
public float StopTime= 0.25f;
public float DelayTime= 5;
private float boostlimit;

public void Update () {
		boostlimit+=Time.deltaTime;

		
		if (boostlimit>0)
			{
				// boostlimit is a running float sum, so these exact-equality branches rarely
				// match, and the else branch is what normally runs.
				if (boostlimit== 0)
				{
				Debug.Log("boostlimit 0 ");
				}
				else ObjectHere.transform.Translate(InitialSpeed * Time.deltaTime, 0, 0);
 
			}
		
		if (boostlimit>StopTime)
			{
				if (boostlimit==2)
				{
				Debug.Log("boostlimit 2 ");
				}
				else InitialSpeed = 0;
			}
		
		// This block runs after the StopTime block has zeroed the speed this frame, so the last
		// assignment wins and the next frame's Translate uses ReverseSpeed.
		if (boostlimit>DelayTime){
		if (boostlimit==5)
				{
				Debug.Log("boostlimit 5 ");
				}
				else InitialSpeed = ReverseSpeed;
		}
}
}
