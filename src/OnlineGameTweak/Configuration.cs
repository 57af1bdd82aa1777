/*
 * Binds two boolean settings in the General section, both defaulting to true; Init must run before
 * any patch reads Enabled or ShowPing, which start null.
 */
using BepInEx.Configuration;

namespace OnlineGameTweak {
    public class Configuration {
        public static ConfigEntry<bool> Enabled { get; private set; } = null!;
        public static ConfigEntry<bool> ShowPing { get; private set; } = null!;

        public static void Init(ConfigFile config) {
            Enabled = config.Bind("General", "Enabled", true, "Enable this mod.");
            ShowPing = config.Bind("General", "ShowPing", true, "Show real-time ping in game.");
        }
    }
}
