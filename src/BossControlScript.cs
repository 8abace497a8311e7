/*
 * Runs a boss through a repeating cycle of attack phases by counting calls to
 * PhaseIndicatorCalculation. Each count starts the matching attack coroutine on the BossScript
 * found on Phase01Trigger. Start clears the counter and starts the pre-attack, and for a final
 * boss it starts a timer that sets BossSuperCurse. While that flag is set, each phase starts the
 * special attack instead. At NumberOfPhases+1, PhaseReset clears the counter and the flag and
 * restarts the cycle.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BossControlScript : MonoBehaviour {

	BossScript bossscript01;

	public int PhaseIndicator;
	public float TimeDelayPhase01 = 0;
	public GameObject Phase01Trigger;
	public bool BossAlive = true;

	public int PhaseShoot01 = 1;
	public int PhaseShoot02 = 2;
	public int PhaseShoot03 = 3;
	public int PhaseSummon01 = 4;
	public int PhaseSummon02 = 5;

	public int curseTime = 5;
	public bool BossSuperCurse = false;

	public int NumberOfPhases = 6;

	public bool FinalBoss;

	void Start () {
		PhaseIndicator = 0;
		// Phase01Trigger must carry a BossScript, or bossscript01 is null and the next line
		// throws.
		bossscript01 = Phase01Trigger.GetComponent("BossScript") as BossScript;
		StartCoroutine(bossscript01.PreBossattack());
		if (FinalBoss)
			StartCoroutine(Berserk());
	}
	
	// Update is called once per frame
	void Update () {
	}

	public IEnumerator Berserk(){
		// curseTime is in seconds, so with the default of 5 the curse turns on five seconds after
		// Start.
		yield return new WaitForSeconds (curseTime);
		Debug.Log ("10sec cd");
		Debug.Log ("5sec cd");
		this.BossSuperCurse = true;
		Debug.Log ("We are in a halt here");
	}

	public void PhaseIndicatorCalculation(){
		if(this.BossAlive){
			// Each call advances one step. With the defaults, values 1 to 5 start attacks, 6
			// matches nothing, and 7 resets.
			PhaseIndicator = PhaseIndicator + 1;
			if(PhaseIndicator == PhaseShoot01){
				Debug.Log("Phase01");
				if(BossSuperCurse)
				{
					StartCoroutine(bossscript01.BossSpecialAttack());
					return;
				}
				else
				{
					StartCoroutine(Phase01());
				}
			}
			if(PhaseIndicator == PhaseShoot02){
				Debug.Log("Phase02");
				if(BossSuperCurse)
				{
					StartCoroutine(bossscript01.BossSpecialAttack());
					return;
				}
				else
				{
					StartCoroutine(Phase02());
				}
			}
			if(PhaseIndicator == PhaseShoot03){
				Debug.Log("Phase03");
				if(BossSuperCurse)
				{
					StartCoroutine(bossscript01.BossSpecialAttack());
					return;
				}
				else
				{
					StartCoroutine(Phase03());
				}
			}
			if(PhaseIndicator == PhaseSummon01){
				Debug.Log("Phase04");
				if(BossSuperCurse)
				{
					StartCoroutine(bossscript01.BossSpecialAttack());
					return;
				}
				else
				{
					StartCoroutine(Phase04());
					Debug.Log("Phase04continue");
				}
			}
			if(PhaseIndicator == PhaseSummon02){
				Debug.Log("Phase05");
				if(BossSuperCurse)
				{
					StartCoroutine(bossscript01.BossSpecialAttack());
					return;
				}
				else
				{
					StartCoroutine(Phase05());
					Debug.Log("Phase05 continue");
				}
			}
			if(PhaseIndicator == NumberOfPhases+1 ){
				Debug.Log("Phase06 back to Phase01");
				StartCoroutine(PhaseReset());
			}
		}
	}

	public IEnumerator PhaseReset(){
		Debug.Log ("BossReseted");
		yield return new WaitForSeconds(0.1f);
		// Berserk is started only in Start, so once the curse is cleared here it stays off in
		// later cycles.
		PhaseIndicator = 0;
		bossscript01.bossphase01 = true;
		BossSuperCurse = false;
		// Calling again right away moves the counter back to 1, so the first phase starts.
		PhaseIndicatorCalculation ();
	}

	public IEnumerator Phase01(){
		yield return new WaitForSeconds(0.1f);
		// BossAlive is checked after the 0.1 s wait, so a death during that wait cancels the
		// attack.
		if (this.BossAlive)
			StartCoroutine(bossscript01.Bossattack01());
	}
	
	public IEnumerator Phase02(){
		yield return new WaitForSeconds(0.1f);
		if (this.BossAlive)
			StartCoroutine(bossscript01.Bossattack02());
	}

	public IEnumerator Phase03(){
		yield return new WaitForSeconds(0.1f);
		if (this.BossAlive)
			StartCoroutine(bossscript01.Bossattack03());
	}

	public IEnumerator Phase04(){
		yield return new WaitForSeconds(0.1f);
		if (this.BossAlive)
			StartCoroutine(bossscript01.Bossattack04());
	}

	public IEnumerator Phase05(){
		yield return new WaitForSeconds(0.1f);
		if (this.BossAlive)
			StartCoroutine(bossscript01.Bossattack05());
	}

	public void PhaseDeath(){
		// Only blocks further phase steps; coroutines already started keep running.
		BossAlive = false;
		Debug.Log ("bossdie");
	}
}
