using Xunit;

// Mail from the top bar: the list, a mail opened (read), its attachments taken, the mail deleted.
public class MailTests
{
    const string List = "UIFirstPanelRoot/UIEmailPanel(Clone)/Panel/Grid/PART_Mail(Clone)";
    const string Open = "UISecondaryPanelRoot/UIOpenMailPanel(Clone)";

    [Fact]
    public void AMailIsReadItsAttachmentsTakenAndItIsDeleted()
    {
        var log = Requests.Listen();
        using (var game = GameSession.MainCity())
        {
            game.Do("click UITopBarPanelRoot/UiMainTopPanel(Clone)/MainMenu/MailBtn");
            string screen = game.WaitFor(List + "[1]/MailTitle label \"Server news\"");
            Assert.Contains(List + "[0]/MailTitle label \"Welcome, my lord\"", screen);
            // Row 0 carries the attachment mark, and row 1 shows no unread mark.
            Assert.Contains(List + "[0]/Annex", screen);
            Assert.DoesNotContain(List + "[1]/UnreadSet", screen);
            game.Do("click " + List + "[0]");
            screen = game.WaitFor(Open + "/TextPanel/Label label \"Gold and potions for your campaign.\"");
            Assert.Contains("ItemName label \"EXP Potion\"", screen);
            game.Do("click " + Open + "/Btn_Get");
            screen = game.WaitFor("label \"Attachments taken\"");
            Assert.Contains("UIGetItemPanel(Clone)/PART_RewardItem(Clone)/PART_Item/ItemNum label \"3\"", screen);
            // Once the attachments are taken, the same Btn_Get is relabelled Delete, so the second
            // click below deletes the mail.
            Assert.Contains(Open + "/Btn_Get/Label label \"Delete\"", screen);
            game.Do("click UIDialogPanelRoot/UIDialogPanel(Clone)/Close");
            game.Do("click " + Open + "/Btn_Get");
            game.WaitFor("label \"Mail deleted\"");
            game.WaitFor("Welcome, my lord", shown: false);
        }
        Requests.Asked(log, "EMAIL(11)/", "1 {\"emailId\":1}", "2 {\"emailId\":1}", "3 {\"emailId\":1}");
    }
}
