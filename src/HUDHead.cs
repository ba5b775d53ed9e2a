/*
 * Drives the overhead plate of a player, monster or NPC: a name line, a team line, a title line, a
 * PK label, a title icon and an NPC icon, all NGUI widgets found under this transform. Init must
 * run first, because the other methods use the widget references it caches. SetInfo or
 * UpDateHeadInfo fill the text lines and place the title icon and the PK block to the right of the
 * name. UpdateNameColor and SetNameColor choose the name's color tag from the unit type, PK mode,
 * team, scene and VIP level. The NPC icon methods show a marker above the head, and Show and Hide
 * keep PlayerManager's count of visible plates in step.
 */
using System;
using UnityEngine;

/// <summary>
/// 玩家、NPC头顶信息脚本
/// </summary>
public class HUDHead : MonoBehaviour
{
    //玩家名字
    UILabel uiName;
    //玩家国家
    UILabel uiTeam;
    //玩家帮会
    UILabel uiTitle;
    //玩家PK
    UILabel uiPK;
    /// <summary>
    /// Container of the PK label. Init hides it, and the layout methods move it sideways so it sits
    /// after the title icon or after the name.
    /// </summary>
    GameObject objPK;
    //玩家头像
    UISprite uiIcon;
    //NPC头像
    UISprite uiNpcIcon;
    //称号图标
    private UISprite RankIcon;

    /// <summary>
    /// ShowNpcIcon creates this the first time it shows an icon and reuses it afterwards, so the
    /// bobbing motion is set up only once per plate.
    /// </summary>
    TweenPosition NpcIconTP = null;

