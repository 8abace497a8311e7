using System;
using System.Collections;
using UnityEngine;
/// <summary>
/// Drives a boss fight through coroutines for spawning, projectile attacks, zombie summons, melee
/// and a final attack. Each attack raises the shield and then opens a vulnerable window. Update
/// then ends that window in one of two ways: by exposure timeout through GoNextPhase, or by a super
/// hit through BossHitBySuper and GoNextPhaseSuper.
/// </summary>
[Serializable]
public class BossScript : MonoBehaviour
{
	/// <summary>
	/// Seconds PreBossattack keeps ObjectTarget hidden before the spawn animation, sound and shield
	/// start.
	/// </summary>
	public float TimeBeforeAttack = 1f;

	public float DelaySummon = 0.7f;

	public float DelayShooting = 0.7f;

	/// <summary>
	/// Every attack coroutine and GoNextPhase set this to true. GoNextPhaseSuper asks
	/// BossControlScript to recalculate the phase only while it is true, then clears it. A second
	/// super-driven advance therefore recalculates only after an attack or GoNextPhase has set it
	/// again.
	/// </summary>
	public bool bossphase01 = true;

	public GameObject ObjectTarget;

	/// <summary>
	/// Its collider is turned on only when an attack finishes and the shield drops. Every attack
	/// start and both phase-advance methods turn it off again.
	/// </summary>
	public GameObject SuperDetection;

	public GameObject BossShield;

	public GameObject BosscontrolSet;

	public GameObject BossmissSet;

	public GameObject BossunhideSet;

	public GameObject SummonEffSet01;

	public GameObject SummonEffSet02;

	public GameObject SummonEffSet03;

	public GameObject BossSummonSet01;

	public GameObject BossSummonSet02;

	public GameObject BossSummonSet03;

	/// <summary>
	/// Clip names on ObjectTarget's Animation component. They are also used as indexer keys to read
	/// clip lengths for waits, so each named clip must exist on that component.
	/// </summary>
	public string BossIdle;

	public string BossPrepare;

	public string BossSummon;

	public string BossMelee;

	/// <summary>
	/// Gate for Bossattack04 and Bossattack05. When false, those coroutines only zero the two
	/// timers and end, leaving shield and detection as they were and starting no exposure timer.
	/// </summary>
	public bool allowsummon;

	/// <summary>
	/// Indexed with the integer Random.Range(0, Length), whose upper bound is exclusive, so any
	/// element can be picked. An empty array makes the index invalid.
	/// </summary>
	public GameObject[] zombiePrefab;

	public GameObject[] shootingPrefab;

	public GameObject[] shootingPrefab2;

	public GameObject[] shootingPrefab3;

	public bool EnableMiniBoss;

	public AudioClip bossspawn;

	public AudioClip bossshoot;

	public AudioClip bossshield;

	public AudioClip bosscurseaudio;

	[NonSerialized]
	public static bool gethitbypower = true;

	public bool hitbysuper = true;

	/// <summary>
	/// Timer grows in Update only while this is set. Attacks set it at the end of their sequence,
	/// and super hits and GoNextPhaseSuper clear it.
	/// </summary>
	public bool timerstart;

	public float Timer;

	/// <summary>
	/// Seconds a super hit of type 1 must run before the phase advances. It is read once in Start
	/// from the AnimationTime of the SuperpowerDamage on "Robot"; the next two fields come from
	/// "Robot2" and "Robot3".
	/// </summary>
	private float weapon01time;

	private float weapon02time;

	private float weapon03time;

	/// <summary>
	/// Length of the vulnerable window in seconds. At 60 frames per second the default of 10 takes
	/// about 600 Update calls of Timer growth before GoNextPhase runs.
	/// </summary>
	public float ExposeTime = 10f;

	public bool SuperTimer01Start;

	public bool SuperTimer02Start;

	public bool SuperTimer03Start;

