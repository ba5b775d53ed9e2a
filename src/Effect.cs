/*
 * Drives one pooled visual effect. Each SetEffectData overload records the lifetime, looks up the
 * effect name through InitData, places the object and picks a motion mode. It then calls Init,
 * which restarts child UV components and plays the Animation with a wrap mode taken from the loop
 * flag. FixedUpdate dispatches on the mode: fixed and parented effects count down their time,
 * directional ones travel in a straight line up to a distance limit, and follow ones home in on a
 * target. Expiry goes through EffectManager.DestroyEffectInIndex with the stored index.
 * DestroyEffect returns the object to the pool named after the effect, or destroys it.
 */
using UnityEngine;
using System;

public class Effect : BaseObject
{
    public enum EffectType
    {
        POINT = 1,
        DIRCTION,
        TARGET,
        FOLLOW
    }


	#region defined
	int effectIndex;
	float maxDistance;
	float lastTime;
	/// <summary>
	/// Remaining seconds, counted down from lastTime by updateTime and updateFollow.
	/// </summary>
	public float lastTimeUse;

	bool bLoop;

	float speed;

	Vector3 startPos;
	Transform startTran;
	Transform target;
	Vector3 dirction;
	EffectType type;
    Animation eAnimation;
    Transform myTransform;
	#endregion

	#region myreagion

	string effectName;

    bool NotAppear;

	#endregion
    public void Init()
    {
        eAnimation = GetComponent<Animation>();
        UV[] stUv = GetComponentsInChildren<UV>();
        foreach (UV s in stUv)
        {
            s.ReStart();
        }
        if (null != eAnimation)
        {
            eAnimation.Play();
            if(!bLoop)
            {
                eAnimation.wrapMode = WrapMode.Once;
            }
            else
            {
                eAnimation.wrapMode = WrapMode.Loop;
            }
        }
    }

	#region set

	public void SetEffectData(int eID, Vector3 Point, int index, float fLastTime, bool loop)
	{
        // A lifetime of exactly -1 sets NotAppear, which makes updateTime return at once, so a
        // POINT or TARGET effect with it never expires by time or by animation end.
        if (fLastTime == -1)
        {
            NotAppear = true;
        }
        else
        {
            NotAppear = false;
        }

		effectIndex = index;

		InitData(eID);

		// bLoop must be set before Init, which reads it to choose the wrap mode.
		bLoop = loop;


		this.transform.localPosition = Point;
		this.lastTime = fLastTime;
        this.lastTimeUse = fLastTime;
        
        type = EffectType.POINT;

        Init();
	}


	public void SetEffectData(int eID, Transform tranStart, Vector3 dir,  int index, float fLastTime, bool loop, float fspeed, float distance)
	{

        if (fLastTime == -1)
        {
            NotAppear = true;
        }
        else
        {
            NotAppear = false;
        }

		effectIndex = index;

		InitData(eID);

		startPos = tranStart.position;
		dirction = dir;

		this.transform.localPosition = startPos;
		this.lastTime = fLastTime;
        this.lastTimeUse = fLastTime;
		bLoop = loop;

		speed = fspeed;

		this.maxDistance = distance;


		type = EffectType.DIRCTION;

        Init();
	}

	public void SetEffectData(int eID, Transform tranStart, Transform targetPos,  int index, float fLastTime, bool loop, float fspeed, float distance)
	{
		effectIndex = index;

        if (fLastTime == -1)
        {
            NotAppear = true;
        }
        else
        {
            NotAppear = false;
        }

		InitData(eID);

		startTran = tranStart;

		startPos = tranStart.position;
		target = targetPos;

		// myTransform is assigned inside InitData, so InitData has to run before this line.
		myTransform.position = startPos;
		this.lastTime = fLastTime;
        this.lastTimeUse = fLastTime;
		bLoop = loop;

		speed = fspeed;

		this.maxDistance = distance;

        followDir = Vector3.zero;

		type = EffectType.FOLLOW;

        Init();
	}

	public void goStart()
	{
		if(type == EffectType.FOLLOW)
		{
			// For follow effects the start point is read again at activation; if the start
			// transform is gone, the effect is removed instead of shown.
			if(null == startTran)
			{
				UnitySingleton<EffectManager>.Instance.DestroyEffectInIndex(effectIndex);
				return;
			}

			startPos = startTran.position;
			myTransform.position = startPos;
		}
        this.gameObject.SetActive(true);

	}

    /// <summary>
    /// SetEffectData with  parent
    /// </summary>
    public void SetEffectData(int eID, Transform tranParent, int index, float fLastTime, bool loop)
    {
        effectIndex = index;

        if (fLastTime == -1)
        {
            NotAppear = true;
        }
        else
        {
            NotAppear = false;
        }


        InitData(eID);


        // A parented effect sits at its parent's origin and moves with it; only time or the end of
        // its animation removes it.
        this.transform.parent = tranParent;
        this.transform.localPosition = Vector3.zero;
        this.lastTime = fLastTime;
        this.lastTimeUse = fLastTime;
        bLoop = loop;
        type = EffectType.TARGET;

        Init();
    }

