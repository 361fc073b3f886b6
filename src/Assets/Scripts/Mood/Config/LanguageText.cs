using UnityEngine;

/// <summary>
/// 多语言文字：挂在 UILabel 上，显示 key 在当前语言下的文字
/// </summary>
public class LanguageText : MonoBehaviour
{
    public string key = string.Empty;

    void Start()
    {
        RefreshLabelText();
    }

    public void RefreshLabelText()
    {
        GetComponent<UILabel>().text = Language.text(key);
    }
}
