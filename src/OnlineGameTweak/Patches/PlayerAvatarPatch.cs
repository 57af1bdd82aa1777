/*
 * Draws a ping readout on the game HUD during levels, driven from every PlayerAvatar update. The
 * first call that qualifies builds a hidden text object under "Game Hud", using the font of the
 * existing "Tax Haul" label. Each later call re-places it, writes Photon's current ping and shows
 * it. The object and its text component sit in static fields on Plugin, so all avatars share one
 * readout.
 */
using HarmonyLib;
using Photon.Pun;
using UnityEngine;
using TMPro;

namespace OnlineGameTweak.Patches {
    [HarmonyPatch(typeof(PlayerAvatar), "Update")]
    class PlayerAvatarPatch {
        [HarmonyPostfix]
        public static void Postfix() {
            if (!Configuration.ShowPing.Value) {
                return;
            }

            if (!SemiFunc.RunIsLevel()) {
                return;
            }

            // Creation and display happen on separate calls, so the readout first appears on the
            // update after the one that built it.
            if (Plugin.TextInstance == null) {
                GameObject gameHud = GameObject.Find("Game Hud");
                TMP_FontAsset fontAsset = GameObject.Find("Tax Haul").GetComponent<TMP_Text>().font;
                Plugin.TextInstance = new GameObject();
                Plugin.TextInstance.SetActive(false);
                Plugin.TextInstance.name = "Ping HUD";

                Plugin.TextInstance.AddComponent<TextMeshProUGUI>();
                Plugin.ValueText = Plugin.TextInstance.GetComponent<TextMeshProUGUI>();

                Plugin.ValueText.font = fontAsset;
                Plugin.ValueText.color = new Vector4(201f / 255f, 233f / 255f, 230f / 255f, 1f);
                Plugin.ValueText.fontSize = 24f;
                Plugin.ValueText.enableWordWrapping = false;

                Plugin.ValueText.alignment = TextAlignmentOptions.BaselineRight;
                Plugin.ValueText.horizontalAlignment = HorizontalAlignmentOptions.Right;
                Plugin.ValueText.verticalAlignment = VerticalAlignmentOptions.Baseline;

                Plugin.TextInstance.transform.SetParent(gameHud.transform, false);

                SetCoordinates(Plugin.TextInstance.GetComponent<RectTransform>());
            } else {
                if (Plugin.ValueText != null) {
                    int ping = PhotonNetwork.GetPing();

                    SetCoordinates(Plugin.TextInstance.GetComponent<RectTransform>());
                    Plugin.ValueText.SetText(string.Format("Ping {0}", ping), true);
                    Plugin.TextInstance.SetActive(true);
                }
            }
        }

        /// <summary>
        /// The later offset assignments override the sizeDelta and anchoredPosition set before
        /// them. With anchors stretched along the parent's bottom edge and offsetMin equal to
        /// offsetMax at (0, 225), the rect is a zero-height strip spanning the parent's width, 225
        /// units above that edge. The right-baseline alignment then sits the text on that line at
        /// its right end.
        /// </summary>
        private static void SetCoordinates(RectTransform component) {
            component.pivot = new Vector2(1f, 1f);
            component.anchoredPosition = new Vector2(1f, -1f);
            component.anchorMin = new Vector2(0f, 0f);
            component.anchorMax = new Vector2(1f, 0f);
            component.sizeDelta = new Vector2(0f, 0f);
            component.offsetMax = new Vector2(0f, 225f);
            component.offsetMin = new Vector2(0f, 225f);
        }
    }
}
