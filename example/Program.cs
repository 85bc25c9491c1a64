// The host's part: loads the title scene, then plays the game from typed commands and prints what
// the screen would show after each one.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Register puts the builders for "Title" and "MainScene" into Host.Scenes, so it comes
		// before the first scene is loaded by name.
		Scenes.Register();
		Application.LoadLevel("Title");
		Host.Frame();
		Console.WriteLine("Commands, one a line: w a s d space | click X Y | tap X Y | wait SECONDS | quit");
		Console.WriteLine("Touch buttons (tap): " + string.Join(", ", Scenes.Buttons.Select(b => $"{b.script.Name} {b.x} {b.y}")));
		Console.WriteLine("At game over, the restart prompt (click): 300 -470");
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			// Parses the word at position i with the invariant culture, so "0.5" reads the same on
			// any machine; a missing word or one that is not a number throws, and nothing in this
			// loop catches it.
			Func<int, float> number = i => float.Parse(words[i], CultureInfo.InvariantCulture);
			switch (words[0])
			{
				case "w": case "a": case "s": case "d": case "space":
					// With ignoreCase set, "w" parses to KeyCode.W and "space" to KeyCode.Space.
					Host.Press(Enum.Parse<KeyCode>(words[0], true));
					break;
				case "click":
					Host.Click(new Vector2(number(1), number(2)));
					break;
				case "tap":
					Host.Touch(new Vector2(number(1), number(2)), TouchPhase.Began);
					break;
				case "wait":
					Host.Run(number(1));
					Show();
					// Skips the extra 0.2 seconds at the end of the loop, so "wait 1" advances
					// exactly one second.
					continue;
				case "quit":
					return;
				default:
					Console.WriteLine("unknown command: " + line);
					continue;
			}
			// Every other accepted command is followed by 0.2 seconds of game time before the
			// screen is printed.
			Host.Run(0.2f);
			Show();
		}
	}

	static void Show()
	{
		Console.WriteLine($"== {Scenes.Current}, time {Time.time.ToString("0.00", CultureInfo.InvariantCulture)}");
		if (Scenes.Current == "MainScene")
		{
			// Prints the 5×5 board row by row, where cell i sits at row i / 5 and column i % 5
			// (cell 12 is the middle); "@" marks the player's cell and each cell is padded to 13
			// characters.
			for (int row = 0; row < 5; row++)
				Console.WriteLine(string.Concat(Enumerable.Range(row * 5, 5).Select(i =>
					((i == PlayerController.playerIndex ? "@" : " ") + GameBoard.boardState[i].cellState).PadRight(13))));
			Console.WriteLine($"health {Inventory.totalHealth}, gold {Inventory.gold}, bombs {Inventory.totalBombs}/{Inventory.maxBombs}, " +
				$"weapon {Inventory.weaponOwned}, kills {GameBoard.enemiesKilled}, zone {GameBoard.totalZone}, turns {GameBoard.totalTurns}");
		}
		Console.WriteLine("drawn: " + string.Join(" | ", Host.Drawn));
		// Only root objects are listed, so children such as an explosion's particles are left out;
		// objects that share a name are grouped, for example "Smoke x3".
		var others = UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.parent == null)
			.GroupBy(t => t.gameObject.name).Select(g => g.Count() > 1 ? $"{g.Key} x{g.Count()}" : g.Key);
		Console.WriteLine("objects: " + string.Join(", ", others));
	}
}
