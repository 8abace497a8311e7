/*
 * Lets the player drag the object with the mouse and snaps it back when it strays too far
 * sideways. Start runs a loop once per frame: when x reaches -10 or 10, dragging is turned off and
 * x is set to -0.4999 or 1.1999. After half a second dragging is turned back on. OnMouseDown
 * records the depth and grab offset that OnMouseDrag uses to keep the object under the pointer.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BecomeChild : MonoBehaviour
{
    public GameObject miss;
    public Texture[] activatebutton;
    public Vector3 screenSpace;
    public Vector3 offSet;
    public RaycastHit hit;
    public bool dragable;
    public bool startdetect;
    public bool leftlimit;
    public bool rightlimit;

    /// <summary>
    /// Dragging starts enabled; with startdetect false the bounds loop would skip every check.
    /// </summary>
    public BecomeChild()
    {
        dragable = true;
        startdetect = true;
    }

    // Use this for initialization
    public IEnumerator Start()
    {
        for (; ; )
        {
            yield return null;

            if (startdetect)
            {
                float limit = gameObject.transform.position.x;

                // Only the else branch acts: x = -10.2 disables dragging and marks the left limit.
                if (limit > -10)
                    ;
                else
                {
                    dragable = false;
                    leftlimit = true;
                }
                if (limit < 10)
                    ;
                else
                {
                    dragable = false;
                    rightlimit = true;
                }

                if (leftlimit)
                {
                    float _limit = -0.4999f;
                    Vector3 _movingreel = gameObject.transform.position;
                    _movingreel.x = _limit;
                    gameObject.transform.position = _movingreel;
                    // Dragging stays off for half a second after the snap, since OnMouseDrag
                    // checks dragable.
                    yield return new WaitForSeconds(0.5f);
                    dragable = true;
                    leftlimit = false;
                }

                if (rightlimit)
                {
                    float _limit = 1.1999f;
                    Vector3 _movingreel = gameObject.transform.position;
                    _movingreel.x = _limit;
                    gameObject.transform.position = _movingreel;
                    yield return new WaitForSeconds(0.5f);
                    dragable = true;
                    rightlimit = false;
                }
            }
        }
    }

    public void OnMouseDown()
    {
        screenSpace = Camera.main.WorldToScreenPoint(transform.position);
        // Offset between the object and the pointer's world point, so grabbing off-centre does not
        // make the object jump to the pointer.
        offSet = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
    }

    public void OnMouseDrag()
    {
        if (dragable)
        {
            Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
            // Reuses the depth saved in OnMouseDown, so the object moves only in that plane.
            Vector3 currentPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offSet;
            transform.position = currentPosition;
        }
    }

    public void OnMouseUp()
    {
        Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offSet;
    }

    public void Main()
    {
        
    }
}
