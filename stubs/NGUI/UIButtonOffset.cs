// Stand-in for NGUI's UIButtonOffset (no NGUI here): shifts a button while pressed; nothing is
// drawn here, so it only exists to be enabled or disabled.
using UnityEngine;

public class UIButtonOffset : MonoBehaviour
{
}
