// Does Unity's part at run time: runs frames, hands the player's typed mouse actions to the scripts
// and prints what the screen shows.
using System.Text;
using UnityEngine;

public static class Runner
{
	/// <summary>
	/// The object that last got OnMouseEnter; a hover or click on another object sends it
	/// OnMouseExit first.
	/// </summary>
	static GameObject mouseOver;

	public static void Open (int level)
	{
		Levels.Register ();
		Engine.Load (level);
	}

	// click NAME, hover NAME or wait SECONDS; then frames run until all is still
	public static string Run (string line)
	{
		// At most two words, so names with spaces stay whole: "click Board 4 4" gives "click" and
		// "Board 4 4"; a bare word leaves the name empty.
		string[] words = line.Trim ().Split (' ', 2);
		string name = words.Length > 1 ? words [1] : "";
		switch (words [0]) {
		case "click":
		case "hover":
			GameObject target = GameObject.Find (name);
			if (target == null)
				return "nothing named '" + name + "' on the screen\n";
			if (target != mouseOver) {
				// Load clears Engine.objects, so an object from an earlier level, or one destroyed
				// since, gets no OnMouseExit.
				if (mouseOver != null && Engine.objects.Contains (mouseOver))
					mouseOver.SendMessage ("OnMouseExit");
				mouseOver = target;
				target.SendMessage ("OnMouseEnter");
			}
			if (words [0] == "click")
				target.SendMessage ("OnMouseDown");
			break;
		case "wait":
			if (!float.TryParse (name, out float seconds))
				goto default;
			// Each frame is 0.02 s: "wait 1" runs about 50 frames, and zero or less runs none.
			for (; seconds > 0; seconds -= Engine.deltaTime)
				Engine.Frame ();
			break;
		default:
			return "commands: click NAME, hover NAME, wait SECONDS\n";
		}
		Settle ();
		return Screen ();
	}

	// runs frames until no Invoke or coroutine is pending and nothing moves, a minute of game time at most
	public static void Settle ()
	{
		for (int frame = 0; frame < 3000; frame++) {
			// Reading Busy before and after the frame means at least one frame always runs, and a
			// frame that starts an Invoke or coroutine or loads a queued level is followed by
			// more.
			bool busy = Engine.Busy;
			Engine.Frame ();
			if (!busy && !Engine.Busy)
				return;
		}
	}

	public static string Screen ()
	{
		StringBuilder screen = new StringBuilder ();
		if (Engine.loadedLevel != 2) {
			// Levels 0, 1 and 3 are menus, titled by index (the empty entry is never reached),
			// listing each object with a Buttons component and its sprite's name.
			screen.AppendLine (new[] { "Main menu", "Credits", "", "Directions" } [Engine.loadedLevel]);
			foreach (GameObject button in Engine.objects)
				if (button.GetComponent<Buttons> () != null)
					screen.AppendLine ("  " + button.name + ": " + button.GetComponent<SpriteRenderer> ().sprite.name);
			return screen.ToString ();
		}
		GameObject[,] movement = GameObject.Find ("Movement Grid").GetComponent<Board> ().GetBoard ();
		GameObject[,] attack = GameObject.Find ("Attack Grid").GetComponent<Board> ().GetBoard ();
		GameObject[,] heal = GameObject.Find ("Heal Grid").GetComponent<Board> ().GetBoard ();
		screen.AppendLine ("    1   2   3   4   5   6   7   8    (m move, a attack, h heal: lit squares)");
		// Boards are indexed 1 to 8; row 8 prints first so player 1's row 1 is at the bottom, and
		// each cell is four characters wide to sit under the header.
		for (int row = 8; row > 0; row--) {
			screen.Append (row + " ");
			for (int column = 1; column < 9; column++) {
				Transform piece = Board.script.thisBoard [row, column].GetComponent<SquareScript> ().pieceOnSquare;
				PieceMoveScript pieceMove = piece == null ? null : piece.GetComponent<PieceMoveScript> ();
				// The type's first letter and the player, as "R1"; Knight shows as "N" so it
				// differs from King.
				screen.Append (pieceMove == null ? "  ." : " " + (pieceMove.pieceType == "Knight" ? "N" : pieceMove.pieceType.Substring (0, 1)) + pieceMove.player);
				// One mark per square: movement wins over attack, attack over heal.
				screen.Append (movement [row, column].renderer.enabled ? "m" : attack [row, column].renderer.enabled ? "a" : heal [row, column].renderer.enabled ? "h" : " ");
			}
			screen.AppendLine ();
		}
		foreach (PieceMoveScript piece in Board.script.pieces) {
			CombatMechanics combat = piece.GetComponent<CombatMechanics> ();
			float bar = GameObject.Find (piece.gameObject.name + " HP").transform.localScale.x;
			screen.AppendLine (string.Format ("  {0,-9} HP {1,3}/{2}  bar {3:0.00}", piece.gameObject.name, combat.HP, combat.maxHP, bar));
		}
		GUIScript gui = GameObject.Find ("GUI").GetComponent<GUIScript> ();
		string buttons = "";
		// Active buttons are listed in Move, Attack, Heal order, or "closed" when none is active.
		foreach (ButtonScript button in new[] { gui.move, gui.attack, gui.heal })
			if (button.gameObject.activeSelf)
				buttons += " " + button.gameObject.name;
		screen.AppendLine ("Turn: player " + Board.script.playerTurn + "   GUI:" + (buttons == "" ? " closed" : buttons));
		return screen.ToString ();
	}
}
