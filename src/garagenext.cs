/*
 * Starts the game from the garage. When StartGame is set, a tap or click plays the push sound and
 * shows the pressed texture for 0.1 s. It then starts StartGame on the RobotSelectScript of the
 * ControlSelection object.
 */
using System;
[System.Serializable]
public class garagenext : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture[] activatebutton;
	public UnityEngine.AudioClip pushsound;
	private RobotSelectScript robotselectscript;
	public UnityEngine.GameObject popupmenu;
	public bool StartGame;
	public virtual void Start()
	{
	}
	
	public void Update()
	{
		if (((UnityEngine.Behaviour)GetComponent("GUITexture")).enabled == true && 0 < UnityEngine.Input.touchCount){
				for (int i=0;i < UnityEngine.Input.touchCount; i++){
				UnityEngine.Touch t = UnityEngine.Input.GetTouch(i);
				if ((t.phase == UnityEngine.TouchPhase.Began && guiTexture.HitTest(t.position)))
				{
					// One transition a frame, however many fingers are on the button.
					StartCoroutine(TransitionScene());
					break;
				}
			}
		}
	}
	
	public void OnMouseDown()
	{
		StartCoroutine(TransitionScene());
	}
	
	public virtual System.Collections.IEnumerator TransitionScene()
	{
		// With StartGame false the coroutine ends at once, so taps and clicks do nothing.
		if (StartGame)
		{
			UnityEngine.AudioSource.PlayClipAtPoint(pushsound, transform.position);
			gameObject.guiTexture.texture = activatebutton[1];
			yield return new UnityEngine.WaitForSeconds(0.1f);
			gameObject.guiTexture.texture = activatebutton[0];
			// The script is looked up by object name on each press rather than kept from Start.
			robotselectscript = (RobotSelectScript)UnityEngine.GameObject.Find("ControlSelection").GetComponent("RobotSelectScript");
			StartCoroutine(robotselectscript.StartGame());
		}
	}
	
	public virtual void Main()
	{
	}
}
