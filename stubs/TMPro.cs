// Stand-in for TextMesh Pro: text components keep the values and text set on them. Nothing is drawn.
using UnityEngine;

namespace TMPro {
    public class TMP_FontAsset { }
    public enum TextAlignmentOptions { BaselineRight }
    public enum HorizontalAlignmentOptions { Right }
    public enum VerticalAlignmentOptions { Baseline }

    public class TMP_Text : MonoBehaviour {
        public TMP_FontAsset font;
        public Vector4 color;
        public float fontSize;
        public bool enableWordWrapping;
        public TextAlignmentOptions alignment;
        public HorizontalAlignmentOptions horizontalAlignment;
        public VerticalAlignmentOptions verticalAlignment;
        public string text;
        public void SetText(string sourceText, bool syncTextInputBox) => text = sourceText;
    }

    public class TextMeshProUGUI : TMP_Text { }
}
