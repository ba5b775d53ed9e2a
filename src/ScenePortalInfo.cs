/*
 * Scene portal: ID, target map, target index and world position.
 */
using UnityEngine;
public struct ScenePortalInfo
{
    public int id;
    public int tomap;
    public int toIndex;
    public Vector3 pos;
}
