/*
 * Declares the three monster tables that LoadMonsterList fills together: index to name, name to
 * index, and name to the MonsterBase record that GetMonster returns.
 */
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;

public partial class DataManager : UnitySingleton<DataManager>, IManager
{
    private Dictionary<uint, string> MonsterListIndex = new Dictionary<uint, string>();

    private Dictionary<string, uint> MonsterListName = new Dictionary<string, uint>();

    private Dictionary<string, MonsterBase> MonsterList = new Dictionary<string, MonsterBase>();

}
