/*
 * Keeps the current player record and login account in static properties that can only be set
 * through this singleton's methods. Setting a non-null player also reports its level, name and
 * current server name to a TDGAAccount keyed by the SDK's user ID. PlayerVo holds the player's
 * fields, and its battle group of card IDs is filtered against the card data manager.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
public class PlayerData : PureSingleton<PlayerData>
{
    /// <summary>
    /// The fields are static, so every PlayerData instance and every caller of playerVo shares the
    /// same value.
    /// </summary>
    private static PlayerVo playerVoBackingField;
    public static PlayerVo playerVo
    {
        get
        {
            return playerVoBackingField;
        }
        private set
        {
            playerVoBackingField = value;
        }
    }

    private static UILoginAccountSVo accountVoBackingField;
    public static UILoginAccountSVo accountVo
    {
        get
        {
            return accountVoBackingField;
        }
        private set
        {
            accountVoBackingField = value;
        }
    }

    /// <summary>
    /// Passing null clears the player without touching the analytics account. When no server is
    /// selected, the literal text "null" is sent as the server name.
    /// </summary>
    public void SetPlayerBaseVo(PlayerVo vo)
    {
        playerVo = vo;
        if (playerVo != null)
        {
            TDGAAccount account = TDGAAccount.SetAccount(SDK.GetUserUnicodeID());
            account.SetLevel(playerVo.level);
            account.SetAccountName(playerVo.name);
            ServerVo server = PureSingleton<ServerListDataMgr>.instance.curServerVo;
            account.SetGameServer(server == null ? "null" : server.name);
        }
    }

    public void SetAccountVo(UILoginAccountSVo vo)
    {
        accountVo = vo;
    }
}

public class PlayerVo
{
    public long guid;
    public string accountId;
    public string name;
    public string icon;
    public string title;
    public int vipLevel;
    public int vipExp;
    public int level;
    public int exp;
    public int cookLevel;
    public int cookexp;
    public int unionId;
    public string unionName;
    public int gold;
    public int diamond;
    public int defMoney;
    public long leaveGameTime;
    public int arenaMoney;
    public int killsPP;
    public int kn;
    public int sceneId;
    public int skillPoint;
    public int buyPowerNum;
    public int buyTeamFubenCounts;
    public int buyGoldCount;
    public List<int> pay_item_count = new List<int>();
    public string currGuide;
    public int createDays;
    public long nextAddPowerTime;
    public long nextFreeOpenTime;
    /// <summary>
    /// Rebuilt on every read, mapping battle group IDs to cards and skipping IDs with no card.
    /// Unlike GetBattleGroup, it leaves the stored list unchanged.
    /// </summary>
    public List<CardVo> cardVoList
    {
        get
        {
            return
                battleGroup.Select(vo => PureSingleton<UICardDataMgr>.instance.GetCard(vo)).Where(a => a != null).ToList();
        }
    }
    public VIPCfg CurVipCfg
    {
        get
        {
            return BaseCfgHelper<VIPCfgHelper, VIPCfg>.instance.GetCfg(vipLevel);
        }
    }
    private List<long> battleGroup = new List<long>();

    /// <summary>
    /// Replaces the stored battle group with only the IDs that still resolve to a card and returns
    /// that new list. Example: [1, 2, 3] where card 2 is unknown becomes [1, 3], both stored and
    /// returned.
    /// </summary>
    public List<long> GetBattleGroup()
    {
        List<long> _cardList = new List<long>();
        battleGroup.ForEach(cardId =>
        {
            if (PureSingleton<UICardDataMgr>.instance.GetCard(cardId) != null)
            {
                _cardList.Add(cardId);
            }
        });
        return battleGroup = _cardList;
    }
}
