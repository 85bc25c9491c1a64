/*
 * A board cell component that can also fire projectiles or turn into lava. Start puts test on a
 * repeating timer chosen by typeFire when canFire is set. test starts the fire coroutine, which
 * spawns a projectile near the cell's integer position and pushes it with a fixed force. Update
 * copies the transform into posX and posY every frame, so fire always shoots from where the cell
 * last was. Once the lava timer has run out, Update also reports the cell to GameBoard.lavaIndex.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class GameCell : MonoBehaviour
{
	public int positionIndex;
	public int posX;
	public int posY;
	public GameCellStates cellState = GameCellStates.EMPTY;
	public GameBoard parentBoard;

	public int lifetime;
	public int health;
	public int damage;

	public bool expires;

	public int weaponType;
	public int armorType;
	public int price;

	public int typeFire;
	public bool canFire;

	public GameObject bullet; 
	public GameObject bullet2; 
	public GameObject turtlehole; 

	public bool turnLava;
	public float endTime;
	virtual public void Start() {
		// The lava countdown starts when Start runs, not when turnLava is set.
		endTime = (Time.time+ 4);
		// The delay equals the repeat interval, so typeFire 1 fires first at 3 s and then every 3
		// s. If canFire is false or typeFire is outside 1 to 6, nothing is scheduled.
		if ((this.canFire == true) && (this.typeFire == 1)){InvokeRepeating("test", 3, 3);}
		if ((this.canFire == true) && (this.typeFire == 2)){InvokeRepeating("test", 2, 2);}
		if ((this.canFire == true) && (this.typeFire == 3)){InvokeRepeating("test", 2.5f, 2.5f);}
		if ((this.canFire == true) && (this.typeFire == 4)){InvokeRepeating("test", 2, 2);}
		if ((this.canFire == true) && (this.typeFire == 5)){InvokeRepeating("test", 2.5f, 2.5f);}
		if ((this.canFire == true) && (this.typeFire == 6)){InvokeRepeating("test", 2, 2);}

}

	virtual public void test() {
		StartCoroutine_Auto(fire());
	}

	virtual public IEnumerator fire() {
		if ((this.typeFire == 1) || (this.typeFire == 2)){
			GameObject go = (GameObject.Instantiate(this.bullet, new Vector2((this.posX +50), (this.posY -70)), Quaternion.identity) as GameObject);
			go.rigidbody2D.AddForce(Vector3.down *6500);
	}
		if (this.typeFire == 3){
			GameObject go = (GameObject.Instantiate(this.bullet, new Vector2((this.posX +60), (this.posY -50)), Quaternion.identity) as GameObject);
			go.rigidbody2D.AddForce(Vector3.right *6500);}
		// typeFire 4 runs in steps: it drops bullet2, places turtlehole 125 units below the cell
		// 0.3 s later, and after another 0.1 s applies an upward force of the same size to the
		// same projectile.
		if (this.typeFire == 4){
			GameObject go = (GameObject.Instantiate(this.bullet2, new Vector2((this.posX +50), (this.posY -70)), Quaternion.identity) as GameObject);
			go.rigidbody2D.AddForce(Vector3.down *6500);
			yield return new WaitForSeconds(0.3f);
			Instantiate(this.turtlehole, new Vector2((this.posX +50), (this.posY -125)), Quaternion.identity);
			yield return new WaitForSeconds(0.1f);
			go.rigidbody2D.AddForce(Vector3.up *6500);}
		if (this.typeFire == 5){
			GameObject go = (GameObject.Instantiate(this.bullet, new Vector2((this.posX +40), (this.posY -50)), Quaternion.identity) as GameObject);
			go.rigidbody2D.AddForce(Vector3.left *6500);}
		if (this.typeFire == 6){
			GameObject go = (GameObject.Instantiate(this.bullet, new Vector2((this.posX +50), (this.posY -10)), Quaternion.identity) as GameObject);
			go.rigidbody2D.AddForce(Vector3.up *6500);
		}
		}





virtual public void Update() {
		posX = (int) transform.position.x;
		posY = (int) transform.position.y;


		if (turnLava == true){
			// The cast truncates toward zero, so a remainder of -0.5 becomes 0. timeLeft only
			// turns negative once more than one second has passed after endTime, which is at least
			// five seconds after Start.
			int timeLeft = (int) (endTime - Time.time);
			if (timeLeft < 0){
				// This write repeats every frame while the condition holds.
				GameBoard.lavaIndex = positionIndex;
			}
		}

}
}
