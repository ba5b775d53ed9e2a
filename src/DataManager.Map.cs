/*
 * Declares the per-map transmit point lists and the name-keyed monster positions that
 * LoadMapTransmitInfo and LoadMonsterPosInfo fill.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class DataManager : UnitySingleton<DataManager>, IManager
{
    public Dictionary<uint, List<TransmitItem>> MapTransmitInfo = new Dictionary<uint, List<TransmitItem>>();
    private Dictionary<string, PosItem> MonsterPosList = new Dictionary<string, PosItem>();

}
