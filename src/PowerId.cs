/*
 * Binds up to three robots present in the scene to fixed HUD slots. Start scans ids 01 to 42 in
 * order. For each Robot object it finds, it renames that robot's powerbutton, SuperpowerSpot and
 * healthbar to the next slot's names and moves the healthbar to that slot's pivot. After the third
 * match it starts HideAll, which waits a second and then calls HideAll on the three renamed
 * buttons' SpecialShootScript.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PowerId : MonoBehaviour 
{

	RobotScript robotScript;
	SpecialShootScript specialshootscript1;
	SpecialShootScript specialshootscript2;
	SpecialShootScript specialshootscript3;
	
    public virtual IEnumerator Start () 
	{
		// Waiting one frame lets other Start methods run first, including RobotScript's, which
		// deactivates robots that were not chosen; GameObject.Find skips inactive objects.
		yield return null;
		
		int nRobotId = 1;
		int nRobotCount = 0;
		
		for (nRobotId=1; nRobotId<=42; nRobotId++) {		
					

			if(GameObject.Find("Robot" + nRobotId.ToString("00")) != null)
			{
				// nRobotCount picks the slot in order of id. For example, if robots 05, 12 and 30
				// are present, they become slots 01, 02 and 03. The healthbar is moved before it
				// is renamed because both steps look it up by its original name.
				if(nRobotCount == 0)
				{
					GameObject.Find("powerbutton" + nRobotId.ToString("00")).name = "powerbutton01";
					GameObject.Find("SuperpowerSpot" + nRobotId.ToString("00")).name = "power";
					GameObject.Find("healthbar" + nRobotId.ToString("00")).transform.position = GameObject.Find("healthbar01pivot").transform.position;
					GameObject.Find("healthbar" + nRobotId.ToString("00")).name = "healthbar01";
					nRobotCount++;
				}
				else if(nRobotCount == 1)
				{
					GameObject.Find("powerbutton" + nRobotId.ToString("00")).name = "powerbutton02";
					GameObject.Find("SuperpowerSpot" + nRobotId.ToString("00")).name = "power2";
					GameObject.Find("healthbar" + nRobotId.ToString("00")).transform.position = GameObject.Find("healthbar02pivot").transform.position;
					GameObject.Find("healthbar" + nRobotId.ToString("00")).name = "healthbar02";
					nRobotCount++;	
				}
				else if(nRobotCount == 2)
				{
					GameObject.Find("powerbutton" + nRobotId.ToString("00")).name = "powerbutton03";
					GameObject.Find("SuperpowerSpot" + nRobotId.ToString("00")).name = "power3";	
					GameObject.Find("healthbar" + nRobotId.ToString("00")).transform.position = GameObject.Find("healthbar03pivot").transform.position;	
					GameObject.Find("healthbar" + nRobotId.ToString("00")).name = "healthbar03";
					// HideAll runs only when a third robot is found; with fewer robots it is never
					// started.
					StartCoroutine(HideAll());
					break;
				}
			}
		}		
	}
	
    public virtual IEnumerator HideAll() 
	{
		yield return new WaitForSeconds (1);
		
		specialshootscript1 = GameObject.Find("powerbutton01").GetComponent("SpecialShootScript") as SpecialShootScript;
		specialshootscript2 = GameObject.Find("powerbutton02").GetComponent("SpecialShootScript") as SpecialShootScript;
		specialshootscript3 = GameObject.Find("powerbutton03").GetComponent("SpecialShootScript") as SpecialShootScript;
		
		specialshootscript1.HideAll();
		specialshootscript2.HideAll();
		specialshootscript3.HideAll();	
	}

	
}
