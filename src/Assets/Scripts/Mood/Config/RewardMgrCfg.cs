/*
 * Defines reward rows that hold fixed currency amounts and a drop group id, plus a helper that
 * loads them. AllMoney turns the amounts that are not zero into RewardMoney entries once and
 * caches them. OutCfg fetches the drop rows for dropOutId each time it is read. The helper returns
 * an empty row for unknown ids, so callers never receive null.
 */
using System.Collections.Generic;

public class RewardCfg : ICfg
{
    public int id;

    public int coin;

    public int diamonds;

    public int jjcCoin;

    public int power;

    public int teamExp;

    public int cardExp;

    public int vipExp;

    private List<RewardMoney> allMoney = null;

    public List<RewardMoney> AllMoney
    {
        get
        {
            // The list is built on the first read and reused afterwards, so amounts changed later
            // are not reflected. A row with coin 100 and diamonds 0 yields a single Gold entry of
            // 100.
            if(allMoney == null)
            {
                allMoney = new List<RewardMoney>();
                // Only zero is skipped, so a negative amount still produces an entry.
                if(coin != 0)
                {
                    allMoney.Add(new RewardMoney(MoneyType.Gold, coin));
                }
                if(diamonds != 0)
                {
                    allMoney.Add(new RewardMoney(MoneyType.Diamonds, diamonds));
                }
                if(jjcCoin != 0)
                {
                    allMoney.Add(new RewardMoney(MoneyType.Medal, jjcCoin));
                }
                if (power != 0)
                {
                    allMoney.Add(new RewardMoney(MoneyType.Power, power));
                }
                if (teamExp != 0)
                {
                    allMoney.Add(new RewardMoney(MoneyType.TeamExp, teamExp));
                }
                if (vipExp != 0)
                {
                    allMoney.Add(new RewardMoney(MoneyType.VIPExp, vipExp));
                }
            }
            return allMoney;
        }
    }

    public int dropOutId;

    public List<DropOutCfg> OutCfg
    {
        get
        {
            // DropOutCfgHelper is queried on every read, so each call returns a freshly filtered
            // list.
            return DropOutCfgHelper.instance.GetByGroup(dropOutId);
        }
    }

    public string GetKey()
    {
        return  id.ToString();
    }

    public void Init()
    {

    }
}

public class RewardMoney
{
    public MoneyType type;
    public int num;

    public RewardMoney(MoneyType type, int num)
    {
        this.type = type;
        this.num = num;
    }
}

public class RewardCfgHelper : BaseCfgHelper<RewardCfgHelper, RewardCfg>
{
    public RewardCfgHelper()
    {
        AnalysisConfig(ConfigRule.RewardCfg);
    }

    public override RewardCfg GetCfg(int key)
    {
        // An unknown key yields a new default RewardCfg instead of null. Its AllMoney is empty,
        // and its OutCfg reads drop group 0.
        if (Contains(key))
        {
            return base.GetCfg(key);
        }
        return new RewardCfg();
    }
}
