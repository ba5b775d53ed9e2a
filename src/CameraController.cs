/*
 * Places the main camera behind and above the object this component is attached to, and keeps it
 * aimed there. LateUpdate calls Apply each frame once Init has set bInit. FixedUpdate plays a
 * timed orbit while the GameApp bCameraMove flag is set. Update turns a two-finger pinch into
 * changes of field of view or of distance and height. SetShake fills shared shake state that
 * UpdateShake advances, and the resulting offsets are added to the camera position.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class CameraController : MonoBehaviour
{
	private bool bInit;

	private bool cameracanmove = true;

	/// <summary>
	/// Read from Screen when the component is created and read again in Init(Player); Update uses
	/// them to bound where touches count.
	/// </summary>
	private float w = Screen.width;

	private float h = Screen.height;

	public float distance = 8f;

	public float height = 6f;

	public float angularSmoothLag = 0.3f;

	public float angularMaxSpeed = 15f;

	public float heightSmoothLag = 0.3f;

	private float fieldOfViewDis;

	private float fieldOfViewHei;

	public float snapSmoothLag = 0.2f;

	public float snapMaxSpeed = 720f;

	public float clampHeadPositionScreenSpace = 0.75f;

	public float lockCameraTimeout = 0.2f;

	public bool bCamerMoive;

	public bool blockface;

	private Vector3 headOffset = Vector3.zero;

	private Vector3 centerOffset = new Vector3(0f, 0.4f, 0f);

	private float targetHeight = 10f;

	private Player mainplayer;

	public Transform cameraTransform;

	public float rotationY;

	private float heightVelocity;

	private float angleVelocity;

	private float offsetX;

	private float offsetY;

	private float offsetZ;

	private Vector3 firstV3 = Vector3.zero;

	private Vector3 curV3 = Vector3.zero;

	private bool MouseMiddle;

	private float _value = 1f;

	private Vector2 oldPosition1 = new Vector2(0f, 0f);

	private Vector2 oldPosition2 = new Vector2(0f, 0f);

	private float changvalue;

	private float fdistance;

	private float touchvalue;

	private EShakeType shakeType;

	private int shakeIndex;

	private bool bShake;

	private float shake;

	private float shakeL;

	private float shakeR;

	private float shakeTime;

	private float tempTime;

	public bool bBossMovie;

	private Vector3 startVec;

	/// <summary>
	/// movetime counts down the 3.5 s intro orbit in FixedUpdate; movedistance scales the default
	/// distance 8 and height 6 during it.
	/// </summary>
	private float movetime = 3.5f;

	private float movedistance = 1f;

	/// <summary>
	/// cameracanmove is reset on every call, but after the first success the rest is skipped. If
	/// there is no main camera, bInit stays false, so LateUpdate keeps doing nothing.
	/// </summary>
	public void Init(Player role)
	{
		cameracanmove = true;
		if (bInit)
		{
			return;
		}
		rotationY = UnitySingleton<SceneManager>.Instance.GetMapRotationY();
		mainplayer = role;
		if (Camera.main == null)
		{
			Helper.LogError("Not found main camer!");
			return;
		}
		cameraTransform = Camera.main.transform;
		Camera.main.fieldOfView = 45f;
		Apply(transform);
		w = Screen.width;
		h = Screen.height;
		// Aims the camera straight at this object once Apply has placed it.
		cameraTransform.rotation = Quaternion.LookRotation(transform.position - cameraTransform.position);
		bInit = true;
	}

	/// <summary>
	/// Creates and activates a new Player, so the mainplayer.IsActive check in LateUpdate passes.
	/// </summary>
	public void Init()
	{
		cameraTransform = Camera.main.transform;
		Apply(transform);
		mainplayer = new Player();
		mainplayer.SetActive(true);
		cameraTransform.rotation = Quaternion.LookRotation(transform.position - cameraTransform.position);
		bInit = true;
	}

	/// <summary>
	/// Camera position is target + centerOffset + height up, then distance back along yaw
	/// rotationY, plus the shake offsets. For example, with the target at the origin, rotationY 0,
	/// distance 8 and height 6, the camera sits at (0, 6.4, -8). While a shake runs, rotation is
	/// not updated.
	/// </summary>
	private void Apply(Transform dummyTarget)
	{
		Vector3 vector = transform.position + centerOffset;
		Vector3 vector2 = transform.position + headOffset;
		float value = transform.eulerAngles.y;
		float eulerAngles_y = cameraTransform.eulerAngles.y;
		float target = value;
		eulerAngles_y = Mathf.SmoothDampAngle(eulerAngles_y, target, ref angleVelocity, angularSmoothLag, angularMaxSpeed);
		eulerAngles_y = angleVelocity;
		cameraTransform.position = Vector3.up * height + vector;
		cameraTransform.position += Quaternion.Euler(0f, rotationY, 0f) * Vector3.back * distance;
		cameraTransform.position += new Vector3(offsetX, offsetY, offsetZ);
		if (!bShake)
		{
			SetUpRotation(vector, vector2);
		}
		// With blockface set, the yaw follows the target's own yaw, which takes effect on the next
		// Apply.
		if (blockface)
		{
			rotationY = transform.rotation.eulerAngles.y;
		}
	}

	/// <summary>
	/// Returns the old finger gap minus the new one, so it is positive when the fingers move
	/// closer. For example, 100 px apart before and 80 px now gives 20.
	/// </summary>
	private float isEnlarge(Vector2 o1, Vector2 o2, Vector2 n1, Vector2 n2)
	{
		float num = Mathf.Sqrt((o1.x - o2.x) * (o1.x - o2.x) + (o1.y - o2.y) * (o1.y - o2.y));
		float num2 = Mathf.Sqrt((n1.x - n2.x) * (n1.x - n2.x) + (n1.y - n2.y) * (n1.y - n2.y));
		return num - num2;
	}

	/// <summary>
	/// Runs the intro in three phases of remaining time. At a 0.02 s fixed step, the first 1.5 s
	/// takes about 75 steps, scaling movedistance to about 0.625 and turning the yaw about 180
	/// degrees. The middle phase turns it another 180 degrees. The last 0.5 s widens back to about
	/// 1.025.
	/// </summary>
	private void FixedUpdate()
	{
		if (!UnitySingleton<GameApp>.Instance.bCameraMove)
		{
			return;
		}
		movetime -= Time.fixedDeltaTime;
		if (movetime > 0f)
		{
			if (movetime > 2f)
			{
				movedistance -= 0.005f;
				distance = 8f * movedistance;
				height = 6f * movedistance;
				rotationY += 2.4f;
			}
			else if (movetime < 2f && movetime > 0.5)
			{
				rotationY += 2.4f;
			}
			else if (movetime <= 0.5 && movetime > 0f)
			{
				movedistance += 0.016f;
				distance = 8f * movedistance;
				height = 6f * movedistance;
			}
		}
		else
		{
			// When time runs out, clears the flag, re-enables touch and restores the defaults and
			// counters, so the sequence can run again.
			UnitySingleton<GameApp>.Instance.bCameraMove = false;
			UnitySingleton<UIManager>.Instance.TouchLimit(true);
			distance = 8f;
			height = 6f;
			rotationY = UnitySingleton<SceneManager>.Instance.GetMapRotationY();
			movetime = 3.5f;
			movedistance = 1f;
		}
	}

	/// <summary>
	/// Pinch zoom needs at least two touches, no intro running, UI type 0 and at least one of the
	/// first two touches moving.
	/// </summary>
	private void Update()
	{
		if (UnitySingleton<GameApp>.Instance.bCameraMove || Input.touchCount <= 1)
		{
			return;
		}
		if ((int)UnitySingleton<UIManager>.Instance.CurUIType != 0)
		{
			return;
		}
		if (Input.GetTouch(0).phase != TouchPhase.Moved && Input.GetTouch(1).phase != TouchPhase.Moved)
		{
			return;
		}
		Vector2 position = Input.GetTouch(0).position;
		Vector2 position2 = Input.GetTouch(1).position;
		fieldOfViewDis = distance;
		fieldOfViewHei = height;
		// Both touches must lie in a central band, x from w/6 to 4w/5 and y from h/10 to 5h/6. For
		// example, with w = 1920, x must be between 320 and 1536.
		if (position.x > w * 4f / 5f || position2.x > w * 4f / 5f || position.x < w / 6f || position2.x < w / 6f)
		{
			return;
		}
		if (position.y > h * 5f / 6f || position2.y > h * 5f / 6f || position.y < h / 10f || position2.y < h / 10f)
		{
			return;
		}
		// The old positions come from the last frame that passed all checks and start at (0, 0).
		touchvalue = isEnlarge(oldPosition1, oldPosition2, position, position2);
		SceneManager scene = UnitySingleton<SceneManager>.Instance;
		// In bCamMove mode, the field of view moves in 0.8 steps within 15 to 55. Otherwise
		// distance and height move in 0.5 steps within the scene limits.
		if (scene.bCamMove)
		{
			if (touchvalue > 0f)
			{
				Camera.main.fieldOfView += 0.8f;
				if (Camera.main.fieldOfView > 55f)
				{
					Camera.main.fieldOfView = 55f;
				}
			}
			else
			{
				Camera.main.fieldOfView -= 0.8f;
				if (Camera.main.fieldOfView < 15f)
				{
					Camera.main.fieldOfView = 15f;
				}
			}
		}
		else if (touchvalue > 0f)
		{
			// Returns before the old positions are stored, so the next frame compares against an
			// earlier pair.
			if (fieldOfViewDis >= scene.disMax && fieldOfViewHei >= scene.heiMax)
			{
				return;
			}
			fieldOfViewDis += 0.5f;
			fieldOfViewHei += 0.5f;
			// Each value is clamped to its own limit, so one can stop while the other keeps
			// growing.
			distance = (fieldOfViewDis >= scene.disMax) ? scene.disMax : fieldOfViewDis;
			height = (fieldOfViewHei >= scene.heiMax) ? scene.heiMax : fieldOfViewHei;
		}
		else
		{
			if (fieldOfViewDis <= scene.disMin && fieldOfViewHei <= scene.heiMin)
			{
				return;
			}
			fieldOfViewDis -= 0.5f;
			fieldOfViewHei -= 0.5f;
			distance = (fieldOfViewDis <= scene.disMin) ? scene.disMin : fieldOfViewDis;
			height = (fieldOfViewHei <= scene.heiMin) ? scene.heiMin : fieldOfViewHei;
		}
		oldPosition1 = position;
		oldPosition2 = position2;
	}

	public void SetFieldOfView()
	{
		Camera.main.fieldOfView = 45f;
	}

	/// <summary>
	/// Runs after movement so the camera uses the target's final position for the frame. It is
	/// skipped when not initialized, when the player is inactive, after SetCamerInArean, or in
	/// either camera-movie mode.
	/// </summary>
	private void LateUpdate()
	{
		if (!bInit || !mainplayer.IsActive() || !cameracanmove || bCamerMoive)
		{
			return;
		}
		if (UnitySingleton<SceneManager>.Instance.bCamMove)
		{
			return;
		}
		if (bBossMovie)
		{
			// In boss-movie mode, the camera stays at the position saved by SetShake, plus shake
			// offsets, instead of following.
			UpdateForMovie();
		}
		else
		{
			Apply(transform);
		}
		UpdateShake();
	}

	/// <summary>
	/// Sets a fixed pose and stops following until Init(Player) sets cameracanmove again.
	/// </summary>
	public void SetCamerInArean()
	{
		cameracanmove = false;
		cameraTransform = Camera.main.transform;
		cameraTransform.localPosition = new Vector3(25.3f, 24f, 8f);
		cameraTransform.localRotation = Quaternion.Euler(18f, 0f, 0f);
		Camera.main.fieldOfView = 26f;
		Camera.main.nearClipPlane = 0.3f;
		Camera.main.farClipPlane = 150f;
	}

	/// <summary>
	/// Yaw comes from the horizontal direction to the target. Pitch comes from the forward*distance
	/// + down*height vector: 6 down over 8 forward gives about 36.9 degrees.
	/// </summary>
	private void SetUpRotation(Vector3 centerPos, Vector3 headPos)
	{
		Vector3 position = cameraTransform.position;
		Vector3 vector = transform.position - position;
		Quaternion lhs = Quaternion.LookRotation(new Vector3(vector.x, 0f, vector.z));
		Vector3 vector2 = Vector3.forward * distance + Vector3.down * height;
		cameraTransform.rotation = lhs * Quaternion.LookRotation(vector2);
	}

	/// <summary>
	/// Each phase ramps the offset from 0 toward shake using tempTime/shakeTime, which Mathf.Lerp
	/// clamps to 1. The phases target shakeL, then shakeR, then 0, then end. For example, at
	/// tempTime 0.05 of a 0.1 phase with shake 0.2, the offset is 0.1.
	/// </summary>
	private void UpdateShake()
	{
		if (!bShake)
		{
			return;
		}
		tempTime += Time.deltaTime;
		float num = 0f;
		num = Mathf.Lerp(num, shake, tempTime / shakeTime);
		if (tempTime > shakeTime)
		{
			shakeIndex++;
			switch (shakeIndex)
			{
			case 1:
				tempTime = 0f;
				shake = shakeR;
				break;
			case 2:
				tempTime = 0f;
				shake = 0f;
				break;
			case 3:
				tempTime = 0f;
				bShake = false;
				shakeType = EShakeType.NONE;
				shakeIndex = 0;
				break;
			}
		}
		// Only the chosen axis gets an offset; the NONE case clears all three after the last
		// phase.
		switch (shakeType)
		{
		case EShakeType.SHAKE_X:
			offsetX = num;
			break;
		case EShakeType.SHAKE_Y:
			offsetY = num;
			break;
		case EShakeType.SHAKE_Z:
			offsetZ = num;
			break;
		case EShakeType.NONE:
			offsetX = 0f;
			offsetY = 0f;
			offsetZ = 0f;
			break;
		}
	}

	/// <summary>
	/// A delay below 0.0001 starts at once; otherwise a coroutine waits first. Either way, starting
	/// a shake replaces any shake already running.
	/// </summary>
	public void SetShake(float val1, float val2, float time, float delay, EShakeType type)
	{
		if ((double)delay < 0.0001)
		{
			SetShake(val1, val2, time, type);
		}
		else
		{
			StartCoroutine(_SetShake(val1, val2, time, delay, type));
		}
	}

	private IEnumerator _SetShake(float val1, float val2, float time, float delay, EShakeType type)
	{
		yield return new WaitForSeconds(delay);
		SetShake(val1, val2, time, type);
	}

	private void SetShake(float val1, float val2, float time, EShakeType type)
	{
		shakeL = val1;
		shakeR = val2;
		// The total time is split evenly over the three phases.
		shakeTime = time / 3f;
		tempTime = 0f;
		bShake = true;
		shake = val1;
		shakeIndex = 0;
		shakeType = type;
		// Saved for UpdateForMovie, which shakes around this fixed point.
		startVec = cameraTransform.position;
	}

	private void UpdateForMovie()
	{
		if (bShake)
		{
			cameraTransform.position = startVec + new Vector3(offsetX, offsetY, offsetZ);
		}
	}
}
