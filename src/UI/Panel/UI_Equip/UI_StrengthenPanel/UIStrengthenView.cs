/*---------------------------------------------------------
*===========================================================
* 功能描述： 强化界面根据类型显示的 公共部分
*===========================================================
-----------------------------------------------------------*/
using UnityEngine;
using UIFramework;
using Logic;

/// <summary>
/// Shared strengthen section whose buttons call handlers on the owning UIEquipUpgradePanel. It
/// shows the success ratio and the diamond cost, and plays a success or failure effect.
/// </summary>
public class UIStrengthenView : IDispose
{
    private UIEquipUpgradePanel parentPanel;
	public GameObject go;
    private UILabel RatioNum;
    private UILabel CostDiamonds;
    GameObject FX_qianghua, FX_qianghua2;
    public UIStrengthenView(GameObject go, UIEquipUpgradePanel parent)
    {
        this.go = go;
        this.parentPanel = parent;
        RatioNum = go.transform.Find("SuccessRatio/RatioNum").GetComponent<UILabel>();
        CostDiamonds = go.transform.Find("CostDiamonds/CostNum").GetComponent<UILabel>();
    }

    /// <summary>
    /// Must be called separately after construction. Reduce and Plus respond to held presses after
    /// a 300 delay, while the max and strengthen buttons respond to clicks.
    /// </summary>
    public void AddDelegate()
    {
        MyEventListener.Get(go.FindChild("SuccessRatio/ReduceBtn")).AddDelayPress(parentPanel.OnReduce, 300);
        MyEventListener.Get(go.FindChild("SuccessRatio/PlusBtn")).AddDelayPress(parentPanel.OnPlus, 300);
        MyEventListener.Get(go.FindChild("SuccessRatio/HundredPer")).onClick = parentPanel.OnMax;
        MyEventListener.Get(go.FindChild("Guide_Equip_strengthenBtn")).onClick = parentPanel.OnStrengthen;
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    /// <param name="ratioNum"></param>
    /// <param name="costDia"></param>
    public void UpdateData(int ratioNum,int costDia)
    {
        go.SetActive(true);
        // Showing data also activates the view; the ratio is formatted through the
        // UI_Equ_SuccessRatio language key.
        RatioNum.text = Language.text("UI_Equ_SuccessRatio", ratioNum);
        CostDiamonds.text = costDia.ToString();
    }
    /// <summary>
    /// 隐藏此面板
    /// </summary>
    public void HideView()
    {
        go.SetActive(false);
    }

    /// <summary>
    /// 强化特效
    /// </summary>
    /// <param name="isSuccess"></param>
    public void CreateFX(bool isSuccess = true)
    {
        // The success and failure effects are loaded once each and cached. Every call attaches the
        // chosen effect under go again.
        if (isSuccess)
        {
            if (FX_qianghua == null)
            {
                FX_qianghua = AssetMgr.LoadFx("FX_qianghua");
            }
            GameObjectUtil.AddChild(go, FX_qianghua);
        }
        else
        {
            if (FX_qianghua2 == null)
            {
                FX_qianghua2 = AssetMgr.LoadFx("FX_qianghua2");
            }
            GameObjectUtil.AddChild(go, FX_qianghua2);
        }
    }  
    /// <summary>
    /// Only drops the cached effect references, so the next CreateFX loads them again.
    /// </summary>
    public void Dispose()
    {
        FX_qianghua = null;
        FX_qianghua2 = null;
    }
}
