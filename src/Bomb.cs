using UnityEngine;

[System.Serializable]
public class Bomb : MonoBehaviour
{
	public int index;
	
	public float endTime;
	
	public GameObject bombExplode;
	
	// Use this for initialization
	public virtual void Start()
	{
		index = PlayerController.playerIndex;
		// The fuse is two seconds: the int cast truncates toward zero, so timeLeft turns negative
		// only a second after endTime, and BombTell's tell at one second shows before the blast.
		endTime = Time.time + 1;
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		var timeLeft = (int)(endTime - Time.time);
		if (timeLeft < 0)
		{
			// Passes where the bomb went off to GameBoard through static fields before this object
			// is destroyed.
			GameBoard.bombIndex = index;
			GameBoard.bombposY = (int)(transform.position.y + 50);
			Inventory.totalBombs--;
			// The explosion is spawned 5 units left and 5 units up of the bomb.
			Instantiate(bombExplode, new Vector2(transform.position.x - 5, transform.position.y + 5), Quaternion.identity);
			Destroy(gameObject);
		}
	}
}
