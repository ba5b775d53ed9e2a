/*
 * Keeps the scene's monsters and NPCs as Monster components in a hashtable keyed by their Int64
 * id. CreateMonster builds each one and registers it through AddMonster, and DelMonster, RemoveAll
 * and Clear take them out. Init must run first, because only GetMonsterNum copes with a null
 * table. The name-and-type search remembers its last hit in oldID until ClearOldId resets it, and
 * the position queries measure from the main player.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using com.game.proto;

public class MonsterManager : UnitySingleton<MonsterManager>, IManager
{
    private System.Collections.Hashtable Monsters;
	/// <summary>
	/// Id of the monster last returned by the name-and-type search; 0 means nothing is remembered.
	/// </summary>
	private long oldID;
	public Dictionary<long, PlayerAttribute> RoundPlayer = new Dictionary<long, PlayerAttribute>();

    public MonsterManager() { }
    //---------------------------------------------------------------------------------
    // 初始化
    public bool Init()
    {
        Monsters = new System.Collections.Hashtable();
        return true;
	}

	public int GetMonsterNum()
	{
		if (Monsters != null)
			return Monsters.Count;
		return 0;
	}
    //---------------------------------------------------------------------------------
    // 创建对象池
    private void CreatePool()
    {

    }

    //--------------------------------------------------------------
    // 删除所有
    public void RemoveAll()
    {
		// Death runs on every entry before the table is emptied, whereas Clear only drops the
		// entries without calling Death.
		lock(Monsters)
		{
			foreach (Monster ma in Monsters.Values)
			{
				ma.Death();
			}
		}
		Monsters.Clear();
	}

	//更新NPC 头顶ICON
	public void UpdateNpcHeadIcon(string orgName)
	{
		lock(Monsters)
		{
			foreach (Monster ma in Monsters.Values)
			{
				// Only the first match in the hashtable's unordered enumeration gets the icon, so
				// with duplicate names it is unspecified which one changes.
				if(ma.OrgName.Equals(orgName)){
					ma.ShowNpcIcon();
					break;
				}
			}
		}
	}

	//更新NPC 头顶ICON
	public void UpdateNpcNoneHeadIcon(string orgName)
	{
		lock(Monsters)
		{
			foreach (Monster ma in Monsters.Values)
			{
				if(ma.OrgName.Equals(orgName)){
					ma.NoneQuestIcon();
					break;
				}
			}
		}
	}

    //获得怪物对象
    public Monster GetMonster(Int64 id)
    {
        if (Monsters.ContainsKey(id))
        {
            return (Monster)Monsters[id];
            
        }
        else
        {
			// Callers get null after this warning and must check for it.
			Helper.LogWarning("not found this monster, id: " + id);
        }
        
        return null;
    }
    //---------------------------------------------------
    // 添加怪物
    public void AddMonster( Int64 id, Monster m)
    {
        if (m == null)
        {
        	Helper.LogError("this monster is null");
            return;
        }
        
        // With a duplicate id the first monster stays and the new one is not stored.
        if (!Monsters.ContainsKey(id))
        {
            Monsters.Add(id, m);
        }
        else
        {
			Helper.LogWarning("has been add this monster, id: " + m.ID);
        }
        
    }

	//--------------------------------------------------------------
	// 删除
	public void DelMonster(Int64 id)
	{
		if (Monsters.ContainsKey(id))
		{
			// Any UI selection of this monster is cancelled before its Death and removal; an
			// unknown id does nothing.
			if(((Monster)Monsters[id]).BSelected())
			{
				UnitySingleton<UIManager>.Instance.CancelSelectObject();
			}
			((Monster)Monsters[id]).Death();
			Monsters.Remove(id);
		}
	}
	//--------------------------------------------------------------
	// 怪物是否存在
	public bool InMonsterList(Int64 id)
	{
		return Monsters.ContainsKey(id);
    }
    //--------------------------------------------------------------
    // 清空怪物列表  delMonster
    public void Clear()
    {      
        Monsters.Clear();
	}

	public void ClearOldId()
	{
		oldID = 0;
	}

	//寻找怪物
	public Monster GetMonster(string oldname,int type)
	{
		// Fast path: the remembered monster is reused only for type 6 with a matching name. For
		// example, a first call with name "X" and type 6 scans, finds id 42 and stores it, so the
		// next such call returns 42 without scanning.
		Monster temp = GetMonster(oldID);
		if(oldID != 0 && temp != null && type == 6 && temp.OrgName.Equals(oldname))
		{
			return GetMonster(oldID);
		}

		System.Collections.IDictionaryEnumerator er = Monsters.GetEnumerator();

		try{
			while(er.MoveNext())
			{
				Monster temp2 = (Monster)er.Value;

				// Both name and type must match, and the first hit in enumeration order wins and
				// becomes oldID.
				if(temp2.OrgName.Equals(oldname) && temp2.m_MonsterType == type)
				{
					oldID = temp2.ID;
					return temp2;
				}
				
				temp2 = null;
			}
		}catch(Exception e){
			Helper.LogError("进入了死循环  "+e.Message);

		}

		return null;
	}

	public List<MiniPosInfo>  GetNPCPos(float distance)
	{
		Vector3 selfPos = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPosition();
		List<MiniPosInfo>  list = new List<MiniPosInfo>();
		lock(Monsters)
		{
			foreach (Monster ve in Monsters.Values)
			{
				if(ve.m_MonsterType == (uint)MONSTERTYPE.TYPE_NPC)
				{
					// The comparison is strict, so an NPC at exactly the given distance is left
					// out; the marker value is 1 here and 5 in GetMonsterPos.
					if((Vector3.Distance(selfPos,ve.GetPosition())) < distance)
					{
						list.Add(new MiniPosInfo(ve.GetPosition(),1));
					}
				}
			}
		}
		return list;
	}

	public List<MiniPosInfo>  GetMonsterPos(float distance)
	{
		Vector3 selfPos = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPosition();
		List<MiniPosInfo>  list = new List<MiniPosInfo>();
		lock(Monsters)
		{
			foreach (Monster ve in Monsters.Values)
			{

				if(ve == null || ve.Baseinfo == null)
					continue;
				// Monsters are picked by Baseinfo.NPCType here, while GetNPCPos uses
				// m_MonsterType.
				if(ve.Baseinfo.NPCType == (long)NPCTYPE.TYPE_MONSTER)
				{
					if((Vector3.Distance(selfPos,ve.GetPosition())) < distance)
					{
						list.Add(new MiniPosInfo(ve.GetPosition(),5));
					}
				}
			}
		}
		return list;
	}

	public List<Monster>  GetAllMonster()
	{
		
		List<Monster>  list = new List<Monster>();

		lock(Monsters)
		{
			foreach (Monster ve in Monsters.Values)
			{
				// Only living ones are copied, into a new list the caller can iterate without
				// holding the lock.
				if(ve.IsAlive)
					list.Add(ve);
			}
		}
		return list;
	}

	public bool GetAroundHaveMonster()
	{
		lock(Monsters)
		{
			foreach (Monster ve in Monsters.Values)
			{
				// Any TYPE_MONSTER entry answers true at once; an NPC counts only when
				// CanBeAttacked is 1 or 2, and NPCs without Baseinfo are skipped.
				if(ve.m_MonsterType == (uint)MONSTERTYPE.TYPE_MONSTER)
				{
					return true;
				}

				if(ve.m_MonsterType == (uint)MONSTERTYPE.TYPE_NPC)
				{
					if(ve.Baseinfo == null)
						continue;
					if(ve.Baseinfo.CanBeAttacked == 2 || ve.Baseinfo.CanBeAttacked == 1)//是敌对才算 MONSTERRELATION.TYPE_HOSTILE
					{
						return true;
					}
				}
			}
		}
		return false;
	}


    public void CreateMonster(long id, MonsterAttribute data, int mtype)
    {
        // An id already present is ignored, so its data is not refreshed.
        if (!InMonsterList(id))
        {
            GameObject go = new GameObject();
            go.transform.parent = UnitySingleton<PoolManager>.Instance.RootObject;
			go.name =  "M_" + id;
            go.layer = LayerMask.NameToLayer("Monster");

			Monster m = go.AddComponent<Monster>();

			// Init(id) runs before SetBaseInfo, and the monster is registered only after both.
			m.Init(id);
            m.SetBaseInfo(data, mtype);

            AddMonster(id, m);

            m = null;
        }
    }
}
