// Stand-in for NGUI's UIDragObject (no NGUI here): drags `target` with the pointer; there is no
// dragging here, so it only holds its target.
using UnityEngine;

public class UIDragObject : MonoBehaviour
{
    public Transform target;
}
