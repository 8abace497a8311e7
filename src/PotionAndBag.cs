/// <summary>
/// Drives an in-game button that spends one potion or one bag item from the saved store counts.
/// Start reads the active item code from storedata.activeitem, at index 1 for potions and index 2
/// for bags, and from it picks the stored amount, the effect size and the button textures; it then
/// finds the health or player-stats object. A touch or mouse press runs AddPlayerHealth or
/// AddPlayerTalisman. Either one flashes the button, spends one item, applies the effect, shows the
/// fading Sign and writes the new count back through SaveToFile. LockButton blocks further presses
/// until the running coroutine ends about 0.3 s later.
/// </summary>
[System.Serializable]
public class PotionAndBag : UnityEngine.MonoBehaviour
{
    private StoreData storedata;
    public bool EnablePotion;
    private HealthStats healthstats;
    private UnityEngine.GameObject PlayerHealth;
    public int addhealth;
    public int amountpotion;
    public bool EnableBagpack;
    private PlayerStats playerstats;
    private UnityEngine.GameObject taomaster;
    public int addtalisman;
    public int amountbag;
    public UnityEngine.Texture[] itemtexture;
    public UnityEngine.GameObject infoTEXT;
    public UnityEngine.Texture[] activatebutton;
    public UnityEngine.AudioClip pushsound;
    public UnityEngine.AudioClip emptysound;
    public UnityEngine.GameObject Sign;
    public bool SignEnable;
    /// <summary>
    /// Codes 1 to 3 map to storedata.potion[1..3] and codes 4 to 6 to storedata.bagpack[1..3]. When
    /// no code matched, itemID keeps its inspector value, and SaveToFile then writes no count but
    /// still calls Save.
    /// </summary>
    public int itemID;
    /// <summary>
    /// Cleared on each accepted press and set back to true only at the end of the use coroutine.
    /// </summary>
    public bool LockButton;

    public virtual void Start()
    {
        LockButton = true;
        storedata = UnityEngine.GameObject.Find("xmlstorage").GetComponent("StoreData") as StoreData;
        if (EnablePotion)
        {
            // Each code uses a texture pair: code 1 uses itemtexture 0 and 1, code 2 uses 2 and 3,
            // code 3 uses 4 and 5. For example, activeitem[1] == 2 gives 500 health per use, the
            // amount from potion[2], and textures 2 and 3. Any other code leaves the amount,
            // effect and textures at their inspector values, and itemtexture needs six entries.
            if (storedata.activeitem[1] == 1)
            {
                itemID = 1;
                amountpotion = storedata.potion[1];
                addhealth = 30;
                gameObject.guiTexture.texture = itemtexture[0];
                // Overwrites activatebutton so the press flash shows the chosen item's own normal
                // and pressed pair.
                activatebutton[0] = itemtexture[0];
                activatebutton[1] = itemtexture[1];
            }
            else
                if (storedata.activeitem[1] == 2)
                {
                    itemID = 2;
                    amountpotion = storedata.potion[2];
                    addhealth = 500;
                    gameObject.guiTexture.texture = itemtexture[2];
                    activatebutton[0] = itemtexture[2];
                    activatebutton[1] = itemtexture[3];
                }
                else
                    if (storedata.activeitem[1] == 3)
                    {
                        itemID = 3;
                        amountpotion = storedata.potion[3];
                        addhealth = 10000;
                        gameObject.guiTexture.texture = itemtexture[4];
                        activatebutton[0] = itemtexture[4];
                        activatebutton[1] = itemtexture[5];
                    }
            // Runs after the code checks, so the health lookup and the count label happen even
            // when no code matched.
            PlayerHealth = UnityEngine.GameObject.Find("Health");
            healthstats = PlayerHealth.GetComponent("HealthStats") as HealthStats;
            infoTEXT.guiText.text = "x" + amountpotion;
        }
        else
            if (EnableBagpack)
            {
                // Bag codes follow the same pattern, giving 5, 20 or 120 talismans per use.
                if (storedata.activeitem[2] == 4)
                {
                    itemID = 4;
                    amountbag = storedata.bagpack[1];
                    addtalisman = 5;
                    gameObject.guiTexture.texture = itemtexture[0];
                    activatebutton[0] = itemtexture[0];
                    activatebutton[1] = itemtexture[1];
                }
                else
                    if (storedata.activeitem[2] == 5)
                    {
                        itemID = 5;
                        amountbag = storedata.bagpack[2];
                        addtalisman = 20;
                        gameObject.guiTexture.texture = itemtexture[2];
                        activatebutton[0] = itemtexture[2];
                        activatebutton[1] = itemtexture[3];
                    }
                    else
                        if (storedata.activeitem[2] == 6)
                        {
                            itemID = 6;
                            amountbag = storedata.bagpack[3];
                            addtalisman = 120;
                            gameObject.guiTexture.texture = itemtexture[4];
                            activatebutton[0] = itemtexture[4];
                            activatebutton[1] = itemtexture[5];
                        }
                this.taomaster = UnityEngine.GameObject.Find("TaoMaster");
                playerstats = this.taomaster.GetComponent("PlayerStats") as PlayerStats;
                infoTEXT.guiText.text = "x" + amountbag;
            }
    }

