/*
 * Turns language ids into display text through LanguageCfgHelper, and falls back to the id itself
 * when no text is found. The formatting overload also translates each argument before it places
 * the arguments into the translated template.
 */
using System;


public static class Language
{
    /// <summary>
    /// 根据提供的id获取对应语言字符
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static string text(string id)
    {
        string text = LanguageCfgHelper.instance.GetText(id);
        // An unknown id, or an entry whose text is empty, returns the id, so the key is shown
        // instead of a blank.
        return string.IsNullOrEmpty(text) ? id : text;
    }

    /// <summary>
    /// 字符串格式化语言
    /// </summary>
    /// <param name="id"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    public static string text(string id, params object[] args)
    {
        if (args == null || args.Length == 0)
        {
            return text(id);
        }
        if (args != null)
        {
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == null)
                {
                    args[i] = string.Empty;
                }
                else
                {
                    // The caller's array is changed in place. Each argument is converted with
                    // ToString and then translated, so 5 becomes "5" unless an entry with id "5"
                    // exists.
                    args[i] = text(args[i].ToString());
                }
            }
        }
        try
        {
            return string.Format(text(id), args);
        }
        catch (Exception ex)
        {

            // A malformed template, or one that refers to more arguments than were given, makes
            // string.Format throw. The unformatted translation is returned in that case.
            return text(id);
        }
    }
}
