/*
 * Wires the loot panel: editing the team copies the saved loot cards into the temporary list
 * before the preset team opens, and starting the loot sends the saved list against the shown
 * convoy. SaveLootCard's change message refreshes the panel's fight cards.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEscortLootLogic : UIBaseLogic<UIEscortLootPanel>
{

    protected override void InitPanel()
    {
        panel.OnSet = (GameObject g) =>
        {
            PureSingleton<UIEscortDataMgr>.instance.LootTempCardIdList.Clear();
            PureSingleton<UIEscortDataMgr>.instance.LootTempCardIdList.AddRange(PureSingleton<UIEscortDataMgr>.instance.LootCardIdList);
            PureSingleton<UIPresetTeamMgr>.instance.battleType = battle.EBattleType.Loot;
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.PresetTeam);
        };

        panel.OnStart = (GameObject g) =>
        {
            // Sends LootCardIdList rather than the temporary list, so unsaved edits are never
            // used.
            UIEscortRequest.Gadget(panel.data.convoyId, PureSingleton<UIEscortDataMgr>.instance.LootCardIdList);
        };

        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Escort_LootCardChange, panel.SetFightCard);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Escort_LootCardChange, panel.SetFightCard);
        };


    }
}
