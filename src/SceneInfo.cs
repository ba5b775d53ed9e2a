/*
 * Maps world positions onto a height grid for one scene. Init(SceneInfo_Clinet) sizes the WalkInfo
 * array, fills each cell's height from a flat list, and then stores the grid spacing and top-left
 * corner. GetPos turns cell indices into world points, GetI and GetJ turn world points back into
 * indices, and GetY and GetRealVec read a cell's height, returning 0 outside the grid. NPC and
 * portal lookups read public dictionaries that this class never fills.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneInfo
{
	public int SceneHeight = 100;
	public int SceneWidth = 100;
	
	public Dictionary<int, NPCInfo> NPC_Info;
	public Dictionary<int, MonsterInfo> Monster_Info;
	public Dictionary<int, ScenePortalInfo> Portal_Info;
	
	private WalkInfo[,] walkInfo;
	public bool bInit = false;
	
	Vector3 topLeft = Vector3.zero;
	float guidSize = 1f;
	
	public bool CanWalk(int i, int j)
	{
		if (i >= SceneWidth || j >= SceneHeight || i < 0 || j < 0)
			return false;
		
		return walkInfo[i, j].walkable;
	}
	
	float GetPosX(int i)
	{
		// Column i lies i grid steps along +x from topLeft; with guidSize 2 and topLeft.x 10, i =
		// 3 gives 16.
		return i * guidSize + topLeft.x;
	}
	
	float GetPosZ(int j)
	{
		// Rows advance toward −z. With guidSize 2 and topLeft.z 50, j = 3 gives 44, and GetJ maps
		// 44 back as (50 − 44) / 2 = 3.
		return (-j) * guidSize + topLeft.z;
	}
	
	public Vector3 GetPos(int i, int j)
	{
		if (i < SceneWidth && j < SceneHeight && i >= 0 && j >= 0)
		{
			return new Vector3(GetPosX(i), walkInfo[i, j].posY, GetPosZ(j));
		}
		
		Helper.LogError("i,j is error: " + i + "," + j);
		return Vector3.zero;
	}
	
	public float GetY(Vector3 pos)
	{
		return GetY(GetI(pos), GetJ(pos));
	}

	public Vector3 GetRealVec(float x, float z)
	{
		Vector3 pp = new Vector3 (x, 0, z);
		
		// Lifts the point 0.1 above the stored cell height.
		float y = GetY (GetI (pp), GetJ (pp)) + 0.1f;
		return new Vector3 (x, y, z);
	}
	
	public float GetY(int i, int j)
	{
		if (i < SceneWidth && j < SceneHeight && i >= 0 && j >= 0)
		{
			if(walkInfo == null)
				return 0;
			return walkInfo[i,j].posY;
		}
		
		return 0;
	}

	public void GetIndex(Vector3 pos, out int i, out int j)
	{
		i = 0;
		j = 0;
		
		i = GetI(pos);
		j = GetJ(pos);
	}
	
	public int GetI(Vector3 pos)
	{
		// Divides by guidSize so the index matches GetPosX for any grid size.
		return Helper.DoubleToInt((pos.x - topLeft.x) / guidSize);
	}

	public int GetJ(Vector3 pos)
	{
		// Uses topLeft.z - pos.z, matching GetPosZ which places row j at -j.
		return Helper.DoubleToInt((topLeft.z - pos.z) / guidSize);
	}

	public bool Init(string name)
	{
		return true;
	}

	public Vector3 GetNPCByID(int id)
	{
		if(NPC_Info.ContainsKey(id))
		{
			return NPC_Info[id].pos;
		}
		Helper.LogWarning("This Map No NPC " + id);
		return Vector3.zero;
	}

	public ScenePortalInfo GetPortalByID(int id)
	{
		if (Portal_Info.ContainsKey (id))
		{
			return Portal_Info[id];
		}
		Helper.LogWarning("This Map No portal " + id);
		return new ScenePortalInfo ();
	}
	
	public bool Init(SceneInfo_Clinet cinfo)
	{
		bInit = true;
		
		SceneHeight = cinfo.walkSetting.SceneHeight;
		SceneWidth = cinfo.walkSetting.SceneWidth;

		walkInfo = new WalkInfo[SceneWidth, SceneHeight];
		for (int j = 0; j < SceneHeight; j++)
		{
			for (int i = 0; i < SceneWidth; i++)
			{
				// Heights are stored row by row. With SceneWidth 100, cell (5, 2) reads entry 2 ×
				// 100 + 5 = 205.
				walkInfo[i, j].posY = cinfo.walkSetting.HeightInfo[j * SceneWidth + i];
			}
		}

		guidSize = cinfo.walkSetting.GridSize;
		topLeft = new Vector3(cinfo.walkSetting.TopLeft_X, cinfo.walkSetting.TopLeft_Y, cinfo.walkSetting.TopLeft_Z);
		
		return true;
	}
}
