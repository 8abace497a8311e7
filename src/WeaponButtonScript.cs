/// <summary>
/// Drives a touch or mouse button that steps a weapon slot object and can open a purchase popup. A
/// began touch inside the button's GUI texture, or a mouse press, starts TransitionScene, which
/// holds buttonlock while it nudges WeaponSlot within a limit, flashes the pressed texture and
/// plays a sound. Update tracks the slot's x position and, when detectinfo is on, shows the info
/// text for this weapon. UnlockWeaponConfirm and Cancel handle the popup's answers; the first asks
/// the RobotSelectScript on the ControlSelection object to unlock either the consumable or the
/// purchasable item.
/// </summary>
[System.Serializable]
public class WeaponButtonScript : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Two textures: index 0 is the resting look, index 1 the pressed look shown for 0.1 seconds.
    /// </summary>
    public UnityEngine.Texture[] activatebutton;
    public UnityEngine.AudioClip pushsound;
    private RobotSelectScript robotselectscript;
    private TotalMoneyScript totalmoneyscript;
    private ReadSelect readselect;
    /// <summary>
    /// Held for the whole run of TransitionScene so repeated presses cannot start overlapping
    /// transitions.
    /// </summary>
    private bool buttonlock;
    public bool consumableitem;
    public int weaponprice;
    public int TotalBalance;
    public UnityEngine.GameObject WeaponSlot;
    public int TranslateValue;
    /// <summary>
    /// One-based: the infographic lookup and both unlock calls use weaponunlockID - 1, so ID 3
    /// selects index 2.
    /// </summary>
    public int weaponunlockID;
    /// <summary>
    /// Threshold for the slot's x position; both move branches compare against Limit - 4, not Limit
    /// itself.
    /// </summary>
    public int Limit;
    public bool translatemodeup;
    public bool translatemodedown;
    public bool unlockmode;
    public int CurrentPos;
    private fadetexture Fadetexture;
    private fadetexture Fadetexture2;
    public UnityEngine.GameObject glowslot04;
    public UnityEngine.GameObject glowMoney;
    public UnityEngine.GameObject popupmenu;
    public UnityEngine.GameObject infomenu;
    public bool detectinfo;
    public string[] infographic;
    public WeaponButtonScript()
    {
        TranslateValue = 1;
        translatemodeup = true;
    }

    public virtual System.Collections.IEnumerator Start()
    {
        // Fade controllers for the slot glow and money glow are cached once; glowslot04 and
        // glowMoney must be assigned before Start runs or these lookups throw.
        Fadetexture = glowslot04.GetComponent("fadetexture") as fadetexture;
        Fadetexture2 = glowMoney.GetComponent("fadetexture") as fadetexture;
        yield return new UnityEngine.WaitForSeconds(2);
        var TotalBalance = (UnityEngine.GameObject.Find("Total Money").GetComponent("TotalMoneyScript") as TotalMoneyScript).balance;
    }

    public virtual void Update()
    {
        if (guiTexture.enabled == true && UnityEngine.Input.touchCount > 0)
            {
                for (var touchIndex = 0; touchIndex < UnityEngine.Input.touchCount; touchIndex++)
                {
                    var touch = UnityEngine.Input.GetTouch(touchIndex);
                    // The coroutine sets buttonlock before its first yield, so a second began
                    // touch in the same frame is blocked while a move is in progress.
                    if (touch.phase == UnityEngine.TouchPhase.Began && guiTexture.HitTest(touch.position))
                    if (!buttonlock)
                    StartCoroutine(TransitionScene());
                }
            }
        // The cast truncates toward zero: an x of 3.7 gives 3, and -2.5 gives -2.
        CurrentPos = (int) WeaponSlot.transform.position.x;
        // Runs every frame while on, so infographic needs at least weaponunlockID entries.
        if (detectinfo)
        infomenu.guiText.text = infographic[weaponunlockID - 1];
    }

    public virtual void OnMouseDown()
    {
        if (!buttonlock)
        StartCoroutine(TransitionScene());
    }

    public virtual System.Collections.IEnumerator TransitionScene()
    {
        buttonlock = true;
        // Moves only when x is at least Limit - 4; with Limit 10, an x of 6 moves and 5.5 does
        // not.
        if (translatemodeup)
        if (!(WeaponSlot.transform.position.x < Limit - 4))
        {
            // Dims the slot glow to a quarter while stepping; UnlockWeaponConfirm restores it to
            // full.
            Fadetexture.alpha = 0.25f;
            WeaponSlot.transform.Translate(0, TranslateValue, 0);
            UnityEngine.AudioSource.PlayClipAtPoint(pushsound, this.transform.position);
            this.gameObject.guiTexture.texture = activatebutton[1];
            yield return new UnityEngine.WaitForSeconds(0.1f);
            this.gameObject.guiTexture.texture = activatebutton[0];
            yield return new UnityEngine.WaitForSeconds(0.25f);
        }

        // Mirror test: moves only when x is at most Limit - 4, using the same Translate call as
        // the up branch.
        if (translatemodedown)
        if (!(WeaponSlot.transform.position.x > Limit - 4))
        {
            Fadetexture.alpha = 0.25f;
            WeaponSlot.transform.Translate(0, TranslateValue, 0);
            UnityEngine.AudioSource.PlayClipAtPoint(pushsound, this.transform.position);
            this.gameObject.guiTexture.texture = activatebutton[1];
            yield return new UnityEngine.WaitForSeconds(0.1f);
            this.gameObject.guiTexture.texture = activatebutton[0];
            yield return new UnityEngine.WaitForSeconds(0.25f);
        }

        // The popup opens after any move, so a button with a move mode and unlockmode both set
        // moves first, then asks.
        if (unlockmode)
        popupmenu.SetActive(true);
        buttonlock = false;
    }

    public virtual System.Collections.IEnumerator UnlockWeaponConfirm()
    {
        UnityEngine.Debug.Log("weaponbuttonscript bug");
        Fadetexture.alpha = 1;
        Fadetexture2.alpha = 1;
        UnityEngine.AudioSource.PlayClipAtPoint(pushsound, this.transform.position);
        this.gameObject.guiTexture.texture = activatebutton[1];
        yield return new UnityEngine.WaitForSeconds(0.1f);
        this.gameObject.guiTexture.texture = activatebutton[0];
        yield return new UnityEngine.WaitForSeconds(0.25f);
        // Consumables leave here right after the unlock call, so popupmenu stays active; only the
        // purchase path hides it.
        if (consumableitem)
        {
            // ControlSelection is looked up on each confirm rather than cached, and it must exist
            // or the call throws.
            robotselectscript = UnityEngine.GameObject.Find("ControlSelection").GetComponent("RobotSelectScript") as RobotSelectScript;
            robotselectscript.UnlockConsumableItem(weaponunlockID - 1);
            UnityEngine.Debug.Log("weaponbuttonscript bug2");
            yield break;
        }

        robotselectscript = UnityEngine.GameObject.Find("ControlSelection").GetComponent("RobotSelectScript") as RobotSelectScript;
        robotselectscript.UnlockPurchaseItem(weaponunlockID - 1);
        popupmenu.SetActive(false);
        UnityEngine.Debug.Log("weaponbuttonscript bug3");
    }

    /// <summary>
    /// Hides the popup without unlocking anything or changing the glow alphas.
    /// </summary>
    public virtual void Cancel()
    {
        popupmenu.SetActive(false);
    }
}
