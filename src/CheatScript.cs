/*
 * Counts clicks and touches on this object's GUI texture, and once 30 arrive with no gap of 5
 * seconds it adds CheatMoney to the total read through XMLMoneyReader, saves it and shows CheatMsg
 * for 5 seconds. OnMouseDown and the touch loop in Update both feed TransitionScene.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class CheatScript : MonoBehaviour
{
	public int CheatMoney = 5000000;
	public GameObject CheatMsg;
	public int pagenumber;
	public int countclick;
	public int balance;
	XMLMoneyReader reader;
	TotalMoneyScript totalmoneyscript;
	public float Timer;
	public bool timerstart;

	public void Start()
	{
		reader = new XMLMoneyReader();
		reader.ReadMoney();

		balance = reader.ReadTotalamount();

	}

	public void Update()
	{
		if(timerstart){
			Timer+=Time.deltaTime;
			// Each click puts Timer back to 0, so the count resets only after 5 seconds without a
			// click, not 5 seconds after the first click.
			if (Timer>=5) {
				Timer = 0;
				countclick = 0;
				timerstart = false;
			}
		}

		if(guiTexture.enabled == true)	
		{
			if (Input.touchCount > 0) {
				for(int i = 0; i < Input.touchCount; i++) {
					Touch touch = Input.GetTouch(i);
						if (touch.phase == TouchPhase.Began && guiTexture.HitTest (touch.position)) {
							StartCoroutine(TransitionScene());
					}	
				}

				
			}
		}
	}
	public void OnMouseDown() 
	{
		StartCoroutine(TransitionScene());
	}
	
	public IEnumerator TransitionScene() 
	{
		timerstart = true;
		countclick+=1;
		
		Timer= 0;
		// Exact match, so it fires on the 30th click; other calls end at once.
		if(countclick==30){
		countclick = 0;
		
		CheatMsg.guiText.enabled = true;

		balance = reader.ReadTotalamount() + CheatMoney;
		
		reader.WriteTotalamount(balance);
		reader.Save();
		
		yield return new WaitForSeconds(5);
		
		CheatMsg.guiText.enabled = false;
		countclick = 0;
		}
	}
}