	/// <summary>
	/// One accumulator shared by all three SuperTimerNNStart flags; only the flag that is set
	/// chooses which weapon time it is compared to. BossHitBySuper does not zero it, but every
	/// attack start and both phase-advance methods do.
	/// </summary>
	public float SuperTimer;

	public AudioClip camerahit;

	public bool AttackMelee;

	public bool AttackSummon = true;

	/// <summary>
	/// Amount passed to HealthStats.Deductlife when a real melee strike lands in Bossattack04 or
	/// Bossattack05.
	/// </summary>
	public int AttackMeleeValue = 1000;

	/// <summary>
	/// Inside the AttackMelee branch of Bossattack04 and Bossattack05, true deals melee damage and
	/// false fires one projectile from shootingPrefab instead.
	/// </summary>
	public bool enableAttackMelee;

	/// <summary>
	/// Fraction of the BossMelee clip length to wait before damage is applied. For example, a 2 s
	/// clip times 0.75 gives a 1.5 s wait.
	/// </summary>
	public float ClawEffectDelay = 0.75f;

	private bool bossstart = true;

	private GameObject currentEnemy;

	private GameObject currentEnemy2;

	private GameObject currentEnemy3;

	private HealthStats healthstats;

	private BossControlScript bosscontrolscript;

	private FindParentScript findparentscript;

	private InGameChat ingamechat;

	private StoreData storedata;

	private TransDoorScript transdoorscript;

	private touchdestroy TouchDestroy;

	/// <summary>
	/// GameObject.Find returns only active objects, so "Robot", "Robot2", "Robot3" and "TaoMaster"
	/// must be active in the scene when Start runs, or the member access fails.
	/// </summary>
	public virtual void Start()
	{
		weapon01time = (UnityEngine.GameObject.Find("Robot").GetComponent("SuperpowerDamage") as SuperpowerDamage).AnimationTime;
		weapon02time = (UnityEngine.GameObject.Find("Robot2").GetComponent("SuperpowerDamage") as SuperpowerDamage).AnimationTime;
		weapon03time = (UnityEngine.GameObject.Find("Robot3").GetComponent("SuperpowerDamage") as SuperpowerDamage).AnimationTime;
		TouchDestroy = UnityEngine.GameObject.Find("TaoMaster").GetComponent("touchdestroy") as touchdestroy;
	}

	/// <summary>
	/// Exposure timeout is checked before the super timers, so a frame where both conditions
	/// complete runs GoNextPhase first and GoNextPhaseSuper after it.
	/// </summary>
	public virtual void Update()
	{
		if (timerstart)
		{
			Timer += UnityEngine.Time.deltaTime;
		}
		// This runs every frame whether or not timerstart is set. Because Timer only grows while
		// the timer runs, and is zeroed here, it fires once per exposure window.
		if (!(Timer < ExposeTime))
		{
			Timer = 0f;
			timerstart = false;
			GoNextPhase();
			UnityEngine.Debug.Log("ExposeTime over");
		}
		// Example: if weapon01time is 2.5 and SuperTimer starts at 0, the branch fires on the
		// first frame where the accumulated delta time reaches 2.5. GoNextPhaseSuper then zeroes
		// the timer and all three flags.
		if (SuperTimer01Start)
		{
			SuperTimer += UnityEngine.Time.deltaTime;
			if (!(SuperTimer < weapon01time))
			{
				SuperTimer01Start = false;
				GoNextPhaseSuper();
				UnityEngine.Debug.Log("super 01 start NEXTPHASE");
			}
		}
		if (SuperTimer02Start)
		{
			SuperTimer += UnityEngine.Time.deltaTime;
			if (!(SuperTimer < weapon02time))
			{
				SuperTimer02Start = false;
				GoNextPhaseSuper();
				UnityEngine.Debug.Log("super 02 start NEXTPHASE");
			}
		}
		if (SuperTimer03Start)
		{
			SuperTimer += UnityEngine.Time.deltaTime;
			if (!(SuperTimer < weapon03time))
			{
				SuperTimer03Start = false;
				GoNextPhaseSuper();
				UnityEngine.Debug.Log("super 03 start NEXTPHASE");
			}
		}
	}

