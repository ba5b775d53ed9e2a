/*
 * Attaches and removes glow effects on a character model's weapon and on a body bone. showlight
 * picks the bind bone from Occupation, then ShowLightList walks the player's lighteffectlist,
 * where each entry's pos picks a slot (10 for lightweapon, 2 for lightequipment). A value of 0
 * removes that slot's effect; otherwise an effect name is looked up in DataManager's
 * StoneUseLightingList by value, occupation and pos, and SetEquimentLighting starts
 * Helper.LightEffect coroutines. The isuse flag on each LightEffectItem marks its slot as taken,
 * and removal clears it and returns the effect object to its pool or destroys it.
 */
using UnityEngine;
using System;
namespace com.game
{
    public class ModelPos : MonoBehaviour
    {
        /// <summary>
        /// The weapon and secondary weapon transforms are set through SetWeapon and SetSmWeaponTwo
        /// and receive type 10 effects; CurBindShoulder is set by showlight and receives type 2
        /// effects.
        /// </summary>
        public Transform CurWeapon = null;
        public Transform m_SmCurWeaponTwoTrans = null; //职业小人副武器
        public Transform CurBindShoulder = null;
        /// <summary>
        /// Slot state for type 10 (lightweapon) and type 2 (lightequipment); init replaces both on
        /// its first call.
        /// </summary>
        public LightEffectItem lightweapon;
        public LightEffectItem lightequipment;
        public Transform mainmodel;
        /// <summary>
        /// Cast to EOCCUPATION in showlight to choose the bone path.
        /// </summary>
        public int Occupation = 0;
        bool isinit;

        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }
        /// <summary>
        /// The isinit flag keeps the slot items alive across later showlight calls, so their isuse
        /// flags persist.
        /// </summary>
        void init()
        {
            if (!isinit)
            {
                lightweapon = new LightEffectItem();
                lightequipment = new LightEffectItem();

                isinit = true;
            }
        }

        /// <summary>
        /// 设置武器
        /// </summary>
        /// <param name="obj"></param>
        public void SetWeapon(Transform obj)
        {
            CurWeapon = obj;
        }
        public void SetSmWeaponTwo(Transform obj)
        {
            m_SmCurWeaponTwoTrans = obj;
        }
        /// <summary>
        /// 展示该人的光效
        /// </summary>
        /// <param name="iplayer"></param>
        public void showlight(Player iplayer)
        {
            init();
            //主Transform不存在直接返回
            if (mainmodel == null)
                return;
            // An occupation not listed here leaves CurBindShoulder unchanged; if Find returns
            // null, SetEquimentLighting skips type 2.
            switch ((EOCCUPATION)Occupation)
            {
                case EOCCUPATION.OC_BERSERKER:
                    CurBindShoulder = mainmodel.transform.Find("Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Spine2");
                    break;
                case EOCCUPATION.OC_ASSASSIN:
                    CurBindShoulder = mainmodel.transform.Find("Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Spine2");
                    break;
                case EOCCUPATION.OC_MAGE:
                    CurBindShoulder = mainmodel.transform.Find("Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Spine2");
                    break;
                case EOCCUPATION.OC_MADWARRIOR:
                    CurBindShoulder = mainmodel.transform.Find("Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Neck");
                    break;
                case EOCCUPATION.OC_SHAMAN:
                    CurBindShoulder = mainmodel.transform.Find("Bip001/Bip001_Pelvis/Bip001_Spine/Bip001_Spine1/Bip001_Spine2/Bip001_Neck");
                    break;
            }

            ShowLightList(iplayer);
        }

        /// <summary>
        /// 移除指定光效
        /// </summary>
        /// <param name="type"></param>
        public void RemoveEffectLight(int type)
        { 
            // Acts only on a slot that is marked in use and has a recorded name; types other than
            // 10 and 2 do nothing.
            if (type == 10)
            {
                if (lightweapon.isuse&&!string.IsNullOrEmpty(lightweapon.iName))
                {
                    lightweapon.isuse = false;
                    DestoryEffect(lightweapon.iName, lightweapon.obj);
                    lightweapon.iName = string.Empty;
                }
            }
            if (type == 2)
            {
                if (lightequipment.isuse&&!string.IsNullOrEmpty(lightequipment.iName))
                {
                    lightequipment.isuse = false;
                    DestoryEffect(lightequipment.iName, lightequipment.obj);
                    lightequipment.iName = string.Empty;
                }
            }
        }
        
        /// <summary>
        ///    销毁指定光效
        /// </summary>
        /// <param name="effectName"></param>
        /// <param name="obj"></param>
        public void DestoryEffect(string effectName, GameObject obj)
        {
            // The effect goes back to the pool named after it if one exists, otherwise it is
            // destroyed; exceptions are logged and not rethrown, so the caller's reset of the slot
            // still completes.
            try
            {
                if (obj == null)
                    return;
                Pool pool = UnitySingleton<PoolManager>.Instance.GetPool(effectName);
                if (pool != null)
                {
                    pool.BackPool(obj);
                }
                else
                {
                    GameObject.Destroy(obj);
                }
            }
            catch (Exception e)
            {
                Helper.LogError("Error DestroyEffect: " + effectName);
                Helper.LogException(e);
            }
        }
        /// <summary>
        /// 强制卸载光效
        /// </summary>
        /// <param name="type"></param>
        public void ForceRemoveEffectLight(int type)
        {
            // Unlike RemoveEffectLight, this clears isuse even when no name is recorded, and it
            // tolerates a null slot item.
            if (type == 10)
            {
                if (lightweapon != null && lightweapon.isuse)
                {
                    lightweapon.isuse = false;
                    if (!string.IsNullOrEmpty(lightweapon.iName))
                        DestoryEffect(lightweapon.iName, lightweapon.obj);
                    lightweapon.iName = string.Empty;
                }
            }
            if (type == 2)
            {
                if (lightequipment != null && lightequipment.isuse)
                {
                    lightequipment.isuse = false;
                    if (!string.IsNullOrEmpty(lightequipment.iName))
                        DestoryEffect(lightequipment.iName, lightequipment.obj);
                    lightequipment.iName = string.Empty;
                }
            }
        }


