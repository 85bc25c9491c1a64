using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameCellStates;

public class GameTests
{
	[Fact]
	public void TitleSpaceOrClickFadesAndLoadsMainScene()
	{
		foreach (var start in new Action[] { () => Host.Press(KeyCode.Space), () => Host.Click(new Vector2(5, 5)) })
		{
			Application.LoadLevel("Title");
			Host.Frame();
			start();
			Host.Run(0.2f);
			Assert.Equal("Title", Scenes.Current);
			Assert.True(Play.Find<GUITexture>().color.a > 0);
			Host.Run(0.4f);
			Assert.Equal("MainScene", Scenes.Current);
		}
	}

	[Fact]
	public void NewBoardHoldsRockDirtTwoTreasuresAndThePlayerInTheMiddle()
	{
		Play.Board();
		Assert.Equal(25, GameBoard.boardState.Count(c => c != null));
		Assert.True(Play.At(10) == ROCK ^ Play.At(14) == ROCK);
		Assert.True(Play.At(11) == DIRT && Play.At(19) == DIRT || Play.At(13) == DIRT && Play.At(16) == DIRT);
		var treasures = Enumerable.Range(0, 25).Where(i => Play.At(i) is CHEST or GEM3 or POUCH).ToArray();
		Assert.Equal(2, treasures.Length);
		Assert.InRange(treasures[0], 2, 4);
		Assert.InRange(treasures[1], 20, 23);
		Assert.Equal(12, PlayerController.playerIndex);
		Assert.Equal(GameBoard.boardState[12].transform.position, Play.Find<PlayerController>().transform.position);
		Assert.True(Play.Find<Level1>().renderer.enabled);
		Assert.False(Play.Find<Level2>().renderer.enabled);
	}

	[Fact]
	public void KeysMoveThePlayerOneCellUnlessBlocked()
	{
		Play.Board();
		var player = Play.Find<PlayerController>().transform;
		foreach (var i in new[] { 7, 11, 13, 14 })
			Play.Put(i, EMPTY);
		foreach (var (key, to) in new[] { (KeyCode.D, 13), (KeyCode.A, 12), (KeyCode.W, 7), (KeyCode.S, 12) })
		{
			Play.Key(key);
			Assert.Equal(to, PlayerController.playerIndex);
			Assert.Equal((GameBoard.boardState[to].transform.position.x, GameBoard.boardState[to].transform.position.y), (player.position.x, player.position.y));
		}
		Play.Put(13, ROCK);
		Play.Put(11, ENEMY);
		Play.Key(KeyCode.D);
		Play.Key(KeyCode.A);
		Assert.Equal(12, PlayerController.playerIndex);

		Play.Put(13, EMPTY);
		Play.Put(9, SPIKE);
		Play.Key(KeyCode.D);
		Play.Key(KeyCode.D);
		Play.Key(KeyCode.D);
		Assert.Equal(14, PlayerController.playerIndex);
		Play.Key(KeyCode.W);
		Assert.Equal(9, PlayerController.playerIndex);
		Assert.Equal(6, Inventory.totalHealth);
		Play.Key(KeyCode.W);
		Play.Key(KeyCode.W);
		Assert.Equal(4, PlayerController.playerIndex);

		Play.Key(KeyCode.S);
		Assert.Equal(3, Play.Live("Smoke").Length);
		Host.Run(0.4f);
		Assert.Empty(Play.Live("Smoke"));
	}

	[Fact]
	public void TouchButtonsMoveAndPlantAndTheRestartPromptRestarts()
	{
		Play.Board();
		foreach (var i in new[] { 7, 11 })
			Play.Put(i, EMPTY);
		foreach (var (button, to) in new[] { (typeof(MoveUp), 7), (typeof(moveDown), 12), (typeof(moveLeft), 11), (typeof(moveRight), 12) })
		{
			Play.Tap(button);
			Assert.Equal(to, PlayerController.playerIndex);
		}
		Play.Tap(typeof(OnMouse));
		Assert.Equal(1, Inventory.totalBombs);

		var board = GameBoard.GAME_BOARD;
		Inventory.totalHealth = 1;
		GameBoard.damaged = 1;
		Play.Until(() => Play.Live("restartPrompt").Length == 1);
		Host.Click(new Vector2(300, -470));
		Host.Run(0.1f);
		Assert.NotSame(board, GameBoard.GAME_BOARD);
		Assert.False(GameBoard.gameOverUI);
	}

