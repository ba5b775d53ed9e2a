// Stand-in for NGUI's UIAtlas (no NGUI here): a sprite atlas reference with no art.
using UnityEngine;

public class UIAtlas : MonoBehaviour, INGUIAtlas
{
}
