/*
 * A GUI button that, when touched or clicked, resets the time scale, plays a click sound, starts a
 * fade-out, shows the pressed texture for 0.1 seconds and loads StartPage half a second later.
 * Update and OnMouseDown both start the same coroutine.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class MainmenuScript2 : MonoBehaviour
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
            // Each touch that begins over the button starts its own coroutine, so two fingers
            // landing in one frame start it twice.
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
        // WaitForSeconds counts scaled time, so a time scale left at 0 would stop the waits below
        // from ever finishing.
        Time.timeScale = 1f;
        AudioSource.PlayClipAtPoint(pushsound, transform.position);
        FadeInOut.fadeOut();
        gameObject.guiTexture.texture = activatebutton[1];
        yield return new WaitForSeconds(0.1f);
        gameObject.guiTexture.texture = activatebutton[0];
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("StartPage");
    }

    public virtual void Main()
    {
    }
}
