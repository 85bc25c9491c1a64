/*
 * Turns a GameCellStates value into a fresh copy of the matching prefab assigned in the Inspector,
 * so board-building code can make cells from a state alone. Each call clones a new object, and the
 * caller is left to place and own it.
 */
using UnityEngine;

[System.Serializable]
public class CellFactory : MonoBehaviour
{

	/// <summary>
	/// Template cloned for the PLAYER state; each field below is likewise the template for the
	/// state whose name it shares.
	/// </summary>
	public GameCell playerCell;

	public GameCell enemyCell;

	public GameCell enemyPurpleCell;

	/// <summary>
	/// ENEMY_2 and ENEMY2 are separate states with separate prefabs, as are ENEMY3 and ENEMY3_2,
	/// ENEMY5 and ENEMY5_2, and SHOP, SHOP_2 and SHOP2; keep the underscore when wiring a new
	/// prefab.
	/// </summary>
	public GameCell enemy_2Cell;

	public GameCell enemy2Cell;

	public GameCell enemy3Cell;

	public GameCell enemy3_2Cell;

	public GameCell enemy5Cell;

	public GameCell enemy5_2Cell;

	public GameCell chestCell;

	public GameCell emptyCell;

	public GameCell rockCell;

	public GameCell heartCell;

	public GameCell dirtCell;

	public GameCell lavaCell;

	public GameCell shopCell;

	public GameCell shop_2Cell;

	public GameCell shop2Cell;

	public GameCell shop3Cell;

	public GameCell shop4Cell;

	public GameCell pouchCell;

	public GameCell gem2Cell;

	public GameCell gem3Cell;

	public GameCell spikeCell;

	/// <summary>
	/// Chooses the prefab with a plain switch, one case per state, so a new state needs both a
	/// field and a case here.
	/// </summary>
	public GameCell CreateCellWithState(GameCellStates cellState)
	{
		// Stays null unless one of the cases below matches.
		GameCell cell = null;
		// A state with no case here skips every branch and leaves cell null.
		switch (cellState)
		{
		case GameCellStates.EMPTY:
			cell = Instantiate(emptyCell) as GameCell;
			break;

		case GameCellStates.PLAYER:
			cell = Instantiate(playerCell) as GameCell;
			break;

		case GameCellStates.ENEMY:
			cell = Instantiate(enemyCell) as GameCell;
			break;

		case GameCellStates.ENEMYPURPLE:
			cell = Instantiate(enemyPurpleCell) as GameCell;
			break;

		case GameCellStates.ENEMY_2:
			cell = Instantiate(enemy_2Cell) as GameCell;
			break;

		case GameCellStates.ENEMY2:
			cell = Instantiate(enemy2Cell) as GameCell;
			break;

		case GameCellStates.ENEMY3:
			cell = Instantiate(enemy3Cell) as GameCell;
			break;

		case GameCellStates.ENEMY3_2:
			cell = Instantiate(enemy3_2Cell) as GameCell;
			break;

		case GameCellStates.ENEMY5:
			cell = Instantiate(enemy5Cell) as GameCell;
			break;

		case GameCellStates.ENEMY5_2:
			cell = Instantiate(enemy5_2Cell) as GameCell;
			break;

		case GameCellStates.SPIKE:
			cell = Instantiate(spikeCell) as GameCell;
			break;

		case GameCellStates.CHEST:
			cell = Instantiate(chestCell) as GameCell;
			break;

		case GameCellStates.ROCK:
			cell = Instantiate(rockCell) as GameCell;
			break;

		case GameCellStates.HEART:
			cell = Instantiate(heartCell) as GameCell;
			break;

		case GameCellStates.DIRT:
			cell = Instantiate(dirtCell) as GameCell;
			break;
		
		case GameCellStates.LAVA:
			cell = Instantiate(lavaCell) as GameCell;
			break;

		case GameCellStates.SHOP:
			cell = Instantiate(shopCell) as GameCell;
			break;

		case GameCellStates.SHOP_2:
			cell = Instantiate(shop_2Cell) as GameCell;
			break;

		case GameCellStates.SHOP2:
			cell = Instantiate(shop2Cell) as GameCell;
			break;

		case GameCellStates.SHOP3:
			cell = Instantiate(shop3Cell) as GameCell;
			break;

		case GameCellStates.SHOP4:
			cell = Instantiate(shop4Cell) as GameCell;
			break;

		case GameCellStates.POUCH:
			cell = Instantiate(pouchCell) as GameCell;
			break;

		case GameCellStates.GEM2:
			cell = Instantiate(gem2Cell) as GameCell;
			break;

		case GameCellStates.GEM3:
			cell = Instantiate(gem3Cell) as GameCell;
			break;
		}
		// Returns null when no case matched, so callers that may pass other states must check
		// before using the result.
		return cell;
	}
}
