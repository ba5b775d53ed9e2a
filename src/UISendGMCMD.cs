using com.game;
using Engine.Utility;
using UnityEngine;

/// <summary>
/// Has no members.
/// </summary>
public class UISendGMCMD : MonoBehaviour
{
    public UISendGMCMD()
    {
    }
}
