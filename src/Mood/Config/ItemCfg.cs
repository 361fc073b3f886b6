using System.Collections.Generic;



public class ItemCfg : ICfg
{
    public int id;
    public string _name;
    public string _description;
    
    /// <summary>
    /// 背包类型
    /// </summary>
    public EBagType bagType;

    /// <summary>
    /// 类型
    /// </summary>
    public EItemType type;

    /// <summary>
    /// 子类型
    /// </summary>
    public EChildItemType childType;

    /// <summary>
    /// 品质
    /// </summary>
    public EItemQuality quality;
    /// <summary>
    /// 叠加上限
    /// </summary>
    public int maxCount;

    /// <summary>
    /// 使用参数
    /// </summary>
    public int useArg;

    /// <summary>
    /// 可否使用(0可以 )
    /// </summary>
    public int canUse;

    /// <summary>
    /// 可否出售(0 不可以 1可以)
    /// </summary>
    public int canSell;
    /// <summary>
    /// 价格
    /// </summary>
    public int price;
    /// <summary>
    /// 图标
    /// </summary>
    public string icon;

    /// <summary>
    /// 获得途径
    /// </summary>
    public int outputGoto;

    /// <summary>
    /// ItemCfgHelper treats only the value 1 as compoundable.
    /// </summary>
    public int canCompound;
    
    /// <summary>
    /// 花费文斗币
    /// </summary>
    public int needGold;

    public StoneType stoneType;

    public int MinType;

    /// <summary>
    /// 合成 当前物品所需的material
    /// </summary>
    public List<ItemData> needItem = new List<ItemData>();
    private List<GotoCfg> outpuCfg;
    /// <summary>
    /// Cached after the first non-null result. A null result is fetched again on the next read.
    /// </summary>
    public List<GotoCfg> OutputCfg
    {
        get
        {
            if (outpuCfg == null)
            {
                outpuCfg = GotoCfgHelper.instance.GetGotoCfgList(outputGoto);
            }
            


            return outpuCfg;
        }
    }

    public string name
    {
        get { return Language.text(_name); }
    }

    public string description
    {
        get { return Language.text(_description); }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }
}
