/// <summary>
/// Runs one shop-screen button: on a press it plays a sound, shows the pressed texture for 0.1 s,
/// then does the single action its flags select. Those actions are opening a purchase pop-up,
/// completing that purchase through the object named "button buy", equipping the chosen item into
/// the potion or bag slot with a fading highlight, or saving store data and loading "Lobby". The
/// static lockbutton, shared by every instance, gates these actions together with
/// LockableShopItemButton.lockbutton while a pop-up is open. BuyItem clears the item buttons' lock,
/// and UnlockAllButton sets both back to true. Start must run first because it finds the money and
/// store objects that purchases and saving use.
/// </summary>
[System.Serializable]
public class ButtonItem : UnityEngine.MonoBehaviour
{
    [System.NonSerialized]
    public static bool lockbutton;
    private TotalMoneyScript totalmoneyscript;
    private LockableShopItemButton selectitem;
    private StoreData storedata;
    private ButtonItem buttonitem;
    public bool CancelPopUp;
    public bool EnablePopUp;
    public bool EnableBuy;
    public bool EnableEquip;
    public bool EnableConfirm;
    /// <summary>
    /// Index 0 is the normal texture and index 1 the pressed one, so at least two entries are
    /// needed.
    /// </summary>
    public UnityEngine.Texture[] activatebutton;
    public UnityEngine.AudioClip pushsound;
    public UnityEngine.GameObject CurrentItem;
    public int CurrentPrice;
    public string CurrentName;
    public int CurrentAmount;
    public UnityEngine.GameObject PopUp;
    public UnityEngine.GameObject PopUpText;
    public UnityEngine.GameObject EquipedPot;
    public UnityEngine.GameObject EquipedBag;
    public UnityEngine.GameObject EquipedFX;
    public bool EnableEquipedFX;
    public bool Potion;
    public bool Bagpack;
    public bool Key;

    public virtual void Start()
    {
        lockbutton = true;
        totalmoneyscript = UnityEngine.GameObject.Find("Total Money").GetComponent("TotalMoneyScript") as TotalMoneyScript;
        storedata = UnityEngine.GameObject.Find("xmlstorage").GetComponent("StoreData") as StoreData;
        if (EnableEquip)
        {
            EquipedPot = UnityEngine.GameObject.Find("EquipedPot");
            EquipedBag = UnityEngine.GameObject.Find("EquipedBag");
            EquipedFX = UnityEngine.GameObject.Find("EquipedFX");
            // Starts the equip highlight invisible at alpha 0. This only happens for equip
            // buttons, which are also the only ones that find the slot objects.
            UnityEngine.Color fxColor = EquipedFX.guiTexture.color;
            fxColor.a = 0;
            EquipedFX.guiTexture.color = fxColor;
            EnableEquipedFX = false;
        }
    }

    public virtual void Update()
    {
        // Each touch that begins inside the texture starts its own Transition, so two such touches
        // in one frame run two transitions.
        if (guiTexture.enabled && UnityEngine.Input.touchCount > 0)
        {
            for (int index = 0; index < UnityEngine.Input.touchCount; index++)
            {
                UnityEngine.Touch touch = UnityEngine.Input.GetTouch(index);
                if (touch.phase == UnityEngine.TouchPhase.Began && guiTexture.HitTest(touch.position))
                    StartCoroutine_Auto(Transition());
            }
        }

        // Alpha drops by 1 per second, so from the 0.5 set in EquipItem the highlight is gone
        // after about 0.5 s, and the fade then stops.
        if (EnableEquipedFX)
        {
            UnityEngine.Color fxColor = EquipedFX.guiTexture.color;
            fxColor.a = EquipedFX.guiTexture.color.a - UnityEngine.Time.deltaTime;
            EquipedFX.guiTexture.color = fxColor;
            if (!(EquipedFX.guiTexture.color.a > 0))
                EnableEquipedFX = false;
        }
    }

    public virtual void OnMouseDown()
    {
        StartCoroutine_Auto(Transition());
    }

    public virtual System.Collections.IEnumerator Transition()
    {
        UnityEngine.AudioSource.PlayClipAtPoint(pushsound, transform.position);
        gameObject.guiTexture.texture = activatebutton[1];
        yield return new UnityEngine.WaitForSeconds(0.1f);
        gameObject.guiTexture.texture = activatebutton[0];
        // Only the first true flag in the order buy, equip, confirm, pop-up acts. For example,
        // with EnableBuy and EnableEquip both true only BuyItem runs. CancelPopUp is tested apart
        // from lockbutton, so a cancel button works even while actions are locked.
        if (lockbutton)
            if (EnableBuy)
                BuyItem();
            else
                if (EnableEquip)
                    StartCoroutine_Auto(EquipItem());
                else
                    if (EnableConfirm)
                        StartCoroutine_Auto(Confirm());
                    else
                        if (EnablePopUp)
                            PopUpConfirm();
        if (CancelPopUp)
            Cancel();
    }

