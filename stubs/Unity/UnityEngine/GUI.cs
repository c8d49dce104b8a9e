// Stand-in for UnityEngine.GUI and GUIStyle (immediate-mode GUI): buttons answer the mouse, and
// what the current OnGUI pass draws is recorded for the host to print.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
        public int fontSize;
    }

    public static class GUI
    {
        /// <summary>Every button and label drawn in the current OnGUI pass, in drawing order.</summary>
        public static List<(Rect rect, string text, bool button)> drawn = new List<(Rect rect, string text, bool button)>();

        /// <summary>Called by the frame loop before it runs OnGUI.</summary>
        internal static void BeginFrame()
        {
            drawn.Clear();
        }

        /// <summary>
        /// True when mouse button 0 was released inside position in this frame. GUI rects count from
        /// the top-left of the screen, the mouse from the bottom-left.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            drawn.Add((position, text, true));
            if (!Input.GetMouseButtonUp(0)) return false;
            Vector3 mouse = Input.mousePosition;
            return position.Contains(new Vector2(mouse.x, Screen.height - mouse.y));
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Button(position, text);
        }

        public static void Label(Rect position, string text)
        {
            drawn.Add((position, text, false));
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Label(position, text);
        }
    }
}
