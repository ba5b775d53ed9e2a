/*
 * Empty component with no state and no behaviour.
 */
using com.game;
using UnityEngine;

public class UISendGMCMD : MonoBehaviour
{
    public UISendGMCMD()
    {
    }
}
