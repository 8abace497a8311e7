/*
 * Slides its object along local x or y between CloseLocation and OpenLocation, moving a fixed step
 * each frame. OpenDoor and CloseDoor choose the direction, play an optional sound and set Active.
 * Update moves the object while Active and clears Active once the target is reached or passed. In
 * button mode the door also opens by itself once, doorInterval seconds after Start.
 */
using UnityEngine;

public class TransDoorScript : MonoBehaviour {
	
	public float OpenLocation = 0.01f;
	public float CloseLocation = 0.01f;
	public float DoorOpenSpeed = 0.03f ;
	public float DoorCloseSpeed = 0.05f ;
	
	public int Direction = 1;
		
	/// <summary>
	/// Both flags start true, but OpenDoor and CloseDoor each leave exactly one of them set, so
	/// after either call only one branch per axis moves the door.
	/// </summary>
	bool DoorOpen = true;
	bool DoorClose = true ;
	
	public bool Active = false;
	
	public float doorInterval = 5.0f;
	
	private float startTime ; 
	
	public AudioClip dooropensound;
	public AudioClip doorclosesound;
	
	
	bool bOnetime = true;
	
	public bool mutesound = false;
	public bool EnableButtonMode = false;
	
	public bool xdirection = true ;
	public bool ydirection = false ;
	
	
    
    void Start () {
		ResetTime();
    }

    void ResetTime(){
        startTime = doorInterval + Time.time;
    }
	
	
    /// <summary>
    /// Becomes true once Time.time passes the moment ResetTime stored. For example, Start at 1.0
    /// with doorInterval 5 gives true from just after 6.0.
    /// </summary>
    bool IsTimeUp(){
        return startTime - Time.time < 0 ? true:false;
    }
	
	public void CloseDoor(){
		 Active = true;
		 DoorClose = true;
		 DoorOpen = false;
		 if (mutesound != true)
		 { AudioSource.PlayClipAtPoint(doorclosesound, transform.position); } ;
	}
	
	public void OpenDoor(){
		 Active = true;
		 DoorClose = false;
		 DoorOpen = true;
		 if (mutesound != true)
		 { AudioSource.PlayClipAtPoint(dooropensound, transform.position); } ;
	}
	
   
    void Update () {
		        
        // bOnetime lets this fire at most once. While DoorOpen is false the check keeps waiting,
        // and it fires on the first frame after the interval when DoorOpen is true.
        if(IsTimeUp() && DoorOpen == true && bOnetime == true ){
			bOnetime = false;
			if (EnableButtonMode == true)
			{ OpenDoor(); };

        }
		
		 
		Vector3 tmp = new Vector3(0, 0, 0) ;
		
		if ( xdirection == true && Active == true ){
			
			if ( DoorOpen == true ){
			
					tmp = gameObject.transform.localPosition;
					// Direction 1 or -1 sets which way counts as opening. With any other value the
					// step still applies, but neither clamp matches, so Active never clears.
					tmp.x +=  DoorOpenSpeed * Direction ;
                
					// Overshoot is clamped to the target. With Direction 1, OpenLocation 0.01 and
					// x at 0.0, one step gives 0.03, which is set back to 0.01, and movement
					// stops.
					if( Direction == 1 && tmp.x > OpenLocation ){
						tmp.x = OpenLocation;
						Active = false;

					}
                
					else if ( Direction == -1 && tmp.x < OpenLocation ){
						tmp.x = OpenLocation;
	        			Active = false;	
					}
					
					gameObject.transform.localPosition = tmp;
			
			}
			
			if ( DoorClose == true ){
			
				    tmp = gameObject.transform.localPosition;
					tmp.x -= DoorCloseSpeed * Direction ;
                
				
					if( Direction == 1 && tmp.x < CloseLocation ){
						tmp.x = CloseLocation;
						Active = false;

					}
                
					else if ( Direction == -1 && tmp.x > CloseLocation ){
						tmp.x = CloseLocation;
						Active = false;

					}
					
					gameObject.transform.localPosition = tmp;
			
			}
		
		}
		
		// If both axes are enabled, the x block can clear Active first. The y block then skips
		// this frame and every later one until Active is set again.
		if ( ydirection == true && Active == true ){
			
			if ( DoorOpen == true ){
			
					tmp = gameObject.transform.localPosition;
					tmp.y +=  DoorOpenSpeed * Direction ;
                
					if( Direction == 1 && tmp.y > OpenLocation ){
						tmp.y = OpenLocation;
						Active = false;

					}
                
					else if ( Direction == -1 && tmp.y < OpenLocation ){
						tmp.y = OpenLocation;
						Active = false;

					}
					
					gameObject.transform.localPosition = tmp;
			
			}
			
			if ( DoorClose == true ){
			
				    tmp = gameObject.transform.localPosition;
					tmp.y -= DoorCloseSpeed * Direction ;
				
					if( Direction == 1 && tmp.y < CloseLocation ){
						tmp.y = CloseLocation;
						Active = false;

					}
                
					else if ( Direction == -1 && tmp.y > CloseLocation ){
						tmp.y = CloseLocation;
						Active = false;

					}
					
					gameObject.transform.localPosition = tmp;
			
			}
		
		}
		
		
	}
}
