using UnityEngine;

[System.Serializable]
public class SuperpowerDamage : MonoBehaviour
{
    public float SuperDamage;
    public float SuperCrit;
    public float ElementDamage01;
    public float ElementDamage02;
    public float ElementDamage03;
    public float StopTimeDuration;
    public float AnimationTime = 2.0f;
	// Use this for initialization
	public void Start () {
        // A crit of 0 would wipe out any damage it multiplies, so an unset value falls back to 1,
        // meaning no change.
        if (SuperCrit == 0)
            SuperCrit = 1;
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

    public void Main()
    {
        
    }
}
