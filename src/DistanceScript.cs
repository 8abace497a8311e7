/*
 * Every frame, measures how far this object lies ahead of BulletPoint along z and latches bfinish
 * once that gap reaches zero or less.
 */
using UnityEngine;

[System.Serializable]
public class DistanceScript : MonoBehaviour
{
	public int maxdistance;
	public int activedistance;
	public bool bfinish; 
	private HealthStats healthstats;
	public GameObject BoxBullet;

	public DistanceScript() { maxdistance = 100000; }

	/// <summary>
	/// Start replaces the constructor's 100000 with the starting gap.
	/// </summary>
	void Start() { maxdistance = (int) (gameObject.transform.position.z - GameObject.Find("BulletPoint").transform.position.z); }
	
	void Update()
	{
		activedistance = (int) (gameObject.transform.position.z - GameObject.Find("BulletPoint").transform.position.z);
		if ( activedistance <= 0 && bfinish == false)
		{
			bfinish = true;
		}
	}
}
