/*
 * Adds one private AssetUpdate instance, decomPreesion, to the shared DataManager partial class.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

/***************************************
 * 
 * 游戏数据初始化
 * 
 * 
 * *************************************/

public partial class DataManager : UnitySingleton<DataManager>, IManager
{

    private AssetUpdate decomPreesion = new AssetUpdate();

}
