/*
 * Keeps one music object alive across scene loads: the first instance survives through
 * DontDestroyOnLoad and later copies destroy themselves. StopAndDestroy clears the static flag so
 * a later scene's copy can take over.
 */
using System;
using UnityEngine;

[Serializable]
public class MainSong : MonoBehaviour
{

	public AudioClip SoundClip;
	private AudioSource SoundSource;
	
	[NonSerialized]
    private static bool created = false;
    
    public virtual void  Awake (){
    
    	if(!created) {
            // not created yet
            DontDestroyOnLoad (gameObject);
            created = true;
        }
        else
        {
            Destroy(gameObject);
        }
    
    }
    
    public virtual void  Start (){
		// Resets the global volume, which MapInfoButton fades to zero before destroying this
		// object.
		AudioListener.volume = 1.0f;
	}
	
	public virtual void  StopAndDestroy (){
		created = false;
		Destroy(gameObject);
	}
}
