/*
 * Drives an enemy that advances in hops along its local forward axis. Two endless coroutines share
 * state: hop moves the object each frame at a speed scaled by Distancelimit, while jumpanimation
 * plays one jump clip and then sets Distancelimit to 0 for a pause. The moving, hopping and
 * backside flags gate both loops. Gethit, the attack trigger and contact with backsidestop change
 * these flags.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class zombiehop : MonoBehaviour {

	public float JumpDistance = 10;
	public float BerserkSpeed = 5;
	public float JumpWeight = 1;
	public float Jumptraveltime = 0.75f;
	public float stoptime;
	public bool hopping = true;
	public bool moving = true;
	public bool sidemoving = false;
	public bool sidehopping = false;
	public string triggerspot1 = "ZombieAttackSpot";
	public string triggerspot2 = "ZombieAttackAnimation";
	public float JumpSide;
	public float WeightExtraTime;
	public bool BerserkAnimation;
	
	private float DefaultDistance;
	private float DefaultFaster;
	private float DefaultSide;
	private touchdestroy Touchdestroy;
	private HealthStats healthstats;
	private SuperpowerDamage superpowerdamage;
	
	private float JumpFaster = 0;
	private int Distancelimit = 1;
	private int Sidelimit = 1;
	private bool hitonce1 = true;
	private bool hitonce2 = true;
	private bool hitonce3 = true;
	private bool backside = true;
	
	private bool ZombieAttackMode;
	private GameObject currentEnemy01;
	public int Lasthit;
	public bool ultimaboss;
	
	public IEnumerator Start() {
			
			Touchdestroy = this.gameObject.GetComponent("touchdestroy") as touchdestroy;
			
		//In Ultima Fight	
			if (ultimaboss) {
				// A boss loops its attack clip for 20 seconds before the hop and animation loops
				// start.
				this.gameObject.animation.Play("AttackScreenLoop");
				yield return new WaitForSeconds(20);
			}
			//moving towards destination
			StartCoroutine(hop());
			StartCoroutine(jumpanimation());
			
		//movement before attack
			JumpFaster = 0;
			DefaultDistance = JumpDistance;
			DefaultSide = JumpSide;
			// After half a second the flags are set back to the moving state, whatever Gethit or a
			// trigger set in that time.
			yield return new WaitForSeconds(0.5f);
			hopping = true;
			moving = true;
			sidemoving = false;
			sidehopping = false;
			
				
	}
	
	
	/// <summary>
	/// Shortens the pause after each hop to 0.2 seconds and adds BerserkSpeed to the forward speed,
	/// so with the defaults the speed goes from 10 to 15 units per second.
	/// </summary>
	public void BerserkerMode () {
		JumpWeight = 0.2f;
		BerserkAnimation = true;
		JumpFaster = BerserkSpeed;
	}
	
	public IEnumerator hop() {
		while(true) {
				if ( backside ) {		
							// Attack mode ends this loop for good, but it is only checked while
							// backside is true.
							if(ZombieAttackMode) yield break;
						if (moving) {
							yield return null;
							// The object moves (JumpDistance + JumpFaster) units per second while
							// Distancelimit is 1, and does not move while it is 0.
							this.gameObject.transform.Translate(0, 0, (JumpDistance + JumpFaster) * Distancelimit * Time.deltaTime);
						}
				}
					yield return null;
		}
	}
	
	public IEnumerator jumpanimation() {
		while(true) {
		
				if (hopping){
					
					if(!BerserkAnimation){
						this.gameObject.animation.Play("jump");
						// A one-second clip with Jumptraveltime 0.75 gives 0.75 seconds of
						// movement per hop.
						yield return new WaitForSeconds(this.animation["jump"].length * Jumptraveltime);
					}
					
					if (BerserkAnimation == true){
						this.gameObject.animation.Play("berserk");
						yield return new WaitForSeconds(this.animation["berserk"].length * Jumptraveltime);
					}
						
						
					if(!BerserkAnimation){
						// Motion stops for JumpWeight seconds, 1 by default, before the next hop
						// starts.
						Distancelimit = 0;
						yield return new WaitForSeconds (JumpWeight);
						this.gameObject.animation.Stop("jump");
						Distancelimit = 1;
					}
						
					if(BerserkAnimation == true){
						Distancelimit = 0;
						yield return new WaitForSeconds (JumpWeight);
						this.gameObject.animation.Stop("berserk");
						Distancelimit = 1;
					}
						
				}
				yield return null; 
		}
	}
	
	public IEnumerator Gethit () {
		
		moving = false;
		hopping = false;
		yield return new WaitForSeconds(0.1f);
		StartCoroutine(GethitAnimation());
		// The hit clip length plus stoptime sets how long the enemy stays frozen; stoptime is then
		// reset to 0, so the extra delay applies only once.
		yield return new WaitForSeconds(this.animation["beingHit"].length + stoptime);
		// In attack mode the enemy stays put and stops jumping for good.
		moving = !ZombieAttackMode;
		hopping = !ZombieAttackMode;
		stoptime = 0;
		
		if (ZombieAttackMode){ 
			Lasthit ++;
			// The second hit taken in attack mode disables the collider.
			if (Lasthit >= 2){
				this.gameObject.collider.enabled = false;
			}
		}
	}
	
	public IEnumerator GethitAnimation(){
		this.gameObject.animation.Stop();
		yield return null;
		this.gameObject.animation.Play("beingHit");
		Touchdestroy.cancelzombie = true;
	}
	
	public void OnCollisionStay(Collision collision){
		if (collision.gameObject.name == "backsidestop"){
			backside = false;
		}
		
	}
		
		public void OnCollisionExit(Collision collision){
		if (collision.gameObject.name == "backsidestop"){
			backside = true;
		}
		
	}
	
	public IEnumerator AttackAnimation(){
		yield return new WaitForSeconds(0.1f);
		this.gameObject.animation.Play("AttackScreen");
	}
	
	public IEnumerator OnTriggerEnter (Collider other) {
		
		if(other.gameObject.name == triggerspot2) {
		
			Distancelimit = 0;
			hopping = false;
			// Attack mode makes hop exit on its next check, and Distancelimit 0 stops movement at
			// once.
			ZombieAttackMode = true;
			this.gameObject.animation.Stop("jump");
			StartCoroutine(Touchdestroy.AttackAnimation());
		}
		
	
	if (other.gameObject.name == "power" && hitonce1) {
			// Each hitonce flag blocks repeat damage from the same power object for 0.1 seconds,
			// and that wait also delays the checks after it.
			hitonce1 = false;
			StartCoroutine(Touchdestroy.SuperDamage01());
			yield return new WaitForSeconds(0.1f);
			hitonce1 = true;
		
	}
	
	if (other.gameObject.name == "power2" && hitonce2) {
			hitonce2 = false;
			StartCoroutine(Touchdestroy.SuperDamage02());
			yield return new WaitForSeconds(0.1f);
			hitonce2 = true;
		
	}
	
	if (other.gameObject.name == "power3" && hitonce3) {
			hitonce3 = false;
			StartCoroutine(Touchdestroy.SuperDamage03());
			yield return new WaitForSeconds(0.1f);
			hitonce3 = true;
		
	}
	
	if (other.gameObject.name == "allclear") {
			StartCoroutine(Touchdestroy.AllClearDamage());
	}
	
	
	}
}
