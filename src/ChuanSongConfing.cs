using UnityEngine;

/// <summary>
/// Placed on a teleport point in the scene.
/// </summary>
public class ChuanSongConfing : MonoBehaviour
{
    //配置 传送点ID
    public int Tomapid; //要传送到哪个地图
    /// <summary>
    /// Camp values: 0 for the middle city, 1 for the right one, 2 for the left one.
    /// </summary>
    public int Camp; //对应的阵营  0中间城市， 1 右边的城市， 2左边的城市

}
