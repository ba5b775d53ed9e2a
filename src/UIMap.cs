/*
 * Draws a minimap of the current scene and a world map inside one window, converting world
 * coordinates into minimap-local coordinates with scale factors that Init derives from the map
 * texture and the scene's real size. Init runs InitComponent (which caches child references once),
 * then Show, which loads the map's entry list MapMonsterInfo, and then ShowCurMap, which builds
 * the filtered entry list and places the static flags; ShowCurMap needs MapMonsterInfo, so Show
 * must run first. Update moves the player flag, refreshes the coordinate labels and prunes team
 * labels every frame. Clicks are routed by object name through OnUIEvent and _OnClick, and
 * clicking an entry's icon can send a fly request, either directly or after a confirmation tip
 * answered in OnCheckMessageTips.
 */
using UnityEngine;
using System.Collections.Generic;
using com.game;
using com.game.proto;

public class UIMap : UIWindow
{
    /// <summary>
    /// Entries for the current map, loaded in Show and set to null in Clear; UpdateShowList and
    /// ShowStaticFlag index it without a null check, so they need Show to have run first.
    /// </summary>
    private List<MonsterDistribute> MapMonsterInfo;
    /// <summary>
    /// Selects which of the two panels, curMapObj or worldMapObj, is visible; ChangeType switches
    /// between them.
    /// </summary>
    private enum EUIMapType
    {
        CurMap      = 1,
        WorldMap    = 2
    }
    private GameObject curMapObj;
    private UILabel uiMapName;
    private UILabel uiMapDesc;
    private UIGrid uiItemTable;
    private Vector3 tablestart;
    private SpringPosition tabelsp;
    private GameObject uiCheckItem;
    private GameObject uiMapObj;
    private UIDragScrollView uiDrag;
    /// <summary>
    /// Set to false by UpdateShowList; nothing in this class reads it.
    /// </summary>
    private bool bFirstDrag = true;
    /// <summary>
    /// Half of the displayed map's size in UI units, computed in Init; it is subtracted after
    /// scaling so that world coordinates become offsets from the map's center.
    /// </summary>
    private Vector3 HalfMap = Vector3.zero;
    /// <summary>
    /// Target display box in UI units; Init scales the texture so that its longer side, relative to
    /// this box, fits 512.
    /// </summary>
    private int maxShowWidth = 512;
    private int maxShowHeight = 512;
    /// <summary>
    /// Real map size in world units; these defaults apply only until Init receives a non-null
    /// texture.
    /// </summary>
    private int realWidth = 800;
    private int realHeight = 600;
    private int mapTextureWidth = 840;
    private int mapTextureHeight = 555;
    /// <summary>
    /// Uniform scale applied to uiMapObj. Example: an 840x555 texture gives 840/512 = 1.64 and
    /// 555/512 = 1.08, the larger wins, so realScale = 1/1.64 ≈ 0.61 and the map shows at 512x338.
    /// </summary>
    private float realScale = 1.0f;
    /// <summary>
    /// World units per UI unit on the horizontal axis, realWidth / 512. An 800-wide map gives
    /// 1.5625, so world x 400 maps to 256 before HalfMap is subtracted.
    /// </summary>
    private float mapScaleWhidt = 1.0f;
    private float mapScaleHight = 1.0f;
    private EUIMapType curType = EUIMapType.CurMap;
    private UISprite Btn_CurMap;
    private UISprite Btn_World;
    /// <summary>
    /// Entry filter for the list: 1 shows monstertype 2, 2 shows monstertype 3, 3 shows monstertype
    /// 7, as matched in SetItem. The default of 2 matches the CheBox_NPC button.
    /// </summary>
    private byte checkType =2;
    
    private UILabel posx;
    private UILabel posy;

    private UILabel Introance;
    private Transform mainFlag;
    private Transform npcFlag;
    private Transform monsterFlag;
    private Transform transFlag;
    private Transform oursFlag;
    private Transform destinationFlag;

    private Vector3 endPos = Vector3.zero;
    private float rotationY = 0.0f;
    private UIToggle checkobj;
    /// <summary>
    /// Entry chosen by the last icon click; mapfly reads its Index and NPCType.
    /// </summary>
    private MonsterBase CurCheckTarget;


    #region ToTransmit
    private GameObject worldMapObj;
    private GameObject BigMapPanel;
    private uint CurShowMapID;
    private GameObject MainPos;
    private GameObject TragetPos;
    private Transform TragetParent;
    private UISprite PlayerHead;
    private UITexture WorldMapPic;
    private UIMapTransmit uitransform;
    private GameObject NoLevel;
    /// <summary>
    /// Set on the first InitComponent call so that the FindChild lookups run only once per
    /// instance.
    /// </summary>
    private bool bInitComponent;
    #endregion