	/// <summary>
	/// Spawn sequence, meant to run as a coroutine. Besides opening the health display door, it
	/// caches bosscontrolscript, which BossSpecialAttack later relies on.
	/// </summary>
	public virtual IEnumerator PreBossattack()
	{
		ObjectTarget.SetActive(false);
		yield return new WaitForSeconds(TimeBeforeAttack);
		// A mini boss skips the stage music lookup on "Main Camera".
		if (!EnableMiniBoss)
		{
			findparentscript = (UnityEngine.GameObject.Find("Main Camera").GetComponent("FindParentScript") as FindParentScript);
			StartCoroutine_Auto(findparentscript.BossStageMusic());
		}
		ObjectTarget.SetActive(true);
		ObjectTarget.animation.Play("spawn");
		AudioSource.PlayClipAtPoint(bossspawn, transform.position);
		// During the spawn animation the boss cannot be hit by a super, and BossmissSet's collider
		// is switched on.
		SuperDetection.collider.enabled = false;
		BossShield.SetActive(true);
		BossmissSet.collider.enabled = true;
		// Waits exactly the spawn clip's length so the door and phase indicator update after the
		// boss finishes appearing.
		yield return new WaitForSeconds(ObjectTarget.animation["spawn"].length);
		transdoorscript = (UnityEngine.GameObject.Find("BossHealthDropDown").GetComponent("TransDoorScript") as TransDoorScript);
		transdoorscript.OpenDoor();
		bosscontrolscript = (BosscontrolSet.GetComponent("BossControlScript") as BossControlScript);
		bosscontrolscript.PhaseIndicatorCalculation();
	}

	/// <summary>
	/// Shielded projectile attack: the prepare animation plays, then one random shootingPrefab
	/// projectile is spawned (two with AttackMelee), and then the boss drops its shield and starts
	/// the exposure countdown.
	/// </summary>
	public virtual IEnumerator Bossattack01()
	{
		// Zeroing both timers keeps leftover time from the previous window from shortening the
		// next one.
		SuperTimer = 0f;
		Timer = 0f;
		SuperDetection.collider.enabled = false;
		BossShield.SetActive(true);
		yield return new WaitForSeconds(0.25f);
		AudioSource.PlayClipAtPoint(bossshield, transform.position);
		ObjectTarget.animation.Play(BossPrepare);
		yield return new WaitForSeconds(ObjectTarget.animation[BossPrepare].length);
		// CrossFadeQueued waits for the prepare clip to end before blending to idle, so the boss
		// does not freeze on the last prepare frame.
		ObjectTarget.animation.CrossFadeQueued(BossIdle);
		// Projectiles are parented under "garbagecollector", so that object must exist and be
		// active.
		currentEnemy = ((GameObject)UnityEngine.Object.Instantiate(shootingPrefab[UnityEngine.Random.Range(0, shootingPrefab.Length)], BossunhideSet.transform.position, BossunhideSet.transform.rotation));
		currentEnemy.transform.parent = UnityEngine.GameObject.Find("garbagecollector").transform;
		currentEnemy.SetActive(true);
		// GetComponentInChildren also searches the root object, so the prefab needs an Animation
		// with a "projectile" clip somewhere in its hierarchy.
		Animation shootbox = ((Animation)currentEnemy.GetComponentInChildren(typeof(Animation)));
		shootbox.animation.Play("projectile");
		// The second projectile follows 0.75 s after the first, which delays the shield drop by
		// the same amount.
		if (AttackMelee)
		{
			yield return new WaitForSeconds(0.75f);
			currentEnemy2 = ((GameObject)UnityEngine.Object.Instantiate(shootingPrefab[UnityEngine.Random.Range(0, shootingPrefab.Length)], BossunhideSet.transform.position, BossunhideSet.transform.rotation));
			currentEnemy2.transform.parent = UnityEngine.GameObject.Find("garbagecollector").transform;
			currentEnemy2.SetActive(true);
			Animation shootbox2 = ((Animation)currentEnemy2.GetComponentInChildren(typeof(Animation)));
			shootbox2.animation.Play("projectile");
		}
		UnityEngine.Debug.Log("phase01 going to end");
		AudioSource.PlayClipAtPoint(bossshoot, transform.position);
		yield return new WaitForSeconds(0.25f);
		SuperDetection.collider.enabled = true;
		BossShield.SetActive(false);
		// From here Update counts toward ExposeTime. If no super hit arrives within ExposeTime
		// seconds, GoNextPhase raises the shield again.
		timerstart = true;
		bossphase01 = true;
		UnityEngine.Debug.Log("phase01 Ended");
	}

