/*
 * Waits two seconds, shows and fades the object named blacktransition, then three seconds later
 * loads the scene named in Stagename.
 */
using UnityEngine;
using System.Collections;
					
[System.Serializable]
public class LogoStartScript : MonoBehaviour {

	private fadetexture Fadetexture;
	public string Stagename;
	
	public IEnumerator Start () {
		yield return new WaitForSeconds(2);
		GameObject.Find("blacktransition").guiTexture.enabled = true;
		Fadetexture = GameObject.Find("blacktransition").GetComponent("fadetexture") as fadetexture;
		
		StartCoroutine(Fadetexture.FadeBlack());
		
		yield return new WaitForSeconds(3);
		Application.LoadLevel(Stagename);
	}
}
