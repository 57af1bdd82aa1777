/*
 * These tests drive the plug-in through the game's stub singletons and check the state left behind
 * by its patched menu calls, its config binding and its per-frame ping display. All tests share
 * those statics and the one plug-in loaded by the module initializer. Each test therefore first
 * sets the Configuration values it relies on instead of depending on the order the tests run in.
 */
using System.IO;
using System.Runtime.CompilerServices;
using BepInEx.Configuration;
using OnlineGameTweak;
using Photon.Pun;
using TMPro;
using UnityEngine;
using Xunit;

// One class, so the tests that share the game's static state run one at a time.
public class PluginTests {
    // Loaded once, as the mod loader does: Harmony's patches are process-wide.
    [ModuleInitializer]
    internal static void LoadPlugin() => new GameObject("BepInEx_Manager").AddComponent<Plugin>();

    [Fact]
    public void ConfigFileSetsEntriesAndKeepsDefaults() {
        // The file starts with Enabled = false under [General] and has no ShowPing line.
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "[General]\nEnabled = false\n");
        Configuration.Init(new ConfigFile(path));
        Assert.False(Configuration.Enabled.Value);
        // ShowPing is absent, so Bind falls back to the default true and appends it as ShowPing =
        // True, the text that bool.ToString gives.
        Assert.True(Configuration.ShowPing.Value);
        Assert.Contains("ShowPing = True", File.ReadAllText(path));
        File.Delete(path);
    }

    [Fact]
    public void CreateNewGoesStraightToTheLobby() {
        // It is set here because DisabledLeavesBothToTheGame turns off the same shared entry.
        Configuration.Enabled.Value = true;
        var page = new MenuPageServerListCreateNew();
        page.menuTextInput.textCurrent = "My Server";
        page.ButtonConfirm();
        Assert.Equal("My Server", DataDirector.instance.networkServerName);
        Assert.True(SemiFunc.multiplayer);
        // The list must hold Lobby and nothing else. The stub's own ButtonConfirm would have
        // opened Saves, so this holds only if the patched call replaced it and no earlier page is
        // left open.
        Assert.Equal([MenuPageIndex.Lobby], MenuManager.instance.openPages);
    }

    [Fact]
    public void HostGameLoadsOrCreatesTheSaveThenJoinsTheLobby() {
        Configuration.Enabled.Value = true;
        // The stub's own MenuActionHostGame ignores the save name and goes to a Normal level, so
        // these checks pass only through the patched path.
        SemiFunc.MenuActionHostGame("SAVE_1", []);
        Assert.Equal("SAVE_1", RunManager.instance.saveFile);
        Assert.Equal(RunManager.ChangeLevelType.Lobby, RunManager.instance.levelType);
        Assert.True(RunManager.instance.waitToChangeScene && RunManager.instance.lobbyJoin && GameManager.instance.connectRandom);
        // With no name a new save is expected. The stub's SaveFileCreate names saves SAVE_ plus
        // the current time, which never equals SAVE_1.
        SemiFunc.MenuActionHostGame(null!, []);
        Assert.NotNull(RunManager.instance.saveFile);
        Assert.NotEqual("SAVE_1", RunManager.instance.saveFile);
    }

    [Fact]
    public void DisabledLeavesBothToTheGame() {
        Configuration.Enabled.Value = false;
        // This clears pages left by earlier tests, so the exact list below reflects only this
        // call.
        MenuManager.instance.PageCloseAll();
        new MenuPageServerListCreateNew().ButtonConfirm();
        Assert.Equal([MenuPageIndex.Saves], MenuManager.instance.openPages);
        SemiFunc.MenuActionHostGame("SAVE_OFF", []);
        // The stub's unpatched call never loads a save, so SAVE_OFF must not reach RunManager.
        Assert.NotEqual("SAVE_OFF", RunManager.instance.saveFile);
        Assert.Equal(RunManager.ChangeLevelType.Normal, RunManager.instance.levelType);
    }

    [Fact]
    public void PingShowsOnTheLevelHud() {
        // These are the same HUD objects the example host creates. The ping text is expected under
        // Game Hud, using Tax Haul's font.
        var hud = new GameObject("Game Hud");
        var font = new TMP_FontAsset();
        new GameObject("Tax Haul").AddComponent<TextMeshProUGUI>().font = font;
        var player = new GameObject("Player").AddComponent<PlayerAvatar>();
        Configuration.ShowPing.Value = true;
        // A Lobby level makes SemiFunc.RunIsLevel false, and no ping object is expected.
        RunManager.instance.ChangeLevel(true, false, RunManager.ChangeLevelType.Lobby);
        player.Update();
        Assert.Null(Plugin.TextInstance);

        RunManager.instance.ChangeLevel(true, false, RunManager.ChangeLevelType.Normal);
        // Even in a Normal level, turning ShowPing off is expected to leave the object uncreated.
        Configuration.ShowPing.Value = false;
        player.Update();
        Assert.Null(Plugin.TextInstance);

        Configuration.ShowPing.Value = true;
        player.Update();
        // RoundTripTime is still its default 0 here, so the object exists but is inactive.
        Assert.False(Plugin.TextInstance.activeSelf);
        Assert.Same(hud.transform, Plugin.TextInstance.transform.parent);
        Assert.Same(font, Plugin.ValueText.font);

        // A round-trip time of 57 is expected to show the object with the text Ping 57.
        PhotonNetwork.RoundTripTime = 57;
        player.Update();
        Assert.True(Plugin.TextInstance.activeSelf);
        Assert.Equal("Ping 57", Plugin.ValueText.text);
    }
}
