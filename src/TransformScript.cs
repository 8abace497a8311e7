using UnityEngine;

[System.Serializable]
public class TransformScript : MonoBehaviour
{
    /// <summary>
    /// Robot id set in the inspector.
    /// </summary>
    public int robotid;
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

    public void Main()
    {
        
    }
}
