using System;
using UnityEngine;

// Does the host's part: registers the game's two scenes, builds the menu and plays it from the
// commands typed on standard input.
Game.Register();
Game.Load(0);
Console.WriteLine("Menu loaded. Commands: click, hover, leave, slide, drag, key, wait, show, quit.");
string line;
while (!Engine.HasQuit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    string output = Commands.Run(line);
    if (output != null)
    {
        Console.WriteLine(output);
    }
}
