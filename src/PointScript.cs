/*
 * Keeps the score in static fields shared by every instance and by static callers. IncreasePoint,
 * IncreasePoint2 and IncreaseBonus add to pointcount, and NoBonus ends a combo. Each instance's
 * Update shows pointcount times pointrate.
 */
using UnityEngine;

[System.Serializable]
public class PointScript : MonoBehaviour {

    [System.NonSerialized]
	public static int pointcount;
	
    [System.NonSerialized]
	public static int pointrate = 1;
	
    [System.NonSerialized]
	public static int bonus;

		
	public int characterid;
	public int chargeid;
	
	
	public float shootInterval = 10;
    [System.NonSerialized]
	private static float startTime;
	public Texture[] rechargebutton;

	
	public static int GetPoints () {
		return pointcount *pointrate;
	}

	public static void IncreasePoint () {
	pointcount++;	
	Debug.Log(pointcount);
	}
	
	public static void IncreasePoint2 () {
	pointcount = pointcount + 2;
	Debug.Log(pointcount);
	}	

	
	/// <summary>
	/// bonus climbs by one per call up to 6, and each step adds more: successive calls from 0 add
	/// 1, 2, 6, 24, 120, then 120 every call after that, so five calls in a row add 153. From step
	/// 2 on, each step plays a combo_xN animation; steps 1 and 2 share bonusfx2, and step 6 reuses
	/// the combo_x5 objects.
	/// </summary>
	public static void IncreaseBonus () {

	if(bonus < 6)
		bonus++;

	
		if(bonus == 1)
		{
			pointcount++;
			((AudioSource)GameObject.Find("bonusfx2").GetComponent(typeof(AudioSource))).Play();
		}
		else if(bonus == 2)
		{
			GameObject.Find("combo_x2").animation.Play("power");
			((AudioSource)GameObject.Find("bonusfx2").GetComponent(typeof(AudioSource))).Play();
			pointcount = pointcount + 2;
		}
		else if(bonus == 3)
		{
			GameObject.Find("combo_x3").animation.Play("power");
			((AudioSource)GameObject.Find("bonusfx3").GetComponent(typeof(AudioSource))).Play();
			pointcount = pointcount + 6;
		}
		else if(bonus == 4)
		{
			GameObject.Find("combo_x4").animation.Play("power");
			((AudioSource)GameObject.Find("bonusfx4").GetComponent(typeof(AudioSource))).Play();
			pointcount = pointcount + 24;
		}
		else if(bonus == 5)
		{
			GameObject.Find("combo_x5").animation.Play("power");
			((AudioSource)GameObject.Find("bonusfx5").GetComponent(typeof(AudioSource))).Play();
			pointcount = pointcount + 120;
		}
		else if(bonus == 6)
		{
			GameObject.Find("combo_x5").animation.Play("power");
			((AudioSource)GameObject.Find("bonusfx5").GetComponent(typeof(AudioSource))).Play();
			pointcount = pointcount + 120;
		}		
		
	}
	
	public static void NoBonus()
	{
		bonus = 0;
	}

    public virtual void Start () {
		
	// This resets only the count; bonus keeps its value until NoBonus is called.
	pointcount = 0;
	
	}
	
    public virtual void Update () {
		
	// The score is padded to nine digits, so 153 shows as 000000153.
	gameObject.guiText.text = "Points : " + (pointcount * pointrate).ToString("000000000");

	
	}
	
}
