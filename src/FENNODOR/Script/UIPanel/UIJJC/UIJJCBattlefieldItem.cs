/*
 * Renders one row of a battle-record list. The object-typed UpdateItem passes an ordinary arena
 * record or a rank-arena record on to the matching overload. OnBindItemElements must run first: it
 * caches the child widgets by path, wraps the "ME" and "Enemy" children in UIJJCBattlefieldHumen,
 * and wires the replay and share buttons to the current videoId. Each overload sets the win, lose
 * or draw background by comparing against the local player's guid, splits the participants into
 * own side and opponent, stamps the date, and hides replay and share once the record is two days
 * old. The ordinary view shows score and money gains, and the rank view shows a rank change
 * instead.
 */
using System;
using UnityEngine;

public class UIJJCBattlefieldItem : GridPartItem, IDispose
{
    /// <summary>
    /// Only the arena overload of UpdateItem assigns this. The parameterless RefreshBtnState reads
    /// its isShare.
    /// </summary>
    internal UIJJCNetVo.ArenaRecordVo data;
    UILabel TimeLabel;

    //胜负
    GameObject win_BJ;
    GameObject Lose_BJ;
    GameObject Dogfall_BJ;

    UIJJCBattlefieldHumen Enemy;
    UIJJCBattlefieldHumen Me;

    UILabel Addjifen;
    UILabel Addzhanshubi;

    GameObject RankChange;
    UILabel RankChangeLabel;
    UISprite RankUpOrDown;

    //按钮
    GameObject rePlayBtn;
    GameObject shareBtn;
    GameObject CantPlay;

