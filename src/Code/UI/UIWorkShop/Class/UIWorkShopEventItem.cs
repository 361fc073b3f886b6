/*
 * Grid cell for one workshop log entry, showing its time and a localized message built from a
 * notice config and the entry's parameters.
 */
using UnityEngine;

public class UIWorkShopEventItem :GridPartItem,IDispose//监听类代码可以使用继承；非监听类不推荐使用继承
    {
        UILabel time;
        UILabel des;
        public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
        {
            base.OnBindItemElements(go, parent);
            time = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "TimeLabel");
            des = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Label");
        }
        public override void UpdateItem(object itemData)
        {
            var data = itemData as UIWorkShopNetVo.MachineRecordVo;
            UpdateItem(data);
        }
        public void UpdateItem(UIWorkShopNetVo.MachineRecordVo vo)
        {
            // The record time is converted to a DateTime and shown as a long time string only,
            // without the date.
            time.text = TimerUtils.ToDateTime(vo.time).ToLongTimeString(); ;
            NoticeCfg noticeCfg = BaseCfgHelper<NoticeCfgHelper, NoticeCfg>.instance.GetCfg(vo.noticeId);
            if (noticeCfg == null)
            {
                OutLog.Log("NoticeCfg Is Null,Id" + vo.noticeId);
                return;
            }
            // The notice content is a language key; the converted parameter list fills its
            // placeholders.
            des.text = Language.text(noticeCfg.content, TextUtil.ParamToLocal(vo.paramList).ToArray());
            
        }
        public void Dispose()
        {
            
        }

    }
