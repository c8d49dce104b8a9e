// Starts one scene of the game, as Unity would open it, and plays it from typed commands.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length != 1 || !Scenes.Names.Contains(args[0]))
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- SCENE   (SCENE: " + string.Join(", ", Scenes.Names) + ")");
            return 2;
        }
        Console.WriteLine("screen " + Screen.width + " x " + Screen.height);
        // The scene opens at the first command that is not a seed, so a leading "seed N" also
        // decides what the scene does as it wakes.
        bool open = false;
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string command = line.Trim();
            if (!open && command.Length > 0 && !command.StartsWith("#") && !command.StartsWith("seed "))
            {
                Scenes.Start(args[0]);
                open = true;
            }
            Host.Run(line);
        }
        if (!open) Scenes.Start(args[0]);
        return 0;
    }
}