    /// <summary>
    /// Both overloads set this from the record. The click handlers read it when clicked, so they
    /// follow whatever record the row last showed.
    /// </summary>
    internal string videoId;

    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);

        TimeLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "TimeLabel");

        win_BJ = GameObjectUtil.FindChild(go, "win_BJ");
        Lose_BJ = GameObjectUtil.FindChild(go, "Lose_BJ");
        Dogfall_BJ = GameObjectUtil.FindChild(go, "Dogfall_BJ");

        Enemy = new UIJJCBattlefieldHumen(GameObjectUtil.FindChild(go, "Enemy"));
        Me = new UIJJCBattlefieldHumen(GameObjectUtil.FindChild(go, "ME"));

        Addjifen = GameObjectUtil.FindChildComponent<UILabel>(go, "Addjifen");
        Addzhanshubi = GameObjectUtil.FindChildComponent<UILabel>(go, "Addzhanshubi");

        rePlayBtn = GameObjectUtil.FindChild(go, "BTns/rePlayBtn");
        shareBtn = GameObjectUtil.FindChild(go, "BTns/shareBtn");
        CantPlay = GameObjectUtil.FindChild(go, "BTns/CantPlay");

        RankChange = GameObjectUtil.FindChild(go, "RankChange");
        RankChangeLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "RankChange/Label");
        RankUpOrDown = GameObjectUtil.FindChildComponent<UISprite>(go, "RankChange/UpRoDown");

        MyEventListener.Get(rePlayBtn).onClick = (obj) =>
        {
            HBattleRequest.ReplayBattle(videoId);
        };
        // Share uses the rank-arena request or the ordinary one, depending on which arena mode the
        // data manager reports at click time.
        MyEventListener.Get(shareBtn).onClick = (obj) =>
        {
            if (PureSingleton<UIJJCRankDataMgr>.instance.isOnJJCRank)
            {
                UIJJCRankRequest.Share(videoId);
            }
            else
            {
                UIJJCRequest.Share(videoId);
            }
        };
    }

    public override void UpdateItem(object itemData)
    {
        // Both checks run, but a value can match only one type. Any other type, including null,
        // leaves the row unchanged.
        if (itemData is UIJJCNetVo.ArenaRecordVo)
        {
            UIJJCNetVo.ArenaRecordVo vo = itemData as UIJJCNetVo.ArenaRecordVo;
            UpdateItem(vo);
        }
        if (itemData is UIJJCRankNetVo.RankArenaRecordVo)
        {
            UIJJCRankNetVo.RankArenaRecordVo vo = itemData as UIJJCRankNetVo.RankArenaRecordVo;
            UpdateItem(vo);
        }
    }

    public void UpdateItem(UIJJCNetVo.ArenaRecordVo data)
    {
        // The record is stored before the null check, so a null record also clears the field.
        this.data = data;

        if (data == null)
        {
            OutLog.LogError("UIJJCBattlefieldItem data is NULL");
            return;
        }

        videoId = data.videoId;
        Dogfall_BJ.SetActive(data.isDraw);
        if (data.isDraw)
        {
            win_BJ.SetActive(false);
            Lose_BJ.SetActive(false);
        }
        else
        {
            // A non-draw counts as a win only when the winner equals the local player's guid. Any
            // other winner value shows the lose background.
            bool isWin = data.winner == PlayerData.playerVo.guid;
            win_BJ.SetActive(isWin);
            Lose_BJ.SetActive(!isWin);
        }

        Addjifen.gameObject.SetActive(true);
        Addzhanshubi.gameObject.SetActive(true);
        RankChange.SetActive(false);

        UIJJCNetVo.ArenaPartVo ME;
        UIJJCNetVo.ArenaPartVo Enter;

        // If there are no parts, or the first part has no player info, both sides are null and the
        // humen views receive null. Otherwise own side is the first part carrying the player's id,
        // and the opponent is the first part that doesn't.
        if (data.parts == null || data.parts.Count == 0 || data.parts[0].playerInfoVo == null)
        {
            ME = null;
            Enter = null;
        }
        else
        {
            ME = data.parts.Find((a) => a.playerInfoVo.playerId == PlayerData.playerVo.guid);
            Enter = data.parts.Find((a) => a.playerInfoVo.playerId != PlayerData.playerVo.guid);
        }

        Me.UpdateItem(ME);
        Enemy.UpdateItem(Enter);

        // Non-negative gains get an explicit plus: addScore 15 gives "+15", 0 gives "+0", and -3
        // gives "-3". A missing own side shows "+0".
        Addjifen.text = ME == null ? "+0" : (ME.addScore >= 0 ? "+" + ME.addScore : "" + ME.addScore);
        Addzhanshubi.text = ME == null ? "+0" : (ME.addMoney >= 0 ? "+" + ME.addMoney : "" + ME.addMoney);

        DateTime resTime = TimerUtils.ToDateTime(data.time);

        TimeLabel.text = resTime.ToString("yy/MM/dd");

        // Age is measured against server time, not the device clock.
        TimeSpan span = TimerUtils.GetServerTime() - resTime;

        // A record 47 hours old (1.96 days) keeps replay and share. At 48 hours the buttons hide
        // and CantPlay shows instead.
        bool isOutTime = span.TotalDays >= 2;

        rePlayBtn.SetActive(!isOutTime);
        shareBtn.SetActive(!isOutTime);
        CantPlay.SetActive(isOutTime);
        RefreshBtnState();
    }

    public void UpdateItem(UIJJCRankNetVo.RankArenaRecordVo data)
    {
        if (data == null)
        {
            OutLog.LogError("UIJJCBattlefieldItem data is NULL");
            return;
        }

        videoId = data.videoId;
        Dogfall_BJ.SetActive(data.isDraw);
        if (data.isDraw)
        {
            win_BJ.SetActive(false);
            Lose_BJ.SetActive(false);
        }
        else
        {
            bool isWin = data.winner == PlayerData.playerVo.guid;
            win_BJ.SetActive(isWin);
            Lose_BJ.SetActive(!isWin);
        }

        Addjifen.gameObject.SetActive(false);
        Addzhanshubi.gameObject.SetActive(false);
        // In this mode the score and money labels are hidden, and the rank-change block shows only
        // for records that are not shared.
        RankChange.SetActive(!data.isShare);

        UIJJCRankNetVo.RankArenaPartVo ME;
        UIJJCRankNetVo.RankArenaPartVo Enter;

        if (data.parts == null || data.parts.Count == 0 || data.parts[0].playerInfoVo == null)
        {
            ME = null;
            Enter = null;
        }
        else
        {
            ME = data.parts.Find((a) => a.playerInfoVo.playerId == PlayerData.playerVo.guid);
            Enter = data.parts.Find((a) => a.playerInfoVo.playerId != PlayerData.playerVo.guid);
        }

        Me.UpdateItem(ME);
        Enemy.UpdateItem(Enter);

        DateTime resTime = TimerUtils.ToDateTime(data.time);

        TimeLabel.text = resTime.ToString("yy/MM/dd");

        TimeSpan span = TimerUtils.GetServerTime() - resTime;

        bool isOutTime = span.TotalDays >= 2;

        rePlayBtn.SetActive(!isOutTime);
        shareBtn.SetActive(!isOutTime);
        CantPlay.SetActive(isOutTime);
        // The share flag is passed in directly because this overload never stores the record in
        // data.
        RefreshBtnState(data.isShare);

        // Colour and arrow sprite depend only on the winner. changeRank is printed as given, with
        // no sign added, and shows "0" when own side is missing.
        if (data.winner == PlayerData.playerVo.guid)
        {
            RankChangeLabel.text = ME == null ? "0" : ME.changeRank.ToString();
            RankChangeLabel.color = Color.green;
            RankUpOrDown.spriteName = "荣誉殿堂-上升";
        }
        else
        {
            RankChangeLabel.text = ME == null ? "0" : ME.changeRank.ToString();
            RankChangeLabel.color = Color.red;
            RankUpOrDown.spriteName = "荣誉殿堂-下降";
        }
    }

    /// <summary>
    /// Greys the share button when the stored arena record is already shared; otherwise restores
    /// its colours.
    /// </summary>
    public void RefreshBtnState()
    {
        if (data.isShare)
        {
            ColorUtil.Gray(shareBtn, true);
        }
        else
        {
            ColorUtil.Colour(shareBtn);
        }
    }

    /// <summary>
    /// Works like the parameterless form, but the caller supplies the flag, which the rank path
    /// needs.
    /// </summary>
    public void RefreshBtnState(bool isShare)
    {
        if (isShare)
        {
            ColorUtil.Gray(shareBtn, true);
        }
        else
        {
            ColorUtil.Colour(shareBtn);
        }
    }

    public void Dispose()
    {

    }
}
