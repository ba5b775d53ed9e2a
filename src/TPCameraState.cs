/*
 * Holds named third-person camera parameters. The constructor and InitDefalut fill two preset
 * sets, and showvalue logs the offsets and height.
 */
using UnityEngine;

public class TPCameraState : MonoBehaviour
{
	public string Name;

	public float forward;

	public float right;

	public float maxDistance;

	public float minDistance;

	public float Height;

	public TPCameraState(string name)
	{
		Name = name;
		forward = -1f;
		right = 0.35f;
		maxDistance = 6.5f;
		minDistance = 0.5f;
		Height = 1.5f;
	}

	public void showvalue()
	{
		Helper.LogError(string.Concat("forward:", forward, "right:", right, "Height:", Height));
	}

	public void InitDefalut()
	{
		Name = "walk";
		forward = -1f;
		right = 0f;
		maxDistance = 6.5f;
		minDistance = 0.25f;
		Height = 1f;
	}
}
