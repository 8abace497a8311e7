/*
 * Each frame, enables the Crystaltest02, 03 and 04 textures once the score reaches limit01,
 * limit02 and limit03; nothing here turns them off. For example, 1500 points shows 02 and 03.
 */
using UnityEngine;

[System.Serializable]
public class ResultScript : MonoBehaviour {
	
	public int limit01;
	public int limit02;
	public int limit03;
	
	public	ResultScript()
	{
		limit01=200;
		limit02=1000;
		limit03=4000;
	}
	
    public virtual void Update () {

		if(PointScript.GetPoints() >= limit01)
			GameObject.Find("Crystaltest02").guiTexture.enabled = true;
		if(PointScript.GetPoints() >= limit02)
			GameObject.Find("Crystaltest03").guiTexture.enabled = true;
		if(PointScript.GetPoints() >= limit03)
			GameObject.Find("Crystaltest04").guiTexture.enabled = true;		
		
	}
	
}
