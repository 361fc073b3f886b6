/*
 * Escort-battle variant of the preset-team panel. It only swaps in its own settings for the card
 * library and bottom views.
 */
using UnityEngine;


//护送战
public class UIPresetTeamEscortPanel : UIPresetTeamPanel
{
    protected override void CreateView()
    {
        libraryListView = new CardLibraryView(transform.Find("CardLibrary/Scroll View").gameObject,
            new CardItemNture(CardItemCall, 1f, true, true, true, true, false, false, false, true));

        buttomView = new UITeamButtomView(transform.Find("PART_Buttom").gameObject,
            new CardItemNture(BattleCardItemCall, 1f, false, false, false, false, false, false, false, false));
    }
}
