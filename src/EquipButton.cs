/*
 * When this button is pressed, by a touch on its GUI texture or by a mouse click, moves
 * character_folder to the origin or out to x 20. ActivateCharacter selects the first move and
 * DeActivateCharacter the second.
 */
using UnityEngine;

[System.Serializable]
public class EquipButton : MonoBehaviour
{
	public bool ActivateSlot01;
	public bool ActivateSlot02;
	public bool ActivateSlot03;
	public bool ActivateUnlock;
	public bool DeActivateUnlock;
	public bool ActivateCharacter;
	public bool DeActivateCharacter;
	public bool ActivateUnequip;
	public bool DeActivateUnequip;
	public Texture[] activatebutton;
	public AudioClip pushsound;
	
	private RobotSelectScript robotselectscript;
	private garagenext GarageNext;
	private EquipButton2 equipbutton2;
	
	void Start() { }
	
	void Update()
	{
		if ( guiTexture.enabled == true && Input.touchCount > 0 )
		{
			for ( int i = 0; i < Input.touchCount; i++ )
			{
				Touch touch = Input.GetTouch(i);
				
				// Only touches in the Began phase count, so a finger held down triggers once. If
				// both flags are set, DeMoveScreen runs last and its position wins.
				if ( touch.phase == TouchPhase.Began )
				{
					// Hit something
					if ( ActivateCharacter && guiTexture.HitTest(touch.position) ) MoveScreen();
					
					if ( DeActivateCharacter && guiTexture.HitTest(touch.position) ) 
					{
						DeMoveScreen();
					}
				}
			}
		}
	}

	void OnMouseDown()
	{
		if ( ActivateCharacter == true )
		{
			MoveScreen();
		}
		
		if ( DeActivateCharacter  == true )
		{
			DeMoveScreen();
		}
	}	

	/// <summary>
	/// The two fixed positions are the origin and x 20, so the folder switches between them.
	/// </summary>
	public virtual void MoveScreen() { GameObject.Find("character_folder").transform.position = new Vector3(0,0,0); }
	
	public virtual void DeMoveScreen() { GameObject.Find("character_folder").transform.position = new Vector3(20,0,0); }

}