	/// <summary>
	/// Same flow as Bossattack01, but the first projectile comes from shootingPrefab2 while the
	/// optional second still comes from shootingPrefab.
	/// </summary>
	public virtual IEnumerator Bossattack02()
	{
		SuperTimer = 0f;
		Timer = 0f;
		SuperDetection.collider.enabled = false;
		BossShield.SetActive(true);
		yield return new WaitForSeconds(0.25f);
		AudioSource.PlayClipAtPoint(bossshield, transform.position);
		ObjectTarget.animation.Play(BossPrepare);
		yield return new WaitForSeconds(ObjectTarget.animation[BossPrepare].length);
		ObjectTarget.animation.CrossFadeQueued(BossIdle);
		currentEnemy = ((GameObject)UnityEngine.Object.Instantiate(shootingPrefab2[UnityEngine.Random.Range(0, shootingPrefab2.Length)], BossunhideSet.transform.position, BossunhideSet.transform.rotation));
		currentEnemy.transform.parent = UnityEngine.GameObject.Find("garbagecollector").transform;
		currentEnemy.SetActive(true);
		Animation shootbox = ((Animation)currentEnemy.GetComponentInChildren(typeof(Animation)));
		shootbox.animation.Play("projectile");
		if (AttackMelee)
		{
			yield return new WaitForSeconds(0.75f);
			currentEnemy2 = ((GameObject)UnityEngine.Object.Instantiate(shootingPrefab[UnityEngine.Random.Range(0, shootingPrefab.Length)], BossunhideSet.transform.position, BossunhideSet.transform.rotation));
			currentEnemy2.transform.parent = UnityEngine.GameObject.Find("garbagecollector").transform;
			currentEnemy2.SetActive(true);
			Animation shootbox2 = ((Animation)currentEnemy2.GetComponentInChildren(typeof(Animation)));
			shootbox2.animation.Play("projectile");
		}
		UnityEngine.Debug.Log("phase02 going to end");
		AudioSource.PlayClipAtPoint(bossshoot, transform.position);
		yield return new WaitForSeconds(0.25f);
		SuperDetection.collider.enabled = true;
		BossShield.SetActive(false);
		timerstart = true;
		bossphase01 = true;
		UnityEngine.Debug.Log("phase02 Ended");
	}

