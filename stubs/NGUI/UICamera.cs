// Stand-in for NGUI's UICamera (no NGUI here): the UI's event source. Here input comes from
// UIInputDriver (stand-in API), so this only holds its settings.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public bool useTouch = true;
}
