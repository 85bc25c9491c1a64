/*
 * Slides the object from start to end over three seconds once, driven from Update while
 * touchingLedge is true.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LerpCheck : MonoBehaviour
{
	public Transform player;
	
	public Vector2 end = new Vector2(200, -200);
	
	public Vector2 start = new Vector2(-200, -200);
	
	public bool touchingLedge = true;
	
	public bool moving;
	
	// Update is called once per frame
	public virtual void Update()
	{
		// A new coroutine starts every frame, but while one is moving the others exit at once;
		// clearing touchingLedge afterwards stops the restarts.
		if (touchingLedge == true) StartCoroutine(MoveFromTo(start, end, 3.0f));
	}
	
	public virtual IEnumerator MoveFromTo(Vector2 start, Vector2 end, float time)
	{
		if (!moving)
		{
			moving = true;
			var t = 0f;
			while (t < 1.0f)
			{
				t = t + Time.deltaTime / time;
				transform.position = Vector3.Lerp(start, end, t);
				yield return null;
			}
			moving = false;
			touchingLedge = false;
		}
	}
}
