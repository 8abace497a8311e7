using UnityEngine;

[System.Serializable]
public class RobotScript : MonoBehaviour 
{
	/// <summary>
	/// A per-robot id set in the Inspector. Start turns the robot off unless the robot save puts
	/// this id in one of its three active slots.
	/// </summary>
	public int robotid;

    public virtual void Start () 
	{
		XMLRobotReader reader = new XMLRobotReader();
		bool chosen = false;
		for (int slot = 0; slot < 3; slot++)
		{
			reader.ReadActive(slot);
			if (reader.ReadRobotId() == robotid)
				chosen = true;
		}
		if (!chosen)
			gameObject.SetActive(false);
	}
	
}
