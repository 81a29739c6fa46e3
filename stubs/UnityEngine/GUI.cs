// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI and its styles. Not Unity; nothing
// is drawn, each call is recorded with its screen rect, and the frame's click presses what lies under it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FontStyle
    {
        Normal,
        Bold
    }

    public class GUIStyleState
    {
        public Texture2D background;

        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyleState hover = new GUIStyleState();

        public GUIStyleState active = new GUIStyleState();

        public int fontSize;

        public FontStyle fontStyle;
    }

    // One GUI call of the frame: its kind, its rect on the screen and its text or texture name.
    public record GUIItem(string kind, Rect rect, string content)
    {
        public override string ToString() => $"{kind} {rect} {content}";
    }

    public static class GUI
    {
        public static readonly List<GUIItem> items = new List<GUIItem>();

        private static Vector2? click;

        private static Vector2 origin;

        private static readonly Stack<Vector2> groups = new Stack<Vector2>();

        internal static void BeginFrame(Vector2? frameClick)
        {
            click = frameClick;
            items.Clear();
            groups.Clear();
            origin = default;
        }

        // Records the call at its screen rect and tells whether the click falls inside it, and where,
        // as fractions of the width and height.
        private static bool Record(string kind, Rect position, string content, out Vector2 point)
        {
            Rect rect = new Rect(position.x + origin.x, position.y + origin.y, position.width, position.height);
            items.Add(new GUIItem(kind, rect, content));
            Vector2 at = click ?? default;
            point = new Vector2((at.x - rect.x) / rect.width, (at.y - rect.y) / rect.height);
            return click.HasValue && rect.Contains(click.Value);
        }

        private static string Caption(string text, GUIStyle style) => text != string.Empty ? text : style.normal.background?.name;

        public static void Label(Rect position, string text) => Record("Label", position, text, out _);

        public static void Label(Rect position, string text, GUIStyle style) => Record("Label", position, text, out _);

        public static bool Button(Rect position, string text, GUIStyle style) => Record("Button", position, Caption(text, style), out _);

        public static bool RepeatButton(Rect position, string text, GUIStyle style) => Record("RepeatButton", position, Caption(text, style), out _);

        public static void DrawTexture(Rect position, Texture2D image)
        {
            if (image == null)
                throw new ArgumentNullException(nameof(image));
            Record("DrawTexture", position, image.name, out _);
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) =>
            Record("HorizontalSlider", position, value.ToString(), out Vector2 point) ? leftValue + (rightValue - leftValue) * point.x : value;

        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue) =>
            Record("VerticalSlider", position, value.ToString(), out Vector2 point) ? topValue + (bottomValue - topValue) * point.y : value;

        public static void BeginGroup(Rect position)
        {
            groups.Push(origin);
            origin = new Vector2(origin.x + position.x, origin.y + position.y);
        }

        public static void EndGroup() => origin = groups.Pop();
    }
}
