/*
 * Draws a minimap for the local player: it passes the player's position to the map material as an
 * offset and places marker transforms for NPCs, other players and monsters around the player
 * marker. Init must run first. It reads the map sizes from the scene manager, derives
 * world-to-minimap scale factors, rotates the map and each marker group by the scene's map
 * rotation, and collects each group's children as a fixed pool of markers. Update then refreshes
 * on a 0.05 second timer through UpdatePos, which refills the shared poslist and maxCount for each
 * marker kind in turn. Pool markers beyond the current count are hidden.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIMiniMap : UIWindow
{
    private Transform mainFlag;
    /// <summary>
    /// Extra multiplier applied on top of scaleW and scaleH when placing markers, so marker offsets
    /// are drawn at 5/3 of the map texture's own scale.
    /// </summary>
    private float flagScale=5f/3f;
    private List<Transform> npcFlag;
    private List<Transform> othersFlag;
    /// <summary>
    /// These marker pools are filled from prefab children in Init. Their sizes cap how many markers
    /// of each kind can show at once.
    /// </summary>
    private List<Transform> oursFlag, monsterFlag, teamFlag;
    private UITexture miniMap;
    private UILabel labMapName;
    private Transform tplayer;
    /// <summary>
    /// Half the displayed width and height, which is the map centre in minimap pixels; for a
    /// 256x256 map this is (128, 128).
    /// </summary>
    private Vector3 cen;
    /// <summary>
    /// Set only once Init gets a non-null texture; Update does nothing until then.
    /// </summary>
    private bool bInit = false;
    private Texture mytexture;
    private Transform ChildFlag;
    /// <summary>
    /// 角度
    /// </summary>
    private float rotationY;
    /// <summary>
    /// Nudged by plus or minus 0.1 on each axis in UpdateNpcPos whenever the main player has moved.
    /// </summary>
    [HideInInspector]
    private Transform alwaysrun;
    /// <summary>
    /// Shared with maxCount between UpdatePos and the three Update*Pos methods; UpdatePos replaces
    /// it with each manager's returned list.
    /// </summary>
    private List<MiniPosInfo> poslist = new List<MiniPosInfo>();
    /// <summary>
    /// proPos is the main player position last seen by UpdateNpcPos, used to detect movement.
    /// </summary>
    private Vector3 temp = Vector3.zero, proPos = Vector3.zero;
    private float mx, my;
    /// <summary>
    /// Needs a "MiniFlag" sibling under the parent holding mainFlag and the five marker groups. The
    /// rotation and texture are stored before the null check, so a null texture leaves bInit false
    /// while TouchOnClick still passes that texture on.
    /// </summary>
    public void Init(Texture texture, Transform player)
    {
        if (ChildFlag == null)
            ChildFlag = transform.parent.FindChild("MiniFlag");
        rotationY= SceneManager.Instance.GetMapRotationY();
        mytexture = texture;
        if (texture == null)
            return;
        if (miniMap == null)
            miniMap = transform.FindChild("miniMap").GetComponent<UITexture>();
        if (null != texture)
        {
            miniMap.mainTexture = null;
            // Display size of the minimap in pixels, taken from the current map's info.
            height = SceneManager.Instance.GetCurMapInfo().MiniMapHight;
            width = SceneManager.Instance.GetCurMapInfo().MiniMapWidth;
            miniMap.mainTexture = texture;

        }
        // Rotating the texture about Z by the scene's map rotation keeps it aligned with the
        // rotated marker groups below.
        miniMap.transform.localRotation = Quaternion.Euler(0, 0, rotationY);

        miniMap.MakePixelPerfect();
        // These material values match the shader parameters used for the circular crop; _X and _Y
        // are fed later by Update.
        miniMap.material.SetFloat("_Height", height);
        miniMap.material.SetFloat("_Width", width);
        miniMap.material.SetFloat("_Radius", r);
        
        cen = new Vector3(width, height, 0) / 2;
        tplayer = player;


        bInit = true;
        // realmw reads the real map height and realmh the real width, so scaleH is display height
        // over real height and scaleW display width over real width.
        int realmw = SceneManager.Instance.GetCurMapInfo().RealMapHight;
        int realmh = SceneManager.Instance.GetCurMapInfo().RealMapWidth;

        // Pixels per world unit; for example a 256 pixel map over a 512 unit world gives 0.5.
        scaleH = height * 1.0f / realmw;
        scaleW = width * 1.0f / realmh;

        mainFlag = ChildFlag.FindChild("mainFlag");
        alwaysrun = transform.FindChild("runflag");
        // Only the inner "Flag" child takes the map rotation; mainFlag itself is turned by the
        // player's heading in Update.
        mainFlag.FindChild("Flag").localRotation = Quaternion.Euler(0, 0, rotationY);
        othersFlag = new List<Transform>();
        Transform tran = ChildFlag.FindChild("otherFlag");
        // Markers are positioned in the group's local space, so rotating the group parent makes
        // every marker follow the map rotation.
        tran.localRotation = Quaternion.Euler(0, 0, rotationY);
        for (int i = 0; i < tran.childCount; i++)
        {
            othersFlag.Add(tran.GetChild(i));
        }
        npcFlag = new List<Transform>();
        tran = ChildFlag.FindChild("npcFlag");
        tran.localRotation = Quaternion.Euler(0, 0, rotationY);
        for (int i = 0; i < tran.childCount; i++)
        {
            npcFlag.Add(tran.GetChild(i));
        }

        monsterFlag = new List<Transform>();
        tran = ChildFlag.FindChild("monsterFlag");
        tran.localRotation = Quaternion.Euler(0, 0, rotationY);
        for (int i = 0; i < tran.childCount; i++)
        {
            monsterFlag.Add(tran.GetChild(i));
        }

        teamFlag = new List<Transform>();
        tran = ChildFlag.FindChild("teamFlag");
        tran.localRotation = Quaternion.Euler(0, 0, rotationY);
        for (int i = 0; i < tran.childCount; i++)
        {
            teamFlag.Add(tran.GetChild(i));
        }
        
        oursFlag = new List<Transform>();
        tran = ChildFlag.FindChild("oursFlag");
        tran.localRotation = Quaternion.Euler(0, 0, rotationY);
        for (int i = 0; i < tran.childCount; i++)
        {
            oursFlag.Add(tran.GetChild(i));
        }
        tran = null;

        miniMap.transform.localScale=new Vector3(0.85f,0.85f,0.85f);
    }
    /// <summary>
    /// Stay 1 until Init computes them from the map info.
    /// </summary>
    private float scaleH = 1;
    private float scaleW = 1;
    /// <summary>
    /// 地图显示高
    /// </summary>
    private int height = 1;
    private int width = 1;
    /// <summary>
    /// 圆半径
    /// </summary>
    private float r=65.5f;
    /// <summary>
    /// Builds the label from string-table entries: map name plus a line text formatted with mLine.
    /// In the god-cemetery scene a pass-number text is prefixed, showing the current pass or, when
    /// that is zero or less, the pass plus one (0 shows 1). One-player and team-zone scenes drop
    /// the line text.
    /// </summary>
    public void SetMapName(int mName, int mLine)
    {
        labMapName = transform.parent.Find("MiniFlag/MapName/Label_MapName").GetComponent<UILabel>();
        string tempStr = UnitySingleton<DataManager>.Instance.GetString(720041);
        tempStr = string.Format(tempStr, mLine);
        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_GODCEMETERY)
        {
            if (UnitySingleton<UIManager>.Instance.GetUIBrushTower() != null)
            {
                if (UnitySingleton<UIManager>.Instance.GetUIBrushTower().GetCurPassNum() > 0)
                {
                    tempStr = string.Format(UnitySingleton<DataManager>.Instance.GetString(700402), UnitySingleton<UIManager>.Instance.GetUIBrushTower().GetCurPassNum()) + tempStr;
                }
                else
                {
                    tempStr = string.Format(UnitySingleton<DataManager>.Instance.GetString(700402), (UnitySingleton<UIManager>.Instance.GetUIBrushTower().GetCurPassNum() + 1)) + tempStr;
                }               
            }  
        }
        else if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_ONEPLAYE || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_TEAM_ZONE)
        {
            tempStr = string.Empty;
        }
        labMapName.text = UnitySingleton<DataManager>.Instance.GetString(mName) + tempStr;
    }
    /// <summary>
    /// 帧数
    /// </summary>
    private float frametimes = 0.05f;
    /// <summary>
    /// frametimes counts down by frame time and resets to 0.05 once negative, so the minimap
    /// refreshes about 20 times a second instead of every frame.
    /// </summary>
    void Update()
    {
        frametimes -= Time.deltaTime;
        if (frametimes < 0)
        {
            frametimes = 0.05f;
            if (bInit && tplayer != null)
            {
                // World x maps to minimap x and world z to minimap y. With scaleW 0.5 and x 300
                // the pixel is 150; with cen.x 128 and width 256, _X is 22/256, about 0.086.
                float x = scaleW*tplayer.position.x;
                float y = scaleH * tplayer.position.z;
                miniMap.material.SetFloat("_X", (x - cen.x)/width);
                miniMap.material.SetFloat("_Y", (y - cen.y)/height);

                // Vector3.Angle is unsigned, 0 to 180. For headings with positive x it becomes 360
                // minus the angle, so facing +x gives 90, then 270, and the Z rotation turns the
                // right way.
                float angle = Vector3.Angle(tplayer.forward, Vector3.forward);
                angle = tplayer.forward.x > 0 ? 360 - angle : angle;
                mainFlag.localRotation = Quaternion.Euler(0, 0, angle);
                // The Update*Pos methods read the main player's position, so they run only when
                // one exists.
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer() != null)
                {
                    UpdatePos();
                }
            }
        }
    }
    private int maxCount = 0;
    /// <summary>
    /// 55 display pixels are converted to a world-unit radius for the manager queries; with scaleH
    /// 0.5 that is 110 units. Each query overwrites poslist and maxCount, so each Update*Pos call
    /// must follow its own query directly.
    /// </summary>
    private void UpdatePos()
    {
        
        poslist.Clear();
        poslist = UnitySingleton<MonsterManager>.Instance.GetNPCPos(55/scaleH);
        maxCount = poslist.Count;
        UpdateNpcPos();

        poslist.Clear();
        poslist = UnitySingleton<PlayerManager>.Instance.GetPlayersPos(55/scaleH);
        maxCount = poslist.Count;
        UpdatePlayerPos();
    
        poslist.Clear();
        poslist = UnitySingleton<MonsterManager>.Instance.GetMonsterPos(55 / scaleH);
        maxCount = poslist.Count;
        UpdateMonsterPos();
        
    }
    /// <summary>
    /// Each marker is placed at the NPC's offset from the main player, using x and z scaled by
    /// flagScale and the map scale. Only the first npcFlag.Count NPCs are shown, and spare markers
    /// are hidden.
    /// </summary>
    private void UpdateNpcPos()
    {
        Vector3 pos = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPosition();
        // A move of more than 0.1 units flips alwaysrun between two positions, so it alternates
        // while the player keeps moving and stays still otherwise.
        if (Vector3.Distance(pos,proPos)>0.1f)
        {
            proPos = pos;
            if (ismove)
            {
                alwaysrun.localPosition = alwaysrun.localPosition + Vector3.one / 10;
                ismove = false;
            }
            else
            {
                alwaysrun.localPosition = alwaysrun.localPosition - Vector3.one / 10;
                ismove = true;
            }
        }
        for (int i = 0; i < npcFlag.Count; i++)
        {
            if (i < maxCount)
            {
                temp = poslist[i].pos - pos;
                npcFlag[i].gameObject.SetActive(true);
                npcFlag[i].localPosition = new Vector3(flagScale * scaleW * temp.x, flagScale * scaleH * temp.z, 0);
            }
            else
                npcFlag[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Chooses which way alwaysrun moves on the next detected step.
    /// </summary>
    private bool ismove = true;
    private void UpdateMonsterPos()
    {
        Vector3 pos = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPosition();
        for (int i = 0; i < monsterFlag.Count; i++)
        {
            if (i < maxCount)
            {
                temp = poslist[i].pos - pos;
                monsterFlag[i].gameObject.SetActive(true);
                monsterFlag[i].localPosition = new Vector3(flagScale * scaleW * temp.x, flagScale * scaleH * temp.z, 0);
            }
            else
                monsterFlag[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Sorts entries by type: 2 goes to oursFlag, 3 to othersFlag, 4 to teamFlag, and other types
    /// are skipped. Counters keep climbing past a pool's size, which makes the hiding loops start
    /// at or beyond the end. For example, three type-3 entries with five othersFlag markers leave
    /// indices 3 and 4 hidden.
    /// </summary>
    private void UpdatePlayerPos()
    {
        int j = 0;
        int k = 0, l = 0;
        Vector3 pos = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPosition();
        for (int i = 0; i < maxCount; i++)
        {
            if (poslist[i].type == 2)
            {
                if (k < oursFlag.Count)
                {
                    temp = poslist[i].pos - pos;
                    oursFlag[k].gameObject.SetActive(true);
                    oursFlag[k].localPosition = new Vector3(flagScale * scaleW * temp.x, flagScale * scaleH * temp.z, 0);
                }
                k++;
            }
            else if (poslist[i].type == 3)
            {
                if (j < othersFlag.Count)
                {
                    temp = poslist[i].pos - pos;
                    othersFlag[j].gameObject.SetActive(true);
                    othersFlag[j].localPosition = new Vector3(flagScale * scaleW * temp.x, flagScale * scaleH * temp.z, 0);
                }
                j++;
            }
            else if (poslist[i].type == 4)
            {
                if (l < teamFlag.Count)
                {
                    temp = poslist[i].pos - pos;
                    teamFlag[l].gameObject.SetActive(true);
                    teamFlag[l].localPosition = new Vector3(flagScale * scaleW * temp.x, flagScale * scaleH * temp.z, 0);
                }
                l++;
            }
        }
        for (int i = k; i < oursFlag.Count; i++)
        {
            oursFlag[i].gameObject.SetActive(false);
        }
        for (int i = j; i < othersFlag.Count; i++)
        {
            othersFlag[i].gameObject.SetActive(false);
        }
        for (int i = l; i < teamFlag.Count; i++)
        {
            teamFlag[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Opens the full map with the texture stored by Init, only in the main scene and only for the
    /// listed scene types.
    /// </summary>
    public void TouchOnClick()
    {
        if (UnitySingleton<UIManager>.Instance.IsMainScene)
        {
            if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_INVALID
                || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CAMPBATTLE
                || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_WORLDTREE
                 || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_BLOODSTONE
                 || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR
                 || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_TEAM_ZONE
                 || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR
                )
            {
                UnitySingleton<UIManager>.Instance.uiMainController.ShowMapUI(mytexture);
            }
        }
    }
}
/// <summary>
/// World position plus a type code; UpdatePlayerPos reads types 2, 3 and 4.
/// </summary>
public struct MiniPosInfo
{
    public Vector3 pos;
    public byte type;
    public MiniPosInfo(Vector3 p, byte type)
    {
        pos = p;
        this.type = type;
    }
}
