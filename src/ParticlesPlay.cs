using UnityEngine;
using System.Collections.Generic;

public class ParticlesPlay:MonoBehaviour
{
	public float FarValue = 20f;
	private List<ParObjInfo> ParObj = new List<ParObjInfo>();
	private float cooltime = 1;
	
	void Start()
	{
		InitObjList(transform);
		Debug.LogError(ParObj.Count);
	}
	
	void InitObjList(Transform trans)
	{
		// Children are searched whether or not the parent matched, so nested emitters are
		// collected too.
		foreach(Transform tran in trans)
		{
			if(tran.gameObject.activeSelf && tran.gameObject.GetComponent<ParticleRenderer>() != null)
			{
				ParObjInfo pInfo = new ParObjInfo(tran,true);
				ParObj.Add(pInfo);
				if(tran.childCount != 0)
					InitObjList(tran);
			}
			else
			{
				if(tran.childCount != 0)
					InitObjList(tran);
			}
		}
	}
	
	/// <summary>
	/// The distance check runs about once per second, not every fixed step.
	/// </summary>
	void FixedUpdate()
	{
		cooltime -= Time.fixedDeltaTime;
		if(cooltime <= 0)
		{
			cooltime = 1;
			if(UnitySingleton<PlayerManager>.Instance == null)
				return;
			
			if(UnitySingleton<PlayerManager>.Instance.GetMainPlayer() == null)
				return;
			
			Vector3 myPosi = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().transform.position;
			for (int i = 0; i < ParObj.Count; i++) 
			{
				// Matching the heights makes only horizontal distance count.
				myPosi.y = ParObj[i].myTran.position.y;
				if(Vector3.Distance(myPosi,ParObj[i].myTran.position) < FarValue)
				{
					// bShow records the last state set, so the renderer is only touched when it
					// changes.
					if(ParObj[i].bShow)
						continue;
					ParObj[i].bShow = true;
					ParObj[i].pRender.enabled = true;		
				}
				else
				{
					if(ParObj[i].bShow)
					{
						ParObj[i].pRender.enabled = false;
						ParObj[i].bShow = false;
					}
				}
			}
		}
	}
} 

public class ParObjInfo
{
    public GameObject obj;
    public ParticleRenderer pRender;
	public Renderer render;
    public Transform myTran;
    public bool bShow = true;
    public ParObjInfo(Transform tran, bool _bshow)
    {
        myTran = tran;
        obj = tran.gameObject;
        bShow = _bshow;
        pRender = obj.GetComponent<ParticleRenderer>();
		render = obj.GetComponent<Renderer>();
    }
}
