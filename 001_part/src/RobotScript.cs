using UnityEngine;

[System.Serializable]
public class RobotScript : MonoBehaviour 
{
	/// <summary>
	/// Holds only a per-robot id set in the Inspector.
	/// </summary>
	public int robotid;

    public virtual void Start () 
	{

	}
	
}