    #region team flag
    private Transform teamFlag;
    /// <summary>
    /// Team member ID mapped to the label currently showing that member; each label comes from the
    /// fixed pool teamflagLabels.
    /// </summary>
    private Dictionary<long, UILabel> teamflagDic;
    /// <summary>
    /// Label pool made from teamFlag's children; its size caps how many team members can be shown
    /// at once.
    /// </summary>
    private List<UILabel> teamflagLabels;
    private Vector2 LeftBottom = new Vector2(0, 0f);
    private bool showDestination = false;
    #endregion
    /// <summary>
    /// Countdown in seconds for ShowMyPos, so that the coordinate labels refresh about once per
    /// second rather than every frame.
    /// </summary>
    float showpostime = 1;
    /// <summary>
    /// Scratch list of IDs collected before removal, because removing dictionary entries while
    /// enumerating its Keys would throw.
    /// </summary>
    List<long> cleanPlayerIDList = new List<long>();



    public override void OnUIEvent(string name, EUIEvent _event)
    {
        switch (_event)
        {
            case EUIEvent.OnClick:
                {
                    _OnClick(name);
                }
                break;
        }
    }

    /// <summary>
    /// Handles a click on an entry's icon. The parent object's name must split on '_' into exactly
    /// two parts, the second being the key passed to GetMonster; otherwise the previously chosen
    /// target is left in place.
    /// </summary>
    public override void OnUIEvent(GameObject obj, EUIEvent _event)
    {
        string[] data = obj.transform.parent.name.Split('_');

        if (data.Length == 2)
        {
            CurCheckTarget = UnitySingleton<DataManager>.Instance.GetMonster(data[1]);
        }
        string str = UnitySingleton<DataManager>.Instance.GetString(710175);

        // Unless the stored setting is 1, the confirmation tip is shown and OnCheckMessageTips
        // finishes the request; once the setting is 1, the request is sent at once, but only if a
        // target was found.
        if (LocalSetting.GetOnlineSetting("MapFly") != 1)
            UnitySingleton<UIManager>.Instance.CreatCheckTips(1, str, this);
        else if (CurCheckTarget != null)
            mapfly();
    }

