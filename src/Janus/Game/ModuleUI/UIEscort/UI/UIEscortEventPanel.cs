/*
 * Convoy log panel that reuses the guild event panel layout, filling its grid from
 * UIEscortDataMgr.convoyRecord with the newest entries first.
 */
using System.Collections.Generic;
public class UIEscortEventPanel : UIGuildEventPanel
{
    protected override void OnShowPanel()
    {
        TitleName.text = Language.text("UI_Escort_EventTitle");
        int count = PureSingleton<UIEscortDataMgr>.instance.convoyRecord.recordVos.Count;
        List<object> allData = new List<object>();
        // Walks the records backwards. Records [a, b, c] are shown as c, b, a.
        for (int i = count - 1; i >= 0; i--)
        {
            allData.Add(new UIEventItemData(PureSingleton<UIEscortDataMgr>.instance.convoyRecord.recordVos[i]));
        }
        EventGrid.ResetData(allData);
    }
}
