/*
 * Two debug buttons switch the hopping flag on the zombiehop component of this object, and the
 * first one pauses hopping while the AttackScreen animation plays.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CallAnimation : MonoBehaviour
{
	private zombiehop ZombieHop;
	
	void OnGUI()
	{
		if(GUI.Button(new Rect(20,40,80,20), "CallAnimation")) StartCoroutine(BossAttack());
		if(GUI.Button(new Rect(60,40,80,20), "CallAnimation2")) BossAttack2();
	}
	
	void Start()
	{
		ZombieHop = gameObject.GetComponent("zombiehop") as zombiehop;
	}
	
	void Update(){ }
	
	public virtual IEnumerator BossAttack()
	{
		ZombieHop.hopping = false;
		animation.Play("AttackScreen");
		// The wait lasts the clip's full length, so hopping resumes only after AttackScreen ends;
		// pressing again meanwhile starts a second coroutine.
		yield return new WaitForSeconds(animation["AttackScreen"].length);
		ZombieHop.hopping = true;
	}
	
	public virtual void BossAttack2()
	{
		ZombieHop.hopping = true;
	}
}
