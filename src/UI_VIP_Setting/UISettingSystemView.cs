/*
 * System tab of the settings panel: music and sound sliders, a three-way quality group and a
 * language drop-down, all reading from and writing to SettingData.setting. Slider and group
 * callbacks store the value and, for audio, push it to SoundMgr at once. Language entries are
 * pooled items created on the first opening of the drop-down; picking one calls back into
 * OnLanguageChange, which updates the label, broadcasts Language_OnChange and sends the choice
 * through UIAccountRequest.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISettingSystemView
{

    internal GameObject go;

    UISlider musicSlider;

    UILabel musicPercent;

    UISlider soundSlider;

    UILabel soundPercent;

    UIGroup qualityGroup;

    GameObject DropView;

    GameObject LanguageSet;

    UIGrid languageGrid;

    UILabel CurLanguage;

    List<UISettingLanguageItem> itemList = new List<UISettingLanguageItem>();

    GameObject PART_Language;

    public UISettingSystemView(GameObject go)
    {
        this.go = go;
        Transform MBtn = GameObjectUtil.FindChildTrans(go, "MusicSet");
        musicSlider = GameObjectUtil.FindChildComponent<UISlider>(MBtn, "Open");
        musicPercent = GameObjectUtil.FindChildComponent<UILabel>(MBtn, "Open/Percent");
        musicSlider.onChange.Add(new EventDelegate(OnMusicChange));

        Transform SBtn = GameObjectUtil.FindChildTrans(go, "SoundSet");
        soundSlider = GameObjectUtil.FindChildComponent<UISlider>(SBtn, "Open");
        soundPercent = GameObjectUtil.FindChildComponent<UILabel>(SBtn, "Open/Percent");
        soundSlider.onChange.Add(new EventDelegate(OnSoundChange));

        List<GameObject> list = new List<GameObject>();
        Transform QBtn = GameObjectUtil.FindChildTrans(go, "QualitySet");
        // List order sets the index: High is 0, Good 1 and Low 2, cast straight to GraphicQuality
        // in OnQualityChange.
        list.Add(GameObjectUtil.FindChildGO(QBtn, "High"));
        list.Add(GameObjectUtil.FindChildGO(QBtn, "Good"));
        list.Add(GameObjectUtil.FindChildGO(QBtn, "Low"));
        qualityGroup = new UIGroup(list, OnQualityChange, null);

        LanguageSet=GameObjectUtil.FindChild(go,"LanguageSet");
        DropView = GameObjectUtil.FindChild(LanguageSet, "Drop-downMenu");
        languageGrid = GameObjectUtil.FindChildComponent<UIGrid>(DropView, "Panel/Grid");

        //当前语言
        CurLanguage = GameObjectUtil.FindChildComponent<UILabel>(go, "LanguageSet/SetBtn/Label");

        //展开语言菜单
        MyEventListener.Get(GameObjectUtil.FindChild(LanguageSet, "SetBtn")).onClick = delegate(GameObject g)
        {
            ShowDropView();
        };
        //关闭语言菜单
        MyEventListener.Get(GameObjectUtil.FindChild(LanguageSet, "Drop-downMenu/LanguageViewMark")).onClick = delegate(GameObject g)
            {
                DropView.SetActive(false);
            };

        //法律条文呈现
        MyEventListener.Get(GameObjectUtil.FindChild(go, "aboutBtn")).onClick = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.SettingAbout);
        };

        // Loads the saved values into the controls, then hides the view until its tab is chosen.
        UpdateView();
        HideView();

        // Also runs at construction, so building the view posts Language_OnChange and sends
        // SetLanguage with the current or default language.
        OnLanguageChange();
    }

    void ShowDropView()
    {
        DropView.SetActive(true);
        List<LanguageTypeCfg> langList=BaseCfgHelper<LanguageTypeCfgHelper, LanguageTypeCfg>.instance.GetAllCfg();
        int listLength = langList.Count;
        // Items are made only on the first opening, one per language config; later openings reuse
        // them, so itemList must hold at least as many items as there are configs.
        if (itemList.Count==0)
        {
            for (int i = 0; i < listLength; i++)
            {
                CreateLanguageItem();
            }
        }
        for (int i = 0; i < listLength; i++)
		{
            itemList[i].UpdateItem(langList[i]);
		}
        //刷新一次grid
        languageGrid.repositionNow = true;
    }

    void CreateLanguageItem()
    {
        if (PART_Language == null)
        {
            PART_Language = AssetMgr.LoadUIPrefab("UI_VIPandSetting/PART_Language");
        }
        GameObject go = GameObjectUtil.AddChild(languageGrid.gameObject, PART_Language);
        itemList.Add(new UISettingLanguageItem(go, this));
    }

    void OnQualityChange(int index)
    {
        SettingData.setting.quality = (SettingInfo.GraphicQuality)index;
    }

    void OnSoundChange()
    {
        // The percent is truncated, so 0.756 shows as 75%.
        soundPercent.text = ((int)(soundSlider.value * 100f)) + "%";
        SettingData.setting.sound = soundSlider.value;
        SoundMgr.instance.soundAudioVol = soundSlider.value;
    }

    void OnMusicChange()
    {
        musicPercent.text = ((int)(musicSlider.value * 100)) + "%";
        SettingData.setting.music = musicSlider.value;
        SoundMgr.instance.bgAudioVol = musicSlider.value;
    }

    public void UpdateView()
    {
        go.SetActive(true);
        // The quality index is the enum value, matching the High, Good, Low order of the group.
        musicSlider.value = (float)SettingData.setting.music;
        soundSlider.value = (float)SettingData.setting.sound;
        qualityGroup.Change((int)SettingData.setting.quality);
    }

    public void HideView(){go.SetActive(false);}

    public void OnLanguageChange()
    {
        // Closes the drop-down after a pick.
        DropView.SetActive(false);
        // An unset language counts as simplified Chinese; the label text is the description from
        // the config whose id is the enum value.
        SettingInfo.Langulage lang=SettingData.setting.langulage==SettingInfo.Langulage.none? SettingInfo.Langulage.simplified_chinese:SettingData.setting.langulage;
        CurLanguage.text = BaseCfgHelper<LanguageTypeCfgHelper, LanguageTypeCfg>.instance.GetCfg((int)lang).description;
        MessageCenter.PostMessage(EMessage.Language_OnChange);
        UIAccountRequest.SetLanguage(lang);
    }

}
