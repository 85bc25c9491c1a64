/*
 * Moves this object one step per key press or swipe, within a range of 1.5 on each axis. Every
 * step taken plays jumpSound and adds one to totalTurns. The static turnComplete gates all input:
 * each step clears it, and nothing in this class sets it back.
 */
using System;
using UnityEngine;

[Serializable]
public class Player : MonoBehaviour
{
	[NonSerialized] public static bool turnComplete = true;
	[NonSerialized] public static int totalTurns;

	public AudioClip jumpSound;
	public UnityEngine.Transform player;
	
	private Vector2 fp;
	private Vector2 lp;
	
		public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.W) && turnComplete == true){
			// The bound is tested on the position before the step, so from y = 1.2 one more 0.9
			// step still happens and lands at 2.1.
			if (!(transform.position.y > 1.5)){			
				transform.Translate(0, 0.9f, 0f);
				turnComplete = false;
				audio.PlayOneShot(this.jumpSound);
				totalTurns++;
			}
		}
		if (Input.GetKeyDown(KeyCode.A) && turnComplete == true){
			if (!(transform.position.x < (-1.5))){		
				transform.Translate(-1, 0f, 0f);
				turnComplete = false;
				audio.PlayOneShot(this.jumpSound);
				totalTurns++;
			}
		}
		if (Input.GetKeyDown(KeyCode.S) && turnComplete == true){
			if (!(transform.position.y < (-1.5f))){		
				transform.Translate(0, -0.9f, 0f);
				turnComplete = false;
				audio.PlayOneShot(this.jumpSound);
				totalTurns++;
			}
		}
		if (Input.GetKeyDown(KeyCode.D) && turnComplete == true){
			if (!(transform.position.x > 1.5)){			
				transform.Translate(1, 0f, 0f);
				turnComplete = false;
				audio.PlayOneShot(this.jumpSound);
				totalTurns++;
			}
		}
				// fp holds where the touch began and lp the latest moved position. The step is
				// only decided when the touch ends.
				foreach (Touch touch in Input.touches){
			if (touch.phase == TouchPhase.Began){
				this.fp = touch.position;
				this.lp = touch.position;
			}
			if (touch.phase == TouchPhase.Moved){	//Swiping
				this.lp = touch.position;
			}
			if (touch.phase == TouchPhase.Ended){
				// fp.x - lp.x above 80 pixels means a swipe to the left, e.g. from x 300 to 200
				// gives 100 and steps left. Each step clears turnComplete, so at most one of the
				// four swipe checks moves the player per touch.
				if (!((this.fp.x - this.lp.x) <= 80) && (turnComplete == true)){
					if (!(transform.position.x < (-1.5f))){
						transform.Translate(-1, 0f, 0f);
						turnComplete = false;
						audio.PlayOneShot(this.jumpSound);
						totalTurns++;	
					}
					
				}
				
				if (!((this.fp.x - this.lp.x) >= -80) && (turnComplete == true)){
					if (!(transform.position.x > 1.5)){
						transform.Translate(1, 0f, 0f);
						turnComplete = false;
						audio.PlayOneShot(this.jumpSound);
						totalTurns++;
					}
				}
				
				// A negative y difference below -80 means the finger rose by more than 80 pixels,
				// so the object steps up.
				if (!((this.fp.y - this.lp.y) >= -80) && (turnComplete == true)){
					if (!(transform.position.y > 1.5)){
						transform.Translate(0, 0.9f, 0f);
						turnComplete = false;
						audio.PlayOneShot(this.jumpSound);
						totalTurns++;
					}
				}
				
				if (!((this.fp.y - this.lp.y) <= 80) && (turnComplete == true)){
					if (!(transform.position.y < (-1.5))){
						transform.Translate(0, -0.9f, 0f);
						turnComplete = false;
						audio.PlayOneShot(this.jumpSound);
						totalTurns++;
					}

				}
			}
		}
}
}
