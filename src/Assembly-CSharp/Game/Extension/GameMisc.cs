/*
 * Drives the startup resource update and supplies its loading-screen text. InitLanguageUtil
 * returns fixed English strings, some with a formatted progress value. ResInitMgr.ProcessUpate is
 * a coroutine: it fetches the server file list, downloads, waits for downloads and zip extraction,
 * copies the staged files into ResPath, deletes the staging folder and reloads the manifest table.
 * Only then does it set the flag that checkFinish reports. GetOSSUrl fetches the download base URL
 * into PathRule.DataUrl and retries through a dialog on error.
 */
using System.IO;
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using System.Collections.Generic;
using GameFramework;

public class InitLanguageUtil
{
    public static string GetYes()
    {
        return "Yes";
    }

    public static string GetExit()
    {
        return "Exit";
    }

    public static string GetConfirmDownloadTip(double value)
    {
        return string.Format("Do you want to download the update data? Please download it in the Wifi environment");
    }

    public static string GetLoadConfig(double value)
    {
        // {0:F} prints fixed-point with the culture's default decimals (usually two), so 42.5
        // shows as "42.50%". The value is printed as given and is not scaled.
        return string.Format("Loading profile(No need mobile data) {0:F}%", value);
    }

    public static string GetUnZip(double value)
    {
        return string.Format("Extracting game resources(No need mobile data) {0:F}%", value);
    }

    public static string GetUnZipDownload(double value)
    {
        return string.Format("Extracting download resources(No need mobile data) {0:F}%", value);
    }

    public static string GetDownload(double value)
    {
        return string.Format("Downloading {0:F}%", value);
    }

    public static string GetNetworkConnectionFailure()
    {
        return "Loading the data error, please check the network connection.";
    }

	public static string GetInitGame()
	{
		return "Initializing the game, please wait...";
	}
}

public class DownloadInfo
{
    public string fileName;
    public long size;
}
/// <summary>
/// 资源更新工具
/// </summary>
public class ResInitMgr
{
	private static long ZipFileCount = 1;

    //判断解压完毕
    private static bool UnZipDownloadFinish;

    //当前初始化流程是否完毕
    private static bool isFinish;

    public static void init()
    {
        // Makes sure the resource root exists so later copies and writes into ResPath have a
        // target folder.
        if (!Directory.Exists(PathRule.ResPath))
        {
            Directory.CreateDirectory(PathRule.ResPath);
        }
    }

    public static System.Collections.IEnumerator ProcessUpate()
    {
        // The first argument is a progress fraction, so 0.05 means 5%. It is sent with the text
        // through MessageCenter.
        UpProgress(0.05f, InitLanguageUtil.GetInitGame());

        OutLog.Log("[ResUpdateMgr] - 下载服务端更新数据");
        yield return ResUpdateMgr.FileListFromServer();

        OutLog.Log("[ResUpdateMgr] - 检查是否可以下载并下载");
        yield return ResUpdateMgr.ProcessResUpdate();

        OutLog.Log("[ResUpdateMgr] - 等待下完完成");
        // Waits until the download is done and, if a zip was downloaded, until it is extracted.
        // Yielding a plain value waits one frame in a Unity coroutine.
        while (!ResUpdateMgr.downloadFinish || (!ResUpdateMgr.unzipDownloadFinish && ResUpdateMgr.hasDownloadZip))
        {
            yield return 1;
        }

        OutLog.Log("[ResUpdateMgr] - 检查是否ZIP未解压");
		// When the saved settings say extraction never finished, the staged zip (for example
		// ".../download/Android.zip") is extracted again before moving on.
		if (!SettingData.setting.isUnzipFinish)
		{
			ResUpdateMgr.UnZipDownLoadFile(PathRule.DownloadZipFilePath + PathRule.buildTarget + ".zip");
			while (!ResUpdateMgr.unzipDownloadFinish)
			{
				yield return 1;
			}
		}

        OutLog.Log("[ResUpdateMgr] - 开始复制下载好的文件");
        // The steps run in order: copy, delete the staging folder, then reload the manifest so
        // lookups see the ManifestMap now in ResPath.
        FilesUtil.copyFile(PathRule.DownloadZipFilePath, PathRule.ResPath, false);

        OutLog.Log("[ResUpdateMgr] - 删除临时下载文件里的文件");
        FilesUtil.deleteDirectory(PathRule.DownloadZipFilePath);

        OutLog.Log("[ResUpdateMgr] - 导入下载的文件数据");
        AssetBundleManager.instance.RecoverManifestDataFromLocal();

        OutLog.Log("[ResUpdateMgr] - 所有下载文件初始化完成");
        yield return null;
        // Set only after every step, so a caller polling checkFinish sees true only when the
        // manifest is reloaded.
        isFinish = true;
    }

    public static bool checkFinish()
    {
        return isFinish;
    }

    //绘制进度条，提示语句
    private static void UpProgress(float value, string des)
    {
        MessageCenter.PostMessage(EMessage.Loading_Set_Value, value, des);
    }

    internal static System.Collections.IEnumerator GetOSSUrl()
    {
        bool isError = false;
        WWWForm form = new WWWForm();
        form.AddField("AppId", 2);
        using (WWW www = new WWW(PathRule.ServerRootPath + "GetOssClient", form))
        {
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                OutLog.Log("获取oss链接失败:" + www.error);

				// The dialog button clears isError and starts a new GetOSSUrl coroutine. This
				// coroutine waits in the loop below until that click.
				UIDialog.ShowOneBtn(InitLanguageUtil.GetNetworkConnectionFailure(), InitLanguageUtil.GetYes(), () =>
				{
					isError = false;
					Engine.Instance.StartCoroutine(GetOSSUrl());
				});
                isError = true;
                while (isError)
                {
                    yield return null;
                }
            }
            else
            {
                // Drops the first and last character of the response body, so a body of "abc" in
                // quotes becomes abc. A body shorter than two characters makes Substring throw.
                PathRule.DataUrl = www.text.Substring(1, www.text.Length - 2);//gamecfg中看本地资源用的
                OutLog.Log("下载下来的OSS路径为:" + www.text);
            }

            www.Dispose();
        }
    }
}
