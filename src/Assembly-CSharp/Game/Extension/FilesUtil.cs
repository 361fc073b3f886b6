/*
 * Copies or moves every file of a directory tree to the same relative path under another
 * directory, overwriting files already there, and deletes a whole directory tree. Both methods do
 * nothing when the directory is missing.
 */
using System.IO;

/// <summary>
/// 文件工具：目录整体复制、删除
/// </summary>
public class FilesUtil
{
    /// <summary>
    /// 把 from 下的所有文件按相同的相对路径放进 to（覆盖已有文件）；move 为真时移动而不是复制
    /// </summary>
    public static void copyFile(string from, string to, bool move)
    {
        if (!Directory.Exists(from))
            return;
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(to, Path.GetRelativePath(from, file));
            // Creates the target's subfolders before each file, since File.Copy and File.Move do
            // not create a missing destination folder.
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            if (move)
                File.Move(file, target, true);
            else
                File.Copy(file, target, true);
        }
    }

    public static void deleteDirectory(string path)
    {
        if (Directory.Exists(path))
            Directory.Delete(path, true);
    }
}
