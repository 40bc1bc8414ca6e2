// Stand-in for TMPro's text mesh (TextMeshPro, TextAlignmentOptions): a plain holder of what the
// text shows; nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public enum TextAlignmentOptions
    {
        Left,
        Center,
        Right
    }

    public class TextMeshPro : Component
    {
        public string text = "";
        public float alpha = 1f;
        public Color outlineColor = Color.black;
        public float fontSize;
        public TextAlignmentOptions alignment = TextAlignmentOptions.Center;
    }
}
