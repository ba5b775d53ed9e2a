/*
 * Monster spawn entry: ID, level, count and a world position.
 */
using UnityEngine;
public struct MonsterInfo
{
    public int id;
    public int level;
    public int num;
    public Vector3 pos;
}
