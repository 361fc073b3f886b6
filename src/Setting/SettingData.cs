/*
 * Keeps the game's user preferences in one static SettingInfo that is read from and written to
 * setting.txt under PathRule.ResPath. InitSystemSet must run before anything reads
 * SettingData.setting, which stays null until then; it loads the file and then applies it. Loading
 * decodes the text with Util.Decode and parses it as JSON, and falls back to a default SettingInfo
 * on any exception or null result. SaveUserSetting serializes, encodes and overwrites the file,
 * then applies the settings again. Applying only maps the graphics quality onto a Unity quality
 * level and a target frame rate.
 */
using System.IO;
using System;
using UnityEngine;
using GameFramework;

public class SettingInfo
{
    /// <summary>
    /// 是否初始化文件完成（解压缩和转存文件到APP data目录）
    /// </summary>
    public bool isUnzipFinish = false;
    public int lastShowDay = 0;
    public string accountName = string.Empty;
    public string accountPw = string.Empty;

    public string serverName = string.Empty;

    public double sound = 1;
    public double music = 1;
    public GameFramework.UpdateVersions updateVersion = new UpdateVersions();

    public bool visitorModel = false;//游客模式
    public string visitorName = string.Empty;//游客账号

    //贴图质量设定
    public GraphicQuality quality;

    public Langulage langulage;//语言包

    public bool autoBattle = false;

    public int speedIndex = 0; //战斗加速索引

    /// <summary>
    /// These are the values used whenever the file is missing or cannot be parsed: full sound and
    /// music, Mid quality and no language chosen.
    /// </summary>
    public SettingInfo()
    {
        sound = 1;
        music = 1;
        quality = GraphicQuality.Mid;
        langulage = Langulage.none;
    }

    /// <summary>
    /// These numbers are not Unity quality indices; ApplySetting maps Low to level 0, Mid to 2 and
    /// High to 4.
    /// </summary>
    public enum GraphicQuality
    {
        High=0,
        Mid=1,
        Low=2
    }

    public enum Langulage
    {
        none,
        /// <summary>
        /// 简体中文
        /// </summary>
        simplified_chinese,
        /// <summary>
        /// 繁体中文
        /// </summary>
        traditional_chinese,
        english,
        Japanese,
        Korean
    }
}

public class SettingData
{
    /// <summary>
    /// 当前设置
    /// </summary>
    public static SettingInfo setting { get; private set; }

    /// <summary>
    /// app开始时就应该运行，且仅运行1次
    /// </summary>
    public static void InitSystemSet()
    {
        setting = new SettingInfo();

        LoadUserSetting();
        ApplySetting();
    }


    private static void LoadUserSetting()
    {
        // A missing file on first run, a decode failure or bad JSON all land in the catch, so
        // setting is never null once this returns.
        try
        {
            string json = File.ReadAllText(PathRule.ResPath + "setting.txt");
            // The stored text is encoded, so it must go through Util.Decode, the counterpart of
            // the Util.Encode in SaveUserSetting, before JSON parsing.
            setting = Util.ToObject<SettingInfo>(Util.Decode(json));

            if (setting == null)
            {
                setting = new SettingInfo();
            }
        }
        catch (Exception)
        {
            setting = new SettingInfo();
        }
    }

    /// <summary>
    /// 写入文件（账号、声音，特效，品质）
    /// </summary>
    public static void SaveUserSetting()
    {
       File.WriteAllText(PathRule.ResPath+"setting.txt",Util.Encode(Util.ToJson(setting)));
       ApplySetting();
    }

    /// <summary>
    /// 重新应用设置
    /// </summary>
    public static void ApplySetting(bool forceQuality=true)
    {
       
        // Quality is the only thing applied, so passing false makes the whole call do nothing.
        // Example: Mid selects quality level 2 and caps the frame rate at 30.
        if (forceQuality)
        {
            switch (setting.quality)
            {
                case SettingInfo.GraphicQuality.Low:
                    QualitySettings.SetQualityLevel(0, true);
                    Application.targetFrameRate = 30;
                break;
                case SettingInfo.GraphicQuality.Mid:
                    QualitySettings.SetQualityLevel(2, true);
                     Application.targetFrameRate = 30;
                break;
                case SettingInfo.GraphicQuality.High:
                     QualitySettings.SetQualityLevel(4, true);
                     Application.targetFrameRate = 60;
                break;
            }
        }
    }

    
    #region 服务器配置信息



    public int Trash
    {
        get
        {
            if (trash == 0)
            {
                return 0;
            }
            if (trash!=0)
            {
                return trash;
            }
            return 0;
        }
    }
    int trash;
    #endregion
}
