// The start: does the engine's part. It loads the scene and runs the first frame, in which Main
// starts a new game, then runs one command a line from standard input (see README.md) until the
// input ends or the application quits.
using System;
using UnityEngine;

bool quit = false;
Application.quitting += () => quit = true;
Scene.Load();
Engine.Frame();
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    try
    {
        Commands.Run(line);
    }
    catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
    {
        Console.WriteLine("cannot run \"" + line + "\": " + e.Message);
    }
}
