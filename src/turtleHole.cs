/*
 * Destroys its object 0.6 seconds after starting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class turtleHole : MonoBehaviour
{
    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so it can wait.
    /// </summary>
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(0.6f);
        Destroy(gameObject);
    }

    public virtual void Update()
    {
    }
}
