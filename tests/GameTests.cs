/*
 * Drives the game through Runner's typed commands, as a player would, then checks the scripts'
 * state directly: piece and square records, lit grid tiles, open GUI buttons and HP. Each test
 * loads its level first, and Load clears the engine's objects and timers, so tests share only
 * static fields; parallel runs are turned off because those fields are static. The constructor
 * empties Engine.errors and Dispose asserts it is still empty, so any exception a callback threw
 * during the test fails it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Builds the levels with the example's own code and plays them through clicks and frames.
public class GameTests : IDisposable
{
	public GameTests ()
	{
		Engine.errors.Clear ();
	}

	// a test fails when a script's callback threw during it
	public void Dispose ()
	{
		Assert.Empty (Engine.errors);
	}

	// the game level with pieces placed as the inspector would, the computer playing or not
	static void Open (bool computer, params (string piece, int row, int column)[] places)
	{
		// Row and column are set after Load has run Awake but before Settle runs the first frame,
		// so every Start sees the new places. An inactive AI object's scripts are left out of each
		// frame.
		Runner.Open (2);
		foreach (var place in places) {
			Piece (place.piece).row = place.row;
			Piece (place.piece).column = place.column;
		}
		GameObject.Find ("AI").SetActive (computer);
		Runner.Settle ();
	}

	static void Play (params string[] commands)
	{
		// Run answers "nothing named" when Find sees no active object of that name, so a mistyped
		// or hidden target fails the test.
		foreach (string command in commands)
			Assert.DoesNotContain ("nothing named", Runner.Run (command));
	}

	static PieceMoveScript Piece (string name)
	{
		return Board.script.pieces.First (piece => piece.gameObject.name == name);
	}

	static CombatMechanics Combat (string name)
	{
		return Piece (name).GetComponent<CombatMechanics> ();
	}

	static SquareScript Square (int row, int column)
	{
		return Board.script.thisBoard [row, column].GetComponent<SquareScript> ();
	}

	static GUIScript Gui { get { return GameObject.Find ("GUI").GetComponent<GUIScript> (); } }

	// the lit squares of a grid, as "row column" pairs in order
	static string Lit (string grid)
	{
		GameObject[,] tiles = GameObject.Find (grid).GetComponent<Board> ().GetBoard ();
		// Row and column digits run together: "52" is row 5, column 2, and rows come out in
		// ascending order.
		return string.Join (" ", from row in Enumerable.Range (1, 8) from column in Enumerable.Range (1, 8)
			where tiles [row, column].renderer.enabled select row + "" + column);
	}

	static string Buttons ()
	{
		return string.Join (" ", new[] { Gui.move, Gui.attack, Gui.heal }.Where (b => b.gameObject.activeSelf).Select (b => b.gameObject.name));
	}

	static void AssertOn (string name, int row, int column)
	{
		PieceMoveScript piece = Piece (name);
		// The piece's two coordinate pairs, its position, the square's pieceOnSquare and the
		// square's pathable owner number must all agree.
		Assert.Equal ((row, column, row, column), (piece.row, piece.column, piece.currentY, piece.currentX));
		Assert.Equal (Square (row, column).transform.position, piece.transform.position);
		Assert.Same (piece.transform, Square (row, column).pieceOnSquare);
		Assert.Equal (piece.player, Square (row, column).pathable);
	}

	static void AssertEmpty (int row, int column)
	{
		Assert.Null (Square (row, column).pieceOnSquare);
		Assert.Equal (0, Square (row, column).pathable);
	}

	[Fact]
	public void MenuButtonsShowTheirHoverSpriteAndOpenTheirScreens ()
	{
		Runner.Open (0);
		Runner.Settle ();
		// "soon" does not parse as a float, so wait falls through to the usage text.
		Assert.StartsWith ("commands:", Runner.Run ("wait soon"));
		Play ("hover Play");
		Assert.Equal ("play hover", GameObject.Find ("Play").GetComponent<SpriteRenderer> ().sprite.name);
		// Hovering another button sends Play OnMouseExit, which puts its plain sprite back.
		Play ("hover Credits");
		Assert.Equal ("play", GameObject.Find ("Play").GetComponent<SpriteRenderer> ().sprite.name);
		foreach (var (button, level) in new[] { ("Credits", 1), ("Back", 0), ("Directions", 3), ("Back", 0), ("Play", 2) }) {
			// LoadLevel only queues the level; Play's Settle runs the frame that loads it before
			// loadedLevel is checked.
			Play ("click " + button);
			Assert.Equal (level, Engine.loadedLevel);
		}
	}

	[Fact]
	public void TheGameOpensWithBothSidesOnTheBoardAndPlayerOneToPlay ()
	{
		Runner.Open (0);
		Play ("click Play");
		foreach (PieceMoveScript piece in Board.script.pieces)
			AssertOn (piece.gameObject.name, piece.player == 1 ? 1 : 8, piece.column);
		Assert.Equal (12, Board.script.pieces.Select (piece => piece.player + piece.pieceType).Distinct ().Count ());
		Assert.Equal (1, Board.script.playerTurn);
		Assert.Equal ("", Buttons ());
	}

	[Fact]
	public void HoveringAndClickingSelectsPlayerOnesPieces ()
	{
		Open (false);
		// With no piece selected, clicking a board square lights nothing and opens no buttons.
		Play ("click Board 4 4");
		Assert.Equal ("", Lit ("Movement Grid") + Lit ("Attack Grid") + Buttons ());
		Play ("hover Pawn 1");
		Assert.Equal (Square (1, 7).transform.position, Gui.selectSquare.position);
		// The King gets Heal in Attack's place, and the select square is parked off the board at
		// (0, -6).
		Play ("click King 1");
		Assert.Equal ("Move Heal", Buttons ());
		Assert.Same (Piece ("King 1"), Gui.pieceMove);
		Assert.Equal (new Vector3 (0, -6, 0), Gui.selectSquare.position);
		Play ("click Pawn 1");
		Assert.Equal ("Move Attack", Buttons ());
		Assert.Same (Piece ("Pawn 1"), Gui.pieceMove);
		Assert.Same (Piece ("Pawn 1"), Board.script.selectedPiece);
	}

	[Fact]
	public void MovingGlidesThePieceToALitSquareAndTheBoardRecordsIt ()
	{
		Open (false);
		Play ("click Rook 1", "click Move");
		// Rook 1 starts on 1 2: 11 to its left, and 22 to 72 up its column.
		Assert.Equal ("11 22 32 42 52 62 72", Lit ("Movement Grid"));
		Play ("click Board 5 2");
		AssertOn ("Rook 1", 5, 2);
		AssertEmpty (1, 2);
		Assert.Equal ("", Lit ("Movement Grid"));
	}

	[Theory]
	[InlineData ("Rook 1", "24 34 41 42 43 45 46 47 48 54 64 74")]
	[InlineData ("Bishop 1", "11 22 26 33 35 53 55 62 66 71 77 88")]
	[InlineData ("Queen 1", "11 22 24 26 33 34 35 41 42 43 45 46 47 48 53 54 55 62 64 66 71 74 77 88")]
	[InlineData ("King 1", "33 34 35 43 45 53 54 55")]
	[InlineData ("Pawn 1", "33 34 35 43 45 53 54 55")]
	[InlineData ("Knight 1", "23 25 32 36 52 56 63 65")]
	public void MoveLightsWhatEachTypeMayReachUntilBlocked (string piece, string lit)
	{
		// From 4 4 the Rook's lines stop short of rows 1 and 8, the Queen lights the Rook's and
		// Bishop's squares together, and King and Pawn both reach the eight neighbours.
		Open (false, (piece, 4, 4));
		Play ("click " + piece, "click Move");
		Assert.Equal (lit, Lit ("Movement Grid"));
	}

	[Fact]
	public void ATurnIsAMoveThenAnActionAndAnUnlitSquareBringsTheGuiBack ()
	{
		Open (false);
		Play ("click Rook 1", "click Move", "click Board 4 4");
		Assert.Equal ("", Lit ("Movement Grid"));
		Assert.Equal ("Move Attack", Buttons ());
		Assert.Equal (1, Board.script.playerTurn);
		// Move was already used this turn, so a second click lights nothing.
		Play ("click Move");
		Assert.Equal ("", Lit ("Movement Grid"));
		Open (false);
		// Once Attack is clicked, Move is refused; the attack grid, unlike movement, includes 82.
		Play ("click Rook 1", "click Attack", "click Move");
		Assert.Equal ("", Lit ("Movement Grid"));
		Assert.Equal ("11 22 32 42 52 62 72 82", Lit ("Attack Grid"));
	}

	static void Attack (string piece, int row, int column)
	{
		Play ("click " + piece, "click Attack", "click Board " + row + " " + column);
		// RecallGUI hands the turn to player 2; with the AI object inactive, it is still 2 when
		// checked.
		Assert.Equal (2, Board.script.playerTurn);
		Assert.Equal ("", Buttons () + Lit ("Attack Grid"));
	}

	[Fact]
	public void TheRooksArrowHitsTheFirstEnemyInItsPath ()
	{
		Open (false, ("Rook 1", 4, 4), ("Pawn 2", 6, 4), ("Knight 2", 7, 4));
		// The arrow flies up column 4 and stops at the first enemy, Pawn 2 on 6 4: 100 minus 5 is
		// 95, and the Knight behind it keeps 100.
		Attack ("Rook 1", 7, 4);
		Assert.Equal ((95, 100), (Combat ("Pawn 2").HP, Combat ("Knight 2").HP));
		Assert.DoesNotContain (Engine.objects, o => o.GetComponent<ArrowMove> () != null && o.activeSelf);
	}

	[Fact]
	public void TheBishopsFireBurnsEachPieceOnTheDiagonal ()
	{
		Open (false, ("Bishop 1", 4, 4), ("Pawn 2", 6, 6), ("Knight 2", 7, 7));
		// Each enemy on the diagonal is marked to burn once for 4, taking it from 100 to 96, and
		// the flag is cleared after.
		Attack ("Bishop 1", 7, 7);
		Assert.Equal ((96, 96, false), (Combat ("Pawn 2").HP, Combat ("Knight 2").HP, Combat ("Pawn 2").DOT));
	}

	[Fact]
	public void TheKnightJumpsOntoTheEnemyWhichDies ()
	{
		Open (false, ("Knight 1", 4, 4), ("Pawn 2", 6, 5));
		// The Knight lands on 6 5; after its glide the board records it there and 4 4 is left
		// empty.
		Attack ("Knight 1", 6, 5);
		Assert.False (Piece ("Pawn 2").gameObject.activeSelf);
		AssertOn ("Knight 1", 6, 5);
		AssertEmpty (4, 4);
	}

	[Fact]
	public void ThePawnsSwordTakesFifteen ()
	{
		Open (false, ("Pawn 1", 4, 4), ("Pawn 2", 5, 4));
		Attack ("Pawn 1", 5, 4);
		Assert.Equal (85, Combat ("Pawn 2").HP);
	}

	[Fact]
	public void TheQueensIceHitsTheTargetAndEachEnemyBesideIt ()
	{
		Open (false, ("Queen 1", 4, 4), ("Pawn 2", 6, 4), ("Knight 2", 6, 5), ("Bishop 2", 7, 4));
		// Hovering a board square during the Queen's attack puts her cursor over it; after the
		// attack it is parked at (0, -6).
		Play ("click Queen 1", "click Attack", "hover Board 6 4");
		Transform cursor = GameObject.Find ("Queen Cursor").transform;
		Assert.Equal (Square (6, 4).transform.position, cursor.position);
		Attack ("Queen 1", 6, 4);
		// The target on 6 4 and the enemies on 6 5 and 7 4 beside it each take 10; Rook 2, not
		// beside it, keeps 100.
		Assert.Equal (new[] { 90, 90, 90, 100 }, new[] { "Pawn 2", "Knight 2", "Bishop 2", "Rook 2" }.Select (p => Combat (p).HP));
		Assert.Equal (new Vector3 (0, -6, 0), cursor.position);
	}

	[Fact]
	public void TheKingHealsAnAllyBesideItAndTheTurnEnds ()
	{
		Open (false, ("King 1", 4, 4), ("Pawn 1", 5, 4), ("Pawn 2", 3, 4));
		Combat ("Pawn 1").HP = 50;
		Play ("click King 1", "click Heal");
		// The eight squares around 4 4 except 34, where an enemy stands.
		Assert.Equal ("33 35 43 45 53 54 55", Lit ("Heal Grid"));
		Play ("click Pawn 1");
		// 50 plus a quarter of 100 gives 75; below, 90 plus 25 is capped at 100.
		Assert.Equal ((75, 2, ""), (Combat ("Pawn 1").HP, Board.script.playerTurn, Lit ("Heal Grid")));
		Combat ("Pawn 1").HP = 90;
		Combat ("Pawn 1").Heal ();
		Assert.Equal (100, Combat ("Pawn 1").HP);
	}

	[Fact]
	public void APieceBroughtToZeroLeavesTheBoard ()
	{
		Open (false, ("Pawn 1", 4, 4), ("Pawn 2", 5, 4));
		Combat ("Pawn 2").HP = 10;
		// 10 minus the sword's 15 clamps to 0, so Death deactivates the pawn and clears its
		// square.
		Attack ("Pawn 1", 5, 4);
		Assert.Equal (0, Combat ("Pawn 2").HP);
		Assert.False (Piece ("Pawn 2").gameObject.activeSelf);
		AssertEmpty (5, 4);
	}

	[Fact]
	public void EachHealthBarsWidthFollowsItsPiecesHp ()
	{
		Open (false);
		// Each pawn is hit twice for 15, ending at 70 of 100 HP, and its bar is checked at 1.4
		// wide.
		foreach (string piece in new[] { "Pawn 1", "Pawn 2", "Pawn 1", "Pawn 2" }) {
			Combat (piece).Damage (15);
			Runner.Settle ();
		}
		// the bar's edge next to the board stays where it was
		Transform left = GameObject.Find ("Pawn 1 HP").transform, right = GameObject.Find ("Pawn 2 HP").transform;
		Assert.Equal (1.4f, left.localScale.x, 4);
		// min.x plus the width is the bar's right edge, held at -5.5; the right bar's left edge is
		// held at 5.5.
		Assert.Equal (-5.5f, left.GetComponent<SpriteRenderer> ().bounds.min.x + left.localScale.x, 4);
		Assert.Equal (1.4f, right.localScale.x, 4);
		Assert.Equal (5.5f, right.GetComponent<SpriteRenderer> ().bounds.min.x, 4);
	}

	[Fact]
	public void EachHitSpawnsANumberThatDriftsUpward ()
	{
		Open (false);
		Combat ("Rook 1").Damage (5);
		Transform number = Engine.objects.First (o => o.activeSelf && o.GetComponent<NumberScript> () != null).transform;
		float start = number.position.y;
		Assert.True (start > Piece ("Rook 1").transform.position.y);
		// Ten frames of 0.02 s are a fifth of the number's one-second life; Settle then runs until
		// the delayed Destroy fires.
		for (int frame = 0; frame < 10; frame++)
			Engine.Frame ();
		Assert.True (number.position.y > start);
		Runner.Settle ();
		Assert.DoesNotContain (number.gameObject, Engine.objects);
	}

	[Fact]
	public void TheComputerMovesAndTakesAPieceItsPawnCanKillThenPlayerOnePlays ()
	{
		Open (true, ("Rook 1", 4, 4), ("Pawn 2", 5, 5));
		Combat ("Rook 1").HP = 10;
		// Player 1 spends the turn on an attack; the computer then brings Pawn 2 to 4 5 and the
		// Rook at 10 HP dies, the turn returning to player 1 with no active Node left.
		Play ("click Pawn 1", "click Attack", "click Board 4 8");
		Assert.False (Piece ("Rook 1").gameObject.activeSelf);
		AssertEmpty (4, 4);
		AssertOn ("Pawn 2", 4, 5);
		Assert.Equal (1, Board.script.playerTurn);
		Assert.DoesNotContain (Engine.objects, o => o.activeSelf && o.GetComponent<Node> () != null);
	}

	[Fact]
	public void TheQueensScoreCountsTheEnemiesHerIceHitsAndThoseItKills ()
	{
		Open (false, ("Queen 2", 4, 4), ("Pawn 1", 5, 4), ("Knight 1", 6, 4), ("Bishop 1", 5, 5));
		Combat ("Bishop 1").HP = 10;
		// state[row, column, 0] holds the owner and [row, column, 1] the type, sized 10 so rows
		// and columns 1 to 8 fit; only the Queen's type is filled in.
		string[,,] state = new string[10, 10, 2];
		state [4, 4, 0] = "2";
		state [4, 4, 1] = "Queen";
		state [5, 4, 0] = state [6, 4, 0] = state [5, 5, 0] = "1";
		Node root = UnityEngine.Object.Instantiate (AIScript.script.nodePrefab, Vector3.zero, Quaternion.identity) as Node;
		root.Initialize ("", null, Vector2.zero, Vector2.zero, -1, state);
		root.QueenAttack (state, 4, 4);
		// her damage, the Bishop she kills beside the Pawn, the three she hits
		Assert.Equal (10 + 23 + 3, root.children.Cast<Node> ().First (child => child.attackCoord == new Vector2 (5, 4)).evalScore);
	}
}
