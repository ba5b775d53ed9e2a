/*
 * Drives a Role's CharacterController each physics step along a normalized direction, scaled by
 * Role.Speed. It turns the body toward travel or toward FightDir, and can ease toward a target
 * position set by MoveTo. Init must run first to set role, transform and controller.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class MoveController : MonoBehaviour
{
	private Role role;

	private CharacterController characterController;

	private Transform mytransform;

	private bool MoveState;

	private Vector3 moveDir = Vector3.zero;

	private Vector3 tempPos = Vector3.zero;

	private bool bUpdatePos;

	private Quaternion NewQu = Quaternion.identity;

	private bool bHaveDown = true;

	public void Init(Role obj)
	{
		role = obj;
		mytransform = transform;
		characterController = GetComponent<CharacterController>();
		characterController.center = Vector3.up;
	}

	/// <summary>
	/// Each step covers 8*deltaTime of the remaining gap, about 16% at 0.02 s, and stops within
	/// 0.1.
	/// </summary>
	private void UpdatePos()
	{
		if (!bUpdatePos)
		{
			return;
		}
		if (Vector3.Distance(tempPos, mytransform.position) < 0.1f)
		{
			bUpdatePos = false;
			return;
		}
		// Moves the transform directly rather than through characterController.Move.
		transform.Translate((tempPos - mytransform.position) * Time.deltaTime * 8f, Space.World);
	}

	private void SetUpdatePos(Vector3 pos)
	{
		bUpdatePos = true;
		tempPos = pos;
	}

	public void MoveTo(Vector3 dir, Vector3 pos)
	{
		SetUpdatePos(pos);
		MoveBy(dir);
	}

	public void MoveBy(Vector3 dir)
	{
		// A zero direction normalizes to zero, so MoveState stays true without any horizontal
		// motion.
		MoveState = true;
		dir.Normalize();
		moveDir = dir;
	}

	/// <summary>
	/// Horizontal controller velocity, or zero when no direction is set.
	/// </summary>
	public Vector3 GetRealMove()
	{
		if (moveDir.Equals(Vector3.zero))
		{
			return Vector3.zero;
		}
		return new Vector3(characterController.velocity.x, 0f, characterController.velocity.z);
	}

	private void Move()
	{
		if (!moveDir.Equals(Vector3.zero))
		{
			if (role.bSkillDo && !role.curSkillCanMove)
			{
				if (!role.FightDir.Equals(Vector3.zero))
				{
					transform.rotation = Quaternion.LookRotation(role.FightDir);
				}
			}
			else if (moveDir - new Vector3(0f, moveDir.y, 0f) != Vector3.zero)
			{
				// Uses only the horizontal part and turns 20% of the way per step.
				NewQu = Quaternion.LookRotation(moveDir - new Vector3(0f, moveDir.y, 0f));
				transform.rotation = Quaternion.Slerp(transform.rotation, NewQu, 0.2f);
			}
		}
		// Players other than a main player with bUpdatePos set get a strong downward push each
		// step. Other role types keep the previous value, which starts as true.
		if (role.Type == BaseObject.OBJECT_TYPE.NTYPE_PLAYER)
		{
			if (!((Player)role).IsMain || !((Player)role).bUpdatePos)
			{
				bHaveDown = true;
			}
			else
			{
				bHaveDown = false;
			}
		}
		Vector3 step = moveDir;
		if (bHaveDown)
		{
			step += Vector3.down * 100f;
		}
		// For example, with Speed 6000, direction (1, 0, 0) and the push, the step is (0.12, -12,
		// 0).
		step = step * 0.12f * (role.Speed / 6000f);
		characterController.Move(step);
	}

	public void FixedUpdate()
	{
		UpdatePos();
		if (MoveState)
		{
			Move();
		}
	}

	public void StopMove()
	{
		MoveState = false;
		moveDir = Vector3.zero;
	}

	/// <summary>
	/// Levels the target to its own local y and returns true once within 0.1, with the direction
	/// cleared.
	/// </summary>
	public bool MoveTo(Vector3 pos)
	{
		pos.y = mytransform.localPosition.y;
		if (Vector3.Distance(pos, mytransform.localPosition) < 0.1f)
		{
			MoveBy(Vector3.zero);
			return true;
		}
		MoveBy(pos - mytransform.localPosition);
		return false;
	}
}
