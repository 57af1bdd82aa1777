// Stand-in for the BepInEx mod loader: the members that the plug-in calls. Config files and log
// lines are real; loading a plug-in is GameObject.AddComponent, as the host does it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BepInEx.Configuration;

namespace BepInEx {
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute {
        public string GUID;
        /// <summary>
        /// Name and version are dropped here, while BepInEx's attribute keeps them as Name and
        /// Version.
        /// </summary>
        public BepInPlugin(string guid, string name, string version) => GUID = guid;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BepInDependency : Attribute {
        public enum DependencyFlags { HardDependency = 1 }
        /// <summary>
        /// Both arguments are ignored here, while BepInEx's attribute keeps them as DependencyGUID
        /// and Flags.
        /// </summary>
        public BepInDependency(string guid, DependencyFlags flags) { }
    }

    public class BaseUnityPlugin : UnityEngine.MonoBehaviour {
        public ConfigFile Config { get; }
        protected BaseUnityPlugin() =>
            Config = new ConfigFile(Path.Combine("BepInEx", "config", GetType().GetCustomAttribute<BepInPlugin>().GUID + ".cfg"));
    }
}

namespace BepInEx.Configuration {
    /// <summary>
    /// Setting Value here only stores it, while BepInEx also raises SettingChanged and by default
    /// saves the file.
    /// </summary>
    public class ConfigEntry<T> { public T Value { get; set; } }

    public class ConfigFile {
        private readonly string path;
        public ConfigFile(string path) => this.path = path;

        // The file's value for key under [section], else the default, then written to the file.
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description) {
            var lines = new List<string>(File.Exists(path) ? File.ReadAllLines(path) : []);
            int start = lines.IndexOf($"[{section}]"), end;
            if (start < 0) {
                lines.Add($"[{section}]");
                start = lines.Count - 1;
            }
            for (end = start + 1; end < lines.Count && !lines[end].StartsWith('['); end++) {
                string[] pair = lines[end].Split('=', 2);
                if (pair.Length == 2 && pair[0].Trim() == key) {
                    return new ConfigEntry<T> { Value = (T)Convert.ChangeType(pair[1].Trim(), typeof(T)) };
                }
            }
            lines.InsertRange(end, ["## " + description, $"{key} = {defaultValue}"]);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
            return new ConfigEntry<T> { Value = defaultValue };
        }
    }
}

namespace BepInEx.Logging {
    public class ManualLogSource(string name) {
        public void LogInfo(object data) => Console.WriteLine($"[Info   :{name}] {data}");
    }

    public static class Logger {
        public static ManualLogSource CreateLogSource(string name) => new(name);
    }
}
