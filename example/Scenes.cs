// The host's part: builds the game's two scenes and its prefabs in code, where the Unity editor
// would load them from scene and prefab files. No art is made: a texture or a clip is a named object.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>The name of the scene built last.</summary>
	public static string Current;

	/// <summary>The touch buttons of MainScene and where they stand, in world units.</summary>
	public static readonly (Type script, float x, float y)[] Buttons =
	{
		(typeof(MoveUp), 800, -150), (typeof(moveDown), 800, -310), (typeof(moveLeft), 720, -230),
		(typeof(moveRight), 880, -230), (typeof(OnMouse), 1000, -230),
	};

	/// <summary>
	/// One cell prefab for each GameCellStates value that has a matching CellFactory field, built
	/// on the first MainScene load and reused by every later one.
	/// </summary>
	static GameCell[] cells;
	/// <summary>
	/// Prefabs shared by all loads of MainScene, all set in MakePrefabs.
	/// </summary>
	static GameObject smoke, bullet, bullet2, hole, explosion, bomb, bomb2, bomb3, deathMana, black, startText;
	static GameObject sign, sign2, block, moreDamage, noDamage, moreBombs, moreBombs2;

	public static void Register()
	{
		// Each builder sets Current before it builds, so Current already names the new scene while
		// its components are being added and awakened.
		Host.Scenes["Title"] = () => { Current = "Title"; Title(); };
		Host.Scenes["MainScene"] = () => { Current = "MainScene"; MainScene(); };
	}

	static void Title()
	{
		Make("Main Camera", 0, 0, typeof(Camera));
		Make("Title", 0, 0, typeof(Title));
		Make("SceneFadeInTitle", 0, 0, typeof(GUITexture), typeof(SceneFadeInTitle));
	}

	static void MainScene()
	{
		// Prefabs are made only on the first load; a later load, such as a restart, wires the same
		// prefab objects into the new board.
		if (cells == null)
			MakePrefabs();
		Make("Main Camera", 0, 0, typeof(Camera));

		var board = Make("GameBoard", 0, 0, typeof(GameBoard), typeof(CellFactory), typeof(AudioSource));
		var game = Get<GameBoard>(board);
		game.ROWS = game.COLUMNS = 5;
		game.cellWidth = 100;
		game.cellHeight = 77;
		game.cellsFactory = Get<CellFactory>(board);
		// Each public GameCell field of CellFactory gets the prefab whose state Field maps to that
		// field's name; First throws if a field has no matching cell.
		foreach (var field in typeof(CellFactory).GetFields().Where(f => f.FieldType == typeof(GameCell)))
			field.SetValue(game.cellsFactory, cells.First(c => field.Name == Field(c.cellState)));
		// Every AudioClip field on GameBoard gets a clip named after the field.
		Name(game, typeof(AudioClip), n => new AudioClip { name = n });
		(game.DeathMana, game.bullet, game.bomb, game.bomb2, game.bomb3) = (deathMana, bullet, bomb, bomb2, bomb3);
		(game.restartText, game.startText, game.black, game.sign, game.sign2) = (startText, startText, black, sign, sign2);
		(game.block, game.moreBombs, game.moreBombs2) = (block, moreBombs, moreBombs2);

		var inventory = Get<Inventory>(Make("Inventory", 0, 0, typeof(Inventory)));
		(inventory.moreDamage, inventory.noDamage) = (moreDamage, noDamage);

		var ui = Get<UI>(Make("UI", 0, 0, typeof(UI)));
		// Textures are named after their fields, such as wasdTexture and heartTexture, the names
		// the tests read back from Host.Drawn.
		Name(ui, typeof(Texture), n => new Texture { name = n });
		// GUIStyle has no name, so the name is ignored and each field just gets a fresh style.
		Name(ui, typeof(GUIStyle), n => new GUIStyle());
		// The targets are bare objects with only a transform, placed at (700, -100) and (300,
		// -150).
		ui.target = Make("target", 700, -100).transform;
		ui.target2 = Make("target2", 300, -150).transform;

		// The fade overlay starts fully black.
		Get<GUITexture>(Make("SceneFadeInOut", 0, 0, typeof(GUITexture), typeof(SceneFadeInOut))).color = Color.black;
		for (int i = 1; i <= 7; i++)
			Get<SpriteRenderer>(Make("Level" + i, 0, 0, typeof(SpriteRenderer), typeof(Level1).Assembly.GetType("Level" + i))).enabled = i == 1;
		for (int i = 1; i <= 3; i++)
			Get<SpriteRenderer>(Make("bombLevel" + i, 650, -60, typeof(SpriteRenderer), typeof(Level1).Assembly.GetType("bombLevel" + i))).enabled = i == 1;
		foreach (var (script, x, y) in Buttons)
			Get<BoxCollider2D>(Make(script.Name, x, y, typeof(SpriteRenderer), typeof(BoxCollider2D), script)).size = new Vector2(70, 70);

		Make("sign", 350, 40, typeof(SpriteRenderer), typeof(Bounce));
		Get<SpriteRenderer>(Make("signShadow", 350, -30, typeof(SpriteRenderer), typeof(signShadow))).enabled = false;
		var entrance = Make("entrance", 290, -560, typeof(SpriteRenderer), typeof(Animation), typeof(BoxCollider2D), typeof(playerEntrance));
		// The entrance starts hidden, and its collider starts off.
		Get<SpriteRenderer>(entrance).enabled = Get<BoxCollider2D>(entrance).enabled = false;
		Make("banner", -200, -200, typeof(SpriteRenderer), typeof(LerpCheck));
	}

	static void MakePrefabs()
	{
		// Smoke has to exist before the cells are built, because the player cell takes it; for the
		// same reason the shots and the hole come before the enemy cells and the explosion comes
		// before the bombs.
		smoke = Prefab("Smoke", typeof(SpriteRenderer), typeof(Smoke));
		bullet = Shot("Bullet", typeof(Bullet));
		bullet2 = Shot("Bullet2", typeof(Bullet2));
		hole = Prefab("turtleHole", typeof(SpriteRenderer), typeof(turtleHole));

		explosion = Prefab("Explosion", typeof(SpriteRenderer), typeof(AudioSource), typeof(bombExpire));
		Get<bombExpire>(explosion).bombSFX = new AudioClip { name = "bombSFX" };
		// Child places particles and flash at the explosion's position, so they start with no
		// offset from it.
		Child(explosion, "particles", typeof(ParticleSystem), typeof(Renderer), typeof(ParticleLayer));
		Child(explosion, "flash", typeof(SpriteRenderer), typeof(DeathAnim2));
		(bomb, bomb2, bomb3) = (Bomb("Bomb"), Bomb("Bomb2"), Bomb("Bomb3"));
		deathMana = Prefab("DeathAnim", typeof(SpriteRenderer), typeof(DeathAnim));

		moreDamage = Prefab("weapon2Notice", typeof(SpriteRenderer), typeof(noDamageDestroy));
		noDamage = Prefab("weapon3Notice", typeof(SpriteRenderer), typeof(damageDestroy));
		moreBombs = Prefab("threeBombsNotice", typeof(SpriteRenderer), typeof(moreBombsDestroy));
		// The four-bomb notice carries no script.
		moreBombs2 = Prefab("fourBombsNotice", typeof(SpriteRenderer));
		black = Prefab("gameOverBlack", typeof(SpriteRenderer));
		startText = Prefab("restartPrompt", typeof(SpriteRenderer), typeof(FadeScript), typeof(Restart), typeof(BoxCollider2D));
		Get<FadeScript>(startText).test2 = Color.clear;
		// The restart prompt is clicked through its 300×60 box; FadeScript's test2 colour starts
		// clear.
		Get<BoxCollider2D>(startText).size = new Vector2(300, 60);
		(sign, sign2, block) = (Prefab("sign"), Prefab("sign2"), Prefab("block"));

		// Only states with a CellFactory field get a prefab, in the order of the enum.
		cells = Enum.GetValues<GameCellStates>().Where(s => typeof(CellFactory).GetField(Field(s)) != null).Select(Cell).ToArray();
	}

	// The CellFactory field that holds a state's prefab: ENEMY_2 is enemy_2Cell, SHOP2 is shop2Cell.
	static string Field(GameCellStates state) => state.ToString().ToLowerInvariant().Replace("purple", "Purple") + "Cell";

	static GameCell Cell(GameCellStates state)
	{
		// Each cell prefab is named after its state and has a child named "sprite" that holds the
		// renderer.
		var prefab = Prefab(state.ToString(), typeof(GameCell));
		var cell = Get<GameCell>(prefab);
		cell.cellState = state;
		var sprite = Child(prefab, "sprite", typeof(SpriteRenderer));
		if (state == GameCellStates.PLAYER)
		{
			prefab.tag = "Player";
			Add<PlayerController>(prefab).smoke = smoke;
			var box = Add<BoxCollider2D>(prefab);
			(box.center, box.size) = (new Vector2(50, -50), new Vector2(60, 60));
			Add<Animator>(sprite);
			Child(prefab, "damaged", typeof(SpriteRenderer), typeof(damagedPlayer));
		}
		if (state.ToString().StartsWith("ENEMY"))
		{
			(cell.health, cell.damage) = (state == GameCellStates.ENEMY ? 5 : 10, 2);
			(cell.bullet, cell.bullet2, cell.turtlehole) = (bullet, bullet2, hole);
			// typeFire is the state's 1-based place in this list and 0 for an unlisted enemy:
			// ENEMY3 gives 3, ENEMY2 gives 0, so only listed enemies can fire.
			cell.typeFire = Array.IndexOf(new[] { GameCellStates.ENEMYPURPLE, GameCellStates.ENEMY_2, GameCellStates.ENEMY3,
				GameCellStates.ENEMY5, GameCellStates.ENEMY3_2, GameCellStates.ENEMY5_2 }, state) + 1;
			cell.canFire = cell.typeFire > 0;
			Add<Animation>(sprite);
		}
		if (state == GameCellStates.ENEMY2)
		{
			// The two Deku components go on the prefab itself, not on its sprite child.
			Add<DekuAnimations>(prefab);
			Add<Animator>(prefab);
		}
		(cell.price, cell.weaponType) = state switch
		{
			GameCellStates.SHOP => (100, 0),
			GameCellStates.SHOP_2 => (200, 0),
			GameCellStates.SHOP2 => (150, 2),
			GameCellStates.SHOP3 => (50, 0),
			GameCellStates.SHOP4 => (150, 3),
			_ => (0, 0),
		};
		if (state == GameCellStates.CHEST || state == GameCellStates.GEM3 || state == GameCellStates.POUCH)
			(cell.lifetime, cell.expires) = (15, true);
		return cell;
	}

	static GameObject Bomb(string name)
	{
		var prefab = Prefab(name, typeof(SpriteRenderer), typeof(Bomb), typeof(BombTell), typeof(Animator));
		// The explosion prefab must already exist here, since each bomb keeps a reference to it.
		Get<Bomb>(prefab).bombExplode = explosion;
		return prefab;
	}

	static GameObject Shot(string name, Type script)
	{
		var prefab = Prefab(name, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D), script);
		Get<BoxCollider2D>(prefab).size = new Vector2(10, 10);
		return prefab;
	}

	// Sets every field of a type on a component to a new object named after the field.
	static void Name(Component target, Type type, Func<string, object> make)
	{
		// GetFields returns only public fields, static ones included; any public field of the
		// given type is overwritten.
		foreach (var field in target.GetType().GetFields().Where(f => f.FieldType == type))
			field.SetValue(target, make(field.Name));
	}

	/// <summary>
	/// The position is set before any component is added, so each component is awakened on an
	/// object already in place.
	/// </summary>
	static GameObject Make(string name, float x, float y, params Type[] components) =>
		With(new GameObject(name), components, new Vector2(x, y));

	static GameObject Prefab(string name, params Type[] components) => With(Host.Prefab(name), components, Vector2.zero);

	static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		var child = new GameObject(name);
		// The child is parented first and then moved onto the parent's position, so its offset is
		// zero and it follows the parent from then on.
		child.transform.parent = parent.transform;
		return With(child, components, parent.transform.position);
	}

	static GameObject With(GameObject target, Type[] components, Vector2 position)
	{
		target.transform.position = position;
		foreach (var type in components)
			target.AddComponent(type);
		return target;
	}

	static T Add<T>(GameObject target) where T : Component => (T)target.AddComponent(typeof(T));
	/// <summary>
	/// Returns null when the object has no such component.
	/// </summary>
	static T Get<T>(GameObject target) where T : Component => (T)target.GetComponent(typeof(T));
}
