/*
 * Plain data holders for the escort (convoy) and loot (gadget) feature, nested in one outer class.
 * Classes deriving from CommonResult carry result fields, and the panels read them through
 * UIEscortDataMgr: escortInfo as ConvoyInfoSVo, gadget as GadGetSVo, CurrentEnemy as GameConvoySVo
 * and convoyRecord as ConvoyRecordSVo. RefreshConvoyVo holds what convoy and loot views share, and
 * GameConvoySVo extends it with reward and card state, so every convoy in myConvoyList also has
 * Cfg and finishTime. The only logic is the lazy config lookup in RefreshConvoyVo and the time
 * filter in ConvoyInfoSVo.CanGetList.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEscortNetVo
{
    /// <summary>
    /// 护送更换车型(包括立即刷新)
    /// </summary>
    public class ChooseCatCVo
    {
        /// <summary>ID</summary> 
        public string convoyId;

    }
    /// <summary>
    /// Result of a car-type change, carrying the convoy as it stands after the change.
    /// </summary>
    public class ChooseCatSVo : CommonResult
    {
        /// <summary>运送界面</summary> 
        public GameConvoySVo convoyInfo;

    }
    /// <summary>
    /// 护送物资     立即护送和立即寻求掩护需要发NET
    /// </summary>
    public class ConvoyCVo
    {
        /// <summary>0：发起护送/1：寻求掩护</summary> 
        public int type;
        /// <summary>选中可发起护送的卡牌ID</summary> 
        public List<long> cardId;
    }
    /// <summary>
    /// 掠夺设置符卡（包括开始掠夺和掠夺设置完毕）
    /// </summary>
    public class GadGetCVo
    {
        /// <summary>ID</summary> 
        public string convoyId;
        /// <summary>选中的卡牌ID</summary> 
        public List<long> cardList;
    }
    /// <summary>
    /// 领取护送奖励
    /// </summary>
    public class GetRewardCVo
    {
        /// <summary>ID</summary> 
        public string convoyId;
    }
    /// <summary>
    /// 立即掩护
    /// </summary>
    public class ConvoyFinishCVo
    {
        /// <summary>ID</summary> 
        public string convoyId;
    }
    /// <summary>
    /// 护送界面返回类
    /// </summary>
    public class ConvoyInfoSVo : CommonResult
    {
        /// <summary>我的护送列表</summary> 
        public List<GameConvoySVo> myConvoyList = new List<GameConvoySVo>();
        /// <summary>可掠夺次数</summary> 
        public int gadgetNum;
        /// <summary>可护送次数</summary> 
        public int convoyNum;
        /// <summary>刷新信息</summary> 
        public List<RefreshConvoyVo> canGatList = new List<RefreshConvoyVo>();
        /// <summary>已购买护送次数</summary> 
        public int buyConvoyNum;
        /// <summary>已购买掠夺次数</summary> 
        public int buyGadgetNum;

        /// <summary>
        /// Builds a new list on every read by filtering myConvoyList against the server clock. The
        /// test is inclusive: a convoy with finishTime 5000 is listed once serviceTime reaches
        /// 5000. An empty myConvoyList gives an empty list. UIEscortPanel.RefreshBoxNum shows the
        /// count of this list.
        /// </summary>
        public List<GameConvoySVo> CanGetList
        {
            get
            {
                return myConvoyList.FindAll(a => a.finishTime <= TimerManager.serviceTime);
            }
        }
    }
    /// <summary>护送日志</summary> 
    public class ConvoyRecordVo
    {
        public int recordId;
        /// <summary>时间</summary> 
        public string _time;
        /// <summary>
        /// Starts empty; the log entries keep their parameter strings here.
        /// </summary>
        public List<string> _paramArr = new List<string>();
    }
    /// <summary>
    /// 护送船队船队进行护送(inv 不更新)
    /// </summary>
    public class ConvoySVo : CommonResult
    {
        /// <summary>运送到场景之中</summary> 
        public GameConvoySVo convoyInfo;
        /// <summary> 用于标识在场上的卡牌</summary> 
        public List<long> cardIds = new List<long>();

        public int convoyNum;
    }
    /// <summary>掠夺信息</summary> 
    public class GadDetailVo
    {
        /// <summary>胜利</summary> 
        public bool isWin;
        /// <summary>卡牌id</summary> 
        public long defenseCardId;
        /// <summary>卡牌id</summary> 
        public long myCardId;
    }
    /// <summary>
    /// 掠夺结果(INV1)
    /// </summary>
    public class GadGetSVo : CommonResult
    {
        /// <summary>掠夺细节</summary> 
        public List<GadDetailVo> detailVos = new List<GadDetailVo>();
        /// <summary>掠夺次数</summary> 
        public int myGadgetNum;              //掠夺次数
        /// <summary>本轮冷却</summary> 
        public long canGadgetTime;
        /// <summary>目前掠夺次数</summary> 
        public int gadgetNum;
        /// <summary>掠夺的ID</summary> 
        public string gadgetId;
    }
    /// <summary>
    /// 护送类的数据
    /// </summary>
    public class GameConvoySVo : RefreshConvoyVo
    {
        /// <summary>领取奖励</summary> 
        public bool isGetReward;
        /// <summary>已经掠夺的次数</summary> 
        public int gadgetNum;
        /// <summary>剩余奖励（这个字段主要是当前可领取的资源数）</summary> 
        public int restNum;
        /// <summary>卡牌信息</summary> 
        public List<CardVo> cardList;
    }
    /// <summary>
    /// Result of claiming a convoy reward: item id and amount, the reward result and the id of the
    /// convoy it came from.
    /// </summary>
    public class GetRewardSVo : CommonResult
    {
        /// <summary>物品ID</summary> 
        public int itemId;
        /// <summary>获得的资源数</summary> 
        public int itemNum;
        /// <summary>奖励结果</summary> 
        public RewardResultVo reward;
        /// <summary>ID</summary> 
        public string convoyId;
        /// <summary> 用于标识在场上的卡牌</summary> 
        public List<long> cardIds = new List<long>();


    }
    /// <summary>购买掠夺次数</summary> 
    public class buyGadgetSVo : CommonResult
    {
        /// <summary>可掠夺次数</summary> 
        public int gadgetNum;
        /// <summary>已购买掠夺次数</summary> 
        public int buyGadgetNum;
    }
    /// <summary>
    /// 护送、掠夺共同使用的信息
    /// </summary>
    public class RefreshConvoyVo
    {
        /// <summary>类型</summary> 
        public int typeId;
        /// <summary>
        /// Cache behind Cfg; it stays null until Cfg is first read.
        /// </summary>
        private EscortCfg cfg;
        /// <summary>配置</summary> 
        public EscortCfg Cfg
        {
            get
            {
                // The lookup runs only while the cache is null. If typeId changes after the first
                // read, Cfg keeps returning the row for the old typeId. If GetCfg returns null,
                // the lookup is repeated on every read.
                if (cfg == null)
                {
                    cfg = BaseCfgHelper<EscortCfgHelper, EscortCfg>.instance.GetCfg(typeId);
                }
                return cfg;
            }
        }
        /// <summary>对方的位置</summary> 
        public int convoyPosition;
        /// <summary>ID</summary> 
        public string convoyId;
        /// <summary>护送的完成时间</summary> 
        public long finishTime;      //护送的完成时间
        /// <summary>可掠夺时间</summary> 
        public long canGadgetTime;
        /// <summary>玩家信息</summary> 
        public OtherInfoVo playerInfo;
    }
    /// <summary>购买护送次数</summary> 
    public class buyConvoySVo : CommonResult
    {
        /// <summary>可护送次数</summary> 
        public int convoyNum;
        /// <summary>已购买护送次数</summary> 
        public int buyConvoyNum;
    }
    /// <summary>
    /// Result of a refresh: the list of convoys that can be shown for looting.
    /// </summary>
    public class RefreshSVo : CommonResult
    {
        /// <summary>可刷新的护送信息</summary> 
        public List<RefreshConvoyVo> refreshList = new List<RefreshConvoyVo>();
    }
    /// <summary>
    /// Log result. UIEscortEventPanel lists these entries from last to first.
    /// </summary>
    public class ConvoyRecordSVo : CommonResult
    {
        /// <summary>日志信息</summary> 
        public List<ConvoyRecordVo> recordVos = new List<ConvoyRecordVo>();
    }
    /// <summary>返回Convoy ID立即掩护，领取奖励</summary> 
    public class ConvoyFinishSVo : CommonResult
    {

        /// <summary>ID</summary> 
        public string convoyId;
    }
}
