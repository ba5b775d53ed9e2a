/*
 * Keeps the active buffs of each role in a two-level dictionary, first by role ID and then by buff
 * ID, so a role holds at most one buff per ID. AddBuff and DeleteBuff are the public entry points.
 * They take a lock on the dictionary, route to the private add, update or delete helpers, play or
 * destroy effects, and then refresh the main-scene buff counter. Other members read the
 * dictionary, count buffs or clear them when a role dies or the scene changes. Init must run
 * first, since the dictionary is null until then.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuffManager : UnitySingleton<BuffManager>, IManager
{
    /// <summary>
    /// 基础BUFF集合
    /// key：roleID
    /// value:基础BUFF
    /// </summary>
    public Dictionary<long, Dictionary<long, BasicBuff>> basicBuffDic;

    public bool Init()
    {
        basicBuffDic = new Dictionary<long, Dictionary<long, BasicBuff>>();
        return true;
    }

    #region 简单的BUFF添加、删除、更新
    /// <summary>
    /// AddBuff基础方法，只向BUFF字典中添加BUFF，请勿直接调用
    /// 添加BUFF
    /// </summary>
    /// <param name="roleID">角色ID</param>
    /// <param name="basicBuff">BUFF</param>
    private void AddBuffByOnly(long roleID, BasicBuff basicBuff)
    {
        //添加BUFF之间先判断角色的BUFF集合里有没有，没有就把BUFF添加进字典中，如果有还要判断这个BUFF和参数BUFF是不是同一个ID，不是的话也把BUFF添加到这个集合里
        //每种不同ID的BUFF只能存在一个
        if (!basicBuffDic.ContainsKey(roleID))
        {
            AddBuffDicByNew(roleID, basicBuff);
        }
        else if (!basicBuffDic[roleID].ContainsKey(basicBuff.ID))
        {
            AddbuffByNew(roleID, basicBuff);
        }
        else
        {
            UpdateBuffOnly(roleID, basicBuff);
        }
    }

    /// <summary>
    /// 创建新的BUFF队列，并添加BUFF
    /// </summary>
    /// <param name="roleID"></param>
    /// <param name="basicBuff"></param>
    private void AddBuffDicByNew(long roleID, BasicBuff basicBuff)
    {
        Dictionary<long, BasicBuff> newDic = new Dictionary<long, BasicBuff>();
        newDic.Add(basicBuff.ID, basicBuff);
        basicBuffDic.Add(roleID, newDic);
    }

    /// <summary>
    /// 添加新的BUFF
    /// </summary>
    /// <param name="roleID"></param>
    /// <param name="basicBuff"></param>
    private void AddbuffByNew(long roleID, BasicBuff basicBuff)
    {
        if (!basicBuffDic[roleID].ContainsKey(basicBuff.ID))
            basicBuffDic[roleID].Add(basicBuff.ID, basicBuff);
        else
            UpdateBuffOnly(roleID, basicBuff);
    }

    /// <summary>
    /// UpdateBuffOnly:只更新BUFF字典中的BUFF，请勿直接调用
    /// 更新BUFF
    /// </summary>
    /// <param name="roleID"></param>
    /// <param name="basicBuff"></param>
    private void UpdateBuffOnly(long roleID, BasicBuff basicBuff)
    {
        if (basicBuffDic.ContainsKey(roleID) && basicBuffDic[roleID].ContainsKey(basicBuff.ID))
            basicBuffDic[roleID][basicBuff.ID].Update(basicBuff);
    }

    /// <summary>
    /// 稍上级方法的基础，请勿直接调用
    /// 删除BUFF
    /// </summary>
    /// <param name="roleID">角色ID</param>
    /// <param name="basicBuffID">BUFF ID</param>
    private void DeleteBuffOnly(long roleID, long basicBuffID)
    {
        if (basicBuffDic.ContainsKey(roleID))
        {
            if (basicBuffDic[roleID].ContainsKey(basicBuffID))
            {
                basicBuffDic[roleID].Remove(basicBuffID);
            }
            else
            {
                Helper.LogError("删除BUFF失败，找不到buffID：" + basicBuffID);
            }
        }
        else
        {
            Helper.LogError("删除BUFF失败，找不到roleID：" + roleID);
        }
    }

    /// <summary>
    /// 获取BUFF
    /// </summary>
    /// <param name="roleID"></param>
    /// <param name="basicBuffID"></param>
    /// <returns></returns>
    public BasicBuff GetBasicBuffByOnly(long roleID, long basicBuffID)
    {
        if (basicBuffDic.ContainsKey(roleID) && basicBuffDic[roleID].ContainsKey(basicBuffID))
        {
            return basicBuffDic[roleID][basicBuffID];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 是否有BUFF
    /// </summary>
    /// <param name="roleID"></param>
    /// <param name="buffID"></param>
    /// <returns></returns>
    public bool HasBasicBuff(long roleID, long buffID)
    {
        if (basicBuffDic.ContainsKey(roleID) && basicBuffDic[roleID].ContainsKey(buffID))
            return true;
        else
            return false;
    }
    #endregion 简单的BUFF添加、删除、更新
    #region 添加删除BUFF
    /// <summary>
    /// 添加BUFF
    /// </summary>
    /// <param name="role"></param>
    /// <param name="buff"></param>
    public void AddBuff(Role role, BasicBuff buff)
    {
        lock (basicBuffDic)
        {
            //先判断是不是有这个BUFF，再判断有没有角色的BUFF集合
            if (HasBasicBuff(role.ID, buff.ID))
            {
                UpdateBuffOnly(role.ID, buff);
            }
            else
            {
                AddBuffByOnly(role.ID, buff);
                if (role.HasModel)
                {
                    buff.PlayEffect(role);
                }
            }
            UpdateBuffCount();
        }
    }

    /// <summary>
    /// 删除BUFF
    /// </summary>
    /// <param name="roleID"></param>
    /// <param name="buffID"></param>
    public void DeleteBuff(long roleID, long buffID)
    {
        lock (basicBuffDic)
        {
            if (HasBasicBuff(roleID, buffID))
            {
                // The buff is fetched before removal because the effect can no longer be reached
                // once the entry is gone.
                BasicBuff buff = GetBasicBuffByOnly(roleID, buffID);
                buff.DestroyEffect();
                DeleteBuffOnly(roleID, buffID);

                UpdateBuffCount();
            }
            else
            {
                Helper.LogError(string.Format("Not found this buff:{0} in roleid:{1}.", buffID, roleID));
                // Refreshes the counter even when nothing was removed.
                UpdateBuffCount();
            }
        }
    }

    /// <summary>
    /// 删除某个角色的所有BUFF，比如角色死亡
    /// </summary>
    /// <param name="roleID"></param>
    public void CleanBuffByRole(long roleID)
    {
        if (basicBuffDic.ContainsKey(roleID))
        {
            CleanAllShowBuff(basicBuffDic[roleID]);
            basicBuffDic[roleID].Clear();
        }
    }

    /// <summary>
    /// 清空所有角色的BUFF，比如切换场景
    /// </summary>
    public void CleanBuffByAll()
    {
        basicBuffDic.Clear();
    }

    /// <summary>
    /// 清空所有显示的BUFF特效
    /// </summary>
    /// <param name="buffDic"></param>
    public void CleanAllShowBuff(Dictionary<long, BasicBuff> buffDic)
    {
        foreach (BasicBuff buff in buffDic.Values)
        {
            buff.DestroyEffect();
        }
    }
    #endregion 添加删除BUFF
    /// <summary>
    /// 获取某个角色的BUFF数量，用于UI显示
    /// </summary>
    /// <param name="roleID"></param>
    /// <returns></returns>
    public int GetBuffCountByRoleID(long roleID)
    {
        if (basicBuffDic.ContainsKey(roleID))
        {
            return basicBuffDic[roleID].Count;
        }
        return 0;
    }

    /// <summary>
    /// 根据玩家ID获取玩家BUFFDIC
    /// </summary>
    /// <param name="roleID"></param>
    /// <returns></returns>
    public Dictionary<long, BasicBuff> GetBuffDicByRoleID(long roleID)
    {
        if (basicBuffDic.ContainsKey(roleID))
        {
            return basicBuffDic[roleID];
        }
        return new Dictionary<long, BasicBuff>();
    }

    /// <summary>
    /// 更新本场景BUFF数量
    /// </summary>
    private void UpdateBuffCount()
    {
        if (UnitySingleton<UIManager>.Instance.IsMainScene)
            UnitySingleton<UIManager>.Instance.uiMainController.UpdateBuffCount();
    }
    /// <summary>
    /// 获取主角身上是否还有传入buffid的buff
    /// </summary>
    /// <param name="buffID"></param>
    /// <returns></returns>
    public bool HasThisBuffAtMainPlayer(long buffID)
    {
        long mainPlayerId = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID;
        if (basicBuffDic.ContainsKey(mainPlayerId))
        {
            foreach (BasicBuff basicBuff in basicBuffDic[mainPlayerId].Values)
            {
                if (basicBuff.ModelID == buffID)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
