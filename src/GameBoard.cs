/*
 * Runs a 5-by-5 grid game in Unity. Awake builds the static boardState array of GameCell objects
 * and a separate player cell. Update then polls shared static flags every frame to plant bombs,
 * resolve blasts, apply damage, finish a turn and raise the zone as kills grow. Spawn runs on an
 * InvokeRepeating timer and fills empty cells with spikes, enemies, treasure and shops. Board
 * changes go through SetCellState, which swaps in a new cell object, and each call here is
 * followed by SetCellPositionWithIndex to place it. Health, gold, bombs and weapons live in static
 * Inventory fields; gameOver saves records to PlayerPrefs, and restartGame reloads the scene and
 * resets the statics.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class GameBoard :MonoBehaviour
{
 /// <summary>
 /// Set to the running instance in Awake, so other code can reach this board without holding a
 /// reference.
 /// </summary>
 static public GameBoard GAME_BOARD;
	static public bool burned = true;
	static public int totalTurns = 0;
	/// <summary>
	/// A value of -1 means no blast is pending. Update passes any other value to bombManager once
	/// and then resets it to -1.
	/// </summary>
	static public int bombIndex = -1;
	static public int maxShop = 0;
	static public bool playerDamaged = false;
	static public bool allowBuy = false;
	static public bool inTownFade = false;
    static public bool inTownReveal = false;
	static public int playX = 0;
	static public int playY = 0;
	static public bool showplayerHP = false;
	static public bool gameOverUI = false;
	static public bool gameOverUI2 = false;
	static public bool gameOverUI3 = false;
	static public bool gameOverUI4 = false;
	public bool allowBombs = true;
	static public int enemiesKilled = 0;
	static public int totalCombos = 0;
	static public int Combos = 0;
	static public int score = 0;
	static public int scorekills = 0;
	static public int scoregold = 0;
	static public int bombposY = 0;
	public bool whichSong;
	static public int lavaIndex;
	static public bool playerDead = false;
	/// <summary>
	/// Any nonzero value costs the player 4 health on the next Update, which then resets it to 0.
	/// </summary>
	static public int damaged = 0;
	/// <summary>
	/// Moves with totalZone until 110 kills. From there zoneControl goes back to 0 and then 1,
	/// while totalZone keeps counting to 7 and 8.
	/// </summary>
	static public int zoneControl = 0;
	public bool newSpawnvar = true;
	public bool newSpawnvar2 = true;
	static public int totalZone = 0;
	static public bool hidePlayer = false;
	/// <summary>
	/// Holds a click. Update treats it like a Space press for restarting or planting, and
	/// bombPlanter, checkDamage and full bombs clear it so that one click acts only once.
	/// </summary>
	static public bool mousePressed;
	
	//prefabs
	public GameObject DeathMana;
	public GameObject bullet;
	public GameObject bomb;
	public GameObject bomb2;
	public GameObject bomb3;
	public GameObject restartText;
	public GameObject sign;
	public GameObject sign2;
	public GameObject black;
	public GameObject block;
	public GameObject startText;
	public GameObject moreBombs;
	public GameObject moreBombs2;
	public AudioSource[] allAudio;
	
	//sounds
	public AudioClip mainSong;
	public AudioClip gameOverSong;
	public AudioClip goldSFX;
	public AudioClip heartSFX;
	public AudioClip buySFX;
	public AudioClip damageSFX;
	public AudioClip bombPlant;
	public AudioClip deadSFX;
	public AudioClip enemyKilledSFX;
	public AudioClip enemyKilled2SFX;
	
	public AudioSource audio1;
	public AudioSource audio2;
	
	/// <summary>
	/// Static and row-major with ROWS*COLUMNS entries, so index = row*5 + column and index 12 is
	/// the centre. The player cell is not stored here.
	/// </summary>
	static public GameCell[] boardState;
	public CellFactory cellsFactory;
	
	/// <summary>
	/// The player's own cell, drawn over the grid rather than kept in boardState.
	/// IsPlayerAtPositionIndex reads its positionIndex.
	/// </summary>
	private GameCell player;	
	// Number of cells per row and column on the board
	public int ROWS = 5;
	public int COLUMNS = 5;
	public float cellWidth = 0;
	public float cellHeight = 0;
	
	public Vector2 testt = new Vector2 (0f,0f);
	
	/// <summary>
	/// Set in Awake and used as the loop bound in Spawn and LifeTimeManager. The bounds checks in
	/// GetCellState and bombManager use 24, 25 and steps of 5 directly, so they rely on a 5-by-5
	/// board.
	/// </summary>
	private int totalCells = 0;
	
	public void Awake()
	{
		inTownFade = false;
		SceneFadeInOut.sceneStarting = true;
		zoneControl = 0;
		GAME_BOARD = this;
		// Captures the audio sources present at this moment, and stopAudio later stops exactly
		// these. audio1 and audio2 are created on the next lines, after this search.
		allAudio = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		
		audio1 = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		audio1.clip = mainSong;
		audio2 = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		audio2.clip = gameOverSong;
		
		// boardState must exist before SpawnRockDirt runs, because that method indexes into it
		// through SetCellState.
		totalCells = ROWS * COLUMNS;
		
		boardState = new GameCell[totalCells];
		
		for (int i = 0; i < totalCells; i++)
		{
			boardState[i] = CreateCell(GameCellStates.EMPTY);
			SetCellPositionWithIndex(boardState[i], i);
		}	
		
		SpawnRockDirt ();
		
		// The player is created after the grid and kept outside boardState, then placed on the
		// centre index 12, which SpawnRockDirt never uses.
		player = CreateCell(GameCellStates.PLAYER);
		
		SetCellPositionWithIndex(player, 12);
	}
	
	public void Start()
	{
		// Spawn first runs after 1.5 s and repeats every 1.5 s. newSpawn and newSpawn2 later
		// replace this with 1 s and 0.5 s.
		InvokeRepeating ("Spawn", 1.5f, 1.5f);
		// GetInt returns 0 when a key is absent, so on a first run every record compares against
		// 0.
		score = PlayerPrefs.GetInt("Best Level");
		scorekills = PlayerPrefs.GetInt("Most Kills");
		scoregold = PlayerPrefs.GetInt("Most Gold");
		StartCoroutine(Song());
	}
	
	public void Save()
	{
	// Overwrites only the records that were beaten. The level is stored one higher than totalZone,
	// so zone 0 saves as level 1.
	if(totalZone+1>score)
		PlayerPrefs.SetInt("Best Level", totalZone+1);
	if(enemiesKilled>scorekills)
		PlayerPrefs.SetInt("Most Kills", enemiesKilled);
	if(Inventory.totalGold>scoregold)
		PlayerPrefs.SetInt("Most Gold", Inventory.totalGold);
	}
	
	 public IEnumerator CrossFade(AudioSource a1, AudioSource a2, float duration)
     {
         // Both volumes scale from a1's starting volume v0. With v0 = 0.8, a1 goes from 0.8 to 0
         // while a2 rises from 0 to 0.8, so a2 never ends louder than a1 began.
         float v0 = a1.volume;
         a2.Play();
     
         float t = 0;
         while (t < 1)
         {
             // With duration 3 at 60 frames per second, t grows about 0.0056 per frame and reaches
             // 1 after about 180 frames. Clamp01 makes the last step land exactly on 1, which ends
             // the loop with a1 silent.
             t = Mathf.Clamp01(t + Time.deltaTime / duration);
             a1.volume = (1-t) * v0;
             a2.volume=  t * v0;
             yield return null;
         }
     }
	
	public IEnumerator Song()
	{
	// On death the game song stops, and after a 2 s pause audio2 fades in over 1 s and loops. Both
	// whichSong branches do the same thing.
	if(playerDead == true)
	{
	audio1.Stop();
	yield return new WaitForSeconds (2);
	if(whichSong == false)
	{
	StartCoroutine(CrossFade(audio1, audio2, 1));
	audio2.loop = true;
	}
	else if(whichSong== true)
	{
	StartCoroutine(CrossFade(audio1, audio2, 1));
	audio2.loop = true;
	}
	}
	// On a live start, CrossFade calls Play on audio1 and fades it in over 3 s while audio2 fades
	// out.
	if(playerDead == false)
	{
	StartCoroutine(CrossFade(audio2, audio1, 3));
	audio1.loop = true;
	}
	}
	
	public void Update ()
	{
		// && binds tighter than ||, so this reads as (Space and gameOverUI) or (mousePressed and
		// gameOverUI). Restart is only possible once the game-over UI is up.
		if(Input.GetKeyDown(KeyCode.Space)&& gameOverUI == true ||mousePressed == true && gameOverUI == true)
		restartGame();
		
		// A click made while every bomb is in use is dropped here, so it cannot plant a bomb later
		// when a slot frees up.
		if(Inventory.totalBombs == Inventory.maxBombs)
		mousePressed = false;
		
		// Planting needs a free slot (totalBombs below maxBombs) and PlayerController.canMove. The
		// combo count is scored before the bomb is planted.
		if(Input.GetKeyDown(KeyCode.Space) && Inventory.totalBombs < Inventory.maxBombs && PlayerController.canMove == true || mousePressed == true && Inventory.totalBombs < Inventory.maxBombs && PlayerController.canMove == true)
		{
			if(Combos <=4){
			}
			// Only a run of exactly 5 hits counts toward totalCombos. Combos resets to 0 on every
			// plant, so hits only chain between two plants.
			if(Combos == 5)
			totalCombos++;
			Combos = 0;
			UI.spaceText= false;
			UI.spaceText2 = false;
			StartCoroutine(bombPlanter());
		}
		
		// The blast is resolved at most once per frame, and the -1 reset keeps it from repeating.
		if (bombIndex != -1)
		{
			bombManager(bombIndex);
			bombIndex = -1;
		}
		
		// Damage from the damaged flag is a fixed 4 no matter what value was stored. checkDamage
		// then decides between a hurt flash and game over.
		if(damaged != 0)
		{
			Inventory.totalHealth-=4;
			audio.PlayOneShot(damageSFX);
			checkDamage();
			damaged = 0;
		}
		
		// A false turnComplete marks a finished player turn. Spawning and lifetime ageing run
		// once, and then the flag is set back so the next frame does not repeat them.
		if(PlayerController.turnComplete == false)
		{
			SpawnManager();
			LifeTimeManager();
			PlayerController.turnComplete = true;
		}
		
		// Zones follow kill bands of 15 up to 90 and of 20 after that. For example, 35 kills falls
		// in 30..44 and sets zone 2. Past 149 no band matches, so both values stay as they were.
		if(enemiesKilled>=15 && enemiesKilled<=29)
		{
			zoneControl = 1;
	        	totalZone = 1;
	        	// Update calls this every frame while kills are in range, and the newSpawnvar flag
	        	// lets it change the timer only once. newSpawn2 works the same way for zone 4.
	        	newSpawn();
		}
		
		if(enemiesKilled>=30 && enemiesKilled<=44)
		{
			zoneControl = 2;
			totalZone = 2;
		}
		
		if(enemiesKilled>=45 && enemiesKilled<=59)
		{
			zoneControl = 3;
			totalZone = 3;
		}
		
		if(enemiesKilled>=60 && enemiesKilled<=74)
		{
			zoneControl = 4;
			newSpawn2();
			totalZone = 4;
		}
		
		if(enemiesKilled>=75 && enemiesKilled<=89)
		{
			zoneControl = 5;
		     	totalZone = 5;
		}
		if(enemiesKilled>=90 && enemiesKilled<=109)
		{
			zoneControl = 6;
			totalZone = 6;
		}
		if(enemiesKilled>=110 && enemiesKilled<=129)
		{
			zoneControl = 0;
			totalZone = 7;
		}
		if(enemiesKilled>=130 && enemiesKilled<=149)
		{
			zoneControl = 1;
			totalZone = 8;
		}
	}
	
	public IEnumerator bombPlanter()
	{
		// allowBombs gives a 0.2 s cooldown, so holding input across frames cannot plant several
		// bombs at once.
		if(allowBombs ==true)
		{
		allowBombs = false;
		GameCell gameCellBomb = boardState[PlayerController.playerIndex];
		GameCell bomber = gameCellBomb.GetComponent(typeof(GameCell)) as GameCell;
		
		// Picks the bomb prefab by weapon: 1 uses bomb, 3 uses bomb2 and 2 uses bomb3. The prefab
		// is offset (+53, -50) from the player's cell position.
		if(Inventory.weaponOwned==1)
		Instantiate(bomb, new Vector2(bomber.posX+53,bomber.posY-50), Quaternion.identity);
		
		if(Inventory.weaponOwned==3)
		Instantiate(bomb2, new Vector2(bomber.posX+53,bomber.posY-50), Quaternion.identity);
		
		if(Inventory.weaponOwned==2)
		Instantiate(bomb3, new Vector2(bomber.posX+53,bomber.posY-50), Quaternion.identity);

		audio.PlayOneShot(bombPlant);
		// totalBombs counts bombs in use against maxBombs. This method only raises it, and
		// restartGame resets it to 0.
		Inventory.totalBombs++;
		mousePressed = false;
		yield return new WaitForSeconds (0.2f);
		allowBombs = true;
		}
	}
	
	public void newSpawn()
	{
		// CancelInvoke stops every pending Invoke on this component, which here is the Spawn
		// timer, before a faster one is started.
		if(newSpawnvar == true)
		{
			CancelInvoke();
			InvokeRepeating("Spawn", 1 , 1);
			newSpawnvar = false;
		}
	}
	
	
	public void newSpawn2()
	{
	if(newSpawnvar2 == true)
		{
			CancelInvoke();
			InvokeRepeating("Spawn", 0.5f , 0.5f);
			newSpawnvar2 = false;
		}
	}
	public void lerpPlayer()
	{
		// Copies the target cell's position into PlayerController.nextPos. Pickups and shops on
		// that cell are resolved before the moving flags switch over.
		GameCell gameCell = boardState[PlayerController.nextPositionIndex];
		GameCell cell = gameCell.GetComponent(typeof(GameCell)) as GameCell;
		
		PlayerController.nextPos = new Vector2(cell.posX, cell.posY);
		checkPlayer();
		PlayerController.movingPlayer2 = true;
		PlayerController.movingPlayer = false;
	}
	
	public void checkPlayer()
	{
		// Pickups and shops are handled here as the player steps onto a cell. Each collect or
		// purchase clears the cell through SetCellState.
		GameCellStates gameCellState = GetCellState (PlayerController.nextPositionIndex);
		if(boardState[PlayerController.nextPositionIndex].cellState==GameCellStates.CHEST)
		Collect (PlayerController.nextPositionIndex);
		
		if(boardState[PlayerController.nextPositionIndex].cellState==GameCellStates.GEM3)
		CollectGem3 (PlayerController.nextPositionIndex);
		
		if(boardState[PlayerController.nextPositionIndex].cellState==GameCellStates.POUCH)
		CollectPouch (PlayerController.nextPositionIndex);
		
		if(boardState[PlayerController.nextPositionIndex].cellState==GameCellStates.SHOP ||boardState[PlayerController.nextPositionIndex].cellState==GameCellStates.SHOP2 || boardState[PlayerController.nextPositionIndex].cellState==GameCellStates.SHOP3 || boardState[PlayerController.nextPositionIndex].cellState==GameCellStates.SHOP4 ||boardState[PlayerController.nextPositionIndex].cellState==GameCellStates.SHOP_2)
		Buy (PlayerController.nextPositionIndex);
	}
	
	public void checkDamage()
	{
		// With health still at 1 or more the player only flags a hurt reaction. At 0 or below, a
		// click is cleared and the game-over coroutine starts.
		if(Inventory.totalHealth>=1)
		playerDamaged = true;

		if(Inventory.totalHealth<=0)
		{
		mousePressed = false;
		StartCoroutine(gameOver());
		}
	}
		
	public void SpawnManager()
	{
		var spawnNumber = Random.Range(0,2);
		// totalTurns gates spawning: enemies need more than 3 turns and shops need at least 60.
		totalTurns++;
		if (spawnNumber==3)
		{
		Spawn ();
		}
		
		if (spawnNumber==4)
		{
		Spawn ();
		Spawn ();
		}
	}
	
	public void Spawn()
	{
		// The first pass counts every cell state, and the spawn rules below compare these counts
		// to their caps.
		int emptyCells = 0;
		int enemyCells = 0;
		int enemyCells2 = 0;
		int enemy2Cells = 0;
		int enemyCells3 = 0;
		int enemyCells3_2 = 0;
		int enemyCells5 = 0;
		int enemyCells5_2 = 0;
		int treasureCells = 0;
		int shopCells = 0;
		int spike = 0;
		
		for (int i = 0; i < totalCells; i++)
		{
			GameCellStates gameCellState = GetCellState (i);
			
			if(boardState[i].cellState == GameCellStates.EMPTY)
			{
				emptyCells++;
			}
			
			if(boardState[i].cellState == GameCellStates.SPIKE)
			{
				spike++;
				// Spikes are kept only up to the count in DekuAnimations.hiding. With hiding = 1,
				// the first spike in index order stays and any later one is cleared.
				if(spike>DekuAnimations.hiding)
				{
				SetCellState(i, GameCellStates.EMPTY);  
				SetCellPositionWithIndex(boardState[i], i);
				}
			}
			
			if(boardState[i].cellState == GameCellStates.CHEST || boardState[i].cellState == GameCellStates.GEM3 || boardState[i].cellState == GameCellStates.POUCH)
			{
				treasureCells++;
			}
			
			if(boardState[i].cellState == GameCellStates.ENEMY || boardState[i].cellState == GameCellStates.ENEMYPURPLE)
			{
				enemyCells++;
			}
			
			if(boardState[i].cellState == GameCellStates.ENEMY_2)
			{
				enemyCells2++;
			}
			
			if(boardState[i].cellState == GameCellStates.ENEMY2)
			{
				enemy2Cells++;
			}
			
			if(boardState[i].cellState == GameCellStates.ENEMY3)
			{
				enemyCells3++;
			}
			
			if(boardState[i].cellState == GameCellStates.ENEMY3_2)
			{
				enemyCells3_2++;
			}
			
			if(boardState[i].cellState == GameCellStates.ENEMY5)
			{
				enemyCells5++;
			}
			
			if(boardState[i].cellState == GameCellStates.ENEMY5_2)
			{
				enemyCells5_2++;
			}
			
			if(boardState[i].cellState == GameCellStates.SHOP || boardState[i].cellState== GameCellStates.SHOP2 || boardState[i].cellState== GameCellStates.SHOP3 || boardState[i].cellState== GameCellStates.SHOP4 || boardState[i].cellState== GameCellStates.SHOP_2)
			{
				shopCells++;
			}
		}

		// Random.Range with int arguments excludes the upper bound. selectLocation covers the
		// whole board 0..24, spawnLocation covers rows 0 to 3 (0..19), spawnLocationC covers rows
		// 3 and 4 (15..24), and shopSelect is 0..3.
		int selectLocation = Random.Range(0,25);
		int spawnLocation = Random.Range(0,20);
		int spawnLocationC = Random.Range(15,25);
		int shopSelect = Random.Range(0,4);
		
		GameCellStates enemyCellState = GetCellState(selectLocation);
		
		// Every rule needs an empty cell that the player neither holds nor is moving to. Once an
		// earlier rule has filled spawnLocation, the later rules skip it, so rule order sets the
		// priority within one call.
		if(DekuAnimations.hiding>=1 && DekuAnimations.hiding>spike && PlayerController.nextPositionIndex!=spawnLocation  && PlayerController.playerIndex!=spawnLocation && boardState[spawnLocation].cellState==GameCellStates.EMPTY)
		{
			SetCellState(spawnLocation, GameCellStates.SPIKE);
			SetCellPositionWithIndex(boardState[spawnLocation], spawnLocation);
		}
		
		if (enemyCells<2 && totalTurns>3 && enemiesKilled<=40 && PlayerController.nextPositionIndex!=spawnLocation  && PlayerController.playerIndex!=spawnLocation && boardState[spawnLocation].cellState==GameCellStates.EMPTY)
		{
			SetCellState(spawnLocation, GameCellStates.ENEMY);
			SetCellPositionWithIndex(boardState[spawnLocation], spawnLocation);
		}
		
		// ENEMY3 is kept off the right column (4, 9, 14, 19), and ENEMY3_2 on the next rule is
		// kept off the left column (0, 5, 10, 15).
		if (enemyCells3<1 && enemiesKilled>=20 && PlayerController.nextPositionIndex!=spawnLocation && PlayerController.playerIndex!=spawnLocation && boardState[spawnLocation].cellState == GameCellStates.EMPTY && spawnLocation != 4 && spawnLocation != 9 && spawnLocation != 14 && spawnLocation != 19)
		{
			SetCellState(spawnLocation, GameCellStates.ENEMY3);
			SetCellPositionWithIndex(boardState[spawnLocation], spawnLocation);
		}
		
		if (enemyCells3_2<1 && enemiesKilled>=20 && PlayerController.nextPositionIndex!=spawnLocation && PlayerController.playerIndex!=spawnLocation && boardState[spawnLocation].cellState==GameCellStates.EMPTY&& spawnLocation != 0 && spawnLocation != 5 && spawnLocation != 10 && spawnLocation != 15)
		{
			SetCellState(spawnLocation, GameCellStates.ENEMY3_2);
			SetCellPositionWithIndex(boardState[spawnLocation], spawnLocation);
		}
		
		if (enemyCells<2 && enemiesKilled>=50 && PlayerController.nextPositionIndex!=spawnLocation && PlayerController.playerIndex!=spawnLocation && boardState[spawnLocation].cellState==GameCellStates.EMPTY)
		{
			SetCellState(spawnLocation, GameCellStates.ENEMYPURPLE);
			SetCellPositionWithIndex(boardState[spawnLocation], spawnLocation);
		}
		
		if (enemyCells5<1 && enemiesKilled>=60 && PlayerController.nextPositionIndex!=spawnLocation && PlayerController.playerIndex!=spawnLocation && boardState[spawnLocation].cellState==GameCellStates.EMPTY)
		{
			SetCellState(spawnLocation, GameCellStates.ENEMY5);
			SetCellPositionWithIndex(boardState[spawnLocation], spawnLocation);
		}
		
		// ENEMY5_2 draws its own location from the bottom two rows, so it can spawn in the same
		// call as a spikes-or-enemy rule that used spawnLocation.
		if (enemyCells5_2<1 && enemiesKilled>=60 && PlayerController.nextPositionIndex!=spawnLocationC && PlayerController.playerIndex!=spawnLocationC && boardState[spawnLocationC].cellState==GameCellStates.EMPTY)
		{
			SetCellState(spawnLocationC, GameCellStates.ENEMY5_2);
			SetCellPositionWithIndex(boardState[spawnLocationC], spawnLocationC);
		}
		
		if (enemyCells2<2 && enemiesKilled>=40 && PlayerController.nextPositionIndex!=spawnLocation && PlayerController.playerIndex!=spawnLocation && boardState[spawnLocation].cellState==GameCellStates.EMPTY)
		{
			SetCellState(spawnLocation, GameCellStates.ENEMY_2);
			SetCellPositionWithIndex(boardState[spawnLocation], spawnLocation);
		}
		
		if (enemy2Cells<2 && enemiesKilled>=3 && PlayerController.nextPositionIndex!=spawnLocation && PlayerController.playerIndex!=spawnLocation && boardState[spawnLocation].cellState==GameCellStates.EMPTY)
		{
			SetCellState(spawnLocation, GameCellStates.ENEMY2);
			SetCellPositionWithIndex(boardState[spawnLocation], spawnLocation);
		}
		
		if (enemyCells<3 && totalTurns>3 && enemiesKilled<=40  && PlayerController.nextPositionIndex!=spawnLocation  && PlayerController.playerIndex!=spawnLocation  && boardState[spawnLocation].cellState==GameCellStates.EMPTY)
		{
			SetCellState(spawnLocation, GameCellStates.ENEMY);
			SetCellPositionWithIndex(boardState[spawnLocation], spawnLocation);
		}


		// Treasure appears only when none is on the board, so at most one treasure is added per
		// call.
		if (treasureCells<1 && PlayerController.nextPositionIndex!=selectLocation && PlayerController.playerIndex!=selectLocation && boardState[selectLocation].cellState==GameCellStates.EMPTY)
		{			
			SpawnTreasure(selectLocation);
		}
		
		//shop spawner
		
		if (shopCells==0 && PlayerController.nextPositionIndex!=selectLocation && PlayerController.playerIndex!=selectLocation && boardState[selectLocation].cellState==GameCellStates.EMPTY && maxShop==0 && totalTurns>=60 && shopSelect == 0 && Inventory.maxBombs != 3 && Inventory.maxBombs != 4)
		{
			// maxShop++ blocks the remaining shop rules in this call and any later Spawn until
			// Attack resets maxShop on a lucky kill.
			SetCellState(selectLocation, GameCellStates.SHOP);
			SetCellPositionWithIndex(boardState[selectLocation], selectLocation);
			maxShop++;
		}
		
		// The bomb shops share shopSelect 0. SHOP is offered while maxBombs is neither 3 nor 4,
		// and SHOP_2 only once maxBombs is exactly 3, so only one of the two can match.
		if (shopCells==0 && PlayerController.nextPositionIndex!=selectLocation && PlayerController.playerIndex!=selectLocation && boardState[selectLocation].cellState==GameCellStates.EMPTY && maxShop==0 && totalTurns>=60 && shopSelect == 0 && Inventory.maxBombs >= 3 && Inventory.maxBombs != 4)
		{
			SetCellState(selectLocation, GameCellStates.SHOP_2);
			SetCellPositionWithIndex(boardState[selectLocation], selectLocation);
			maxShop++;
		}
		
		if (shopCells==0 && PlayerController.nextPositionIndex!=selectLocation && PlayerController.playerIndex!=selectLocation && boardState[selectLocation].cellState==GameCellStates.EMPTY && maxShop==0 && totalTurns>=60 && shopSelect == 1 && Inventory.weaponOwned != 2)
		{
			SetCellState(selectLocation, GameCellStates.SHOP2);
			SetCellPositionWithIndex(boardState[selectLocation], selectLocation);
			maxShop++;
		}
		
		if (shopCells==0 && PlayerController.nextPositionIndex!=selectLocation && PlayerController.playerIndex!=selectLocation && boardState[selectLocation].cellState==GameCellStates.EMPTY && maxShop==0 && totalTurns>=60 && shopSelect == 2 && Inventory.totalHealth < 9)
		{
			SetCellState(selectLocation, GameCellStates.SHOP3);
			SetCellPositionWithIndex(boardState[selectLocation], selectLocation);
			maxShop++;
		}
		
		if (shopCells==0 && PlayerController.nextPositionIndex!=selectLocation && PlayerController.playerIndex!=selectLocation && boardState[selectLocation].cellState==GameCellStates.EMPTY && maxShop==0 && totalTurns>=60 && shopSelect == 3 && Inventory.weaponOwned != 3)
		{
			SetCellState(selectLocation, GameCellStates.SHOP4);
			SetCellPositionWithIndex(boardState[selectLocation], selectLocation);
			maxShop++;
		}
	}

	public void SpawnTreasure(int selectLocation)
	{
		// The draw is 0..199. 0..75 gives a chest (76 of 200), 76..149 gives a gem (74 of 200) and
		// 150..199 gives a pouch (50 of 200).
		int random = Random.Range(0,200);
		if(random<=75)
		{
			SetCellState(selectLocation, GameCellStates.CHEST);
			SetCellPositionWithIndex(boardState[selectLocation], selectLocation);
		}
		
		else if(random>=76 && random<=149)
		{
			SetCellState(selectLocation, GameCellStates.GEM3);
			SetCellPositionWithIndex(boardState[selectLocation], selectLocation);
		}
		
		else
		{
			SetCellState(selectLocation, GameCellStates.POUCH);
			SetCellPositionWithIndex(boardState[selectLocation], selectLocation);
		}
	
	}
	
	public void SpawnRockDirt()
	{
		// Each coin flip picks one of two layouts: a rock at 10 or 14, and dirt at 11 and 19 or at
		// 13 and 16. None of these cells is the player's start cell 12.
		int randomSpawn1 = Random.Range(0,2);
		int randomSpawn2 = Random.Range(0,2);
		int spawnTreasure1 = Random.Range(2,5);
		int	spawnTreasure2 = Random.Range(20,24);
		
		if(randomSpawn1==0)
		{
		SetCellState(10,GameCellStates.ROCK);
		SetCellPositionWithIndex(boardState[10], 10);
		}
		
		if(randomSpawn1==1)
		{
		SetCellState(14,GameCellStates.ROCK);
		SetCellPositionWithIndex(boardState[14], 14);
		}
	
		if(randomSpawn2==0)
		{
		SetCellState(11,GameCellStates.DIRT);
		SetCellPositionWithIndex(boardState[11], 11);
		SetCellState(19,GameCellStates.DIRT);
		SetCellPositionWithIndex(boardState[19], 19);
		}
		
		if(randomSpawn2==1)
		{
		SetCellState(13,GameCellStates.DIRT);
		SetCellPositionWithIndex(boardState[13], 13);
		SetCellState(16,GameCellStates.DIRT);
		SetCellPositionWithIndex(boardState[16], 16);
		}
		
		// One treasure goes in the top row (2..4) and one in the bottom row (20..23). These never
		// overlap the rock or dirt cells.
		SpawnTreasure(spawnTreasure1);
		SpawnTreasure(spawnTreasure2);
		
	}
	
	public void LifeTimeManager()
	{
		// Every cell ages once per turn, and an expiring cell is cleared once its lifetime reaches
		// -1. A lifetime of 2 reads 1, 0 and then -1, so the cell clears on the third turn. The
		// new empty cell comes from the factory with its own lifetime.
		for (int i = 0; i < totalCells; i++)
		{
		boardState[i].lifetime--;
		if(boardState[i].lifetime<=-1 && boardState[i].expires== true)
		{
		SetCellState(i, GameCellStates.EMPTY);
		SetCellPositionWithIndex(boardState[i], i);
		}
		if(boardState[i].lifetime<=0 && boardState[i].expires== true)
		{
		}
		}
	}
	
	public void Collect(int cellIndex)
	{
		SetCellState(cellIndex, GameCellStates.EMPTY);
		SetCellPositionWithIndex(boardState[cellIndex], cellIndex);
		// gold is the spendable balance and totalGold the run total used for the score and the
		// Most Gold record. A chest adds 20 to both, a gem 10 and a pouch 40.
		Inventory.gold+= 20;
		Inventory.totalGold+=20;
		audio.PlayOneShot(goldSFX);
	}
	
	public void CollectGem3(int cellIndex)
	{
		SetCellState(cellIndex, GameCellStates.EMPTY);
		SetCellPositionWithIndex(boardState[cellIndex], cellIndex);
		Inventory.gold+= 10;
		Inventory.totalGold+=10;
		audio.PlayOneShot(goldSFX);
	}
	
	public void CollectPouch(int cellIndex)
	{
		SetCellState(cellIndex, GameCellStates.EMPTY);
		SetCellPositionWithIndex(boardState[cellIndex], cellIndex);
		Inventory.gold+= 40;
		Inventory.totalGold+=40;
		audio.PlayOneShot(goldSFX);
	}
	
	public void bombManager(int cellIndex)
	{
		GameCellStates gameCellState = GetCellState (cellIndex);
		
		// The blast hits the centre and the four neighbours at ±1 and ±5, and weapon 2 adds ±2 and
		// ±10. Vertical cells use Attack and horizontal ones use AttackSide, which adds a row
		// check. With weapon 2 at 12, the hit cells are 12, 11, 13, 7, 17, 10, 14, 2 and 22.
		if(boardState[cellIndex].cellState==GameCellStates.ENEMY ||boardState[cellIndex].cellState==GameCellStates.ENEMY2 ||boardState[cellIndex].cellState==GameCellStates.ENEMY3 || boardState[cellIndex].cellState==GameCellStates.ENEMY3_2 ||boardState[cellIndex].cellState==GameCellStates.ENEMYPURPLE || boardState[cellIndex].cellState==GameCellStates.ENEMY_2 || boardState[cellIndex].cellState==GameCellStates.ENEMY5 || boardState[cellIndex].cellState==GameCellStates.ENEMY5_2)
		Attack (cellIndex);
		
		// The player takes 2 damage on the centre cell unless holding weapon 3. The vertical cells
		// apply the same rule inline, while the horizontal cells send the player through
		// AttackSide.
		if(cellIndex == PlayerController.playerIndex && Inventory.weaponOwned!=3)
		{
		audio.PlayOneShot(damageSFX);
		Inventory.totalHealth -=2;
		checkDamage();
		}
			
		// The checks against 0 and 24 only keep the index inside the array. A step of ±1 can still
		// reach the next row, for example from 4 to 5, and then AttackSide hits only if that
		// cell's posY equals bombposY.
		if(cellIndex+1<=24 )
		{
		GameCellStates gameCellState1 = GetCellState (cellIndex+1);
		if(boardState[cellIndex+1].cellState==GameCellStates.ENEMY || boardState[cellIndex+1].cellState==GameCellStates.ENEMY2 || boardState[cellIndex+1].cellState == GameCellStates.ENEMY3 || boardState[cellIndex+1].cellState==GameCellStates.ENEMY3_2 ||boardState[cellIndex+1].cellState==GameCellStates.ENEMYPURPLE || boardState[cellIndex+1].cellState==GameCellStates.ENEMY_2 || boardState[cellIndex+1].cellState==GameCellStates.ENEMY5 || boardState[cellIndex+1].cellState==GameCellStates.ENEMY5_2)
		{
		AttackSide (cellIndex+1);
		}	
		
		if(cellIndex+1==PlayerController.playerIndex && Inventory.weaponOwned!=3)
		{
		AttackSide(cellIndex+1);
		}
		}
		
		if(cellIndex-1>=0 )
		{
		GameCellStates gameCellState2 = GetCellState (cellIndex-1);
		if(boardState[cellIndex-1].cellState==GameCellStates.ENEMY ||boardState[cellIndex-1].cellState==GameCellStates.ENEMY2 ||boardState[cellIndex-1].cellState==GameCellStates.ENEMY3 || boardState[cellIndex-1].cellState==GameCellStates.ENEMY3_2 ||boardState[cellIndex-1].cellState==GameCellStates.ENEMYPURPLE || boardState[cellIndex-1].cellState==GameCellStates.ENEMY_2 || boardState[cellIndex-1].cellState==GameCellStates.ENEMY5 || boardState[cellIndex-1].cellState==GameCellStates.ENEMY5_2)
		AttackSide (cellIndex-1);	
		
		if(cellIndex-1==PlayerController.playerIndex && Inventory.weaponOwned!=3)
		{
		AttackSide(cellIndex-1);
		}
		}
		
		// A step of ±5 is one row up or down, so the in-array check is enough and no row
		// comparison is done.
		if(cellIndex+5<=24 )
		{
		GameCellStates gameCellState3 = GetCellState (cellIndex+5);
		if(boardState[cellIndex+5].cellState==GameCellStates.ENEMY ||boardState[cellIndex+5].cellState==GameCellStates.ENEMY2 ||boardState[cellIndex+5].cellState==GameCellStates.ENEMY3 || boardState[cellIndex+5].cellState==GameCellStates.ENEMY3_2 ||boardState[cellIndex+5].cellState==GameCellStates.ENEMYPURPLE || boardState[cellIndex+5].cellState==GameCellStates.ENEMY_2 || boardState[cellIndex+5].cellState==GameCellStates.ENEMY5 || boardState[cellIndex+5].cellState==GameCellStates.ENEMY5_2)
		Attack (cellIndex+5);	
		
		if(cellIndex+5==PlayerController.playerIndex && Inventory.weaponOwned!=3)
		{
		audio.PlayOneShot(damageSFX);
		Inventory.totalHealth -=2;
		checkDamage();
		}
		}
		
		if(cellIndex-5>=0 )
		{
		GameCellStates gameCellState4 = GetCellState (cellIndex-5);
		if(boardState[cellIndex-5].cellState==GameCellStates.ENEMY ||boardState[cellIndex-5].cellState==GameCellStates.ENEMY2 ||boardState[cellIndex-5].cellState==GameCellStates.ENEMY3 || boardState[cellIndex-5].cellState==GameCellStates.ENEMY3_2 ||boardState[cellIndex-5].cellState==GameCellStates.ENEMYPURPLE || boardState[cellIndex-5].cellState==GameCellStates.ENEMY_2 || boardState[cellIndex-5].cellState==GameCellStates.ENEMY5 || boardState[cellIndex-5].cellState==GameCellStates.ENEMY5_2)
		Attack (cellIndex-5);
		
		if(cellIndex-5==PlayerController.playerIndex && Inventory.weaponOwned!=3)
		{
		audio.PlayOneShot(damageSFX);
		Inventory.totalHealth -=2;
		checkDamage();
		}	
		}
	
		// Only weapon 2 reaches two cells away. Its horizontal hits depend on the same posY check
		// as the ±1 cells.
		if(cellIndex+2<=24 && Inventory.weaponOwned==2)
		{
		GameCellStates gameCellState5 = GetCellState (cellIndex+2);
		if(boardState[cellIndex+2].cellState==GameCellStates.ENEMY || boardState[cellIndex+2].cellState==GameCellStates.ENEMY2 || boardState[cellIndex+2].cellState == GameCellStates.ENEMY3 || boardState[cellIndex+2].cellState==GameCellStates.ENEMY3_2 ||boardState[cellIndex+2].cellState==GameCellStates.ENEMYPURPLE || boardState[cellIndex+2].cellState==GameCellStates.ENEMY_2 || boardState[cellIndex+2].cellState==GameCellStates.ENEMY5 || boardState[cellIndex+2].cellState==GameCellStates.ENEMY5_2)
		{
		AttackSide (cellIndex+2);
		}	
		
		if(cellIndex+2==PlayerController.playerIndex && Inventory.weaponOwned!=3)
		{
		AttackSide(cellIndex+2);
		}
		}
		
		if(cellIndex-2>=0 && Inventory.weaponOwned==2)
		{
		GameCellStates gameCellState6 = GetCellState (cellIndex-2);
		if(boardState[cellIndex-2].cellState==GameCellStates.ENEMY ||boardState[cellIndex-2].cellState==GameCellStates.ENEMY2 ||boardState[cellIndex-2].cellState==GameCellStates.ENEMY3 || boardState[cellIndex-2].cellState==GameCellStates.ENEMY3_2 ||boardState[cellIndex-2].cellState==GameCellStates.ENEMYPURPLE || boardState[cellIndex-2].cellState==GameCellStates.ENEMY_2 || boardState[cellIndex-2].cellState==GameCellStates.ENEMY5 || boardState[cellIndex-2].cellState==GameCellStates.ENEMY5_2)
		AttackSide (cellIndex-2);	
		
		if(cellIndex-2==PlayerController.playerIndex && Inventory.weaponOwned!=3)
		{
		AttackSide(cellIndex-2);
		}
		}
		
		if(cellIndex+10<=24 && Inventory.weaponOwned==2)
		{
		GameCellStates gameCellState7 = GetCellState (cellIndex+10);
		if(boardState[cellIndex+10].cellState==GameCellStates.ENEMY ||boardState[cellIndex+10].cellState==GameCellStates.ENEMY2 ||boardState[cellIndex+10].cellState==GameCellStates.ENEMY3 || boardState[cellIndex+10].cellState==GameCellStates.ENEMY3_2 ||boardState[cellIndex+10].cellState==GameCellStates.ENEMYPURPLE || boardState[cellIndex+10].cellState==GameCellStates.ENEMY_2 || boardState[cellIndex+10].cellState==GameCellStates.ENEMY5 || boardState[cellIndex+10].cellState==GameCellStates.ENEMY5_2)
		Attack (cellIndex+10);	
		
		if(cellIndex+10==PlayerController.playerIndex && Inventory.weaponOwned!=3)
		{
		audio.PlayOneShot(damageSFX);
		Inventory.totalHealth -=2;
		checkDamage();
		}
		}
		
		if(cellIndex-10>=0 && Inventory.weaponOwned==2)
		{
		GameCellStates gameCellState8 = GetCellState (cellIndex-10);
		if(boardState[cellIndex-10].cellState==GameCellStates.ENEMY ||boardState[cellIndex-10].cellState==GameCellStates.ENEMY2 ||boardState[cellIndex-10].cellState==GameCellStates.ENEMY3 || boardState[cellIndex-10].cellState==GameCellStates.ENEMY3_2 ||boardState[cellIndex-10].cellState==GameCellStates.ENEMYPURPLE || boardState[cellIndex-10].cellState==GameCellStates.ENEMY_2 || boardState[cellIndex-10].cellState==GameCellStates.ENEMY5 || boardState[cellIndex-10].cellState==GameCellStates.ENEMY5_2)
		Attack (cellIndex-10);	
		
		if(cellIndex-10==PlayerController.playerIndex && Inventory.weaponOwned!=3)
		{
		audio.PlayOneShot(damageSFX);
		Inventory.totalHealth -=2;
		checkDamage();
		}		
		}
	}
	
	
	public void Attack(int cellIndex)
	{
		// Every attack call counts toward Combos, whether the hit kills or not.
		Combos++;
		var cell = boardState[cellIndex];
		var gameCell2 = cell.GetComponent(typeof(GameCell)) as GameCell;
		Animation anim = cell.GetComponentInChildren(typeof(Animation)) as Animation;
		GameCellStates gameCellState = GetCellState (cellIndex);
		
		if(boardState[cellIndex].cellState==GameCellStates.ENEMY2 && DekuAnimations.hiding>=1)
		DekuAnimations.hiding--;
		
		if(boardState[cellIndex].cellState==GameCellStates.ENEMY)
		audio.PlayOneShot(enemyKilledSFX);
		
		if(boardState[cellIndex].cellState==GameCellStates.ENEMY2 || boardState[cellIndex].cellState==GameCellStates.ENEMY3 || boardState[cellIndex].cellState==GameCellStates.ENEMY3_2 || boardState[cellIndex].cellState==GameCellStates.ENEMYPURPLE || boardState[cellIndex].cellState == GameCellStates.ENEMY5 || boardState[cellIndex].cellState == GameCellStates.ENEMY5_2)
		audio.PlayOneShot(enemyKilled2SFX);
		
		if(gameCell2.health >= 1)
		{
		gameCell2.health = gameCell2.health - Inventory.playerDMG;
		
		Inventory.runWepManager = true;
		
		GetCellState (cellIndex);
		if(gameCell2.health <= 0)
		{
		// randomSpawn <= 10 is 11 values out of 0..99, which gives an 11% chance per kill to reset
		// maxShop and allow another shop.
		int randomSpawn = Random.Range(0,100);
		KillDrop(cellIndex);
		enemiesKilled++;
		if(randomSpawn<=10)
		maxShop=0;
		}	
		else
		{
		// A surviving enemy hits back for its damage minus armorNUM. For example, damage 3 with
		// armorNUM 1 costs 2 health, and checkDamage may then end the game.
		Inventory.totalHealth -= (gameCell2.damage-Inventory.armorNUM);
		checkDamage();
		anim.animation.Play();
		showplayerHP = true;
		}
		}
	}
	
	public void lavaManager(int cellIndex)
	{
		SetCellState(cellIndex, GameCellStates.LAVA);
		SetCellPositionWithIndex(boardState[cellIndex], cellIndex);
	}
	
	public void AttackSide(int cellIndex)
	{
		Combos++;
		var cell = boardState[cellIndex];
		var gameCell2 = cell.GetComponent(typeof(GameCell)) as GameCell;
		Animation anim = cell.GetComponentInChildren(typeof(Animation)) as Animation;
		// A cell whose posY differs from bombposY is not touched at all, and Combos has already
		// been incremented before this check.
		if(gameCell2.posY!=bombposY)
		return;
		
		if(boardState[cellIndex].cellState==GameCellStates.ENEMY2 && DekuAnimations.hiding>=1)
		DekuAnimations.hiding--;
		
		if(cellIndex==PlayerController.playerIndex)
		{
		audio.PlayOneShot(damageSFX);
		Inventory.totalHealth -=2;
		checkDamage();
		}

		if(gameCell2.health >= 1)
		{
		gameCell2.health = gameCell2.health - Inventory.playerDMG;
		
		Inventory.runWepManager = true;
		
		GetCellState (cellIndex);
		if(gameCell2.health <= 0)
		{
		audio.PlayOneShot(enemyKilledSFX);
		KillDrop(cellIndex);
		enemiesKilled++;
			}
		else
		{
		Inventory.totalHealth -= (gameCell2.damage-Inventory.armorNUM);
		checkDamage();
		anim.animation.Play();
		showplayerHP = true;
		}
		}
	}
	
	public void KillDrop(int cellIndex)
	{
		var cell = boardState[cellIndex];
		var gameCell2 = cell.GetComponent(typeof(GameCell)) as GameCell;
		// DeathMana always spawns at the cell, offset (+50, -50). The cell then becomes empty, a
		// gem, a chest or a pouch, each with a 1-in-4 chance.
		Instantiate(DeathMana, new Vector2(gameCell2.posX+50,gameCell2.posY-50), Quaternion.identity);
		int killDrop = Random.Range(0,4);
		if(killDrop==0)
		{
		SetCellState(cellIndex, GameCellStates.EMPTY);     
		SetCellPositionWithIndex(boardState[cellIndex], cellIndex);
		}
		
		if(killDrop == 1)
		{
		SetCellState(cellIndex, GameCellStates.GEM3);   
		SetCellPositionWithIndex(boardState[cellIndex], cellIndex);
		}
		
		if(killDrop == 2)
		{
		SetCellState(cellIndex, GameCellStates.CHEST);   
		SetCellPositionWithIndex(boardState[cellIndex], cellIndex);
		}
		
		if(killDrop == 3)
		{
		SetCellState(cellIndex, GameCellStates.POUCH);   
		SetCellPositionWithIndex(boardState[cellIndex], cellIndex);
		}
	
	}

	
	
	public void Buy(int cellIndex)
	{
	var cell = boardState[cellIndex];
	var gameCell = cell.GetComponent(typeof(GameCell)) as GameCell;
	
	GameCellStates gameCellState = GetCellState (cellIndex);
	
	// The purchase is refused without feedback if the weapon or armor type is already owned, if
	// health is 10 or more for the heart shop, or if that bomb upgrade is already held. Gold is
	// only taken once all checks pass.
	if(Inventory.gold >= gameCell.price)
	{
		if(Inventory.weaponOwned == gameCell.weaponType)
		return;
	
		if(Inventory.armorOwned == gameCell.armorType)
		return;
		
		if(boardState[cellIndex].cellState==GameCellStates.SHOP3 && Inventory.totalHealth >= 10)
		return;
		
		if(boardState[cellIndex].cellState==GameCellStates.SHOP && Inventory.maxBombs ==3)
		return;
		
		if(boardState[cellIndex].cellState==GameCellStates.SHOP_2 && Inventory.maxBombs ==4)
		return;
		
		allowBuy = true;
		Inventory.gold-=gameCell.price;
		audio.PlayOneShot(buySFX);
		
		// weaponType below 1 means the shop sells no weapon, so the weapon held stays unchanged.
		if(gameCell.weaponType >= 1)
		{
		Inventory.weaponOwned = gameCell.weaponType;
		Inventory.runWepManager = true;	
		}
		
		if(boardState[cellIndex].cellState==GameCellStates.SHOP3)
		{
		Inventory.totalHealth +=2;
		audio.PlayOneShot(heartSFX);
		}
		
		// Bomb shops set maxBombs outright to 3 or 4 instead of adding to it, and they show an
		// indicator at a fixed screen position.
		if(boardState[cellIndex].cellState==GameCellStates.SHOP)
		{
		Inventory.maxBombs =3;
		Instantiate(moreBombs, new Vector2(600,-230), Quaternion.identity);
		audio.PlayOneShot(buySFX);
		}
		
		if(boardState[cellIndex].cellState==GameCellStates.SHOP_2)
		{
		Inventory.maxBombs =4;
		Instantiate(moreBombs2, new Vector2(600,-230), Quaternion.identity);
		audio.PlayOneShot(buySFX);
		}
		
		SetCellState(cellIndex, GameCellStates.EMPTY);
		SetCellPositionWithIndex(boardState[cellIndex], cellIndex);
	}
	
	if(Inventory.gold <= gameCell.price)
	{
	}
	}
	
	
	public GameCell CreateCell(GameCellStates cellState)
	{
		// Cells are parented to the board, so they share its transform and are destroyed with it.
		// parentBoard gives each cell a way back to this board.
		GameCell cell = cellsFactory.CreateCellWithState(cellState);
		cell.transform.parent = transform;
		cell.parentBoard = this;
		return cell;
	}
	
	public GameCellStates GetCellState (int cellIndex)
	{
		GameCellStates state = GameCellStates.EMPTY;
		
		// Indexes outside 0..24 read as EMPTY, so neighbour checks at the edges can pass -1 or 25
		// safely.
		if (boardState.Length <= cellIndex || cellIndex <= -1 || cellIndex >= 25)
		{
			return state;
		}
		
		return boardState[cellIndex].cellState;
	}
	
	public void SetCellState(int cellIndex, GameCellStates gameCellState)
	{
		if (boardState.Length <= cellIndex)
		{
			return;
		}
		
		GameCell cell = boardState[cellIndex];
		
		// Setting a cell to the state it already has keeps the existing object, so its health and
		// lifetime carry on and are not reset.
		if (cell.cellState == gameCellState)
		{
			return;
		}

		// A state change destroys the old object and creates a new one, and the new cell is not
		// positioned yet. This is why each caller follows with SetCellPositionWithIndex.
		Destroy(cell.gameObject);
		boardState[cellIndex] = CreateCell(gameCellState);
	}
	
	public void SetCellPositionWithIndex(GameCell gameCell, int index)
	{
	// Integer division gives the row, so index 7 is column 2, row 1, and sits at (cellWidth*2+100,
	// -cellHeight-75).
	var col = 0;
	var row = 0;
	// Index 12 gives column 2, row 2, the board centre, at (cellWidth*2+100, -cellHeight*2-75).
	col = index % ROWS;
	row = Mathf.FloorToInt(index/COLUMNS);
	var pos = new Vector3 (cellWidth * col+100, -cellHeight * row-75);
	
	gameCell.positionIndex = index;
	
	Component[] objRen;
	objRen = gameCell.GetComponentsInChildren(typeof(SpriteRenderer));

	// Adding the row to sortingOrder draws lower rows over higher ones.
	foreach (SpriteRenderer spriteRenderer in objRen)
	spriteRenderer.sortingOrder = spriteRenderer.sortingOrder + row;
	
	// While PlayerController.transformStop is set, the player cell records its new index but keeps
	// its on-screen position.
	if(gameCell.cellState == GameCellStates.PLAYER && PlayerController.transformStop == true)
	return;
	
	gameCell.transform.position = pos;
	}
	
	public bool IsPlayerAtPositionIndex(int index)
	{
		// Compares against the separate player cell, whose index is only updated when
		// SetCellPositionWithIndex is called on it.
		return player.positionIndex == index;
	}
	
	public Vector2 GetXYCoordinatesFromIndex(int index)
	{
		// x is the column and y is the row. The division is done on integers before Floor, so
		// index 13 gives (3, 2).
		Vector2 pos = new Vector2();
		pos.x = index % ROWS;
		pos.y = Mathf.Floor(index / COLUMNS);
	
		return pos;
	}
	
	public int GetYCoordinatesFromIndex(int index)
	{
		int pos;
		// Returns only the row: 0 for indices 0..4 and 4 for 20..24.
		pos = Mathf.FloorToInt(index / COLUMNS);
		return pos;
	}

	public int GetTotalCells()
	{
		return totalCells;
	}
	
	public static void restartGame ()
	{
	// Static fields survive a scene load, so every run-wide static here and in Inventory,
	// PlayerController, UI-related flags and DekuAnimations is reset. The run restarts with 10
	// health, 2 bomb slots, weapon and armor 1, and the player at cell 12.
	Application.LoadLevel ("MainScene");
	playerDead = false;
	Inventory.gold = 0;
	Inventory.totalHealth = 10;
	totalTurns = 0;
	burned = true;
	maxShop = 0;
	playerDamaged = false;
	Inventory.weaponOwned = 1;
	Inventory.armorOwned = 1;
	Inventory.runWepManager = false;
	allowBuy = false;
	inTownFade = false;
    inTownReveal = false;
	gameOverUI = false;
	gameOverUI2 = false;
	gameOverUI3 = false;
	gameOverUI4 = false;
	SceneFadeInOut.sceneStarting = true;
	enemiesKilled = 0;
	Inventory.totalBombs = 0;
	Inventory.maxBombs = 2;
	PlayerController.playerIndex = 12;
	PlayerController.transformStop = false;
	Inventory.totalGold = 0;
	totalCombos = 0;
	Combos = 0;
	Inventory.score = 0;
	bombposY = 0;
	totalZone = 0;
	hidePlayer = false;
	DekuAnimations.hiding  = 0;
	mousePressed = false;
	}
	
	public IEnumerator gameOver()
	{
	// Health is refilled before the records are saved. The score counts 100 per kill and 100 per
	// full combo, plus all gold gathered; for example, 20 kills, 3 combos and 150 gold give 2450.
	Inventory.totalHealth = 10;
	playerDead = true;
	Save ();
	PlayerController.canMove = false;
	audio.PlayOneShot(deadSFX);
	Inventory.score = (enemiesKilled*100) + (totalCombos*100) + Inventory.totalGold;
	UI.displayUI = false;
	yield return new WaitForSeconds (2);
	inTownFade = true;
	// The order matters here: all captured audio stops first, then Song sees playerDead and starts
	// the game-over music, and CancelInvoke stops the Spawn timer so the board no longer changes.
	stopAudio();
	StartCoroutine(Song());
	CancelInvoke();
	StartCoroutine(gameOverScreen());
	}
	
	public IEnumerator gameOverScreen()
	{
	yield return new WaitForSeconds (.5f);
	// A black overlay appears 0.5 s after the coroutine starts. The flags then let Update accept a
	// restart, and the start text appears 1.2 s later.
	Instantiate(black, new Vector2(0,0), Quaternion.identity);
	hidePlayer = true;
	inTownFade = false;
	SceneFadeInOut.sceneStarting = true;
	gameOverUI2 = true;
	gameOverUI3 = true;
	gameOverUI = true;
	yield return new WaitForSeconds (1.2f);
	Instantiate(startText, new Vector2(300,-470), Quaternion.identity);
	}
	
	public void stopAudio()
	{
		// Stops only the sources captured in Awake.
		foreach (AudioSource audioSource in allAudio)
		audioSource.Stop();
	}
}
