/*
 * When the mod is enabled, hosting a game is replaced. Progress is reset, then the named save is
 * loaded with its backups, or a new save is created if the name is null. The run then changes to
 * the lobby with random connect and lobby join turned on.
 */
using System.Collections.Generic;
using HarmonyLib;



namespace OnlineGameTweak.Patches {
    [HarmonyPatch(typeof(SemiFunc), nameof(SemiFunc.MenuActionHostGame))]
    class SemiFuncPatch {
        [HarmonyPrefix]
        public static bool Prefix(ref string saveFileName, ref List<string> saveFileBackups) {
            if (Configuration.Enabled.Value) {
                // Create and start a match
                RunManager.instance.ResetProgress();
                if (saveFileName != null) {
                    Plugin.Logger.LogInfo($"Loading {saveFileName}");
                    SemiFunc.SaveFileLoad(saveFileName, saveFileBackups);
                }
                else {
                    Plugin.Logger.LogInfo("New match");
                    SemiFunc.SaveFileCreate();
                }
                GameManager.instance.localTest = false;
                RunManager.instance.waitToChangeScene = true;
                RunManager.instance.ChangeLevel(_changeLevelNormal: true, _firstLevel: false, RunManager.ChangeLevelType.Lobby);
                GameManager.instance.SetConnectRandom(value: true);
                RunManager.instance.lobbyJoin = true;

                // Returning false stops the original MenuActionHostGame from running.
                return false;
            }

            return true;
        }
    }
}
