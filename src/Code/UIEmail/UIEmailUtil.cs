/// <summary>
/// Formats a mail's send time with the localized ui_mail_date pattern and, unless endTime is 0,
/// appends the end time in parentheses.
/// </summary>
public class UIEMailUtil
{
    public static string GetSendingTime(long sendTime, long endTime)
    {
        if (endTime == 0) {
            return TimerUtils.ToDateTime(sendTime).ToString(Language.text("ui_mail_date"));
        }
        else {
            return string.Format("{0}({1})", TimerUtils.ToDateTime(sendTime).ToString(Language.text("ui_mail_date")),
                                TimerUtils.ToDateTime(endTime).ToString(Language.text("ui_mail_date")));
        }

    }
    
}
