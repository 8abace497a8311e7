/*
 * Shows and updates the player's stored health total, read and written through XMLHealthReader,
 * and marks the matching upgrade slot in a row of health icons. Start loads the stored total and
 * potion counts and finds the shared UI objects by name. Update redraws on every frame, AddHealth
 * raises the total by the level taken from TotalMoneyScript, and ResetHealth writes fixed starting
 * values back.
 */
using System;
using UnityScript.Lang;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SocialPlatforms;

[Serializable]
public class TotalHealthScript : MonoBehaviour
{
    private XMLHealthReader reader;
    public int balance;
    public int Potion01Balance;
    public int Potion02Balance;
    public int Potion03Balance;
    public int healthincrement;
    public Texture[] activatehealth;
    public int[] balancelevel;
    public string[] healthinfo;
    public int j;
    public int slotlimit;
    public GameObject[] HealthIcon;
    public GameObject HealthButton;
    public GameObject HealthInfo;
    public GameObject HealthBigIcon;
    private DetectIcon detecticon;
    private DetectIcon2 detecticon2;
    private GameObject Tmoney;
    private GameObject Detect2;
    private GameObject BuyHealthButton;
    private GameObject BuyHealthFuture;
    public virtual void Start()
    {
        reader = new XMLHealthReader();
        reader.ReadHealth();
        balance = reader.ReadTotalamount();
        Tmoney = GameObject.Find("Total Money");
        Detect2 = GameObject.Find("GUIHealthIcon");
        detecticon2 = Detect2.GetComponent("DetectIcon2") as DetectIcon2;
        BuyHealthButton = GameObject.Find("BuyHealthButton");
        BuyHealthFuture = GameObject.Find("BuyHealthFuture");
        Potion01Balance = reader.ReadTotalamount2();
        Potion02Balance = reader.ReadTotalamount3();
        Potion03Balance = reader.ReadTotalamount4();
    }
    public virtual void Update()
    {
        guiText.text = string.Empty + reader.ReadTotalamount();
        // balance is matched against each balancelevel entry; on a match, slot j gets its active
        // texture, the health button moves to that icon's height, and the info text and big icon
        // show the next slot's entries.
        for (j = 0; j < slotlimit; ++j)
        {
            healthincrement = (Tmoney.GetComponent("TotalMoneyScript") as TotalMoneyScript).healthlevel;
            if (balance == balancelevel[j])
            {
                HealthIcon[j].guiTexture.texture = activatehealth[j];
                Vector3 buttonPosition = HealthButton.transform.localPosition;
                buttonPosition.y = HealthIcon[j].transform.localPosition.y;
                HealthButton.transform.localPosition = buttonPosition;
                detecticon = HealthIcon[j].GetComponent("DetectIcon") as DetectIcon;
                HealthInfo.guiText.text = HealthIcon[j + 1].guiText.text;
                HealthBigIcon.guiTexture.texture = activatehealth[j + 1];
            }
            // Reaching the value in balancelevel[23] hides both buy buttons.
            if (balance == balancelevel[23])
            {
                BuyHealthButton.SetActive(false);
                BuyHealthFuture.SetActive(false);
            }
        }
    }
    public virtual IEnumerator AddHealth()
    {
        // healthincrement is refreshed only by Update, so it holds the level read on the latest
        // frame; the new total is saved only when it is not negative.
        balance = reader.ReadTotalamount() + healthincrement;
        if (balance >= 0)
        {
            reader.WriteTotalamount(balance);
            reader.Save();
            yield return null;
            // Re-runs DetectIcon2's Start one frame after the save.
            detecticon2.Start();
        }
    }
    public virtual IEnumerator ResetHealth()
    {
        // Multiplying by zero discards the stored values: health becomes 30 and the first potion
        // 50, while the other two potion counts are written back unchanged.
        balance = reader.ReadTotalamount() * 0 + 30;
        Potion01Balance = reader.ReadTotalamount2() * 0 + 50;
        Potion02Balance = reader.ReadTotalamount3();
        Potion03Balance = reader.ReadTotalamount4();
        yield return null;
        reader.WriteTotalamount2(Potion01Balance);
        reader.WriteTotalamount3(Potion02Balance);
        reader.WriteTotalamount4(Potion03Balance);
        if (balance >= 0)
        {
            reader.WriteTotalamount(balance);
            reader.Save();
        }
        Debug.Log("Health and Potion reset!");
    }
    public virtual int GetBalance()
    {
        return balance;
    }
    public virtual void Main()
    {

    }
}
