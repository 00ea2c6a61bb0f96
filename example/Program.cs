// The start: builds the game's scenes, opens the one given (default 1) and plays it from typed commands.
using System;
using UnityEngine;

Scenes.Open (args.Length > 0 ? int.Parse (args [0]) : 1);
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null) {
	Scenes.Do (line);
}
if (Engine.QuitRequested) {
	Console.WriteLine ("quit");
}
