// The start of the stand-in Unity player: dotnet run --project player [-- SCENE]
// It starts the game at SCENE (Main, the game's first scene, by default) and reads one command a line.
using System;
using System.IO;

static class Program
{
    static void Main(string[] args)
    {
        string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".cyvarel-the-sprint");
        Player player = new Player(dataPath);
        Console.Write(player.Start(args.Length > 0 ? args[0] : "Main"));
        string line;
        while (!player.Quit && (line = Console.ReadLine()) != null) Console.Write(player.Do(line));
    }
}
