// Does the part of Unity's scenes: builds each level's objects with the names the scripts look up and
// the public fields that Unity's inspector would set. Art is blank placeholders.
using UnityEngine;

public static class Levels
{
	// player 2's order is AIScript.playerPieces'
	static readonly string[] types = { "Pawn", "Knight", "Bishop", "Rook", "Queen", "King" };
	/// <summary>
	/// Indexed like types, so each type has the same column for both players: Pawn 7, Knight 3,
	/// Bishop 4, Rook 2, Queen 5, King 6.
	/// </summary>
	static readonly int[] columns = { 7, 3, 4, 2, 5, 6 };

	public static void Register ()
	{
		// A level's number is its index here, so 0 is MainMenu and 2 is Game, the numbers
		// Engine.Load and Application.LoadLevel take.
		Engine.levels = new System.Action[] { MainMenu, Credits, Game, Directions };
	}

	static void MainMenu ()
	{
		Button ("Play", "playButton");
		Button ("Credits", "creditsButton");
		Button ("Directions", "directionsButton");
	}

	static void Credits ()
	{
		Button ("Back", "backButton");
	}

	static void Directions ()
	{
		Button ("Back", "backButton");
	}

	static void Button (string name, string tag)
	{
		GameObject button = Sprite (name, Vector3.zero);
		button.tag = tag;
		Buttons buttons = button.AddComponent<Buttons> ();
		// Sprites are told apart only by name: "Play" gets "play" and "play hover".
		buttons.normal = new Sprite { name = name.ToLower () };
		buttons.hover = new Sprite { name = name.ToLower () + " hover" };
		button.GetComponent<SpriteRenderer> ().sprite = buttons.normal;
	}

	static GameObject Sprite (string name, Vector3 position)
	{
		GameObject sprite = new GameObject (name);
		sprite.AddComponent<SpriteRenderer> ();
		sprite.transform.position = position;
		return sprite;
	}

	// a prefab is kept as an inactive object
	static GameObject Prefab (string name)
	{
		GameObject prefab = Sprite (name, Vector3.zero);
		// Inactive, so Engine.Wake skips its scripts, Frame runs none of them and GameObject.Find
		// passes it over; clones made by Instantiate start active.
		prefab.SetActive (false);
		return prefab;
	}

	static Board Grid (string name, GameObject tile)
	{
		// During a load AddComponent's Wake does nothing, so Board.Awake, which clones tile, waits
		// until the level is built and the tile set below is in place.
		Board grid = new GameObject (name).AddComponent<Board> ();
		grid.tile = tile.transform;
		return grid;
	}

	static void Game ()
	{
		GameObject square = Prefab ("Square");
		square.AddComponent<SquareScript> ();
		GameObject highlight = Prefab ("Highlight");
		// Instantiate copies field values, so every tile the highlight grids clone from this
		// starts with its image off.
		highlight.GetComponent<SpriteRenderer> ().enabled = false;
		Board board = Grid ("Board", square);
		Grid ("Movement Grid", highlight);
		Grid ("Attack Grid", highlight);
		Grid ("Heal Grid", highlight);

		GUIScript gui = new GameObject ("GUI").AddComponent<GUIScript> ();
		gui.move = GuiButton ("Move");
		gui.attack = GuiButton ("Attack");
		gui.heal = GuiButton ("Heal");
		// (0, -6) is the spot ResetSelectSquare sends it back to.
		gui.selectSquare = Sprite ("Select Square", new Vector2 (0, -6)).transform;
		Transform queenCursor = Sprite ("Queen Cursor", new Vector2 (0, -6)).transform;

		GameObject arrow = Prefab ("Arrow");
		arrow.AddComponent<ArrowMove> ();
		// Engine.Frame moves it by the velocity that ArrowMove's Start gives it.
		arrow.AddComponent<Rigidbody2D> ();
		GameObject number = Prefab ("Damage Number");
		number.AddComponent<NumberScript> ();
		number.AddComponent<Rigidbody2D> ();
		Transform fire = Prefab ("Fire").transform, sword = Prefab ("Sword").transform, ice = Prefab ("Ice").transform;

		board.pieces = new PieceMoveScript[12];
		for (int i = 0; i < 12; i++) {
			// Indices 0 to 5 are player 1's and 6 to 11 player 2's; i = 8 gives player 2, type
			// Bishop, name "Bishop 2", row 8, column 4 and a bar at (6.5, 0.5).
			int player = i / 6 + 1;
			GameObject piece = Sprite (types [i % 6] + " " + player, Vector3.zero);
			PieceMoveScript pieceMove = piece.AddComponent<PieceMoveScript> ();
			pieceMove.pieceType = types [i % 6];
			pieceMove.player = player;
			pieceMove.row = player == 1 ? 1 : 8;
			pieceMove.column = columns [i % 6];
			pieceMove.arrow = arrow.transform;
			pieceMove.fire = fire;
			pieceMove.sword = sword;
			pieceMove.ice = ice;
			pieceMove.queenCursor = queenCursor;
			piece.AddComponent<Movement> ();
			CombatMechanics combat = piece.AddComponent<CombatMechanics> ();
			combat.player = player;
			// Set before Awake runs, so Awake's HP = maxHP starts every piece at 100.
			combat.maxHP = 100;
			combat.damageNumber = number.transform;
			// player 1's bars on the left of the board, player 2's on the right
			GameObject bar = Sprite (piece.name + " HP", new Vector3 (player == 1 ? -6.5f : 6.5f, 2.5f - i % 6, 0));
			bar.transform.localScale = new Vector3 (2, 0.25f, 1);
			if (player == 1) bar.AddComponent<HealthBar> ().piece = combat;
			else bar.AddComponent<HealthBars> ().piece = combat;
			board.pieces [i] = pieceMove;
		}

		GameObject nodeObject = new GameObject ("Node");
		nodeObject.SetActive (false);
		Node node = nodeObject.AddComponent<Node> ();
		// The node points at itself; Instantiate copies the field, so each clone's nodePrefab is
		// still this inactive original.
		node.nodePrefab = node;
		AIScript ai = new GameObject ("AI").AddComponent<AIScript> ();
		ai.rootkeeper = new GameObject ("Nodes");
		ai.nodePrefab = node;
		ai.playerPieces = new PieceMoveScript[6];
		// Elements 6 to 11 of board.pieces, player 2's in types order, become playerPieces 0 to 5.
		System.Array.Copy (board.pieces, 6, ai.playerPieces, 0, 6);
	}

	// hidden until a piece is selected
	static ButtonScript GuiButton (string name)
	{
		GameObject button = Sprite (name, Vector3.zero);
		// Inactive until GUIScript.Show turns it on.
		button.SetActive (false);
		return button.AddComponent<ButtonScript> ();
	}
}