        public void ShowLightList(Player iplayer)
        {
            //遍历装备光效列表
            for (int i = 0, len = iplayer.lighteffectlist.Count; i < len; i++)
            {
                //获取类型
                int type = iplayer.lighteffectlist[i].pos;
                //装备的情况
                if (type != 10)
                {
                    // For non-weapon entries, equipment 13 being present (in PlayerEquipment for
                    // the main player, in EquipQuick.CharEuipID for others) force-removes the type
                    // 2 effect and skips the entry.
                    bool isFind = false;
                    //主角色
                    if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID == iplayer.ID)
                    {
                        if (iplayer.PlayerEquipment.ContainsKey(13) && iplayer.PlayerEquipment[13].ID != 0)
                        {
                            ForceRemoveEffectLight(2);
                            isFind = true;

                        }
                    }
                    //其他角色
                    else
                    {
                        if (iplayer.EquipQuick.CharEuipID[13] != 0)
                        {
                            ForceRemoveEffectLight(2);
                            isFind = true;
                        }
                    }

                    if (isFind)
                        continue;
                }
                //如果效果光效列表中光效为0则卸载光效
                if (iplayer.lighteffectlist[i].value == 0)
                {
                    // Both removals run, so a slot marked in use without a name is still cleared.
                    RemoveEffectLight(iplayer.lighteffectlist[i].pos);
                    ForceRemoveEffectLight(iplayer.lighteffectlist[i].pos);
                }
                else
                {
                    //光效列表中的光效是否从数据库读取过
                    if (!UnitySingleton<DataManager>.Instance.StoneUseLightingList.ContainsKey(iplayer.lighteffectlist[i].value))
                        continue;
                    //光效名
                    string effectname = "";
                    // For the weapon slot, the entry is skipped when bMagcShowLight returns true
                    // for the current equipment.
                    if (iplayer.lighteffectlist[i].pos == 10)
                    {
                        if (iplayer.PlayerEquipment.ContainsKey(10))
                        {
                            Goods g = iplayer.PlayerEquipment[10];
                            if (g!=null)
                            {
                                if (UnitySingleton<DataManager>.Instance.bMagcShowLight(iplayer.GetCurEquip()))
                                {
                                    continue;
                                }
                            }
                        }
                    }
                    // The lookup is
                    // StoneUseLightingList[value].EquipmentUseLight[byOccupation][type]; the Count
                    // checks guard the occupation index. With byOccupation 2 and type 2, the list
                    // needs at least 3 entries, and its third dictionary needs key 2.
                    if (
                        UnitySingleton<DataManager>.Instance.StoneUseLightingList[iplayer.lighteffectlist[i].value].EquipmentUseLight.Count >iplayer.byOccupation&&
                        UnitySingleton<DataManager>.Instance.StoneUseLightingList.ContainsKey(iplayer.lighteffectlist[i].value)
                        && UnitySingleton<DataManager>.Instance.StoneUseLightingList[iplayer.lighteffectlist[i].value].EquipmentUseLight.Count>iplayer.byOccupation
                        && UnitySingleton<DataManager>.Instance.StoneUseLightingList[iplayer.lighteffectlist[i].value].EquipmentUseLight[iplayer.byOccupation].ContainsKey(type)
                        )
                    {
                        effectname = UnitySingleton<DataManager>.Instance.StoneUseLightingList[iplayer.lighteffectlist[i].value].EquipmentUseLight[iplayer.byOccupation][type];

                        SetEquimentLighting(effectname, iplayer.lighteffectlist[i].pos, iplayer);
                    }

                }
            }

        }

        public void SetEquimentLighting(string effectname, int type, Player iplayer)
        { 
            //先清除效果光效
            RemoveEffectLight(type);
            if (type == 10)
            {
                if (CurWeapon != null && !lightweapon.isuse)
                {
					// isuse is set before the coroutine starts, so another call in the meantime
					// will not start a second weapon effect.
					lightweapon.isuse =true;
                    StartCoroutine(MySingleton<Helper>.Instance.LightEffect(effectname,CurWeapon,this,10));
                    if (m_SmCurWeaponTwoTrans != null)
                    {
                        // The secondary weapon, when set, gets the same effect name.
                        StartCoroutine(MySingleton<Helper>.Instance.LightEffect(effectname, m_SmCurWeaponTwoTrans, this, 10));
                    }
                }
            }
            else if (type == 2)
            {
                if (CurBindShoulder != null&&!lightequipment.isuse)
                {
					lightequipment.isuse =true;
                    StartCoroutine(MySingleton<Helper>.Instance.LightEffect(effectname,CurBindShoulder,this,2));

                }
            }
        }
        /// <summary>
        /// 强制卸载光效
        /// </summary>
        public void RemoveEffectLights()
        {
            // Force-removes both slots, clearing their in-use flags whether or not a name was
            // recorded.
            ForceRemoveEffectLight(10);
            ForceRemoveEffectLight(2);
        
        }
    }
}
