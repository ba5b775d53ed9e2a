/*
 * Plays the opening cutscene before entering the real scene. Start registers the static instance,
 * hides the main player and regular UI and launches StartMovie, which waits for the movie config,
 * schedules one CreateRole coroutine per configured role, and after the configured duration
 * restores the UI, saves hotkey 26 and enters the scene with the stored enter message. Created
 * roles are kept in RoleList by RoleIndex for GetRole.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StartMoviePlay : MonoBehaviour {

    private static StartMoviePlay _StartMoviePlay = null;

    private bool bhavesetmain = false;

    /// <summary>
    /// Filled as each role's delay runs out, so GetRole returns null for an index that is unknown
    /// or whose role is not created yet.
    /// </summary>
    private Dictionary<int, Role> RoleList = new Dictionary<int, Role>();

    public StartMovieConfig ConfigData = new StartMovieConfig();
    /// <summary>
    /// Cutscene players get IDs counting up from 10000, monsters from 100.
    /// </summary>
    private int PlayerIDIndex = 10000;
    private long monsterid = 100;

    public Role GetRole(int roleindex) {
        if (RoleList.ContainsKey(roleindex)) {
            return RoleList[roleindex];
        }

        return null;
    }

    public static StartMoviePlay GetStartMoviePlay {
        get {
            return _StartMoviePlay;
        }
    }

    private void Start() {
        _StartMoviePlay = this;

        UnitySingleton<UIManager>.Instance.ShowUIBarrage(true);
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().gameObject.SetActive(false);
        MySingleton<RoleManager>.Instance.bStartMovie = true;

        StartCoroutine(StartMovie());

        UnitySingleton<UIManager>.Instance.ShieldUI(false);
        UnitySingleton<UIManager>.Instance.BCloseHit(false);
    }

    private void Update() {
    }

    private IEnumerator LoadMovieInfo() {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_StartMovie");

        WWW _www = new WWW(url);

        yield return _www;

        if (_www.error != null) {
            Helper.LogError(_www.error);
            yield break;
        }
        // ConfigData is replaced only when the download succeeds; on error the earlier value
        // stays.
        ConfigData = MyXML.LoadXml<StartMovieConfig>(_www.assetBundle.LoadAsset("StartMovie") as TextAsset);
        _www.assetBundle.Unload(false);

        _www = null;
    }

    private IEnumerator StartMovie() {
        yield return StartCoroutine(LoadMovieInfo());

        if (ConfigData != null) {
            // Role coroutines run side by side; this loop does not wait for them.
            for (int i = 0; i < ConfigData.RoleItemList.Count; i++) {
                StartCoroutine(CreateRole(ConfigData.RoleItemList[i]));
            }
        }

        // Darkening starts 3 seconds before LastTime and the scene is entered at LastTime, both
        // counted from when loading finished; e.g. LastTime 20 blacks out at 17 seconds.
        yield return new WaitForSeconds(ConfigData.LastTime - 3);
        UnitySingleton<UIManager>.Instance.ShowBarrageBlack();
        yield return new WaitForSeconds(3);

        //开场动画完成
        UnitySingleton<GameApp>.Instance.PlayStartMovie = false;

        UnitySingleton<UIManager>.Instance.BCloseHit(true);
        UnitySingleton<UIManager>.Instance.ShieldUI(true);
        UnitySingleton<UIManager>.Instance.ShowUIBarrage(false);

        // Hotkey slot 26 is set locally and also sent to the server, so both hold 1.
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[26] = 1;
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(26, 1);

        //进入真实场景
        UnitySingleton<NetManager>.Instance.OnEnterScene(UnitySingleton<GameApp>.Instance.EnterGameMsg);
    }

    private IEnumerator CreateRole(RoleItem _role) {
        // Each role appears after its own BothDelayTime; RoleType 1 makes a player, 2 a monster,
        // and any other value creates nothing.
        yield return new WaitForSeconds(_role.BothDelayTime);
        if (_role.RoleType == 1) {
            CreatePlayer(_role);
        } else if (_role.RoleType == 2) {
            CreateMonster(_role);
        }
    }

    private void CreatePlayer(RoleItem Info) {
        GameObject all = new GameObject();
        all.transform.parent = UnitySingleton<PoolManager>.Instance.RootObject;
        all.name = "P_" + Info.RoleModeID;
        all.layer = LayerMask.NameToLayer("Player");
        all.transform.localPosition = new Vector3(2000, 2000, 0);
        Player play = all.AddComponent<Player>();

        play.ChangeState(EntityState.Idle);

        play.ID = PlayerIDIndex;
        play.SetIsAlive(true);

        play.byOccupation = Info.RoleOcc;
        PlayerIDIndex++;

        play.Init(play.ID);
        play.Hp = 100;
        play.MaxHP = 100;

        bool bmain = false;
        // A role of another occupation uses its configured name; the first role sharing the main
        // player's occupation takes the main player's name and is flagged as main for MovieItem,
        // and later ones get the configured name below if none is set.
        if (play.byOccupation != UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation) {
            play.DisName = UnitySingleton<DataManager>.Instance.GetString(Info.RoleNameID);
        } else {
            if (!bhavesetmain) {
                bhavesetmain = true;
                bmain = true;
                play.DisName = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().DisName;
            }
        }
        if (string.IsNullOrEmpty(play.DisName)) {
            play.DisName = UnitySingleton<DataManager>.Instance.GetString(Info.RoleNameID);
        }
        play.ModelID = Info.RoleModeID;

        play.byOccupation = Info.RoleOcc;
        // The weapon is written into the equipment slot before CreateModel is called.
        play.EquipQuick.CharEuipID[(int)EquipPart.BODY_ITEM_MAINWEAPON_INDEX] = Info.RoleWeapenID;

        UnitySingleton<PlayerManager>.Instance.AddPlayer(play.ID, play);
        play.CreateModel();

        MovieItem Item = play.gameObject.AddComponent<MovieItem>();
        if (Item != null) {
            Item.InitInfo(Info, bmain);
        }

        // Dictionary.Add throws on a repeated key, so RoleIndex values must be unique within the
        // config.
        RoleList.Add(Info.RoleIndex, play);
    }

    private void CreateMonster(RoleItem Info) {
        // A role whose model ID has no monster data is skipped and never added to RoleList.
        MonsterBase Mon = UnitySingleton<DataManager>.Instance.GetMonster(Info.RoleModeID);
        if (Mon != null) {
            GameObject all = new GameObject();
            all.transform.parent = UnitySingleton<PoolManager>.Instance.RootObject;
            all.name = "M_" + Info.RoleModeID;
            all.layer = LayerMask.NameToLayer("Monster");
            all.transform.localPosition = new Vector3(2000, 2000, 0);
            Monster monster = all.AddComponent<Monster>();
            monster.OrgName = Mon.Name;
            monster.Baseinfo = Mon;

            monster.ID = monsterid;
            monsterid++;

            monster.DisName = UnitySingleton<DataManager>.Instance.GetString(Mon.nDisName);
            monster.Init(monster.ID);
            monster.SetIsAlive(true);
            monster.Hp = 100;
            monster.MaxHP = 100;
            monster.m_MonsterType = (uint)B2MOE.MonsterType.OrdinaryMonster;
            monster.CreateModel();

            UnitySingleton<MonsterManager>.Instance.AddMonster(monster.ID, monster);

            MovieItem Item = monster.gameObject.AddComponent<MovieItem>();
            if (Item != null) {
                Item.InitInfo(Info, false);
            }
            RoleList.Add(Info.RoleIndex, monster);
        }
    }
}
