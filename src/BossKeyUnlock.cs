/*
 * Lets the player spend a key, counted in the shared StoreData object, to open a boss stage. Start
 * copies the count for whichever key type is enabled into a local field and shows it. A tap or
 * click runs TransitionScene, which flashes the button, spends one key, decides success and saves.
 * On success, UnlockBoss marks the boss unlocked and loads its scene after two seconds.
 * EnableKey01 is checked before EnableKey02, so if both are set only the first key type is used.
 */
using UnityEngine;
using System.Collections;

public class BossKeyUnlock : MonoBehaviour {
	
	public Texture[] activatebutton;
	
	public AudioClip pushsound;
	
	StoreData storedata ;
	PlayStoryScript playstoryscript ;
	
	public bool EnableKey01 = false;
	public bool EnableKey02 = false;
	
	public int key01=0 ;
	public int key02=0 ;
	
	public int random01=0;
	public int random02=0;
		
	public int bossID ;
	
	public GameObject infotext;
	public GameObject keycounttext;
	
	void Start ()
	{
		
		infotext.guiText.text = "要進入这里，需要使用锁匙。但不一定" + "\n" +
								"成功。除非你有高级锁匙，成功率极高。" + "\n" +
								"要使用吗？";
						
		// StoreData is found by object name, so an object called xmlstorage carrying StoreData
		// must exist in the scene when Start runs.
		storedata=GameObject.Find("xmlstorage").GetComponent ("StoreData") as StoreData;
		
		if ( EnableKey01 == true ){
			key01 = storedata.key[1];
	        keycounttext.guiText.text = "x" + key01;}
		
		else if ( EnableKey02 == true ){
			key02 = storedata.key[2];
	        keycounttext.guiText.text = "x" + key02;}
		
	}
	
	void Update (){
		
		// Each touch that begins inside the button in this frame starts its own TransitionScene,
		// so two fingers landing together spend two keys.
		if (guiTexture.enabled == true && Input.touchCount > 0) {	
			for ( int i = 0; i < Input.touchCount; i++){
				Touch touch = Input.GetTouch(i);
				if( touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position) ){
					StartCoroutine(TransitionScene());
				}
			}
		}
		
	}
	
	void OnMouseDown (){
		
		StartCoroutine(TransitionScene());
		
	}
	
	IEnumerator TransitionScene () {
			
		gameObject.guiTexture.texture = activatebutton[1];
		yield return new WaitForSeconds (0.1f);
		gameObject.guiTexture.texture = activatebutton[0];
		
		if ( EnableKey01 == true ){
			
			if ( key01 > 0 ){
			
				key01 = key01 - 1 ;
				keycounttext.guiText.text = "x" + key01 ;
			
				storedata.key[1] = key01 ;
				// Range with int arguments excludes the upper bound and gives 0 to 99. Rolls 0 to
				// 50 pass, so 51 of 100 rolls open the boss.
				random01 = UnityEngine.Random.Range ( 0,100 );	
			
				if ( random01 <= 50 )
					{ StartCoroutine(UnlockBoss()); }
			
				else {
					infotext.guiText.text = "可惜！铁锁匙坏了，成功率果然极低，幸好不贵。" ;
					Debug.Log ("try again");
				} 
				
				// StartCoroutine runs UnlockBoss up to its first yield at once, so the lockboss
				// flag is already set when this save writes it.
				storedata.Save();
				
			}
			
			else {infotext.guiText.text = "没铁锁啦，去买吧！" ;
					Debug.Log ("no key");
			}
				
			}
		
		
		else if ( EnableKey02 == true ){
			
			// The second key type has no roll, so every key spent here opens the boss.
			if ( key02 > 0 ){
			
				key02 = key02 - 1 ;
				keycounttext.guiText.text = "x" + key02 ;
			
				storedata.key[2] = key02 ;
				StartCoroutine(UnlockBoss());
			
				storedata.Save();
				
			}
			
			else {infotext.guiText.text = "没铁锁啦，去买吧！" ;
						Debug.Log ("no key");
				}
						
			}
																			
		}
		
		IEnumerator UnlockBoss () {
			
			// bossID 1 to 4 maps to lockboss index 0 to 3 and to scenes ExpPage11 to ExpPage14.
			// Any other value changes nothing and loads no scene.
			if ( bossID == 1 ){
			storedata.lockboss[0] = true;
			infotext.guiText.text = "好像有熟悉的邪气波动了一下… 进去吧!";
			yield return new WaitForSeconds (2);
			Destroy(GameObject.Find ("MainSong"));
			FadeInOut.fadeOut();
		
			Application.LoadLevel("ExpPage11");
			
			}
			
			else if ( bossID == 2 ){
			
			storedata.lockboss[1] = true;
			infotext.guiText.text = "好像有强大的邪气波动了一下… 进去吧!!";
			yield return new WaitForSeconds (2);
			Destroy(GameObject.Find ("MainSong"));
			FadeInOut.fadeOut();
		
			Application.LoadLevel("ExpPage12");
			
			}
			
			else if ( bossID == 3 ){
			
			storedata.lockboss[2] = true;
			infotext.guiText.text = "好像有强大的邪气波动了一下… 进去吧!";
			yield return new WaitForSeconds (2);
			Destroy(GameObject.Find ("MainSong"));
			FadeInOut.fadeOut();
		
			Application.LoadLevel("ExpPage13");
			
			}
			
			else if ( bossID == 4 ){
			
			storedata.lockboss[3] = true;
			infotext.guiText.text = "好像有强大的邪气波动了一下… 进去吧!";
			yield return new WaitForSeconds (2);
			
			Destroy(GameObject.Find ("MainSong"));
			
			FadeInOut.fadeOut();
		
			Application.LoadLevel("ExpPage14");
			
			}
		
		}
	
}
