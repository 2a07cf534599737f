// Stand-in for the engine's UnityEngine.Resources (and TextAsset): Load finds a text file under the
// Resources folder (Resources.Root, or "Resources" beside the StreamingAssets folder) and gives a
// TextAsset; a prefab the driver put there with Add is that object; anything else is not there and
// gives null, as a missing resource does.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        public static string Root;

        static readonly Dictionary<string, Object> added = new Dictionary<string, Object>();

        // The driver's stand-in for a prefab built into a Resources folder (Load answers with it).
        public static void Add(string path, Object asset)
        {
            added[path] = asset;
        }

        static readonly string[] textExtensions = { ".txt", ".json", ".xml", ".csv", ".bytes" };

        public static Object Load(string path)
        {
            Object asset;
            if (added.TryGetValue(path, out asset) && asset != null) return asset;
            string root = Root ?? Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Application.streamingAssetsPath).TrimEnd('/', '\\')), "Resources");
            string file = Path.Combine(root, path);
            string folder = Path.GetDirectoryName(file);
            if (!Directory.Exists(folder)) return null;
            string found = Directory.GetFiles(folder, Path.GetFileName(file) + ".*")
                .FirstOrDefault(f => textExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()));
            return found == null ? null : new TextAsset(File.ReadAllText(found)) { name = Path.GetFileName(file) };
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; private set; }
    }
}
