using System;
using System.IO;
using System.Reflection;
using ServerStandIn;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// One run of the client from its first scene, as the host starts it, with the server stand-in
    /// in this process (or none). The engine is static, so runs go one after another.
    /// </summary>
    public sealed class ClientRun : IDisposable
    {
        public const string Panel = "UIRoot/Camera/Anchor/Panel/LoginPanel";

        public readonly GameServerStandIn Server;

        public ClientRun(bool withServer = true, string persistentDataPath = null)
        {
            if (withServer)
            {
                Server = new GameServerStandIn();
                Server.Start();
            }
            EngineDriver.Reset();
            EngineDriver.PersistentDataPath = persistentDataPath ?? Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            EngineDriver.FrameSleepMs = 3;
            // What the client loaded from the device (LocalSetting's settings) sits in static
            // fields that outlive a run in this process: each run reads its own device again, as
            // a client just started does.
            foreach (FieldInfo f in typeof(LocalSetting).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
            {
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, null);
            }
            // So do NetManager's static events: a window left open by a run (the mount window's
            // money handler) would be called on its destroyed objects in the next.
            foreach (FieldInfo f in typeof(NetManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
            {
                if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
            }
            EngineDriver.LoadScene("GameStartScene");
        }

        public string Screen() { return UIInputDriver.Screen(); }

        public void Click(string path)
        {
            UIInputDriver.Click(path);
            EngineDriver.RunFrames(2);
        }

        public void Type(string path, string text)
        {
            UIInputDriver.Type(path, text);
            EngineDriver.RunFrames(1);
        }

        public void Wait(float seconds) { EngineDriver.RunSeconds(seconds); }

        /// <summary>What the host's tap does: a finger on the 3D world at the object at PATH, pressed on the HUD's UIOther.</summary>
        public void Tap(string path)
        {
            GameObject go = UIInputDriver.Find(path);
            CharacterController body = go.GetComponent<CharacterController>();
            Vector2 at = Camera.main.WorldToScreenPoint(body != null ? go.transform.TransformPoint(body.center) : go.transform.position);
            UIInputDriver.Find("UIOther");
            UnitySingleton<UIManager>.Instance.TouchEvent("UIOther", "OnPress", true, at);
            UnitySingleton<UIManager>.Instance.TouchEvent("UIOther", "OnPress", false, at);
            UnitySingleton<UIManager>.Instance.TouchEvent("UIOther", "OnClick", null, at);
            EngineDriver.RunFrames(2);
        }

        /// <summary>Runs until the screen shows TEXT; fails with the screen when it doesn't.</summary>
        public string WaitFor(string text, float maxSeconds = 120f)
        {
            if (!EngineDriver.RunUntil(() => Screen().Contains(text), maxSeconds))
                throw new Xunit.Sdk.XunitException("the screen never showed '" + text + "':\n" + Screen()
                    + string.Join("\n", EngineDriver.Exceptions));
            return Screen();
        }

        /// <summary>Closes the message box, as the user does, so the next tip can show.</summary>
        public void CloseTip()
        {
            Click("UIRoot/Camera/MessageTip(Clone)/btn_Close");
        }

        /// <summary>From the start to the server list, logged in as NAME.</summary>
        public void LogIn(string name, string password)
        {
            WaitFor("btn_Account_Reg");
            Type(Panel + "/Login/Left/Input_ID", name);
            Type(Panel + "/Login/Left/Input_Key", password);
            Click(Panel + "/Login/Left/btn_GameLogin");
        }

        /// <summary>
        /// From the start into the game with a new role of a new account NAME: log in, enter the
        /// server, create the role the screen offers (which enters the game, the opening movie first)
        /// and wait for the main HUD and the role in its map.
        /// </summary>
        public void EnterGame(string name)
        {
            LogIn(name, "pw");
            WaitFor("Gread_Maxserver");
            Click(Panel + "/ServerUI/Btn_EnterServer");
            WaitFor("Input_Name");
            Click(Panel + "/CreatRoleUI/Bottom/Btn_CreatRole");
            WaitFor("Label_Lv");
            if (!EngineDriver.RunUntil(() => Server.Sessions.Exists(x => x.InMap && x.Account.Name == name), 60f))
                throw new Xunit.Sdk.XunitException("the role never entered its map:\n" + Screen());
            Wait(1f);
        }

        /// <summary>
        /// A new run logged in as ACCOUNT with one role ROLE of level LEVEL standing on map MAPID,
        /// entered into the game with it from the role list; SETUP sets up the server's role before.
        /// </summary>
        public static ClientRun EnterWithRoleOn(string account, string role, int mapId, int level = 1, Action<ServerStandIn.Role> setup = null)
        {
            var run = new ClientRun();
            var acc = run.Server.State.AddAccount(account, "pw");
            var r = run.Server.State.AddRole(acc, role, 1, 1, 5004);
            r.MapId = mapId;
            r.MapModelId = mapId;
            r.Level = level;
            setup?.Invoke(r);
            run.EnterFromRoleList(account);
            return run;
        }

        /// <summary>Logs in as ACCOUNT (password "pw") and enters the game with its role from the role list.</summary>
        public void EnterFromRoleList(string account)
        {
            LogIn(account, "pw");
            WaitFor("Gread_Maxserver");
            Click(Panel + "/ServerUI/Btn_EnterServer");
            WaitFor("EnterGameUI");
            Click(Panel + "/EnterGameUI/Bottom/Btn_EnterGame");
            WaitFor("Label_Lv");
        }

        /// <summary>Gives the server's role R skill 1002 on its first hot key and puts its sword on, so the skill bar strikes.</summary>
        public static void Arm(ServerStandIn.Role r)
        {
            r.Skills[1002] = 1;
            r.HotKeys[1] = 1002;
            var sword = r.Bag.Find(i => i.modelId == ServerStandIn.GameState.START_SWORD);
            r.Bag.Remove(sword);
            sword.equipAttribute = new com.game.proto.ItemEquipAttribute { equipPos = 10 };
            r.Equips.Add(sword);
        }

        /// <summary>The server's first role of ACCOUNT.</summary>
        public ServerStandIn.Role RoleOf(string account)
        {
            lock (Server.State)
            {
                return Server.State.FindAccount(account).Roles[0];
            }
        }

        public void Dispose()
        {
            EngineDriver.Quit();
            EngineDriver.Reset();
            if (Server != null) Server.Dispose();
        }
    }
}