	/// <summary>
	/// Same flow as Bossattack01, but the first projectile comes from shootingPrefab3 and the
	/// optional second from shootingPrefab.
	/// </summary>
	public virtual IEnumerator Bossattack03()
	{
		SuperTimer = 0f;
		Timer = 0f;
		SuperDetection.collider.enabled = false;
		BossShield.SetActive(true);
		yield return new WaitForSeconds(0.25f);
		AudioSource.PlayClipAtPoint(bossshield, transform.position);
		ObjectTarget.animation.Play(BossPrepare);
		yield return new WaitForSeconds(ObjectTarget.animation[BossPrepare].length);
		ObjectTarget.animation.CrossFadeQueued(BossIdle);
		currentEnemy = ((GameObject)UnityEngine.Object.Instantiate(shootingPrefab3[UnityEngine.Random.Range(0, shootingPrefab3.Length)], BossunhideSet.transform.position, BossunhideSet.transform.rotation));
		currentEnemy.transform.parent = UnityEngine.GameObject.Find("garbagecollector").transform;
		currentEnemy.SetActive(true);
		Animation shootbox = ((Animation)currentEnemy.GetComponentInChildren(typeof(Animation)));
		shootbox.animation.Play("projectile");
		if (AttackMelee)
		{
			yield return new WaitForSeconds(0.75f);
			currentEnemy2 = ((GameObject)UnityEngine.Object.Instantiate(shootingPrefab[UnityEngine.Random.Range(0, shootingPrefab.Length)], BossunhideSet.transform.position, BossunhideSet.transform.rotation));
			currentEnemy2.transform.parent = UnityEngine.GameObject.Find("garbagecollector").transform;
			currentEnemy2.SetActive(true);
			Animation shootbox2 = ((Animation)currentEnemy2.GetComponentInChildren(typeof(Animation)));
			shootbox2.animation.Play("projectile");
		}
		UnityEngine.Debug.Log("phase03 going to end");
		AudioSource.PlayClipAtPoint(bossshoot, transform.position);
		yield return new WaitForSeconds(0.25f);
		SuperDetection.collider.enabled = true;
		BossShield.SetActive(false);
		timerstart = true;
		bossphase01 = true;
		UnityEngine.Debug.Log("phase03 Ended");
	}

