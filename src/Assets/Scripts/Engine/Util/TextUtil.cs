/*
 * Text formatting for the UI: progress text with NGUI colour markup, Chinese numerals for chapter
 * and section titles, whole-number percentages, and language lookups for parameter lists.
 */
using System;
using System.Collections.Generic;

public static class TextUtil
{
    static readonly string[] chineseDigits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

    /// <summary>
    /// "当前/目标"；color为true且数值不足时当前值标红
    /// </summary>
    public static string GetProgressText(object cur, object max, bool color = true)
    {
        // String values are never coloured. For example, 3 of 5 gives [ff0000]3[-]/5, while 5 of 5
        // gives 5/5.
        if (color && !(cur is string) && Convert.ToDouble(cur) < Convert.ToDouble(max))
        {
            return "[ff0000]" + cur + "[-]/" + max;
        }
        return cur + "/" + max;
    }

    /// <summary>
    /// 0~99的中文数字
    /// </summary>
    public static string NumToChinese(int num)
    {
        if (num < 10) return chineseDigits[num];
        // For example, 15 gives 十五, 20 gives 二十 and 10 gives 十. Negative values, or values above
        // 99, index outside the table and throw.
        string tens = num / 10 == 1 ? "十" : chineseDigits[num / 10] + "十";
        return num % 10 == 0 ? tens : tens + chineseDigits[num % 10];
    }

    public static string NumToChapter(int num)
    {
        return "第" + NumToChinese(num) + "章";
    }

    public static string NumToSection(int num)
    {
        return "第" + NumToChinese(num) + "节";
    }

    public static string GetPercent(float value)
    {
        // For example, 0.256 gives 26%. Math.Round rounds halves to even, so 0.125 gives 12%.
        return (int)Math.Round(value * 100) + "%";
    }

    /// <summary>
    /// 参数逐个转为本地化文本
    /// </summary>
    public static List<string> ParamToLocal(List<string> paramList)
    {
        return paramList.ConvertAll(Language.text);
    }
}
