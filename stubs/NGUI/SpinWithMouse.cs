// Stand-in for NGUI's SpinWithMouse example script (no NGUI here): turns `target` when dragged;
// there is no dragging here, so it only holds its target.
using UnityEngine;

public class SpinWithMouse : MonoBehaviour
{
    public Transform target;
}
