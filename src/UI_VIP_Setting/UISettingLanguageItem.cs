/*
 * One entry in the language drop-down: it shows a config's description, is coloured when it is the
 * current language and grayed otherwise, and on click stores the new language and refreshes texts.
 */
using System;
using UnityEngine;


public class UISettingLanguageItem
{
    internal GameObject go;

    internal LanguageTypeCfg curCfg;

    UILabel Text;

    public UISettingLanguageItem(GameObject go,UISettingSystemView view)
    {
        this.go = go;
        Text = GameObjectUtil.FindChildComponent<UILabel>(go, "Label");
        MyEventListener.Get(go).onClick = delegate
        {
            SettingData.setting.langulage = curCfg.id;
            // FindObjectsOfType returns only active objects, so inactive LanguageText labels are
            // not refreshed here.
            LanguageText[] texts = UnityEngine.Object.FindObjectsOfType<LanguageText>();
            for (int i = 0, count=texts.Length; i < count; i++)
            {
                texts[i].RefreshLabelText();
            }
            view.OnLanguageChange();
        };
    }

    public void UpdateItem(LanguageTypeCfg cfg)
    {
        curCfg = cfg;
        // An unset language counts as simplified Chinese, the same default UISettingSystemView
        // uses.
        SettingInfo.Langulage lang = SettingData.setting.langulage == SettingInfo.Langulage.none? SettingInfo.Langulage.simplified_chinese : SettingData.setting.langulage;
        if (cfg.id == lang)
        {
            ColorUtil.Colour(go);
        }
        else
        {
            ColorUtil.Gray(go, false);
        }
        Text.text = cfg.description;
    }
}
