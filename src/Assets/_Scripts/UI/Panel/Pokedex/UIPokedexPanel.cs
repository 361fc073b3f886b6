/*
 * Pokedex browsing panel: seven career tabs drive a card list. Selecting a tab asks
 * UIPokedexDataMgr to filter, which also sets the list the detail panel's arrows walk. Clicking a
 * card opens the detail panel with that card's config.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;

/*
 * 图鉴界面
 */
public class UIPokedexPanel : UIBasePanel
{
    UIGroup careerGroup;
    CardLibraryView libraryListView;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.First;
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
    }

    protected override void InitUIPanel()
    {
        libraryListView = new CardLibraryView(transform.Find("Scroll View").gameObject, 
            new CardItemNture(OnCardItemClick, 1f, true, true, true, false, false, false, true, false));

        List<GameObject> list = new List<GameObject>();

        // Btn1 to Btn7 become group indices 0 to 6, and OnCareerGroupChange casts each index to
        // EUICareerType.
        for (int i = 0; i < 7; i++)
        {
            list.Add(transform.Find("CategoryPanel/Btn" + (i + 1)).gameObject);
        }

        careerGroup = new UIGroup(list, OnCareerGroupChange, null);
    }

    public void GotoCareerTable(EUICareerType careerType)
    {
        // Selects the tab whose index equals careerType's numeric value.
        careerGroup.Change((int)careerType);
    }

    void OnCardItemClick(PartCardItem vo)
    {
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.PokedexInfo, new PanelData(vo.cardCfg));
    }

    void OnCareerGroupChange(int index)
    {
        List<CardCfg> cList = PureSingleton<UIPokedexDataMgr>.instance.GetPokedexCfg((EUICareerType)index);
        // Filtering also replaces the data manager's cardLibliryList, so the detail panel's arrows
        // move within this tab's cards.
        libraryListView.UpdateList(cList);
    }

    protected override void OnShowPanel()
    {
        GotoCareerTable(EUICareerType.All);
    }

    protected override void OnHidePanel()
    {
        if (libraryListView != null)
        {
            libraryListView.Dispose();
        }

        base.OnHidePanel();
        // Asks Unity to unload assets that are no longer referenced once the list views are
        // released.
        Resources.UnloadUnusedAssets();
    }
}
