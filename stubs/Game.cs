// Stand-in for the game's own classes: plain state. Its own ButtonConfirm and MenuActionHostGame
// run when the mod is off.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum MenuPageIndex { Lobby, Saves }

public class MenuTextInput {
    public string textCurrent;
}

public class MenuPageServerListCreateNew {
    public MenuTextInput menuTextInput = new();
    public void ButtonConfirm() => MenuManager.instance.PageOpen(MenuPageIndex.Saves, false);
}

public class MenuManager {
    public static MenuManager instance = new();
    public List<MenuPageIndex> openPages = [];
    public void PageCloseAll() => openPages.Clear();
    public void PageOpen(MenuPageIndex page, bool onTop) => openPages.Add(page);
}

public class DataDirector {
    public static DataDirector instance = new();
    public string networkServerName;
}

public class GameManager {
    public static GameManager instance = new();
    public bool localTest, connectRandom;
    public void SetConnectRandom(bool value) => connectRandom = value;
}

public class RunManager {
    public enum ChangeLevelType { Normal, Lobby }
    public static RunManager instance = new();
    public string saveFile;
    public ChangeLevelType? levelType;
    public bool waitToChangeScene, lobbyJoin;
    public void ResetProgress() => saveFile = null;
    public void ChangeLevel(bool _changeLevelNormal, bool _firstLevel, ChangeLevelType _changeLevelType) => levelType = _changeLevelType;
}

public class PlayerAvatar : MonoBehaviour {
    public void Update() { }
}

public static class SemiFunc {
    public static bool multiplayer;
    public static void MainMenuSetMultiplayer() => multiplayer = true;
    public static bool RunIsLevel() => RunManager.instance.levelType == RunManager.ChangeLevelType.Normal;
    public static void SaveFileLoad(string saveFileName, List<string> saveFileBackups) => RunManager.instance.saveFile = saveFileName;
    public static void SaveFileCreate() => RunManager.instance.saveFile = $"SAVE_{DateTime.Now:yyyy_MM_dd_HH_mm_ss}";

    public static void MenuActionHostGame(string saveFileName, List<string> saveFileBackups) =>
        RunManager.instance.ChangeLevel(true, false, RunManager.ChangeLevelType.Normal);
}
