// The start: does Unity's part for the game. Loads the first scene ("loading", the start menu), then
// runs the commands typed on stdin, or read from the file named as the first argument.
using System;
using System.IO;

static class Program
{
    static int Main(string[] args)
    {
        string save = "save.prefs", script = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--save" && i + 1 < args.Length) save = args[++i];
            else script = args[i];
        }
        Console.WriteLine("scene loading (type help for the commands)");
        Runner runner = new Runner(save);
        TextReader input = script == null ? Console.In : new StreamReader(script);
        string line;
        while (!runner.Quit && (line = input.ReadLine()) != null)
        {
            if (script != null) Console.WriteLine("> " + line);
            runner.Run(line);
        }
        return 0;
    }
}
