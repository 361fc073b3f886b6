/*
 * Serializable equipment record with stats from the server. The attribute list is built on first
 * read: each positive stat becomes an entry carrying its per-level and per-star factors from the
 * EquipCfg for equipId. That cached list is then split into fixed and additional attributes using
 * EquipCfg.fixedAttribute. The config properties look up their helpers again on every read, keyed
 * by equipId, lv and star.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UIFramework;

/// <summary>
/// 装备 类型
/// </summary>
[Serializable()]
public class Equipment : CloneBase
{
    public string uid;              //唯一ID,服务器产生
    public long cardId;             //佣兵ID
    public int equipId;             //装备ID
    public bool isEquip;            //是否上阵
    public int star;                //星数
    public int lv;                  //强化等级
    public EEquipSlot slot;         //部位
    public int upLvNum;
    public double hp;               //生命上限
    public double mp;               //魔法上限
    public double patk;             //物理攻击
    public double matk;             //魔法攻击
    public double pdef;             //物理防御
    public double mdef;             //魔法防御
    public double hit;              //命中
    public double eva;              //闪避
    public double critical;         //暴击
    public double resistCritical;   //反暴击
    public double movement;         //移动距离
    public double speed;            //移动速度
    public double buffTarget;       //额外属性增幅的对象（1-6：小队属性；7：自身）
    public int buffId;              //额外属性ID

    /// <summary>
    /// Each list is built once and then cached, so later changes to the stat fields do not show up
    /// in them.
    /// </summary>
    private List<AttributeValue> allAttribute;                      //全部属性
    private List<AttributeValue> fixedAttributeValues;              //固定属性
    private List<AttributeValue> addtionalAttributeValues;        //随机属性

    public List<AttributeValue> AllAttribute
    {
        get
        {
            // Adds only stats greater than zero, in a fixed order from HP to Speed and then the
            // buff entry. For example, hp=100 and patk=20 with every other stat at 0 give two
            // entries: HP, then Patk.
            if (allAttribute == null)
            {
                allAttribute = new List<AttributeValue>();

                if (hp > 0)
                {
                    allAttribute.Add(new AttributeValue()
                    {
                        AttributeID = EEquipAttribute.HP,
                        value = this.hp,
                        lv_p = this.EquipCfg.hp_lv_p,
                        star_p = this.EquipCfg.hp_star_p,
                    });
                }
                if (mp > 0)
                {
                    allAttribute.Add(new AttributeValue()
                    {
                        AttributeID = EEquipAttribute.MP,
                        value = this.mp,
                        lv_p = this.EquipCfg.mp_lv_p,
                        star_p = this.EquipCfg.mp_star_p,
                    });
                }
                if (patk > 0)
                {
                    allAttribute.Add(new AttributeValue()
                    {
                        AttributeID = EEquipAttribute.Patk,
                        value = this.patk,
                        lv_p = this.EquipCfg.patk_lv_p,
                        star_p = this.EquipCfg.patk_star_p,
                    });
                }
                if (matk > 0)
                {
                    allAttribute.Add(new AttributeValue()
                    {
                        AttributeID = EEquipAttribute.Matk,
                        value = this.matk,
                        lv_p = this.EquipCfg.matk_lv_p,
                        star_p = this.EquipCfg.matk_star_p,
                    });
                }
                if (pdef > 0)
                {
                    allAttribute.Add(new AttributeValue()
                    {
                        AttributeID = EEquipAttribute.Pdef,
                        value = this.pdef,
                        lv_p = this.EquipCfg.pdef_lv_p,
                        star_p = this.EquipCfg.pdef_star_p,
                    });
                }
                if (mdef > 0)
                {
                    allAttribute.Add(new AttributeValue()
                    {
                        AttributeID = EEquipAttribute.Mdef,
                        value = this.mdef,
                        lv_p = this.EquipCfg.mdef_lv_p,
                        star_p = this.EquipCfg.mdef_star_p,
                    });
                }
                if (hit > 0)
                {
                    allAttribute.Add(new AttributeValue()
                    {
                        AttributeID = EEquipAttribute.Hit,
                        value = this.hit,
                        lv_p = this.EquipCfg.hit_lv_p,
                        star_p = this.EquipCfg.hit_star_p,
                    });
                }
                if (eva > 0)
                {
                    allAttribute.Add(new AttributeValue()
                    {
                        AttributeID = EEquipAttribute.Eva,
                        value = this.eva,
                        lv_p = this.EquipCfg.eva_lv_p,
                        star_p = this.EquipCfg.eva_star_p,
                    });
                }
                if (critical > 0)
                {
                    allAttribute.Add(new AttributeValue()
                    {
                        AttributeID = EEquipAttribute.Critical,
                        value = this.critical,
                        lv_p = this.EquipCfg.critical_lv_p,
                        star_p = this.EquipCfg.critical_star_p,
                    });
                }
                if (resistCritical > 0)
                {
                    allAttribute.Add(new AttributeValue()
                    {
                        AttributeID = EEquipAttribute.ResistCritical,
                        value = this.resistCritical,
                        lv_p = this.EquipCfg.resistCritical_lv_p,
                        star_p = this.EquipCfg.resistCritical_star_p,
                    });
                }
                if (movement > 0)
                {
                    allAttribute.Add(new AttributeValue()
                    {
                        AttributeID = EEquipAttribute.Movement,
                        value = this.movement,
                        lv_p = this.EquipCfg.movement_lv_p,
                        star_p = this.EquipCfg.movement_star_p,
                    });
                }
                if (speed > 0)
                {
                    allAttribute.Add(new AttributeValue()
                    {
                        AttributeID = EEquipAttribute.Speed,
                        value = this.speed,
                        lv_p = this.EquipCfg.speed_lv_p,
                        star_p = this.EquipCfg.speed_star_p,
                    });

                }

                // The buff entry sets only buffID, so its AttributeID keeps the enum default. The
                // fixed/additional split therefore places it by whether that default value is in
                // fixedAttribute.
                if (buffId != 0)
                {
                    allAttribute.Add(new AttributeValue()
                    {
                        buffID = this.buffId
                    });
                }
            }

            return allAttribute;
        }
    }
    /// <summary>
    /// 固定属性
    /// </summary>
    public List<AttributeValue> FixedAttributeValues
    {
        get
        {
            if (fixedAttributeValues == null)
            {
                // Filters the cached AllAttribute, so the first read of either split also builds
                // the full list. While fixedAttribute stays the same, each entry goes into this
                // list or the additional one, never both.
                fixedAttributeValues = new List<AttributeValue>(AllAttribute.FindAll(a => EquipCfg.fixedAttribute.Contains(a.AttributeID)));
            }

            return fixedAttributeValues;
        }
    }

    /// <summary>
    /// 随机属性
    /// </summary>
    public List<AttributeValue> AddtionalAttributeValues
    {
        get
        {
            if (addtionalAttributeValues == null)
            {
                addtionalAttributeValues = new List<AttributeValue>(AllAttribute.FindAll(a => !EquipCfg.fixedAttribute.Contains(a.AttributeID)));
            }

            return addtionalAttributeValues;
        }
    }

    /// <summary>
    /// 装备配置
    /// </summary>
    public EquipCfg EquipCfg
    {
        get
        {
            // The config is looked up again on every access, including once per positive stat
            // while AllAttribute is built.
            return Logic.EquipCfgHelper.instance.GetCfg(equipId);
        }
    }

    /// <summary>
    /// 强化数据配置文件
    /// </summary>
    public EquipUpgradeCfg UpgradeCfg
    {
        get
        {
            // Keyed by the current strengthen level lv.
            return Logic.EquipUpgradeCfgHelper.instance.GetCfg(lv);
        }
    }

    /// <summary>
    /// 升星数据配置文件
    /// </summary>
    public EquipUpstarCfg UpstarCfg
    {
        get
        {
            // Keyed by the next star. For example, equipId 1001 at star 2 looks up "1001_3".
            return Logic.EquipUpstarCfgHelper.instance.GetCfg(equipId + "_" + (star + 1));
        }
    }
}
