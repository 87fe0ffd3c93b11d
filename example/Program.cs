// Plays the game from standard input: one press, world change or wait a line (see Host).
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        var host = new Host("savegame.txt");
        host.Frames();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                host.Line(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
        }
    }
}