    public void Init()
    {
        // Child names must match the prefab. A missing child makes FindChild return null and the
        // GetComponent call then throws, so Init has to run on a complete plate before any other
        // method.
        uiIcon = transform.FindChild("Icon").GetComponent<UISprite>();
        uiNpcIcon = transform.FindChild("IconNpc").GetComponent<UISprite>();
        uiName = transform.FindChild("Label1").GetComponent<UILabel>();
        uiTeam = transform.FindChild("Label2").GetComponent<UILabel>();
        uiTitle = transform.FindChild("Label3").GetComponent<UILabel>();
        objPK = transform.FindChild("PK").gameObject;
        uiPK = transform.FindChild("PK/Label4").GetComponent<UILabel>();
        RankIcon = transform.FindChild("MRankIcon").GetComponent<UISprite>();
        // The title icon, PK block and NPC icon start hidden, and later calls turn them on only
        // when there is something to show.
        RankIcon.gameObject.SetActive(false);
        objPK.SetActive(false);
        uiNpcIcon.enabled = false;
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        // CurHeadShowNum is a shared count of visible plates. Hide and Show change it on every
        // call without checking the current state, so they are meant to be called in pairs.
        UnitySingleton<PlayerManager>.Instance.CurHeadShowNum--;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        UnitySingleton<PlayerManager>.Instance.CurHeadShowNum++;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {
        // Empties the text and hides both icons, but leaves the title icon and the PK block as
        // they are.
        uiIcon.enabled = false;
        uiNpcIcon.enabled = false;
        uiName.text = string.Empty;
        uiTeam.text = string.Empty;
        uiTitle.text = string.Empty;
        uiPK.text = string.Empty;
    }

    /// <summary>
    /// 更新职业
    /// </summary>
    /// <param name="job"></param>
    public void UpdateJob(string job)
    {
        uiTeam.text = job;
    }

    /// <summary>
    /// Takes a PlayerInfoType value as an int and applies rules in order: first the color for the
    /// type, then the war-scene color by attack mode, then the VIP prefix, so later steps win.
    /// Strings use NGUI color tags, [RRGGBB] to open a color and [-] to close it.
    /// </summary>
    public void UpdateNameColor(string name, int type, Player player)
    {
        string nameTmp = string.Empty;
        switch ((PlayerInfoType)type)
        {
            //玩家
            case PlayerInfoType.PLAYERINFOTYPE_PLAYER:
                {
                    nameTmp = "[FFFFFF]" + name + "[-]";
                    // Bpk decides whether the unit counts as hostile under its PK mode. Red wins
                    // over the team color, and the team color wins over white.
                    if (Bpk(player))
                    {
                        uiName.text = "[FF0000]" + name + "[-]";
                    }
                    else if (UnitySingleton<DataManager>.Instance.TeamHaveMember(player.ID) == true)
                    {
                        uiName.text = "[00FFFF]" + name + "[-]";
                    }
                    else
                    {
                        uiName.text = nameTmp;
                    }

                    // In a city war scene the colored name is replaced by a tag built from a
                    // string-table entry plus DisName. The tag is red when the player's trade id
                    // equals its city-war trade id and blue otherwise.
                    if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR)
                    {
                        if (player.myTrade.tradeID == player.myTrade.citywartradeid)
                        {
                            uiName.text = "([ff0000]" + UnitySingleton<DataManager>.Instance.GetString(741014) + "[-])" + player.DisName;
                        }
                        else
                        {
                            uiName.text = "([00b5ff]" + UnitySingleton<DataManager>.Instance.GetString(741013) + "[-])" + player.DisName;
                        }
                    }

                    break;
                }
            // Monsters default to cyan and turn red only when Bpk reports them as hostile.
            case PlayerInfoType.PLAYERINFOTYPE_MONSTER:
                {
                    nameTmp = "[00FFFF]" + name + "[-]";
                    if (Bpk(player))
                    {
                        uiName.text = "[FF0000]" + name + "[-]";
                    }
                    else
                    {
                        uiName.text = nameTmp;
                    }
                    break;
                }
            //NPC
            case PlayerInfoType.PLAYERINFOTYPE_NPC:
                {
                    nameTmp = "[FFFFFF]" + name + "[-]";
                    if (Bpk(player))
                    {
                        uiName.text = "[FF0000]" + name + "[-]";
                    }
                    else
                    {
                        uiName.text = nameTmp;
                    }
                    break;
                }
            //其他人
            case PlayerInfoType.PLAYERINFOTYPE_OTHERPLAYER:
                {
                    // The other-player variants use a fixed color and skip Bpk, so the PK label is
                    // not refreshed for them.
                    uiName.text = "[00b4ff]" + name + "[-]";
                    break;
                }
            //其他人
            case PlayerInfoType.PLAYERINFOTYPE_OTHERPLAYER_CAMPB:
                {
                    uiName.text = "[ff0000]" + name + "[-]";
                    break;
                }
            //联赛PK的头顶名字规则
            case PlayerInfoType.PLAYERINFOTYPE_TEAM_LEAGUE:
                {
                    // League names use DisName rather than the name argument, and this case also
                    // writes the camp into player.WarType. A trade war compares the trade id
                    // against the A and B side ids, and a balance war looks the player up in
                    // WarInfoList. A trade id that matches neither side, or any other scene type,
                    // leaves the name and WarType unchanged.
                    if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR)
                    {
                        Helper.LogError("玩家队伍：" + player.myTrade.szFamilyName + "A队名称：" + UnitySingleton<DataManager>.Instance.Atradename + "B队名称：" + UnitySingleton<DataManager>.Instance.Btradename);
                        if (player.myTrade.tradeID == UnitySingleton<DataManager>.Instance.tradewar_aid)
                        {
                            uiName.text = "[ff0000]" + player.DisName + "[-]";
                            player.WarType = (int)WarPKCamp.CampA;
                            Helper.LogError("红色");
                        }
                        else if (player.myTrade.tradeID == UnitySingleton<DataManager>.Instance.tradewar_bid)
                        {
                            uiName.text = "[00b5ff]" + player.DisName + "[-]";
                            player.WarType = (int)WarPKCamp.CampB;
                            Helper.LogError("蓝色");
                        }
                    }
                    else if(UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR)
                    {
                        if (CheckGroupIsA(player.ID))
                        {
                            uiName.text = "[ff0000]" + player.DisName + "[-]";
                            player.WarType = (int)WarPKCamp.CampA;
                            Helper.LogError("红色");
                        }
                        else
                        {
                            uiName.text = "[00b5ff]" + player.DisName + "[-]";
                            player.WarType = (int)WarPKCamp.CampB;
                            Helper.LogError("蓝色");
                        }
                    }
                    break;
                }
            //公共有名字没颜色
            case PlayerInfoType.PLAYERINFOTYPE_NOCOLORNAME:
                {
                    uiName.text = player.DisName;
                    break;
                }
            case PlayerInfoType.PLAYERINFOTYPE_WHITECOLOR_CITY_OWNER:
                {
                    if (player.myTrade.tradeID == player.myTrade.citywartradeid)
                    {
                        uiName.text = "([ff0000]" + UnitySingleton<DataManager>.Instance.GetString(741014) + "[-])" + player.DisName;
                    }
                    else
                    {
                        uiName.text = "([00b5ff]" + UnitySingleton<DataManager>.Instance.GetString(741013) + "[-])" + player.DisName;
                    }
                    break;
                }
            //其他人黄名字
            case PlayerInfoType.PLAYERINFOTYPE_YELLOW_OTHERPLAYER:
                {
                    uiName.text = player.DisName;
                    break;
                }
        }

