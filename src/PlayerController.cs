/*
 * Drives the player's moves on the game board from WASD keys or from the static touch flags. Start
 * waits two seconds before canMove lets Update read input. Each move first finds the target cell
 * index. The move is rejected when that index is off the board or holds a rock or an enemy state.
 * A spike raises damage but the move goes on. An accepted move plays a direction animation, slides
 * the transform with MoveFromTo, and moves this object's GameCell to the new index through its
 * parentBoard. Statics such as playerIndex, movingPlayer and turnComplete pass the result to other
 * scripts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PlayerController : MonoBehaviour
{
	public UnityEngine.Transform player;
	public Animator anim;

	/// <summary>
	/// Index of the cell the current move tries to enter. It is written even when the move is then
	/// rejected.
	/// </summary>
	[NonSerialized] public static int nextPositionIndex;
	/// <summary>
	/// Set true when a slide starts, and set false by MoveFromTo once the slide ends.
	/// </summary>
	[NonSerialized] public static bool movingPlayer;
	[NonSerialized] public static bool movingPlayer2;
	[NonSerialized] public static bool turnComplete = true;

	public bool moving = false;
	public Vector2 startPos;
	[NonSerialized] public static UnityEngine.Vector2 nextPos;
	[NonSerialized] public static bool transformStop;
	[NonSerialized] public static bool canMove;
	//initial state of the player
	[NonSerialized] public static int playerIndex = 12;

	private GameCell myCell;
	private Vector2 currentPosition;
	private Vector2 nextPosition;
	
	/// <summary>
	/// The touch flags are one-shot requests. Update consumes each one as soon as its branch runs,
	/// even if the move is then rejected.
	/// </summary>
	[NonSerialized] public static bool touchLeft;
	[NonSerialized] public static bool touchRight;
	[NonSerialized] public static bool touchDown;
	[NonSerialized] public static bool touchUp;



	public GameObject smoke;

	/// <summary>
	/// Static fields outlive this object, so clearing them here drops any request left over from
	/// earlier.
	/// </summary>
	public virtual void Awake(){
		touchLeft = false;
		touchRight = false;
		touchDown = false;
		touchUp = false;
	}

	/// <summary>
	/// Runs as a coroutine: the components are looked up at once, then input stays locked for two
	/// seconds until canMove is set.
	/// </summary>
	public virtual IEnumerator Start() {
		
		//just an easy fast way to call components
		this.anim = (Animator) this.gameObject.GetComponentInChildren(typeof(Animator));
		
		this.myCell = (GameCell) this.GetComponent(typeof(GameCell));
		
		Renderer myRenderer = (Renderer)GetComponentInChildren(typeof(SpriteRenderer));
		// Sorting order 100 draws the player sprite above sprites with a lower order on the same
		// layer.
		myRenderer.sortingOrder = 100;
		
		transformStop = true;
		yield return new WaitForSeconds(2);
		canMove = true;
		}
	
	/// <summary>
	/// Shows animator state 5 for 0.15 s, then returns to state 0.
	/// </summary>
	public virtual IEnumerator bombplantAnim(){
		anim.SetInteger("PlayerMovement",5);
		
		yield return new WaitForSeconds(0.15f);
		anim.SetInteger("PlayerMovement",0);
	}

	/// <summary>
	/// t grows by deltaTime / time each frame. With time 0.1 at 60 fps that is about 0.167 per
	/// frame, so the slide lasts about six frames, and Lerp clamps the final overshoot of t to
	/// exactly nextPos. The moving guard ignores any call made while a slide is running, which is
	/// why Update clears moving before starting a slide.
	/// </summary>
	public virtual IEnumerator MoveFromTo(Vector2 startPos, Vector2 nextPos, float time) {
		if (!this.moving) {
			this.moving = true;
			float t = 0;
			while (t < 1.0f) {
				t += Time.deltaTime *(1 /time);
				transform.position = Vector3.Lerp(startPos, nextPos, t);
				yield return null;
			};
			this.moving = false;
			movingPlayer = false;

			// The idle state 0 is set 0.05 s after arrival, so the direction animation runs
			// slightly longer than the slide.
			yield return new WaitForSeconds(0.05f);
			this.anim.SetInteger("PlayerMovement",0);
		};
		}

	public virtual void Update() {
		// The death state is set every frame while playerDead holds, even when canMove is false.
		if (GameBoard.playerDead == true){
			anim.SetInteger("PlayerMovement",6);
		}
		if (canMove == true){
			if (Input.GetKeyDown(KeyCode.Space) || GameBoard.mousePressed == true){
				StartCoroutine_Auto(bombplantAnim());
			}

			// Up means one row back: the index drops by ROWS. For example, with ROWS 5, index 12
			// becomes 7. Any result below 0 is off the board.
			if (Input.GetKeyDown(KeyCode.W) || touchUp == true){
				touchUp = false;
				UI.wasdText = false;
				this.moving = false;
				// startPos comes from the cell's integer posX and posY, which GameCell.Update
				// copies from the transform.
				startPos = new Vector2(myCell.posX, myCell.posY);
				nextPositionIndex = this.myCell.positionIndex - this.myCell.parentBoard.ROWS;
				// burned is set before any check, so a move that is then rejected still raises it.
				GameBoard.burned = true;
				// Each return leaves Update for this frame, so a rejected move also skips the
				// checks for the remaining keys.
				if (nextPositionIndex < 0) { return; }
				// The return value of GetCellState is not used. The state is read from
				// GameBoard.boardState below.
				myCell.parentBoard.GetCellState(nextPositionIndex);
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ROCK)) { return; }
				// A spike does not block the move: it raises GameBoard.damaged and the move goes
				// on.
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.SPIKE)) { GameBoard.damaged = 1;}
				// Each enemy state blocks the move, just as ROCK does.
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMYPURPLE)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY2)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY3)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY3_2)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY_2)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY5)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY5_2)) { return; }
				this.anim.SetInteger("PlayerMovement",1);
				// MoveFromTo slides toward the static nextPos, which this class never assigns.
				// lerpPlayer is called just before the slide starts.
				GameBoard.GAME_BOARD.lerpPlayer();
				movingPlayer = true;
				StartCoroutine(MoveFromTo(startPos,nextPos,0.1f));
				// The board index changes at once while the slide is still running, so other
				// scripts see the new cell before the sprite arrives.
				this.myCell.parentBoard.SetCellPositionWithIndex(this.myCell, nextPositionIndex);
				// playerIndex is read back from positionIndex, so it follows whatever index
				// SetCellPositionWithIndex stored.
				playerIndex = this.myCell.positionIndex;
				turnComplete = false;

			}
			if (Input.GetKeyDown(KeyCode.S) || touchDown == true){
				touchDown = false;
				UI.wasdText = false;
				this.moving = false;
				startPos = new Vector2(myCell.posX, myCell.posY);
				// Down adds ROWS to the index. The last valid index is GetTotalCells() - 1.
				nextPositionIndex = this.myCell.positionIndex + this.myCell.parentBoard.ROWS;
				GameBoard.burned = true;
				if (nextPositionIndex > myCell.parentBoard.GetTotalCells()-1) { return; }
				myCell.parentBoard.GetCellState(nextPositionIndex);
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ROCK)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.SPIKE)) { GameBoard.damaged = 1;}
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMYPURPLE)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY2)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY3)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY3_2)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY_2)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY5)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY5_2)) { return; }
				this.anim.SetInteger("PlayerMovement",2);
				// Three smoke effects are spawned at fixed offsets from the cell the player is
				// leaving.
				Instantiate(smoke, new Vector2((myCell.posX + 50), (myCell.posY - 50)), Quaternion.identity);
				Instantiate(smoke, new Vector2((myCell.posX + 65), (myCell.posY - 70)), Quaternion.identity);
				Instantiate(smoke, new Vector2((myCell.posX + 35), (myCell.posY - 90)), Quaternion.identity);
				GameBoard.GAME_BOARD.lerpPlayer();
				movingPlayer = true;
				GameBoard.burned = true;
				StartCoroutine(MoveFromTo(startPos,nextPos,0.1f));
				this.myCell.parentBoard.SetCellPositionWithIndex(this.myCell, nextPositionIndex);
			playerIndex = this.myCell.positionIndex;
			movingPlayer = true;
			turnComplete = false;

			}
			if (Input.GetKeyDown(KeyCode.A) || touchLeft == true){
				touchLeft = false;
				UI.wasdText = false;
				this.moving = false;
				startPos = new Vector2(myCell.posX, myCell.posY);
				// Left is index - 1. The range check alone would let a move wrap onto the end of
				// the previous row, so the row check below stops that.
				nextPositionIndex = this.myCell.positionIndex - 1;
				GameBoard.burned = true;
				if (nextPositionIndex < 0) { return; }
				myCell.parentBoard.GetCellState(nextPositionIndex);
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ROCK)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.SPIKE)) { GameBoard.damaged = 1;}
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMYPURPLE)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY2)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY3)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY3_2)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY_2)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY5)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY5_2)) { return; }
				// Both indices are turned into board coordinates so their rows can be compared.
				// For example, if each row holds 5 cells, index 10 starts a row and index 9 ends
				// the row above. Their y values differ, so the move is refused.
				currentPosition = myCell.parentBoard.GetXYCoordinatesFromIndex(this.myCell.positionIndex);
				nextPosition = myCell.parentBoard.GetXYCoordinatesFromIndex(nextPositionIndex);

				//we check to see if the move we are taking is not out of bounds, this would be out of bounds if the Y value changes
				if (currentPosition.y != nextPosition.y) { return; }
				this.anim.SetInteger("PlayerMovement",3);
				GameBoard.GAME_BOARD.lerpPlayer();
				movingPlayer = true;
				StartCoroutine(MoveFromTo(startPos,nextPos,0.1f));
				// positionIndex - 1 equals nextPositionIndex here.
				this.myCell.parentBoard.SetCellPositionWithIndex(this.myCell, (this.myCell.positionIndex - 1));
				currentPosition = nextPosition;
			playerIndex = this.myCell.positionIndex;
			movingPlayer = true;
			turnComplete = false;

			}
			if (Input.GetKeyDown(KeyCode.D) || touchRight == true){
				touchRight = false;
				UI.wasdText = false;
				this.moving = false;
				startPos = new Vector2(myCell.posX, myCell.posY);
				// Right is index + 1. It is checked against the board's end and then against the
				// row, like the left move.
				nextPositionIndex = this.myCell.positionIndex + 1;
				GameBoard.burned = true;
				if (nextPositionIndex > myCell.parentBoard.GetTotalCells()-1) { return; }
				myCell.parentBoard.GetCellState(nextPositionIndex);
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ROCK)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.SPIKE)) { GameBoard.damaged = 1;}
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMYPURPLE)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY2)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY3)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY3_2)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY_2)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY5)) { return; }
				if ((GameBoard.boardState[nextPositionIndex].cellState == GameCellStates.ENEMY5_2)) { return; }
				currentPosition = myCell.parentBoard.GetXYCoordinatesFromIndex(this.myCell.positionIndex);
				nextPosition = myCell.parentBoard.GetXYCoordinatesFromIndex(nextPositionIndex);

				//we check to see if the move we are taking is not out of bounds, this would be out of bounds if the Y value changes
				if (currentPosition.y != nextPosition.y) { return; }
				this.anim.SetInteger("PlayerMovement",4);
				GameBoard.GAME_BOARD.lerpPlayer();
				movingPlayer = true;
				StartCoroutine(MoveFromTo(startPos,nextPos,0.1f));
				this.myCell.parentBoard.SetCellPositionWithIndex(this.myCell, nextPositionIndex);
				currentPosition = nextPosition;
			playerIndex = this.myCell.positionIndex;
			movingPlayer = true;
			turnComplete = false;
			}
		}
	}
}
