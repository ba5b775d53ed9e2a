using UnityEngine;

/// <summary>
/// One monster row from the NPC table. Every field is a string except the map display flag.
/// </summary>
public class MonsterConfing : MonoBehaviour
{
    //NPC表
    public string q_id;     //怪物ID
    public string q_monster_num;    //怪物编号
    public string q_mapid;  //所在地图ID
    public string q_monster_model;    //怪物模型文件名
    public string q_relive;    //复活间隔
    public string q_Direction;//怪物朝向
    public string q_name;
    public string q_radius;  //怪物偏移量
    public string q_attack;//敌对物品、技能id
    public string q_patrol_time;
    public string q_patrol_pro;
    public string q_whether_display;//是否天空显示名字
    /// <summary>
    /// Byte flag, unlike the string fields above it.
    /// </summary>
    public byte q_NotShowInMap;//是否在地图上显示
}
