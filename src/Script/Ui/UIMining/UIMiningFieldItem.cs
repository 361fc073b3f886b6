using UnityEngine;
using UIFramework;

/// <summary>
/// Represents one mine tile: it shows the field sprite, the land sprite and a bomb-target
/// highlight, and handles clicks. Tile data is looked up by index in the shared miningElementList,
/// and the parent panel supplies the bomb mode and the index currently being dug. It listens for
/// the bomb-select message while alive, so Dispose must be called to drop that subscription. A
/// status of 0 or 999 is the only case where the highlight is shown and a bomb is accepted.
/// </summary>
public class UIMiningFieldItem : IDispose
{
    internal GameObject go;
    UIMiningPanel parentPanel;
    UISprite Field, Land, FXb;
    GameObject PART_CanBoom;
    internal MiningElementVo data;
    internal int index;

    public UIMiningFieldItem(GameObject go, UIMiningPanel parent)
    {
        parentPanel = parent;
        this.go = go;

        Field = go.transform.Find("Field").GetComponent<UISprite>();
        Land = go.transform.Find("Land").GetComponent<UISprite>();
        PART_CanBoom = GameObjectUtil.FindChild(go, "PART_CanBoom");
        FXb = GameObjectUtil.FindChildComponent<UISprite>(PART_CanBoom, "FXb");
        // Click handling depends on whether a dig is running: with none (-1), the tile must be
        // adjacent to a collected tile and is then bombed, fought or dug; while one runs, only the
        // tile being dug reacts.
        MyEventListener.Get(go).onClick = (g) =>
        {
            if (data == null || data.isGet) {
                return;
            }
            if (parentPanel.OnDiggingIndex == -1) {
                if (PureSingleton<UIMiningDataMgr>.instance.isNearByGet(data.index)) {
                    // 点击开始挖掘
                    if (parentPanel.BoomSelect) {
                        // Bomb mode needs at least one bomb. Status 0 bombs the tile directly,
                        // status 999 bombs the boss, and any other status only shows a tip.
                        if (UIBagUtil.GetBombNum() == 0) {
                            UIDialog.JustShowText("ui_mining_BombNotEnough");
                            return;
                        }
                        if (data.status != 0 && data.status != 999) {
                            UIDialog.JustShowText("ui_mining_CantBoomTips");
                        }
                        else if (data.status == 0) {
                            UIMiningRequest.Mining(data.index, true);
                        }
                        else {
                            var cfg = BossCfgHelper.instance.GetBossByLevel(PureSingleton<UIMiningDataMgr>.instance.nextBossLv);
                            // Bombing a boss costs the explodeCost of the next boss level, checked
                            // against the bomb count before the confirm dialog opens.
                            var costPickaxe = cfg.explodeCost;
                            if (UIBagUtil.GetBombNum() < costPickaxe) {
                                UIDialog.JustShowText("ui_mining_BombNotEnough");
                                return;
                            }
                            UIDialog.ShowTwoBtn(Language.text("ui_mining_BombBossTips", costPickaxe), () =>
                            {
                                UIMiningRequest.BombBoss(data.index);
                            }, null);
                        }
                    }
                    else {
                        // Without bomb mode, status 999 attacks the boss. Any other non-zero
                        // status digs it, which costs power of 1 plus one per listed boss; e.g.
                        // two bosses need 3 power. Status 0 reaches neither branch.
                        if (data.status == 999 && !data.isGet) {
                            UIMiningRequest.AttackBoss(data.index);
                        }
                        else if (data.status != 0) {
                            var mg = PureSingleton<UIMiningDataMgr>.instance;
                            if (!UIBagUtil.CheckMoneyEnough(MoneyType.Power, 1 + mg.bossList.Count)) {
                                return;
                            }
                            if (mg.bossList.Count > 0) {
                                parentPanel.SetShining();
                            }
                            UIWaiting.Show();
                            UIMiningRequest.Mining(data.index, false);
                        }
                    }
                } else {
                    UIDialog.JustShowText("ui_mining_CantGoto");
                }
            }
            else if (parentPanel.OnDiggingIndex == index) {
                // 当前处于矿场 进行 点击事件
                MiningDropCfg cfg = MiningDropCfgHelper.instance.GetCfg(data.status);
                // A drop config with zero bomb cost cannot be sped up by a bomb, so the tile only
                // shows a wait tip; otherwise the use-bomb panel opens with this tile's data.
                if (cfg.bombCost == 0)
                {
                    UIDialog.JustShowText("ui_mining_WaitToFinished");
                }
                else {
                    MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Mining_UseBomb, new PanelData(data));
                }
            }
        };
        // Registered for the tile's whole life; removed only in Dispose.
        MessageCenter.AddMessage<bool>(EMessage.Mining_Bomb_OnSelect, OnBombSelect);
    }

    void OnBombSelect(bool value)
    {
        // The highlight follows the bomb mode only for a visible, uncollected tile whose status is
        // 0 or 999; every other case forces it off.
        if (go.activeSelf && data != null && !data.isGet && (data.status == 0 || data.status == 999)) {
            PART_CanBoom.SetActive(value);
        }
        else {
            PART_CanBoom.SetActive(false);
        }
    }

    public void RefreshInit(int line, int index)
    {
        this.index = index;
        // Depth rises with the row, so lower rows draw over upper ones, and within a tile the
        // land, field and effect layers are stacked two apart; e.g. row 3 gives 3, 5 and 7.
        Land.depth = line;
        Field.depth = line + 2;
        FXb.depth = line + 4;
        Land.spriteName = MiningCfgHelper.instance.GetLineLandTexture(line);
        UpdateData();
    }

    public void UpdateData()
    {
        // 更新数据
        data = PureSingleton<UIMiningDataMgr>.instance.miningElementList.Find((a) => a.index == index);
        if (data == null) {
            Field.spriteName = UIMiningUtil.GetFieldName();
        }
        else {
            UpdateData(data);
        }
        OnBombSelect(parentPanel.BoomSelect);
    }

    public void UpdateData(MiningElementVo vo)
    {
        data = vo;
        // 显示正在挖掘
        if (parentPanel.OnDiggingIndex == vo.index) {
            TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, () =>
            {
                parentPanel.OnDiggingIndex = vo.index;
            });
        }

        // 显示挖出来了
        if (vo.isGet) {
            Field.spriteName = UIMiningUtil.GetFieldName(-1);
        }
        else {
            Field.spriteName = UIMiningUtil.GetFieldName(vo.status);
        }
        OnBombSelect(parentPanel.BoomSelect);
    }

    public void SetIsGet()
    {
        // Marks the shared element as collected and records it in getMining, so later lookups see
        // the change without a server refresh.
        data.isGet = true;
        PureSingleton<UIMiningDataMgr>.instance.getMining.Add(data);
        Field.spriteName = UIMiningUtil.GetFieldName(-1);
        PART_CanBoom.SetActive(false);
    }

    public void Dispose()
    {
        // Without this the message center would keep calling OnBombSelect on a tile that has been
        // torn down.
        MessageCenter.RemoveMessage<bool>(EMessage.Mining_Bomb_OnSelect, OnBombSelect);
    }
}
