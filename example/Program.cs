// Starts scene 1 (the game) or scene 2 (the tutorial) and plays the commands read from standard
// input, one a line, until the input ends: wait S, touch X Y, move X Y, release, press NAME, show.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        int scene;
        if (args.Length < 1 || !int.TryParse(args[0], out scene) || scene < 1 || scene > 2)
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- SCENE [SEED]   (scene 1 = game, 2 = tutorial)");
            return 2;
        }
        if (args.Length > 1)
        {
            UnityEngine.Random.InitState(int.Parse(args[1]));
        }
        Host host = new Host(scene, Console.Out);
        string line;
        while (!host.ended && (line = Console.ReadLine()) != null)
        {
            host.Run(line);
        }
        return 0;
    }
}
