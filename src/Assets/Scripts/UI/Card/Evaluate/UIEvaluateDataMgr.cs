/*
 * Stores fetched card evaluations and the paging state shared with UIEvaluateReception. It
 * registers with DisposeDataMgr when constructed.
 */
using UnityEngine;

public class UIEvaluateDataMgr : PureSingleton<UIEvaluateDataMgr>, IDispose
{
    public UIEvaluateDataMgr()
    {
        DisposeDataMgr.instance.Add(this);
    }

    internal UIEvaluateNetVo.GetEvaluateInfoSVo EvaluateInfo;

    internal int basrId;

	internal bool isTopThree;

    internal bool isKeepRequest;

    internal int page = 1;

	public void GetEvaluateInfo(UIEvaluateNetVo.GetEvaluateInfoSVo vo){
        // page must be set before the reply arrives. Above 1, the new entries are appended and the
        // view refreshes; at 1, EvaluateInfo is replaced and the view opens.
        if (page > 1)
        {
            vo.evaluateList.ForEach(a => EvaluateInfo.evaluateList.Add(a));
            MessageCenter.PostMessage(EMessage.Card_Add_Page);
        }
        else
        {
            EvaluateInfo = vo;
            PureSingleton<OpenViewMgr>.instance.OpenView(UIFramework.EPanelID.Card_Evaluatr);
            MessageCenter.PostMessage(EMessage.Card_Evaluate_Refresh);
        }
	}

    public void Dispose()
    {
    }
}
