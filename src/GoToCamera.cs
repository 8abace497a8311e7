/*
 * Moves a camera through a chain of animation clips, one stage each time a spawn counter hits a
 * configured threshold. AddZombiePoint bumps the counter and starts a MoveNextPoint coroutine.
 * That coroutine compares the count with LimitPoint01 to LimitPoint20 and BackToStart, saves gold
 * through the MoneyStats on the "Gold" object, and turns off the three power buttons while the
 * next clip plays. stopcamera either resets the cycle or halts progress. The cameramove and
 * FinishCycle flags are shared with running coroutines, which check them between waits.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GoToCamera : MonoBehaviour
{
	/// <summary>
	/// Counts AddZombiePoint calls made while cameramove is true; stopcamera resets it to 0 in
	/// unlimited mode.
	/// </summary>
	public int ZombieSpawned;

	/// <summary>
	/// Seconds Start holds the idle clip before playing point01; serialized inspector values
	/// replace the constructor's 2 when the component loads.
	/// </summary>
	public int StartDelay;

	/// <summary>
	/// Once false, AddZombiePoint stops counting and MoveNextPoint exits at its guard checks;
	/// within this class only stopcamera clears it.
	/// </summary>
	public bool cameramove;

	/// <summary>
	/// Selects stopcamera's branch: true loops the route back to point01, false halts the camera
	/// for good.
	/// </summary>
	public bool unlimited_run;

	/// <summary>
	/// Raised for the 5-second reset window in stopcamera; a MoveNextPoint still in its 1-second
	/// pause then exits without saving or animating.
	/// </summary>
	public bool FinishCycle;

	public GameObject SpawnPointPrefab;

	[NonSerialized]
	private static XMLMoneyReader reader;

	/// <summary>
	/// Fetched again from the "Gold" object each time a stage is reached, so a replaced Gold object
	/// is still found.
	/// </summary>
	private MoneyStats moneystats;

	/// <summary>
	/// Spawn count that sends the camera from clip point01 to point02; in general LimitPointN leads
	/// to point(N+1). Example: with LimitPoint01 = 5, the fifth call plays point02. A threshold
	/// left at 0 is not matched by a fresh call, because the counter is already at least 1 when
	/// compared.
	/// </summary>
	public int LimitPoint01;

	public int LimitPoint02;

	public int LimitPoint03;

	public int LimitPoint04;

	public int LimitPoint05;

	public int LimitPoint06;

	public int LimitPoint07;

	public int LimitPoint08;

	public int LimitPoint09;

	public int LimitPoint10;

	public int LimitPoint11;

	public int LimitPoint12;

	public int LimitPoint13;

	public int LimitPoint14;

	public int LimitPoint15;

	public int LimitPoint16;

	public int LimitPoint17;

	public int LimitPoint18;

	public int LimitPoint19;

	public int LimitPoint20;

	/// <summary>
	/// Spawn count that replays point01, returning the camera to the first stage; it is checked
	/// after LimitPoint20.
	/// </summary>
	public int BackToStart;

	/// <summary>
	/// Defaults for a fresh component; saved scene or prefab values override them after
	/// construction.
	/// </summary>
	public GoToCamera()
	{
		StartDelay = 2;
		cameramove = true;
	}

	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so the idle clip plays for StartDelay
	/// seconds before the first stage clip.
	/// </summary>
	public virtual IEnumerator Start()
	{
		animation.Play("idle");
		yield return new WaitForSeconds(StartDelay);
		animation.Play("point01");
	}

	/// <summary>
	/// Each call starts its own coroutine, so several can overlap; each reads ZombieSpawned at the
	/// moment it reaches a comparison.
	/// </summary>
	public virtual void AddZombiePoint()
	{
		if (cameramove)
		{
			ZombieSpawned++;
			StartCoroutine(MoveNextPoint());
		}
	}

	/// <summary>
	/// Finds the buttons by name on every call; if an object or its SpecialShootScript is missing,
	/// the cast result is null and the assignment throws.
	/// </summary>
	public virtual void EnableButton()
	{
		((SpecialShootScript)GameObject.Find("powerbutton01").GetComponent("SpecialShootScript")).poweractivated = true;
		((SpecialShootScript)GameObject.Find("powerbutton02").GetComponent("SpecialShootScript")).poweractivated = true;
		((SpecialShootScript)GameObject.Find("powerbutton03").GetComponent("SpecialShootScript")).poweractivated = true;
	}

	/// <summary>
	/// Blocks all three power buttons for as long as a stage clip plays.
	/// </summary>
	public virtual void DisableButton()
	{
		((SpecialShootScript)GameObject.Find("powerbutton01").GetComponent("SpecialShootScript")).poweractivated = false;
		((SpecialShootScript)GameObject.Find("powerbutton02").GetComponent("SpecialShootScript")).poweractivated = false;
		((SpecialShootScript)GameObject.Find("powerbutton03").GetComponent("SpecialShootScript")).poweractivated = false;
	}

	/// <summary>
	/// Tests every threshold in turn without else, so equal thresholds fire one after another in a
	/// single run. Each matching block waits 1 second, leaves if FinishCycle is set, enables the
	/// buttons and saves gold. It then leaves if cameramove was cleared; otherwise it disables the
	/// buttons for the clip's length and enables them again.
	/// </summary>
	public virtual IEnumerator MoveNextPoint()
	{
		// Catches a coroutine started just before stopcamera cleared the flag.
		if (!cameramove)
		{
			yield break;
		}
		if (ZombieSpawned == LimitPoint01)
		{
			// Gives stopcamera a window to set FinishCycle or clear cameramove before the stage
			// changes.
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			// Enables the buttons before the cameramove check, so a halted run leaves them usable
			// rather than stuck off.
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			// Saves gold ahead of the second flag check, so reaching a threshold saves even when
			// the camera has just been stopped.
			moneystats.SaveGold();
			// Checked again because cameramove may have been cleared during the 1-second wait.
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point02");
			// Waits exactly the clip's length so the buttons return when the move ends; the clip
			// name must exist in the Animation component or the indexer yields null.
			yield return new WaitForSeconds(animation["point02"].length);
			EnableButton();
		}
		// Reached after the previous block's waits, so the counter compared here may have grown
		// meanwhile.
		if (ZombieSpawned == LimitPoint02)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point03");
			yield return new WaitForSeconds(animation["point03"].length);
			EnableButton();
		}
		if (ZombieSpawned == LimitPoint03)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point04");
			yield return new WaitForSeconds(animation["point04"].length);
			EnableButton();
		}
		if (ZombieSpawned == LimitPoint04)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point05");
			yield return new WaitForSeconds(animation["point05"].length);
			EnableButton();
		}
		if (ZombieSpawned == LimitPoint05)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point06");
			yield return new WaitForSeconds(animation["point06"].length);
			EnableButton();
		}
		if (ZombieSpawned == LimitPoint06)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point07");
			yield return new WaitForSeconds(animation["point07"].length);
			EnableButton();
		}
		if (ZombieSpawned == LimitPoint07)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point08");
			yield return new WaitForSeconds(animation["point08"].length);
			EnableButton();
		}
		if (ZombieSpawned == LimitPoint08)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point09");
			yield return new WaitForSeconds(animation["point09"].length);
			EnableButton();
		}
		if (ZombieSpawned == LimitPoint09)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point10");
			yield return new WaitForSeconds(animation["point10"].length);
			EnableButton();
		}
		if (ZombieSpawned == LimitPoint10)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point11");
			yield return new WaitForSeconds(animation["point11"].length);
			EnableButton();
		}
		if (ZombieSpawned == LimitPoint11)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point12");
			yield return new WaitForSeconds(animation["point12"].length);
			EnableButton();
		}
		if (ZombieSpawned == LimitPoint12)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point13");
			yield return new WaitForSeconds(animation["point13"].length);
			EnableButton();
		}
		if (ZombieSpawned == LimitPoint13)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point14");
			yield return new WaitForSeconds(animation["point14"].length);
			EnableButton();
		}
		if (ZombieSpawned == LimitPoint14)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point15");
			yield return new WaitForSeconds(animation["point15"].length);
			EnableButton();
		}
		if (ZombieSpawned == LimitPoint15)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point16");
			yield return new WaitForSeconds(animation["point16"].length);
			EnableButton();
		}
		if (ZombieSpawned == LimitPoint16)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point17");
			yield return new WaitForSeconds(animation["point17"].length);
			EnableButton();
		}
		if (ZombieSpawned == LimitPoint17)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point18");
			yield return new WaitForSeconds(animation["point18"].length);
			EnableButton();
		}
		if (ZombieSpawned == LimitPoint18)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point19");
			yield return new WaitForSeconds(animation["point19"].length);
			EnableButton();
		}
		if (ZombieSpawned == LimitPoint19)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point20");
			yield return new WaitForSeconds(animation["point20"].length);
			EnableButton();
		}
		if (ZombieSpawned == LimitPoint20)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point21");
			yield return new WaitForSeconds(animation["point21"].length);
			EnableButton();
		}
		// The wrap-around step uses the same sequence but replays point01; if BackToStart equals
		// some LimitPoint value, both blocks run in turn.
		if (ZombieSpawned == BackToStart)
		{
			yield return new WaitForSeconds(1);
			if (FinishCycle)
			{
				yield break;
			}
			EnableButton();
			moneystats = (MoneyStats)GameObject.Find("Gold").GetComponent("MoneyStats");
			moneystats.SaveGold();
			if (!cameramove)
			{
				yield break;
			}
			DisableButton();
			animation.Play("point01");
			yield return new WaitForSeconds(animation["point01"].length);
			EnableButton();
		}
	}

	/// <summary>
	/// Must be started as a coroutine for its body to run. In unlimited mode it zeroes the counter
	/// and cross-fades to point01. It holds FinishCycle for 5 seconds so pending stage coroutines
	/// stop, removes the spawner instance and creates a new one from SpawnPointPrefab.
	/// </summary>
	public virtual IEnumerator stopcamera()
	{
		if (unlimited_run)
		{
			ZombieSpawned = 0;
			animation.CrossFade("point01");
			FinishCycle = true;
			// Unity appends "(Clone)" to the names of instantiated copies, so this finds a spawned
			// copy rather than a scene original.
			UnityEngine.Object.Destroy(GameObject.Find("SpawnPoint22(Clone)"));
			yield return new WaitForSeconds(5);
			FinishCycle = false;
			// Runs only after FinishCycle is lowered, so the new spawner's first calls advance
			// stages normally.
			UnityEngine.Object.Instantiate(SpawnPointPrefab);
		}
		else
		{
			// Nothing in this class sets cameramove back to true, so progress stays stopped.
			cameramove = false;
		}
	}

	public virtual void Main()
	{
	}
}
