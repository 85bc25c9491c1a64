/*
 * Turns a touch on this on-screen button into a right move request: each new touch that lands on
 * this object's 2D collider sets PlayerController.touchRight and dims the sprite briefly as press
 * feedback.
 */
using UnityEngine;
using System.Collections;

public class moveRight : MonoBehaviour {

    public SpriteRenderer test;

	// Use this for initialization
    public virtual void Start()
    {
        test = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
    }
	// Update is called once per frame
	void Update ()
    {
        foreach (Touch touch in Input.touches)
        {
            // Only the frame a finger first lands counts, so holding a finger on the button sets
            // the flag once, not every frame.
            if (touch.phase == TouchPhase.Began)
            {
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(touch.position), Vector2.zero);

                if (hit.transform != null && hit.transform.gameObject == gameObject)
                {
                    PlayerController.touchRight = true;
                    StartCoroutine(pressDown());
                }
            }
        }
}

    public virtual IEnumerator pressDown()
    {
        Color c = test.color;
        c.a = 0.1f;
        test.color = c;

        // The sprite stays at 0.1 alpha for this wait, then goes to 0.4.
        yield return new WaitForSeconds(0.1f);

        Color n = test.color;
        n.a = 0.4f;
        test.color = n;
    }
}
