/// <summary>
/// 输入校验
/// </summary>
public class VerifyInputUtil
{
    /// <summary>
    /// 去掉首尾空白后的长度是否在 [min, max] 内；showTip 时不合格会提示
    /// </summary>
    public static bool VerifyInputLength(string value, int min, int max, bool showTip = false)
    {
        int length = value.Trim().Length;
        bool isValid = length >= min && length <= max;
        if (!isValid && showTip)
            UIDialog.Show(Language.text("ui_input_length", min, max));
        return isValid;
    }
}