	#endregion


	#region private

	void InitData(int ID)
	{
		EffectInfo info = UnitySingleton<EffectManager>.Instance.GetEffectInfoByID(ID);
        this.myTransform = this.transform;

		effectName = info.Name;
	}

	/// <summary>
	/// Time.deltaTime read inside FixedUpdate returns the fixed step, so every countdown advances
	/// by that step on each call.
	/// </summary>
	void FixedUpdate()
	{
		switch(type)
		{
			// POINT has no body and falls through to TARGET, so both use the time check.
			case EffectType.POINT:
            
			case EffectType.TARGET:
				updateTime();
				break;
			
			case EffectType.DIRCTION:
				updateDriction();
				break;
			
			case EffectType.FOLLOW:
				updateFollow();
				break;
		}
	}
    
    public void DestroyEffect()
    {
        try
        {
            // Unity's overloaded comparison returns true here once the object has been destroyed.
            if (this == null)
            {
                return;
            }

            if (null != eAnimation)
            {
                eAnimation.Stop();
            }
            // The pool is looked up by the effect name from InitData; when no such pool exists,
            // the object is destroyed outright.
            Pool pool = UnitySingleton<PoolManager>.Instance.GetPool(effectName);
            if (null != pool)
            {
                pool.BackPool(this.gameObject);
            }
            else
            {
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
        catch(Exception ee)
        {
            Helper.LogError("Error DestroyEffect: " + effectName);
            Helper.LogException(ee);
        }

    }

	void updateDriction()
	{
		// Moves speed units per second along the normalized direction. For example, speed 10 with
		// maxDistance 5 removes the effect after about half a second.
		myTransform.position += Time.deltaTime * speed * dirction.normalized;
		    
		if (Mathf.Abs(Vector3.Distance(myTransform.localPosition, startPos)) > maxDistance)
		{
			UnitySingleton<EffectManager>.Instance.DestroyEffectInIndex(effectIndex);
		}
	}

    Vector3 followDir = Vector3.zero;
	void updateFollow()
	{

		if (null == target)
		{
			UnitySingleton<EffectManager>.Instance.DestroyEffectInIndex(effectIndex);
			return;
		}

		// Each step moves speed times the step length toward the target's current position, so a
		// moving target is chased.
		Vector3 tempPos = (target.position - myTransform.localPosition);

		Vector3 vel = Time.deltaTime * speed * tempPos.normalized;

		myTransform.localPosition += vel;

		float distance = Vector3.Distance(myTransform.localPosition, target.position);
	   

        Vector3 dd = target.position - myTransform.position;
        if (dd != followDir)
        {
            myTransform.rotation = Quaternion.LookRotation(dd);
            dd = followDir;
        }

		// The lifetime and distance limits each act only when positive, and in every branch
		// arriving within 0.2 of the target ends the effect. If lastTime or maxDistance is
		// negative, no branch matches and only a missing target removes the effect.
		if(lastTime == 0 && maxDistance == 0)
		{
			if (distance < 0.2f)
			{
				UnitySingleton<EffectManager>.Instance.DestroyEffectInIndex(effectIndex);
			}
		}
		else if(lastTime > 0 && maxDistance == 0)
		{
			if (distance < 0.2f || lastTimeUse <= 0)
			{
				UnitySingleton<EffectManager>.Instance.DestroyEffectInIndex(effectIndex);
			}
		}
		else if(lastTime == 0 && maxDistance > 0)
		{
			float TravelDis = Mathf.Abs(Vector3.Distance(myTransform.localPosition, startPos));

			if (distance < 0.2f || TravelDis > maxDistance)
			{
				UnitySingleton<EffectManager>.Instance.DestroyEffectInIndex(effectIndex);
			}
		}
		else if(lastTime > 0 && maxDistance > 0)
		{
			float TravelDis = Mathf.Abs(Vector3.Distance(myTransform.localPosition, startPos));

			if (distance < 0.2f || lastTimeUse <= 0 || TravelDis > maxDistance)
			{
				UnitySingleton<EffectManager>.Instance.DestroyEffectInIndex(effectIndex);
			}
		}

		// The countdown runs after the checks. With lastTime 0.5 and a 0.02 step, the timeout is
		// reached on about the 26th call.
		lastTimeUse -= Time.deltaTime;
	}

	/// <summary>
	/// check base time.
	/// </summary>
	void updateTime()
	{
        if(this.NotAppear)
        {
            return;
        }

        if (null != eAnimation)
        {
            // A non-looping effect is removed as soon as its animation stops playing, even if time
            // remains.
            if (!eAnimation.isPlaying)
            {
                if (!bLoop)
                {
                    UnitySingleton<EffectManager>.Instance.DestroyEffectInIndex(effectIndex);
                }
            }
        }

        // With a lifetime of 0, the effect is removed on its first fixed step.
        if (lastTimeUse <= 0)
        {
             UnitySingleton<EffectManager>.Instance.DestroyEffectInIndex(effectIndex);
        }
        else
        {
            lastTimeUse -= Time.deltaTime;
        }
       
	}
	#endregion
}