	/// <summary>
	/// Summon attack: three random zombies appear at the three summon points after the summon clip,
	/// with 0.2 s, 0.1 s and 0.2 s pauses. An optional melee strike or projectile follows, then the
	/// vulnerable window opens.
	/// </summary>
	public virtual IEnumerator Bossattack04()
	{
		Timer = 0f;
		SuperTimer = 0f;
		if (allowsummon)
		{
			// Stopping all clips first keeps a queued idle crossfade from an earlier attack from
			// overriding the summon clip.
			ObjectTarget.animation.Stop();
			SuperDetection.collider.enabled = false;
			BossShield.SetActive(true);
			yield return new WaitForSeconds(0.25f);
			AudioSource.PlayClipAtPoint(bossshield, transform.position);
			if (AttackSummon)
			{
				ObjectTarget.animation.Play(BossSummon);
				yield return new WaitForSeconds(ObjectTarget.animation[BossSummon].length);
				UnityEngine.Debug.Log("I Wait So Long!");
				ObjectTarget.animation.CrossFadeQueued(BossIdle);
				yield return new WaitForSeconds(0.2f);
				SummonEffSet01.animation.Play("Boom");
				// Each zombie prefab must carry a touchdestroy component, since the result of the
				// cast is used without a check. SummonByBoss marks the zombie as boss-spawned for
				// that component.
				currentEnemy = ((GameObject)UnityEngine.Object.Instantiate(zombiePrefab[UnityEngine.Random.Range(0, zombiePrefab.Length)], BossSummonSet01.transform.position, BossSummonSet01.transform.rotation));
				currentEnemy.SetActive(true);
				currentEnemy.transform.name = "zombie";
				currentEnemy.transform.parent = UnityEngine.GameObject.Find("garbagecollector").transform;
				(currentEnemy.GetComponent("touchdestroy") as touchdestroy).SummonByBoss = true;
				yield return new WaitForSeconds(0.1f);
				SummonEffSet02.animation.Play("Boom");
				currentEnemy2 = ((GameObject)UnityEngine.Object.Instantiate(zombiePrefab[UnityEngine.Random.Range(0, zombiePrefab.Length)], BossSummonSet02.transform.position, BossSummonSet02.transform.rotation));
				currentEnemy2.SetActive(true);
				currentEnemy2.transform.name = "zombie";
				currentEnemy2.transform.parent = UnityEngine.GameObject.Find("garbagecollector").transform;
				(currentEnemy2.GetComponent("touchdestroy") as touchdestroy).SummonByBoss = true;
				yield return new WaitForSeconds(0.2f);
				SummonEffSet03.animation.Play("Boom");
				currentEnemy3 = ((GameObject)UnityEngine.Object.Instantiate(zombiePrefab[UnityEngine.Random.Range(0, zombiePrefab.Length)], BossSummonSet03.transform.position, BossSummonSet03.transform.rotation));
				currentEnemy3.SetActive(true);
				currentEnemy3.transform.name = "zombie";
				currentEnemy3.transform.parent = UnityEngine.GameObject.Find("garbagecollector").transform;
				(currentEnemy3.GetComponent("touchdestroy") as touchdestroy).SummonByBoss = true;
				UnityEngine.Debug.Log("SUMMONING ZOMBIES");
			}
			// With AttackSummon and AttackMelee both set, the summon and then the melee or
			// projectile run in sequence before the shield drops.
			if (AttackMelee)
			{
				if (enableAttackMelee)
				{
					ObjectTarget.animation.Play(BossMelee);
					yield return new WaitForSeconds(ObjectTarget.animation[BossMelee].length * ClawEffectDelay);
					ObjectTarget.animation.CrossFadeQueued(BossIdle);
					AudioSource.PlayClipAtPoint(camerahit, transform.position);
					// "CameraHitEffects", "shaker" and "Health" are looked up by name at strike
					// time and must be active then.
					UnityEngine.GameObject.Find("CameraHitEffects").animation.Play("Boom");
					UnityEngine.GameObject.Find("shaker").animation.CrossFadeQueued("shake");
					healthstats = (UnityEngine.GameObject.Find("Health").GetComponent("HealthStats") as HealthStats);
					healthstats.Deductlife(AttackMeleeValue);
					UnityEngine.Debug.Log("melee attack launched");
				}
				// A projectile replaces the claw strike when melee damage is disabled.
				if (!enableAttackMelee)
				{
					UnityEngine.Debug.Log("Playing false AttackMelee");
					ObjectTarget.animation.Play(BossPrepare);
					yield return new WaitForSeconds(ObjectTarget.animation[BossPrepare].length);
					ObjectTarget.animation.CrossFadeQueued(BossIdle);
					currentEnemy2 = ((GameObject)UnityEngine.Object.Instantiate(shootingPrefab[UnityEngine.Random.Range(0, shootingPrefab.Length)], BossunhideSet.transform.position, BossunhideSet.transform.rotation));
					currentEnemy2.transform.parent = UnityEngine.GameObject.Find("garbagecollector").transform;
					currentEnemy2.SetActive(true);
					Animation shootbox2 = ((Animation)currentEnemy2.GetComponentInChildren(typeof(Animation)));
					shootbox2.animation.Play("projectile");
				}
			}
			// This runs only inside the allowsummon branch, so a skipped summon leaves the boss
			// without an exposure window.
			SuperDetection.collider.enabled = true;
			BossShield.SetActive(false);
			timerstart = true;
			bossphase01 = true;
			yield break;
		}
	}

