/*
 * A stage-select button. Start reads the stage's lock and level from XMLStageReader at index
 * pagenumber - 1; for expansion pages it takes the lock from StoreData.stagelock instead, then
 * picks the texture. A tap on an unlocked button opens popupmenu and sets DragStuff.allowmovement,
 * which each button copies into lockmovement every frame to refuse further taps; Cancel undoes
 * this. GoNextStage stores the page in currentpagenumber and loads the normal, expansion or boss
 * scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayStoryScript : MonoBehaviour {
	
	/// <summary>
	/// Because this is static, NextSceneScript builds its scene name from the last stage entered.
	/// </summary>
	[System.NonSerialized]
	public static int currentpagenumber;
	public int pagenumber;
	public int pagelevel;
	public 	bool @lock;
	
	public 	Texture[] stagelockbutton;
	public 	GameObject popupmenu;
	private MapInfoButton mapinfobutton;
	private StoreData storedata;
	private GameObject DragStuffObj;
	private DragStuff dragstuff;
	public 	bool lockmovement;
	public 	bool expansion;
	public 	bool expansionboss;
	public 	int bossID;
	public 	GameObject enterkeymenu;
	
    public virtual void Start () {
		
		XMLStageReader xmlstagereader = new XMLStageReader();	
		xmlstagereader.ReadSelection(pagenumber - 1);
		
		// Expansion pages skip the XML lock. Boss pages keep whatever lock the Inspector set,
		// since the StoreData check below excludes them.
		if(!expansion)	
			@lock =	xmlstagereader.ReadLock();	
		
		pagelevel =	xmlstagereader.ReadLevel();
		
		DragStuffObj = GameObject.Find("slidecontrol");
		dragstuff = DragStuffObj.GetComponent("DragStuff") as DragStuff;
		
		if(expansion && !expansionboss)
		{
			StoreData storedata = null;
			storedata = GameObject.Find("xmlstorage").GetComponent("StoreData") as StoreData;
			
			// Page 1 is never locked here; any other page is locked when its stagelock entry, at
			// index pagenumber - 1, is false.
			if(!storedata.stagelock[pagenumber-1] && pagenumber != 1)
			{
				@lock = true;
				Debug.Log("locked page");
			}
		}
		
		
		// By use, stagelockbutton[2] shows a locked stage, [1] a pressed one, and [0] is shown at
		// level 0 and after Cancel. Other levels keep the texture set in the scene.
		if(@lock)
			gameObject.guiTexture.texture = stagelockbutton[2];		
		else
		{	
			if(pagelevel == 0)
				gameObject.guiTexture.texture = stagelockbutton[0];
		}
	}
	
    public virtual void Update () {
		
		lockmovement = dragstuff.allowmovement;
		
		if(guiTexture.enabled == true && Input.touchCount > 0)
		{
			for (var i=0; i<Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if(touch.phase == TouchPhase.Began &&  guiTexture.HitTest (touch.position) )
				{
					StartCoroutine(TransitionScene());
				}
			}		
		}
	}
	
    public virtual void OnMouseDown()
	{
	StartCoroutine(TransitionScene());	
	}	
	
    public virtual IEnumerator TransitionScene()
	{		
		if (@lock)	yield break;
		// lockmovement mirrors allowmovement one frame late, so a tap made after any popup has
		// opened is ignored.
		if (lockmovement == true)	yield break;
		
		gameObject.guiTexture.texture = stagelockbutton[1];
		
		yield return new WaitForSeconds (0.2f);
		
		popupmenu.SetActive(true);
		dragstuff.allowmovement = true;
	}
	
    public virtual IEnumerator GoNextStage()
	{		
		if (@lock)	yield break;
		
		currentpagenumber = pagenumber;	
		
		yield return new WaitForSeconds (0.5f);
		
		if(!expansion)
			Application.LoadLevel("PlayPage" + pagenumber.ToString("00"));
		else if(expansion && !expansionboss)
			Application.LoadLevel("ExpPage" + pagenumber.ToString("00"));
		else if(expansionboss)
		{
			storedata = GameObject.Find("xmlstorage").GetComponent("StoreData") as StoreData;
			
			// bossID 1 to 4 maps to lockboss[0] to [3] and to scenes ExpPage11 to ExpPage14. A
			// true entry destroys MainSong and loads the scene; otherwise the popup is swapped for
			// enterkeymenu. Any other bossID does nothing.
			if(bossID == 1)
			{
				if(storedata.lockboss[0] == true)
				{
					GameObject.Destroy(GameObject.Find("MainSong"));
					Application.LoadLevel("ExpPage11");
				}
					else
				{
					popupmenu.SetActive(false);
					enterkeymenu.SetActive(true);
				}
			}
			else if(bossID == 2)
			{
				if(storedata.lockboss[1] == true)
				{
					GameObject.Destroy(GameObject.Find("MainSong"));
					Application.LoadLevel("ExpPage12");
				}
				else
				{
					popupmenu.SetActive(false);
					enterkeymenu.SetActive(true);
				}				
			}
			else if(bossID == 3)
			{
				if(storedata.lockboss[2] == true)
				{
					GameObject.Destroy(GameObject.Find("MainSong"));
					Application.LoadLevel("ExpPage13");
				}
				else
				{
					popupmenu.SetActive(false);
					enterkeymenu.SetActive(true);
				}				
			}
			else if(bossID == 4)
			{
				if(storedata.lockboss[3] == true)
				{
					GameObject.Destroy(GameObject.Find("MainSong"));
					Application.LoadLevel("ExpPage14");
				}
				else
				{
					popupmenu.SetActive(false);
					enterkeymenu.SetActive(true);
				}				
			}			
		}
	}
	
    public virtual void Cancel()
	{
		if(@lock)
			return;		
		
		Debug.Log ("Button Cancel1");
		popupmenu.SetActive(false);
		dragstuff.allowmovement = false;
		gameObject.guiTexture.texture = stagelockbutton[0];	
		
		if(expansionboss)
			enterkeymenu.SetActive(false);
		Debug.Log ("Button Cancel2");
	}		
}