        // The war scene overrides every type above by attack mode: mode 6 gives blue, mode 7 gives
        // red, and any other mode keeps the earlier text.
        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_WAR_SCENE)
        {
            if (player.bAttackModel == 6)
            {
                uiName.text = "[00b4ff]" + player.DisName + "[-]";
            }
            else if (player.bAttackModel == 7)
            {
                uiName.text = "[ff0000]" + player.DisName + "[-]";
            }
        }

        // The prefix keeps a '.' inside its tag. For example, level 3 gives [fff600]VIP3.[-] in
        // front of the name. UpVipLevel splits on that dot to find the prefix again.
        if (player.VipLevel >= 1)
        {
            uiName.text = "[fff600]VIP" + player.VipLevel.ToString() + ".[-]" + uiName.text;
        }
    }

    /// <summary>
    /// Does a linear search of WarInfoList by player id. A player who is not in the list counts as
    /// side B, because the method falls through to false.
    /// </summary>
    bool CheckGroupIsA(long id)
    {
        int Num = UnitySingleton<DataManager>.Instance.WarInfoList.Count;
        for (int i = 0; i < Num; i++)
        {
            if (UnitySingleton<DataManager>.Instance.WarInfoList[i].playerID == id)
            {
                return UnitySingleton<DataManager>.Instance.WarInfoList[i].isA;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true when the name should show as hostile. It also refreshes the PK label from the
    /// attack mode on every call, so any caller of Bpk updates that label as well.
    /// </summary>
    bool Bpk(Player player)
    {
        uiPK.text = UnitySingleton<DataManager>.Instance._GetPKColor(player.bAttackModel);

        switch ((PkStateType)player.bAttackModel)
        {
            case PkStateType.PKMODEL_PEACEMODE:
                return false;
            // Team mode counts as hostile unless the player is in the local team.
            case PkStateType.PKMODEL_TEAMMODE:
                if (UnitySingleton<DataManager>.Instance.TeamHaveMember(player.ID) == true)
                {
                    return false;
                }
                return true;
            case PkStateType.PKMODEL_ALLTHEMODE:
                return true;
            // Guild mode always marks the main player itself as hostile, and otherwise compares
            // trade ids with the main player. An unknown mode value falls to default and counts as
            // hostile.
            case PkStateType.PKMODEL_GUILDMODE:
                if (player.IsMain)
                    return true;
                if (player.myTrade.tradeID != UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.tradeID)
                {
                    return true;
                }
                return false;
            default:
                return true;
        }

    }

    /// <summary>
    /// 设置名字颜色
    /// </summary>
    public void SetNameColor(Player player, string name)
    {
        //名字颜色
        if (Bpk(player) && player.ID != UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID)
        {
            uiName.text = "[FF0000]" + name + "[-]";
        }

        // UpdateNameColor then rebuilds the name under the player type, applying the PK, team,
        // scene and VIP rules again.
        UpdateNameColor(name, (int)PlayerInfoType.PLAYERINFOTYPE_PLAYER, player);
    }

    /// <summary>
    /// 玩家建立头顶
    /// </summary>
    /// <param name="name"></param>
    /// <param name="team"></param>
    /// <param name="rankname"></param>
    public void SetInfo(string name, string team, string rankname, string titleiconname)
    {
        //名字颜色
        uiName.text = name;
        // A name equal to any entry in the team member list gets the light-cyan team color. The
        // loop keeps running after a match, which only writes the same text again.
        int Num = UnitySingleton<DataManager>.Instance.teamMember.Count;
        for (int i = 0; i<Num;i++)
        {
            if (name.Equals(UnitySingleton<DataManager>.Instance.teamMember[i].playerName))
            {
                uiName.text = "[66FFFF]" + name +"[-]";
            }
        }

        float xoffpos = 0;
        uiIcon.enabled = false;
        // An empty team with a non-empty rankname moves rankname up to the team line and clears
        // the title line; otherwise each value goes to its own line. Both branches compute the
        // same x offset: the name's x plus half its width, half the title icon's scale and 5. For
        // example, a name at 0 that is 100 wide, with a 20-wide icon, gives 0 + 50 + 10 + 5 = 65.
        if (team.Equals(string.Empty) && !rankname.Equals(string.Empty))  //没有阵营说明是怪无名字讲怪物等级显示阵营上
        {
            uiTeam.text = rankname;
            uiTitle.text = string.Empty;
            xoffpos = uiName.transform.localPosition.x + (uiName.GetSizeX() /2 + RankIcon.transform.localScale.x / 2 +5);
        }
        else
        {
            uiTeam.text = team;
            uiTitle.text = rankname;
            xoffpos = uiName.transform.localPosition.x + (uiName.GetSizeX()/2 + RankIcon.transform.localScale.x/2 + 5);
        }

        // With a title icon, the icon moves to the offset and the PK block goes 8 units past the
        // icon's scale: 65 + 20 + 8 = 93 in the example. Without an icon, the PK block sits at
        // offset + 3, which is 68.
        if (!string.IsNullOrEmpty(titleiconname))
        {
            RankIcon.spriteName = titleiconname;
            RankIcon.gameObject.SetActive(true);
            Vector3 tlocalpos = RankIcon.transform.localPosition;
            RankIcon.transform.localPosition = new Vector3(xoffpos, RankIcon.transform.localPosition.y, tlocalpos.z);
            objPK.transform.localPosition = new Vector3(RankIcon.transform.localPosition.x + RankIcon.transform.localScale.x + 8, objPK.transform.localPosition.y, objPK.transform.localPosition.z);
        }
        else
        {
            RankIcon.gameObject.SetActive(false);
            objPK.transform.localPosition = new Vector3(xoffpos + 3, objPK.transform.localPosition.y, objPK.transform.localPosition.z);
        }
    }

    /// <summary>
    /// 直接更新角色头顶昵称称号信息
    /// </summary>
    /// <param name="tittle"></param>
    public void UpdateTittleShow(string tittle)
    {
        // This is the only method that checks whether the label reference exists before using it.
        if (uiTitle != null)
        {
            uiTitle.text = tittle;
        }
    }

    /// <summary>
    /// 设置称号效果
    /// </summary>
    /// <param name="titlecolor"></param>
    /// <param name="tittlestr"></param>
    public void SetTitleEffect(Color titlecolor,string tittlestr)
    {
        // Only when the team line currently shows tittlestr does it become bold, with a gradient
        // from titlecolor down to white. Otherwise the team line goes back to normal style with no
        // gradient.
        if (uiTeam.text.Equals(tittlestr))
        {
            uiTeam.fontStyle = UnityEngine.FontStyle.Bold;
            uiTeam.applyGradient = true;
            uiTeam.gradientTop = titlecolor;
            uiTeam.gradientBottom = Color.white;
        }
        else
        {
            uiTeam.fontStyle = UnityEngine.FontStyle.Normal;
            uiTeam.applyGradient = false;
            uiTitle.gradientTop = titlecolor;
        }
    }


    /// <summary>
    /// Uses the same text layout and horizontal placement as SetInfo but leaves the name alone, and
    /// adds an optional NPC icon above the text. The icon goes 30 above the team line in the
    /// rankname-only case, or 40 above the title line otherwise, and is forced to 60 by 60 at x 0.
    /// </summary>
    public void UpDateHeadInfo(string team, string rankname, string titleiconname, string NpcIconName)
    {
        float xoffpos = 0;
        float yoffpos = uiName.transform.localPosition.y + 30;
        if (team.Equals(string.Empty) && !rankname.Equals(string.Empty))  //没有阵营说明是怪无名字讲怪物等级显示阵营上
        {
            uiTeam.text = rankname;
            uiTitle.text = string.Empty;
            xoffpos = uiName.transform.localPosition.x + (uiName.GetSizeX() / 2 + RankIcon.transform.localScale.x / 2 + 5);
            yoffpos = uiTeam.transform.localPosition.y + 30;
        }
        else
        {
            uiTeam.text = team;
            uiTitle.text = rankname;
            xoffpos = uiName.transform.localPosition.x + (uiName.GetSizeX() / 2 + RankIcon.transform.localScale.x / 2 + 5);
            yoffpos = uiTitle.transform.localPosition.y + 40;
        }

        if (!string.IsNullOrEmpty(titleiconname))
        {
            RankIcon.spriteName = titleiconname;
            RankIcon.gameObject.SetActive(true);
            Vector3 tlocalpos = RankIcon.transform.localPosition;
            RankIcon.transform.localPosition = new Vector3(xoffpos, RankIcon.transform.localPosition.y, tlocalpos.z);
            objPK.transform.localPosition = new Vector3(RankIcon.transform.localPosition.x + RankIcon.transform.localScale.x + 8, objPK.transform.localPosition.y, objPK.transform.localPosition.z);
        }
        else
        {
            RankIcon.gameObject.SetActive(false);
            objPK.transform.localPosition = new Vector3(xoffpos + 3, objPK.transform.localPosition.y, objPK.transform.localPosition.z);
        }

        if (!string.IsNullOrEmpty(NpcIconName))
        {
            uiNpcIcon.enabled = true;
            uiNpcIcon.spriteName = NpcIconName;
            uiNpcIcon.transform.localScale = new Vector3(60, 60, 0);
            uiNpcIcon.transform.localPosition = new Vector3(0, yoffpos, 0);
        }
        else
        {
            uiNpcIcon.enabled = false;
        }
    }

    /// <summary>
    /// 显示NPCHEAD
    /// </summary>
    public void ShowNpcIcon(int icon, string title)
    {
        // The team line shows the NPC title, or is cleared when title is empty.
        if (!title.Equals(string.Empty))
        {
            uiTeam.text = title;
        }
        else
        {
            uiTeam.text = string.Empty;
        }

        // A positive icon id becomes a sprite name through Helper.GetIconString. The icon sits at
        // y 85 when a title occupies the team line and at y 40 otherwise. Zero or a negative id
        // hides it.
        if (icon > 0)
        {
            uiNpcIcon.enabled = true;
            uiNpcIcon.spriteName = Helper.GetIconString(icon);
            uiNpcIcon.MakePixelPerfect();

            if (!title.Equals(string.Empty))
            {
                uiNpcIcon.transform.localPosition = new Vector3(0, 85, 0);
            }
            else
            {
                uiNpcIcon.transform.localPosition = new Vector3(0, 40, 0);
            }

            //特殊处理
            if (NpcIconTP == null)
            {
                // The tween is added only once. Its start is taken from the position set on this
                // first call, and it moves to y 95 and back every 0.5 seconds, so later calls keep
                // bobbing from that first start position.
                NpcIconTP = uiNpcIcon.gameObject.AddComponent<TweenPosition>();
                NpcIconTP.from = uiNpcIcon.transform.localPosition;
                NpcIconTP.to = new Vector3(0, 95, 0);
                NpcIconTP.style = UITweener.Style.PingPong;
                NpcIconTP.duration = 0.5f;
                NpcIconTP.enabled = true;
            }
        }
        else
        {
            uiNpcIcon.enabled = false;
        }

    }

    /// <summary>
    /// 对话状态清空
    /// </summary>
    public void setnonequesticon()
    {
        // Clears the sprite name but leaves the widget enabled.
        uiNpcIcon.spriteName = string.Empty;
    }

    /// <summary>
    /// 设置头顶icon
    /// </summary>
    public void SetHeadIcon(string iconname)
    {
        // An empty name hides the NPC icon instead of showing a blank sprite. iconname must not be
        // null, because Equals is called on it.
        if (!iconname.Equals(string.Empty))
        {
            uiNpcIcon.enabled = true;
            uiNpcIcon.spriteName = iconname;
        }
        else
        {
            uiNpcIcon.enabled = false;
        }
    }

    /// <summary>
    /// Overrides the scale and position set by UpDateHeadInfo or ShowNpcIcon, so call it after
    /// those to keep custom values.
    /// </summary>
    public void SetHeadIconScaleandPos(Vector3 v3scale,Vector3 v3pos)
    {
        uiNpcIcon.transform.localScale = v3scale;
        uiNpcIcon.transform.localPosition = v3pos;
    }


    /// <summary>
    /// 刷新VIP等级显示
    /// </summary>
    public void UpVipLevel(Player player)
    {
        // Levels below 1 leave the name unchanged. If the prefix is already there, the text is
        // split on '.', and only when there are exactly two pieces is the first piece replaced.
        // For example, [fff600]VIP3.[-]Bob at level 5 becomes [fff600]VIP5[-].[-]Bob. Any further
        // dot in the text makes more pieces, and then the text is left as it is.
        if(player.VipLevel >= 1)
        {
            if (uiName.text.StartsWith("[fff600]VIP"))
            {
                string sName = uiName.text;
                string[] sArry = sName.Split('.');
                if (sArry.Length == 2)
                {
                    sName = sName.Replace(sArry[0], "[fff600]VIP" + player.VipLevel + "[-]");
                    uiName.text = sName;
                }
            }
            else
            {
                uiName.text = "[fff600]VIP" + player.VipLevel + ".[-]" + uiName.text;
            }
        }
    }

    /// <summary>
    /// Has an empty body, so calling it changes nothing.
    /// </summary>
    public void UpTopLevel(Player player)
    {
      
    }
}
