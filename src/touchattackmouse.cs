/*
 * Handles attack clicks. Each frame it adds elapsed time to a cooldown. Once more than hitinterval
 * seconds have passed, a left click is raycast into the scene and dispatched by the name of the
 * hit collider. While GotTalisman is set, each named target costs a talisman through PlayerStats
 * on TaoMaster and triggers the matching touchdestroy damage or miss effect. BonusItem is handled
 * whether or not a talisman is held.
 */
using Boo.Lang.Runtime;
using System;
[System.Serializable]
public class touchattackmouse : UnityEngine.MonoBehaviour
{
	private PlayerStats playerstats;
	private touchdestroy TouchDestroy;
	private UnityEngine.RaycastHit hit;
	private UnityEngine.Ray ray;
	[System.NonSerialized]
	private static XMLTalismanReader reader;
	public UnityEngine.AudioClip misshitsound;
	private UnityEngine.GameObject misseff;
	public UnityEngine.AudioClip gunsound;
	public UnityEngine.GameObject miss;
	public UnityEngine.GameObject miss2;
	private float hitlimit;
	public float hitinterval = 0.5f;
	public bool GotTalisman = true;
	public virtual void Start()
	{
		playerstats = (PlayerStats)UnityEngine.GameObject.Find("TaoMaster").GetComponent("PlayerStats");
		TouchDestroy = (touchdestroy)GetComponent("touchdestroy");
	}
	
	public void Update()
	{
		hitlimit += UnityEngine.Time.deltaTime;
		// With the default of 0.5, a click 0.3 s after the last counted one is dropped. The timer
		// resets only when the ray hits something while GotTalisman is set, whatever its name, so
		// bonus-only clicks do not restart it.
		if (!(hitlimit <= hitinterval))
		{
			if (UnityEngine.Input.GetMouseButtonDown(0) && UnityEngine.Physics.Raycast(UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition), out hit))
			{
				if (GotTalisman)
				{
					hitlimit = 0;
					if (hit.collider.name == "zombie")
					{
						StartCoroutine(playerstats.TalismanDeduct());
						TouchDestroy = (touchdestroy)hit.transform.gameObject.GetComponent("touchdestroy");
						StartCoroutine(TouchDestroy.DamageObject());
					}
					if (hit.collider.name == "talismanboard")
					{
						StartCoroutine(playerstats.TalismanDeduct());
						UnityEngine.AudioSource.PlayClipAtPoint(misshitsound, transform.position);
					}
					if (hit.collider.name == "Boss")
					{
						StartCoroutine(playerstats.TalismanDeduct());
						TouchDestroy = (touchdestroy)hit.transform.gameObject.GetComponent("touchdestroy");
						StartCoroutine(TouchDestroy.DamageBoss());
					}
					if (hit.collider.name == "bullet")
					{
						StartCoroutine(playerstats.TalismanDeduct());
						TouchDestroy = (touchdestroy)hit.transform.gameObject.GetComponent("touchdestroy");
						StartCoroutine(TouchDestroy.DamageBullet());
					}
					if (hit.collider.name == "BulletMiss")
					{
						StartCoroutine(playerstats.TalismanDeduct());
						PointScript.NoBonus();
						// A depth of 15 places the miss effect 15 units in front of this object's
						// camera, under the click point.
						UnityEngine.Vector3 MissBulletPos = camera.ScreenToWorldPoint(new UnityEngine.Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, 15f));
						UnityEngine.AudioSource.PlayClipAtPoint(gunsound, transform.position);
						misseff = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(miss, MissBulletPos, UnityEngine.Quaternion.identity);
						misseff.SetActive(true);
					}
					if (hit.collider.name == "BossMiss")
					{
						StartCoroutine(playerstats.TalismanDeduct());
						// BossMiss damages the object named Boss, not the collider that was hit.
						TouchDestroy = (touchdestroy)UnityEngine.GameObject.Find("Boss").GetComponent("touchdestroy");
						StartCoroutine(TouchDestroy.DamageBossNoAnimation());
					}
				}
				// This check sits outside the GotTalisman block and does not reset hitlimit.
				if (hit.collider.name == "BonusItem")
				{
					TouchDestroy = (touchdestroy)hit.transform.gameObject.GetComponent("touchdestroy");
					StartCoroutine(TouchDestroy.DamageBonusItem());
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
