// Stand-in for Unity's IMGUI: GUILayout, GUIStyle. Buttons answer clicks the host sent with
// EngineLoop.Click; drawn texts are listed in EngineLoop.GuiLabels.
namespace UnityEngine
{
    public sealed class GUILayoutOption { }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public bool wordWrap;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUILayout
    {
        static readonly GUILayoutOption option = new GUILayoutOption();
        public static GUILayoutOption Width(float width) => option;
        public static GUILayoutOption Height(float height) => option;

        /// <summary>
        /// True only inside OnGUI when a click queued for this exact text exists, which it
        /// consumes; Unity's button reacts to real pointer input.
        /// </summary>
        public static bool Button(string text, params GUILayoutOption[] options)
        {
            EngineLoop.drawing?.Add(text);
            return EngineLoop.drawing != null && EngineLoop.clicks.Remove(text);
        }
        public static void Label(string text, params GUILayoutOption[] options) => EngineLoop.drawing?.Add(text);
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) => Label(text);
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void Space(float pixels) { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) => scrollPosition;
        public static void EndScrollView() { }
    }
}