    public virtual void BuyItem()
    {
        // Remembers the item here so that ConfirmBuyItem on this same object can later add to it.
        selectitem = CurrentItem.GetComponent("LockableShopItemButton") as LockableShopItemButton;
        PopUpText.guiText.text = "确定购买" + "\n" + CurrentName + " 价格" + CurrentPrice + "金子";
        PopUp.SetActive(true);
        LockableShopItemButton.lockbutton = false;
    }

    public virtual void PopUpConfirm()
    {
        // Delegates to the "button buy" object, so the purchase uses that button's CurrentPrice
        // and remembered item, not the values on this pop-up button.
        buttonitem = UnityEngine.GameObject.Find("button buy").GetComponent("ButtonItem") as ButtonItem;
        buttonitem.ConfirmBuyItem();
    }

    public virtual void ConfirmBuyItem()
    {
        // The item count is only increased when PurchaseItem returns true. The locks are released
        // and the pop-up closed whether or not the purchase succeeds.
        if (totalmoneyscript.PurchaseItem(CurrentPrice))
        {
            selectitem.AddAmount();
            UnityEngine.Debug.Log("bought an item");
        }
        UnlockAllButton();
        PopUp.SetActive(false);
    }

    public virtual void Cancel()
    {
        UnlockAllButton();
        PopUp.SetActive(false);
    }

    public virtual void UnlockAllButton()
    {
        lockbutton = true;
        LockableShopItemButton.lockbutton = true;
        UnityEngine.Debug.Log("ALL lockbutton set true");
    }

    public virtual System.Collections.IEnumerator EquipItem()
    {
        UnityEngine.AudioSource.PlayClipAtPoint(pushsound, transform.position);
        gameObject.guiTexture.texture = activatebutton[1];
        yield return new UnityEngine.WaitForSeconds(0.1f);
        gameObject.guiTexture.texture = activatebutton[0];
        selectitem = CurrentItem.GetComponent("LockableShopItemButton") as LockableShopItemButton;
        UnityEngine.Color fxColor = EquipedFX.guiTexture.color;
        fxColor.a = 0.5f;
        EquipedFX.guiTexture.color = fxColor;
        EnableEquipedFX = true;
        // With no items left the warning pop-up opens, yet the slot texture and the item's
        // EquipItem call below still happen unless Key is set.
        if (CurrentAmount <= 0)
        {
            LockableShopItemButton.lockbutton = false;
            PopUpText.guiText.text = "物品数量：0" + "\n" + "建议装备其他物品";
            PopUp.SetActive(true);
        }
        if (Potion)
        {
            EquipedFX.transform.position = EquipedPot.transform.position;
            EquipedPot.guiTexture.texture = CurrentItem.guiTexture.texture;
        }
        else
            if (Bagpack)
            {
                EquipedFX.transform.position = EquipedBag.transform.position;
                EquipedBag.guiTexture.texture = CurrentItem.guiTexture.texture;
            }
            else
                if (Key)
                    yield break;
        // Key items leave through yield break above, so only potions, bags and unflagged items
        // reach this call.
        selectitem = CurrentItem.GetComponent("LockableShopItemButton") as LockableShopItemButton;
        selectitem.EquipItem();
    }

    public virtual System.Collections.IEnumerator Confirm()
    {
        UnityEngine.AudioSource.PlayClipAtPoint(pushsound, transform.position);
        gameObject.guiTexture.texture = activatebutton[1];
        yield return new UnityEngine.WaitForSeconds(0.1f);
        gameObject.guiTexture.texture = activatebutton[0];
        // Saves before loading "Lobby", since loading the level replaces the current scene.
        storedata.Save();
        UnityEngine.Application.LoadLevel("Lobby");
    }

    public virtual void InitialPotion(UnityEngine.Texture texture)
    {
        // Sets the slot texture with no highlight. EquipedPot is only found in Start when
        // EnableEquip is set.
        EquipedPot.guiTexture.texture = texture;
    }

    public virtual void InitialBagpack(UnityEngine.Texture texture)
    {
        EquipedBag.guiTexture.texture = texture;
    }

    public virtual void HideButton()
    {
        gameObject.guiTexture.enabled = false;
    }

    public virtual void ShowButton()
    {
        gameObject.guiTexture.enabled = true;
    }
}
