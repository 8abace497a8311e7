/*
 * Finds up to three scene objects named Robot01 to Robot42 and renames them Robot, Robot2 and
 * Robot3. It places them 0.14 units apart along x and writes each one's number into the
 * TransformScript of the matching icon. Start runs as a coroutine and suspends once before it
 * searches.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CameraScrollScript : MonoBehaviour
{
	private GameObject activerobot;
	private RobotScript robotScript;
	private TransformScript transformScript;

	public virtual void ResetPilot(System.Object robotId)
	{
		int nRobotId = (int) robotId;
	}
	
	public virtual void ResetPilotHit(System.Object robotId)
	{
		int nRobotId = (int) robotId;
	}
	
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(0);
		
		int nRobotId = 1;
		int nRobotCount = 0;
		int nSuperId = 1;
		
		// Ids are scanned in ascending order, so the lowest-numbered robots fill the slots. For
		// example, if only Robot05 and Robot09 exist, Robot05 becomes Robot, Robot09 becomes
		// Robot2, and the third slot stays empty.
		for ( nRobotId = 1; nRobotId <= 42; nRobotId++ ) 
		{
			// The {0:00} format pads to two digits, giving Robot01 to Robot42. Once an object is
			// renamed, lookups by its old name no longer find it.
			if ( GameObject.Find(string.Format("Robot{0:00}", nRobotId)) )
			{
				if ( nRobotCount == 0 )
				{
					GameObject.Find(string.Format("Robot{0:00}", nRobotId)).name = "Robot";
					activerobot = GameObject.Find("Robot");
					robotScript = (RobotScript) activerobot.GetComponent("RobotScript");
	
					GameObject.Find("Robot").transform.position = new Vector3(0,0,0);
					
					transformScript = (TransformScript) GameObject.Find("Robot01Icon").GetComponent("TransformScript");
					transformScript.robotid = nRobotId;
					
					nRobotCount++;
				}
				
				else if ( nRobotCount == 1 )
				{
					GameObject.Find(string.Format("Robot{0:00}", nRobotId)).name = "Robot2";
					
					GameObject.Find("Robot2").transform.position = new Vector3(0.14f,0,0);
					
					transformScript = (TransformScript) GameObject.Find("Robot02Icon").GetComponent("TransformScript");
					transformScript.robotid = nRobotId;
					
					nRobotCount++;
				}
				
				else if ( nRobotCount == 2 )
				{
					GameObject.Find(string.Format("Robot{0:00}", nRobotId)).name = "Robot3";
					
					GameObject.Find("Robot3").transform.position = new Vector3(0.28f,0,0);
					
					transformScript = (TransformScript) GameObject.Find("Robot03Icon").GetComponent("TransformScript");
					transformScript.robotid = nRobotId;
					
					// Filling the third slot ends the coroutine, so any higher-numbered robots
					// keep their names and positions.
					yield break;
				}	
			}
		}
		yield break;
	}

}
