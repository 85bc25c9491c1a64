/*
 * Projectile that lives one second, or ends early when it hits a Player-tagged collider.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Bullet2 : MonoBehaviour
{
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }

    public virtual void OnTriggerEnter2D(Collider2D hit)
    {
        if (hit.gameObject.tag == "Player")
        {
            // Records the hit in GameBoard.damaged before the bullet removes itself.
            GameBoard.damaged = 4;
            Destroy(gameObject);
        }
    }
}
