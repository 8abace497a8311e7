/*
 * A pause-menu button whose coroutine sets Time.timeScale to StopValue and then, depending on its
 * two flags, loads the Lobby scene, opens a popup and a door, or closes them. It first finds "Main
 * Gui" and its TransDoorScript, waits two frames, then looks up the three health bar objects by
 * name. A bar is hidden by moving it to local y -100, and shown again by copying the y of its
 * matching pivot object.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class PauseMenu : MonoBehaviour
{
    /// <summary>
    /// When true, a press activates PopMenu, opens the door and hides the bars; when false, it
    /// deactivates PopMenu, closes the door and puts the bars back at their pivots.
    /// </summary>
    public bool EnablePopup;

    /// <summary>
    /// When true, the bars are hidden and Lobby loads after a one-second wait.
    /// </summary>
    public bool GoMenu;

    public AudioClip pushsound;

    /// <summary>
    /// Written to Time.timeScale on each press, with 1 as the constructor's default; 0 freezes
    /// scaled time.
    /// </summary>
    public float StopValue;

    public GameObject PopMenu;

    private GameObject maingui;

    private GameObject healthgui;

    private TransDoorScript transdoorscript;

    public float point01;

    public float point02;

    public float point03;

    private GameObject HealthBar01;

    private GameObject HealthBar02;

    private GameObject HealthBar03;

    public PauseMenu()
    {
        StopValue = 1.0f;
    }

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
        maingui = GameObject.Find("Main Gui");
        transdoorscript = maingui.GetComponent("TransDoorScript") as TransDoorScript;
        // The two null yields put two frames between the click and the health bar lookups.
        yield return null;
        yield return null;
        HealthBar01 = GameObject.Find("healthbar01");
        HealthBar02 = GameObject.Find("healthbar02");
        HealthBar03 = GameObject.Find("healthbar03");
        // The one-second wait in the GoMenu branch runs in scaled time, so it only ends when
        // StopValue is above zero.
        Time.timeScale = StopValue;
        if (GoMenu)
        {
            Vector3 position01 = HealthBar01.transform.localPosition;
            position01.y = -100;
            HealthBar01.transform.localPosition = position01;
            Vector3 position02 = HealthBar02.transform.localPosition;
            position02.y = -100;
            HealthBar02.transform.localPosition = position02;
            Vector3 position03 = HealthBar03.transform.localPosition;
            position03.y = -100;
            HealthBar03.transform.localPosition = position03;
            yield return new WaitForSeconds(1);
            Application.LoadLevel("Lobby");
        }
        // No yield break follows the Lobby load call, so with GoMenu set, this popup branch still
        // runs afterwards.
        if (EnablePopup)
        {
            PopMenu.SetActive(true);
            transdoorscript.OpenDoor();
            Vector3 position01 = HealthBar01.transform.localPosition;
            position01.y = -100;
            HealthBar01.transform.localPosition = position01;
            Vector3 position02 = HealthBar02.transform.localPosition;
            position02.y = -100;
            HealthBar02.transform.localPosition = position02;
            Vector3 position03 = HealthBar03.transform.localPosition;
            position03.y = -100;
            HealthBar03.transform.localPosition = position03;
        }
        else
        {
            PopMenu.SetActive(false);
            transdoorscript.CloseDoor();
            // With GoMenu set and the popup off, the bars stay hidden, and yield break skips
            // restoring them from the pivots.
            if (GoMenu)
            {
                Vector3 position01 = HealthBar01.transform.localPosition;
                position01.y = -100;
                HealthBar01.transform.localPosition = position01;
                Vector3 position02 = HealthBar02.transform.localPosition;
                position02.y = -100;
                HealthBar02.transform.localPosition = position02;
                Vector3 position03 = HealthBar03.transform.localPosition;
                position03.y = -100;
                HealthBar03.transform.localPosition = position03;
                yield break;
            }
            // Each bar takes only the y of its healthbarNNpivot object and keeps its own x and z;
            // for example, a pivot at local y 12 puts healthbar01 at y 12.
            float pivotY01 = GameObject.Find("healthbar01pivot").transform.localPosition.y;
            Vector3 pivotPosition01 = HealthBar01.transform.localPosition;
            pivotPosition01.y = pivotY01;
            HealthBar01.transform.localPosition = pivotPosition01;
            float pivotY02 = GameObject.Find("healthbar02pivot").transform.localPosition.y;
            Vector3 pivotPosition02 = HealthBar02.transform.localPosition;
            pivotPosition02.y = pivotY02;
            HealthBar02.transform.localPosition = pivotPosition02;
            float pivotY03 = GameObject.Find("healthbar03pivot").transform.localPosition.y;
            Vector3 pivotPosition03 = HealthBar03.transform.localPosition;
            pivotPosition03.y = pivotY03;
            HealthBar03.transform.localPosition = pivotPosition03;
        }
    }

    public virtual void Main()
    {
    }
}
