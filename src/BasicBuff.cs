/*
 * Holds one active buff on a role, built from the buff table row found by model id and level. The
 * expiry is kept as an absolute server time, so RemainderTime shrinks as GameApp.ServerTime
 * advances without any per-frame work. Update refreshes an instance from a newer one, and
 * DestroyEffect releases every effect index recorded through AddBuffEffectIndex.
 */
using System.Collections.Generic;
using UnityEngine;

public class BasicBuff
{
    private long id;
    private int level;
    private int modelID;
    private int overlay;
    private long buffValue;
    public List<int> EffectIndex = new List<int>();
    public long LastTime;
    /// <summary>
    /// Absolute expiry in ServerTime units, or 0 when no positive time was given; read it through
    /// RemainderTime.
    /// </summary>
    public long remaindertime ;
    public int changemode;
    public int effectPos;
    public int effectID;
    public string Icon;
    public BasicBuff(long id,int modelid,int lv,long remainderTime,long value, int _changemode)
    {
        BuffData buffItem = UnitySingleton<DataManager>.Instance.GetBuffDataByLv(modelid, lv);
        // When no row exists for (modelid, lv), only the error is logged and every field keeps its
        // default, so ID and ModelID stay 0.
        if (buffItem != null)
        {
            LastTime = buffItem.LastTime;

            RemainderTime = remainderTime;
            Icon = buffItem.IconID;

            ID = id;
            modelID = modelid;
            Level = lv;
            BuffValue = value;
            changemode = _changemode;
        }
        else
        {
            Helper.LogError("找不到BUFF " + id);
        }
    }

    public long ID
    {
        get
        {
            return this.id;
        }
        set
        {
            this.id = value;
        }
    }

    public int Level
    {
        get
        {
            return this.level;
        }
        set
        {
            this.level = value;
        }
    }

    public int ModelID
    {
        get
        {
            return this.modelID;
        }
        set
        {
            this.modelID = value;
        }
    }

    public int Overlay
    {
        get
        {
            return this.overlay;
        }
        set
        {
            this.overlay = value;
        }
    }

    public long BuffValue
    {
        get
        {
            return this.buffValue;
        }
        set
        {
            this.buffValue = value;
        }
    }

    /// <summary>
    /// Setter stores value + ServerTime; getter returns (expiry - ServerTime) / 1000, clamped at 0.
    /// Example: at ServerTime 50,000, setting 8,000 stores 58,000, and at 53,000 the getter returns
    /// 5.
    /// </summary>
    public long RemainderTime
    {
        get
        {
            long v = (remaindertime - UnitySingleton<GameApp>.Instance.ServerTime) / 1000;
            if(v<0)
            {
                v = 0;
            }
            return v;
        }
        set
        {
            if (value<=0)
            {
                remaindertime = 0;
            }
            else
            {
                remaindertime = value + UnitySingleton<GameApp>.Instance.ServerTime;
            }
        }
    }
    public void Update(BasicBuff buff)
    {
        // Multiplying by 1000 turns the getter's result back into setter units, dropping what lies
        // below 1000: 5,400 left on buff reads as 5 and is stored as 5,000.
        this.RemainderTime =  buff.RemainderTime*1000; 
        this.BuffValue = buff.BuffValue;
        this.Level = buff.Level;
    }
    public void PlayEffect(Role role)
    {

        BuffData buffItem = UnitySingleton<DataManager>.Instance.GetBuffDataByLv(modelID, Level);
        BasicBuff ownerBasicBuf = UnitySingleton<BuffManager>.Instance.GetBasicBuffByOnly(role.ID, ID);
        Skilleffect skillEffect = buffItem.skillEffect;

        // An effect is played only for a non-zero effect id, tagged with this buff's ID and using
        // the row's bind point and scale.
        if (skillEffect.EffectID != 0)
        {           
            UnitySingleton<EffectManager>.Instance.PlaySimpleOnRole(skillEffect.EffectID, role, skillEffect.BindPos, -1, true, 3, ID, skillEffect.Scale);
        }

    }
    public void AddBuffEffectIndex(int eIndex)
    {
        EffectIndex.Add(eIndex);
    }

    public void DestroyEffect()
    {
        for (int i = 0; i < EffectIndex.Count; i++)
        {
            UnitySingleton<EffectManager>.Instance.DestroyEffectInIndex(EffectIndex[i]);
        }
        // Clearing after the loop makes a second call do nothing.
        EffectIndex.Clear();
    }

}
