/*
 * A GUI button that plays a click sound, starts a fade-out, shows activatebutton[1] for 0.1
 * seconds, restores activatebutton[0] and loads OptionsPage 0.25 seconds later. Touches and mouse
 * clicks both start the same coroutine.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class OptionsScript : MonoBehaviour
{
    public Texture[] activatebutton;

    public AudioClip pushsound;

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
        FadeInOut.fadeOut();
        // activatebutton needs at least two entries: index 1 is the pressed look and index 0 the
        // normal one.
        gameObject.guiTexture.texture = activatebutton[1];
        yield return new WaitForSeconds(0.1f);
        gameObject.guiTexture.texture = activatebutton[0];
        yield return new WaitForSeconds(0.25f);
        Application.LoadLevel("OptionsPage");
    }

    public virtual void Main()
    {
    }
}
