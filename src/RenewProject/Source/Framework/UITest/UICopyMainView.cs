/*
 * Holds the views for the branch-stage list. UIBranchEnterItem is a map marker; it is placed at
 * the stage's enterPoint, and a click enters the stage if it is not yet finished. UIBranchTaskItem
 * is a list card. It shows the icon of the first drop, the name, the description, stars and the
 * ticket cost. It posts camera and effect messages, opens the reward panel, and sends sweep or
 * reset requests. UIBranchTaskListView pools these cards. It fills them, one new card per frame,
 * from the branch configs of the branch type stored in UICopyDataMgr, and it wires the branch-type
 * switch and the button that buys more attempts. Each action that enters or sweeps a stage first
 * records the battle type and level id in UIPresetTeamMgr. Later steps read those values from
 * there.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 副本入口item
/// </summary>
public class UIBranchEnterItem
{
    public UIBranchEnterItem(GameObject mGo)
    {
        go = mGo;
        finishIcon = go.transform.Find("FinishIcon").GetComponent<UISprite>();
        // The handler reads branchVo, so UpdateItem must run before the marker can be clicked.
        MyEventListener.Get(go).onClick = OnEnterCopy;
    }

    public GameObject go { get; private set; }
    public CopyBranchCfg branchVo { get; private set; }

    private UISprite finishIcon;

    public void UpdateItem(CopyBranchCfg branchVo)
    {
        this.branchVo = branchVo;
        go.transform.localPosition = branchVo.enterPoint;
        finishIcon.gameObject.SetActive(branchVo.isFinish);
    }

    //点击副本入口
    void OnEnterCopy(GameObject go)
    {
        // A finished stage cannot be entered again from the map marker.
        if (branchVo.isFinish)
        {
            return;
        }
        // The battle type and level are stored in UIPresetTeamMgr first, and the request then
        // reads them back. This keeps the shared preset-team state the same as what was sent.
        PureSingleton<UIPresetTeamMgr>.instance.battleType = battle.EBattleType.Branch;
        PureSingleton<UIPresetTeamMgr>.instance.levelId = branchVo.id;
        
        UICopyRequest.EnterCopy(PureSingleton<UIPresetTeamMgr>.instance.levelId,
               PureSingleton<UIPresetTeamMgr>.instance.battleType);
    }
}

/// <summary>
/// 关卡任务item
/// </summary>
public class UIBranchTaskItem : IDispose
{
    public UIBranchTaskItem(GameObject mGo)
    {
        go = mGo;
        firstMasterIcon = go.transform.Find("FirstMasterIcon").GetComponent<UITexture>();
        Border = GameObjectUtil.FindChildComponent<UISprite>(go, "Border");
        levelNameLabel = go.transform.Find("LevelName").GetComponent<UILabel>();
        levelNoteLabel = go.transform.Find("LevelNote").GetComponent<UILabel>();
        completeSprite = go.transform.Find("Complete").GetComponent<UISprite>();
        starGrid = go.transform.Find("StarGrid").GetComponent<UIGrid>();
        saodanBtn = GameObjectUtil.FindChild(go, "saodanBtn");
        chongzhiBtn = GameObjectUtil.FindChild(go, "chongzhiBtn");
        CouponNum = GameObjectUtil.FindChildComponent<UILabel>(go, "NeedItem/Value");
        
        MyEventListener.Get(go).onClick = (e) =>
        {
            // This moves the camera to the stage's map marker and positions the effect on it. Both
            // use the branchVo from the most recent UpdateItem call.
            MessageCenter.PostMessage(EMessage.Copy_Goto_Enter, branchVo.enterPoint);//切换相机位置
            MessageCenter.PostMessage(EMessage.Copy_SetEffectPosition, branchVo);
            
        };
       
        
        //点击查看按钮
        MyEventListener.Get(go.transform.Find("ShowBtn").gameObject).onClick = (e) =>
        {
            // The branch config becomes the panel data that UICopyIntorPanel.InitData casts to
            // CopyBaseCfg.
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.CopyIntor, new UIFramework.PanelData(branchVo));
        };
        //扫荡
        MyEventListener.Get(saodanBtn).onClick = (e) =>
        {
            // Sweeping is allowed only for stages that are not finished. The item check runs next,
            // and it must pass before any state is changed.
            if(branchVo.isFinish)
                return;
            
            if(!UIBagUtil.CheckItemEnough(100,1))
                return; 
            PureSingleton<UIPresetTeamMgr>.instance.battleType = battle.EBattleType.Branch;
            PureSingleton<UIPresetTeamMgr>.instance.levelId = branchVo.id;
            UICopyRequest.FubenSweep(branchVo.id);
        };
        //重置
        MyEventListener.Get(chongzhiBtn).onClick = (g) =>
        {
            // Reset is allowed only for finished stages. The diamond check runs before the
            // confirmation dialog, and the request is sent only if the player confirms.
            if(!branchVo.isFinish)
                return;
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds,WorldRule.reset_branch_money))
            {
                UIDialog.ShowTwoBtn(Language.text("ui_copy_resetTips", WorldRule.reset_branch_money), () =>
                {
                UICopyRequest.Reset(branchVo.id);
                }, null);   
            }
        };
    }

    public GameObject go { get; private set; }
    public CopyBranchCfg branchVo { get; private set; }

    private UISprite Border;
    private UITexture firstMasterIcon;
    private UILabel levelNameLabel;
    private UILabel levelNoteLabel;
    private UISprite completeSprite;
    private UIGrid starGrid;

    private UILabel CouponNum;
    private GameObject saodanBtn;
    private GameObject chongzhiBtn;


    public void UpdateItem(CopyBranchCfg branchVo)
    {
        this.branchVo = branchVo;
    
        // The icon and border come from the first entry of the drop list. The code assumes that
        // rewardCfg.OutCfg has at least one entry and that its item config exists.
        var item =BaseCfgHelper<ItemCfgHelper , ItemCfg>.instance.GetCfg(branchVo.rewardCfg.OutCfg[0].itemId);
        
         firstMasterIcon.mainTexture = AssetMgr.LoadIcon(item.icon);
        
        Border.spriteName = BagItemUtil.GetBorderName(item.MinType);
        levelNameLabel.text = branchVo.sectionName;
        levelNoteLabel.text = branchVo.description;
        completeSprite.gameObject.SetActive(branchVo.isFinish);
        SetStar(branchVo.difficulty);
        
        // The sweep button and the reset button are never visible together. Only the sweep button
        // shows while the stage is unfinished, and only the reset button shows once it is
        // finished.
        saodanBtn.SetActive(!branchVo.isFinish);
        chongzhiBtn.SetActive(branchVo.isFinish);
        CouponNum.text = branchVo.needTicket.ToString();
    }

    //关卡星级
    private void SetStar(int num)
    {
        // Three star children, Hardstar1 to Hardstar3, are toggled. With num = 2, Hardstar1 and
        // Hardstar2 show and Hardstar3 is hidden. A value of 3 or more shows all three, and 0 or
        // less shows none.
        for (int i = 0; i < 3; i++)
        {
            if (i < num)
                starGrid.transform.Find("Hardstar" + (i+1)).gameObject.SetActive(true);
            else
                starGrid.transform.Find("Hardstar" + (i+1)).gameObject.SetActive(false);
        }
        starGrid.repositionNow = true;
    }

    public void Dispose()
    {
        // This clears the texture reference so the card no longer holds the loaded icon.
        if (firstMasterIcon)
        {
            firstMasterIcon.mainTexture = null;
        }
    }
}

/// <summary>
/// 关卡任务列表
/// </summary>
public class UIBranchTaskListView : IDispose
{
    public UIBranchTaskListView(UICopyPanel mCopyPanel,GameObject mGo)
    {
        copyPanel = mCopyPanel;
        go = mGo;
        grid = GameObjectUtil.FindChildComponent<UIGrid>(go, "Panel/Grid");
        
        BranchTypePanel =new UICopyBranchSelectPanel(GameObjectUtil.FindChild(go, "Title/PanSclectZhang"),mCopyPanel);
        CurrentBranchType = GameObjectUtil.FindChildComponent<UILabel>(go, "Title/Switch/SwitchBtn/Label");
        MyEventListener.Get(GameObjectUtil.FindChild(go, "Title/Switch/SwitchBtn")).onClick = g =>
        {
            BranchTypePanel.UpdateView();
        };
        MyEventListener.Get(GameObjectUtil.FindChild(go, "Title/BuyCSBtn")).onClick = g =>
        {
            // The price is taken from copyInfo when the button is clicked, so it reflects the
            // latest buyNum.
            var buyDiamon = PureSingleton<UICopyDataMgr>.instance.copyInfo.buyCountDiamon;
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, buyDiamon))
            {
                    UIDialog.ShowTwoBtn(Language.text("ui_copy_buyCount",buyDiamon), UICopyRequest.BuyCopy,null);           
            }
        };
    }
    
    UICopyPanel copyPanel;
    GameObject go;

    private List<UIBranchTaskItem> itemList = new List<UIBranchTaskItem>();

    private UIGrid grid;
    private GameObject partBranchPrefab;
    internal UICopyBranchSelectPanel BranchTypePanel;

    private UILabel CurrentBranchType;

    public void UpdateData()
    {
        var cData = PureSingleton<UICopyDataMgr>.instance.BranchType;
        
        // If the selected branch type has no config, the label is empty.
        CurrentBranchType.text = cData==null?string.Empty:cData.evolveName;
        
        copyPanel.StartCoroutine(CreateAllItem());
    }

    IEnumerator CreateAllItem()
    {
        List<CopyBranchCfg> CurrentBranch = BaseCfgHelper<CopyBranchCfgHelper, CopyBranchCfg>.instance.GetCfgByStep(PureSingleton<UICopyDataMgr>.instance.CurrentBranchType);
        // As in the branch-type list, only the missing cards are created, one per frame, and
        // existing cards are reused.
        for (int i = itemList.Count; i < CurrentBranch.Count; i++)
        {
            CreateCardItem();
            yield return null;
        }
        // For example, with 4 cards and 2 configs, cards 0 and 1 are shown and filled, and cards 2
        // and 3 are hidden.
        for (int i = 0; i < itemList.Count; i++)
        {
            if (i < CurrentBranch.Count)
            {
                itemList[i].go.SetActive(true);
                itemList[i].UpdateItem(CurrentBranch[i]);
            }
            else
            {
                itemList[i].go.SetActive(false);
            }
        }
        grid.repositionNow = true;
    }
    
    void CreateCardItem()
    {
        if (partBranchPrefab == null)
        {
            partBranchPrefab = AssetMgr.LoadUIPrefab("UI_Copy/PART_BranchTask");
        }

        var child = GameObjectUtil.AddChild(grid.gameObject, partBranchPrefab);
        // The name uses the count before the card is added, so the cards are named
        // Guide_Copy_Branch0, Guide_Copy_Branch1, and so on, in creation order.
        child.name = "Guide_Copy_Branch" + itemList.Count;
        itemList.Add(new UIBranchTaskItem(child));
    }

    public UICopyNetVo.FubenInfoSVo copyInfo { get { return PureSingleton<UICopyDataMgr>.instance.copyInfo; } }

    
    public void Dispose()
    {
        // Every pooled card is disposed, including hidden ones.
        if(itemList !=null)
        itemList.ForEach(item =>
        {
            item.Dispose();
        });
    }
}
