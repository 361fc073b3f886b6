//签到
using System.Collections.Generic;
public class SignCfg : ICfg
{

    public int id;
    //第一排奖励表ID
    public int firstRaw;
    //第二排奖励表ID
    public int twoRaw;
    //第三排奖励表ID
    public int threeRaw;


    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }
    #region
    /// <summary>
    /// Each of the three properties fetches the drop-out rows for its group id from
    /// DropOutCfgHelper on every read; firstRaw, twoRaw and threeRaw feed firstData, secondData and
    /// thirdData in that order.
    /// </summary>
    public List<DropOutCfg> firstData {
      get {
        return DropOutCfgHelper.instance.GetByGroup(firstRaw);
      }
    }

    public List<DropOutCfg> secondData {
      get {
        return DropOutCfgHelper.instance.GetByGroup(twoRaw);
      }
    }


    public List<DropOutCfg> thirdData {
      get {
        return DropOutCfgHelper.instance.GetByGroup(threeRaw);
      }
    }
    #endregion
}
