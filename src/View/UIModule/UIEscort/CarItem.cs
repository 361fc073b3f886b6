/*
 * Drives one convoy marker on the escort track. UpdateItem records whether the convoy belongs to
 * the local player, then sets its draw depth, horizontal progress and lane, the car sprite and the
 * protection effect. After UpdateItem exactly one of MyCar and OtherCar is set, and GetCurrentInfo
 * returns whichever it is. Clicking an enemy convoy requests its details for looting once the loot
 * count and protection allow it.
 */
using UnityEngine;

public class UIEscortCarItem
{
    /// <summary>
    /// Local x of the track's end; progress from 0 to 1 is scaled by it.
    /// </summary>
    public const float endPoint = 1750f;
    internal UIEscortNetVo.RefreshConvoyVo MyCar;
    internal UIEscortNetVo.RefreshConvoyVo OtherCar;

    internal GameObject go;

    GameObject ProtectEff;
    EffectControl peCtl;

    GameObject AType, A_chensheng1, A_chensheng2;
    GameObject BType, B_chensheng1, B_chensheng2;
    GameObject CType, C_chensheng1, C_chensheng2;

    UISprite CurrentCar;

    public UIEscortCarItem(GameObject go)
    {
        this.go = go;
        Transform t = go.transform.Find("Particle System");
        if (t != null)
        {
            ProtectEff = t.gameObject;
            peCtl = t.GetComponent<EffectControl>();
        }

        AType = GameObjectUtil.FindChild(go, "AType");
        A_chensheng1 = GameObjectUtil.FindChild(AType, "chensheng1");
        A_chensheng2 = GameObjectUtil.FindChild(AType, "chensheng2");

        BType = GameObjectUtil.FindChild(go, "BType");
        B_chensheng1 = GameObjectUtil.FindChild(BType, "chensheng1");
        B_chensheng2 = GameObjectUtil.FindChild(BType, "chensheng2");

        CType = GameObjectUtil.FindChild(go, "CType");
        C_chensheng1 = GameObjectUtil.FindChild(CType, "chensheng1");
        C_chensheng2 = GameObjectUtil.FindChild(CType, "chensheng2");


        MyEventListener.Get(go).onClick = (g) =>
        {
            // Own convoys ignore clicks, and an item that was never updated has neither car, so
            // the click does nothing.
            if (MyCar != null)
            {
                return;
            }
            if (OtherCar != null)
            {
                if (PureSingleton<UIEscortDataMgr>.instance.escortInfo.gadgetNum <= 0)
                {
                    UIDialog.Show("ui_escort_cantLoot");
                    return;
                }
                // A positive difference to canGadgetTime means the convoy is still protected from
                // looting.
                int protect = TimerUtils.timeDifferenceInt(GetCurrentInfo().canGadgetTime);
                if (protect > 0)
                {
                    UIDialog.Show("ui_escort_onProtect");
                    return;
                }
                UIEscortRequest.ChooseCarInfo(OtherCar.convoyId);
            }
        };
    }




    public void UpdateItem(UIEscortNetVo.RefreshConvoyVo data, bool wantSetPosition = true)
    {
        go.SetActive(true);
        // Ownership is decided by comparing the convoy owner's id with the local player's guid.
        if (data.playerInfo.playerId == PlayerData.playerVo.guid)
        {
            MyCar = data;
            OtherCar = null;
        }
        else
        {
            MyCar = null;
            OtherCar = data;
        }
        SetWidgetDepth(data.convoyPosition);
        if (wantSetPosition)
        {
            SetPosition();
        }

        // SetType has to run before SetProtect, which hands the sprite chosen here to the effect
        // controller.
        SetType(data.Cfg.type, data.playerInfo.playerId == PlayerData.playerVo.guid);

        SetProtect();
    }

    void SetProtect()
    {
        // Items without a Particle System child have no protection effect to update.
        if (ProtectEff == null)
        {
            return;
        }
        int protect = TimerUtils.timeDifferenceInt(GetCurrentInfo().canGadgetTime);
        ProtectEff.SetActive(protect > 0);
        peCtl.m_target = CurrentCar;
    }



    void SetWidgetDepth(int index)
    {
        UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
        widgets.ForEach((a) =>
        {
            // Keeps each widget's last digit as its order within the item and moves the item into
            // a band of ten per lane: depth 23 at lane 4 becomes 3 + 40 = 43.
            a.depth = a.depth % 10 + index * 10;
        });
    }

    void SetPosition()
    {
        UIEscortNetVo.RefreshConvoyVo currentInfo = GetCurrentInfo();
        if (currentInfo == null)
        {
            OutLog.LogError("escortCarItem's data is null!!");
            go.transform.localPosition = Vector3.zero;
            return;
        }

        // The total duration is the config's finishTime times 60; it is compared with the time
        // difference to the convoy's finishTime, which counts as remaining while positive.
        int all = currentInfo.Cfg.finishTime * 60;

        int now = TimerUtils.timeDifferenceInt(currentInfo.finishTime);
        go.SetActive(now > 0);
        if (now <= 0)
        {
            // An own convoy that has arrived posts Escort_GetReward, which the escort panel
            // observes with RefreshBoxNum.
            if (MyCar != null)
            {
                MessageCenter.PostMessage(EMessage.Escort_GetReward);
            }
            go.transform.localPosition = new Vector3(endPoint, -currentInfo.convoyPosition * WorldRule.convoy_lineHeight);
            return;
        }

        // Progress is elapsed time over total time: a total of 1800 with 450 remaining gives 0.75,
        // so x = 0.75 * 1750 = 1312.5; a remainder above the total is clamped to the start.
        float dist = (float)(all - now) / all;
        if (dist < 0)
        {
            dist = 0;
        }
        // Lanes stack downward by convoyPosition times the line height.
        go.transform.localPosition = new Vector3(dist * endPoint, -currentInfo.convoyPosition * WorldRule.convoy_lineHeight);
    }


    UIEscortNetVo.RefreshConvoyVo GetCurrentInfo()
    {
        if (MyCar != null)
        {
            return MyCar;
        }
        return OtherCar;
    }

    void SetType(EscortType type, bool isSelf)
    {
        AType.SetActive(type == EscortType.AType);
        BType.SetActive(type == EscortType.BType);
        CType.SetActive(type == EscortType.CType);
        switch (type)
        {
            case EscortType.AType:
            default:
                // The local player's car uses the chensheng2 sprite and other players' cars use
                // chensheng1; the AType branch also covers any unlisted type.
                A_chensheng1.SetActive(!isSelf);
                A_chensheng2.SetActive(isSelf);
                CurrentCar = isSelf ? A_chensheng2.GetComponent<UISprite>() : A_chensheng1.GetComponent<UISprite>();
                break;
            case EscortType.BType:
                B_chensheng1.SetActive(!isSelf);
                B_chensheng2.SetActive(isSelf);
                CurrentCar = isSelf ? B_chensheng2.GetComponent<UISprite>() : B_chensheng1.GetComponent<UISprite>();
                break;
            case EscortType.CType:
                C_chensheng1.SetActive(!isSelf);
                C_chensheng2.SetActive(isSelf);
                CurrentCar = isSelf ? C_chensheng2.GetComponent<UISprite>() : C_chensheng1.GetComponent<UISprite>();
                break;
        }
    }
}
