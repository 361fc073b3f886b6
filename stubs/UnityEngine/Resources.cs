// Stand-in for Unity's Resources and AssetBundle. Assets are not shipped: a prefab is a placeholder, blank or with the
// layout its file lists (the player's Resources folder is Player.dataPath/Resources).
// A bundle file is a zip archive whose entries are its assets; a file that is not a zip holds one asset named after it;
// a directory is a bundle whose files are its assets.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>A blank asset named after the last segment of the path (a placeholder for a prefab).</summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(Player.dataPath, "Resources", path + ".prefab");
            byte[] layout = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
            return (T)AssetBundle.Blank(typeof(T), path.Substring(path.LastIndexOf('/') + 1), layout);
        }
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.Finish();
            return op;
        }
    }

    public sealed class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> assets;
        readonly List<Object> loaded = new List<Object>();
        AssetBundle(Dictionary<string, byte[]> assets) { this.assets = assets; }

        public static AssetBundle LoadFromFile(string path)
        {
            var assets = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
            if (Directory.Exists(path))
            {
                foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                    assets[Path.GetRelativePath(path, file).Replace('\\', '/')] = File.ReadAllBytes(file);
                return new AssetBundle(assets) { name = Path.GetFileName(path) };
            }
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(path))
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        if (e.Name.Length == 0) continue;
                        using (Stream s = e.Open())
                        using (var m = new MemoryStream())
                        {
                            s.CopyTo(m);
                            assets[e.FullName] = m.ToArray();
                        }
                    }
            }
            catch (InvalidDataException)
            {
                string file = Path.GetFileName(path);
                if (file.EndsWith(".ab", StringComparison.OrdinalIgnoreCase)) file = file.Substring(0, file.Length - 3);
                assets[Path.GetFileNameWithoutExtension(file)] = File.ReadAllBytes(path);
            }
            return new AssetBundle(assets) { name = Path.GetFileName(path) };
        }

        /// <summary>The asset whose name (path, or file name, with or without extension) is name, as a T; null if none.</summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            string wanted = Strip(name.ToLowerInvariant());
            foreach (KeyValuePair<string, byte[]> a in assets)
            {
                string key = a.Key.ToLowerInvariant();
                if (Strip(key) != wanted && Strip(Path.GetFileName(key)) != wanted) continue;
                Object asset = Blank(typeof(T), Path.GetFileNameWithoutExtension(a.Key), a.Value);
                loaded.Add(asset);
                return (T)asset;
            }
            return null;
        }
        static string Strip(string name) { int dot = name.LastIndexOf('.'); return dot > name.LastIndexOf('/') ? name.Substring(0, dot) : name; }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (Object o in loaded) DestroyImmediate(o);
            loaded.Clear();
            assets.Clear();
            DestroyNow();
        }

        internal static Object Blank(Type type, string name, byte[] content)
        {
            Object o;
            if (type == typeof(GameObject)) o = GameObject.CreatePlaceholder(name, System.Text.Encoding.UTF8.GetString(content));
            else if (type == typeof(TextAsset)) o = new TextAsset(content);
            else o = (Object)Activator.CreateInstance(type);
            o.name = name;
            return o;
        }
    }
}
