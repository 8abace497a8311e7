/*
 * Casts a ray up to 100 units from the main camera for each touch that begins this frame. A hit on
 * a collider whose name starts with "zombie" starts the player's talisman deduction and that
 * object's damage coroutine. A hit on "talismanboard" only starts the deduction.
 */
using UnityEngine;

//This script simply detects if the touchscreen has touched the target, which is zombie.
public class TouchAttack : MonoBehaviour
{
	PlayerStats playerstats;
	touchdestroy TouchDestroy;
	RaycastHit hit;
	Ray ray;
	
	public virtual void  Update (){
		if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; i++) {
				Touch touch = Input.GetTouch (i);
				if (touch.phase == TouchPhase.Began) { 
					ray = Camera.main.ScreenPointToRay (touch.position);
					if (Physics.Raycast (ray, out hit, 100.0f)){
						// The ordinal prefix match is case-sensitive, so a collider named
						// "Zombie1" is ignored.
						if(hit.collider.name.StartsWith("zombie", System.StringComparison.Ordinal)){
							playerstats = GameObject.Find("TaoMaster").GetComponent("PlayerStats") as PlayerStats;
							StartCoroutine(playerstats.TalismanDeduct());
							TouchDestroy = hit.transform.gameObject.GetComponent("touchdestroy") as touchdestroy;
							StartCoroutine(TouchDestroy.DamageObject());
						}
						else if(hit.collider.name == "talismanboard"){
							playerstats = GameObject.Find("TaoMaster").GetComponent("PlayerStats") as PlayerStats;
							StartCoroutine(playerstats.TalismanDeduct());
						}
					}
				}
			}
		}
	}
}
