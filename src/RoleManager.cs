/*
 * Keeps players, monsters and dropped goods in step with the main player by sending deletions,
 * lookups and death events to PlayerManager, MonsterManager or GoodsManager according to a numeric
 * type: 1 for players, 2 for monsters and 500 for dropped goods. Loop scans all three managers and
 * queues into m_DelRoleList each non-main entity more than 40 units away horizontally, plus goods
 * on another map. It then deletes those entries in a second pass and empties the list. AroundRole
 * is the type-and-id pair that these lists hold, compared by value. SceneManager.ChangeSceneClear
 * calls RemoveAll when a map is left.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RoleManager : MySingleton<RoleManager>
{

    /// <summary>
    /// Read only by bInOneThreeList and emptied by RemoveAll; nothing in this class adds to it or
    /// to RoleListThree.
    /// </summary>
    private List<AroundRole> RoleListOne = new List<AroundRole>();     //1单位范围

    private List<AroundRole> RoleListThree = new List<AroundRole>();   //3单位范围

    /// <summary>
    /// Separate from m_QuestRoleList: this queue is only emptied by RemoveAll, while the membership
    /// checks use the list instead.
    /// </summary>
    private Queue<AroundRole> QuestRoleList = new Queue<AroundRole>(); //问题单位列表

    /// <summary>
    /// Keyed by role id; DeletRole drops an id's entry before deleting the role, and RemoveAll
    /// empties it.
    /// </summary>
    private Dictionary<long, DeleteRole> DeleteRoleList = new Dictionary<long, DeleteRole>(); //准备删除的玩家

    /// <summary>
    /// Public list of type-and-id pairs waiting for deletion. Loop fills and flushes it in one
    /// call, ClearRoleList flushes whatever else was added, and bInDeleList searches it by id
    /// alone.
    /// </summary>
    public List<AroundRole> m_DelRoleList = new List<AroundRole>();

    private List<AroundRole> m_QuestRoleList = new List<AroundRole>();

    /// <summary>
    /// While true, Loop returns at once, so no distant entity is removed; EnterScene also checks it
    /// before applying the map's camera distance.
    /// </summary>
    public bool bStartMovie = false;

    //中间层，处理需要删除的ID或者正在删除的ID
    public void DeletRole(long id, UInt32 type)
    {
        // The pending-delete entry and the UI selection are cleared for any type. A type other
        // than 1, 2 or 500 gets only those two steps and deletes nothing.
        if (DeleteRoleList.ContainsKey(id)) DeleteRoleList.Remove(id);
        UnitySingleton<UIManager>.Instance.CancelSelectObject(id);
        switch (type)
        {
            case 1:    //玩家
                {
                    UnitySingleton<PlayerManager>.Instance.DelPlayer(id);
                    break;
                }
            case 2:    //怪物
                {
                    UnitySingleton<MonsterManager>.Instance.DelMonster(id);
                    break;
                }
            case 500:  //掉落物品
                {
                    UnitySingleton<GoodsManager>.Instance.DeleteDropGoods(id);
                    break;
                }
        }
    }

    /// <summary>
    /// Empties the four private tracking collections; m_DelRoleList and m_QuestRoleList keep their
    /// entries.
    /// </summary>
    public void RemoveAll()
    {
        RoleListOne.Clear();
        RoleListThree.Clear();
        QuestRoleList.Clear();
        DeleteRoleList.Clear();
    }

    /// <summary>
    /// Only types 1 and 2 are looked up. Any other type, including 500, logs an error and returns
    /// null, while a type 1 or 2 miss returns whatever the manager gives without logging.
    /// </summary>
    public Role GetRole(UInt32 uType, long uID)
    {
        if (uType == 2)
            return UnitySingleton<MonsterManager>.Instance.GetMonster(uID);
        else if (uType == 1)
            return UnitySingleton<PlayerManager>.Instance.GetPlayer(uID);

        Helper.LogError("not found this role:" + uID + " type:" + uType);
        return null;
    }

    /// <summary>
    /// Type 500 is not handled here and gives false, unlike CheckRoleInList.
    /// </summary>
    public bool HasRole(UInt32 uType, long uID)
    {
        // The main user's own id counts as present whatever uType is; HasRole(2, selfID) returns
        // true without asking MonsterManager.
        long selfID = UnitySingleton<PlayerManager>.Instance.GetMainUserID();
        if (uID == selfID) return true;

        if (uType == 2)
            return UnitySingleton<MonsterManager>.Instance.InMonsterList(uID);
        else if (uType == 1)
            return UnitySingleton<PlayerManager>.Instance.InPlayerList(uID);
        return false;
    }

    /// <summary>
    /// Calls OnDeath on the matching player or monster only if its manager currently has it;
    /// unknown ids and other types are ignored without logging.
    /// </summary>
    public void Death(int uType, long uID)
    {
        if (uType == 2)
        {
            if (UnitySingleton<MonsterManager>.Instance.GetMonster(uID) != null)
                UnitySingleton<MonsterManager>.Instance.GetMonster(uID).OnDeath();
        }
        else if (uType == 1)
        {
            if (UnitySingleton<PlayerManager>.Instance.GetPlayer(uID) != null)
                UnitySingleton<PlayerManager>.Instance.GetPlayer(uID).OnDeath();
        }
    }

    //在问题列表中
    public bool bInQuestRoleList(AroundRole data)
    {
        // Contains goes through AroundRole.Equals, so a separately built instance with the same
        // type and id counts as a member.
        if (m_QuestRoleList.Contains(data))
            return true;
        return false;
    }

    //是否是正在删除的角色包含死亡以及离开AOI
    public bool bInDeleList(long playerid)
    {
        // Matches on id only and ignores type, so a player and a monster sharing an id both count.
        for (int i = 0; i < m_DelRoleList.Count; i++)
        {
            if (m_DelRoleList[i].id == playerid)
                return true;
        }
        return false;
    }

    //在10M和3M的周围队列中
    public bool bInOneThreeList(AroundRole data)
    {
        if (RoleListOne.Contains(data))
            return true;
        if (RoleListThree.Contains(data))
            return true;
        return false;
    }

    /// <summary>
    /// Duplicate type-and-id pairs are skipped, because Contains compares through
    /// AroundRole.Equals.
    /// </summary>
    public void AddInQuestRoleList(AroundRole data)
    {
        if (!m_QuestRoleList.Contains(data))
        {
            m_QuestRoleList.Add(data);
        }

    }

    /// <summary>
    /// 检查场景中是否存在该角色
    /// </summary>
    public bool CheckRoleInList(UInt32 type, Int64 ID)
    {
        // Unlike HasRole, this also covers type 500 and gives the main user no special case; any
        // other type yields false.
        bool bState = false;
        if (type == 1)    //玩家
        {
            bState = UnitySingleton<PlayerManager>.Instance.InPlayerList(ID);
        }
        else if (type == 2)  //怪物
        {
            bState = UnitySingleton<MonsterManager>.Instance.InMonsterList(ID);
        }
        else if (type == 500)  //掉落物品
        {
            bState = UnitySingleton<GoodsManager>.Instance.InGoodsList(ID);
        }
        return bState;
    }

    /// <summary>
    /// 判断玩家，怪物，掉落物品等与主玩家的距离，超出范围或不在当前地图的删除
    /// 类型查看socialdefine中
    /// </summary>
    public void Loop()
    {
        // Without a main player there is no reference position, so nothing is removed.
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer() == null)
        {
            return;
        }

        if (bStartMovie)  //如果开启了剧情视频
        {
            return;
        }
        Vector3 mypos = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().transform.position;
        Vector3 FactPos = Vector3.zero;
        //计算玩家
        List<Player> arrPlayer = UnitySingleton<PlayerManager>.Instance.GetAllPlayer();
        for (int i = 0; i < arrPlayer.Count; i++)
        {
            if (arrPlayer[i] == null)
            {
                continue;
            }
            // The main player is never queued for removal.
            if (arrPlayer[i].IsMain)
            {
                continue;
            }
            FactPos = arrPlayer[i].transform.position;
            // Copying the main player's height makes the check horizontal only. With the main
            // player at (0,5,0) and another at (30,20,30), the distance is sqrt(30*30+30*30),
            // about 42.4, which exceeds 40 and queues it whatever the height gap.
            FactPos.y = mypos.y;
            if (Vector3.Distance(mypos, FactPos) > 40f)
            {
                AroundRole role = new AroundRole();
                role.type = (uint)arrPlayer[i].Type;
                role.id = arrPlayer[i].ID;
                m_DelRoleList.Add(role);
            }
        }

        //计算怪物
        List<Monster> arrMonster = UnitySingleton<MonsterManager>.Instance.GetAllMonster();
        for (int i = 0; i < arrMonster.Count; i++)
        {
            if (arrMonster[i] == null)
            {
                continue;
            }
            FactPos = arrMonster[i].transform.position;
            FactPos.y = mypos.y;
            if (Vector3.Distance(mypos, FactPos) > 40f)
            {
                AroundRole role = new AroundRole();
                role.type = (uint)arrMonster[i].Type;
                role.id = arrMonster[i].ID;
                m_DelRoleList.Add(role);
            }
        }

        //计算掉落物
        List<DropGoods> arrGoods = UnitySingleton<GoodsManager>.Instance.GetAllDropGoods();
        for (int i = 0; i < arrGoods.Count; i++)
        {
            if (arrGoods[i] == null)
            {
                continue;
            }
            FactPos = arrGoods[i].transform.position;
            FactPos.y = mypos.y;
            // Goods are also queued when their mapid differs from SceneManager's CurMapID, even
            // within 40 units.
            if (Vector3.Distance(mypos, FactPos) > 40f || arrGoods[i].mapid != SceneManager.Instance.CurMapID)
            {
                AroundRole role = new AroundRole();
                // Type and id are taken from GetGoods() rather than from the DropGoods object
                // itself.
                role.type = (uint)arrGoods[i].GetGoods().Type;
                role.id = arrGoods[i].GetGoods().ID;
                m_DelRoleList.Add(role);
            }
        }
        // Deletion runs as a second pass after all scans, so the managers are not changed while
        // the loops above walk the lists they returned. Types other than 1, 2 and 500 are skipped.
        for (int i = 0; i < m_DelRoleList.Count; i++)
        {
            switch (m_DelRoleList[i].type)
            {
                case 1:    //玩家
                    {
                        UnitySingleton<PlayerManager>.Instance.DelPlayer(m_DelRoleList[i].id);
                        break;
                    }
                case 2:    //怪物
                    {
                        UnitySingleton<MonsterManager>.Instance.DelMonster(m_DelRoleList[i].id);
                        break;
                    }
                case 500:  //掉落物品
                    {
                        UnitySingleton<GoodsManager>.Instance.DeleteDropGoods(m_DelRoleList[i].id);
                        break;
                    }
            }
        }
        // Emptied so the next Loop starts fresh and bInDeleList stops reporting these ids.
        m_DelRoleList.Clear();
        return;
    }


    /// <summary>
    /// Flushes m_DelRoleList the same way Loop's second pass does, but only when a main player
    /// exists; otherwise the entries stay queued.
    /// </summary>
    public void ClearRoleList()
    {
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer() == null)
        {
            return;
        }
        for (int i = 0; i < m_DelRoleList.Count; i++)
        {
            switch (m_DelRoleList[i].type)
            {
                case 1:    //玩家
                    {
                        UnitySingleton<PlayerManager>.Instance.DelPlayer(m_DelRoleList[i].id);
                        break;
                    }
                case 2:    //怪物
                    {
                        UnitySingleton<MonsterManager>.Instance.DelMonster(m_DelRoleList[i].id);
                        break;
                    }
                case 500:  //掉落物品
                    {
                        UnitySingleton<GoodsManager>.Instance.DeleteDropGoods(m_DelRoleList[i].id);
                        break;
                    }
            }
        }
        m_DelRoleList.Clear();
    }



}


/// <summary>
/// Pairs a role with a start time, both zeroed on construction: startTime is 0 and role is a new
/// AroundRole with type 0 and id 0.
/// </summary>
public class DeleteRole
{
    public int startTime;
    public AroundRole role;
    public DeleteRole()
    {
        startTime = 0;
        role = new AroundRole();
    }
}

public class AroundRole
{
    public uint type;
    public long id;
    /// <summary>
    /// Two AroundRole objects are equal when both type and id match. A null or non-AroundRole
    /// argument gives false. The List.Contains checks in RoleManager depend on this.
    /// </summary>
    public override bool Equals(object st)
    {
        AroundRole roleInfo = st as AroundRole;
        if (roleInfo == null)
        {
            return false;
        }
        if (this.type == roleInfo.type)
        {
            if (this.id == roleInfo.id)
            {
                return true;
            }
        }
        return false;
    }
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
}
