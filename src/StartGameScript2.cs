/*
 * A start button that plays a press sound, shows its pressed texture for a tenth of a second and
 * fades out. It then loads the story page scene chosen by PlayStoryScript.currentpagenumber. A
 * touch that begins on the visible button starts this, and so does a mouse click.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StartGameScript2 : MonoBehaviour
{
    public Texture[] activatebutton;
    public AudioClip pushsound;
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
        if (guiTexture.enabled == true && Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);

                // Only touches that begin on the button count, so a finger sliding onto it does
                // nothing.
                if (touch.phase == TouchPhase.Began)
                    if (guiTexture.HitTest(touch.position))
                        StartCoroutine(TransitionScene());
            }
        }
	}

    public void OnMouseDown()
    {
        StartCoroutine(TransitionScene());
    }

    public IEnumerator TransitionScene()
    {
        AudioSource.PlayClipAtPoint(pushsound, transform.position);
        gameObject.guiTexture.texture = activatebutton[1]; 
        yield return new WaitForSeconds(0.1f);
        gameObject.guiTexture.texture = activatebutton[0];
        FadeInOut.fadeOut();
        yield return new WaitForSeconds(0.5f);
        // The page number is padded to two digits: page 3 loads "PlayPage03".
        Application.LoadLevel(string.Format("PlayPage{0:00}", PlayStoryScript.currentpagenumber));
    }

    public void Main()
    {
        
    }
}
