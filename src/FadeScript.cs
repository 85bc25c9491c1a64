/*
 * Hides the sprite at start, then after one second pulses its color between test and test2 on a
 * ping-pong cycle of duration seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FadeScript : MonoBehaviour
{

	public Color test = new Color(255, 255, 255, 1);
	
	public Color test2 = new Color(255, 255, 255, 1);
	
	public float duration = 5.0f;
	
	public bool delay = true;
	
	public SpriteRenderer myRenderer;
	
	public virtual IEnumerator Start()
	{
		myRenderer = (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
		myRenderer.color = new Color(255, 255, 255, 0);
		yield return new WaitForSeconds(1);
		delay = false;
	}
	
	public virtual void Update()
	{
		if (!delay)
		{
			// With duration 5 at time 7.5, PingPong gives 2.5, so phi is 0.5; the phase follows
			// game time, not the end of the delay.
			float phi = Mathf.PingPong(Time.time, duration) / duration;
			
			myRenderer.color = Color.Lerp(test, test2, phi);
		}
	}
}