    public void _OnClick(string name)
    {
        // List items are named "NPC_" + orgname, or "NPC_0" + orgname when the entry has an icon
        // (see SetItem); removing the extra 0 restores the form that FindNpc splits into two
        // parts. An orgname that itself contains '_' yields more than two parts and only logs an
        // error.
        if(name.StartsWith("NPC_"))
        {
            if (name.StartsWith("NPC_0"))
                FindNpc(name.Replace("NPC_0", "NPC_"));
            else
                FindNpc(name);
        }

        else if(name.StartsWith("map"))
        {
            if (!UnitySingleton<DataManager>.Instance.FunctionCanUse(9))
                return;
            int targetid = 0;
            if(int.TryParse(name.Replace("map",string.Empty),out targetid))
            {
                if (uitransform != null)
                {
                    uitransform.ShowTransmit(targetid);
                    // Moves the target marker under the clicked map node and centres it there, so
                    // it follows that node's position on the world map.
                    TragetParent = worldMapObj.transform.FindChild("mapPanel/"+ name).transform;
                    if (TragetParent!=null)
                    {
                        TragetPos.transform.parent = TragetParent;
                        TragetPos.transform.localPosition = Vector3.zero;
                        TragetPos.SetActive(true);
                    }
                }
            }
        }

        else
        {
            switch (name)
            {
                case "Button_Close":
                    {
                        Hide();
                        break;
                    }
                // The "check" sprites mark which tab is selected; only the chosen tab's sprite
                // stays active.
                case "Button_CurMap":
                    {
                        Btn_World.gameObject.SetActive(false);
                        Btn_CurMap.gameObject.SetActive(true);

                        ChangeType(EUIMapType.CurMap);
                        break;
                    }
                case "Btn_World":
                    {
                        Btn_World.gameObject.SetActive(true);
                        Btn_CurMap.gameObject.SetActive(false);
                        ChangeType(EUIMapType.WorldMap);
                        break;
                    }
                case "CheBox_Monster":
                    {
                        ChangeCheckType(1);
                        break;
                    }
                case "CheBox_NPC":
                    {
                        ChangeCheckType(2);
                        break;
                    }
                case "CheBox_Trans":
                    {
                        ChangeCheckType(3);
                        break;
                    }
                case "NoLevel":
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700044));
                        break;
                    }
            }
        }
        
    }

    /// <summary>
    /// The first call caches every child reference and builds the team label pool; later calls only
    /// hide the transmit panel and the target marker that a previous world-map click may have left
    /// visible.
    /// </summary>
    private void InitComponent()
    {
        if (bInitComponent)
        {
            uitransform.gameObject.SetActive(false);
            TragetPos.SetActive(false);
            return;
        }
        bInitComponent = true;
        curMapObj   = this.transform.FindChild("UI_CurMap").gameObject;
        worldMapObj = this.transform.FindChild("UI_WorldMap").gameObject;
        uiMapName   = curMapObj.transform.FindChild("MapName/Label_MapName").GetComponent<UILabel>();
        uiMapDesc   = curMapObj.transform.FindChild("Introance").GetComponent<UILabel>();
        uiItemTable = curMapObj.transform.FindChild("PanelList/Table").GetComponent<UIGrid>();
        // Start position of the list; UpdateShowList resets the table to a fixed point rather than
        // to this value.
        tablestart  = uiItemTable.transform.localPosition;
        uiCheckItem = curMapObj.transform.FindChild("PanelList/CheBoxItem").gameObject;
        Btn_CurMap  = this.transform.FindChild("Button_CurMap/check").GetComponent<UISprite>();
        Btn_World   = this.transform.FindChild("Btn_World/check").GetComponent<UISprite>();
        uiMapObj    = curMapObj.transform.FindChild("UIMAP/UIMAP").gameObject;
        uiDrag      = curMapObj.transform.FindChild("PanelList").GetComponent<UIDragScrollView>();
        transFlag   = curMapObj.transform.FindChild("UIMAP/transFlag");
        mainFlag    = curMapObj.transform.FindChild("UIMAP/mainFlag");
        destinationFlag = curMapObj.transform.FindChild("UIMAP/destinationFlag");
        npcFlag     = curMapObj.transform.FindChild("UIMAP/npcFlag");
        monsterFlag = curMapObj.transform.FindChild("UIMAP/monsterFlag");
        oursFlag    = curMapObj.transform.FindChild("UIMAP/oursFlag");

        BigMapPanel = worldMapObj.transform.FindChild("mapPanel").gameObject;
        NoLevel = BigMapPanel.transform.FindChild("NoLevel").gameObject;
        NoLevel.SetActive(false);
        MainPos     = BigMapPanel.transform.FindChild("PosBg").gameObject;
        PlayerHead  = MainPos.transform.GetComponent<UISprite>();
        checkobj    = this.transform.FindChild("Button_CurMap").GetComponent<UIToggle>();
        MainPos.SetActive(false);
        uitransform = worldMapObj.transform.FindChild("minmap").GetComponent<UIMapTransmit>();
        WorldMapPic = worldMapObj.transform.FindChild("mapPanel/WorldMap").GetComponent<UITexture>();
        uitransform.gameObject.SetActive(false);
        TragetPos   = worldMapObj.transform.FindChild("mapPanel/TragetBg").gameObject;
        TragetPos.SetActive(false);

        posx = curMapObj.transform.FindChild("Pos/Label_Posx").GetComponent<UILabel>();
        posy = curMapObj.transform.FindChild("Pos/Label_Posy").GetComponent<UILabel>();
        Introance = curMapObj.transform.FindChild("Introance").GetComponent<UILabel>();

        #region team flag
        teamFlag = this.transform.FindChild("UI_CurMap/UIMAP/teamFlag");
        teamflagDic = new Dictionary<long, UILabel>();
        teamflagLabels = new List<UILabel>();
        // Every existing child of teamFlag becomes one pooled label; nothing adds to the pool
        // later, so a map shows at most that many other team members.
        for (int i = 0; i < teamFlag.transform.childCount; i++)
        {
            teamflagLabels.Add(teamFlag.transform.GetChild(i).GetComponent<UILabel>());
        }
        #endregion
    }

    /// <summary>
    /// Prepares the window for a new minimap texture and opens it. With a null texture, the sizes
    /// and scales from the previous call, or the field defaults, stay in effect and uiMapObj's
    /// scale is left unchanged.
    /// </summary>
    public void Init(Texture texture)
    {
        // The rotation is reset to 0 and applied to every flag group and to the map, so ClickMap's
        // RotatePoint and the flag positions use the same angle.
        rotationY = 0.0f;
        InitComponent();

        PlayerHead.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation);

        checkobj.value = true;

        transFlag.localRotation         = Quaternion.Euler(0, 0, rotationY);
        mainFlag.localRotation          = Quaternion.Euler(0, 0, rotationY);
        destinationFlag.localRotation   = Quaternion.Euler(0, 0, rotationY);
        npcFlag.localRotation           = Quaternion.Euler(0, 0, rotationY);
        monsterFlag.localRotation       = Quaternion.Euler(0, 0, rotationY);
        oursFlag.localRotation          = Quaternion.Euler(0, 0, rotationY);
        uiMapObj.transform.localRotation = Quaternion.Euler(0, 0, rotationY);

        uiMapObj.GetComponent<UITexture>().mainTexture = texture;
        if (texture != null)
        {
            realWidth = UnitySingleton<SceneManager>.Instance.GetCurMapInfo().RealMapWidth;
            realHeight = UnitySingleton<SceneManager>.Instance.GetCurMapInfo().RealMapHight;
            mapTextureWidth = texture.width;
            mapTextureHeight = texture.height;

            float scale1 = (float)(mapTextureWidth) / (float)(maxShowWidth);
            float scale2 = (float)(mapTextureHeight) / (float)(maxShowHeight);
            // Taking the larger ratio fits the texture's longer side into the 512 box while
            // keeping its aspect ratio.
            realScale = 1 / (scale1 > scale2 ? scale1 : scale2);

            scale1 = (float)(realWidth) / (float)(maxShowWidth);
            scale2 = (float)(realHeight) / (float)(maxShowHeight);
            mapScaleHight = scale2;
            mapScaleWhidt = scale1;
            uiMapObj.transform.localScale = new Vector3(1f * realScale, 1f * realScale, 1);
        }
        uiMapObj.GetComponent<UITexture>().width = mapTextureWidth;
        uiMapObj.GetComponent<UITexture>().height = mapTextureHeight;

        // Displayed size equals texture size times realScale; HalfMap, computed from it, is reused
        // by every coordinate conversion in this class.
        float mapWidth = (float)mapTextureWidth * uiMapObj.transform.localScale.x;
        float mapHeight = (float)(mapTextureHeight) * uiMapObj.transform.localScale.y;
        Btn_World.gameObject.SetActive(false);
        Btn_CurMap.gameObject.SetActive(true);
        HalfMap = new Vector3(mapWidth / 2.0f, mapHeight / 2.0f, 0);
        if (texture != null)
            Helper.LogError("texture.width:" + texture.width+ "texture.height:"+ texture.height );
        // Show has to run before ShowCurMap, because it loads MapMonsterInfo, which ShowCurMap's
        // list and flags read.
        Show();
        // The world-map button is hidden in city-war scenes and shown everywhere else.
        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR)
        {
            this.transform.FindChild("Btn_World").gameObject.SetActive(false);
        }
        else
        {
            this.transform.FindChild("Btn_World").gameObject.SetActive(true);
        }
        ShowCurMap();
        HideWorldMap();
    }

    /// <summary>
    /// Called from Hide so that the next Show reloads the entry list for whatever map is current
    /// then.
    /// </summary>
    private void Clear()
    {
        curType = EUIMapType.CurMap;
        if (MapMonsterInfo != null)
        {
            MapMonsterInfo.Clear(); 

        }
        MapMonsterInfo  = null;
    }

    public override void Show()
    {
        base.Show();
        UnitySingleton<NetManager>.Instance.SendVipTimes();
        curType = EUIMapType.CurMap;
        uint id = UnitySingleton<SceneManager>.Instance.CurMapID;
        MapMonsterInfo = UnitySingleton<DataManager>.Instance.GetMapMonsterInfo((int)id);
        // Restores the destination flag from the main player's last auto-move target; the returned
        // bool decides whether the flag is shown.
        SetDestinationShow(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetLastAutoMovePoint(out endPos), endPos);
        ShowTeamFlags();
    }

    public override void Hide()
    {
        Clear();
        base.Hide();
        HideTeamFlags();
    }

    void ShowType(EUIMapType type)
    {
        switch (type)
        {
            case EUIMapType.CurMap:
                ShowCurMap();
                break;
            case EUIMapType.WorldMap:
                ShowWorldMap();
                break;
        }
    }

    void HideType(EUIMapType type)
    {
        switch (type)
        {
            case EUIMapType.CurMap:
                HideCurMap();
                break;
            case EUIMapType.WorldMap:
                HideWorldMap();
                break;
        }
    }

    /// <summary>
    /// Shows the new panel before hiding the old one, then records the new type; asking for the
    /// current type does nothing.
    /// </summary>
    void ChangeType(EUIMapType type)
    {
        if (type == curType)
            return;
        ShowType(type);       
        HideType(curType);
        curType = type;
    }

    /// <summary>
    /// Rebuilds the list only when the filter actually changes, so clicking the active checkbox
    /// again does nothing.
    /// </summary>
    void ChangeCheckType(byte type)
    {
        if (checkType == type)
            return;
        checkType = type;
        UpdateShowList();
    }

    /// <summary>
    /// Converts a world position on the ground plane (x, z) into minimap-local coordinates. Example
    /// with mapScaleWhidt 1.5625 and HalfMap.x 256: world x 400 gives 400/1.5625 − 256 = 0, the
    /// map's centre. While the window is hidden, only endPos is stored.
    /// </summary>
    public void SetDestinationShow(bool bshow, Vector3 pos)
    {
        endPos = pos;
        if (!showWindow)
            return;
        showDestination = bshow;
        if (bshow)
        {
            destinationFlag.GetChild(0).gameObject.SetActive(true);
            // The world z axis becomes the map's vertical axis, and z = −30 draws the flag in
            // front of the map texture.
            pos.y = pos.z;
            pos.x = pos.x / mapScaleWhidt - HalfMap.x;
            pos.y = pos.y / mapScaleHight - HalfMap.y;
            pos.z = -30;
            destinationFlag.GetChild(0).localPosition = pos;
        }
        else
        {
            destinationFlag.GetChild(0).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Expects "NPC_" + orgname; the role's position comes from FindRole and is marked as the
    /// destination.
    /// </summary>
    void FindNpc(string btnName)
    {
        string[] data = btnName.Split('_');

        if (data.Length == 2)
        {
            Vector3 pos = Vector3.zero;
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().FindRole(data[1], out pos);
            SetDestinationShow(true, pos);
        }
        else
        {
            Helper.LogError("Not found this item: " + btnName);
        }
    }

    /// <summary>
    /// Reverses the conversion in SetDestinationShow. Example with ScreenScale 1, the map centre at
    /// screen (600, 400) and HalfMap (256, 169): LeftBottom is (344, 231), a click on the centre
    /// becomes (256, 169), and multiplying by mapScale gives world (400, 264) with mapScaleWhidt
    /// 1.5625 and mapScaleHight 1.5625.
    /// </summary>
    public void ClickMap(Vector2 pos)
    {
        UnitySingleton<SoundManager>.Instance.PlaySoundForce("xiaoditu_dianji", false);
        Vector3 vec3 =  UnitySingleton<UIManager>.Instance.uiCamera.WorldToScreenPoint(uiMapObj.transform.position);
        // The Vector3 result is assigned to a Vector2, so only its x and y are kept.
        LeftBottom = vec3 - HalfMap * UnitySingleton<GameApp>.Instance.ScreenScale;
        Vector2 vec2 = new Vector2(vec3.x, vec3.y);
        // Rotates the click around the map's screen centre by rotationY, so the conversion also
        // holds for a rotated map.
        pos = Helper.RotatePoint(vec2, rotationY, pos);
        pos -= LeftBottom;
        pos.x *= mapScaleWhidt;
        pos.y *= mapScaleHight;
        pos /= UnitySingleton<GameApp>.Instance.ScreenScale;
        // Turns off auto-fight and marks the move as started from the minimap before the player is
        // given the new end point.
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().SetAutoFight(false);
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bMiniMapFinWay = true;
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().SetMoveEndPoint(pos);
       
        UnitySingleton<DataManager>.Instance.bNomalSkill = false;
        // The 2D result goes back in as (x, 1, y), because SetDestinationShow reads the vertical
        // map axis from z.
        SetDestinationShow(true, new Vector3(pos.x, 1, pos.y));
    }

    /// <summary>
    /// Fills list slot index with one entry, reusing an existing child when index &lt; count and
    /// otherwise cloning uiCheckItem and raising count. An entry whose type does not match
    /// checkType, or whose type is not 2, 3 or 7, returns without using a slot.
    /// </summary>
    void SetItem(ref int count, ref int index, MonsterDistribute mInfo)
    {
        string showname = UnitySingleton<DataManager>.Instance.GetString(mInfo.disnameid);
        string name = "NPC_" + mInfo.orgname;
        if (mInfo.monstertype == 2)
        {
            if(checkType!=1)
            {
                return;
            }
        }
        else if (mInfo.monstertype == 3)
        {
            if (checkType != 2)
            {
                return;
            }
        }
        else if (mInfo.monstertype == 7)
        {
            if (checkType != 3)
            {
                return;
            }
        }
        else 
        { 
            return;
        }

        if (index >= count)
        {
            count++;
            GameObject tempItem = Instantiate(uiCheckItem) as GameObject;
            tempItem.name = name;
            tempItem.transform.parent = uiItemTable.transform;
            tempItem.transform.localScale = Vector3.one;
            tempItem.GetComponent<UIToggle>().value = false;
            tempItem.transform.localPosition = new Vector3(0, 0, -10);
            tempItem.transform.FindChild("Label").GetComponent<UILabel>().text = showname;


            if (mInfo.IconName.Equals(string.Empty))
            {
                tempItem.transform.FindChild("Icon").gameObject.SetActive(false);
            }
            else
            {
                tempItem.transform.FindChild("Icon").gameObject.SetActive(true);
                uiItemTable.transform.GetChild(index).name = "NPC_0" + mInfo.orgname;
                tempItem.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = mInfo.IconName;
            }

            tempItem.transform.FindChild("FlyIcon").gameObject.SetActive(false);

            // The FlyIcon is shown only when canfly is 0.
            if (mInfo.canfly == 0)
            {
                tempItem.transform.FindChild("FlyIcon").gameObject.SetActive(true);
            }

            tempItem.SetActive(true);
            tempItem = null;
        }
        else
        {
            // A reused slot may still hold an older entry's name, label, icon and toggle state, so
            // each one is overwritten here.
            uiItemTable.transform.GetChild(index).name = name;
            uiItemTable.transform.GetChild(index).FindChild("Label").GetComponent<UILabel>().text = showname;
            uiItemTable.transform.GetChild(index).GetComponent<UIToggle>().value = false;
            uiItemTable.transform.GetChild(index).gameObject.SetActive(true);

            uiItemTable.transform.GetChild(index).FindChild("FlyIcon").gameObject.SetActive(false);

            if (mInfo.canfly == 0)
            {
                uiItemTable.transform.GetChild(index).FindChild("FlyIcon").gameObject.SetActive(true);
            }

            if (mInfo.IconName.Equals(string.Empty))
            {
                uiItemTable.transform.GetChild(index).FindChild("Icon").gameObject.SetActive(false);
            }
            else
            {
                uiItemTable.transform.GetChild(index).FindChild("Icon").gameObject.SetActive(true);
                uiItemTable.transform.GetChild(index).name = "NPC_0" + mInfo.orgname;
                uiItemTable.transform.GetChild(index).FindChild("Icon").GetComponent<UISprite>().spriteName = mInfo.IconName;
            }
        }

        index = index + 1;
    }

    /// <summary>
    /// Hides every list item, then refills the slots from the start with one item per distinct
    /// orgname, keeping the first occurrence; the duplicate check compares each entry with all
    /// earlier ones. count starts as the existing child count so SetItem knows when to clone.
    /// </summary>
    void UpdateShowList()
    {
        int count = uiItemTable.transform.childCount;
        int index = 0;
        for (int i = 0; i < uiItemTable.transform.childCount; ++i)
        {
            uiItemTable.transform.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < MapMonsterInfo.Count; ++i )
        {
            bool bReturn = false;
            for (int j = 0; j < i; j++)
             {
                 if (MapMonsterInfo[j].orgname == MapMonsterInfo[i].orgname)
                 {
                     bReturn = true;
                     break;
                 }
             }

            if (bReturn)
                 continue;
            MonsterDistribute monster = MapMonsterInfo[i];
            SetItem(ref count, ref index, monster);
            monster = null;
        }

        // Puts the table back at a fixed start position and points the SpringPosition's target
        // there as well, so the list scrolls back to the top after a refill.
        uiItemTable.transform.localPosition = new Vector3(18f, 191f, 0f);
        if (tabelsp == null)
            tabelsp = uiItemTable.GetComponent<SpringPosition>();
        if (tabelsp != null)
        {
            tabelsp.target = new Vector3(18f, 191f, 0f);
            tabelsp.enabled = true;
        }
        
        uiItemTable.repositionNow = true;
        bFirstDrag = false;
        
    }

    /// <summary>
    /// Places one flag for each entry of type 7, 2 or 3 under the matching parent, reusing children
    /// in order and cloning child 0 when there are too few, so each parent needs at least one
    /// template child. The stored pos is read as map-plane x and y, with no z swap. Children left
    /// over from an earlier map are hidden afterwards.
    /// </summary>
    void ShowStaticFlag()
    {
        int transcount = 0;
        int monstercount = 0;
        int npccount = 0;
        for (int i = 0; i < MapMonsterInfo.Count; ++i)
        {
            MonsterDistribute monster = MapMonsterInfo[i];
            Vector3 vec = monster.pos;
            vec.x = vec.x / mapScaleWhidt - HalfMap.x;
            vec.y = vec.y / mapScaleHight - HalfMap.y;
            vec.z = -30f;
            if (monster.monstertype == 7)
            {
                if (transcount >= transFlag.childCount)
                {
                    GameObject go = Instantiate(transFlag.GetChild(0).gameObject) as GameObject;

                    go.transform.parent = transFlag;
                    go.SetActive(true);
                    go.transform.localScale = transFlag.GetChild(0).localScale;
                    go.transform.localPosition = vec;
                }
                else
                {
                    transFlag.GetChild(transcount).localPosition = vec;
                    transFlag.GetChild(transcount).gameObject.SetActive(true);
                }
                transcount++;
                
            }
            else if (monster.monstertype == 2)
            {
                if (monstercount >= monsterFlag.childCount)
                {
                    GameObject go = Instantiate(monsterFlag.GetChild(0).gameObject) as GameObject;

                    go.transform.parent = monsterFlag;
                    go.transform.localScale = monsterFlag.GetChild(0).localScale;
                    go.SetActive(true);
                    go.transform.localPosition = vec;
                }
                else
                {
                    monsterFlag.GetChild(monstercount).localPosition = vec;
                    monsterFlag.GetChild(monstercount).gameObject.SetActive(true);
                }

                monstercount++;
            }
            else if (monster.monstertype == 3)
            {
                if (npccount >= npcFlag.childCount)
                {
                    GameObject go = Instantiate(npcFlag.GetChild(0).gameObject) as GameObject;

                    go.transform.parent = npcFlag;
                    go.SetActive(true);
                    go.transform.localScale = npcFlag.GetChild(0).localScale;
                    go.transform.localPosition = vec;
                }
                else
                {
                    npcFlag.GetChild(npccount).localPosition = vec;
                    npcFlag.GetChild(npccount).gameObject.SetActive(true);
                }
                    

                 npccount++;
            }

            monster = null;
        }
        for (int i = transcount; i < transFlag.childCount; i++)
        {
            transFlag.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = monstercount; i < monsterFlag.childCount; i++)
        {
            monsterFlag.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = npccount; i < npcFlag.childCount; i++)
        {
            npcFlag.GetChild(i).gameObject.SetActive(false);
        }
    }

    void ShowCurMap()
    {
        curMapObj.SetActive(true);
        // If the current map ID has no description ID (0), the ID from the current map info is
        // used for the description, the level-limit text and the name.
        int id = (int)UnitySingleton<SceneManager>.Instance.CurMapID;
        int desc = UnitySingleton<SceneManager>.Instance.GetMapDescID(id);
        if(desc==0)
        {
            id = UnitySingleton<SceneManager>.Instance.GetCurMapInfo().MapID;
            desc = UnitySingleton<SceneManager>.Instance.GetMapDescID(id);
        }
        uiMapDesc.text = UnitySingleton<DataManager>.Instance.GetString(desc);
        desc = UnitySingleton<SceneManager>.Instance.GetMapLevelLimitStrID(id);
        uiMapName.text = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<SceneManager>.Instance.GetMapName(id)) + "      " + UnitySingleton<DataManager>.Instance.GetString(desc);
        UpdateShowList();
        ShowStaticFlag();
    }

    void HideCurMap()
    {
        curMapObj.SetActive(false); 
    }

    void ShowWorldMap()
    {
        InitWorldMap();
        worldMapObj.SetActive(true); 
    }

    /// <summary>
    /// A map ID whose last digit is greater than 1 is rounded to the same tens plus 1, so 1023
    /// becomes 1021 while 1020 and 1021 stay as they are; the player's head marker is then placed
    /// on the "map" + ID node when that node exists.
    /// </summary>
    void InitWorldMap()
    {
        uint MapID = UnitySingleton<SceneManager>.Instance.CurMapID;
        uint num = UnitySingleton<SceneManager>.Instance.CurMapID % 10;
        if (num > 1)
            MapID = UnitySingleton<SceneManager>.Instance.CurMapID / 10 * 10 + 1;
        Transform pGo = BigMapPanel.transform.FindChild("map" + MapID.ToString());
        if(pGo!=null)
        {
            GameObject go = pGo.gameObject;
            if (go != null)
            {
                MainPos.transform.parent = go.transform;
                MainPos.transform.localPosition = new Vector3(0, 0, -30);
                MainPos.SetActive(true);
                go = null;
            }
        }
        
        CurShowMapID = 0;
        BigMapPanel.SetActive(true);
        // The world texture is loaded by coroutine only while the UITexture has none, so reopening
        // the world map does not load it again.
        if(WorldMapPic.mainTexture==null)
        {
        	StartCoroutine(MySingleton<Helper>.Instance.ShowTexture(WorldMapPic, "map000"));
        }
    }

    void HideWorldMap()
    {
        worldMapObj.SetActive(false);
    }
    /// <summary>
    /// Runs every frame: updates the coordinate labels (throttled), the player and destination
    /// flags and the team labels, and forces the map onto the "SpecialUI" layer whenever it is on
    /// another layer.
    /// </summary>
    void Update()
    {
        ShowMyPos();
        UpdateFlag(); 
        ShowTeamFlag();
		if(uiMapObj != null && uiMapObj.layer != LayerMask.NameToLayer("SpecialUI"))
		{
			uiMapObj.layer = LayerMask.NameToLayer("SpecialUI");
		}
    }

    void ShowMyPos()
    {
        // showpostime counts down by frame time and is reset to 1 once it falls below 0, so the
        // labels change at most about once per second; {0:F} formats with two decimals by default.
        showpostime -= Time.deltaTime;
        if(showpostime<0)
        {
            showpostime = 1;
         posx.text = string.Format("{0:F}", UnitySingleton<PlayerManager>.Instance.GetMainPlayer().transform.localPosition.x);
         posy.text=string.Format("{0:F}", UnitySingleton<PlayerManager>.Instance.GetMainPlayer().transform.localPosition.y);
        }
    }
    #region team flag
    /// <summary>
    /// 设置队伍中角色的坐标
    /// </summary>
    /// <param name="vec">坐标</param>
    /// <returns>设置后的坐标</returns>
    public Vector3 SetTeamPoint(Vector3 vec)
    {
        // Uses the same (x, z) to map conversion as SetDestinationShow and UpdateFlag, returning a
        // local position at z = −30.
        Vector3 back = vec;
        back.y = back.z;
        back.x = back.x / mapScaleWhidt - HalfMap.x;
        back.y = back.y / mapScaleHight - HalfMap.y;
        back.z = -30f;
        return back;
    }

    /// <summary>
    /// 删除界面上对应的队伍角色
    /// </summary>
    /// <param name="playerID">玩家ID</param>
    public void DelTeamAtMap(long playerID)
    {
        if (teamflagDic.ContainsKey(playerID))
        {
            teamflagDic[playerID].gameObject.SetActive(false);
            teamflagDic.Remove(playerID);
        }
    }

    /// <summary>
    /// 清理界面上所有队伍成员
    /// </summary>
    public void CleanTeamAtMap()
    {
        // Collects the keys first, then hides every listed label and empties the dictionary; the
        // pooled labels remain under teamFlag for reuse.
        cleanPlayerIDList.Clear();
        if (teamflagDic.Count > 0)
        {
            foreach(long value  in  teamflagDic.Keys)
            {
                cleanPlayerIDList.Add(value);
            }

            for (int i = 0; i < cleanPlayerIDList.Count; i++)
            {
                teamflagDic[cleanPlayerIDList[i]].gameObject.SetActive(false);
            }
            teamflagDic.Clear();
        }
    }

    /// <summary>
    /// 删除其它队伍成员
    /// </summary>
    private void DelOtherTeamPlayer()
    {
        cleanPlayerIDList.Clear();

        // Finds labels whose member is no longer in DataManager's teamPlayerPoint; they are hidden
        // and removed after the loop, because the dictionary cannot change while it is being
        // enumerated.
        foreach(long value in  teamflagDic.Keys)
        {
            if (!UnitySingleton<DataManager>.Instance.teamPlayerPoint.ContainsKey(value))
            {
                cleanPlayerIDList.Add(value);
            }
        }

        for (int i = 0; i < cleanPlayerIDList.Count; i++)
        {
            teamflagDic[cleanPlayerIDList[i]].gameObject.SetActive(false);
            teamflagDic.Remove(cleanPlayerIDList[i]);
        }
    }

    /// <summary>
    /// 删除离开地图或掉线的角色
    /// </summary>
    private void DelAwayOrOutLineTeamPlayer()
    {
        cleanPlayerIDList.Clear();
        // Removes members reported by TeamPlayerAwayOrOnline from the shared teamPlayerPoint as
        // well as from this window, so the change is visible to every other reader of that
        // dictionary.
        foreach(long value in UnitySingleton<DataManager>.Instance.teamPlayerPoint.Keys)
        {
            if (UnitySingleton<DataManager>.Instance.TeamPlayerAwayOrOnline(value))
            {
                cleanPlayerIDList.Add(value);
            }
        }

        for (int i = 0; i < cleanPlayerIDList.Count; i++)
        {
            UnitySingleton<DataManager>.Instance.teamPlayerPoint.Remove(cleanPlayerIDList[i]);
            if (teamflagDic.ContainsKey(cleanPlayerIDList[i]))
            {
                teamflagDic[cleanPlayerIDList[i]].gameObject.SetActive(false);
                teamflagDic.Remove(cleanPlayerIDList[i]);
            }
        }
    }

    /// <summary>
    /// 更新队伍的标示
    /// </summary>
    /// <param name="playerid">玩家ID</param>
    /// <param name="point">移动到的位置坐标</param>
    public void UpdateTeamFlag(long playerid, Vector3 point)
    {
        // The point argument is not used; the position is read from teamPlayerPoint. A member
        // without a label causes a full rebuild through ShowTeamFlags.
        if (teamflagDic.ContainsKey(playerid))
        {
            teamflagDic[playerid].transform.localPosition = SetTeamPoint(UnitySingleton<DataManager>.Instance.teamPlayerPoint[playerid]);
        }
        else
        {
            ShowTeamFlags();
        }
    }

    /// <summary>
    /// 隐藏队伍名称
    /// </summary>
    void HideTeamFlags()
    {
        for (int i = 0; i < teamflagLabels.Count; i++)
        {
            teamflagLabels[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 显示队伍名称
    /// </summary>
    void ShowTeamFlags()
    {
        int teamFlagCount = 0;
        
        // Rebuilds the mapping from scratch: pool labels are assigned in order to every member
        // except the main player until the pool runs out, and each is named after the member's ID.
        teamflagDic.Clear();
        foreach (long value in UnitySingleton<DataManager>.Instance.teamPlayerPoint.Keys)
        {
            if (teamFlagCount < teamflagLabels.Count && value != UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID)
            {
                UILabel item = teamflagLabels[teamFlagCount];
                item.transform.parent = teamFlag;
                item.transform.localScale = Vector3.one;
                item.gameObject.SetActive(true);
                item.name = value.ToString();
                item.text = UnitySingleton<DataManager>.Instance.GetTeamPlaerNameByID(value);
                item.transform.localPosition = SetTeamPoint(UnitySingleton<DataManager>.Instance.teamPlayerPoint[value]);
                teamflagDic.Add(value, item);
                teamFlagCount++;
            }
            
        }
    }

    /// <summary>
    /// teamflagDic exists only after InitComponent, so Update may reach this method before Init and
    /// must return early.
    /// </summary>
    private void ShowTeamFlag()
    {
        if (teamflagDic == null)
        {
            return;
        }
        DelOtherTeamPlayer();
        DelAwayOrOutLineTeamPlayer();
        
    }
    #endregion
    void UpdateFlag()
    {
        // The main player flag is moved every frame with the same (x, z) conversion used in
        // SetTeamPoint.
        Vector3 position = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPosition();

        position.y = position.z;
        position.x = position.x / mapScaleWhidt - HalfMap.x;
        position.y = position.y / mapScaleHight - HalfMap.y;
        position.z = -30f;
        mainFlag.GetChild(0).localPosition = position;

        // Every child of oursFlag is hidden each frame; nothing in this class turns them on.
        for (int i = 0; i < oursFlag.childCount; i++)
        {
            oursFlag.GetChild(i).gameObject.SetActive(false);
        }


        // The destination flag is hidden as soon as the main player is no longer auto-moving.
        if (!UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bAutoMove && showDestination)
        {
            SetDestinationShow(false, Vector3.zero);
        }
    }
    public override EUIType GetUIType()
    {
        return EUIType.UIMap;
    }

    /// <summary>
    /// Sends the fly request only when OK is pressed and a target exists; if the tip's checkbox was
    /// ticked, the setting is saved as 1 so that later icon clicks send the request without asking.
    /// </summary>
    public override void OnCheckMessageTips(int type, bool bCheck, EBtnType btnType)
    {
        switch(btnType)
        {
            case EBtnType.OK:
                if (CurCheckTarget != null)
                {
                    if (bCheck)
                    {
                        LocalSetting.SetOnlineSetting("MapFly", 1);
                    }
                    mapfly();
                }
                break;
            case EBtnType.Cancel:
                break;
        }
    }

    /// <summary>
    /// Builds the fly request from CurCheckTarget: NPCType 3 becomes targetType 2 and NPCType 2
    /// becomes targetType 1, while other types leave targetType at its default. The message is
    /// serialized with its msgID and sent on the game connection.
    /// </summary>
    void mapfly()
    {
        ReqUseFlyMessage message = new ReqUseFlyMessage();
        message.targetID = (int)CurCheckTarget.Index;
        if (CurCheckTarget.NPCType == 3)
        {
            message.targetType = 2;
        }

        else if (CurCheckTarget.NPCType == 2)
        {
            message.targetType = 1;
        }

        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(message, (int)message.msgID)); 
    }
}
