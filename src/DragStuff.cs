/*
 * While one finger drags over any collider the ray can reach, moves targetItem in x and y and
 * keeps it within the horizontal and vertical limits. boostlimit counts the time the screen goes
 * untouched.
 */
using UnityEngine;

[System.Serializable]
public class DragStuff : MonoBehaviour
{
	public GameObject targetItem;
	public float horizontalLimit;
	public float verticalLimit;
	public float speed;
	public bool allowmovement;
	private float scrollDistanceX;
	private float scrollDistanceY;
	private RaycastHit hit;
	private int layerMask;
	public float boostlimit;

	public DragStuff()
	{
		horizontalLimit = 2.5f;
		verticalLimit = 2.5f;
		speed = 0.04f;
		allowmovement = true;
		layerMask = 260;	
	}

	void Start()
	{
		scrollDistanceX = targetItem.transform.position.x;
		scrollDistanceY = targetItem.transform.position.y;
		// 260 sets layer bits 2 and 8 (4 + 256). Inverting it here makes the raycast test every
		// layer except those two, so this inversion must run only once.
		layerMask = ~layerMask;
	}
	
	void FixedUpdate()
	{
		if ( Input.touchCount > 0 )
		{
			Touch touch = Input.GetTouch(0);
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			
			if ( Physics.Raycast(ray, out hit, 50.0f, layerMask) )
			{
				if ( Input.touchCount == 1 )
				{
					float deltaX = touch.deltaPosition.x;
					float deltaY = touch.deltaPosition.y;
					
					// Example: a 10 pixel drag with a 0.02 s step and a speed of 0.04 moves the
					// item 0.008 units before clamping.
					scrollDistanceX = Mathf.Clamp(scrollDistanceX + deltaX * Time.deltaTime * speed, -horizontalLimit, horizontalLimit);
					scrollDistanceY = Mathf.Clamp(scrollDistanceY + deltaY * Time.deltaTime * speed, -verticalLimit, verticalLimit);
					targetItem.transform.position = new Vector3(scrollDistanceX, targetItem.transform.position.y, targetItem.transform.position.z);
					targetItem.transform.position = new Vector3(targetItem.transform.position.x, scrollDistanceY, targetItem.transform.position.z);
					
					boostlimit = 0;
				}
			}
		}
		
		if ( Input.touchCount == 0 ) 
		{
			boostlimit = boostlimit + Time.deltaTime;
		}
	}
}
