/*
 * A button that plays a click sound, shows activatebutton[1] for 0.1 seconds, switches back to
 * activatebutton[0] and loads StageSelect one second later. Touches that begin over the texture
 * and mouse clicks both start it.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class StageSelectScript : MonoBehaviour
{
    public Texture[] activatebutton;

    public AudioClip pushsound;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Only touches in their Began phase that hit the GUITexture's screen rectangle count, so
        // holding or sliding a finger does not start the transition again.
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
        gameObject.guiTexture.texture = activatebutton[1];
        yield return new WaitForSeconds(0.1f);
        gameObject.guiTexture.texture = activatebutton[0];
        yield return new WaitForSeconds(1);
        Application.LoadLevel("StageSelect");
    }

    public virtual void Main()
    {
    }
}
