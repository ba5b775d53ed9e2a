// The start: does what Unity does for this client and no more. It loads the first scene
// (Assets/Scenes/GameStartScene), runs frames, and reads commands from standard input:
//   click PATH | type PATH TEXT | wait SECONDS | screen | drag X Y SECONDS | tap PATH
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        // Frames keep step with the wall clock, as Unity's do: the servers and the client's own clock follow it.
        EngineDriver.WallClock = true;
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
            case "tap":
                Tap(parts[1]);
                break;
            case "drag":
                Drag(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                break;
            default:
                throw new ArgumentException("unknown command: " + parts[0]);
        }
    }

    /// <summary>
    /// tap PATH: a finger on the 3D world at the screen point of the object at PATH (the middle of
    /// its character controller): the press lands on the HUD's UIOther, which hands it to the UI
    /// manager (UIManager.TouchEvent) as a press, its release and a click.
    /// </summary>
    static void Tap(string path)
    {
        GameObject go = UIInputDriver.Find(path);
        CharacterController body = go.GetComponent<CharacterController>();
        Vector2 at = Camera.main.WorldToScreenPoint(body != null ? go.transform.TransformPoint(body.center) : go.transform.position);
        UIInputDriver.Find("UIOther");
        UIManager ui = UnitySingleton<UIManager>.Instance;
        ui.TouchEvent("UIOther", "OnPress", true, at);
        ui.TouchEvent("UIOther", "OnPress", false, at);
        ui.TouchEvent("UIOther", "OnClick", null, at);
        EngineDriver.RunFrames(2);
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
