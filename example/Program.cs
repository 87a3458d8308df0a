// The host's part that Unity plays for the game: builds the scene (Game), then reads a command a line
// from standard input and runs the frames. See README.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Engine.Reset("playerprefs.txt");
        var game = new Game();
        Console.WriteLine("commands: tap NAME, drag TOOL TARGET [N], key Escape, wait SECONDS, show NAME, quit");
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null) game.Run(line);
    }
}
