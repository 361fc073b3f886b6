/*
 * Runs the start flow in a GameSession. On first launch it picks a language, passes the login
 * notice, has wrong passwords refused and the right one accepted, chooses the server and reaches
 * the main city. A second launch then reuses the same data folder. A separate test logs in a new
 * account and goes through role creation. Panels are addressed by scene paths built from the
 * constants below.
 */
using System.IO;
using Xunit;

// From the program's start to the main city, through the host and the game-server stand-in.
public class StartTests
{
    const string Language = "UIFirstPanelRoot/UISelectLanguagePanel(Clone)";
    const string Login = "UIFixedPanelRoot/UiLoginPanel(Clone)";
    const string Account = "UISecondaryPanelRoot/UILoginAccountPanel(Clone)";
    const string Top = "UITopBarPanelRoot/UiMainTopPanel(Clone)/TopLeft";

    /// <summary>
    /// Opens the account panel from the login screen and submits the name and password. It does not
    /// wait for the result, so each caller waits for whatever should follow.
    /// </summary>
    static void LogIn(GameSession game, string user, string password)
    {
        game.Click(Login + "/LoginBtn");
        game.Do("type " + Account + "/UserInput " + user);
        game.Do("type " + Account + "/PasswordInput " + password);
        game.Do("click " + Account + "/LoginBtn");
    }

    [Fact]
    public void FirstStartChoosesLanguageLogsInAndReachesTheMainCity()
    {
        string data;
        using (var game = new GameSession())
        {
            // Kept outside the using block so the data folder can be checked and reused after this
            // session is disposed.
            data = game.DataDir;
            string screen = game.WaitFor(Language + "/ConfirmBtn");
            Assert.Contains("label \"简体中文\"", screen);
            game.Do("click " + Language + "/Panel/Grid/PART_Language(Clone)[1]");
            game.Do("click " + Language + "/ConfirmBtn");

            Assert.Contains("label \"Test server open\"", game.WaitFor("UiLoginNoticePanel(Clone)/ConfirmBtn"));
            game.Do("click UIFixedPanelRoot/UiLoginNoticePanel(Clone)/ConfirmBtn");
            LogIn(game, "tester", "wrong");
            game.WaitFor("label \"Wrong password\"");
            game.Do("click UIDialogPanelRoot/UIDialogPanel(Clone)/Dialog");
            game.WaitFor("UIDialogPanel(Clone)/Label", shown: false);
            // A password that only begins with the right one must still be refused.
            game.Do("type " + Account + "/PasswordInput 123456&wrong");
            game.Do("click " + Account + "/LoginBtn");
            game.WaitFor("label \"Wrong password\"");
            game.Do("type " + Account + "/PasswordInput 123456");
            game.Do("click " + Account + "/LoginBtn");
            game.Click(Login + "/ReChoice");
            game.Do("click " + Login + "/LoginBtn");

            screen = game.WaitFor(Top + "/PlayerName label \"Cao Cao\"");
            Assert.Contains("GoldVal label \"12345\"", screen);
            Assert.Contains("DiamondVal label \"678\"", screen);
            Assert.Contains("label \"Lv 5\"", screen);
            // The main city counts as reached only once the waiting panel is gone.
            Assert.Contains("UiMainCityPanel(Clone)/BottomBar", game.WaitFor("UiWaitingPanel", shown: false));
        }
        Assert.True(File.Exists(Path.Combine(data, "SJ_RES", "prefabs", "config.ab")), "the update downloaded the tables");
        // A launch over the same folder must skip the language panel and go straight to the login
        // screen.
        using (var again = new GameSession(data))
        {
            Assert.DoesNotContain("UISelectLanguagePanel", again.WaitFor(Login + "/ReChoice"));
            again.Do("click " + Login + "/LoginBtn");
            again.WaitFor(Top + "/PlayerName label \"Cao Cao\"");
        }
    }

    [Fact]
    public void NewAccountCreatesItsRoleAndStartsWithTheWorldView()
    {
        using (var game = new GameSession())
        {
            game.Click(Language + "/ConfirmBtn");
            game.Click("UIFixedPanelRoot/UiLoginNoticePanel(Clone)/ConfirmBtn");
            LogIn(game, "newbie", "123456");
            game.Click(Login + "/ReChoice");
            game.Do("click " + Login + "/LoginBtn");

            game.WaitFor("UICreateRolePanel(Clone)/CreateBtn");
            game.Do("type UISecondaryPanelRoot/UICreateRolePanel(Clone)/NameInput Liu Bei");
            game.Do("click UISecondaryPanelRoot/UICreateRolePanel(Clone)/CreateBtn");
            game.Click("UI_Shijieguan(Clone)/Bottom/closed");
            // Role creation must not leave a failed sound prefab load in the log.
            Assert.DoesNotContain("Load Failed Prefabs/Sounds", game.Log);
        }
    }
}
