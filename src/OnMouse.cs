/*
 * Turns a touch that begins on this object into a GameBoard.mousePressed signal and flashes the
 * sprite green as press feedback.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class OnMouse : MonoBehaviour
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
		// Each touch is checked in turn, so two fingers landing on the button in one frame start
		// two flashes.
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began)
			{
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(touch.position), Vector2.zero);
				if (hit.transform != null && hit.transform.gameObject == gameObject)
				{
					GameBoard.mousePressed = true;
					StartCoroutine_Auto(pressDown());
				}
			}
		}
	}
	
	// turn off and on the buttons
	public virtual IEnumerator pressDown()
	{
		// The Vector4 becomes a Color read as r, g, b, a: green at alpha 0.4 for a tenth of a
		// second, then white.
		test.color = new Vector4(0, 1, 0, 0.4f);
		yield return new WaitForSeconds(0.1f);
		test.color = new Vector4(1, 1, 1, 0.4f);
	}
}
