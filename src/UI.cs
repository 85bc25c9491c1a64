/*
 * Draws the HUD and the game-over screens with immediate-mode GUI, reading static state from
 * GameBoard and Inventory. Start turns the HUD on three seconds in. OnGUI then fades in the
 * tutorial prompts and, once spaceText2 is cleared, the gold count, hearts and weapon icon. When
 * wasdText turns false, Update schedules tutorialNext, which shows the space prompt and marks the
 * tutorial complete if spaceText2 is still true. Three GameBoard flags reveal the game-over title,
 * this run's stats and the best stats.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UI : MonoBehaviour {
	public GUIStyle myStyle;
	public GUIStyle myStyle2;
	public GUIStyle myStyle3;
	public GUIStyle myStyle4;
	public GUIStyle myStyle5;
	public GUIStyle myStyle6;
	public Texture bombTexture;
	public Texture bombTexture2;
	public Texture bombTexture3;
	public Texture heartTexture;
	public Texture wasdTexture;
	public Texture spaceTexture;
	public Texture uiBorder;
	public Texture bombuiText;
	public Texture golduiText;
	public Texture heartContainer;
	public Texture postgame;
	public Texture pressSpace;
	public Texture goldTexture;
	/// <summary>
	/// These are anchors for the world-positioned HUD parts. OnGUI adds an offset to one of them
	/// and projects the result through Camera.main, so those labels follow the objects on screen.
	/// </summary>
	public Transform target;
	public Transform target2;
	public Vector2 offset;
	public Vector2 offset2;
	public Vector2 offset3;
	public Vector2 offset4;
	public Vector2 offset5;
	public Vector2 offset6;
	public Vector2 offset7;
	public Vector2 offset8;
	/// <summary>
	/// These are static flags shared with other scripts. wasdText starts true, so the movement
	/// prompt is the first tutorial step. spaceText2 starts true, so the full HUD stays hidden
	/// until something clears it.
	/// </summary>
	[System.NonSerialized]
	public static bool bombUI1;
	[System.NonSerialized]
	public static bool bombUI2;
	[System.NonSerialized]
	public static bool bombUI3;
	[System.NonSerialized]
	public static bool wasdText = true;
	[System.NonSerialized]
	public static bool displayUI;
	[System.NonSerialized]
	public static bool spaceText;
	[System.NonSerialized]
	public static bool spaceText2 = true;
	[System.NonSerialized]
	public static bool tutorialComplete;
	public bool tutorialUI;
	/// <summary>
	/// Copied into GameBoard.playX and playY every frame, so whatever is stored here is what
	/// GameBoard sees.
	/// </summary>
	public int playerX;
	public int playerY;
	public Color guiColor;
	public Color guiColor2;
	public bool fading;
	/// <summary>
	/// These are per-element fade-in opacities. Each rises by 0.004 per OnGUI call, and OnGUI can
	/// run several times a frame, so from 0 a value reaches full opacity after 250 calls.
	/// </summary>
	public float alpha;
	public float alpha2;
	public float alpha3;
	public float virtualWidth;
	public float virtualHeight;
	public UI()
	{
		offset = new Vector2(0, 20);
		offset2 = new Vector2(0, 5);
		offset3 = new Vector2(0, 0);
		offset4 = new Vector2(0, 0);
		offset5 = new Vector2(0, 0);
		offset6 = new Vector2(0, 0);
		offset7 = new Vector2(0, 0);
		offset8 = new Vector2(0, 0);
		guiColor = new Color(255f, 255f, 255f, 0);
		guiColor2 = new Color(255f, 255f, 255f, 1f);
		virtualWidth = 1920f;
		virtualHeight = 1080f;
	}
	
	public virtual IEnumerator Start()
	{
		// As a coroutine, Start lets the HUD and the first bomb flag appear three seconds after
		// the object starts.
		yield return new WaitForSeconds(3);
		displayUI = true;
		bombUI1 = true;
	}
	
	public virtual void Update()
	{
		GameBoard.playX = playerX;
		GameBoard.playY = playerY;
		// This runs every frame between the movement prompt clearing and tutorialComplete being
		// set, so several tutorialNext coroutines can be pending at once. Each of them only sets
		// the same two flags.
		if (!(wasdText) && !(tutorialComplete))
		{
			StartCoroutine_Auto(tutorialNext());
		}
	}
	
	public virtual void OnGUI()
	{
		// All eight anchors are projected on every call. Offsets 1 to 3 and 8 hang off target, and
		// offsets 4 to 7 hang off target2.
		Vector3 bombPos = Camera.main.WorldToScreenPoint(target.position + (Vector3) offset);
		Vector3 borderPos = Camera.main.WorldToScreenPoint(target.position + (Vector3) offset2);
		Vector3 bestLabelPos = Camera.main.WorldToScreenPoint(target.position + (Vector3) offset3);
		Vector3 levelPos = Camera.main.WorldToScreenPoint(target2.position + (Vector3) offset4);
		Vector3 enemiesPos = Camera.main.WorldToScreenPoint(target2.position + (Vector3) offset5);
		Vector3 goldPos = Camera.main.WorldToScreenPoint(target2.position + (Vector3) offset6);
		Vector3 valuePos = Camera.main.WorldToScreenPoint(target2.position + (Vector3) offset7);
		Vector3 bestValuePos = Camera.main.WorldToScreenPoint(target.position + (Vector3) offset8);
		if (GameBoard.gameOverUI == true)
		{
			GUI.Label(new Rect(Screen.width / 2.5f, Screen.height / 7, 300, 100), "Game Over", myStyle3);
		}
		if (GameBoard.gameOverUI2 == true)
		{
			GUI.Label(new Rect(levelPos.x, levelPos.y, 10, 10), "Level", myStyle);
			GUI.Label(new Rect(enemiesPos.x, enemiesPos.y, 210, 50), "Enemies", myStyle);
			GUI.Label(new Rect(goldPos.x, goldPos.y, 210, 50), "Gold", myStyle);
			// A value that beats the stored best is drawn in myStyle4. For example, totalZone 4
			// displays 5 and is highlighted when score is 4 or less. Value labels take their x
			// from valuePos and their row y from the matching label position.
			if (GameBoard.totalZone + 1 > GameBoard.score)
				GUI.Label(new Rect(valuePos.x, levelPos.y, 100, 100), " " + (GameBoard.totalZone + 1), myStyle4);
			else
				GUI.Label(new Rect(valuePos.x, levelPos.y, 100, 100), " " + (GameBoard.totalZone + 1), myStyle);
			if (GameBoard.enemiesKilled > GameBoard.scorekills)
				GUI.Label(new Rect(valuePos.x, enemiesPos.y, 100, 100), " " + GameBoard.enemiesKilled, myStyle4);
			else
				GUI.Label(new Rect(valuePos.x, enemiesPos.y, 100, 100), " " + GameBoard.enemiesKilled, myStyle);
			if (Inventory.totalGold > GameBoard.scoregold)
				GUI.Label(new Rect(valuePos.x, goldPos.y, 100, 100), " " + Inventory.totalGold, myStyle4);
			else
				GUI.Label(new Rect(valuePos.x, goldPos.y, 100, 100), " " + Inventory.totalGold, myStyle);
		}
		if (GameBoard.gameOverUI3 == true)
		{
			GUI.Label(new Rect(bestLabelPos.x, levelPos.y, 50, 50), "Best Level", myStyle);
			GUI.Label(new Rect(bestLabelPos.x, enemiesPos.y, 210, 50), "Most Enemies", myStyle);
			GUI.Label(new Rect(bestLabelPos.x, goldPos.y, 50, 30), "Most Gold", myStyle);
			// A best of 0 is treated as no record yet, so the current run's value is shown in its
			// place.
			if (GameBoard.score == 0)
				GUI.Label(new Rect(bestValuePos.x, levelPos.y, 100, 100), " " + (GameBoard.totalZone + 1), myStyle);
			else
				GUI.Label(new Rect(bestValuePos.x, levelPos.y, 100, 100), " " + GameBoard.score, myStyle);
			if (GameBoard.scorekills == 0)
				GUI.Label(new Rect(bestValuePos.x, enemiesPos.y, 100, 100), " " + GameBoard.enemiesKilled, myStyle);
			else
				GUI.Label(new Rect(bestValuePos.x, enemiesPos.y, 100, 100), " " + GameBoard.scorekills, myStyle);
			if (GameBoard.scoregold == 0)
				GUI.Label(new Rect(bestValuePos.x, goldPos.y, 100, 100), " " + Inventory.totalGold, myStyle);
			else
				GUI.Label(new Rect(bestValuePos.x, goldPos.y, 100, 100), " " + GameBoard.scoregold, myStyle);
		}
		if (displayUI)
		{
			// Each prompt fades in through its own alpha. GUI.color keeps the last alpha set for
			// the draws that follow in the same call.
			if (wasdText == true)
			{
				alpha = Mathf.MoveTowards(alpha, 1f, 0.004f);
				GUI.color = new Color(1f, 1f, 1f, alpha);
				GUI.DrawTexture(new Rect(Screen.width / 2.99f, Screen.height / 1.83f, Screen.width / 3, Screen.height / 8), wasdTexture);
			}
			if (spaceText == true)
			{
				alpha2 = Mathf.MoveTowards(alpha2, 1f, 0.004f);
				GUI.color = new Color(1f, 1f, 1f, alpha2);
				GUI.DrawTexture(new Rect(Screen.width / 3.1f, Screen.height / 1.83f, Screen.width / 2.8f, Screen.height / 8), spaceTexture);
			}
		}
		// The full HUD replaces the prompts once spaceText2 is cleared, and it fades in through
		// alpha3.
		if (displayUI && !(spaceText2))
		{
			alpha3 = Mathf.MoveTowards(alpha3, 1f, 0.004f);
			GUI.color = new Color(1f, 1f, 1f, alpha3);
			GUI.DrawTexture(new Rect(Screen.width / 21.5f, Screen.height / 4.5f, Screen.width / 16, Screen.height / 9), goldTexture);
			// The gold number is drawn four times, shifted slightly left, right, up and down in
			// myStyle5. It is then drawn once more in myStyle6 on top of those copies.
			GUI.Label(new Rect(Screen.width / 8.6f, Screen.height / 4, Screen.width / 34, Screen.height / 18), "" + Inventory.gold, myStyle5);
			GUI.Label(new Rect(Screen.width / 8.8f, Screen.height / 4, Screen.width / 34, Screen.height / 18), "" + Inventory.gold, myStyle5);
			GUI.Label(new Rect(Screen.width / 8.7f, Screen.height / 3.95f, Screen.width / 34, Screen.height / 18), "" + Inventory.gold, myStyle5);
			GUI.Label(new Rect(Screen.width / 8.7f, Screen.height / 4.05f, Screen.width / 34, Screen.height / 18), "" + Inventory.gold, myStyle5);
			GUI.Label(new Rect(Screen.width / 8.7f, Screen.height / 4, Screen.width / 25, Screen.height / 12), "" + Inventory.gold, myStyle6);
			// Five empty containers are drawn first, and filled hearts are drawn over them. Each
			// heart stands for two health, so totalHealth 7 fills three hearts and the odd point
			// is not shown.
			GUI.DrawTexture(new Rect(Screen.width / 16.5f, Screen.height / 6.2f, Screen.width / 30, Screen.height / 18), heartContainer);
			GUI.DrawTexture(new Rect(Screen.width / 11.2f, Screen.height / 6.2f, Screen.width / 30, Screen.height / 18), heartContainer);
			GUI.DrawTexture(new Rect(Screen.width / 8.5f, Screen.height / 6.2f, Screen.width / 30, Screen.height / 18), heartContainer);
			GUI.DrawTexture(new Rect(Screen.width / 6.8f, Screen.height / 6.2f, Screen.width / 30, Screen.height / 18), heartContainer);
			GUI.DrawTexture(new Rect(Screen.width / 5.68f, Screen.height / 6.2f, Screen.width / 30, Screen.height / 18), heartContainer);
			if (Inventory.totalHealth >= 2)
				GUI.DrawTexture(new Rect(Screen.width / 16.5f, Screen.height / 6.2f, Screen.width / 30, Screen.height / 18), heartTexture);
			if (Inventory.totalHealth >= 4)
				GUI.DrawTexture(new Rect(Screen.width / 11.2f, Screen.height / 6.2f, Screen.width / 30, Screen.height / 18), heartTexture);
			if (Inventory.totalHealth >= 6)
				GUI.DrawTexture(new Rect(Screen.width / 8.5f, Screen.height / 6.2f, Screen.width / 30, Screen.height / 18), heartTexture);
			if (Inventory.totalHealth >= 8)
				GUI.DrawTexture(new Rect(Screen.width / 6.8f, Screen.height / 6.2f, Screen.width / 30, Screen.height / 18), heartTexture);
			if (Inventory.totalHealth >= 10)
				GUI.DrawTexture(new Rect(Screen.width / 5.68f, Screen.height / 6.2f, Screen.width / 30, Screen.height / 18), heartTexture);
			GUI.DrawTexture(new Rect(borderPos.x, borderPos.y, Screen.width / 10, Screen.height / 5.5f), uiBorder);
			// At weapon level 2, bombTexture and then bombTexture2 are drawn in the same rect.
			// Level 3 draws only bombTexture3, and any other value draws no icon.
			if (Inventory.weaponOwned == 1 || Inventory.weaponOwned == 2)
				GUI.DrawTexture(new Rect(bombPos.x, bombPos.y, Screen.width / 14, Screen.height / 8), bombTexture);
			if (Inventory.weaponOwned == 2)
				GUI.DrawTexture(new Rect(bombPos.x, bombPos.y, Screen.width / 14, Screen.height / 8), bombTexture2);
			if (Inventory.weaponOwned == 3)
				GUI.DrawTexture(new Rect(bombPos.x, bombPos.y, Screen.width / 14, Screen.height / 8), bombTexture3);
		}
	}
	
	/// <summary>
	/// After 1.5 seconds this shows the space prompt and sets tutorialComplete, which stops Update
	/// from scheduling more calls. If spaceText2 has already been cleared, it does nothing.
	/// </summary>
	public virtual IEnumerator tutorialNext()
	{
		yield return new WaitForSeconds(1.5f);
		if (spaceText2 == true)
		{
			spaceText = true;
			tutorialComplete = true;
		}
	}
}
