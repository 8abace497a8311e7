/*
 * Tracks one enemy's hit points and handles everything that happens when it is hit, dies, or
 * reaches the player; the same component also serves bullets, bosses and bonus items through
 * separate entry points. Start caches the player's attack and, one frame later, the damage, crit,
 * element and stop-time values of three helper powers. The damage coroutines (DamageObject,
 * SuperDamage01 to 03, AllClearDamage) share AlienHP, AlienDead, TaoMasterCrit, critagain and
 * extradamage, and each flashes a hit effect and floating damage text for 0.25 s. A lethal hit
 * disables the collider and starts DieAnimation, which ends in TransitionScene paying gold and
 * deactivating the object.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;

[System.Serializable]
public class touchdestroy : MonoBehaviour
{
    /// <summary>
    /// Current hit points. Start copies this into AlienStartHP, so the near-death thresholds are
    /// fractions of the starting value: with 20, taps trigger it at 16 (80%) and powers at 10
    /// (50%).
    /// </summary>
    public int AlienHP = 20;
    public int AlienAttackValue = 10;
    public int BulletAttackValue = 10;
    public int AmountDropMoney = 100;
    public GameObject BossHealth;
    public GameObject effecthit;
    public string effecthitname;
    public string effectdie;
    public string effectdiename;
    public string effectmoney;
    public string effectmoneyname;
    public string effectBibu;
    public string effectBibuname;
    public string zombierenderer;
    public bool TriggerVictory=false;
    public bool BonusMoney;
    public int AmountDropBonus = 100;
    public bool BonusTalisman;
    public int AmountDropTalisman;
    public bool BonusLife;
    public int AmountDropLife;
    public bool EnableBerserk;
    public bool element01;
    public bool element02;
    public bool element03;
    public GameObject ObjectTarget;
    public bool SummonByBoss;
    /// <summary>
    /// Set at the start of DieAnimation; AttackPlayer checks it, so an enemy already playing its
    /// death no longer damages the player.
    /// </summary>
    public bool zombieisdeath=false;
    public AudioClip zombiedie;
    public AudioClip zombiehit;
    public AudioClip camerahit;
    public AudioClip bosshit;
    private Collision collision;
    private int balance;
    private int balance2;
    private int totalbalance;
    private GameObject dummy;
    private float AlienStartHP = 20;
    /// <summary>
    /// Guards every damage path against a second kill; set in the same call that starts
    /// DieAnimation.
    /// </summary>
    private bool AlienDead=false;
    /// <summary>
    /// True while a crit multiplier above 1 is active: tap text then shows "Critical!", and a new
    /// CritBackNormal exits at once instead of starting a second timer.
    /// </summary>
    private bool critagain=false;
    /// <summary>
    /// Only reset to false here; if it is true once the attack clip has finished, AttackAnimation
    /// restarts the attack instead of hitting the player.
    /// </summary>
    public bool cancelzombie;
    private float BossStartHP;
    [System.NonSerialized]
    private static XMLMoneyReader reader;
    private GoToCamera gotocamera;
    private PlayerStats playerstats;
    private SuperpowerDamage superpowerdamage;
    private HealthStats healthstats;
    private BossScript bossscript;
    private MoneyStats moneystats;
    private ACam acam;
    /// <summary>
    /// Kept between calls: if no element flag is set, a power adds whatever element damage was
    /// stored last (0 until one is chosen).
    /// </summary>
    private int extradamage;
	private int TaoMasterAttack;
	/// <summary>
	/// Multiplier on tap damage; 1 means no crit. A power with a crit above 1 replaces it, and
	/// CritBackNormal puts it back to 1 after 3 s.
	/// </summary>
	private int TaoMasterCrit = 1;
	private int Tao01Super;
	private int Tao01Crit = 1;
	private int Tao01Element01;
	private int Tao01Element02;
	private int Tao01Element03;
	private int Tao01StopTime = 0;
	private int Tao02Super;
	private int Tao02Crit = 1;
	private int Tao02Element01;
	private int Tao02Element02;
	private int Tao02Element03;
	private int Tao02StopTime = 0;
	private int Tao03Super;
	private int Tao03Crit = 1;
	private int Tao03Element01;
	private int Tao03Element02;
	private int Tao03Element03;
	private int Tao03StopTime = 0;
        public GameObject GUIDamageText;
        public Vector3 offset = Vector3.up;
 
        private Transform thisTransform;
        private Camera cam;
        /// <summary>
        /// While true, Update lifts the damage text; each damage coroutine sets it and clears it
        /// 0.25 s later.
        /// </summary>
        public bool stopeffect = false; 	
	
	
	// Use this for initialization
	public virtual IEnumerator Start ()
	{
		//==================
		//Damage From player on zombies
		AlienStartHP = AlienHP;
		// The attack is read once, so later changes to PlayerStats.Attack do not affect this
		// enemy; the int cast drops the fraction (7.9 becomes 7).
		var TaoMaster = GameObject.Find("TaoMaster").GetComponent("PlayerStats") as PlayerStats;
		TaoMasterAttack = (int)TaoMaster.Attack;
		thisTransform = transform;
                cam = Camera.main;
 
                if (GUIDamageText != null)
                    GUIDamageText.transform.position = cam.WorldToViewportPoint (thisTransform.position + offset);

		// The three power components are read only after one frame; a power fired before then
		// deals 0 plus element damage and keeps crit 1.
		yield return null;
		var superdamage01 = GameObject.Find("Robot").GetComponent("SuperpowerDamage") as SuperpowerDamage;
		Tao01Super = (int)superdamage01.SuperDamage;
		Tao01Crit = (int)superdamage01.SuperCrit;
		Tao01Element01 = (int)superdamage01.ElementDamage01;
		Tao01Element02 = (int)superdamage01.ElementDamage02;
		Tao01Element03 = (int)superdamage01.ElementDamage03;
		Tao01StopTime = (int)superdamage01.StopTimeDuration;
		
		
		var superdamage02 = GameObject.Find("Robot2").GetComponent("SuperpowerDamage") as SuperpowerDamage;
		Tao02Super = (int)superdamage02.SuperDamage;
		Tao02Crit = (int)superdamage02.SuperCrit;
		Tao02Element01 = (int)superdamage02.ElementDamage01;
		Tao02Element02 = (int)superdamage02.ElementDamage02;
		Tao02Element03 = (int)superdamage02.ElementDamage03;
		Tao02StopTime = (int)superdamage02.StopTimeDuration;
		
		var superdamage03 = GameObject.Find("Robot3").GetComponent("SuperpowerDamage") as SuperpowerDamage;
		Tao03Super = (int)superdamage03.SuperDamage;
		Tao03Crit = (int)superdamage03.SuperCrit;
		Tao03Element01 = (int)superdamage03.ElementDamage01;
		Tao03Element02 = (int)superdamage03.ElementDamage02;
		Tao03Element03 = (int)superdamage03.ElementDamage03;
		Tao03StopTime = (int)superdamage03.StopTimeDuration;
        }

        public virtual void Update()
        {
            // Rises 0.25 viewport units per second, about 0.06 of the screen height over a 0.25 s
            // display.
            if (stopeffect == true && GUIDamageText != null)
                GUIDamageText.transform.Translate(new Vector3(0, 0.25f*Time.deltaTime, 0));
        }
	
	public virtual IEnumerator DamageObject ()
        {
		PointScript.IncreaseBonus();
		// Tap damage is attack times crit: attack 5 with crit 3 removes 15.
		AlienHP = AlienHP - (1 * TaoMasterAttack * TaoMasterCrit);
		stopeffect = true;
		
		if(GUIDamageText != null)
		{
			GUIDamageText.SetActive(true);
			GUIDamageText.transform.position = cam.WorldToViewportPoint (thisTransform.position + offset);

			// Text depends on critagain, not on the multiplier value, so the two branches switch
			// together with CritBackNormal.
			if (critagain == false)
				GUIDamageText.guiText.text = string.Empty + (1 * TaoMasterAttack * TaoMasterCrit);
			if (critagain == true)
		   		GUIDamageText.guiText.text = "Critical!" + "X" + TaoMasterCrit + "\n     " + (1 * TaoMasterAttack * TaoMasterCrit);
		}
		
		effecthit.SetActive(true);
		effecthit.animation.CrossFadeQueued(effecthitname, 0, QueueMode.PlayNow);
		AudioSource.PlayClipAtPoint(zombiehit , transform.position );
		
		// The hop reaction runs only while the enemy survives this hit.
		if(AlienHP> 0 && GetComponent(typeof(zombiehop))!=null)
			StartCoroutine( (gameObject.GetComponent(typeof(zombiehop)) as zombiehop).Gethit());
		
		// Not latched: every tap at or below 80% plays the near-death effect again.
		if (AlienHP <= AlienStartHP*0.8f && !AlienDead)
			AlmostDieAnimation();
		
		// Ordered so DieAnimation starts before AlienDead is set; it runs up to its first wait
		// within this call.
		if (AlienHP <= 0 && !AlienDead)
        	{
            		StartCoroutine(DieAnimation());
            		AlienDead=true;
            		collider.enabled = false;
            		
            		if(GetComponent(typeof(zombiehop))!=null)
            		{
			(gameObject.GetComponent(typeof(zombiehop))as zombiehop).enabled=false;
                        // Disabling first stops the hop component's updates at once; Destroy
                        // removes it only at the end of the frame.
                        Destroy(GetComponent(typeof(zombiehop)));
            		}
		}
		
		yield return new WaitForSeconds(0.25f);
		stopeffect = false;

	       if(GUIDamageText != null)
		{
		   GUIDamageText.guiText.text = string.Empty ;
		   GUIDamageText.SetActive(false) ;
		}

		  if(effecthit != null)
			effecthit.SetActive(false);
	}
	
	public virtual IEnumerator SuperDamage01()
        {
		// The frame's wait comes first, so a kill or another power in that frame is seen.
		yield return null;
		if (AlienDead==false)
		{
			// Checks run in order, so when several flags are set the last one wins (element03 over
			// element02 over element01).
			if(element01)
				extradamage = Tao01Element01;
			if(element02)
				extradamage = Tao01Element02;
			if(element03)
				extradamage = Tao01Element03;

			
			
		
			// Example: power damage 30 with element damage 5 removes 35.
			AlienHP = AlienHP - (1 * (Tao01Super + extradamage));
			
			
		
			effecthit.SetActive(true);
			effecthit.animation.CrossFadeQueued(effecthitname, 0, QueueMode.PlayNow);
		
		stopeffect = true;
		if(GUIDamageText != null)
		{
			GUIDamageText.SetActive(true);
			GUIDamageText.transform.position = cam.WorldToViewportPoint (thisTransform.position + offset);


			GUIDamageText.guiText.text = string.Empty + (1 * (Tao01Super + extradamage));
		}
			// A power's crit overwrites the tap multiplier, so the following taps deal attack
			// times this value until CritBackNormal resets it.
			TaoMasterCrit = Tao01Crit;
			if(TaoMasterCrit > 1)
			{
			 	// CritBackNormal must start before critagain is set: it checks the flag on entry,
			 	// so with the flag already true from an earlier crit it exits and the earlier 3 s
			 	// timer is not extended.
			 	StartCoroutine(CritBackNormal());
			 	critagain = true;
			 }
			if(GetComponent(typeof(zombiehop))!=null)
			{	
			(gameObject.GetComponent(typeof(zombiehop)) as zombiehop).stoptime = Tao01StopTime;
		   	StartCoroutine( (gameObject.GetComponent(typeof(zombiehop))as zombiehop).Gethit());
			}
			AudioSource.PlayClipAtPoint(zombiehit , transform.position );
			
			// Powers use a 50% near-death threshold, against 80% for taps.
			if (AlienHP <= AlienStartHP * 0.5f && !AlienDead)
				AlmostDieAnimation();

			if (AlienHP <= 0 && !AlienDead)
	        	{
	            		AlienDead=true;
		            	collider.enabled = false;
	            		StartCoroutine(DieAnimation());
			}
		   // Hit effect and text stay visible for 0.25 s before being hidden.
		   yield return new WaitForSeconds(0.25f);

				stopeffect = false;
		       if(GUIDamageText != null)
			{
			   GUIDamageText.guiText.text = string.Empty ;
			   GUIDamageText.SetActive(false) ;
			}
		if(effecthit != null)
			effecthit.SetActive(false);

		}
	}
	
	public virtual IEnumerator SuperDamage02()
        {
		// Unlike SuperDamage01, this power applies in the same frame it is started.
		if (AlienDead==false)
		{

			if(element01)
				extradamage = Tao02Element01;
			if(element02)
				extradamage = Tao02Element02;
			if(element03)
				extradamage = Tao02Element03;
			
			
		
			AlienHP = AlienHP - (1 * (Tao02Super + extradamage));
		
			effecthit.SetActive(true);
			effecthit.animation.CrossFadeQueued(effecthitname, 0, QueueMode.PlayNow);
		
		stopeffect = true;
		if(GUIDamageText != null)
		{
			GUIDamageText.SetActive(true);
			GUIDamageText.transform.position = cam.WorldToViewportPoint (thisTransform.position + offset);

			GUIDamageText.guiText.text = string.Empty + (1 * (Tao02Super + extradamage));
		}
			TaoMasterCrit = Tao02Crit;
			if(TaoMasterCrit > 1)
			{
			 	StartCoroutine(CritBackNormal());
			 	critagain = true;
			 }

		if(GetComponent(typeof(zombiehop))!=null)
		{		 
			(gameObject.GetComponent(typeof(zombiehop)) as zombiehop).stoptime = Tao02StopTime;
		   	StartCoroutine( (gameObject.GetComponent(typeof(zombiehop))as zombiehop).Gethit());
		}
			AudioSource.PlayClipAtPoint(zombiehit , transform.position );
			
			if (AlienHP <= AlienStartHP * 0.5f && !AlienDead)
				AlmostDieAnimation();

			if (AlienHP <= 0 && !AlienDead)
	        	{
	            		AlienDead=true;
		            	collider.enabled = false;
	            		StartCoroutine(DieAnimation());
			}
		   yield return new WaitForSeconds(0.25f);

				stopeffect = false;
		       if(GUIDamageText != null)
			{
			   GUIDamageText.guiText.text = string.Empty ;
			   GUIDamageText.SetActive(false) ;
			}

			if(effecthit != null)
				effecthit.SetActive(false);
					}
	}
	
	public virtual IEnumerator SuperDamage03()
        {
		if (AlienDead==false)
		{

			if(element01)
				extradamage = Tao03Element01;
			if(element02)
				extradamage = Tao03Element02;
			if(element03)
				extradamage = Tao03Element03;
			
			
		
			AlienHP = AlienHP - (1 * (Tao03Super + extradamage));
			
			
		
			effecthit.SetActive(true);
			effecthit.animation.CrossFadeQueued(effecthitname, 0, QueueMode.PlayNow);
		
		stopeffect = true;
		if(GUIDamageText != null)
		{
			GUIDamageText.SetActive(true);
			GUIDamageText.transform.position = cam.WorldToViewportPoint (thisTransform.position + offset);
			GUIDamageText.guiText.text = string.Empty + (1 * (Tao03Super + extradamage));
		}
			// Only logs; the rest of the power still applies without damage text.
			if (GUIDamageText == null)
				Debug.Log ("no asset attach");
				TaoMasterCrit = Tao03Crit;
			if(TaoMasterCrit > 1)
			{
			 	StartCoroutine(CritBackNormal());
			 	critagain = true;
			 }
		if(GetComponent(typeof(zombiehop))!=null)	
		{	
			(gameObject.GetComponent(typeof(zombiehop)) as zombiehop).stoptime = Tao03StopTime;
		   	StartCoroutine( (gameObject.GetComponent(typeof(zombiehop))as zombiehop).Gethit());
		}
			AudioSource.PlayClipAtPoint(zombiehit , transform.position );
			
			if (AlienHP <= AlienStartHP * 0.5f && !AlienDead)
				AlmostDieAnimation();

			if (AlienHP <= 0 && !AlienDead)
	        	{
	            		AlienDead=true;
		            	collider.enabled = false;
	            		StartCoroutine(DieAnimation());
			}
		   yield return new WaitForSeconds(0.25f);

				stopeffect = false;
                       if(GUIDamageText != null)
                        {
                           GUIDamageText.guiText.text = string.Empty ;
                           GUIDamageText.SetActive(false) ;
                        }
		       if(effecthit != null)
				effecthit.SetActive(false);
               		

		}
	}

	public virtual IEnumerator AllClearDamage()
        {
		if (AlienDead==false)
		{


			// Removes a fixed 9999999, so any enemy with fewer hit points dies; no damage text or
			// near-death effect is shown.
			AlienHP = AlienHP - 9999999;
			effecthit.SetActive(true);
			effecthit.animation.CrossFadeQueued(effecthitname, 0, QueueMode.PlayNow);
		
			stopeffect = true;
			
		if(GetComponent(typeof(zombiehop))!=null)
		{
			(gameObject.GetComponent(typeof(zombiehop)) as zombiehop).stoptime = Tao03StopTime;	
		   	StartCoroutine( (gameObject.GetComponent(typeof(zombiehop))as zombiehop).Gethit());
		}
			AudioSource.PlayClipAtPoint(zombiehit , transform.position );

			if (AlienHP <= 0 && !AlienDead)
	        	{
	            		AlienDead=true;
		            	collider.enabled = false;
	            		StartCoroutine(DieAnimation());
			}
			   yield return new WaitForSeconds(0.25f);
			stopeffect = false;

		    if(effecthit != null)
				effecthit.SetActive(false);

		}
	}
	
	public virtual IEnumerator DamageBoss ()
        {

		// Boss health lives in the HealthStats on BossHealth, not in AlienHP, so this path never
		// reaches DieAnimation.
		healthstats = BossHealth.GetComponent("HealthStats") as HealthStats;
		StartCoroutine(healthstats.BossDeductlife());
		ObjectTarget.animation.Play("BeingHit");
		effecthit.SetActive(true);
		effecthit.animation.CrossFadeQueued(effecthitname, 0, QueueMode.PlayNow);
		AudioSource.PlayClipAtPoint(zombiehit , transform.position );
		AudioSource.PlayClipAtPoint(bosshit , transform.position );
		bossscript = gameObject.GetComponent("BossScript") as BossScript;
		// After 0.3 s the boss target returns to its idle clip.
		yield return new WaitForSeconds(0.3f);
		ObjectTarget.animation.Play("idle1");
		effecthit.SetActive(false);
	
	}
	
	/// <summary>
	/// Same as DamageBoss but leaves ObjectTarget's animations untouched.
	/// </summary>
	public virtual IEnumerator DamageBossNoAnimation ()
        {

		healthstats = BossHealth.GetComponent("HealthStats") as HealthStats;
		StartCoroutine(healthstats.BossDeductlife());
		effecthit.SetActive(true);
		effecthit.animation.CrossFadeQueued(effecthitname, 0, QueueMode.PlayNow);
		AudioSource.PlayClipAtPoint(zombiehit , transform.position );
		AudioSource.PlayClipAtPoint(bosshit , transform.position );
		bossscript = gameObject.GetComponent("BossScript") as BossScript;
		yield return new WaitForSeconds(0.3f);
		effecthit.SetActive(false);
	
	}
	
	public virtual IEnumerator DamageBullet ()
        {

		effecthit.SetActive(true);
		effecthit.animation.CrossFadeQueued(effecthitname, 0, QueueMode.PlayNow);
		AudioSource.PlayClipAtPoint(zombiehit , transform.position );
		StartCoroutine(BulletDieAnimation());
		// Disabling the collider right away stops a bullet from being hit twice.
		collider.enabled = false;
		yield return new WaitForSeconds(0.25f);
		effecthit.SetActive(false);

	}
	
	
	/// <summary>
	/// Repeats: each cancelled attack waits out the beingHit clip and starts again through
	/// AttackAgain; only an uncancelled clip reaches AttackPlayer.
	/// </summary>
	public virtual IEnumerator AttackAnimation()
        {

		cancelzombie = false;
		yield return new WaitForSeconds(0.1f);
		gameObject.animation.Play("AttackScreen");
		yield return new WaitForSeconds(gameObject.animation["AttackScreen"].length);
		
		// Read after the whole AttackScreen clip has played, so a cancel at any point during the
		// clip counts.
		if (cancelzombie == true)
		{
			gameObject.animation.Stop("AttackScreen");
			yield return new WaitForSeconds(gameObject.animation["beingHit"].length);
			AttackAgain();
			yield break;
			
		}
		StartCoroutine(AttackPlayer());

	}

	public virtual void AttackAgain()
	{
		StartCoroutine(AttackAnimation());
	}
	
	public virtual IEnumerator  AttackPlayer ()
        {
		// Skipped once DieAnimation has begun, so a dying enemy deals no damage.
		if (zombieisdeath == false)
		{
			Transform meshskin = transform.FindChild( zombierenderer) ;
			Destroy(meshskin.gameObject);
			GameObject.Find("CameraHitEffects").animation.Play("Boom");
			GameObject.Find("shaker").animation.CrossFadeQueued("shake");
			AudioSource.PlayClipAtPoint(camerahit , transform.position );

			// Enemies summoned by a boss are not counted in ACam; others are, here as well as in
			// DieAnimation.
			if(SummonByBoss==false)
			{
				acam = GameObject.Find("mapname").GetComponent("ACam") as ACam;
				acam.AddZombiePoint();
			}
			  healthstats = GameObject.Find("Health").GetComponent("HealthStats") as HealthStats;
			   healthstats.Deductlife(AlienAttackValue);
			   Vector3 pos = gameObject.transform.position;
			   // The object is moved far below the scene and stays active there for 0.25 s before
			   // being deactivated.
			   pos.y = -200;
			   gameObject.transform.position = pos;
		      yield return new WaitForSeconds(0.25f);
		      gameObject.SetActive(false);
		}

	}

	/// <summary>
	/// Deals BulletAttackValue to the player and destroys the object in the same call, with no
	/// delay.
	/// </summary>
	public virtual void BulletAttackPlayer()
	{
		GameObject.Find("CameraHitEffects").animation.Play("Boom");
		GameObject.Find("shaker").animation.CrossFadeQueued("shake");
		AudioSource.PlayClipAtPoint(camerahit , transform.position );
		healthstats = GameObject.Find("Health").GetComponent("HealthStats") as HealthStats;
		healthstats.Deductlife(BulletAttackValue);
		Destroy(gameObject);

	}
		
	public virtual IEnumerator BulletDieAnimation()
        {
		transform.FindChild(effectdie).animation.Play(effectdiename);
		AudioSource.PlayClipAtPoint(zombiedie , transform.position );
		yield return new WaitForSeconds(0.1f);
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Waits the die clip's length twice: first for the clip, then after the mesh is removed and
	/// the death effect starts.
	/// </summary>
	public virtual IEnumerator DieAnimation()
        {
		zombieisdeath = true;
		gameObject.animation.Play("die");
		yield return new WaitForSeconds(animation["die"].length);

		  Transform meshskin = transform.FindChild( zombierenderer) ;
		  Destroy(meshskin.gameObject);
		  // Expects a child named "backsidestop" with a collider; its collider is turned off once
		  // the mesh is gone.
		  Transform backcollider = transform.FindChild( "backsidestop") ;
		  backcollider.collider.enabled = false;
		  
		  transform.FindChild(effectdie).animation.Play(effectdiename);
		  AudioSource.PlayClipAtPoint(zombiedie , transform.position );
		  yield return new WaitForSeconds (animation["die"].length);
		  
			// Counts the kill in ACam unless summoned by a boss, then pays out and removes the
			// enemy.
			if(SummonByBoss==false)
			{
				acam = GameObject.Find("mapname").GetComponent("ACam") as ACam;
				acam.AddZombiePoint();
			}
		  TransitionScene();

	}
	
	/// <summary>
	/// Plays the effect on the child named by effectBibu; with EnableBerserk set, the object needs
	/// a zombiehop component for BerserkerMode.
	/// </summary>
	public virtual void AlmostDieAnimation()
        {
		transform.FindChild(effectBibu).animation.Play(effectBibuname);
		if(EnableBerserk)
			(gameObject.GetComponent(typeof(zombiehop)) as zombiehop).BerserkerMode();

	}

	/// <summary>
	/// Gold is paid on every death, including for boss-summoned enemies; only the kill count and
	/// points depend on SummonByBoss.
	/// </summary>
	public virtual void TransitionScene()
        {
		moneystats = GameObject.Find("Gold").GetComponent("MoneyStats") as MoneyStats;
		moneystats.AddGold(AmountDropMoney);
		

                   Vector3 pos = gameObject.transform.position;
                   pos.y = -200;
                   gameObject.transform.position = pos;
		   // This is a plain method, so the lines after SetActive(false) still run in the same
		   // call.
		   gameObject.SetActive(false);

			if(SummonByBoss==false)
			{
				playerstats = GameObject.Find("TaoMaster").GetComponent("PlayerStats") as PlayerStats;
				playerstats.ZombieAdd();
				PointScript.IncreasePoint();
			}
	}
	
	/// <summary>
	/// Bonus item sequence: hit effect, 0.25 s, death effect, rewards, 0.25 s, then the object is
	/// destroyed.
	/// </summary>
	public virtual IEnumerator DamageBonusItem()
        {

			effecthit.SetActive(true);
			effecthit.animation.CrossFadeQueued(effecthitname, 0, QueueMode.PlayNow);
			AudioSource.PlayClipAtPoint(zombiehit , transform.position );
			yield return new WaitForSeconds(0.25f);
		
			transform.FindChild(effectdie).animation.Play(effectdiename);

			AudioSource.PlayClipAtPoint(zombiedie , transform.position );
		// Each reward flag is checked on its own, so one item can give gold, talismans, life and
		// victory together.
		if(BonusMoney==true)
		{
			moneystats = GameObject.Find("Gold").GetComponent("MoneyStats") as MoneyStats;
			moneystats.AddGold(AmountDropBonus);
		}
		
		if(BonusTalisman==true)
		{
			playerstats = GameObject.Find("TaoMaster").GetComponent("PlayerStats") as PlayerStats;
			playerstats.AddTalisman(AmountDropTalisman);
		}
		
		if(BonusLife==true)
		{
			healthstats = GameObject.Find("Health").GetComponent("HealthStats") as HealthStats;
			healthstats.AddLife(AmountDropLife);
		}

		if(TriggerVictory==true)
		{
			playerstats = GameObject.Find("TaoMaster").GetComponent("PlayerStats") as PlayerStats;
			playerstats.VictoryScene();
		}
		
		yield return new WaitForSeconds(0.25f);
		if(effecthit != null)
			effecthit.SetActive(false);
			Destroy(gameObject);


	}
	
	/// <summary>
	/// Restores crit 1 after 3 s; exits at once if a crit is already active, so only the first
	/// timer of a run of crits resets it.
	/// </summary>
	public virtual IEnumerator CritBackNormal()
	{
		if (critagain==true) 
			yield break;
	
		yield return new WaitForSeconds(3);
		Debug.Log ("criticalmode ended");
		TaoMasterCrit = 1;
		critagain = false;
	}

	public virtual void Main () {
	}



}
