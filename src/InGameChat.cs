/*
 * Runs a tap-through dialogue in which each tap or click on this object's GUI texture advances
 * AddNum to the next page. Each page sets the chat text, the character and camera animations and
 * an optional sound, all taken from arrays indexed by that page. After the last page it does one
 * of two things: it fades out and loads the scene named by pagename, or, when startchat is set, it
 * ends the opening chat in place and disables itself. A timer started in Start can also slide the
 * object into view once doorInterval seconds have passed. The messageblock flag keeps page changes
 * from overlapping.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class InGameChat : MonoBehaviour {
    /// <summary>
    /// Target local y for the opening slide: with Direction 1 the object rises until it passes this
    /// value, and with -1 it falls until it is below it.
    /// </summary>
    public float OpenLocation = 0.01f;
    /// <summary>
    /// Target world x for the closing slide, reached by subtracting DoorCloseSpeed times Direction
    /// each frame.
    /// </summary>
    public float CloseLocation = 0.01f;
    /// <summary>
    /// Both speeds are units per frame, not per second, so how long a slide takes depends on frame
    /// rate.
    /// </summary>
    public float DoorOpenSpeed = 0.03f; //0.03f default
    public float DoorCloseSpeed = 0.05f; //0.05 default
    /// <summary>
    /// Only 1 and -1 are checked by the clamps in Update; with any other value the object keeps
    /// moving and Active is never cleared.
    /// </summary>
    public int Direction = 1;
    bool DoorOpen = true;
	bool DoorClose = true;
    public bool Active;
    public float doorInterval = 5f;
	private float startTime;
    public AudioClip dooropensound;
    public AudioClip doorclosesound;
    /// <summary>
    /// Makes the timed OpenDoor in Update fire at most once, even if ResetTime is called again.
    /// </summary>
    bool bOnetime = true;
    /// <summary>
    /// Index of the last page. Pages 0 through TotalPages are shown, so every per-page array needs
    /// TotalPages + 1 entries.
    /// </summary>
    public int TotalPages = 9;
    public bool EnableButtonMode;
    public bool mutesound;
    public bool startchat;
    private bool messageblock = false;
    public Texture[] activateimage;
    public string[] characterChat;
    public string[] animationlistHero;
    public string[] animationlistGirl;
    public string[] animationlistThird;
    public GameObject[] characterlist;
    /// <summary>
    /// Number of hiddenspawnpoint entries activated when the opening chat ends; it must not exceed
    /// that array's length.
    /// </summary>
    public int hiddenspawnlimit = 3;
    public GameObject[] hiddenspawnpoint;
    public bool EnableBlockMessage;
    public bool EnableSoundPerPage;
    public float[] blocktime;
    public AudioClip[] soundperpage;
    public GUIText GameText;

    private TransDoorScript transdoorscript;
    private TransDoorScript transdoorscript2;
    private TransDoorScript transdoorscript3;
    
    private PlayerStats playerstats;

    private fadetexture Fadetexture;
    private GenericSceneSelectScript genericsceneselectscript;
    /// <summary>
    /// Current page index. It starts at -1 so that the first tap shows page 0.
    /// </summary>
    public int AddNum = -1;

    public bool EnableThirdCharacter;
    /// <summary>
    /// Page on which the third character first appears; see TransitionScene.
    /// </summary>
    public int NewChaNum;

    public string pagename = "Lobby";

    public GameObject cameramain;
    public bool EnableCamera;
    public GameObject[] nextcamera;
    public string[] cameraplaylist;

    public bool enableFadeSong = true;

	public void Start () {
        ResetTime();
        // The BulletMiss collider stays off during the chat and is turned back on only when the
        // opening chat finishes.
        GameObject.Find ("BulletMiss").collider.enabled = false;

        //this is for skip animation
        if (startchat==true)
        {
            // Only the opening chat looks up the skip controller, and the startchat endings later
            // rely on this reference having been set here.
            genericsceneselectscript = GameObject.Find("GameSkipChat").GetComponent("GenericSceneSelectScript") as GenericSceneSelectScript;
            genericsceneselectscript.SkipChatBegin = true;
            genericsceneselectscript.SkipChatEnd = false;
        }
	}
	public void ResetTime () {
		startTime = doorInterval + Time.time;
	}
	/// <summary>
	/// True once Time.time passes the deadline set by ResetTime; for example, with doorInterval 5
	/// and a reset at time 2, it becomes true after 7.
	/// </summary>
	public bool IsTimeUp () {
		return startTime - Time.time < 0 ? true : false;
	}
	/// <summary>
	/// Active lets Update move the object toward CloseLocation; the clamp clears Active on arrival.
	/// </summary>
	public void CloseDoor () {
		Active = true;
		DoorClose = true;
		DoorOpen = false;
        if(mutesound==false)
            AudioSource.PlayClipAtPoint(doorclosesound, transform.position);
	}
	public void OpenDoor () {
		Active = true;
		DoorClose = false;
		DoorOpen = true;

        // Opening also reveals the chat text and the skip button.
        GameObject.Find("GameText").guiText.enabled = true;
        GameObject.Find("GameSkipChat").guiTexture.enabled = true;
        if (mutesound == false)
            AudioSource.PlayClipAtPoint(dooropensound, transform.position);
	}
	public void Update () {
		//touch handling
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
                {
                    // StartCoroutine runs TransitionScene up to its first yield before returning,
                    // so the coroutine checks messageblock while it is still false. Setting the
                    // flag afterwards then blocks taps until that coroutine clears it. A tap made
                    // while blocked starts a coroutine that exits at once.
                    StartCoroutine(TransitionScene());
                    messageblock = true;
                }
            }
        }

		// Fires only once and only after doorInterval has passed; without EnableButtonMode it just
		// uses up the one-time flag.
		if (IsTimeUp() == true && DoorOpen == true && bOnetime == true) {
            bOnetime = false;
            if(EnableButtonMode==true)
                OpenDoor();
		}
		Vector3 vLocation = new Vector3(0,0,0);
		if (Active == true) {
			
			// Example with Direction 1, OpenLocation 0.01 and speed 0.03 from y -0.1: the object
			// goes to -0.07, -0.04 and -0.01, then 0.02 passes the target, so y is clamped to 0.01
			// and the slide stops.
			if (DoorOpen == true) {
				vLocation = this.gameObject.transform.localPosition;
				vLocation.y += DoorOpenSpeed * Direction;
				if (Direction == 1 && vLocation.y > OpenLocation) {
					vLocation.y = OpenLocation;
					Active = false;
				}
				else if (Direction == -1 && vLocation.y < OpenLocation) {
					vLocation.y = OpenLocation;
					Active = false;
				}
				this.gameObject.transform.localPosition = vLocation;
			}
			
			// Closing moves world x while opening moves local y, so the two slides act on
			// different axes.
			if (DoorClose == true) {
				vLocation = this.gameObject.transform.position;
				vLocation.x -= DoorCloseSpeed * Direction;
				if (Direction == 1 && vLocation.x < CloseLocation) {
					vLocation.x = CloseLocation;
					Active = false;
				}
				else if (Direction == -1 && vLocation.x > CloseLocation) {
					vLocation.x = CloseLocation;
					Active = false;
				}
				this.gameObject.transform.position = vLocation;
			}
		}
	}

    public void OnMouseDown() {
        StartCoroutine(TransitionScene());
        messageblock=true;
    }

    public IEnumerator TransitionScene()
    {
        if (messageblock == false)
        {
            // AddNum equals TotalPages only after the last page has been shown, so this tap ends
            // the chat instead of advancing.
            if (this.AddNum == TotalPages)
            {
                if (startchat == false)
                {
                    GameObject.Find("blacktransition").guiTexture.enabled = true;
                    Fadetexture = GameObject.Find("blacktransition").GetComponent("fadetexture") as fadetexture;
                    StartCoroutine(Fadetexture.FadeBlack());
                    GameObject.Find("GameSkipChat").guiTexture.enabled = false;
                    this.StartCoroutine(FadeSong());
                    // Waits 3 seconds while the black fade and the 1.75-second FadeSong run before
                    // loading. messageblock stays set, so further taps do nothing.
                    yield return new WaitForSeconds(3);
                    Application.LoadLevel(pagename);
                    yield break;
                }

                if (startchat == true)
                {
                    playerstats = GameObject.Find("TaoMaster").GetComponent("PlayerStats") as PlayerStats;
                                            //for skip button
                    playerstats.EndStartChat();

                    characterlist[2].SetActive(false);
                    GameText.text = "";
                    GameObject.Find("GameText").guiText.enabled = false;
                    GameObject.Find("GameSkipChat").guiTexture.enabled = false;
                    for (int i = 0; i < hiddenspawnlimit; i++)
                        hiddenspawnpoint[i].SetActive(true);

                    yield return null;
                    GameObject.Find("BulletMiss").collider.enabled = true;

                    // The two lines after deactivation still run in this same step, because the
                    // coroutine stops only at its next yield.
                    this.gameObject.SetActive(false);
                    genericsceneselectscript.SkipChatBegin = false;
                    genericsceneselectscript.SkipChatEnd = true;
                    yield break;
                }
            }
            // Example with NewChaNum 4: the tap made while AddNum is 3 activates the character,
            // and AddNum then becomes 4, so it appears on page 4.
            if (EnableThirdCharacter == true && this.AddNum == NewChaNum - 1)
            {
                characterlist[2].SetActive(true);
                transdoorscript = characterlist[2].GetComponent("TransDoorScript") as TransDoorScript;
                transdoorscript.OpenDoor();//the code for active the the character
            }
            this.AddNum = this.AddNum + 1;
            GameObject.Find("GameSkipChat").guiTexture.enabled = true;
            if (mutesound == false)
                AudioSource.PlayClipAtPoint(doorclosesound, transform.position);

            // Every page resets this object's texture to the first activateimage entry.
            gameObject.guiTexture.texture = activateimage[0];
            GameText.text = characterChat[AddNum];
            characterlist[0].animation.Play(animationlistHero[AddNum]);
            characterlist[1].animation.Play(animationlistGirl[AddNum]);
            // When enabled, animationlistThird is read on every page, including pages before the
            // character appears, so it needs a full-length array.
            if (EnableThirdCharacter == true)
                characterlist[2].animation.Play(animationlistThird[AddNum]);
            if (EnableCamera == true)
            {
                cameramain.transform.position = nextcamera[AddNum].transform.position;
                cameramain.transform.rotation = nextcamera[AddNum].transform.rotation;
                cameramain.animation.Play(cameraplaylist[AddNum]);
            }
            if (EnableSoundPerPage == true)
                AudioSource.PlayClipAtPoint(soundperpage[AddNum], transform.position);

            // Taps stay blocked for this page's blocktime seconds before the next page can start.
            if (EnableBlockMessage == true)
                yield return new WaitForSeconds(blocktime[AddNum]);

            // This yield makes sure the coroutine suspends at least once, so the caller's
            // messageblock = true runs before the next line clears it. Without it, a page with no
            // block time would leave taps blocked for good.
            yield return null;
            messageblock = false;
            Debug.Log("swap texture");
        }
    }

    /// <summary>
    /// Ends the chat from any page with the same two endings as the last-page branch of
    /// TransitionScene, ignoring messageblock and AddNum.
    /// </summary>
    public IEnumerator SkipChat()
    {
        if (startchat == false)
        {
            GameObject.Find("blacktransition").guiTexture.enabled = true;
            Fadetexture = GameObject.Find("blacktransition").GetComponent("fadetexture") as fadetexture;
            StartCoroutine(Fadetexture.FadeBlack());
            GameObject.Find("GameSkipChat").guiTexture.enabled = false;
            this.StartCoroutine(FadeSong());
            yield return new WaitForSeconds(3);

            Application.LoadLevel(pagename);
            yield break;
        }

        if (startchat == true)
        {
            playerstats = GameObject.Find("TaoMaster").GetComponent("PlayerStats") as PlayerStats;
            //for skip button
            playerstats.EndStartChat();

            characterlist[2].SetActive(false);
            GameText.text = "";
            GameObject.Find("GameText").guiText.enabled = false;
            GameObject.Find("GameSkipChat").guiTexture.enabled = false;
            for (int i = 0; i < hiddenspawnlimit; i++)
                hiddenspawnpoint[i].SetActive(true);

            yield return null;
            GameObject.Find("BulletMiss").collider.enabled = true;

            this.gameObject.SetActive(false);
            genericsceneselectscript.SkipChatBegin = false;
            genericsceneselectscript.SkipChatEnd = true;
            yield break;
        }

    }

    /// <summary>
    /// Steps the global listener volume from 0.9 down to 0 over seven 0.25-second waits, 1.75
    /// seconds in all. Nothing here restores the volume afterwards.
    /// </summary>
    public IEnumerator FadeSong()
    {
        if (enableFadeSong)
            {
                //fade song
                AudioListener.volume = 0.9f;
                yield return new WaitForSeconds(0.25f);
                AudioListener.volume = 0.7f;
                yield return new WaitForSeconds(0.25f);
                AudioListener.volume = 0.5f;
                yield return new WaitForSeconds(0.25f);
                AudioListener.volume = 0.4f;
                yield return new WaitForSeconds(0.25f);
                AudioListener.volume = 0.3f;
                yield return new WaitForSeconds(0.25f);
                AudioListener.volume = 0.2f;
                yield return new WaitForSeconds(0.25f);
                AudioListener.volume = 0.1f;
                yield return new WaitForSeconds(0.25f);
                AudioListener.volume = 0f;
            }
    }
}
