/*
 * Carries the card to open the card panel with, and its action, defaulting to Upgrade.
 */
using UnityEngine;

public class UICardPanelData
{
    public CardVo card;
    public EUICardAction actionType;
    public UICardPanelData(CardVo card,EUICardAction action = EUICardAction.Upgrade)
    {
        this.card = card;
        actionType = action;
    }
}
