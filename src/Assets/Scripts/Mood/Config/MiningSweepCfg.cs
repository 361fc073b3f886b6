/*
 * Holds one sweep row keyed by deep and diggType joined with an underscore, so deep 3 with
 * diggType 2 gives "3_2". Details translates _Details on every read.
 */
using System.Collections.Generic;

public class MiningSweepCfg
    :ICfg
{
    public int id;

    public int deep;

    public int diggType;

    public int time;

    public List<ItemData> costItem;

    public int dropId;

    public string _Details;

    public string Details { get { return Language.text(_Details); } }

    public string GetKey()
    {
        return deep + "_" + diggType;
    }

    public void Init()
    {

    }
}
