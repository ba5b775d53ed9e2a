/*
 * Keeps the friend, blacklist and foe lists as RelationBaseData records, plus name lists for
 * pending friend invites and foe additions. Lookups run linearly by player id or by name and
 * return false or null on a miss. Deletion removes the first record with the id. SortFoeList,
 * SortFrendList and SortBlackList share Comper, which orders by bLine and then by level.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Debug = UnityEngine.Debug;
using com.game.proto;

public partial class DataManager : UnitySingleton<DataManager>, IManager
{
    public List<com.game.proto.RelationBaseData> FriendList = new List<com.game.proto.RelationBaseData>();
    public List<com.game.proto.RelationBaseData> BlackList = new List<com.game.proto.RelationBaseData>();
    public List<com.game.proto.RelationBaseData> FoeList = new List<com.game.proto.RelationBaseData>();
    public List<string> FriendInvite = new List<string>();
    public List<string> FoeAddList = new List<string>();

    /// <summary>
    /// FriendInvite keeps each player name once; a repeated invite from the same name is ignored.
    /// </summary>
    public void AddFriendInvite(string playername)
    {
        if (!FriendInvite.Contains(playername))
        {
            FriendInvite.Add(playername);
        }
    }

    //检查是否是好友
    public bool IsMyFriend(long id)
    {
        com.game.proto.RelationBaseData Rel;
        // Walks FriendList with its struct enumerator and returns true on the first playerID
        // match.
        List<com.game.proto.RelationBaseData>.Enumerator t = FriendList.GetEnumerator();
        while (t.MoveNext())
        {
            Rel = t.Current;
            if (Rel.playerID == id)
            {
                return true;
            }
        }
        return false;
    }
    //检查是否是仇人
    public bool IsMyFoe(long id)
    {

        for (int i = 0; i < FoeList.Count; i++)
        {
            if (FoeList[i].playerID == id)
            {
                return true;
            }
        }
        return false;
    }
    //检查是否是黑名单
    public bool IsMyBlcak(long id)
    {
        for (int i = 0; i < BlackList.Count; i++)
        {
            if (BlackList[i].playerID == id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Removes only the first record with this id and leaves the loop at once, so the index shift
    /// caused by RemoveAt cannot skip an entry.
    /// </summary>
    public void DeleteFrendList(long playerid)
    {
        for (int i = 0; i < FriendList.Count; i++)
        {
            if (FriendList[i].playerID == playerid)
            {
                FriendList.RemoveAt(i);
                break;
            }
        }
    }
    public void DeleteFoeList(long playerid)
    {
        for (int i = 0; i < FoeList.Count; i++)
        {
            if (FoeList[i].playerID == playerid)
            {
                FoeList.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Name matching uses string.Equals, an exact, case-sensitive ordinal comparison. null is
    /// returned when no friend has this name, the same as for the id overload.
    /// </summary>
    public com.game.proto.RelationBaseData GetFriend(string name)
    {
        for (int i = 0; i < FriendList.Count; i++)
        {
            if (FriendList[i].playerName.Equals(name))
            {
                return FriendList[i];
            }
        }
        return null;
    }

    public com.game.proto.RelationBaseData GetFriend(long playerid)
    {
        for (int i = 0; i < FriendList.Count; i++)
        {
            if (FriendList[i].playerID == playerid)
            {
                return FriendList[i];
            }
        }
        return null;
    }
    public com.game.proto.RelationBaseData GetBlack(long playerid)
    {
        for (int i = 0; i < BlackList.Count; i++)
        {
            if (BlackList[i].playerID == playerid)
            {
                return BlackList[i];
            }
        }
        return null;
    }
    public com.game.proto.RelationBaseData GetBlack(string name)
    {
        for (int i = 0; i < BlackList.Count; i++)
        {
            if (BlackList[i].playerName.Equals(name))
            {
                return BlackList[i];
            }
        }
        return null;
    }

    public com.game.proto.RelationBaseData GetFoe(long playerid)
    {
        for (int i = 0; i < FoeList.Count; i++)
        {
            if (FoeList[i].playerID == playerid)
            {
                return FoeList[i];
            }
        }
        return null;
    }
    public com.game.proto.RelationBaseData GetFoe(string name)
    {
        for (int i = 0; i < FoeList.Count; i++)
        {
            if (FoeList[i].playerName.Equals(name))
            {
                return FoeList[i];
            }
        }
        return null;
    }

    public void SortFoeList()
    {
        FoeList.Sort(Comper);
    }

   public void SortFrendList()
    {
        FriendList.Sort(Comper);
    }

    public void SortBlackList()
    {
        BlackList.Sort(Comper);
    }

    /// <summary>
    /// Records with the same bLine are ordered by ComperLevel; otherwise ComperLine decides, so
    /// bLine always outranks level.
    /// </summary>
    private int Comper(com.game.proto.RelationBaseData a, com.game.proto.RelationBaseData b)
    {
        if (a.bLine == b.bLine)
        {
            return ComperLevel(a, b);
        }
        else
        {
            return ComperLine(a, b);
        }
    }
    
    private int ComperLevel(com.game.proto.RelationBaseData a, com.game.proto.RelationBaseData b)
    {
        // Returns -1 only when a.level is strictly greater, so higher levels sort first. Example:
        // 40 against 35 gives -1, and 35 against 40 gives 1.
        return a.level <= b.level ? 1 : -1; 
    }

    private int ComperLine(com.game.proto.RelationBaseData a, com.game.proto.RelationBaseData b)
    {
        // Returns -1 only when a.bLine is strictly greater, so higher bLine values come first.
        // Example: 1 against 0 gives -1.
        return a.bLine <= b.bLine ? 1 : -1;
    }

    /// <summary>
    /// Same first-match removal as DeleteFrendList, applied to BlackList.
    /// </summary>
    public void DeleteBlackList(long playerid)
    {
        for (int i = 0; i < BlackList.Count; i++)
        {
            if (BlackList[i].playerID == playerid)
            {
                BlackList.RemoveAt(i);
                break;
            }
        }

    }
}
