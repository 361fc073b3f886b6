
/// <summary>
/// Stores the latest altar list before opening the Bless view and posting Refresh_Bless with the
/// last requested type, so the panel builds its grid from the new data.
/// </summary>
public class UIBlessDataMgr : PureSingleton<UIBlessDataMgr>, IDispose {

    internal UIBlessNetVo.BlessAltarInfoSVo altarListVo;
    internal int type;

    public UIBlessDataMgr() {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    public void GetBlessAltar(UIBlessNetVo.BlessAltarInfoSVo vo) {
        altarListVo = vo;
        PureSingleton<OpenViewMgr>.instance.OpenView(UIFramework.EPanelID.Bless);
        MessageCenter.PostMessage(EMessage.Refresh_Bless, type);
    }

    public void Dispose() {

    }
}