	[Fact]
	public void BombsBlowUpTheirCrossAfterTheFuse()
	{
		Play.Board();
		foreach (var i in new[] { 7, 11, 13, 17, 10, 2 })
			Play.Put(i, ENEMY);
		for (int n = 0; n < 3; n++)
			Play.Key(KeyCode.Space);
		Assert.Equal(2, Inventory.totalBombs);
		Assert.Equal(2, Play.Live("Bomb").Length);
		Assert.Equal(new Vector3(GameBoard.boardState[12].posX + 53, GameBoard.boardState[12].posY - 50), Play.Live("Bomb")[0].transform.position);
		Play.Until(() => Inventory.totalBombs == 0);
		Host.Frame();
		Assert.Equal(4, GameBoard.enemiesKilled);
		Assert.All(new[] { 7, 11, 13, 17 }, i => Assert.True(Play.At(i) is EMPTY or GEM3 or CHEST or POUCH));
		Assert.Equal(ENEMY, Play.At(10));
		Assert.Equal(ENEMY, Play.At(2));
		Assert.Equal(6, Inventory.totalHealth);

		// Weapon 2 reaches two cells out, but not into the next row; the player beside the blast is hit.
		Play.Board();
		Inventory.weaponOwned = 2;
		Inventory.runWepManager = true;
		foreach (var i in new[] { 14, 13 })
			Play.Put(i, EMPTY);
		Play.Key(KeyCode.D);
		foreach (var i in new[] { 11, 15, 3, 23 })
			Play.Put(i, ENEMY);
		Play.Key(KeyCode.Space);
		Play.Key(KeyCode.D);
		Play.Until(() => Inventory.totalBombs == 0);
		Host.Frame();
		Assert.Equal(3, GameBoard.enemiesKilled);
		Assert.Equal(ENEMY, Play.At(15));
		Assert.Equal(8, Inventory.totalHealth);

		Play.Board();
		Inventory.weaponOwned = 3;
		Play.Key(KeyCode.Space);
		Play.Until(() => Inventory.totalBombs == 0);
		Host.Frame();
		Assert.Equal(10, Inventory.totalHealth);
	}

	[Fact]
	public void TreasuresAddTheirGold()
	{
		Play.Board();
		foreach (var (state, cell, key, gold) in new[] { (CHEST, 13, KeyCode.D, 20), (GEM3, 14, KeyCode.D, 30), (POUCH, 9, KeyCode.W, 70) })
		{
			Play.Put(cell, state);
			Play.Key(key);
			Assert.Equal(gold, Inventory.gold);
			Assert.Equal(EMPTY, Play.At(cell));
		}
		Assert.Equal(70, Inventory.totalGold);
	}

	[Fact]
	public void ShopsSellTheirUpgradeOnceAndRefuseWhatCannotBeSold()
	{
		Play.Board();
		void Visit(GameCellStates shop, int gold, bool sold, int price = 0)
		{
			Inventory.gold = gold;
			Play.Put(13, shop);
			Play.Key(KeyCode.D);
			Play.Key(KeyCode.A);
			Assert.Equal(sold ? EMPTY : shop, Play.At(13));
			Assert.Equal(gold - price, Inventory.gold);
		}
		Visit(SHOP, 99, false);
		Visit(SHOP, 100, true, 100);
		Assert.Equal(3, Inventory.maxBombs);
		Assert.Single(Play.Live("threeBombsNotice"));
		Visit(SHOP, 100, false);
		Visit(SHOP_2, 200, true, 200);
		Assert.Equal(4, Inventory.maxBombs);
		Assert.Empty(Play.Live("threeBombsNotice"));
		Visit(SHOP2, 150, true, 150);
		Assert.Equal(2, Inventory.weaponOwned);
		Assert.Single(Play.Live("weapon2Notice"));
		Visit(SHOP2, 150, false);
		Visit(SHOP3, 50, false);
		Inventory.totalHealth = 9;
		Visit(SHOP3, 50, true, 50);
		Assert.Equal(10, Inventory.totalHealth);
		Visit(SHOP4, 150, true, 150);
		Assert.Equal(3, Inventory.weaponOwned);
		Assert.Empty(Play.Live("weapon2Notice"));
	}
}
