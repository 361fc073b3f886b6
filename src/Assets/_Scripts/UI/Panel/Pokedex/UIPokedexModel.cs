/*
 * Singleton holding the pokedex card lists. The constructor loads every pokedex card once.
 * GetPokedexCfg must be called before the index helpers, because it sets the filtered
 * cardLibliryList that they search.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIPokedexDataMgr : PureSingleton<UIPokedexDataMgr>
{
    public UIPokedexDataMgr()
    {
        cardAllList = BaseCfgHelper<CardCfgHelper,CardCfg>.instance.GetPokedexCfg(EUICareerType.All);
    }

    public List<CardCfg> cardAllList { get; private set; }//图鉴所有的卡牌

    public List<CardCfg> cardLibliryList { get; private set; }//图鉴的卡牌

    //获取图鉴数据
    public List<CardCfg> GetPokedexCfg(EUICareerType type)
    {
        // The All case returns the shared cardAllList itself. Other types filter by casting the UI
        // enum to ECareerType, so their numeric values must line up.
        List<CardCfg> cList = type == EUICareerType.All ? cardAllList : cardAllList.FindAll(a => a.career == (ECareerType)type);
        cardLibliryList = cList;
        return cList;
    }

    //获取图鉴当前的index
    public int GetCardLibliryIndex(CardCfg cfg)
    {
        // Matches by id and returns -1 when the card is not in the current list.
        int curIndex =  cardLibliryList.FindIndex(a => a.id == cfg.id);
        return curIndex;
    }

    //获取图鉴的下一个index
    public CardCfg GetCardLibliryNextIndex(CardCfg cfg)
    {
        int nextIndex = GetCardLibliryIndex(cfg) ;
        // Clamps at the end: in a list of 3, index 2 returns cfg itself, and index 0 returns the
        // entry at index 1.
        return nextIndex >= cardLibliryList.Count - 1 ? cfg : cardLibliryList[nextIndex + 1];
    }

    //获取图鉴的上一个index
    public CardCfg GetCardLibliryLastIndex(CardCfg cfg)
    {
        int lastIndex = GetCardLibliryIndex(cfg);
        // Clamps at the start: index 0, or -1 for a missing card, returns cfg itself.
        return lastIndex <= 0 ? cfg : cardLibliryList[lastIndex - 1];
    }
}
