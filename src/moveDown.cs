/*
 * Turns a touch on this on-screen button into a downward move request: each new touch that lands
 * on this object's 2D collider sets PlayerController.touchDown and dims the sprite briefly as
 * press feedback.
 */
using UnityEngine;
using System.Collections;

public class moveDown : MonoBehaviour {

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
            if (touch.phase == TouchPhase.Began)
            {
                // A ray with zero direction only tests the point itself, so the hit is whichever
                // 2D collider lies under the touch's world position.
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(touch.position), Vector2.zero);

                if (hit.transform != null && hit.transform.gameObject == gameObject)
                {
                    PlayerController.touchDown = true;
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

        yield return new WaitForSeconds(0.1f);

        // After the 0.1 s wait the alpha becomes 0.4, whatever it was before the press.
        Color n = test.color;
        n.a = 0.4f;
        test.color = n;
    }
}
