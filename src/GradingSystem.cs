/*
 * Greys out one grading display according to the wave count that GradingStart reads from the ACam
 * found at startup, so Start must run before GradingStart.
 */
using System;
using UnityEngine;

[Serializable]
public class GradingSystem : MonoBehaviour
{
	public GameObject[] GradingGui;

	public Texture[] GradingGuiGrey;

	public ACam acam;

	public int wavepoint;


	public virtual void Start()
	{
		// If no object named mapname exists, Find returns null and this line throws.
		acam = GameObject.Find("mapname").GetComponent("ACam") as ACam;
	}

	public virtual void Update()
	{
	}

	public virtual void GradingStart()
	{
		wavepoint = acam.wavepoint;
		// Bands span three waves each, so wavepoint 5 lands in 4 to 6 and greys slot 2; negative
		// values or values above 18 change nothing.
		if (wavepoint == 0)
		{
			GradingGui[0].guiTexture.texture = GradingGuiGrey[0];
		}
		else if (wavepoint > 0 && wavepoint <= 3)
		{
			GradingGui[1].guiTexture.texture = GradingGuiGrey[1];
		}
		else if (wavepoint > 3 && wavepoint <= 6)
		{
			GradingGui[2].guiTexture.texture = GradingGuiGrey[2];
		}
		else if (wavepoint > 6 && wavepoint <= 9)
		{
			GradingGui[3].guiTexture.texture = GradingGuiGrey[3];
		}
		else if (wavepoint > 9 && wavepoint <= 12)
		{
			GradingGui[4].guiTexture.texture = GradingGuiGrey[4];
		}
		else if (wavepoint > 12 && wavepoint <= 15)
		{
			GradingGui[5].guiTexture.texture = GradingGuiGrey[5];
		}
		else if (wavepoint > 15 && wavepoint <= 18)
		{
			GradingGui[6].guiTexture.texture = GradingGuiGrey[6];
		}
	}

	public virtual void Main()
	{
	}
}
