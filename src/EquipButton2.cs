/*
 * Each frame while this object's GUI texture is hidden, turns on the ButtonSelect02Slot textures
 * chosen by button01 to button03 when buttonequip is set, and turns them off when it is clear.
 * While its own texture shows, nothing changes.
 */
using UnityEngine;

[System.Serializable]
public class EquipButton2 : MonoBehaviour
{
	public bool buttonequip;
	public bool button01;
	public bool button02;
	public bool button03;
	
	void Start() { }
	
	void Update()
	{ 
		// Several slot flags can be set at once, and each changes only its own slot object. The
		// logs repeat every frame while the condition holds.
		if ( guiTexture.enabled == false && buttonequip == true )
		{
			if ( button01 ) 
			{
				Debug.Log("texture01");	
				GameObject.Find("ButtonSelect02Slot1").guiTexture.enabled = true;
			}
			
			if ( button02 )
			{
				Debug.Log("texture02");	
				GameObject.Find("ButtonSelect02Slot2").guiTexture.enabled = true;
			}
			
			if ( button03 )
			{
				Debug.Log("texture03");	
				GameObject.Find("ButtonSelect02Slot3").guiTexture.enabled = true;
			}
		}
		
		else if ( guiTexture.enabled == false && buttonequip == false )
		{
			if ( button01 ) 
			{
				Debug.Log("texture01");	
				GameObject.Find("ButtonSelect02Slot1").guiTexture.enabled = false;
			}
			
			if ( button02 )
			{
				Debug.Log("texture02");	
				GameObject.Find("ButtonSelect02Slot2").guiTexture.enabled = false;
			}
			
			if ( button03 )
			{
				Debug.Log("texture03");	
				GameObject.Find("ButtonSelect02Slot3").guiTexture.enabled = false;
			}
		}
	}
	
	void ShowEquip() { }
}
