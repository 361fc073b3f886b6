/*
 * Shows the battle chat area and adds one player chat item per received taunt.
 */
using UnityEngine;
using battle;


public class UIBattleChatPanel
{
    private Transform transform;
    public UIBattleChatPanel(Transform transform)
    {
        this.transform = transform;
    }

    public void OnShowPanel()
    {
        transform.gameObject.SetActive(true);
        // The panel is moved to 100 units above its parent's origin each time it is shown.
        transform.localPosition = Vector3.up * 100;
    }

    public void OnHidePanel()
    {
        transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// Each call loads the chat prefab and adds a new child; nothing in this class removes those
    /// items.
    /// </summary>
    public void OnAddTaunt(PushTauntSVo tauntSVo)
    {
        GameObject itemPrefab = AssetMgr.LoadUIPrefab("UI_Battle/Fiexd/PART_PlayerChat");
        GameObject itemGo = GameObjectUtil.AddChild(transform.gameObject, itemPrefab);
        UIPlayerFaceItem item = itemGo.AddComponent<UIPlayerFaceItem>();

        item.UpdateItem(tauntSVo);
    }

}
