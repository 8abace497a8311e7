/*
 * Main waits destroyseconds, which the constructor sets to 2 and Inspector values override, then
 * destroys the GameObject this component is on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AutoDestroyScript : MonoBehaviour
{
    public float destroyseconds;

    public AutoDestroyScript()
    {
        destroyseconds = 2f;
    }

    public virtual IEnumerator Main()
    {
        yield return new WaitForSeconds(destroyseconds);
        UnityEngine.Object.Destroy(gameObject);
    }
}
