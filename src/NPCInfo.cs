/*
 * NPC placement: ID, world position and rotation.
 */
using UnityEngine;
public struct NPCInfo
{
    public int id;
    public Vector3 pos;
    public Quaternion rotation;
}
