// The start: does what Unity does for this client and no more. It loads the first scene
// (Assets/Scenes/GameStartScene), runs frames, and reads commands from standard input:
//   click PATH | type PATH TEXT | wait SECONDS | screen | drag X Y SECONDS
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
            case "drag":
                Drag(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                break;
            default:
                throw new ArgumentException("unknown command: " + parts[0]);
        }
    }

    /// <summary>
    /// drag X Y SECONDS: a finger presses the HUD joystick (Btn_Dir), holds it X, Y screen units
    /// from the stick's centre for SECONDS (the role walks that way: screen x is the map's x, y its
    /// z) and lifts.
    /// </summary>
    static void Drag(string[] args)
    {
        if (args.Length < 4)
        {
            throw new ArgumentException("drag X Y SECONDS");
        }
        System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
        float x = float.Parse(args[1], inv), y = float.Parse(args[2], inv), seconds = float.Parse(args[3], inv);
        GameObject stick = UIInputDriver.Find("Btn_MoveTouch/Btn_Dir");
        Vector3 root = stick.transform.parent.localPosition * UnitySingleton<GameApp>.Instance.ScreenScale;
        Vector2 centre = new Vector2(root.x, root.y), held = new Vector2(root.x + x, root.y + y);
        stick.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        EngineDriver.SetTouches(new Touch { position = centre, phase = TouchPhase.Began });
        EngineDriver.RunFrames(1);
        EngineDriver.SetTouches(new Touch { position = held, phase = TouchPhase.Moved });
        EngineDriver.RunSeconds(seconds);
        EngineDriver.SetTouches(new Touch { position = held, phase = TouchPhase.Ended });
        EngineDriver.RunFrames(1);
        EngineDriver.SetTouches();
        stick.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        EngineDriver.RunFrames(2);
    }
}
