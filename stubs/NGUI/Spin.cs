// Stand-in for NGUI's Spin example script (no NGUI here): spins its object; nothing is drawn here,
// so it only exists to be found.
using UnityEngine;

public class Spin : MonoBehaviour
{
}
