/*
 * Places the object at a fixed point one frame after start, and Main shrinks its x scale from 1 to
 * 0 over 90 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BossTimeUp : MonoBehaviour
{
    private float t = 90;
    public float posx = 0.315f;
    public float posy = 0.91f;
    public float posz;

	// Use this for initialization
    public IEnumerator Start()
	{
        yield return null;
        transform.position = new Vector3(posx, posy, posz);
	}

    public IEnumerator Main()
    {
        while (t > 0)
        {
            t -= Time.deltaTime;
            Vector3 _scale = transform.localScale;
            // E.g. 45 seconds left gives a scale of 0.5.
            _scale.x = t/90;
            transform.localScale = _scale;
            yield return null;
        }
    }
}
