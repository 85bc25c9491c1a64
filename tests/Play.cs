using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the scenes of example/ through the engine stand-in's host controls.
static class Play
{
	static Play() => Scenes.Register();

	public static void Title()
	{
		Application.LoadLevel("Title");
		Host.Frame();
	}

	// A fresh board, made the way the game restarts, once the player may move. Timed spawning is
	// stopped unless asked for, so that a test's own cells stay as it sets them.
	public static GameBoard Board(bool spawning = false)
	{
		UnityEngine.Random.seed = 7;
		GameBoard.restartGame();
		Host.Run(0.04f);
		if (!spawning)
			GameBoard.GAME_BOARD.CancelInvoke();
		Host.Run(2.06f);
		return GameBoard.GAME_BOARD;
	}

	public static GameCellStates At(int index) => GameBoard.boardState[index].cellState;

	// Sets a cell as the game does, and plays a frame so that the new cell has read its position.
	public static void Put(int index, GameCellStates state)
	{
		GameBoard.GAME_BOARD.SetCellState(index, state);
		GameBoard.GAME_BOARD.SetCellPositionWithIndex(GameBoard.boardState[index], index);
		Host.Frame();
	}

	public static void Key(KeyCode key)
	{
		Host.Press(key);
		Host.Run(0.2f);
	}

	public static void Tap(Type button)
	{
		var (_, x, y) = Scenes.Buttons.First(b => b.script == button);
		Host.Touch(new Vector2(x, y), TouchPhase.Began);
		Host.Run(0.2f);
	}

	// Plays frames until the condition holds, for at most the given time.
	public static void Until(Func<bool> condition, float seconds = 5)
	{
		for (int n = 0; !condition(); n++)
		{
			Assert.True(n * Host.FrameLength < seconds, "timed out");
			Host.Frame();
		}
	}

	public static GameObject[] Live(string name) => UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>()
		.Select(t => t.gameObject).Where(g => g.name == name).ToArray();

	public static T Find<T>() where T : Component => (T)UnityEngine.Object.FindObjectsOfType(typeof(T)).Single();

	public static int Drawn(string item) => Host.Drawn.Count(d => d == item);
}
