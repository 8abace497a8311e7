/*
 * Tracks and shows one health value, for either the player or a boss depending on the PlayerHealth
 * and BossHealth flags. Start sets the maximum, from the XML reader for the player or from
 * bossdrophealth for a boss, and after a one-second wait reads attack and weapon damage values
 * from scene objects. The public damage and heal methods change the current value, write the
 * shared static healthPercentage and scale healthBar to match. Update redraws the "current/max"
 * text each frame and, when health reaches zero, starts HealthZero exactly once. HealthZero then
 * runs either the player game-over sequence or the boss death sequence.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HealthStats : MonoBehaviour {
	/// <summary>
	/// Current boss health. Start copies its starting value into starthealth, and each boss damage
	/// method subtracts from it.
	/// </summary>
	public float bossdrophealth;									//Total value of boss health

	public Transform healthwarning;									//gui png for warning
	public Transform healthBar;										//gui png for health
	public GameObject ObjectTarget;									//the health getting depleted
	public GameObject BossScriptTarget;
	public bool PlayerHealth = true;								//use this for boy health
	public bool bossavailable = false;								//use this for tutorial boss to drop health, when player dying
	public bool BossHealth = false;									//use this for boss health
	public bool ForTestingPurpose = false;							//use this to get rid of animation
	public bool BossDeath = false;									//use to see whether boss is dead
	public bool PlayerDeath = false;								//use to see whether player is dead
	public AudioClip bossdie;										//Boss Die Sound
	public int BossDropMoney = 100;									//Amount of money boss will drop if the enemy dies
	public GameObject BossMeshName;
	/// <summary>
	/// Scales only Deductlife. For example, a hit of 10 with a multiplier of 1.5 removes 15.
	/// </summary>
	public float zombiemultiplier = 1;
	public bool EnableMiniBoss = false;
	public bool NotInGame = false;
	/// <summary>
	/// Multiplies the displayed current value. Update sets it to 0 once health runs out, so the
	/// text reads "0/2000" even when drophealth has fallen to -35.
	/// </summary>
	private float MinimumTotal = 1;
	/// <summary>
	/// Current player health. Deductlife can push it below zero, while AddLife caps it at
	/// starthealth.
	/// </summary>
	public float drophealth;										//decipher to player stats
	/// <summary>
	/// Maximum health and the divisor for every percentage. The 2000 default stays in use only if
	/// neither the PlayerHealth nor the BossHealth flag is set.
	/// </summary>
	private float starthealth = 2000;								//initial health
	
	private FadeBlack fadeblack;
	private XMLHealthReader reader;
	private FindParentScript findparentscript;
	private ColourChanger colourchanger;
	private TransDoorScript transdoorscript;
	private MoneyStats moneystats;
	private BossControlScript bosscontrolscript;
	private BossScript bossscript;
	private ACam acam;
	private PlayerStats playerstats;
	private HealthStats healthstats;
	private int taomaster;
	private GameObject theboss;
	private int weapon01;
	private int weapon02;
	private int weapon03;
	private GameObject weapondetection;
	private float chadiedtime;
	public int gametestinghealth;
	public bool bosssecondphase;
	
	[System.NonSerialized]
	public static float healthPercentage = 100;

	//check for boy 
	public IEnumerator Start () {

		if (PlayerHealth == true){
			reader = new XMLHealthReader();
			reader.ReadHealth();
			// gametestinghealth is added on top of the value read from XML, and the sum becomes
			// both the current and the maximum health.
			drophealth = reader.ReadTotalamount() + gametestinghealth;
			starthealth = drophealth;
		}
		
		if (BossHealth == true){
			starthealth = bossdrophealth;
			// Finds the object named "Health" and flags its HealthStats, so that its HealthZero
			// hides BossHealthDropDown when that instance's player health runs out.
			healthstats = GameObject.Find("Health").GetComponent("HealthStats") as HealthStats;
			healthstats.bossavailable = true;
		}

		// The boss mesh is set at once, as a hit flashes it. References to other scene objects are
		// looked up only after this one-second wait. Until then taomaster and weapon01 to weapon03
		// are 0, so boss hits take no health, and bossscript is still null.
		theboss = BossMeshName;
		yield return new WaitForSeconds(1f);
		
		if (NotInGame == false){
			// The float stats are truncated by the int casts, so an Attack of 12.7 deals 12.
			taomaster = (int)(GameObject.Find("TaoMaster").GetComponent("PlayerStats") as PlayerStats).Attack;
			weapon01 = (int)(GameObject.Find("Robot").GetComponent("SuperpowerDamage") as SuperpowerDamage).SuperDamage;
			weapon02 = (int)(GameObject.Find("Robot2").GetComponent("SuperpowerDamage") as SuperpowerDamage).SuperDamage;
			weapon03 = (int)(GameObject.Find("Robot3").GetComponent("SuperpowerDamage") as SuperpowerDamage).SuperDamage;
			// Only a boss instance fetches bossscript. The super-damage methods skip their
			// BossHitBySuper call while it is null.
			if (BossHealth == true)
				bossscript = BossScriptTarget.GetComponent("BossScript") as BossScript;
		}
	}
	
	
	//check for text
	void Update () {
		if (PlayerHealth == true){
			// Builds the label as current times MinimumTotal, a slash, then the maximum, for
			// example "1400/2000".
			guiText.text = string.Empty + (drophealth * MinimumTotal) + "/" + starthealth;
			// The PlayerDeath flag keeps HealthZero from starting again on later frames while
			// health stays at or below zero.
			if (drophealth <= 0 && PlayerDeath == false) {
				MinimumTotal = 0;
				StartCoroutine(HealthZero());	
				PlayerDeath = true;
			}
		}
		
		if (BossHealth == true){		 
			// Same label and death check as the player branch, using boss health and the BossDeath
			// flag.
			guiText.text = string.Empty + (bossdrophealth * MinimumTotal) + "/" + starthealth;
			if (bossdrophealth <= 0 && BossDeath == false) {
				MinimumTotal = 0;
				StartCoroutine(HealthZero());	
				BossDeath = true;
			}
		}
	}

	/// <summary>
	/// Removes i times zombiemultiplier. While health stays above zero, it sets the bar width to
	/// the remaining fraction and sizes the warning icon by band. With a maximum of 2000, reaching
	/// 1400 gives 70 percent, a bar of 0.7 and a 10x10 icon, while reaching 500 gives 25 percent
	/// and a 2.55x2 icon.
	/// </summary>
	public void Deductlife (int i) {
		drophealth = drophealth - (i * zombiemultiplier);
		if (drophealth > 0){
			healthPercentage = drophealth / starthealth * 100;
			float a = healthPercentage/100;
			Vector3 j = healthBar.localScale;
			j.x = a;
			healthBar.localScale = j;
			// The bands do not overlap: above 50 gives 10x10, 30 to 50 inclusive gives 3x3, and
			// below 30 gives 2.55x2.
			if (healthPercentage > 50){
				Vector3 scalex = healthwarning.localScale;
				scalex.x = 10;
				healthwarning.localScale = scalex;
				Vector3 scaley = healthwarning.localScale;
				scaley.y = 10;
				healthwarning.localScale = scaley;
			}
			if (healthPercentage >= 30 && healthPercentage <= 50){
				Vector3 scalex = healthwarning.localScale;
				scalex.x = 3;
				healthwarning.localScale = scalex;
				Vector3 scaley = healthwarning.localScale;
				scaley.y = 3;
				healthwarning.localScale = scaley;
			}
			
			if (healthPercentage < 30){
				Vector3 scalex = healthwarning.localScale;
				scalex.x = 2.55f;
				healthwarning.localScale = scalex;
				Vector3 scaley = healthwarning.localScale;
				scaley.y = 2;
				healthwarning.localScale = scaley;
			}
		}
		
		// At or below zero the percentage can go negative, for example -50/2000 gives -2.5, so the
		// bar is forced to 0 instead and the warning icon keeps its last size.
		if (drophealth <= 0){
			healthPercentage = drophealth / starthealth * 100;
			Vector3 barscale = healthBar.localScale;
			barscale.x = 0;
			healthBar.localScale = barscale;
		}
	}
	
	/// <summary>
	/// Adds i without the multiplier and caps the result at starthealth. It then recomputes the bar
	/// and the warning bands on every call.
	/// </summary>
	public void AddLife (int i) {
		drophealth = drophealth + i;
		if (drophealth > starthealth){
			drophealth = starthealth;
			healthPercentage = drophealth / starthealth * 100;
			float a = healthPercentage/100;
			Vector3 j = healthBar.localScale;
			j.x = a;
			healthBar.localScale = j;
		}
		
		if (drophealth <= starthealth){
			healthPercentage = drophealth / starthealth * 100;
			// Clamp01 keeps the bar between 0 and 1. Healing from -100 by 50 leaves -50, which
			// gives -2.5 percent, a bar of 0 and the below-30 icon.
			float n = Mathf.Clamp01(healthPercentage/100);
			Vector3 t = healthBar.localScale;
			t.x = n;
			healthBar.localScale = t;
		}
		
		if (healthPercentage > 50){
			Vector3 scalex = healthwarning.localScale;
			scalex.x = 10;
			healthwarning.localScale = scalex;
			Vector3 scaley = healthwarning.localScale;
			scaley.y = 10;
			healthwarning.localScale = scaley;
		}
		if (healthPercentage >= 30 && healthPercentage <= 50){
			Vector3 scalex = healthwarning.localScale;
			scalex.x = 3;
			healthwarning.localScale = scalex;
			Vector3 scaley = healthwarning.localScale;
			scaley.y = 3;
			healthwarning.localScale = scaley;
		}
		
		if (healthPercentage < 30){
			Vector3 scalex = healthwarning.localScale;
			scalex.x = 2.55f;
			healthwarning.localScale = scalex;
			Vector3 scaley = healthwarning.localScale;
			scaley.y = 2 ;
			healthwarning.localScale = scaley ;
		} 
	}
	
	/// <summary>
	/// Must run as a coroutine so that the colour flash can span a frame. It subtracts taomaster
	/// once per call, which removes nothing before Start's one-second wait has loaded the value. At
	/// zero, health is clamped and BossDetectPlayerSuper is destroyed.
	/// </summary>
	public IEnumerator BossDeductlife () {
		bossdrophealth = bossdrophealth - (1 * taomaster);
		if (bossdrophealth > 0){
			healthPercentage = bossdrophealth / starthealth * 100;
			float a = healthPercentage/100;
			Vector3 j = healthBar.localScale;
			j.x = a;
			healthBar.localScale = j;
		}
		if (bossdrophealth <= 0){
			bossdrophealth = 0;
			healthPercentage = bossdrophealth / starthealth * 100;
			float a = healthPercentage/100;
			Vector3 j = healthBar.localScale;
			j.x = a;
			healthBar.localScale = j;
			Destroy (GameObject.Find("BossDetectPlayerSuper"));
		}
		
		// Switches the boss from summoning to melee one time only, guarded by bosssecondphase.
		// With a maximum of 1000 and 60 per hit, the ninth hit leaves 460, which is at or below
		// 500 and triggers the switch.
		if (bossdrophealth <= starthealth * 0.5f && bosssecondphase == false){
			Debug.Log("Boss health below 50percent");
			bossscript.AttackSummon = false;
			bossscript.AttackMelee = true;
			bosssecondphase = true;
		}
		
		// Sets ColourAgain for one frame, clears it, then starts the ColourChanger's own colour
		// coroutine on this component.
		colourchanger = theboss.GetComponent("ColourChanger") as ColourChanger;
		colourchanger.ColourAgain = true;
		yield return null;
		colourchanger.ColourAgain = false;
		StartCoroutine(colourchanger.StartChangingColour());
	}
	
	/// <summary>
	/// Applies the first weapon's damage and reports hit 1 to bossscript when it is set. At exactly
	/// zero both branches run, with the same result, and BossDetectPlayerSuper is destroyed.
	/// </summary>
	public IEnumerator BossSuperDamage01 () {
		bossdrophealth = bossdrophealth - (1 * weapon01);
		if(bossscript!=null){
			Debug.Log("Boss hit by Super01");
			bossscript.BossHitBySuper(1);
		}
		if (bossdrophealth >= 0){
			healthPercentage = bossdrophealth / starthealth * 100;
			float a = healthPercentage/100;
			Vector3 j = healthBar.localScale;
			j.x = a;
			healthBar.localScale = j;
		}
		if (bossdrophealth <= 0){
			bossdrophealth = 0;
			healthPercentage = bossdrophealth / starthealth * 100;
			float a = healthPercentage/100;
			Vector3 j = healthBar.localScale;
			j.x = a;
			healthBar.localScale = j;
			Destroy (GameObject.Find("BossDetectPlayerSuper"));
		}
		colourchanger = theboss.GetComponent("ColourChanger") as ColourChanger;
		colourchanger.ColourAgain = true;
		yield return null;
		colourchanger.ColourAgain = false;
		StartCoroutine(colourchanger.StartChangingColour());
	}
	
	/// <summary>
	/// Same flow as BossSuperDamage01, using weapon02 and hit number 2.
	/// </summary>
	public IEnumerator BossSuperDamage02 () {
		bossdrophealth = bossdrophealth - (1 * weapon02);

		if(bossscript!=null){
			Debug.Log("Boss hit by Super02");
			bossscript.BossHitBySuper(2);
		}
		if (bossdrophealth >= 0){
			healthPercentage = bossdrophealth / starthealth * 100;
			float a = healthPercentage/100;
			Vector3 j = healthBar.localScale;
			j.x = a;
			healthBar.localScale = j;
		}
		if (bossdrophealth <= 0){
			bossdrophealth = 0;
			healthPercentage = bossdrophealth / starthealth * 100;
			float a = healthPercentage/100;
			Vector3 j = healthBar.localScale;
			j.x = a;
			healthBar.localScale = j;
			Destroy (GameObject.Find("BossDetectPlayerSuper"));
		}
		colourchanger = theboss.GetComponent("ColourChanger") as ColourChanger;
		colourchanger.ColourAgain = true;
		yield return null;
		colourchanger.ColourAgain = false;
		StartCoroutine(colourchanger.StartChangingColour());
	}
	
	/// <summary>
	/// Same flow as BossSuperDamage01, using weapon03 and hit number 3.
	/// </summary>
	public IEnumerator BossSuperDamage03 () {
		bossdrophealth = bossdrophealth - (1 * weapon03);
		if(bossscript!=null){
			Debug.Log("Boss hit by Super03");
			bossscript.BossHitBySuper(3);
		}
		if (bossdrophealth >= 0){
			healthPercentage = bossdrophealth / starthealth * 100;
			float a = healthPercentage/100;
			Vector3 j = healthBar.localScale;
			j.x = a;
			healthBar.localScale = j;
		}
		if (bossdrophealth <= 0){
			bossdrophealth = 0;
			healthPercentage = bossdrophealth / starthealth * 100;
			float a = healthPercentage/100;
			Vector3 j = healthBar.localScale;
			j.x = a;
			healthBar.localScale = j;
			Destroy (GameObject.Find("BossDetectPlayerSuper"));
		}
		colourchanger = theboss.GetComponent("ColourChanger") as ColourChanger;
		colourchanger.ColourAgain = true;
		yield return null;
		colourchanger.ColourAgain = false;
		StartCoroutine(colourchanger.StartChangingColour());
	}
	
	public void BossDamageAnimation () {
		
	}

	//start zero health

	public IEnumerator HealthZero () {
		// The player sequence is skipped entirely when ForTestingPurpose is set.
		if (PlayerHealth == true && ForTestingPurpose == false){
			// GameObject.Find returns only active objects, so these lookups expect the attack
			// objects to be active at this point.
			GameObject.Find("ZombieAttackSpot").SetActive(false);
			GameObject.Find("ZombieAttackAnimation").SetActive(false);
			acam = GameObject.Find("mapname").GetComponent("ACam") as ACam;
			acam.stopcamera();
			// Each HUD element keeps its x and z and is moved to y -100, out of view.
			GameObject.Find("Main Gui").transform.localPosition = new Vector3(GameObject.Find("Main Gui").transform.localPosition.x, -100, GameObject.Find("Main Gui").transform.localPosition.z);
			GameObject.Find("powerbutton01").transform.localPosition = new Vector3(GameObject.Find("powerbutton01").transform.localPosition.x, -100, GameObject.Find("powerbutton01").transform.localPosition.z);
			GameObject.Find("powerbutton02").transform.localPosition = new Vector3(GameObject.Find("powerbutton02").transform.localPosition.x, -100, GameObject.Find("powerbutton02").transform.localPosition.z);
			GameObject.Find("powerbutton03").transform.localPosition = new Vector3(GameObject.Find("powerbutton03").transform.localPosition.x, -100, GameObject.Find("powerbutton03").transform.localPosition.z);
			GameObject.Find("healthbar01").transform.localPosition = new Vector3(GameObject.Find("healthbar01").transform.localPosition.x, -100, GameObject.Find("healthbar01").transform.localPosition.z);
			GameObject.Find("healthbar02").transform.localPosition = new Vector3(GameObject.Find("healthbar02").transform.localPosition.x, -100, GameObject.Find("healthbar02").transform.localPosition.z);
			GameObject.Find("healthbar03").transform.localPosition = new Vector3(GameObject.Find("healthbar03").transform.localPosition.x, -100, GameObject.Find("healthbar03").transform.localPosition.z);
			GameObject.Find("Robot").transform.localPosition = new Vector3(GameObject.Find("Robot").transform.localPosition.x, -100, GameObject.Find("Robot").transform.localPosition.z);
			GameObject.Find("Robot2").transform.localPosition = new Vector3(GameObject.Find("Robot2").transform.localPosition.x, -100, GameObject.Find("Robot2").transform.localPosition.z);
			GameObject.Find("Robot3").transform.localPosition = new Vector3(GameObject.Find("Robot3").transform.localPosition.x, -100, GameObject.Find("Robot3").transform.localPosition.z);
			GameObject.Find("Robot3").transform.localPosition = new Vector3(GameObject.Find("Robot3").transform.localPosition.x, -100, GameObject.Find("Robot3").transform.localPosition.z);
			healthwarning.localPosition = new Vector3(healthwarning.localPosition.x, -100, healthwarning.localPosition.z);
			// The camera copies the pose of Camera_boy_died and is parented to it, so it follows
			// that marker.
			GameObject.Find("Main Camera").transform.position = GameObject.Find("Camera_boy_died").transform.position;
			GameObject.Find("Main Camera").transform.rotation = GameObject.Find("Camera_boy_died").transform.rotation;
			GameObject.Find("Main Camera").transform.parent = GameObject.Find("Camera_boy_died").transform;
			GameObject.Find("cha_boy_main").animation.Play("died");
			if (bossavailable == true)
				GameObject.Find("BossHealthDropDown").SetActive(false);
			// After one frame the player is marked not alive and game-over music starts.
			yield return null;
			
			playerstats = GameObject.Find("TaoMaster").GetComponent("PlayerStats") as PlayerStats;
			playerstats.stagevictory = true;
			playerstats.playeralive = false;
			findparentscript = GameObject.Find("Main Camera").GetComponent("FindParentScript") as FindParentScript;
			StartCoroutine(findparentscript.GameOverMusic());
			
			transdoorscript = GameObject.Find("deadbuttons").GetComponent("TransDoorScript") as TransDoorScript;
			chadiedtime = GameObject.Find("cha_boy_main").animation["died"].length;
			// Waits the length of the "died" clip so the door opens once the death animation has
			// finished.
			yield return new WaitForSeconds(chadiedtime);
			
			transdoorscript.OpenDoor();
		}

		// Boss sequence. BossControl is looked up and told PhaseDeath before it is destroyed
		// further down.
		if (BossHealth == true){
			bosscontrolscript = GameObject.Find ("BossControl").GetComponent("BossControlScript") as BossControlScript;
			bosscontrolscript.PhaseDeath();
			
			// Only a full boss, not a mini boss, moves allclear to the camera and turns off the
			// three attack colliders.
			if (EnableMiniBoss == false){
				
				GameObject.Find("allclear").transform.position = Camera.main.transform.position;
				GameObject.Find("BossAttackSpot").collider.enabled = false;
				GameObject.Find("ZombieAttackAnimation").collider.enabled = false;
				GameObject.Find("ZombieAttackSpot").collider.enabled = false;
			}
			
			yield return new WaitForSeconds(0.5f);
			GameObject.Find("BossMiss").collider.enabled = false;
			ObjectTarget.animation.Play("die");
			AudioSource.PlayClipAtPoint(bossdie, transform.position);
			GameObject.Find("shaker").animation.CrossFadeQueued("bossdieshake");
			// Ends a quarter second before the die clip finishes, so a 2-second clip waits 1.75
			// seconds before the shake plays and the body is dropped to y -100.
			yield return new WaitForSeconds(ObjectTarget.animation["die"].length - 0.25f);
			GameObject.Find("shaker").animation.Play("shake");
			ObjectTarget.transform.position = new Vector3(ObjectTarget.transform.position.x, -100 ,ObjectTarget.transform.position.z);
			Destroy (GameObject.Find("BossControl"));
			Destroy (GameObject.Find("Boss"));
			
			// A full boss leads to the victory scene, while a mini boss counts as a zombie kill in
			// both ACam and PlayerStats.
			if (EnableMiniBoss == false) {
				playerstats = GameObject.Find("TaoMaster").GetComponent("PlayerStats") as PlayerStats;
				playerstats.VictoryScene();
			}
				
			if (EnableMiniBoss == true){
				acam = GameObject.Find("mapname").GetComponent("ACam") as ACam;
				acam.AddZombiePoint();
				playerstats = GameObject.Find("TaoMaster").GetComponent("PlayerStats") as PlayerStats;
				playerstats.ZombieAdd();
			}
					
			// Both kinds of boss pay BossDropMoney as gold, after the waits above.
			moneystats = GameObject.Find("Gold").GetComponent("MoneyStats") as MoneyStats;
			moneystats.AddGold(BossDropMoney);		
		}
	}


}
