/*
 * At start, reads slot 0 from the StoreData on xmlstorage and activates newmapbutton when that
 * slot holds the text unlocked.
 */
using UnityEngine;

[System.Serializable]
public class DetectLockMap : MonoBehaviour
{
	private StoreData storedata;
	public GameObject newmapbutton;

	void OnGUI() { }
	
	void Start()
	{
		storedata = GameObject.Find("xmlstorage").GetComponent("StoreData") as StoreData;
		if (storedata.slot[0] == "unlocked") {
			Debug.Log ("NEW MAP UNLOCKED");
			newmapbutton.SetActive(true);
		}
	}
}
