/*
 * Turns the object toward AimSpot every frame and, with EnableDetectPower set, jitters its local
 * x. On trigger entry it reacts by collider name. In boss-power mode, triggerspot1 makes the
 * sibling touchdestroy component attack the player, and the power, power2, power3 and allclear
 * objects start its DamageBullet. In detect-power mode, each power object starts the matching
 * BossSuperDamage coroutine on BossHealth's HealthStats. The hitonce flags give each power a 0.5 s
 * cooldown.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class AutoFacingFace : MonoBehaviour
{
public GameObject AimSpot;
public bool RenameFunction;
public string triggerspot1="ZombieAttackSpot";

public GameObject BossHealth;
private HealthStats healthstats; 
private touchdestroy Touchdestroy; 

public bool hitonce1=true;
public bool hitonce2=true;
public bool hitonce3=true;

public bool EnableBossPower=false;
public bool EnableDetectPower=false;
public bool EnableAutoFace=true;

public void Start () {
if(RenameFunction)
		gameObject.name = "Boss";

}


public void Update () {
if(EnableAutoFace)
		transform.LookAt(AimSpot.transform.position );
		
		if(EnableDetectPower)
		{
		// PingPong sweeps between 0 and 0.1, e.g. at Time.time 0.15 it gives 0.05; x is replaced
		// by this value, not offset by it.
		float val = Mathf.PingPong(Time.time, 0.1f);
		Vector3 temp= gameObject.transform.localPosition;
			temp.x= val;
		gameObject.transform.localPosition = temp;
		}

}


/////touch detection for power
public IEnumerator OnTriggerEnter (Collider other) {

////for boss hit
	if(EnableBossPower==true)
	{
		// The collider name alone decides the reaction, so renaming a scene object changes which
		// branch fires.
		if(other.gameObject.name==triggerspot1)
			{
			Touchdestroy = gameObject.GetComponent("touchdestroy") as touchdestroy;
			Touchdestroy.BulletAttackPlayer();
			}
		if(other.gameObject.name=="power"&&hitonce1==true)
			{
			// The flag is cleared before the wait, so re-entries by a power object within 0.5 s
			// are ignored; the rest of this call resumes only after the wait.
			hitonce1=false;
			Touchdestroy = gameObject.GetComponent("touchdestroy") as touchdestroy;
			StartCoroutine(Touchdestroy.DamageBullet());
			yield return new WaitForSeconds (0.5f);
			hitonce1=true;
			}
		if(other.gameObject.name=="power2"&&hitonce2==true)
			{
			hitonce2=false;
			Touchdestroy = gameObject.GetComponent("touchdestroy") as touchdestroy;
			StartCoroutine(Touchdestroy.DamageBullet());
			yield return new WaitForSeconds (0.5f);
			hitonce2=true;
			}
		if(other.gameObject.name=="power3"&&hitonce3==true)
			{
			hitonce3=false;
			Touchdestroy = gameObject.GetComponent("touchdestroy") as touchdestroy;
			StartCoroutine(Touchdestroy.DamageBullet());
			yield return new WaitForSeconds (0.5f);
			hitonce3=true;
			}
			
		//final power	
		if(other.gameObject.name=="allclear")
			{
			Touchdestroy = gameObject.GetComponent("touchdestroy") as touchdestroy;
			// allclear has no hitonce guard, so every entry starts another DamageBullet.
			StartCoroutine(Touchdestroy.DamageBullet());
			}
			
			}
///for attacking the boss only
if(EnableDetectPower==true)
	{
		if(other.gameObject.name=="power"&&hitonce1==true)
			{
			hitonce1=false;
			healthstats= BossHealth.GetComponent("HealthStats") as HealthStats;
			StartCoroutine(healthstats.BossSuperDamage01());
			yield return new WaitForSeconds (0.5f);
			hitonce1=true;
			}
		if(other.gameObject.name=="power2"&&hitonce2==true)
			{
			hitonce2=false;
			healthstats= BossHealth.GetComponent("HealthStats") as HealthStats;
			StartCoroutine(healthstats.BossSuperDamage02());
			yield return new WaitForSeconds (0.5f);
			hitonce2=true;
			}
		if(other.gameObject.name=="power3"&&hitonce3==true)
			{
			hitonce3=false;
			healthstats= BossHealth.GetComponent("HealthStats") as HealthStats;
			StartCoroutine(healthstats.BossSuperDamage03());
			yield return new WaitForSeconds (0.5f);
			hitonce3=true;
			}

			}//end detect power
    }
}
