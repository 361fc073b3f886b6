/*
 * Holds one rank band's reward row. Init parses itemStr into ItemData entries.
 */
using System;
using System.Collections.Generic;

public class RankRewardCfg : ICfg
{
    public int id;

    public int minRank;

    public int maxRank;

    public string itemStr;

    public List<ItemData> items;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
        this.items = new List<ItemData>();
        string[] items = itemStr.Split('|');

        for (int i = 0, length = items.Length; i < length; i++)
        {
            // Pieces are split on '|' and then on '_', so "7_100|8_2" gives ItemData(7,100) and
            // ItemData(8,2). An empty string or a piece without '_' throws.
            string[] keyAndValue = items[i].Split('_');

            ItemData item = new ItemData(int.Parse(keyAndValue[0]), int.Parse(keyAndValue[1]));

            this.items.Add(item);
        }
    }
}
