/*
 * Holds one training row; BoxOutCfg fetches the drop group named by boxId from DropOutCfgHelper on
 * each read.
 */
using System.Collections.Generic;

public class TrainCfg : ICfg
{
    public int id;
    public int dropId;
    public int boxId;

    public List<DropOutCfg> BoxOutCfg
    {
        get { return DropOutCfgHelper.instance.GetByGroup(boxId); }
    }


    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
