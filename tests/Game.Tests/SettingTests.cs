/*
 * Drives the settings panel through one GameSession and then a second session on the same data
 * directory, so only what the first run wrote there can carry the settings over. Rename opens the
 * name dialog, types the name and submits it. Requests.Listen gathers the requests each step
 * sends, and they are checked at the end against the Role and Account modules. The length rule is
 * checked directly through VerifyInputUtil with WorldRule's bounds.
 */
using System.Runtime.CompilerServices;
using Xunit;

// Settings from the top bar's portrait: the player's view (name checked and changed, portrait, about), and the system
// view's music, sound and language, which SJ_RES/setting.txt keeps for the next start; with the name rule.
[Collection("Config")]
public class SettingTests
{
    /// <summary>
    /// Path prefixes for the settings panel, the name and portrait dialogs, and the shared dialog's
    /// confirm button.
    /// </summary>
    const string Set = "UISecondaryPanelRoot/UISettingPanel(Clone)/", Name = "UISecondaryPanelRoot/UISettingChangeNamePanel(Clone)/",
        Icon = "UISecondaryPanelRoot/UISettingChangeIconPanel(Clone)/", Yes = "UIDialogPanelRoot/UIDialogPanel(Clone)/Grid/Btn_0";

    static SettingTests() { RuntimeHelpers.RunClassConstructor(typeof(ConfigTests).TypeHandle); }

    static void Rename(GameSession game, string name)
    {
        game.Click(Set + "User/SetName/ChangeBtn");
        game.Do("type " + Name + "Input " + name);
        game.Do("click " + Name + "ChangeBtn");
    }

    [Fact]
    public void NameAndPortraitChangeAndMusicSoundAndLanguageAreKeptForTheNextStart()
    {
        var log = Requests.Listen();
        string data;
        using (var game = GameSession.MainCity())
        {
            data = game.DataDir;
            game.Do("click UITopBarPanelRoot/UiMainTopPanel(Clone)/TopLeft/PlayerHead/Icon&Seting");
            Assert.Contains("PlayVip/Label label \"VIP 1\"", game.WaitFor("User/SetID/IDNum label \"10001\""));
            // An empty name brings up no dialog label.
            Rename(game, "");
            Assert.DoesNotContain("UIDialogPanel(Clone)/Label", game.Screen());
            // Rename is not reused here because the name panel is still open from the empty try,
            // so only the typing and the submit repeat.
            game.Do("type " + Name + "Input Cao Cao");
            game.Do("click " + Name + "ChangeBtn");
            game.Click(Yes);
            // Cao Cao is taken, so the confirmed request is answered with the taken-name message;
            // that request is still checked at the end.
            game.WaitFor("label \"This name is already taken\"");
            Rename(game, "Meng De");
            game.Click(Yes);
            // The new name shows both in the top bar and in the settings panel.
            Assert.Contains("TopLeft/PlayerName label \"Meng De\"", game.WaitFor("InputName/Label label \"Meng De\""));

            game.Do("click " + Set + "User/PlayerInfor/ChangeIcon");
            // Waits for the selection mark on portrait [2] before picking [1], which is sent as
            // head_2.
            game.Click(Icon + "Panel/Grid/PART_PlayerIcon(Clone)[2]/select");
            game.Do("click " + Icon + "Panel/Grid/PART_PlayerIcon(Clone)[1]");
            game.Do("click " + Icon + "ChangeBtn");
            game.Click(Yes);

            game.Click(Set + "ToggleButton/Btn_1");
            game.Do("type " + Set + "System/MusicSet/Open 0.3");
            game.Do("type " + Set + "System/SoundSet/Open 0.6");
            game.Do("click " + Set + "System/LanguageSet/SetBtn");
            game.Do("click " + Set + "System/LanguageSet/Drop-downMenu/Panel/Grid/PART_Language(Clone)[0]");
            // Picking the first language entry shows the given label and sends language 1 to the
            // Account module.
            game.WaitFor("SetBtn/Label label \"简体中文\"");
            game.Do("click " + Set + "System/aboutBtn");
            game.WaitFor("UISettingAboutPanel(Clone)/Panel/about");
            game.Do("click " + Set + "ToggleButton/Btn_0");
            game.Click(Set + "User/PlayerInfor/ChangeIcon");
            // Reopening the portrait dialog shows [1] selected, the one just saved.
            game.WaitFor("PART_PlayerIcon(Clone)[1]/select");
            game.Do("click " + Icon + "CloseBtn");
            game.Do("click " + Set + "CloseBtn");
            game.WaitFor(Set, shown: false);
        }
        // A new session on the old data directory starts at login, so the values below come from
        // what the first run kept.
        using (var again = new GameSession(data))
        {
            again.WaitFor("UiLoginPanel(Clone)/ReChoice");
            again.Do("click UIFixedPanelRoot/UiLoginPanel(Clone)/LoginBtn");
            again.Click("UITopBarPanelRoot/UiMainTopPanel(Clone)/TopLeft/PlayerHead/Icon&Seting");
            again.Click(Set + "ToggleButton/Btn_1");
            // Music 0.3 and sound 0.6 come back as 30% and 60%.
            string screen = again.WaitFor("MusicSet/Open/Percent label \"30%\"");
            Assert.Contains("SoundSet/Open/Percent label \"60%\"", screen);
            Assert.Contains("SetBtn/Label label \"简体中文\"", screen);
        }
        Requests.Asked(log, "Role(2)/", "7 {\"name\":\"Cao Cao\"}", "7 {\"name\":\"Meng De\"}", "8 {\"icon\":\"head_2\"}");
        Requests.Asked(log, "Account(1)/", "2 {\"language\":1}");
    }

    [Fact]
    public void ANameIsCheckedForItsLengthWithoutItsSpaces()
    {
        int min = WorldRule.player_change_name_shortLength, max = WorldRule.player_change_name_longLength;
        // Spaces are left out before counting: "   " counts 0 and is too short, " Meng De " counts
        // 6 and passes, and "Cao Mengde of Pei" counts 14, which is over the maximum.
        Assert.False(VerifyInputUtil.VerifyInputLength("   ", min, max));
        Assert.True(VerifyInputUtil.VerifyInputLength(" Meng De ", min, max));
        Assert.False(VerifyInputUtil.VerifyInputLength("Cao Mengde of Pei", min, max));
    }
}
