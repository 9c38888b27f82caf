// Stand-in of the Unity engine, not the engine: the log, time, the application and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("[url] " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("[quit]");
            Engine.QuitRequested = true;
        }
    }

    /// <summary>
    /// Kept in a file in the user's application-data folder, so progress lasts from one run to the
    /// next. A key read as the other type reads as the default.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "UnityStandIn", "PlayerPrefs.txt");

        private static Dictionary<string, object> _values;

        private static Dictionary<string, object> Values => _values ??= Read();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void SetInt(string key, int value) => Write(key, value);

        public static void SetFloat(string key, float value) => Write(key, value);

        public static void DeleteAll()
        {
            Values.Clear();
            Write(null, null);
        }

        private static Dictionary<string, object> Read()
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            foreach (string[] line in File.Exists(FilePath) ? File.ReadLines(FilePath).Select(l => l.Split('\t')) : Enumerable.Empty<string[]>())
            {
                values[line[0]] = line[1] == "int" ? (object)int.Parse(line[2], CultureInfo.InvariantCulture) : float.Parse(line[2], CultureInfo.InvariantCulture);
            }
            return values;
        }

        private static void Write(string key, object value)
        {
            if (key != null)
            {
                Values[key] = value;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            // Every set rewrites the whole file here, whereas Unity keeps PlayerPrefs in memory
            // and writes them to disk on Save or on quit.
            File.WriteAllLines(FilePath, Values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : "float") + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
        }
    }
}
