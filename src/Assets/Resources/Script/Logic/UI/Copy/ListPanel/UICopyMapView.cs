/*
 * Drives the draggable story map on the copy list panel. It holds the main-line enter button, a
 * growing pool of branch enter buttons and an effect marker. UpdateData places the main entry at
 * the config's enterPoint and shows one branch item per branch config of the current branch type.
 * Dragging and GotoEnterPoint move the map root, and CheckLimitPostion clamps the position so the
 * view stays inside the map texture. Clicking the main entry fills in the preset team manager and
 * sends the enter request. All data is read from UICopyDataMgr on each access.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UICopyMapView : IDispose
{
    UICopyPanel copyPanel;
    /// <summary>
    /// Reads through to the shared manager on each access, so it always reflects the latest info
    /// sent by the server.
    /// </summary>
    public UICopyNetVo.FubenInfoSVo copyInfo
    {
        get
        {
            return PureSingleton<UICopyDataMgr>.instance.copyInfo;
        }
    }


    GameObject go;
    GameObject mainEnterGo;

    UILabel NeedFightForce;
    EffectControl FX_FB_tubiao;


    UITexture mapTexture;
    GameObject partBranchPrefab;
    List<UIBranchEnterItem> itemList = new List<UIBranchEnterItem>();
    UISprite mainIcon;

    public UICopyMapView(UICopyPanel mCopyPanel,GameObject mGo)
    {
        copyPanel = mCopyPanel;
        go = mGo;

        MyEventListener.Get(go).onDrag = OnDragMap;
        mapTexture = go.GetComponent<UITexture>();

        mainEnterGo = go.transform.Find("Guide_Copy_ThreadEnter").gameObject;
        NeedFightForce = GameObjectUtil.FindChildComponent<UILabel>(mainEnterGo, "Sprite/Num");
        FX_FB_tubiao = GameObjectUtil.FindChildComponent<EffectControl>(go, "FX_FB_tubiao");
        mainIcon = mainEnterGo.transform.Find("didi").GetComponent<UISprite>();
        MyEventListener.Get(mainEnterGo).onClick = OnEnterCopy;

    }

    public void UpdateData()
    {
        mainEnterGo.transform.localPosition = copyInfo.copyCfg.enterPoint;
        NeedFightForce.text = copyInfo.copyCfg.NeedForce.ToString();
        List<CopyBranchCfg> list = CopyBranchCfgHelper.instance.GetCfgByStep(PureSingleton<UICopyDataMgr>.instance.CurrentBranchType);
        // The pool only grows. Items are never destroyed, and any not needed are hidden in the
        // loop below.
        if (itemList.Count < list.Count)
        {
            for (int i = itemList.Count; i < list.Count; i++)
            {
                CreateCardItem();
            }
        }
        for (int i = 0; i < itemList.Count; i++)
        {
            if(i < list.Count)
            {
                itemList[i].go.SetActive(true);
                itemList[i].UpdateItem(list[i]);

            }
            else
            {
                itemList[i].go.SetActive(false);

            }
        }

    }

    void OnEnterCopy(GameObject go)
    {
        // The battle type and level are stored in the preset team manager before the request is
        // sent, using the same nextPassMainId.
        PureSingleton<UIPresetTeamMgr>.instance.battleType = battle.EBattleType.Main;
        PureSingleton<UIPresetTeamMgr>.instance.levelId = PureSingleton<UICopyDataMgr>.instance.copyInfo.nextPassMainId;
        UICopyRequest.EnterCopy(PureSingleton<UICopyDataMgr>.instance.copyInfo.nextPassMainId, battle.EBattleType.Main);

    }
    void CreateCardItem()
    {

        // The prefab is loaded once on first use and reused for every later item.
        if (partBranchPrefab == null)
        {
            partBranchPrefab = AssetMgr.LoadUIPrefab("UI_Copy/PART_BranchEnter");
        }
        GameObject com = GameObjectUtil.AddChild(go, partBranchPrefab);
        // Names follow the pool index: Guide_Copy_BranchEnter0, Guide_Copy_BranchEnter1, and so
        // on.
        com.name = "Guide_Copy_BranchEnter" + itemList.Count;
        itemList.Add(new UIBranchEnterItem(com));
    }

    public void GotoEnterPoint(Vector2 vector2)
    {

        // Setting the map to minus the point puts that point at the parent's origin. The added
        // quarter width shifts it further left. For example, with GameWidth 1280, the point (600,
        // -300) becomes (920, -300), and the map tweens over 0.2 s to (-920, 300), after clamping.
        vector2.x += EngineRule.GameWidth / 4;
        TweenPosition.Begin(go, 0.2f, CheckLimitPostion(-vector2));
    }

    public void SetEffectPosition()
    {
        FX_FB_tubiao.m_target = mainIcon;
        // The marker sits half the icon's height above the main entry's position.
        FX_FB_tubiao.transform.localPosition = mainEnterGo.transform.localPosition + Vector3.up * mainIcon.height / 2;
    }
    public void SetEffectPosition(CopyBranchCfg branch)
    {
        // Items are matched by reference to the branch config. If no item matches, the marker
        // falls back to the main entry.
        UIBranchEnterItem item = itemList.Find((a) => { return a.branchVo == branch; });
        if (item == null)
        {
            SetEffectPosition();
            return;
        }
        UIWidget widget = item.go.GetComponent<UIWidget>();
        FX_FB_tubiao.m_target = widget;
        FX_FB_tubiao.transform.localPosition = item.go.transform.localPosition + Vector3.up * widget.height / 2;
    }
    void OnDragMap(GameObject go, Vector2 delta)
    {
        // The drag delta is added to the current position before clamping, so the map can never be
        // dragged past its edges.
        Vector2 newPos = CheckLimitPostion((Vector2)go.transform.localPosition + delta);
        go.transform.localPosition = newPos;
    }

    /// <summary>
    /// x is kept in [-(width - W/2), -W/2]. For example, a 2000-wide texture with GameWidth 1280
    /// gives [-1360, -640]; y works the same way with height. If the texture is smaller than the
    /// screen, the bounds cross and the second check of each pair wins.
    /// </summary>
    Vector2 CheckLimitPostion(Vector2 newPostion)
    {
        if (newPostion.x > -EngineRule.GameWidth / 2)
        {
            newPostion.x = -EngineRule.GameWidth / 2;
        }
        if (newPostion.x < -(mapTexture.width - EngineRule.GameWidth / 2))
        {
            newPostion.x = -(mapTexture.width - EngineRule.GameWidth / 2);
        }
        if (newPostion.y > -EngineRule.GameHeight / 2)
        {
            newPostion.y = -EngineRule.GameHeight / 2;
        }
        if (newPostion.y < -(mapTexture.height - EngineRule.GameHeight / 2))
        {
            newPostion.y = -(mapTexture.height - EngineRule.GameHeight / 2);
        }
        return newPostion;
    }
    public void Dispose()
    {
    }
}
