/*
 * A button that resets saved game data and then loads StartPage. Its coroutine plays a click sound
 * and calls ResetFiles on six XML reader types. Unless DeleteInternalFile is set, it then waits
 * half a second, finds the Total Money, Power, Health and Talisman objects by name, resets each
 * one and flashes the pressed texture. On both paths it waits one more second before the scene
 * loads.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class PlayGameScript2 : MonoBehaviour
{
    public Texture[] activatebutton;

    public AudioClip pushsound;

    private TotalMoneyScript totalmoneyscript;

    private TotalPowerScript totalpowerscript;

    private TotalHealthScript totalhealthscript;

    private TotalTalismanScript totaltalismanscript;

    /// <summary>
    /// When true, only the files are reset; the in-scene totals, the texture flash and the log
    /// message are skipped.
    /// </summary>
    public bool DeleteInternalFile;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (guiTexture.enabled == true && Input.touchCount > 0)
        {
            for (int touchIndex = 0; touchIndex < Input.touchCount; touchIndex++)
            {
                Touch touch = Input.GetTouch(touchIndex);
                if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
                    StartCoroutine(TransitionScene());
            }
        }
    }

    public virtual void OnMouseDown()
    {
        StartCoroutine(TransitionScene());
    }

    public virtual IEnumerator TransitionScene()
    {
        AudioSource.PlayClipAtPoint(pushsound, transform.position);
        XMLStageReader reader = new XMLStageReader();
        XMLMoneyReader reader2 = new XMLMoneyReader();
        XMLRobotReader reader3 = new XMLRobotReader();
        XMLPowerReader reader4 = new XMLPowerReader();
        XMLHealthReader reader5 = new XMLHealthReader();
        XMLTalismanReader reader6 = new XMLTalismanReader();
        // All six resets run before the first wait, so they finish before any scene change.
        XMLStageReader.ResetFiles();
        XMLMoneyReader.ResetFiles();
        XMLRobotReader.ResetFiles();
        XMLPowerReader.ResetFiles();
        XMLHealthReader.ResetFiles();
        XMLTalismanReader.ResetFiles();
        if (!DeleteInternalFile)
        {
            yield return new WaitForSeconds(0.5f);
            totalmoneyscript = GameObject.Find("Total Money").GetComponent("TotalMoneyScript") as TotalMoneyScript;
            totalmoneyscript.ResetGold();
            totalpowerscript = GameObject.Find("Total Power").GetComponent("TotalPowerScript") as TotalPowerScript;
            totalpowerscript.ResetPower();
            totalhealthscript = GameObject.Find("Total Health").GetComponent("TotalHealthScript") as TotalHealthScript;
            // ResetHealth returns a coroutine, so it is started rather than called and runs
            // alongside this one, while the other three resets are plain calls.
            StartCoroutine(totalhealthscript.ResetHealth());
            totaltalismanscript = GameObject.Find("Total Talisman").GetComponent(
                "TotalTalismanScript") as TotalTalismanScript;
            totaltalismanscript.ResetTalisman();
            gameObject.guiTexture.texture = activatebutton[1];
            yield return new WaitForSeconds(0.1f);
            gameObject.guiTexture.texture = activatebutton[0];
            Debug.Log("Game reset!");
        }
        // This one-second wait comes on both paths, just before StartPage loads.
        yield return new WaitForSeconds(1);
        Application.LoadLevel("StartPage");
    }

    public virtual void Main()
    {
    }
}
