/*
 * When bChangeScale is set, scales this object down once at startup, for screens 640 high or wider
 * than 1024 by a non-multiple.
 */
using UnityEngine;

public class ChangeScale : MonoBehaviour 
{

	private const float myWidth = 1024f;
	private const float myHeight = 768f;


	private float newX;
	private float newY;
	private float newScale;

    public bool bChangeScale;

	void Start()
	{
        if (bChangeScale)
        {
            if (Screen.height == 640)
            {
                transform.localScale = new Vector3(0.92f, 0.92f, 0.92f);
            }
            else if (Screen.width > 1024 && (Screen.width % 1024!=0))
            {
                // A 1280-wide screen leaves 256, so it gets 0.95; 2048 leaves 0 and keeps its
                // scale.
                transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
            }
        }
	}
}
