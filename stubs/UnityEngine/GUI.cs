// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine), which can't be had here. No
// renderer is rebuilt: each call records what it draws, and a button is pressed by a touch that
// ends inside it.
namespace UnityEngine
{
    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        internal bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;

        public override string ToString() => System.FormattableString.Invariant($"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})");
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
    }

    public enum TextAnchor { MiddleCenter }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
        public Font font;
        public TextAnchor alignment;
    }

    // What one GUI call drew: "button", "label" or "texture".
    public record Drawn(string kind, Rect rect, string text, Texture background);

    public static class GUI
    {
        // The player loop sets it back to white before each script's OnGUI.
        public static Color backgroundColor = Color.white;

        // True in the frame in which a touch ends inside it; only the first button drawn under
        // the touch gets it.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            PlayerLoop.drawn.Add(new Drawn("button", position, text, style.normal.background));
            int click = PlayerLoop.clicks.FindIndex(position.Contains);
            if (click < 0)
                return false;
            PlayerLoop.clicks.RemoveAt(click);
            return true;
        }

        public static void Label(Rect position, string text, GUIStyle style) =>
            PlayerLoop.drawn.Add(new Drawn("label", position, text, style.normal.background));

        public static void DrawTexture(Rect position, Texture image) =>
            PlayerLoop.drawn.Add(new Drawn("texture", position, null, image));
    }
}