    public virtual void Update()
    {
        if (guiTexture.enabled && UnityEngine.Input.touchCount > 0)
        {
            for (int index = 0; index < UnityEngine.Input.touchCount; index++)
            {
                UnityEngine.Touch touch = UnityEngine.Input.GetTouch(index);
                // LockButton is cleared by the first matching touch, so any later touches in the
                // same frame do nothing.
                if (touch.phase == UnityEngine.TouchPhase.Began && guiTexture.HitTest(touch.position) && LockButton)
                {
                    if (EnablePotion)
                        StartCoroutine_Auto(AddPlayerHealth());
                    else
                        if (EnableBagpack)
                            StartCoroutine_Auto(AddPlayerTalisman());
                    LockButton = false;
                }
            }
        }
        if (SignEnable)
        {
            UnityEngine.Color signColor = Sign.guiTexture.color;
            // Alpha falls by 0.5 per second, so from the 0.75 set on use the Sign takes about 1.5
            // s to fade, and is then disabled.
            signColor.a = Sign.guiTexture.color.a - UnityEngine.Time.deltaTime * 0.5f;
            Sign.guiTexture.color = signColor;
            if (!(Sign.guiTexture.color.a > 0))
            {
                SignEnable = false;
                Sign.guiTexture.enabled = false;
            }
        }
    }

    public virtual void OnMouseDown()
    {
        // Mouse path with the same lock and branch order as the touch path in Update.
        if (LockButton)
        {
            if (EnablePotion)
                StartCoroutine_Auto(AddPlayerHealth());
            else
                if (EnableBagpack)
                    StartCoroutine_Auto(AddPlayerTalisman());
            LockButton = false;
        }
    }

    public virtual System.Collections.IEnumerator AddPlayerHealth()
    {
        gameObject.guiTexture.texture = activatebutton[1];
        yield return new UnityEngine.WaitForSeconds(0.1f);
        gameObject.guiTexture.texture = activatebutton[0];
        // The count is checked after the 0.1 s flash. For example, 3 potions become 2, the label
        // reads "x2" and the new count is saved. When empty it plays emptysound, clamps the count
        // to 0 and saves nothing.
        if (amountpotion > 0)
        {
            UnityEngine.AudioSource.PlayClipAtPoint(pushsound, transform.position);
            UnityEngine.Color signColor = Sign.guiTexture.color;
            signColor.a = 0.75f;
            Sign.guiTexture.color = signColor;
            SignEnable = true;
            Sign.guiTexture.enabled = true;
            amountpotion--;
            healthstats.AddLife(addhealth);
            infoTEXT.guiText.text = "x" + amountpotion;
            SaveToFile();
            UnityEngine.Debug.Log("added health " + addhealth);
        }
        else
            if (amountpotion <= 0)
            {
                UnityEngine.AudioSource.PlayClipAtPoint(emptysound, transform.position);
                amountpotion = 0;
                UnityEngine.Debug.Log("not enough potion");
            }
        // Waiting here makes a full press cycle about 0.3 s before the button accepts input again.
        yield return new UnityEngine.WaitForSeconds(0.2f);
        LockButton = true;
    }

    public virtual System.Collections.IEnumerator AddPlayerTalisman()
    {
        gameObject.guiTexture.texture = activatebutton[1];
        yield return new UnityEngine.WaitForSeconds(0.1f);
        gameObject.guiTexture.texture = activatebutton[0];
        // Same flow as AddPlayerHealth, but for bag items, giving talismans through playerstats.
        if (amountbag > 0)
        {
            UnityEngine.AudioSource.PlayClipAtPoint(pushsound, transform.position);
            UnityEngine.Color signColor = Sign.guiTexture.color;
            signColor.a = 0.75f;
            Sign.guiTexture.color = signColor;
            SignEnable = true;
            Sign.guiTexture.enabled = true;
            amountbag--;
            playerstats.AddTalisman(addtalisman);
            infoTEXT.guiText.text = "x" + amountbag;
            SaveToFile();
            UnityEngine.Debug.Log("added talisman " + addtalisman);
        }
        else
            if (amountbag <= 0)
            {
                UnityEngine.AudioSource.PlayClipAtPoint(emptysound, transform.position);
                amountbag = 0;
                UnityEngine.Debug.Log("not enough bagpack");
            }
        yield return new UnityEngine.WaitForSeconds(0.2f);
        LockButton = true;
    }

    public virtual void SaveToFile()
    {
        // Only the count that matches itemID is written: amountpotion for codes 1 to 3, amountbag
        // for 4 to 6.
        if (itemID == 1)
            storedata.potion[1] = amountpotion;
        else
            if (itemID == 2)
                storedata.potion[2] = amountpotion;
            else
                if (itemID == 3)
                    storedata.potion[3] = amountpotion;
                else
                    if (itemID == 4)
                        storedata.bagpack[1] = amountbag;
                    else
                        if (itemID == 5)
                            storedata.bagpack[2] = amountbag;
                        else
                            if (itemID == 6)
                                storedata.bagpack[3] = amountbag;
        // Saves all store data on every use, not just the slot changed above.
        storedata.Save();
    }
}
