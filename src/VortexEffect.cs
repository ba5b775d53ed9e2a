using UnityEngine;

/// <summary>
/// The camera's vortex image effect (the screen twist of a scene change). UIManager turns it on and
/// drives angle from 0 to 1080 degrees and back; without a renderer it only holds the angle.
/// </summary>
public class VortexEffect : MonoBehaviour
{
    public float angle = 0f;
}
