/*
 * Places a scene object on the terrain. SetCurPos asks the current SceneInfo for the ground height
 * at x, z, keeps a nonzero y instead, and lifts players slightly. It then hands the point to
 * SetPosition, which writes transform.position.
 */
using UnityEngine;

public class ShapObject : BaseObject
{
	protected long m_lMapID;
	protected int m_lRegionID;
	protected float m_fPosX;
	protected float m_fPosY;
	protected float m_fPosZ;
	protected float m_lDir;
	protected float m_lAngle;
	protected float m_lDirX;
	protected float m_lDirZ;
	protected int m_nPos;
	protected int m_wState;
	protected short m_wAction;

	public bool bSkillDo;
	public bool curSkillCanMove;
	public float SpeedStand;

	float m_fSpeed = 4000;

	public float Speed
	{
		get
		{
			return m_fSpeed;
		}
		set
		{
			m_fSpeed = value;
		}
	}

	public int State
	{
		get
		{
			return m_wState;
		}
		set
		{
			m_wState = value;
		}
	}


	public void SetCurPos(float x, float y, float z)
	{
		m_fPosX = x;
		m_fPosZ = z;

		Vector3 realPos = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(x, z);

		// A y of 0 means use the ground height. A player then ends up 0.3 above it: 0.1 from
		// GetRealVec plus the 0.2 below.
		if(y != 0)
			realPos.y = y;


		if (Type == OBJECT_TYPE.NTYPE_PLAYER)
		{
			realPos.y += 0.2f;
		}

		SetPosition(realPos);
	}
	
	public Vector3 GetPosition()
	{
		return transform.position;
	}
	
	public void SetPosition(Vector3 pos)
	{
		// A nonzero m_fPosY replaces any height passed in, including one computed by SetCurPos.
		if(m_fPosY != 0)
			pos.y = m_fPosY;


		transform.position = pos;
	}

	public void SetLocalPosition(Vector3 pos)
	{
		transform.localPosition = pos;
	}
	
	public void SetParent(Transform parent)
	{
		transform.parent = parent;
	}
	
	public void SetLocalRotation(Vector3 v3)
	{
		// Here v3 is a facing direction, while SetRotation below reads it as Euler angles in
		// degrees.
		transform.localRotation = Quaternion.LookRotation(v3);
	}
	
	public void SetRotation(Vector3 v3)
	{
		transform.localRotation = Quaternion.Euler(v3);
	}

}
