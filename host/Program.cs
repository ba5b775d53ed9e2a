// The start: does what Unity does for this client and no more. It loads the first scene
// (Assets/Scenes/GameStartScene), runs frames, and reads commands from standard input:
//   click PATH | type PATH TEXT | wait SECONDS | screen
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        // Frames are paced a little so that replies of the servers arrive in virtual time.
        EngineDriver.FrameSleepMs = 2;
        EngineDriver.LoadScene("GameStartScene");
        EngineDriver.RunSeconds(1f);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            try
            {
                Run(line);
            }
            catch (ArgumentException e)
            {
                Console.WriteLine("! " + e.Message);
            }
        }
        EngineDriver.Quit();
        return 0;
    }

    static void Run(string line)
    {
        string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        switch (parts[0])
        {
            case "click":
                UIInputDriver.Click(parts[1]);
                EngineDriver.RunFrames(2);
                break;
            case "type":
                UIInputDriver.Type(parts[1], parts.Length > 2 ? parts[2] : string.Empty);
                EngineDriver.RunFrames(1);
                break;
            case "wait":
                EngineDriver.RunSeconds(float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture));
                break;
            case "screen":
                Console.Write(UIInputDriver.Screen());
                break;
            default:
                throw new ArgumentException("unknown command: " + parts[0]);
        }
    }
}
