// Plays the Unity player's part: starts the game, then reads commands, one a line, until the input
// ends or the game quits.
using UnityEngine;

Game.Start();
string line;
while (!Application.hasQuit && (line = System.Console.ReadLine()) != null)
	Game.Run(line);
