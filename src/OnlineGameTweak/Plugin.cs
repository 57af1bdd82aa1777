/*
 * BepInEx entry point, with a hard dependency on the menulib plugin. Awake sets up logging and
 * configuration before applying every Harmony patch in the assembly, so patches can read
 * Configuration as soon as they run.
 */
using System;
using System.Runtime.CompilerServices;
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Logging;
using HarmonyLib;
using OnlineGameTweak.Patches;
using UnityEngine;

[assembly: IgnoresAccessChecksTo("Assembly-CSharp")]

namespace OnlineGameTweak {
    [BepInPlugin(Guid, Name, Version)]
    [BepInDependency("nickklmao.menulib", BepInDependency.DependencyFlags.HardDependency)]
    public class Plugin : BaseUnityPlugin {
        private const string Name = "OnlineGameTweak";
        private const string Guid = $"Velvovio.Repo.{Name}";
        private const string Version = "1.0.0.0";

        public static ManualLogSource Logger = null!;
        public static Plugin Instance = null!;

        /// <summary>
        /// Written by PlayerAvatarPatch; stays null until the first in-level update creates the
        /// ping HUD.
        /// </summary>
        public static GameObject TextInstance = null!;
        public static TMPro.TextMeshProUGUI ValueText = null!;

        private void Awake() {
            // Keeps the first instance if Awake runs more than once.
            if (Instance == null) {
                Instance = this;
            }

            Logger = BepInEx.Logging.Logger.CreateLogSource(Name);

            Configuration.Init(Config);
            new Harmony(Guid).PatchAll();

            Logger.LogInfo($"PublicGameContinueSave has loaded. Version {Version}");
        }

    }
}