	/// <summary>
	/// Same structure as Bossattack04. The differences: no 0.2 s pause after the summon clip, a 0.3
	/// s gap between the first two zombies, no summon log, and the fallback log written after the
	/// prepare wait.
	/// </summary>
	public virtual IEnumerator Bossattack05()
	{
		Timer = 0f;
		SuperTimer = 0f;
		if (allowsummon)
		{
			ObjectTarget.animation.Stop();
			SuperDetection.collider.enabled = false;
			BossShield.SetActive(true);
			yield return new WaitForSeconds(0.25f);
			AudioSource.PlayClipAtPoint(bossshield, transform.position);
			if (AttackSummon)
			{
				ObjectTarget.animation.Play(BossSummon);
				yield return new WaitForSeconds(ObjectTarget.animation[BossSummon].length);
				ObjectTarget.animation.CrossFadeQueued(BossIdle);
				SummonEffSet01.animation.Play("Boom");
				currentEnemy = ((GameObject)UnityEngine.Object.Instantiate(zombiePrefab[UnityEngine.Random.Range(0, zombiePrefab.Length)], BossSummonSet01.transform.position, BossSummonSet01.transform.rotation));
				currentEnemy.SetActive(true);
				currentEnemy.transform.name = "zombie";
				currentEnemy.transform.parent = UnityEngine.GameObject.Find("garbagecollector").transform;
				(currentEnemy.GetComponent("touchdestroy") as touchdestroy).SummonByBoss = true;
				yield return new WaitForSeconds(0.3f);
				SummonEffSet02.animation.Play("Boom");
				currentEnemy2 = ((GameObject)UnityEngine.Object.Instantiate(zombiePrefab[UnityEngine.Random.Range(0, zombiePrefab.Length)], BossSummonSet02.transform.position, BossSummonSet02.transform.rotation));
				currentEnemy2.SetActive(true);
				currentEnemy2.transform.name = "zombie";
				currentEnemy2.transform.parent = UnityEngine.GameObject.Find("garbagecollector").transform;
				(currentEnemy2.GetComponent("touchdestroy") as touchdestroy).SummonByBoss = true;
				yield return new WaitForSeconds(0.2f);
				SummonEffSet03.animation.Play("Boom");
				currentEnemy3 = ((GameObject)UnityEngine.Object.Instantiate(zombiePrefab[UnityEngine.Random.Range(0, zombiePrefab.Length)], BossSummonSet03.transform.position, BossSummonSet03.transform.rotation));
				currentEnemy3.SetActive(true);
				currentEnemy3.transform.name = "zombie";
				currentEnemy3.transform.parent = UnityEngine.GameObject.Find("garbagecollector").transform;
				(currentEnemy3.GetComponent("touchdestroy") as touchdestroy).SummonByBoss = true;
			}
			if (AttackMelee)
			{
				if (enableAttackMelee)
				{
					ObjectTarget.animation.Play(BossMelee);
					yield return new WaitForSeconds(ObjectTarget.animation[BossMelee].length * ClawEffectDelay);
					ObjectTarget.animation.CrossFadeQueued(BossIdle);
					AudioSource.PlayClipAtPoint(camerahit, transform.position);
					UnityEngine.GameObject.Find("CameraHitEffects").animation.Play("Boom");
					UnityEngine.GameObject.Find("shaker").animation.CrossFadeQueued("shake");
					healthstats = (UnityEngine.GameObject.Find("Health").GetComponent("HealthStats") as HealthStats);
					healthstats.Deductlife(AttackMeleeValue);
					UnityEngine.Debug.Log("melee attack launched");
				}
				if (!enableAttackMelee)
				{
					ObjectTarget.animation.Play(BossPrepare);
					yield return new WaitForSeconds(ObjectTarget.animation[BossPrepare].length);
					UnityEngine.Debug.Log("Playing false AttackMelee");
					ObjectTarget.animation.CrossFadeQueued(BossIdle);
					currentEnemy2 = ((GameObject)UnityEngine.Object.Instantiate(shootingPrefab[UnityEngine.Random.Range(0, shootingPrefab.Length)], BossunhideSet.transform.position, BossunhideSet.transform.rotation));
					currentEnemy2.transform.parent = UnityEngine.GameObject.Find("garbagecollector").transform;
					currentEnemy2.SetActive(true);
					Animation shootbox2 = ((Animation)currentEnemy2.GetComponentInChildren(typeof(Animation)));
					shootbox2.animation.Play("projectile");
				}
			}
			SuperDetection.collider.enabled = true;
			BossShield.SetActive(false);
			timerstart = true;
			bossphase01 = true;
			yield break;
		}
	}

