/*
 * These tests drive the game only through the host's input and time calls (Press, Click, Touch,
 * Run, Frame) and the Play helpers, then check the static game state in GameBoard, Inventory,
 * PlayerController and Player together with the objects still alive. That state is static and
 * outlives a single test, so every test begins with Play.Title or Play.Board, and some tests first
 * set the flags or files they depend on. Time moves only when a test calls Run or Frame, which
 * lets each check be tied to a known point in a countdown. Play.Until waits until its condition
 * holds, and most calls also take a time limit.
 */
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
		PlayerController.canMove = false;
		// Tries both ways of starting from a fresh title screen: 0.2 seconds after the input the
		// title is still shown with the fade partly drawn, and by 0.6 seconds MainScene has been
		// built.
		foreach (var start in new Action[] { () => Host.Press(KeyCode.Space), () => Host.Click(new Vector2(5, 5)) })
		{
			Play.Title();
			start();
			Host.Run(0.2f);
			Assert.Equal("Title", Scenes.Current);
			Assert.True(Play.Find<GUITexture>().color.a > 0);
			Host.Run(0.4f);
			Assert.Equal("MainScene", Scenes.Current);
		}
		// For its first two seconds the board takes no move and no bomb.
		var before = (PlayerController.playerIndex, Inventory.totalBombs);
		Play.Key(KeyCode.D);
		Play.Key(KeyCode.Space);
		Assert.Equal(before, (PlayerController.playerIndex, Inventory.totalBombs));
	}

	[Fact]
	public void NewBoardHoldsRockDirtTwoTreasuresAndThePlayerInTheMiddle()
	{
		Play.Board();
		Assert.Equal(25, GameBoard.boardState.Count(c => c != null));
		// The XOR requires rock on exactly one of cells 10 and 14; dirt comes in one of two pairs,
		// 11 and 19 or 13 and 16.
		Assert.True(Play.At(10) == ROCK ^ Play.At(14) == ROCK);
		Assert.True(Play.At(11) == DIRT && Play.At(19) == DIRT || Play.At(13) == DIRT && Play.At(16) == DIRT);
		var treasures = Enumerable.Range(0, 25).Where(i => Play.At(i) is CHEST or GEM3 or POUCH).ToArray();
		Assert.Equal(2, treasures.Length);
		// Range yields indices in ascending order, so the first treasure is the one in the top row
		// (2 to 4) and the second is the one in the bottom row (20 to 23).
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
		// Clearing 7, 11, 13 and 14 opens every neighbour of 12, so D, A, W and S go
		// 12→13→12→7→12; only x and y are compared with the cell's position.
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
		// Rock at 13 and an enemy at 11 block both moves.
		Play.Key(KeyCode.D);
		Play.Key(KeyCode.A);
		Assert.Equal(12, PlayerController.playerIndex);

		Play.Put(13, EMPTY);
		Play.Put(9, SPIKE);
		Play.Key(KeyCode.D);
		Play.Key(KeyCode.D);
		// From 12 the first two presses of D reach 13 and then 14; the third does nothing because
		// 14 is the right edge.
		Play.Key(KeyCode.D);
		Assert.Equal(14, PlayerController.playerIndex);
		Play.Key(KeyCode.W);
		Assert.Equal(9, PlayerController.playerIndex);
		// Stepping onto the spike at 9 is expected to leave health at 6.
		Assert.Equal(6, Inventory.totalHealth);
		Play.Key(KeyCode.W);
		Play.Key(KeyCode.W);
		// Starting from 9, the first W reaches 4 in the top row, and the next two presses leave
		// the player there.
		Play.Key(KeyCode.W);
		Assert.Equal(4, PlayerController.playerIndex);

		Play.Key(KeyCode.S);
		// A move is expected to leave three Smoke objects, all gone within 0.4 seconds.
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
		// The OnMouse button plants a bomb just as space does.
		Play.Tap(typeof(OnMouse));
		Assert.Equal(1, Inventory.totalBombs);

		var board = GameBoard.GAME_BOARD;
		Inventory.totalHealth = 1;
		// Health 1 combined with a pending hit ends the game; (300, -470) is the restart prompt's
		// spot, and clicking it builds a new board.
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
		// A bomb sits 53 units right of and 50 below its cell's posX and posY.
		Assert.Equal(new Vector3(GameBoard.boardState[12].posX + 53, GameBoard.boardState[12].posY - 50), Play.Live("Bomb")[0].transform.position);
		Play.Until(() => Inventory.totalBombs == 0);
		Host.Frame();
		Assert.Equal(4, GameBoard.enemiesKilled);
		// With the default weapon the blast kills the four neighbours of 12 (a kill may leave
		// treasure), while 10 and 2, two cells out, survive.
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
		// The bomb is planted at 13: cells 11, 3 and 23 are two cells out and get hit, but 15 only
		// follows 14 in index order and sits on the next row, so it survives.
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
		// With weapon 3, a bomb under the player leaves health untouched at 10.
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
			// Gold is cumulative: the chest gives 20, the gem brings the total to 30 (worth 10)
			// and the pouch to 70 (worth 40).
			Assert.Equal(gold, Inventory.gold);
			Assert.Equal(EMPTY, Play.At(cell));
		}
		Assert.Equal(70, Inventory.totalGold);
	}

	[Fact]
	public void ShopsSellTheirUpgradeOnceAndRefuseWhatCannotBeSold()
	{
		Play.Board();
		// Steps onto a shop at 13 and back; a sale empties the cell and takes the price, while a
		// refusal leaves both the cell and the gold as they were.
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
		// The same upgrade is refused a second time, even with enough gold.
		Visit(SHOP, 100, false);
		Visit(SHOP_2, 200, true, 200);
		Assert.Equal(4, Inventory.maxBombs);
		Assert.Empty(Play.Live("threeBombsNotice"));
		Visit(SHOP2, 150, true, 150);
		Assert.Equal(2, Inventory.weaponOwned);
		Assert.Single(Play.Live("weapon2Notice"));
		Visit(SHOP2, 150, false);
		// The heart shop is refused at full health and sells once health is below the maximum.
		Visit(SHOP3, 50, false);
		Inventory.totalHealth = 9;
		Visit(SHOP3, 50, true, 50);
		Assert.Equal(10, Inventory.totalHealth);
		Visit(SHOP4, 150, true, 150);
		Assert.Equal(3, Inventory.weaponOwned);
		Assert.Empty(Play.Live("weapon2Notice"));
	}

	[Fact]
	public void SpawningFollowsTheTurnAndKillThresholdsAndTreasuresExpire()
	{
		Play.Board(spawning: true);
		GameCellStates[] Cells() => Enumerable.Range(0, 25).Select(Play.At).ToArray();
		// No plain enemy appears in the first 4.6 seconds; after the turn and kill counts are
		// raised, enemies, a shop and a spike must each appear within their time limits.
		Host.Run(4.6f);
		Assert.DoesNotContain(ENEMY, Cells());
		GameBoard.totalTurns = 60;
		GameBoard.enemiesKilled = 3;
		Play.Until(() => Cells().Contains(ENEMY) && Cells().Contains(ENEMY2), 10);
		Play.Until(() => Cells().Any(c => c is SHOP or SHOP_2 or SHOP2 or SHOP3 or SHOP4), 30);
		Play.Until(() => Cells().Contains(SPIKE), 10);
		GameBoard.enemiesKilled = 0;
		foreach (var deku in Enumerable.Range(0, 25).Where(i => Play.At(i) == ENEMY2))
			Play.Put(deku, EMPTY);
		DekuAnimations.hiding = 0;
		// With kills reset and no Deku left, the spikes have to vanish within 2 seconds.
		Play.Until(() => !Cells().Contains(SPIKE), 2);
		Assert.InRange(Cells().Count(c => c == ENEMY), 1, 3);

		Play.Board();
		var treasure = Enumerable.Range(2, 3).Single(i => Play.At(i) != EMPTY);
		var kind = Play.At(treasure);
		// Clearing turnComplete turns each frame into one turn; with a lifetime of 15 the treasure
		// is still there after 15 turns and gone after the 16th.
		for (int turn = 1; turn <= 16; turn++)
		{
			Assert.Equal(kind, Play.At(treasure));
			PlayerController.turnComplete = false;
			Host.Frame();
		}
		Assert.Equal(EMPTY, Play.At(treasure));
		Assert.Equal(16, GameBoard.totalTurns);
	}

	[Fact]
	public void EnemyShotsHitThePlayerAndVanish()
	{
		Play.Board();
		// The purple enemy at 7, right above the player, fires a Bullet that takes health to 6
		// within a second and is removed on the next frame.
		Play.Put(7, ENEMYPURPLE);
		Play.Until(() => Play.Live("Bullet").Length == 1);
		Play.Until(() => Inventory.totalHealth == 6, 1);
		Host.Frame();
		Assert.Empty(Play.Live("Bullet"));

		Play.Put(7, EMPTY);
		Play.Put(15, ENEMYPURPLE);
		Play.Until(() => Play.Live("Bullet").Length == 1);
		Host.Run(0.8f);
		Assert.Empty(Play.Live("Bullet"));
		Play.Put(15, EMPTY);
		Play.Put(2, ENEMY5);
		// ENEMY5 at 2 leaves a turtleHole together with a Bullet2, and both are gone within a
		// second.
		Play.Until(() => Play.Live("turtleHole").Length == 1);
		Assert.Single(Play.Live("Bullet2"));
		Host.Run(1);
		Assert.Empty(Play.Live("turtleHole"));
		Assert.Empty(Play.Live("Bullet2"));
		Assert.Equal(6, Inventory.totalHealth);
	}

	[Fact]
	public void AnEnemyThatSurvivesABlastStrikesBack()
	{
		Play.Board();
		Play.Put(13, ENEMY2);
		Play.Put(7, ENEMY_2);
		Play.Key(KeyCode.Space);
		Play.Until(() => Inventory.totalBombs == 0);
		Host.Frame();
		// Both enemies start with 10 health, so one blast leaves them at 5 without a kill; health
		// is expected to end at 4.
		Assert.Equal((ENEMY2, 5), (Play.At(13), GameBoard.boardState[13].health));
		Assert.Equal((ENEMY_2, 5), (Play.At(7), GameBoard.boardState[7].health));
		Assert.Equal(0, GameBoard.enemiesKilled);
		Assert.Equal(10 - 2 - 2 - 2, Inventory.totalHealth);
		Assert.True(((Animation)GameBoard.boardState[13].GetComponentInChildren(typeof(Animation))).isPlaying);
	}

	[Fact]
	public void GameOverShowsTheRunAgainstTheSavedBestsAndSpaceStartsAfresh()
	{
		// Deleting the prefs file clears any saved bests before the run.
		File.Delete("PlayerPrefs.txt");
		Play.Board();
		Host.Run(1);
		(GameBoard.enemiesKilled, Inventory.totalGold) = (3, 70);
		Inventory.totalHealth = 1;
		GameBoard.damaged = 1;
		Play.Until(() => GameBoard.gameOverUI);
		Host.Frame();
		// With no earlier bests, the bests shown match this run.
		Assert.Equal(new[] { "Game Over", "Level", "Enemies", "Gold", " 1", " 3", " 70", "Best Level", "Most Enemies", "Most Gold", " 1", " 3", " 70" }, Host.Drawn);
		Assert.Equal(370, Inventory.score);
		Assert.Equal((1, 3, 70), (PlayerPrefs.GetInt("Best Level"), PlayerPrefs.GetInt("Most Kills"), PlayerPrefs.GetInt("Most Gold")));
		Assert.Single(Play.Live("gameOverBlack"));
		Play.Until(() => Play.Live("restartPrompt").Length == 1);

		Play.Key(KeyCode.Space);
		// Space on the game-over screen resets the run and the player without going back to the
		// title.
		Assert.False(GameBoard.gameOverUI || GameBoard.playerDead);
		Assert.Equal((10, 0, 0, 0, 12), (Inventory.totalHealth, Inventory.gold, GameBoard.enemiesKilled, GameBoard.totalTurns, PlayerController.playerIndex));
		Assert.Empty(Play.Live("gameOverBlack"));
		Host.Run(3.1f);
		GameBoard.damaged = 1;
		Inventory.totalHealth = 1;
		Play.Until(() => GameBoard.gameOverUI);
		Host.Frame();
		// Skip(4) drops the four headings; this run's 1, 0 and 0 are shown next to the saved bests
		// 1, 3 and 70, which stay unchanged.
		Assert.Equal(new[] { " 1", " 0", " 0", "Best Level", "Most Enemies", "Most Gold", " 1", " 3", " 70" }, Host.Drawn.Skip(4));
	}

	[Fact]
	public void TheHudShowsTheMoveHintThenTheBombHintThenHeartsAndGold()
	{
		(UI.wasdText, UI.spaceText, UI.spaceText2, UI.tutorialComplete) = (true, false, true, false);
		Play.Board();
		Host.Run(1);
		Assert.Equal(new[] { "wasdTexture" }, Host.Drawn);
		Play.Put(13, EMPTY);
		Play.Key(KeyCode.D);
		Host.Run(1.6f);
		Assert.Equal(new[] { "spaceTexture" }, Host.Drawn);
		Play.Key(KeyCode.Space);
		// Ten health is expected to draw five hearts; at 5 health the count drops to two.
		Assert.Equal(5, Play.Drawn("heartTexture"));
		Assert.Equal(5, Play.Drawn("heartContainer"));
		Assert.Equal(0, Play.Drawn("spaceTexture"));
		(Inventory.totalHealth, Inventory.gold) = (5, 30);
		Host.Frame();
		Assert.Equal(2, Play.Drawn("heartTexture"));
		Assert.Equal(5, Play.Drawn("30"));
		Assert.Equal(1, Play.Drawn("goldTexture"));
	}

	[Fact]
	public void ZonesFollowTheKillsWithTheirBackdrops()
	{
		var board = Play.Board();
		var backdrops = new Component[] { Play.Find<Level1>(), Play.Find<Level2>(), Play.Find<Level3>(), Play.Find<Level4>(),
			Play.Find<Level5>(), Play.Find<Level6>(), Play.Find<Level7>() };
		// Each row is kills, then the expected zoneControl and totalZone; the visible backdrop is
		// always the one at position zoneControl, so at 110 kills zone 0 shows Level1 again while
		// totalZone reaches 7.
		foreach (var (kills, zone, level) in new[] { (15, 1, 1), (30, 2, 2), (45, 3, 3), (60, 4, 4), (75, 5, 5), (90, 6, 6), (110, 0, 7), (130, 1, 8) })
		{
			GameBoard.enemiesKilled = kills;
			Host.Run(0.04f);
			Assert.Equal((zone, level), (GameBoard.zoneControl, GameBoard.totalZone));
			Assert.Equal(Enumerable.Range(0, 7).Select(i => i == zone), backdrops.Select(b => b.renderer.enabled));
		}
		Assert.False(board.newSpawnvar || board.newSpawnvar2);
	}

	[Fact]
	public void TheMainSongFadesInAndTheGameOverSongTakesOverAtDeath()
	{
		var board = Play.Board();
		Assert.True(board.audio1.isPlaying && board.audio1.loop);
		Assert.InRange(board.audio1.volume, 0.5f, 0.9f);
		Host.Run(1);
		// The main song reaches full volume within one second.
		Assert.Equal((1f, 0f), (board.audio1.volume, board.audio2.volume));
		Inventory.totalHealth = 1;
		GameBoard.damaged = 1;
		Host.Run(2.5f);
		// At death both songs stop; about three seconds later the game-over song is looping at
		// full volume.
		Assert.False(board.audio1.isPlaying || board.audio2.isPlaying);
		Host.Run(3);
		Assert.True(board.audio2.isPlaying && board.audio2.loop);
		Assert.Equal((0f, 1f), (board.audio1.volume, board.audio2.volume));
	}

	[Fact]
	public void EffectsDoWhatTheirScriptsSay()
	{
		Play.Board();
		var sign = Play.Live("sign")[0].transform;
		// The sign bobs 100 to 140 units below its starting y of 40.
		Assert.InRange(sign.position.y, 40 - 140, 40 - 100);
		Assert.True(Play.Find<signShadow>().renderer.enabled);
		var entrance = Play.Find<playerEntrance>();
		Assert.True(entrance.renderer.enabled && entrance.animation.isPlaying && entrance.myCollider.enabled);
		var banner = Play.Find<LerpCheck>();
		Assert.InRange(banner.transform.position.x, -100, 150);
		Host.Run(1);
		// The banner comes to rest at (200, -200) within a second.
		Assert.Equal((200f, -200f, false), (banner.transform.position.x, banner.transform.position.y, banner.touchingLedge));
		Assert.InRange(sign.position.y, 40 - 140, 40 - 100);

		Play.Put(13, ENEMY);
		Play.Key(KeyCode.Space);
		var tell = (Animator)Play.Live("Bomb")[0].GetComponent(typeof(Animator));
		Host.Run(1);
		Assert.Equal(1, tell.GetInteger("bombAnim"));
		Play.Until(() => Play.Live("Explosion").Length == 1);
		var explosion = Play.Live("Explosion")[0];
		Play.Until(() => Play.Live("DeathAnim").Length == 1, 0.1f);
		Host.Run(0.36f);
		// The explosion's flash child is gone by 0.36 seconds, while the explosion's own renderer
		// is hidden a little later and the explosion itself removed later still.
		Assert.Empty(Play.Live("flash"));
		Assert.Equal(1, Play.Find<ParticleLayer>().renderer.sortingOrder);
		Assert.True(explosion.GetComponent(typeof(Renderer)) is Renderer { enabled: true });
		Host.Run(0.2f);
		Assert.True(explosion.GetComponent(typeof(Renderer)) is Renderer { enabled: false });
		Host.Run(0.2f);
		Assert.Empty(Play.Live("Explosion"));
		Assert.Single(Play.Live("DeathAnim"));
		Host.Run(0.12f);
		Assert.Empty(Play.Live("DeathAnim"));

		var flash = Play.Find<damagedPlayer>().renderer;
		GameBoard.damaged = 1;
		Play.Until(() => flash.enabled, 0.1f);
		Host.Run(0.12f);
		Assert.False(flash.enabled);

		Inventory.totalHealth = 1;
		GameBoard.damaged = 1;
		Host.Run(0.1f);
		// At death the entrance turns its collider off and later moves up from (290, -560) to
		// (290, -250).
		Assert.False(entrance.myCollider.enabled);
		Host.Run(2.5f);
		Assert.Equal(new Vector3(290, -250), entrance.transform.position);
		Play.Until(() => Play.Live("restartPrompt").Length == 1);
		var prompt = Play.Find<FadeScript>();
		var alphas = Enumerable.Range(0, 600).Select(_ => { Host.Frame(); return prompt.myRenderer.color.a; }).ToArray();
		// The prompt stays fully transparent for its first 45 frames and then pulses between
		// almost clear and almost opaque.
		Assert.All(alphas.Take(45), a => Assert.Equal(0, a));
		Assert.True(alphas.Skip(50).Min() < 0.05f && alphas.Skip(50).Max() > 0.95f);
	}

	[Fact]
	public void ThePlayerControllerNoSceneHoldsMovesOneStepATurnWithinBounds()
	{
		Play.Title();
		var body = new GameObject("Player");
		body.AddComponent(typeof(AudioSource));
		body.AddComponent(typeof(Player));
		// The Player script runs alone in the title scene, so its turn counter is reset by hand.
		Player.totalTurns = 0;
		Vector3 Step(Action input)
		{
			// Each step grants exactly one turn; the press at 1033 comes without a new turn and so
			// does not move.
			Player.turnComplete = true;
			input();
			Host.Frame();
			return body.transform.position;
		}
		Assert.Equal(new Vector3(1, 0), Step(() => Host.Press(KeyCode.D)));
		Host.Press(KeyCode.D);
		Host.Frame();
		Assert.Equal(new Vector3(1, 0), body.transform.position);
		Assert.Equal(new Vector3(2, 0), Step(() => Host.Press(KeyCode.D)));
		// x stops at 2, so a third step right does nothing; W moves up by 0.9.
		Assert.Equal(new Vector3(2, 0), Step(() => Host.Press(KeyCode.D)));
		Assert.Equal(new Vector3(2, 0.9f), Step(() => Host.Press(KeyCode.W)));
		void Swipe(float dx, float dy)
		{
			Host.Touch(new Vector2(500, 500), TouchPhase.Began);
			Host.Touch(new Vector2(500 + dx, 500 + dy), TouchPhase.Moved);
			Host.Touch(new Vector2(500 + dx, 500 + dy), TouchPhase.Ended);
		}
		Assert.Equal(new Vector3(1, 0.9f), Step(() => Swipe(-100, 0)));
		Assert.Equal(new Vector3(1, 0f), Step(() => Swipe(0, -100)));
		// A 100-unit swipe left or down moves one step, but a diagonal 50, 50 swipe moves nothing.
		Assert.Equal(new Vector3(1, 0f), Step(() => Swipe(50, 50)));
		// Five moves counted: two right, one up and two swipes; the blocked step and the diagonal
		// swipe are not counted.
		Assert.Equal(5, Player.totalTurns);
	}
}
