/*
 * Holds one purchasable activity row. Init parses its rewards text into RewardItem.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;


public class BuyActivityCfg : ICfg
{
    public int id;
    public int activityId;
    public string name;
    public int costDiamonds;
    public string rewards;
    public int clientConditions;

    /// <summary>
    /// The list is created with the object rather than in Init, so calling Init twice appends the
    /// pairs again.
    /// </summary>
    public List<ItemData> RewardItem = new List<ItemData>();

    public string Name { get { return Language.text(name); } }
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
        // The text is split on '|' and then on '_', so "5_10|6_1" adds ItemData(5,10) and
        // ItemData(6,1). A null string or a bad piece is swallowed, which keeps any pairs added
        // before it.
        try
        {
            string[] items = rewards.Split('|');
            foreach (var item in items)
            {
                string[] cellStr = item.Split('_');
                RewardItem.Add(new ItemData(int.Parse(cellStr[0]), int.Parse(cellStr[1])));
            }
        }
        catch (Exception e)
        { }
    }
}
