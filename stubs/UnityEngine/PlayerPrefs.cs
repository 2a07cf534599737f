// Stand-in for the engine's UnityEngine.PlayerPrefs: ints, floats and strings kept apart, as in
// the engine, in "PlayerPrefs.json" under Application.persistentDataPath, read on first use after
// the folder changes and written on Save (and when the game quits).
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    /// <summary>
    /// Values live in one Store that Data loads lazily and only Save writes, whereas Unity uses a
    /// platform store such as the registry.
    /// </summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static Store store;
        static string storePath;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Store Data
        {
            get
            {
                // Rereads the file whenever persistentDataPath changes, dropping unsaved values;
                // Unity never does this.
                if (store == null || storePath != FilePath)
                {
                    storePath = FilePath;
                    store = File.Exists(storePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(storePath)) : new Store();
                }
                return store;
            }
        }

        /// <summary>
        /// Makes the next call reread the file; Unity's PlayerPrefs has no such member.
        /// </summary>
        internal static void Reset()
        {
            store = null;
            storePath = null;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Data.ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            float value;
            return Data.floats.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Data.strings.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            DeleteKey(key);
            Data.ints[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            DeleteKey(key);
            Data.floats[key] = value;
        }

        public static void SetString(string key, string value)
        {
            DeleteKey(key);
            Data.strings[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Data.ints.Remove(key);
            Data.floats.Remove(key);
            Data.strings.Remove(key);
        }

        public static void DeleteAll()
        {
            store = new Store();
            storePath = FilePath;
        }

        public static void Save()
        {
            Store data = Data;
            Directory.CreateDirectory(Path.GetDirectoryName(storePath));
            File.WriteAllText(storePath, JsonConvert.SerializeObject(data, Formatting.Indented));
        }
    }
}
