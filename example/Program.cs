// The start (the host's part): loads the menu, then plays commands from standard input, a line each,
// until quit or the end of input.
using System;
using UnityEngine;

var game = new Game();
game.Start();
string line;
while (!Engine.Quit && (line = Console.ReadLine()) != null) game.Do(line);
if (!Engine.Quit) Application.Quit();
