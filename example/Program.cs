// The host that plays the Unity player's part: reads one command a line from standard input and
// runs the game's frames, printing a status line after each wait and at the end.
using System;
using UnityEngine;

public static class Program
{
    public static int Main()
    {
        Host.Boot("playerprefs.txt");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            bool going;
            try
            {
                going = Host.Execute(line);
            }
            catch (Exception e)
            {
                // As the Unity player does, an error is logged and the game goes on.
                Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
                going = !Engine.QuitRequested;
            }
            if (!going)
            {
                break;
            }
        }
        // Unity writes the saved settings to disk when the player quits.
        PlayerPrefs.Save();
        Console.WriteLine(Host.Status());
        return 0;
    }
}