	/// <summary>
	/// Final attack. With the shield up and animations stopped, it plays "finalAttack", points the
	/// ending chat page, writes "unlocked" into slot 0 and saves. After 5.5 s it resets phases
	/// through bosscontrolscript, which must already be cached by PreBossattack or a phase-advance
	/// method.
	/// </summary>
	public virtual IEnumerator BossSpecialAttack()
	{
		yield return new WaitForSeconds(0.25f);
		SuperDetection.collider.enabled = false;
		BossShield.SetActive(true);
		yield return new WaitForSeconds(0.25f);
		ObjectTarget.animation.Stop();
		yield return new WaitForSeconds(0.5f);
		UnityEngine.Debug.Log("I am SUPER boss!");
		ObjectTarget.animation.Play("finalAttack");
		AudioSource.PlayClipAtPoint(bosscurseaudio, transform.position);
		ingamechat = (UnityEngine.GameObject.Find("GameChatEnd").GetComponent("InGameChat") as InGameChat);
		ingamechat.pagename = "PlayPageEnding01";
		storedata = (UnityEngine.GameObject.Find("xmlstorage").GetComponent("StoreData") as StoreData);
		storedata.slot[0] = "unlocked";
		storedata.Save();
		yield return new WaitForSeconds(5.5f);
		StartCoroutine_Auto(bosscontrolscript.PhaseReset());
	}

	/// <summary>
	/// Exposure timeout path: the shield goes back up and detection turns off. The super flags are
	/// left untouched; only SuperTimer is zeroed.
	/// </summary>
	public virtual void GoNextPhase()
	{
		SuperTimer = 0f;
		SuperDetection.collider.enabled = false;
		BossShield.SetActive(true);
		// Because the flag is set just before the test, the phase indicator is recalculated on
		// every call.
		bossphase01 = true;
		if (bossphase01)
		{
			bosscontrolscript = (BosscontrolSet.GetComponent("BossControlScript") as BossControlScript);
			bosscontrolscript.PhaseIndicatorCalculation();
		}
		UnityEngine.Debug.Log("GoNextPhase");
	}

	/// <summary>
	/// Super-hit path: all three super flags, both timers and the exposure run are cleared.
	/// Detection is turned off and the shield object deactivated.
	/// </summary>
	public virtual void GoNextPhaseSuper()
	{
		SuperTimer01Start = false;
		SuperTimer02Start = false;
		SuperTimer03Start = false;
		Timer = 0f;
		timerstart = false;
		SuperTimer = 0f;
		SuperDetection.collider.enabled = false;
		BossShield.SetActive(false);
		// Only the first advance after bossphase01 was set recalculates the phase. Clearing the
		// flag keeps repeated super completions from counting twice.
		if (bossphase01)
		{
			bosscontrolscript = (BosscontrolSet.GetComponent("BossControlScript") as BossControlScript);
			bosscontrolscript.PhaseIndicatorCalculation();
			bossphase01 = false;
		}
		gethitbypower = true;
		UnityEngine.Debug.Log("GoNextPhaseSuper");
	}

	/// <summary>
	/// A super hit always stops and zeroes the exposure timer. When gethitbypower is true, n of 1,
	/// 2 or 3 starts the matching super timer and stops the other two. Example: n = 2 makes Update
	/// compare SuperTimer to weapon02time. Any other n, or gethitbypower false, only stops the
	/// exposure timer.
	/// </summary>
	public virtual void BossHitBySuper(int n)
	{
		Timer = 0f;
		timerstart = false;
		if (n == 1 && gethitbypower)
		{
			SuperTimer01Start = true;
			SuperTimer02Start = false;
			SuperTimer03Start = false;
			timerstart = false;
		}
		if (n == 2 && gethitbypower)
		{
			SuperTimer01Start = false;
			SuperTimer02Start = true;
			SuperTimer03Start = false;
			timerstart = false;
		}
		if (n == 3 && gethitbypower)
		{
			SuperTimer01Start = false;
			SuperTimer02Start = false;
			SuperTimer03Start = true;
			timerstart = false;
		}
	}

	public virtual void Main()
	{
	}
}
