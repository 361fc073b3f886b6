/*
 * Checks that cards load and unload through the bundle cache of `PureSingleton<AssetBundleLoad>`.
 * A card's dependency bundle enters the cache with it and leaves with it, an unknown card name
 * gives null, and a manifest entry whose file is absent neither stays cached nor faults on unload.
 * A second test checks that `LoadTextureToThis` fills its sibling `UITexture` after one player
 * frame.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// Bundles read from data/SJ_RES through the manifest, as the game loads them after its update.
[Collection("Config")]
public class AssetTests
{
    /// <summary>
    /// Forces `ConfigTests`' static constructor to run first, so its setup is in place before any
    /// test here uses the asset managers.
    /// </summary>
    static AssetTests() { RuntimeHelpers.RunClassConstructor(typeof(ConfigTests).TypeHandle); }

    [Fact]
    public void ACardLoadsWithItsDependencyAndUnloadsWithIt()
    {
        var cache = PureSingleton<AssetBundleLoad>.instance.CacheAb;
        Assert.Equal("card_1001", AssetMgr.LoadCard("card_1001").name);
        Assert.Contains("prefabs/cards/update/card_1001.prefab.ab", cache.Keys);
        Assert.Contains("prefabs/cards/common.ab", cache.Keys);
        AssetMgr.UnloadCard("card_1001");
        Assert.DoesNotContain("prefabs/cards/update/card_1001.prefab.ab", cache.Keys);
        Assert.DoesNotContain("prefabs/cards/common.ab", cache.Keys);
        // The unknown name gives null instead of throwing.
        Assert.Null(AssetMgr.LoadCard("no_such_card"));

        // A bundle the manifest lists but the disk lacks is cached as missing, and unloads without a fault.
        GameFramework.AssetBundleManager.instance.AddManifestData(new GameFramework.ManifestData { abName = "prefabs/cards/update/card_9999.prefab.ab", dependencies = new System.Collections.Generic.List<string>() });
        Assert.Null(AssetMgr.LoadCard("card_9999"));
        AssetMgr.UnloadCard("card_9999");
        Assert.DoesNotContain("prefabs/cards/update/card_9999.prefab.ab", cache.Keys);
    }

    [Fact]
    public void LoadTextureToThisFillsItsTextureWhenItStarts()
    {
        var go = new GameObject("icon");
        UITexture texture = go.AddComponent<UITexture>();
        var load = go.AddComponent<LoadTextureToThis>();
        load.icons = true;
        load.key = "1001";
        // One 20 ms frame is enough for the component's start to run and assign the texture named
        // by its key.
        UnityEngine.Player.Frame(0.02f);
        Assert.Equal("1001", texture.mainTexture.name);
        Object.Destroy(go);
    }
}
