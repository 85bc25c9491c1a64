using UnityEngine;
using System.Collections;

[System.Serializable]
public class Bullet : MonoBehaviour
{

	// Use this for initialization
	public virtual IEnumerator Start()
	{
		// Whatever happens, the bullet lives at most three seconds.
		yield return new WaitForSeconds(3);
		Destroy(gameObject);
	}

	// Update is called once per frame
	public virtual void Update()
	{
		// Bullets at or below y -460 are off the board and are removed.
		if (!(transform.position.y > -460))
		{
			Destroy(gameObject);
		}
	}
	
	public virtual void OnTriggerEnter2D(Collider2D hit)
	{
		if (hit.gameObject.tag == "Player")
		{
			// Sets a shared damage value of 4 for GameBoard to act on; the bullet is used up on
			// this hit.
			GameBoard.damaged = 4;
			Destroy(gameObject);
		}
	}
}
