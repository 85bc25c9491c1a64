/*
 * Turns a touch that begins on this object into a PlayerController.touchUp request and briefly
 * dims the sprite as press feedback.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MoveUp : MonoBehaviour
{

	public SpriteRenderer test;
	
	// Use this for initialization
	public virtual void Start()
	{
		test = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began)
			{
				// A ray with zero direction from the touch's world point reports the 2D collider
				// lying under the finger.
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(touch.position), Vector2.zero);
				if (hit.transform != null && hit.transform.gameObject == gameObject)
				{
					PlayerController.touchUp = true;
					StartCoroutine_Auto(pressDown());
				}
			}
		}
	}
	
	// turn off and on the buttons
	public virtual IEnumerator pressDown()
	{
		// Alpha drops to 0.1 for a tenth of a second and then settles at 0.4, whatever it was
		// before.
		Color color = test.color;
		color.a = 0.1f;
		test.color = color;
		yield return new WaitForSeconds(0.1f);
		color = test.color;
		color.a = 0.4f;
		test.color = color;
	}
}
