/*
 * Keeps an equipment position in equipPos, set through SetEquipPos or written directly.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;
using com.game.proto;

public partial class DataManager : UnitySingleton<DataManager>, IManager
{
    public void SetEquipPos(int pos)
    {
        this.equipPos = pos;
    }

    public int equipPos = 0;

}
