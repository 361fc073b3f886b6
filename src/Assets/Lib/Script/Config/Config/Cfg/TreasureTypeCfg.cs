/*
 * Holds one recruitment pool row and links it to the TreasureBoxCfg rows whose type equals its id.
 */
using System.Collections.Generic;

/// <summary>酒馆类型配置</summary>
public class TreasureTypeCfg : ICfg
{
    public int id; //卡池ID
    public SiteType siteType; //招募类型 1.令牌招募 2.钻石招募
    public int costDiamonds; //当抽奖类型为钻石抽奖才有钻石花费
    public string icon; //招募按钮图片
    public int drawNum; //抽奖人数
    public string _ShowTips;
    List<TreasureBoxCfg> allReward = null;

    public string ShowTips
    {
        get { return Language.text(_ShowTips); }
    }

    public List<TreasureBoxCfg> AllReward
    {
        get
        {
            // Filled on first access and then kept, so box rows loaded later are not picked up; no
            // match caches an empty list.
            if (allReward == null)
                allReward = TreasureBoxCfgHelper.instance.GetAllCfg().FindAll(a => a.type == id);
            return allReward;
        }
    }


    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
