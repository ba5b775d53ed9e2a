/*
 * Helpers on TPCameraState that blend or copy its forward, right, maxDistance and Height fields,
 * plus an int formatting shortcut.
 */
using UnityEngine;

public static class ExtensionMethods
{

    /// <summary>
    /// Each field moves linearly toward from by time, which Mathf.Lerp clamps to 0..1: 0 changes
    /// nothing, 1 copies the four fields.
    /// </summary>
    public static void Slerp( this TPCameraState to, TPCameraState from, float time)
    {
        to.forward = Mathf.Lerp(to.forward, from.forward, time);
        to.right = Mathf.Lerp(to.right, from.right, time);
        to.maxDistance = Mathf.Lerp(to.maxDistance, from.maxDistance, time);
        to.Height = Mathf.Lerp(to.Height, from.Height, time);
    }  

    public static void CopyState( this TPCameraState to, TPCameraState from)
    {
        to.forward = from.forward;
        to.right = from.right;
        to.maxDistance = from.maxDistance;
        to.Height = from.Height;
    }

    /// <summary>
    /// The number zero-padded to length digits, as Helper.IntToString (7.IntToString(2) is "07").
    /// </summary>
    public static string IntToString(this int source, int length)
    {
        return Helper.IntToString(source, length);
    }
}
