using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class FadeBlack : MonoBehaviour
{
    /// <summary>
    /// Static, so the direction set by FadingIn applies to every FadeBlack; Start turns it back to fading in.
    /// </summary>
    [NonSerialized]
    static int fadeDir = -1;

    public Texture2D fadeOutTexture;
    float fadeSpeed;
    public int delaytime = 2;
    public float alpha = 1.0f;
    bool blackness;
    bool gameend;

    public void OnGUI()
    {
        if (blackness == true) {

            // fadeSpeed stays zero until Start's delay ends, so the screen holds black for
            // delaytime seconds. At 0.3 per second, going from 1 to 0 takes about 3.3 seconds.
            alpha += fadeDir * fadeSpeed * Time.deltaTime;
            alpha = Mathf.Clamp01(alpha);
            Color guiColor = GUI.color;
            guiColor.a = alpha;
            GUI.color = guiColor;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
        }
    }

    public IEnumerator Start()
    {
		blackness= true;
		fadeDir = -1;
		yield return new WaitForSeconds(delaytime);
		fadeSpeed = 0.30f;
		yield return new WaitForSeconds(3f);
    }

    public void FadingIn()
    {
        alpha = 0;
		fadeDir = +1;
		Debug.Log ("fade black");
    }

    public static void fadeOut()
    {
        fadeDir = +1;
    }

}

/// <summary>The name the menu scripts call the fader by.</summary>
public class FadeInOut : FadeBlack { }
