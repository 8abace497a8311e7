/*
 * Holds the superpower damage, crit, element damage, stop-time duration and animation length as
 * inspector fields; its methods are empty.
 */
using UnityEngine;

[System.Serializable]
public class SuperpowerDamageData : MonoBehaviour
{
    public float SuperDamage;
    public float SuperCrit;
    public float ElementDamage01;
    public float ElementDamage02;
    public float ElementDamage03;
    public float StopTimeDuration;
    public float AnimationTime = 2.0f;

    public void Start () {
	
    }

    public void Update () {
	
    }

    public void Main()
    {
        
    }
}
