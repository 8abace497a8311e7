/*
 * Drives an on-screen button that fires either a timed special power or a consumable health
 * potion, gated by one cooldown. ResetTime stamps when the cooldown ends, IsTimeUp checks it, and
 * Update redraws the button texture and a charge bar from the time left on every frame. A touch or
 * click runs TransitionScene, which for a power plays a robot animation and briefly enables a hit
 * collider, and for a potion spends one stored use, heals the Health object and writes the new
 * count back through XMLHealthReader. When uses reach zero, block and n switch the button to its
 * depleted look and empty the bar.
 */
using System;
using UnityScript.Lang;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.SocialPlatforms;

[Serializable]
public class SpecialShootScript : MonoBehaviour
{
    public float shootInterval = 0.1f;
    public float shootDelay = 0.1f;
    private float startTime;
    public float powerposition;
    public Texture[] rechargebutton;
    public Transform healthBar;
    public float rechargePercentage = 100.0f;
    public GameObject superpower;
    public string powerrobot01;
    public string powername01;
    public AudioClip powersound;
    public bool poweractivated = true;
    public float colliderdelay = 0.1f;
    public GameObject poweranimation;
    public float SlowMotionSpeed = 1;
    public float DurationSlow = 1.0f;
    public float AnimationTime;
    public bool ConsumableItem;
    public int AmountUsage = 3;
    public int AmountAddLife = 10;
    private XMLHealthReader reader;
    private HealthStats healthstats;
    private ACam acam;
    public bool block;
    /// <summary>
    /// Index of the texture shown once the cooldown has ended: 0 normally, 1 after a consumable is
    /// used up.
    /// </summary>
    private int n;
    public GameObject ConsumableCount;
    public bool PotionLevel01;
    public bool PotionLevel02;
    public bool PotionLevel03;
    public virtual IEnumerator Start()
    {
        ResetTime();
        yield return null;
        // Detaches, then reparents the button under the object named Main Gui, one frame after
        // start.
        transform.parent = null;
        this.gameObject.transform.parent = GameObject.Find("Main Gui").transform;
        if (ConsumableItem)
        {
            reader = new XMLHealthReader();
            reader.ReadHealth();
            // If more than one level flag is set, the last matching read wins, so Level03 takes
            // precedence here.
            if (PotionLevel01) AmountUsage = reader.ReadTotalamount2();
            if (PotionLevel02) AmountUsage = reader.ReadTotalamount3();
            if (PotionLevel03) AmountUsage = reader.ReadTotalamount4();
            if (AmountUsage <= 0) StartCoroutine(ConsumableZero());
        }
    }
    public virtual void ResetTime()
    {
        startTime = shootInterval + Time.time;
    }
    public virtual bool IsTimeUp()
    {
        return startTime - Time.time < 0;
    }
    public virtual void Update()
    {
        if (ConsumableItem) ConsumableCount.guiText.text = string.Empty + AmountUsage;
        if (poweractivated && Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                Touch touch = Input.GetTouch(i);
                // Every touch that begins inside the button's GUI texture starts its own
                // TransitionScene, and the cooldown check there turns the later ones away while
                // the first is charging.
                if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)) StartCoroutine(TransitionScene());
            }
        }
        if (IsTimeUp())
        {
            this.gameObject.guiTexture.texture = rechargebutton[n];
            // block keeps the bar empty no matter how much cooldown is left.
            if (block)
            {
                healthBar.localScale = new Vector3(0, healthBar.localScale.y, healthBar.localScale.z);
            }
            else
            {
                healthBar.localScale = new Vector3(1, healthBar.localScale.y, healthBar.localScale.z);
            }
        }
        else
        {
            this.gameObject.guiTexture.texture = rechargebutton[1];
            if (block)
            {
                healthBar.localScale = new Vector3(0, healthBar.localScale.y, healthBar.localScale.z);
            }
            else
            {
                // Simplifies to 1 minus remaining over interval: with shootInterval 2 and 0.5
                // seconds left, the bar scale is 0.75.
                float percentage = (300 - (startTime - Time.time) / shootInterval * 300) / 300;
                healthBar.localScale = new Vector3(percentage, healthBar.localScale.y, healthBar.localScale.z);
            }
        }
    }
    public virtual void SetChargeSeconds(object speed)
    {
        // Unboxes the argument as a float and makes it the cooldown length for the next ResetTime.
        shootInterval = RuntimeServices.UnboxSingle(speed);
    }
    public virtual void OnMouseDown()
    {
        StartCoroutine(TransitionScene());
    }
    public virtual IEnumerator TransitionScene()
    {
        // The shared cooldown gates both the special power and potions; ResetTime restarts it
        // at once, so a second tap during the waits below finds it running, and after each use.
        if (poweractivated && IsTimeUp())
        {
            ResetTime();
            if (!ConsumableItem)
            {
                // SlowMotion runs alongside the rest of this sequence, so the waits below are also
                // stretched while timeScale is lowered.
                StartCoroutine(SlowMotion());
                this.gameObject.guiTexture.texture = rechargebutton[1];
                yield return new WaitForSeconds(0.1f);
                this.gameObject.guiTexture.texture = rechargebutton[2];
                acam = GameObject.Find("mapname").GetComponent("ACam") as ACam;
                poweranimation.SetActive(true);
                // The length of the named robot's animation clip is passed to the ACam on mapname
                // before the clip plays.
                AnimationTime = GameObject.Find(powerrobot01).animation[powername01].length;
                acam.AddTimer(AnimationTime);
                GameObject.Find(powerrobot01).animation.Play(powername01);
                // After shootDelay the superpower collider is enabled for colliderdelay seconds,
                // then disabled together with the animation object; the cooldown restarts again at
                // the moment of firing.
                yield return new WaitForSeconds(shootDelay);
                superpower.collider.enabled = true;
                AudioSource.PlayClipAtPoint(powersound, transform.position);
                ResetTime();
                yield return new WaitForSeconds(colliderdelay);
                poweranimation.SetActive(false);
                superpower.collider.enabled = false;
            }
            if (ConsumableItem && !block)
            {
                this.gameObject.guiTexture.texture = rechargebutton[1];
                yield return new WaitForSeconds(0.1f);
                this.gameObject.guiTexture.texture = rechargebutton[2];
                // A use is spent only while the count is positive; the slot written is that of the
                // first set flag, Level01 before Level02 before Level03.
                if (AmountUsage > 0)
                {
                    AudioSource.PlayClipAtPoint(powersound, transform.position);
                    --AmountUsage;
                    healthstats = GameObject.Find("Health").GetComponent("HealthStats") as HealthStats;
                    healthstats.AddLife(AmountAddLife);
                    yield return null;
                    if (PotionLevel01) reader.WriteTotalamount2(AmountUsage);
                    else if (PotionLevel02) reader.WriteTotalamount3(AmountUsage);
                    else if (PotionLevel03) reader.WriteTotalamount4(AmountUsage);
                }
                // Also reached right after spending the last use, so the button blocks on the same
                // tap that empties it.
                if (AmountUsage <= 0)
                {
                    AmountUsage = 0;
                    n = 1;
                    block = true;
                    yield return null;
                    if (PotionLevel01) reader.WriteTotalamount2(AmountUsage);
                    else if (PotionLevel02) reader.WriteTotalamount3(AmountUsage);
                    else if (PotionLevel03) reader.WriteTotalamount4(AmountUsage);
                }
                poweractivated = true;
                reader.Save();
                ResetTime();
            }
        }
    }
    public virtual IEnumerator ConsumableZero()
    {
        // Runs the same depletion steps as the end of TransitionScene; Start calls it when the
        // stored count is already zero, and it neither spends a use nor saves.
        if (ConsumableItem && !block)
        {
            this.gameObject.guiTexture.texture = rechargebutton[1];
            yield return new WaitForSeconds(0.1f);
            this.gameObject.guiTexture.texture = rechargebutton[2];
            if (AmountUsage <= 0)
            {
                AmountUsage = 0;
                n = 1;
                block = true;
            }
            poweractivated = true;
            ResetTime();
        }
    }
    public virtual void Stopbutton()
    {
        Debug.Log("stopbutton");
    }
    public virtual IEnumerator SlowMotion()
    {
        // WaitForSeconds uses scaled time, so with SlowMotionSpeed 0.5 and DurationSlow 1, normal
        // speed returns after about two real seconds.
        Time.timeScale = SlowMotionSpeed;
        yield return new WaitForSeconds(DurationSlow);
        Time.timeScale = 1.0f;
    }
    public virtual void HideAll()
    {
        GameObject.Find(powerrobot01).SetActive(false);
    }
    public virtual void Main()
    {

    }
}
