// Starts the game at the main menu and reads typed commands from standard input:
// click NAME, hover NAME, wait SECONDS.
using System;

Runner.Open (0);
Runner.Settle ();
Console.Write (Runner.Screen ());
string line;
while ((line = Console.ReadLine ()) != null)
	Console.Write (Runner.Run (line));
