// Stand-in for NGUI's UIFont (no NGUI here): a bitmap font reference with no glyphs.
using UnityEngine;

public class UIFont : MonoBehaviour, INGUIFont
{
}
