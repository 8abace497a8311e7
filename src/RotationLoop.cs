/*
 * Turns its object about its local y axis at yaxis degrees per second while rotatefunction is set,
 * and DisablePopup deactivates the object only when disablefunction is set.
 */
using System;
using UnityEngine;
[Serializable]
public class RotationLoop : MonoBehaviour
{
    public int yaxis;

    public bool rotatefunction;

    public bool disablefunction;

    public RotationLoop()
    {
        yaxis = 1;
        rotatefunction = true;
    }

    public virtual void Update()
    {
        if (rotatefunction)
        {
            transform.Rotate(new Vector3(0, yaxis, 0) * Time.deltaTime, Space.Self);
        }
    }

    public virtual void DisablePopup()
    {
        if (disablefunction)
        {
            gameObject.SetActive(false);
        }
    }

    public virtual void Main()
    {
    }
}
