/*
 * Fills one side of the pre-battle screen from a battle group: team icon, total speed, name, an
 * order label, and one card widget per card in the group's first card set. All the work happens in
 * the constructor; Dispose only drops the icon texture.
 */
using UnityEngine;
using battle;

public class UIJJCEnterBattleView : IDispose
{
    public UIJJCEnterBattleView(GameObject mGo, BattleGroupSVo groupVo)
    {
        teamIcon = mGo.transform.Find("TeamIcon").GetComponent<UITexture>();
        speedLabel = mGo.transform.Find("Speed").GetComponent<UIEffectLabel>();
        nameLabel = mGo.transform.Find("Name").GetComponent<UILabel>();
        orderLabel = mGo.transform.Find("Label").GetComponent<UILabel>();
        grid = mGo.transform.Find("TeamGrid").GetComponent<UIGrid>();

        teamIcon.mainTexture = AssetMgr.LoadIcon(groupVo.icon);
        speedLabel.value = groupVo.totalSpeed;
        nameLabel.text = groupVo.name;
        // The side whose groupId equals battleInitVo.offensiveGroupId gets the battle_jjc_headmost
        // text, and the other side gets battle_jjc_latter.
        orderLabel.text = groupVo.groupId == PureSingleton<UIJJCDataMgr>.instance.battleInitVo.offensiveGroupId ? Language.text("battle_jjc_headmost") : Language.text("battle_jjc_latter");
        // Old cards are cleared before the PART_SetCard copies are added, so rebuilding the view
        // doesn't accumulate them.
        GameObjectUtil.DestroyChildren(grid.gameObject);
        GameObject cardPrefab = AssetMgr.LoadUIPrefab("UI_JJC/PART_SetCard");
        groupVo.cardSVos[0].cardSVos.ForEach((cardVo) =>
        {
            new UIJJCCardItem(GameObjectUtil.AddChild(grid.gameObject, cardPrefab)).UpdateData(cardVo);
        });
    }

    public GameObject go { get; private set; }

    UITexture teamIcon;
    UIEffectLabel speedLabel;
    UILabel nameLabel;
    UILabel orderLabel;
    UIGrid grid;

    public void Dispose()
    {
        // Unity's bool conversion is false for a destroyed widget, so a torn-down texture is
        // skipped.
        if (teamIcon)
        {
            teamIcon.mainTexture = null;
        }
    }
}
