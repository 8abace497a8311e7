/*
 * Drags a selector object by mouse or by one-finger touch and puts it back on its home spot after
 * release. The mouse path keeps the grab offset so the object does not jump to the cursor; the
 * touch path nudges targetItem by the touch delta inside fixed limits. In both paths a GUI marker
 * follows the object while dragging and is hidden and reset on release. MovementEnabled switches
 * off both paths, and WeaponId uses it to stop locked weapons being moved.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class ReadSelect : MonoBehaviour
{
	public GameObject targetItem;
	public float horizontalLimit=2.5f;
	public float verticalLimit=2.5f;
	
	
	public bool MovementEnabled = true;
	public GameObject OriSpot;
	public GameObject GUIOriSpot;
	
	private float scrollDistanceX;
	private float scrollDistanceY;
	
	private float scaleX;
	private float scaleY;
	public float scaleXsmall = 2;
	public float scaleYsmall = 2;
	
	private RaycastHit hit;
	/// <summary>
	/// Inverted in Start, so the raycast hits every layer except the bits set in this starting
	/// value.
	/// </summary>
	private int layerMask = 260;
	
	private Camera cam;
	public Transform GUITransform;
	private Transform thisTransform;
	public Vector3 offset = Vector3.up;
	
	public float Timer;
	
	public GameObject DragWeaponCollider;

	public Vector3 screenSpace;
	public Vector3 offSet;

	public bool TouchEnabled = true;
	public bool MouseEnabled;
	

	
	// Use this for initialization
	public virtual void Start ()
	{
		//Slider horizontal value
		scrollDistanceX = targetItem.transform.position.x;
		
		//Slider vertical value
		scrollDistanceY = targetItem.transform.position.y;
		
		//Setting the bit masking
		layerMask = ~layerMask;
		
		thisTransform = transform;
		cam = Camera.main;
		
		DragWeaponCollider.collider.enabled = true;


	}
	
	public virtual void OnMouseDown ()
	{
		if(MouseEnabled == true && MovementEnabled == true)
		{
			// Stores the object's screen depth and the world offset from the cursor, so that
			// dragging keeps the point where it was grabbed.
			screenSpace = Camera.main.WorldToScreenPoint(transform.position);
			offSet = transform.position - Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));

			GUITransform.guiTexture.enabled = true;
			DragWeaponCollider.collider.enabled = false;
		}
			
	}

	public virtual void OnMouseDrag()
	{
		if(MouseEnabled == true && MovementEnabled == true)
		{
			Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offSet;
			
			transform.position = curPosition;
			// The marker sits at the viewport point of the object raised by offset, so it hangs
			// just above it.
			GUITransform.position = cam.WorldToViewportPoint(thisTransform.position + offset);
		}
	
	}
	
	/// <summary>
	/// Written as a coroutine so that it can wait before the snap back; Unity runs it as one when
	/// the mouse is released.
	/// </summary>
	public virtual IEnumerator OnMouseUp()
	{
		if(MouseEnabled == true && MovementEnabled == true)
		{
			Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offSet;
			
			GUITransform.guiTexture.enabled = false;
			GUITransform.position = GUIOriSpot.transform.position;
			
			DragWeaponCollider.collider.enabled = true;
			
			// The object stays where it was dropped for a quarter second, giving collision
			// handlers time to react before it returns to OriSpot.
			yield return new WaitForSeconds (0.25f);
			
			transform.gameObject.transform.position = OriSpot.transform.position;
		}
	}
	
	public virtual void Update()
	{
		if(TouchEnabled == true && MovementEnabled == true)
		{
		//Touch Input///////
		if(Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			
			// Reacts only to exactly one touch that hits this collider within a ray length of 1;
			// if two fingers are down or the ray misses, nothing moves and the timer is not reset.
			if(Physics.Raycast (ray, out hit, 1, layerMask) && Input.touchCount == 1)
			{
				// Example: a delta of 20 pixels at 0.02 s per frame gives 20×0.75×0.02×0.2 = 0.06
				// units, clamped to ±horizontalLimit.
				float leftRightMovement = touch.deltaPosition.x * 0.75f;
				float upDownMovement = touch.deltaPosition.y * 0.75f;
				
				Timer = 0.0f;
				
				scrollDistanceX = Mathf.Clamp(
				scrollDistanceX + leftRightMovement * Time.deltaTime *0.2f,
				-horizontalLimit, horizontalLimit);
				
				scrollDistanceY = Mathf.Clamp(
				scrollDistanceY + upDownMovement * Time.deltaTime *0.2f,
				-verticalLimit, verticalLimit);
				
				
				targetItem.transform.position = new Vector3 (scrollDistanceX, targetItem.transform.position.y, targetItem.transform.position.z);
				
				targetItem.transform.position = new Vector3 (targetItem.transform.position.x, scrollDistanceY, targetItem.transform.position.z);
				
				GUITransform.position = cam.WorldToViewportPoint(thisTransform.position + offset);
				GUITransform.guiTexture.enabled = true;
				
				DragWeaponCollider.collider.enabled = false;
				
			}
		}
		else if(Input.touchCount == 0)
		{
			// With no touches the timer runs up; after 0.2 s the object and marker return home,
			// and the scroll values restart from OriSpot clamped to the limits.
			DragWeaponCollider.collider.enabled = true;
			
			Timer += Time.deltaTime;
			if(Timer >= 0.2f)
			{
				// Capping at the threshold keeps the return firing every frame with no finger
				// down, rather than the timer growing without bound.
				Timer = 0.2f;
				
				transform.gameObject.transform.position = OriSpot.transform.position;
				GUITransform.position = GUIOriSpot.transform.position;
				
				scrollDistanceX = Mathf.Clamp(
					OriSpot.transform.position.x,
					-horizontalLimit, horizontalLimit);
				
				scrollDistanceY = Mathf.Clamp(
					OriSpot.transform.position.y,
					-verticalLimit, verticalLimit);
				
				GUITransform.guiTexture.enabled = false;
			}
			
		}
		}
		
		
	}
	
		
	}
