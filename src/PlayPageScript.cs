/*
 * A button with no sound or texture change that, when touched or clicked, waits one second and
 * loads the scene named PlayPage followed by pagenumber written as two digits.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class PlayPageScript : MonoBehaviour
{
    public int pagenumber;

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
        yield return new WaitForSeconds(1);
        // The 00 format pads to two digits, so pagenumber 3 loads PlayPage03 and 12 loads
        // PlayPage12.
        Application.LoadLevel(string.Format("PlayPage{0:00}", pagenumber));
    }

    public virtual void Main()
    {
    }
}
