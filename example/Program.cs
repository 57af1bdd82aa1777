// The example host: loads the plug-in as the mod loader does, then drives the menus and a level.
using System;
using OnlineGameTweak;
using Photon.Pun;
using TMPro;
using UnityEngine;

// SERVER_NAME is required; SAVE_FILE and PING are optional, and a missing name ends the run with
// exit code 1.
if (args.Length < 1) {
    Console.Error.WriteLine("usage: example SERVER_NAME [SAVE_FILE] [PING]");
    return 1;
}
// The stub's AddComponent runs Plugin's Awake by reflection, so the plug-in is set up before the
// menu calls below.
new GameObject("BepInEx_Manager").AddComponent<Plugin>();

var createNew = new MenuPageServerListCreateNew();
createNew.menuTextInput.textCurrent = args[0];
createNew.ButtonConfirm();
Console.WriteLine($"Server: {DataDirector.instance.networkServerName}; open pages: {string.Join(", ", MenuManager.instance.openPages)}");

var run = RunManager.instance;
var game = GameManager.instance;
// An empty SAVE_FILE counts as absent and passes null instead of a save name.
SemiFunc.MenuActionHostGame(args.Length > 1 && args[1] != "" ? args[1] : null, []);
Console.WriteLine($"Save: {run.saveFile}; level: {run.levelType}; localTest: {game.localTest}; connect random: {game.connectRandom}; lobbyJoin: {run.lobbyJoin}");

// The level's HUD, as the game's scene holds it.
new GameObject("Game Hud");
// The ping text takes its font from this Tax Haul text, as the tests check.
new GameObject("Tax Haul").AddComponent<TextMeshProUGUI>().font = new TMP_FontAsset();
run.ChangeLevel(true, false, RunManager.ChangeLevelType.Normal);
// The Photon stub's GetPing returns this value, which is 0 when PING is not given.
PhotonNetwork.RoundTripTime = args.Length > 2 ? int.Parse(args[2]) : 0;
var player = new GameObject("Player").AddComponent<PlayerAvatar>();
for (int frame = 1; frame <= 2; frame++) {
    player.Update();
    // The stub's Find skips inactive objects, so a ping object that exists but is hidden prints as
    // no ping.
    GameObject hud = GameObject.Find("Ping HUD");
    Console.WriteLine($"Level frame {frame}: " + (hud == null ? "no ping" : $"\"{hud.GetComponent<TMP_Text>().text}\" under {hud.transform.parent.gameObject.name}"));
}
return 0;
