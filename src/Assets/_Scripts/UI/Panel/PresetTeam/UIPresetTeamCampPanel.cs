/*
 * Camp-battle variant of the preset-team panel. It hides the embattle button and builds its
 * library and bottom views with their own CardItemNture settings.
 */
using UnityEngine;


//阵营战
public class UIPresetTeamCampPanel : UIPresetTeamPanel
{
    protected override void OnBindPanelElements()
    {
        // The base binding runs first, because it sets embattleBtn.
        base.OnBindPanelElements();
        embattleBtn.SetActive(false); 
    }

    protected override void CreateView()
    {
        libraryListView = new CardLibraryView(transform.Find("CardLibrary/Scroll View").gameObject,
            new CardItemNture(CardItemCall, 1f, true, false, true, true, true, false, false, false));

        buttomView = new UITeamButtomView(transform.Find("PART_Buttom").gameObject,
            new CardItemNture(BattleCardItemCall, 1f, false, false, false, false, true, false, false, false));
    }
}
