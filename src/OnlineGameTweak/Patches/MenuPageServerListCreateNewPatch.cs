/*
 * When the mod is enabled, confirming the new-server page skips the game's own handling: the typed
 * text becomes the network server name, multiplayer mode is set, and every page closes before the
 * lobby page opens.
 */
using HarmonyLib;


namespace OnlineGameTweak.Patches {
    [HarmonyPatch(typeof(MenuPageServerListCreateNew), nameof(MenuPageServerListCreateNew.ButtonConfirm))]
    class MenuPageServerListCreateNewPatch {
        [HarmonyPrefix]
        public static bool Prefix(ref MenuPageServerListCreateNew __instance) {
            if (Configuration.Enabled.Value) {
                // Create and start a match
                DataDirector.instance.networkServerName = __instance.menuTextInput.textCurrent;
                SemiFunc.MainMenuSetMultiplayer();
                MenuManager.instance.PageCloseAll();
                MenuManager.instance.PageOpen(MenuPageIndex.Lobby, false);

                Plugin.Logger.LogInfo("ButtonConfirm intercepted.");
                // Returning false skips the original ButtonConfirm, while returning true lets it
                // run unchanged.
                return false;
            }

            return true;
        }
    }
}
