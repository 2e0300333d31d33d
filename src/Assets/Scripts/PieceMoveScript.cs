/*
 * Drives one board piece: a click selects it, the GUI opens at its square, and its movement,
 * attack or heal squares are shown or hidden by switching renderers on shared overlay grids. Start
 * fetches the grids, board and GUI by object name, so it must run before any click or call.
 * PieceSort is the dispatcher: it picks a pattern method from the piece type, and Reset calls it
 * for both "move" and "attack". Attack then carries out the chosen action for the piece type with
 * projectiles, effects and CombatMechanics calls, clears the overlays and releases the selection.
 * Every pattern method also writes the piece's coordinates into boardScript.squareBufferStart.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PieceMoveScript : MonoBehaviour
{

	// Pathfinding 
	Board boardScript;
	/// <summary>
	/// Cached square reference; no method here assigns or reads it.
	/// </summary>
	SquareScript square;
	Movement moveScript;
	public GUIScript guiScript;
	/// <summary>
	/// Overlay and board arrays are indexed [row, column], and the loops here only touch indices 1
	/// to 8; a cell is shown or hidden by enabling its renderer.
	/// </summary>
	GameObject[,] movement;
	GameObject[,] attack;
	public GameObject[,] board;
	GameObject[,] heal;
	/// <summary>
	/// Parked at (0, -6) when a queen attack finishes.
	/// </summary>
	public Transform queenCursor;
	
	// check
	public int row;
	public int column;
	/// <summary>
	/// Set only when KingHeal is called with true, so a later clearing call compares against the
	/// side chosen when the squares were lit.
	/// </summary>
	int opponent;
	/// <summary>
	/// Cleared by Reset.
	/// </summary>
	public bool clicked;
	public bool move;


	// Pieces identification
	public string pieceType;
	/// <summary>
	/// The GUI opens only for player 1; KingHeal treats every other value as the side whose
	/// opponent is 1.
	/// </summary>
	public int player;
	/// <summary>
	/// currentY is the first array index and currentX the second, matching the [row, column] layout
	/// of the grids.
	/// </summary>
	public int currentX;
	public int currentY;

	// Projectiles
	public Transform arrowInstance;
	/// <summary>
	/// Sword and ice effects are spawned but not stored here; only the arrow instance is kept.
	/// </summary>
	public Transform swordInstance;
	public Transform iceInstance;
	/// <summary>
	/// Raw offset from this piece to the target, handed to the arrow.
	/// </summary>
	public Vector3 targetDirection;

	// Pieces
	public Transform pieceOnSquare;

	// Effects
	public Transform arrow;
	/// <summary>
	/// Prefabs cloned by Attack and the bishop coroutines.
	/// </summary>
	public Transform fire;
	public Transform sword;
	public Transform ice;

	void Start()
	{
		// Each grid comes from a Board component on a differently named scene object, so overlays
		// and the board itself are separate arrays of the same shape.
		movement = GameObject.Find ("Movement Grid").GetComponent<Board> ().GetBoard ();
		heal = GameObject.Find ("Heal Grid").GetComponent<Board> ().GetBoard ();
		board = GameObject.Find ("Board").GetComponent<Board> ().GetBoard ();
		boardScript = GameObject.Find("Board").GetComponent<Board> ();
		attack = GameObject.Find ("Attack Grid").GetComponent<Board> ().GetBoard ();
		guiScript = GameObject.Find ("GUI").GetComponent<GUIScript> ();
		// Movement component on this same object, used to move the knight and by SetTarget.
		moveScript = GetComponent<Movement> ();
	}

	void Update() 
	{
	}

	void OnMouseDown()
	{

		// open GUI
		if (boardScript.playerTurn == player && !guiScript.pieceIsSelected && player == 1)
		{

			// change attack image on King
			if (pieceType == "King")
			{
				// The king's attack button is swapped for a heal one before the GUI opens at the
				// king's square.
				guiScript.ChangeHeal();
			}

			// Open GUI
			guiScript.Position(board[currentY, currentX].transform.position);
			// Setting this flag stops hover highlighting and stops this block from running again
			// until the GUI clears it.
			guiScript.pieceIsSelected = true;
			guiScript.ResetSelectSquare();


			// The GUI keeps this piece so its buttons act on it.
			guiScript.pieceMove = this;


		}

		// select pieces movement
		if (boardScript.playerTurn == player && !guiScript.attack.clicked && !guiScript.move.clicked && !guiScript.heal.clicked && !heal[row, column].renderer.enabled) {

			// Non-king pieces get the heal button turned off, while the king gets it swapped in.
			if (pieceType != "King")
			{
				guiScript.OffHeal();
			}
			else if (pieceType == "King")
			{
				guiScript.ChangeHeal();
			}

			print ("switch");
			// Hides every cell from 1 to 8 on all three overlays, so only the newly selected
			// piece's squares can be shown next.
			for (int x = 1; x < 9; x++)
			{
				for (int y = 1; y < 9; y++)
				{
					movement [x, y].renderer.enabled = false;
					attack [x, y].renderer.enabled = false;
					heal [x, y].renderer.enabled = false;
				}
			}
			// Selecting here lets this piece's later PieceSort calls pass the selection check.
			boardScript.selectedPiece = this;
			guiScript.pieceMove = this;

			// Runs only when no GUI action button is pressed and no heal overlay covers this
			// piece's own square.
			RecallGUI ();

		}

		// heal an ally

		if (heal[row, column].renderer.enabled)
		{
			// A lit heal cell under this piece means the selected king offered it a heal; this
			// branch runs on the healed piece, not on the king.
			boardScript.AttackMode (player, true);
			this.gameObject.GetComponent<CombatMechanics>().Heal();
			// Reset runs on the healed piece: it clears every heal cell, but move and attack cells
			// are cleared only through this piece's own patterns, and only if the board has no
			// selection or has selected this piece.
			Reset(false);
			guiScript.heal.Clicked();
			// Invoke finds the method by its string name, so renaming RecallGUI breaks this
			// delayed call, which fires one second later.
			Invoke ("RecallGUI", 1f);
		}



	}

	/// <summary>
	/// Takes the selection only if no piece holds it, so an existing selection is kept.
	/// </summary>
	public void SelectPiece()
	{
		if (boardScript.selectedPiece == null)
		{
			boardScript.selectedPiece = this;
			boardScript.setSquareBufferStart ();
		}
	}

	/////////////////////////////////
	// Attack Mode

	public void Attack(Vector3 targetPosition, int row, int column)
	{
		// spawn the projectile / instantiate it
		// add force/ direct it.
		// apply damage to the piece / call the combat mechanics.
		// reset the pieces to OFF.
		// Call the Big switch for Attack = OFF.



		boardScript.AttackMode (player, true);
		// A horizontal offset beyond 0.05 takes priority: right gets 180 degrees, left 0;
		// otherwise up gets 270 and anything else 90. For a piece at (2, 3) aiming at (2, 5), x
		// differs by 0, y is larger by 2, so the arrow turns to 270.
		if (pieceType == "Rook")
		{

			arrowInstance = Instantiate(arrow, transform.position, Quaternion.identity) as Transform;
			arrowInstance.GetComponent<ArrowMove>().player = player;

			// the target here determines the rotation of the arrow and the direction that the arrow is going.
			targetDirection = (targetPosition - transform.position);

			//right

			if (targetPosition.x > transform.position.x + 0.05f)
			{
				//this targetpostion is used to determin when the arrow is suppose to stop and where the arrow is aiming.
				arrowInstance.rotation = Quaternion.Euler (0, 0, 180);
			}
			// left
			else if (targetPosition.x < transform.position.x - 0.05f)
			{
				arrowInstance.rotation = Quaternion.Euler (0, 0, 0);
			}
			
			else if (targetPosition.y > transform.position.y + 0.05f)
			{
				arrowInstance.rotation = Quaternion.Euler (0, 0, 270);
			}
			else
			{
				arrowInstance.rotation = Quaternion.Euler (0, 0, 90);
			}
			// The unnormalised offset is passed on; in that example it is (0, 2, 0).
			arrowInstance.GetComponent<ArrowMove>().target = targetDirection;
		}

		// Strict comparisons pick a diagonal quadrant, so a target sharing the piece's x or y
		// starts no fire. The coroutines run after Attack returns, so the overlays are already
		// cleared and the selection released while fire is still spreading.
		if (pieceType == "Bishop")
		{
			if (targetPosition.x > transform.position.x && targetPosition.y > transform.position.y)
			{
				StartCoroutine ("BishopFireTopRight");
			}
			else if (targetPosition.x < transform.position.x && targetPosition.y < transform.position.y)
			{
				StartCoroutine ("BishopFireBottomLeft");
			}
			else if (targetPosition.x < transform.position.x && targetPosition.y > transform.position.y)
			{
				StartCoroutine ("BishopFireTopLeft");
			}
			else if (targetPosition.x > transform.position.x && targetPosition.y < transform.position.y)
			{
				StartCoroutine ("BishopFireBottomRight");
			}
		}

		if (pieceType == "Knight")
		{
			// The occupant is read before the knight moves; if there is one, KnightKill runs half
			// a second later while the move starts at once.
			pieceOnSquare = board[row, column].GetComponent<SquareScript> ().pieceOnSquare;

			// check for kill
			if (pieceOnSquare != null)
			{
				// kill the enemy
				Invoke ("KnightKill", 0.5f);
			} 
			
			// move the KNIGHT
			moveScript.SetTarget (targetPosition, row, column);
		}

		if (pieceType == "Pawn")
		{
			// The sword effect always spawns on the target square, even when it is empty.
			swordInstance = Instantiate(sword, targetPosition, Quaternion.identity) as Transform;

			// check for attack
			pieceOnSquare = board[row, column].GetComponent<SquareScript> ().pieceOnSquare;
			
			if (pieceOnSquare != null)
			{
				// No ownership test is made here; whatever piece stands on the square takes 15
				// damage.
				pieceOnSquare.GetComponent<CombatMechanics>().Damage(15);
			} 

		}

		// The target square and its four orthogonal neighbours each get ice and 10 damage when
		// they hold a piece of another player. Neighbours must stay within 1 to 8: a target at row
		// 8, column 1 also hits (8, 2) and (7, 1) only.
		if (pieceType == "Queen")
		{
		
		// damage opponents on the target square and the squares around it

			pieceOnSquare = board[row,column].GetComponent<SquareScript>().pieceOnSquare;
			if (pieceOnSquare != null && pieceOnSquare.GetComponent<PieceMoveScript>().player != player)
			{
				Instantiate(ice, board[row,column].transform.position, Quaternion.identity);
				// The square is read again after the ice effect spawns, and damage is applied only
				// if a piece is still there.
				pieceOnSquare = board[row,column].GetComponent<SquareScript>().pieceOnSquare;
				if(pieceOnSquare != null)
				{
				pieceOnSquare.GetComponent<CombatMechanics>().Damage(10);
				}
			}
			if (column + 1 < 9)
			{
				pieceOnSquare = board[row, column + 1].GetComponent<SquareScript>().pieceOnSquare;
				if (pieceOnSquare != null && pieceOnSquare.GetComponent<PieceMoveScript>().player != player)
				{
					Instantiate(ice, board[row,column + 1].transform.position, Quaternion.identity);
				pieceOnSquare = board[row,column + 1].GetComponent<SquareScript>().pieceOnSquare;
				if(pieceOnSquare != null){
					pieceOnSquare.GetComponent<CombatMechanics>().Damage(10);
				}
				}
			}

			if (column - 1 > 0)
			{
				pieceOnSquare = board[row, column - 1].GetComponent<SquareScript>().pieceOnSquare;
				if (pieceOnSquare != null && pieceOnSquare.GetComponent<PieceMoveScript>().player != player)
				{
					Instantiate(ice, board[row,column - 1].transform.position, Quaternion.identity);
				pieceOnSquare = board[row,column - 1].GetComponent<SquareScript>().pieceOnSquare;
					if(pieceOnSquare != null)
					{
				pieceOnSquare.GetComponent<CombatMechanics>().Damage(10);
					}

				}
			}

			if (row - 1 > 0)
			{
				pieceOnSquare = board[row - 1, column].GetComponent<SquareScript>().pieceOnSquare;
				if (pieceOnSquare != null && pieceOnSquare.GetComponent<PieceMoveScript>().player != player)
				{
					Instantiate (ice, board[row - 1,column].transform.position, Quaternion.identity);
					pieceOnSquare = board[row - 1,column].GetComponent<SquareScript>().pieceOnSquare;
					if (pieceOnSquare != null)
					{
				pieceOnSquare.GetComponent<CombatMechanics>().Damage(10);
					}
				}
			}

			if (row + 1 < 9)
			{
				pieceOnSquare = board[row + 1, column].GetComponent<SquareScript>().pieceOnSquare;
				if (pieceOnSquare != null && pieceOnSquare.GetComponent<PieceMoveScript>().player != player)
				{
					Instantiate (ice, board[row + 1, column].transform.position, Quaternion.identity);
					pieceOnSquare = board[row + 1,column].GetComponent<SquareScript>().pieceOnSquare;
					if (pieceOnSquare != null)
					{
				pieceOnSquare.GetComponent<CombatMechanics>().Damage(10);
					}
				}
			}
			// Moves the queen's cursor away once the area attack has been applied.
			queenCursor.position = new Vector2 (0, -6);

		}
		
		// Clears this piece's overlays, then releases the board selection so any piece can be
		// chosen next.
		Reset (false);
		boardScript.selectedPiece = null;

		// The static Board.script is checked here, not the cached boardScript; only on player 1's
		// turn is the attack button toggled and the GUI recalled three seconds later.
		if (Board.script.playerTurn == 1)
		{
			guiScript.attack.Clicked ();
			Invoke ("RecallGUI", 3f);
		}

	}

	/// <summary>
	/// Acts on whatever pieceOnSquare holds when the delayed call fires, not on what it held when
	/// Attack scheduled it.
	/// </summary>
	void KnightKill()
	{
		pieceOnSquare.GetComponent<CombatMechanics>().Death();
	}

	IEnumerator BishopFireTopRight()
	{
		// Walks up to seven steps along row+x, column+x, spawning fire and setting DOT on any
		// occupant, then waits half a second, so the effect spreads one square per 0.5 s. The loop
		// stops at the first step whose cell is null or beyond index 8.
		for (int x = 1; x < 8; x++)
		{
			// instantiate
			if (board [currentY + x, currentX + x] != null && currentY + x < 9 && currentX + x < 9)
			{
				Instantiate(fire, board [currentY + x, currentX + x].transform.position, Quaternion.identity);

				// check for piece on the square
				pieceOnSquare = board [currentY + x, currentX + x].GetComponent<SquareScript>().pieceOnSquare;
				if (pieceOnSquare != null)
				{
					// apply the DOT to that piece
					pieceOnSquare.GetComponent<CombatMechanics>().DOT = true;
				}
			}

			// breaks out of the code
			if (board [currentY + x, currentX + x] == null || currentX + x > 8 || currentY + x > 8)
			{
				break;
			}
			yield return new WaitForSeconds(.5f);
		}
	}
	/// <summary>
	/// Same stepping and half-second rhythm, with the row rising and the column falling; the loop
	/// ends once the cell is null, the column drops below 0 or the row passes 8.
	/// </summary>
	IEnumerator BishopFireTopLeft()
	{
		for (int x = 1; x < 8; x++)
		{
			// instantiate
			if (board [currentY + x, currentX - x] != null && currentY + x < 9 && currentX - x > 0)
			{
				Instantiate(fire, board [currentY + x, currentX - x].transform.position, Quaternion.identity);
				
				// check for piece on the square
				pieceOnSquare = board [currentY + x, currentX - x].GetComponent<SquareScript>().pieceOnSquare;
				if (pieceOnSquare != null)
				{
					// apply the DOT to that piece
					pieceOnSquare.GetComponent<CombatMechanics>().DOT = true;
				}
			}
			
			// breaks out of the code
			if (board [currentY + x, currentX - x] == null || currentX - x < 0 || currentY + x > 8)
			{
				break;
			}
			yield return new WaitForSeconds(.5f);
		}
	}
	/// <summary>
	/// Same stepping with both row and column falling; fire and DOT are applied only while both
	/// stay above 0.
	/// </summary>
	IEnumerator BishopFireBottomLeft()
	{
		for (int x = 1; x < 8; x++)
		{
			// instantiate
			if (board [currentY - x, currentX - x] != null && currentY - x > 0 && currentX - x  > 0)
			{
				Instantiate(fire, board [currentY - x, currentX - x].transform.position, Quaternion.identity);
				
				// check for piece on the square
				pieceOnSquare = board [currentY - x, currentX - x].GetComponent<SquareScript>().pieceOnSquare;
				if (pieceOnSquare != null)
				{
					// apply the DOT to that piece
					pieceOnSquare.GetComponent<CombatMechanics>().DOT = true;
				}
			}
			
			// breaks out of the code
			if (board [currentY - x, currentX - x] == null || currentX - x < 0 || currentY - x  < 0)
			{
				break;
			}
			yield return new WaitForSeconds(.5f);
		}
	}
	/// <summary>
	/// Same stepping with the row falling and the column rising; fire is spawned only while the row
	/// is above 0 and the column at most 8.
	/// </summary>
	IEnumerator BishopFireBottomRight()
	{
		for (int x = 1; x < 8; x++)
		{
			// instantiate
			if (board [currentY - x, currentX + x] != null && currentY - x > 0 && currentX + x < 9)
			{
				Instantiate(fire, board [currentY - x, currentX + x].transform.position, Quaternion.identity);
				
				// check for piece on the square
				pieceOnSquare = board [currentY - x, currentX +  x].GetComponent<SquareScript>().pieceOnSquare;
				if (pieceOnSquare != null)
				{
					// apply the DOT to that piece
					pieceOnSquare.GetComponent<CombatMechanics>().DOT = true;
				}
			}
			
			// breaks out of the code
			if (board [currentY - x, currentX + x] == null || currentX + x > 8 || currentY - x < 0)
			{
				break;
			}
			yield return new WaitForSeconds(.5f);
		}
	}






	/// <summary>
	/// Invoke can only call methods of this component by name, so this wrapper is what the delayed
	/// calls reach.
	/// </summary>
	public void RecallGUI()
	{
		guiScript.RecallGUI ();
	}

	/// <summary>
	/// Hover highlighting runs only on this piece's side's turn and only while the GUI has no
	/// selected piece; OnMouseExit undoes it under the same condition.
	/// </summary>
	void OnMouseEnter ()
	{
		if (boardScript.playerTurn == player && !guiScript.pieceIsSelected)
		{
			guiScript.SelectSquarePosition (board[currentY, currentX].transform.position);
		}
	}

	void OnMouseExit()
	{
		if (boardScript.playerTurn == player && !guiScript.pieceIsSelected)
		{
			guiScript.ResetSelectSquare();
		}
	}




	///////////////////////
	// Reset
	// This resets the Moveable squares to Off of the selected piece.
	public void Reset(bool OnOff)
	{

		// With true this lights both the movement and the attack patterns of the piece; with false
		// it hides them.
		PieceSort (pieceType, "move", OnOff);
		PieceSort (pieceType, "attack", OnOff);

		// The heal overlay is hidden for all cells 1 to 8 after both passes, whatever OnOff is.
		for (int x = 1; x < 9; x++)
		{
			for (int y = 1; y < 9; y++)
			{
				heal[x, y].renderer.enabled = false;		
			}
		}
		clicked = false;
	}

	///////////////////////////
	// PieceSort
	// Big Switch case for each piece determined by the selected piece.
	// calls another function that gets the OnOff of the Movement Grid
	public void PieceSort(string piece, string moveAttack, bool OnOff)
	{
		// Both switches read getPieceType(), so the piece argument has no effect on which pattern
		// runs. A piece other than the board's selected one changes no grid.
		if (moveAttack == "move")
		{
			// determines which piece is selected to see which moveset is going to be used.

			if (boardScript.selectedPiece == null || boardScript.selectedPiece == this)
			{
				switch (getPieceType ())
				{
				case "Rook":
					RookMove (OnOff);
					break;
				case "Bishop":
					BishopMove (OnOff);
					break;
				case "Queen":
					QueenMove(OnOff);
					break;
				case "King":
					KingMove(OnOff);
					break;
				case "Pawn":
					// Pawns use the king's one-square pattern for movement.
					KingMove(OnOff);
					break;
				case "Knight":
					KnightMove(OnOff);
					break;
				} 
			}
		}

		if (moveAttack == "attack")
		{

			if (boardScript.selectedPiece == null || boardScript.selectedPiece == this)
			{
				// a - 24 Bug that allows multiple attacking images for each opponent
				if (OnOff == true)
				{
					// When lighting attack squares, AttackMode(player, false) runs first, before
					// any cells are switched on.
					boardScript.AttackMode (player, false);
				}

				switch (getPieceType ())
				{
				case "Rook":
					RookAttack (OnOff);
					break;
				case "Bishop":
					BishopAttack (OnOff);
					break;
				case "Queen":
					QueenAttack (OnOff);
					break;
				case "King":
					// The king's attack slot lights the heal grid instead of the attack grid.
					KingHeal (OnOff);
					break;
				case "Pawn":
					PawnAttack (OnOff);
					break;
				case "Knight":
					KnightAttack (OnOff);
					break;
				} 
			}
		}
	}


	/// <summary>
	///  Movement Pieces.
	/// </summary>
	/// 
	/// 
	/// 
	// square pathable is whats being changed. if the pathable is 0 then its moveable for both players

	///////////////////////////////////////////////////
	// Rook Movement
	void RookMove(bool OnOff)
	{
		// Each pattern method records this piece's coordinates in squareBufferStart before
		// touching the grid.
		boardScript.squareBufferStart [0] = currentY;
		boardScript.squareBufferStart [1] = currentX;

		// Four rays each stop at the first square whose pathable is not 0, and that square stays
		// unlit. For currentY 3 the upward ray covers rows 4 to 8 and the downward one rows 2 and
		// 1.
		for (int x = 1; x < 9 - currentY; x++)
		{
			if (board [currentY + x, currentX].GetComponent<SquareScript> ().pathable == 0) 
			{
				movement [currentY + x, currentX].renderer.enabled = OnOff;
				
			} else {
				break;
			}
		}
		// Runs while x < currentY, so the last row reached is 1.
		for (int x = 1; x < currentY; x++)
		{
			if (board [currentY - x, currentX].GetComponent<SquareScript> ().pathable == 0) 
			{
				movement [currentY - x, currentX].renderer.enabled = OnOff;
			} else
			{
				break;
			}
		}
		// Rightward ray to column 8, then leftward ray to column 1, with the same stopping rule.
		for (int x = 1; x < 9 - currentX; x++)
		{
			if (board [currentY, currentX + x].GetComponent<SquareScript> ().pathable == 0) 
			{
				movement [currentY, currentX + x].renderer.enabled = OnOff;
			} else {
				break;
			}
		}
		for (int x = 1; x < currentX; x++)
		{
			if (board [currentY, currentX - x].GetComponent<SquareScript> ().pathable == 0) 
			{
				movement [currentY, currentX - x].renderer.enabled = OnOff;
			} else 
			{
				break;
			}
		}
	

		
	}
	///////////////////////////////////////////////////
	// Bishops Movement
	void BishopMove(bool OnOff)
	
	{
		boardScript.squareBufferStart [0] = currentY;
		boardScript.squareBufferStart[1] = currentX;

		// The bound 9 - (9 - currentX) equals currentX, so this up-left ray reaches column 1: for
		// currentX 4 it tries columns 3, 2 and 1. A row past 8 skips that step without breaking.
		for (int x = 1; x < 9 - (9-currentX); x++)
		{
			if(currentY + x < 9 && currentX + x > 0)
			{
				if (board[currentY + x, currentX - x].GetComponent<SquareScript>().pathable == 0)
				{
					movement [currentY + x, currentX - x].renderer.enabled = OnOff;
				} 
				else
				{
					break;
				}
			}
		}

		// Up-right ray, up to 8 - currentX steps; a blocked square ends it.
		for (int x = 1; x < 9 - (currentX); x++)
		{
			if(currentY + x < 9 && currentX + x > 0)
			{
				if (board[currentY + x, currentX + x].GetComponent<SquareScript>().pathable == 0)
				{
					movement [currentY + x, currentX + x].renderer.enabled = OnOff;
				} 
				else
				{
					break;
				}
			}
		}
		
		// Bound equals currentY. Without braces the else pairs with the inner if, so only a
		// blocked square breaks; a failed range check just skips that step.
		for (int x = 1; x < 9 - (9 - currentY); x++)
		{
			if (currentX - x > 0 && currentY - x > 0)
			if (board[currentY - x , currentX - x].GetComponent<SquareScript>().pathable == 0)
			{
				movement [currentY - x, currentX - x].renderer.enabled = OnOff;
			}
			else
			{
				break;
			}
		}
		// Down-right ray: the range check and the dangling else work as in the down-left ray.
		for (int x = 1; x < 9 - (currentX); x++)
		{
			if (currentY - x > 0 && currentX + x < 9)
			if (board[currentY - x, currentX + x].GetComponent<SquareScript>().pathable == 0)
			{
				movement [currentY - x, currentX + x].renderer.enabled = OnOff;
			} 
			else
			{
				break;
			}
		}
	}
	///////////////////////////////////////////////////
	// Queens Movement
	void QueenMove(bool OnOff)
	{
		// The queen's movement is the union of the rook's straight rays and the bishop's diagonal
		// rays.
		boardScript.squareBufferStart [0] = currentY;
		boardScript.squareBufferStart [1] = currentX;
		
		RookMove (OnOff);
		BishopMove (OnOff);

		
		
	}
	///////////////////////////////////////////////////
	// Kings Movement
	void KingMove(bool OnOff)
	{
		
		// The eight neighbours of [row, column] are lit when pathable is 0; the only edge guard is
		// the null test on each board cell.
		boardScript.squareBufferStart [0] = currentY;
		boardScript.squareBufferStart [1] = currentX;
		
		
		
		// up right
		if (board [row + 1, column + 1] != null)
		{
			if (board [row+1, column+1].GetComponent<SquareScript>().pathable == 0)
			{
				movement [row+1, column+1].renderer.enabled = OnOff;
			}
		}
		// up up
		
		if (board [row + 1, column] != null)
		{
			if (board [row+1, column].GetComponent<SquareScript>().pathable == 0)
			{
				movement [row+1, column].renderer.enabled = OnOff;
			}
		}

		// up left
		
		if (board [row + 1, column - 1] != null)
		{
			if (board [row+1, column-1].GetComponent<SquareScript>().pathable == 0)
			{
				movement [row+1, column-1].renderer.enabled = OnOff;
			}
		}
		
		// left
		
		if (board [row, column + 1] != null)
		{
			if (board [row, column+1].GetComponent<SquareScript>().pathable == 0)
			{
				movement [row, column+1].renderer.enabled = OnOff;
			}
		}
		// right
		
		if (board [row, column - 1] != null)
		{
			if (board [row, column-1].GetComponent<SquareScript>().pathable == 0)
			{
				movement [row, column-1].renderer.enabled = OnOff;
			}
		}
		
		// bottom right
		
		if (board [row - 1, column + 1] != null)
		{
			if (board [row-1, column+1].GetComponent<SquareScript>().pathable == 0)
			{
				movement [row-1, column+1].renderer.enabled = OnOff;
			}
		}
		
		// bottom bottom
		
		if (board [row - 1, column] != null)
		{
			if (board [row-1, column].GetComponent<SquareScript>().pathable == 0)
			{
				movement [row-1, column].renderer.enabled = OnOff;
			}
		}
		
		// bottom left
		
		if (board [row - 1, column - 1] != null)
		{
			if (board [row-1, column - 1].GetComponent<SquareScript>().pathable == 0)
			{
				movement [row-1, column - 1].renderer.enabled = OnOff;
			}
		}
	}
	///////////////////////////////////////////////////
	// Knights Movement
	void KnightMove(bool OnOff)
	{
		// Eight L-shaped jumps, each bounds-checked to 1 to 8 before indexing; nothing between the
		// knight and its landing square is checked.
		boardScript.squareBufferStart [0] = currentY;
		boardScript.squareBufferStart [1] = currentX;
		
		// right
		if ((currentY + 2 < 9) && (currentX + 1 < 9))
		{
			if (board [currentY+2, currentX+1].GetComponent<SquareScript>().pathable == 0)
			{
				movement [currentY+2, currentX+1].renderer.enabled = OnOff;
			}
		}
		
		// left
		if ((currentY + 2 < 9) && (currentX - 1 > 0))
		{
			if (board [currentY+2, currentX-1].GetComponent<SquareScript>().pathable == 0)
			{
				movement [currentY+2, currentX-1].renderer.enabled = OnOff;
			}
		}
		
		// bottom
		if(currentY + 1 < 9 && currentX + 2 < 9)
		{
			if (board [currentY+1, currentX+2].GetComponent<SquareScript>().pathable == 0)
			{
				movement [currentY+1, currentX+2].renderer.enabled = OnOff;
			}
		}
		
		// top
		if(currentY - 1 > 0 && currentX + 2 < 9)
		{
			if (board [currentY-1, currentX+2].GetComponent<SquareScript>().pathable == 0)
			{
				movement [currentY-1, currentX+2].renderer.enabled = OnOff;
			}
		}
		
		//left left top
		if(currentY - 2 > 0 && currentX + 1 < 9)
		{
			if (board [currentY-2, currentX+1].GetComponent<SquareScript>().pathable == 0)
			{
				movement [currentY-2, currentX+1].renderer.enabled = OnOff;
			}
		}
		
		//right right top
		if(currentY - 2 > 0 && currentX - 1 > 0)
		{
			if (board [currentY-2, currentX-1].GetComponent<SquareScript>().pathable == 0)
			{
				movement [currentY-2, currentX-1].renderer.enabled = OnOff;
			}
		}
		
		//left left bottom
		if(currentY - 1 > 0 && currentX - 2 > 0)
		{
			if (board [currentY-1, currentX-2].GetComponent<SquareScript>().pathable == 0)
			{
				movement [currentY-1, currentX-2].renderer.enabled = OnOff;
			}
		}
		
		//right right bottom
		if(currentY + 1 < 9 && currentX - 2 > 0)
		{
			if (board [currentY+1, currentX-2].GetComponent<SquareScript>().pathable == 0)
			{
				movement [currentY+1, currentX-2].renderer.enabled = OnOff;
			}
		}
	}




	/// <summary>
	/// Attack Pieces
	/// </summary>
	/// 
	/// 
	/// 
	///////////////////////////////////////////////////
	///////////////////////////////////////////////////
	// Rooks Attack
	// This function checks in a straight line from the rook 
	// checking a neighbor square by square if the pathable integer
	//  is different from the owner integer. if so, set attack grid
	// to the OnOff variable.
	void RookAttack(bool OnOff)
	{
		// Unlike movement, the rook's attack rays go on through empty and enemy squares and stop
		// only before a square whose pathable equals player. For player 1 with rows above holding
		// pathable 0, 2, 1, rows 3 and 4 light and the ray stops at row 5.
		boardScript.squareBufferStart [0] = currentY;
		boardScript.squareBufferStart [1] = currentX;
		// looking into the path pathable which is set to each cell (pathable == player @ start)
		// but when placing the pieces this player number is set in the Board class under SetPieces
		// this player number is equal to the pieces player.
		
		for (int x = 1; x < 9 - currentY; x++)
		{
			// Upward ray; the three that follow go down, right and left with the same rule.
			if (board [currentY + x, currentX].GetComponent<SquareScript> ().pathable != (player)) 
			{
				attack [currentY + x, currentX].renderer.enabled = OnOff;
			} else 
			{
				break;
			}
		}
		for (int x = 1; x < currentY; x++)
		{
			if (board [currentY - x, currentX].GetComponent<SquareScript> ().pathable != (player)) 
			{
				attack [currentY - x, currentX].renderer.enabled = OnOff;
			} else
			{
				break;
			}
		}
		for (int x = 1; x < 9 - currentX; x++)
		{
			if (board [currentY, currentX + x].GetComponent<SquareScript> ().pathable != (player)) 
			{
				attack [currentY, currentX + x].renderer.enabled = OnOff;
			} else 
			{
				break;
			}
		}
		for (int x = 1; x < currentX; x++)
		{
			if (board [currentY, currentX - x].GetComponent<SquareScript> ().pathable != (player)) 
			{
				attack [currentY, currentX - x].renderer.enabled = OnOff;
			} else 
			{
				break;
			}
		}
	}

	///////////////////////////////////////////////////
	// Bishops Attack
	void BishopAttack(bool OnOff)
	{
		// Same diagonal bounds and skipping as BishopMove, with the test changed to pathable !=
		// player.
		boardScript.squareBufferStart [0] = currentY;
		boardScript.squareBufferStart [1] = currentX;

		
		// Up-left ray; the bound equals currentX.
		for (int x = 1; x < 9 - (9-currentX); x++)
		{
			if(currentY + x < 9 && currentX + x > 0)
			{
				if (board[currentY + x, currentX - x].GetComponent<SquareScript>().pathable != (player))
				{
					attack [currentY + x, currentX - x].renderer.enabled = OnOff;
				} 
				else
				{
					break;
				}
			}
		}
		
		for (int x = 1; x < 9 - (currentX); x++)
		{
			if(currentY + x < 9 && currentX + x > 0)
			{
				if (board[currentY + x, currentX + x].GetComponent<SquareScript>().pathable != (player))
				{
					attack [currentY + x, currentX + x].renderer.enabled = OnOff;
				} 
				else
				{
					break;
				}
			}
		}
		
		for (int x = 1; x < 9 - (9 - currentY); x++)
		{
			if (currentX - x > 0 && currentY - x > 0)
				if (board[currentY - x , currentX - x].GetComponent<SquareScript>().pathable != (player))
				{
					attack [currentY - x, currentX - x].renderer.enabled = OnOff;
				}
				else
				{
					break;
				}
		}
		for (int x = 1; x < 9 - (currentX); x++)
		{
			if (currentY - x > 0 && currentX + x < 9)
				if (board[currentY - x, currentX + x].GetComponent<SquareScript>().pathable != (player))
				{
					attack [currentY - x, currentX + x].renderer.enabled = OnOff;
				} 
				else
				{
					break;
				}
		}




		
	}
	///////////////////////////////////////////////////
	// Knight Attack
	void KnightAttack(bool OnOff)
	{
		// Same eight jumps and bounds as KnightMove, lighting any landing square not held by this
		// player.
		boardScript.squareBufferStart [0] = currentY;
		boardScript.squareBufferStart [1] = currentX;


		if ((currentY + 2 < 9) && (currentX + 1 < 9))
		{
			if (board [currentY+2, currentX+1].GetComponent<SquareScript>().pathable != (player))
			{
				attack [currentY+2, currentX+1].renderer.enabled = OnOff;


			}
		}
		
		// left
		if ((currentY + 2 < 9) && (currentX - 1 > 0))
		{
			if (board [currentY+2, currentX-1].GetComponent<SquareScript>().pathable != (player))
			{
				attack [currentY+2, currentX-1].renderer.enabled = OnOff;
			}
		}
		
		// bottom
		if(currentY + 1 < 9 && currentX + 2 < 9)
		{
			if (board [currentY+1, currentX+2].GetComponent<SquareScript>().pathable != (player))
			{
				attack [currentY+1, currentX+2].renderer.enabled = OnOff;
			}
		}
		
		// top
		if(currentY - 1 > 0 && currentX + 2 < 9)
		{
			if (board [currentY-1, currentX+2].GetComponent<SquareScript>().pathable != (player))
			{
				attack [currentY-1, currentX+2].renderer.enabled = OnOff;
			}
		}
		
		//left left top
		if(currentY - 2 > 0 && currentX + 1 < 9)
		{
			if (board [currentY-2, currentX+1].GetComponent<SquareScript>().pathable != (player))
			{
				attack [currentY-2, currentX+1].renderer.enabled = OnOff;
			}
		}
		
		//right right top
		if(currentY - 2 > 0 && currentX - 1 > 0)
		{
			if (board [currentY-2, currentX-1].GetComponent<SquareScript>().pathable != (player))
			{
				attack [currentY-2, currentX-1].renderer.enabled = OnOff;
			}
		}
		
		//left left bottom
		if(currentY - 1 > 0 && currentX - 2 > 0)
		{
			if (board [currentY-1, currentX-2].GetComponent<SquareScript>().pathable != (player))
			{
				attack [currentY-1, currentX-2].renderer.enabled = OnOff;
			}
		}
		
		//right right bottom
		if(currentY + 1 < 9 && currentX - 2 > 0)
		{
			if (board [currentY+1, currentX-2].GetComponent<SquareScript>().pathable != (player))
			{
				attack [currentY+1, currentX-2].renderer.enabled = OnOff;
			}
		}

	}
	///////////////////////////////////////////////////
	// Pawns Attack
	void PawnAttack(bool OnOff)
	{

		
		// The eight neighbours of [row, column] light when pathable differs from player; null
		// board cells are skipped.
		boardScript.squareBufferStart [0] = currentY;
		boardScript.squareBufferStart [1] = currentX;

		
		// up right
		if (board [row + 1, column + 1] != null)
		{
			if (board [row+1, column+1].GetComponent<SquareScript>().pathable != (player))
			{
				attack [row+1, column+1].renderer.enabled = OnOff;
			}
		}
		// up up
		
		if (board [row + 1, column] != null)
		{
			if (board [row+1, column].GetComponent<SquareScript>().pathable != (player))
			{
				attack [row+1, column].renderer.enabled = OnOff;
			}
		}
		
		// up left
		
		if (board [row + 1, column - 1] != null)
		{
			if (board [row+1, column-1].GetComponent<SquareScript>().pathable != (player))
			{
				attack [row+1, column-1].renderer.enabled = OnOff;
			}
		}
		
		// left
		
		if (board [row, column + 1] != null)
		{
			if (board [row, column+1].GetComponent<SquareScript>().pathable != (player))
			{
				attack [row, column+1].renderer.enabled = OnOff;
			}
		}
		// right
		
		if (board [row, column - 1] != null)
		{
			if (board [row, column-1].GetComponent<SquareScript>().pathable != (player))
			{
				attack [row, column-1].renderer.enabled = OnOff;
			}
		}
		
		// bottom right
		
		if (board [row - 1, column + 1] != null)
		{
			if (board [row-1, column+1].GetComponent<SquareScript>().pathable != (player))
			{
				attack [row-1, column+1].renderer.enabled = OnOff;
			}
		}
		
		// bottom bottom
		
		if (board [row - 1, column] != null)
		{
			if (board [row-1, column].GetComponent<SquareScript>().pathable != (player))
			{
				attack [row-1, column].renderer.enabled = OnOff;
			}
		}
		
		// bottom left
		
		if (board [row - 1, column - 1] != null)
		{
			if (board [row-1, column - 1].GetComponent<SquareScript>().pathable != (player))
			{
				attack [row-1, column - 1].renderer.enabled = OnOff;
			}
		}
	}
	///////////////////////////////////////////////////
	// Queens Attack
	void QueenAttack(bool OnOff)
	{

		
		// Lights the eight neighbours plus the four squares two steps away in a straight line,
		// twelve cells at most, each one bounds-checked within 1 to 8.
		boardScript.squareBufferStart [0] = currentY;
		boardScript.squareBufferStart [1] = currentX;
		
		
		// up right
		if (board [row + 1, column + 1] != null && row + 1 < 9 && column + 1 < 9)
		{
			if (board [row+1, column+1].GetComponent<SquareScript>().pathable != (player))
			{
				attack [row+1, column+1].renderer.enabled = OnOff;
			}
		}
		// up
		
		if (board [row + 1, column] != null && row + 1 < 9)
		{
			if (board [row+1, column].GetComponent<SquareScript>().pathable != (player))
			{
				attack [row+1, column].renderer.enabled = OnOff;
			}
		}

		// upup
		if (row + 2 < 9 && board[row + 2, column] != null)
		{
			// The two-away cells check bounds before indexing the board; the one-away cells test
			// null first.
			if (board[row + 2, column].GetComponent<SquareScript>().pathable != player)
			{
				attack[row + 2, column].renderer.enabled = OnOff;
			}
		}
		// downdown
		if (row - 2 > 0 && board[row - 2, column] != null)
		{
			if (board[row - 2, column].GetComponent<SquareScript>().pathable != player)
			{
				attack[row - 2, column].renderer.enabled = OnOff;
			}
		}
		
		// leftleft
		if (column + 2 < 9 && board[row, column + 2] != null)
		{
			if (board[row, column + 2].GetComponent<SquareScript>().pathable != player)
			{
				attack[row, column + 2].renderer.enabled = OnOff;
			}
		}
		// rightright
		if (column - 2 > 0 && board[row, column - 2] != null)
		{
			if (board[row, column - 2].GetComponent<SquareScript>().pathable != player)
			{
				attack[row, column - 2].renderer.enabled = OnOff;
			}
		}

		// upleft
		
		if (board [row + 1, column - 1] != null && row + 1 < 9 && column - 1 > 0)
		{
			if (board [row+1, column-1].GetComponent<SquareScript>().pathable != (player))
			{
				attack [row+1, column-1].renderer.enabled = OnOff;
			}
		}
		
		// left
		
		if (board [row, column + 1] != null && column + 1 < 9)
		{
			if (board [row, column+1].GetComponent<SquareScript>().pathable != (player))
			{
				attack [row, column+1].renderer.enabled = OnOff;
			}
		}
		// right
		
		if (board [row, column - 1] != null && column - 1 > 0)
		{
			if (board [row, column-1].GetComponent<SquareScript>().pathable != (player))
			{
				attack [row, column-1].renderer.enabled = OnOff;
			}
		}
		
		// bottom right
		
		if (board [row - 1, column + 1] != null && row - 1 > 0 && column + 1 < 9)
		{
			if (board [row-1, column+1].GetComponent<SquareScript>().pathable != (player))
			{
				attack [row-1, column+1].renderer.enabled = OnOff;
			}
		}
		
		// bottom
		
		if (board [row - 1, column] != null && row - 1 > 0)
		{
			if (board [row-1, column].GetComponent<SquareScript>().pathable != (player))
			{
				attack [row-1, column].renderer.enabled = OnOff;
			}
		}
		
		// bottom left
		
		if (board [row - 1, column - 1] != null && row - 1 > 0 && column - 1 > 0)
		{
			if (board [row-1, column - 1].GetComponent<SquareScript>().pathable != (player))
			{
				attack [row-1, column - 1].renderer.enabled = OnOff;
			}
		}
	}
	///////////////////////////////////////////////////
	// Kings Heal Mode
	void KingHeal(bool OnOff)
	{

		// Heal cells light on squares not marked with the opponent's number, so own pieces and
		// empty squares around the king are included.
		boardScript.squareBufferStart [0] = currentY;
		boardScript.squareBufferStart [1] = currentX;
		
		// The opponent is recomputed only when lighting; a clearing call reuses the stored value.
		if (OnOff)
		{
			if (player == 1)
			{
				opponent = 2;		
			} else 
			{
				opponent = 1;	
			}
		}



		// up right
		if (board [row + 1, column + 1] != null)
		{
			if (board [row+1, column+1].GetComponent<SquareScript>().pathable != opponent)
			{
				heal [row+1, column+1].renderer.enabled = OnOff;
			}
		}
		// up
		
		if (board [row + 1, column] != null)
		{
			if (board [row+1, column].GetComponent<SquareScript>().pathable != opponent)
			{
				heal [row+1, column].renderer.enabled = OnOff;
			}
		}
		
		// up left
		
		if (board [row + 1, column - 1] != null)
		{
			if (board [row+1, column-1].GetComponent<SquareScript>().pathable != opponent)
			{
				heal [row+1, column-1].renderer.enabled = OnOff;
			}
		}
		
		// left
		
		if (board [row, column + 1] != null)
		{
			if (board [row, column+1].GetComponent<SquareScript>().pathable != opponent)
			{
				heal [row, column+1].renderer.enabled = OnOff;
			}
		}
		// right
		
		if (board [row, column - 1] != null)
		{
			if (board [row, column-1].GetComponent<SquareScript>().pathable != opponent)
			{
				heal [row, column-1].renderer.enabled = OnOff;
			}
		}
		
		// bottom right
		
		if (board [row - 1, column + 1] != null)
		{
			if (board [row-1, column+1].GetComponent<SquareScript>().pathable != opponent)
			{
				heal [row-1, column+1].renderer.enabled = OnOff;
			}
		}
		
		// bottom
		
		if (board [row - 1, column] != null)
		{
			if (board [row-1, column].GetComponent<SquareScript>().pathable != opponent)
			{
				heal [row-1, column].renderer.enabled = OnOff;
			}
		}
		
		// bottom left
		
		if (board [row - 1, column - 1] != null)
		{
			if (board [row-1, column - 1].GetComponent<SquareScript>().pathable != opponent)
			{
				heal [row-1, column - 1].renderer.enabled = OnOff;
			}
		}

	}




	/// <summary>
	/// Forwards to the Movement component on this object.
	/// </summary>
	public void SetTarget(Vector2 newTarget, int row, int column)
	{
		moveScript.SetTarget (newTarget, row, column);
	}

	////////////////////////////////////////////////////////////
	public string getPieceType()
	{
		// Both PieceSort switches get the type through here.
		return pieceType;
	}
	
}
