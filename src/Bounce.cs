/*
 * Pushes the object down 10 units in its own space each physics step for a quarter second after
 * Start, then stops.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Bounce : MonoBehaviour
{
	public bool bounce;
	
	// Use this for initialization
	public Bounce()
	{
		bounce = true;
	}

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(0.25f);
		bounce = false;
	}
	
	public virtual void FixedUpdate()
	{
		if (bounce) transform.Translate(0, -10, 0);
	}
}
