/*
 * Holds one season reward row whose itemStr Init parses into ItemData entries.
 */
using System;
using System.Collections.Generic;

public class SeasonRewardCfg : ICfg
{
    public int id;

    public string itemStr;

    public int cardId;

    public int star;

    public List<ItemData> items;

    public string GetKey()
    {
       return id.ToString();
    }

    public void Init()
    {
        this.items = new List<ItemData>();
        string[] items = itemStr.Split('|');

        // Pieces are split on '|' and each piece on '_', so "101_5|102_1" gives ItemData(101,5)
        // and ItemData(102,1). An empty string, or a piece without '_', throws.
        for (int i = 0,length = items.Length; i < length; i++)
        {
            string[] keyAndValue = items[i].Split('_');

            ItemData item = new ItemData(int.Parse(keyAndValue[0]), int.Parse(keyAndValue[1]));

            this.items.Add(item);
        }
    }
}
