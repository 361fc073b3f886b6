/*
 * Compares the server's version file with the saved settings and fills a shared download list,
 * which ProcessResUpdate then fetches into the download folder, so FileListFromServer must finish
 * first. The full package is chosen when unzipping never finished or zipVer differs. Otherwise, if
 * resVer differs, only bundles whose name and hash pair is absent from the local map are listed.
 * The server map and versions are saved only after every download has succeeded. The static flags
 * tell other code when downloading and unzipping are done.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using GameFramework;
using UnityEngine;

/// <summary>
/// 资源更新：对比 OSS 上的 UpdateVersions.xml 与本地版本。首次启动或 zipVer 变化时下载整包 Android.zip 并解压，
/// resVer 变化时按 UpdateABMap.ab 只下载 abHash 变了的文件；都下到 download/，由 ResInitMgr 复制进 SJ_RES/
/// </summary>
public class ResUpdateMgr
{
    public static bool downloadFinish;

    public static bool unzipDownloadFinish;

    public static bool hasDownloadZip;

    static UpdateVersions serverVersions;

    static string serverABMap;

    static List<string> downloadList = new List<string>();

    public static IEnumerator FileListFromServer()
    {
        yield return Download(PathRule.UpdateVersionsName, www => serverVersions = Util.ToObject<UpdateVersions>(www.text));
        UpdateVersions localVersions = SettingData.setting.updateVersion;
        // Example: while isUnzipFinish is false the package is downloaded even when both zipVer
        // values match.
        hasDownloadZip = !SettingData.setting.isUnzipFinish || serverVersions.zipVer != localVersions.zipVer;
        // Nothing to fetch: serverABMap stays null, so ProcessResUpdate downloads nothing and
        // leaves the saved versions as they are.
        if (!hasDownloadZip && serverVersions.resVer == localVersions.resVer)
            yield break;

        yield return Download(PathRule.UpdateABMap, www => serverABMap = www.text);
        if (hasDownloadZip)
        {
            // Only the package is listed, but the map fetched above is still saved next to the
            // unpacked files afterwards.
            downloadList.Add(PathRule.buildTarget + ResRule.ZIP);
            yield break;
        }
        string localPath = PathRule.ResPath + PathRule.UpdateABMap;
        List<AssetBundleData> localList = File.Exists(localPath) ? Util.ToObject<List<AssetBundleData>>(File.ReadAllText(localPath)) : new List<AssetBundleData>();
        foreach (AssetBundleData data in Util.ToObject<List<AssetBundleData>>(serverABMap))
        {
            // A bundle is fetched when its name is new or its hash changed; with no local map
            // file, every bundle on the server is listed.
            if (!localList.Exists(a => a.abName == data.abName && a.abHash == data.abHash))
                downloadList.Add(data.abName);
        }
    }

    public static IEnumerator ProcessResUpdate()
    {
        for (int i = 0; i < downloadList.Count; i++)
        {
            // Progress is posted before each file: with 4 files it is 0, 0.25, 0.5 and 0.75, and 1
            // is never posted here.
            float value = (float)i / downloadList.Count;
            MessageCenter.PostMessage(EMessage.Loading_Set_Value, value, InitLanguageUtil.GetDownload(value * 100));
            string path = PathRule.DownloadZipFilePath + downloadList[i];
            yield return Download(downloadList[i], www => Save(path, www.bytes));
        }
        if (serverABMap != null)
        {
            Save(PathRule.DownloadZipFilePath + PathRule.UpdateABMap, Util.stringToBytes(serverABMap));
            // Versions are recorded only after every file has arrived, so a run that stops early
            // repeats the comparison on the next start.
            SettingData.setting.updateVersion = serverVersions;
            SettingData.SaveUserSetting();
        }
        downloadFinish = true;
        if (hasDownloadZip)
            UnZipDownLoadFile(PathRule.DownloadZipFilePath + PathRule.buildTarget + ResRule.ZIP);
    }

    /// <summary>
    /// 把下载的整包解压到 download/ 并删掉压缩包
    /// </summary>
    public static void UnZipDownLoadFile(string zipPath)
    {
        ZipFile.ExtractToDirectory(zipPath, PathRule.DownloadZipFilePath, true);
        File.Delete(zipPath);
        // Saving this flag makes the next start compare zipVer instead of forcing the full package
        // again.
        SettingData.setting.isUnzipFinish = true;
        SettingData.SaveUserSetting();
        unzipDownloadFinish = true;
    }

    static void Save(string path, byte[] bytes)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, bytes);
    }

    // 下载失败时提示网络错误，确认后重试
    static IEnumerator Download(string fileName, System.Action<WWW> onDone)
    {
        while (true)
        {
            using (WWW www = new WWW(PathRule.UpdateDataPath + fileName))
            {
                yield return www;
                if (string.IsNullOrEmpty(www.error))
                {
                    onDone(www);
                    yield break;
                }
                OutLog.Log("下载失败:" + fileName + " " + www.error);
            }
            // After each failure the loop waits until the dialog's button is pressed and then
            // makes a new request; the number of attempts has no limit.
            bool retry = false;
            UIDialog.ShowOneBtn(InitLanguageUtil.GetNetworkConnectionFailure(), InitLanguageUtil.GetYes(), () => retry = true);
            while (!retry)
                yield return null;
        }
    }
}
