/*
 * A press on this button, by a touch on its GUI texture or a mouse click, runs TransitionScene.
 * That coroutine plays a sound, shows the pressed texture for 0.3 s, then acts on the first
 * enabled option among Facebook, Weibo, WeiboConnect, Cancel and GooglePlay rating. The social
 * options open a page or load a scene. On first use they also show a popup, pass a negative amount
 * to PurchaseItem, save StoreData and call FacebookAddMoney.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FacebookScript : MonoBehaviour
{
	private StoreData storedata;
	private TotalMoneyScript totalmoneyscript;
	private LobbyReader lobbyreader;
	public AudioClip pushsound;
	public Texture[] activatebutton;
	public bool EnableCancel;
	public bool EnableFacebook;
	public bool EnableWeibo;
	public bool EnableWeiboConnect;
	public bool EnableRateUsGooglePlay;
	public bool EnableRateUsAppStore;
	public GameObject PopUp;
	public GameObject PopUpText;
	public bool LockButton;
	
	/// <summary>
	/// The reward branches need all three components found here by object name.
	/// </summary>
	void Start()
	{
		storedata = GameObject.Find("xmlstorage").GetComponent("StoreData") as StoreData;
		lobbyreader = GameObject.Find("Main Camera").GetComponent("LobbyReader") as LobbyReader;
		totalmoneyscript = GameObject.Find("Total Money").GetComponent("TotalMoneyScript") as TotalMoneyScript;
	}

	void Update()
	{
		if ( Input.touchCount > 0 )
		{
			for ( int i = 0; i < Input.touchCount; i++ )
			{
				Touch touch = Input.GetTouch(i);
				
				if ( touch.phase == TouchPhase.Began )
				{
					// Hit something
					if ( guiTexture.HitTest(touch.position) && LockButton == false )
					{
						StartCoroutine(TransitionScene());
					}
				}
			}
		}
	}

	void OnMouseDown()
	{
		if ( LockButton == false )
		{
			StartCoroutine(TransitionScene());
		}
	}
	
	public virtual IEnumerator TransitionScene()
	{
		// The lock is set before the first yield, so a second touch handled in the same Update
		// loop finds it already set.
		LockButton = true;
		AudioSource.PlayClipAtPoint(pushsound, transform.position);
		// activatebutton needs at least two textures: index 1 shows the pressed state and index 0
		// is restored after 0.3 s.
		gameObject.guiTexture.texture = activatebutton[1];
		yield return new WaitForSeconds(0.3f);
		gameObject.guiTexture.texture = activatebutton[0];
		
		if (EnableFacebook)
		{
			Application.OpenURL("https://www.facebook.com/pages/Example-Game-Page/100000000000000");
			
			//show and say we gave reward
			if (storedata.FaceBookDone == false)
			{
				yield return new WaitForSeconds(1);
				PopUp.SetActive(true);
				PopUpText.guiText.text = "谢谢您Like[僵尸大战2]Facebook页，" + "\n" + "送您5000金子。";
				storedata.FaceBookDone = true;
				// PurchaseItem receives -5000 here, a negative amount, as the reward.
				totalmoneyscript.PurchaseItem(-5000);
				storedata.Save();
				lobbyreader.FacebookAddMoney();
				Debug.Log("Give gold for a Facebook like");
			}
			
			else if (storedata.FaceBookDone == true) Debug.Log("You already rewarded Facebook");
			
			LockButton = false;
			yield break;
		}

		
		if (EnableWeibo)
		{
			Application.OpenURL("http://www.weibo.com/u/1000000000/");
			
			//show and say we gave reward
			if (storedata.WeiboDone == false)
			{
				yield return new WaitForSeconds(1);
				PopUp.SetActive(true);
				PopUpText.guiText.text = "请关注[僵尸大战群魔乱舞]微博，" + "\n" + "送您5000金子。";
				storedata.WeiboDone = true;
				totalmoneyscript.PurchaseItem(-5000);
				storedata.Save();
				lobbyreader.FacebookAddMoney();
				Debug.Log("Give gold for a Weibo like");
			}
			
			else if (storedata.WeiboDone == true) Debug.Log("You already rewarded Weibo");
			
			LockButton = false;
			yield break;
		}
		
		if (EnableWeiboConnect)
		{
			//show and say we gave reward
			if (storedata.WBConnectDone == false)
			{
				PopUp.SetActive(true);
				PopUpText.guiText.text = "Give us a WBConnect status and get a 100gold reward.";
				storedata.WBConnectDone = true;
				totalmoneyscript.PurchaseItem(-10000);
				storedata.Save();
				lobbyreader.FacebookAddMoney();
				Debug.Log("Give gold for a Weibo like");
			}
			
			else if (storedata.WBConnectDone == true) Debug.Log("You already rewarded WeiboConnect");
			
			yield return new WaitForSeconds(1);
			Application.LoadLevel("UniWeiboDemo");
			LockButton = false;
			yield break;
		}
		
		
		// Cancel only hides the popup and releases the lock.
		if (EnableCancel)
		{
			PopUp.SetActive(false);
			LockButton = false;
			yield break;
		}

		
		if (EnableRateUsGooglePlay)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.zombiegame&hl=en");

			//show and say we gave reward
			if (storedata.RateUsGooglePlayDone == false)
			{
				yield return new WaitForSeconds(1);
				PopUp.SetActive(true);
				PopUpText.guiText.text = "thanks for your rating" + "\n" + "you got 5000 gold!";
				storedata.RateUsGooglePlayDone = true;
				totalmoneyscript.PurchaseItem(-5000);
				storedata.Save();
				lobbyreader.FacebookAddMoney();
				Debug.Log("Give gold for a Weibo like");
			}
			
			else if (storedata.RateUsGooglePlayDone == true) Debug.Log("You already Rate us GooglePlay");
			
			LockButton = false;
			yield break;
		}
	}
}
