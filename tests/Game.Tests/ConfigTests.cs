/*
 * Loads the game's config tables once, then checks keyed lookups, derived row fields, helper
 * overrides, module gating, world rules and language text against them. The static constructor
 * finds the data folder and sets persistentDataPath to it. It then initialises settings, restores
 * the manifest and runs ConfigMgr.Init, in that order. EquipTests forces this constructor too, so
 * both classes share one load. SetPlayer replaces the player's base record before each gating
 * check.
 */
using System.Collections;
using System.IO;
using GameFramework;
using Xunit;

// The tables come from the repository's data/ folder through ConfigMgr.Init and the code's own loader.
[Collection("Config")]
public class ConfigTests
{
    static ConfigTests()
    {
        string dir = Directory.GetCurrentDirectory();
        // Climbs one parent at a time until a folder holds data/SJ_RES. If none does,
        // GetDirectoryName returns null at the root and Path.Combine throws ArgumentNullException.
        while (!Directory.Exists(Path.Combine(dir, "data", "SJ_RES")))
            dir = Path.GetDirectoryName(dir);
        UnityEngine.Player.persistentDataPath = Path.Combine(dir, "data");
        SettingData.InitSystemSet();
        AssetBundleManager.instance.RecoverManifestDataFromLocal();
        // Init is an enumerator. Calling MoveNext until it returns false runs every step at once
        // with no engine loop, and the yielded values are ignored.
        IEnumerator init = ConfigMgr.Init();
        while (init.MoveNext()) { }
    }

    static void SetPlayer(int level, int vipLevel)
    {
        PureSingleton<PlayerData>.instance.SetPlayerBaseVo(new PlayerVo { level = level, vipLevel = vipLevel });
    }

    [Fact]
    public void RowsAreFoundByIntAndByStringKey()
    {
        Assert.Equal(200, BaseCfgHelper<TeamExpCfgHelper, TeamExpCfg>.instance.GetCfg(2).exp);
        Assert.Equal(20, BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Setting_ChangeTitle.ToString()).minLevel);
        // The plain lookup gives null for a key that has no row.
        Assert.Null(BaseCfgHelper<TeamExpCfgHelper, TeamExpCfg>.instance.GetCfg(99));
    }

    [Fact]
    public void RowInitBuildsDerivedFields()
    {
        var items = BaseCfgHelper<BuyActivityCfgHelper, BuyActivityCfg>.instance.GetCfg(1).RewardItem;
        Assert.Equal(new[] { "1x5", "2x1" }, items.ConvertAll(a => a.item + "x" + a.num));
    }

    [Fact]
    public void OverridesApplyTheirRules()
    {
        // These two helpers override the plain lookup. VIPCfgHelper returns a row whose id differs
        // from the key asked, and RewardCfgHelper returns an empty row, id 0 with no money,
        // instead of null.
        Assert.Equal(2, BaseCfgHelper<VIPCfgHelper, VIPCfg>.instance.GetCfg(15).id);
        Assert.Equal(1000, BaseCfgHelper<RewardCfgHelper, RewardCfg>.instance.GetCfg(1).coin);
        RewardCfg unknown = BaseCfgHelper<RewardCfgHelper, RewardCfg>.instance.GetCfg(404);
        Assert.Equal(0, unknown.id);
        Assert.Empty(unknown.AllMoney);
    }

    [Fact]
    public void CheackOpenFlagGatesByLevelAndVip()
    {
        var helper = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance;
        SetPlayer(1, 0);
        // At level 1 and VIP 0, Bag is open, ChangeTitle is refused for level and VIPTreasure for
        // VIP. At level 20 and VIP 1 both open, so ChangeTitle's minLevel of 20 counts as reached
        // when equal.
        Assert.Equal(OpenFlag.Open, helper.CheackOpenFlag(ModuleType.Bag));
        Assert.Equal(OpenFlag.Low_Level, helper.CheackOpenFlag(ModuleType.Setting_ChangeTitle));
        Assert.Equal(OpenFlag.Low_VipLevel, helper.CheackOpenFlag(ModuleType.VIPTreasure));
        SetPlayer(20, 1);
        Assert.Equal(OpenFlag.Open, helper.CheackOpenFlag(ModuleType.Setting_ChangeTitle));
        Assert.Equal(OpenFlag.Open, helper.CheackOpenFlag(ModuleType.VIPTreasure));
    }

    [Fact]
    public void WorldRuleIsFilledFromTheWorldTable()
    {
        Assert.Equal(1f, WorldRule.ui_waiting_time);
        Assert.Equal(100, WorldRule.player_change_name);
        Assert.Equal(10, WorldRule.maincity_novice_CloseLv);
    }

    [Fact]
    public void LanguageTextFollowsTheChosenLanguage()
    {
        // The language is read from the shared setting at each call, so switching it changes the
        // next text. An argument fills the text's slot (5 gives "Opens at Lv.5"), and an unknown
        // key comes back unchanged.
        SettingData.setting.langulage = SettingInfo.Langulage.english;
        Assert.Equal("Confirm", Language.text("ui_Confirm"));
        Assert.Equal("Opens at Lv.5", Language.text("ui_main_openLv", 5));
        SettingData.setting.langulage = SettingInfo.Langulage.simplified_chinese;
        Assert.Equal("确定", Language.text("ui_Confirm"));
        Assert.Equal("no_such_key", Language.text("no_such_key"));
    }
}
