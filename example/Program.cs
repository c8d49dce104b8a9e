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
        Scenes.Start(args[0]);
        Console.WriteLine("screen " + Screen.width + " x " + Screen.height);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Host.Run(line);
        }
        return 0;
    }
}
