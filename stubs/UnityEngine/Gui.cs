// Stand-in for the Unity 4 engine (UnityEngine.dll): the legacy screen GUI. GUIText and GUITexture keep
// what is set on them; hit tests and GUI.Button work in screen pixels from Input's mouse state.
namespace UnityEngine
{
    public class GUIElement : Behaviour
    {
        /// <summary>
        /// The element's screen rectangle in pixels, origin bottom-left: the transform's x and y are
        /// viewport positions, its scale a share of the screen, and the pixel inset is added.
        /// </summary>
        public virtual Rect GetScreenRect()
        {
            Vector3 p = transform.position, s = transform.localScale;
            float w = s.x * Screen.width, h = s.y * Screen.height;
            return new Rect(p.x * Screen.width - w * 0.5f, p.y * Screen.height - h * 0.5f, w, h);
        }

        public bool HitTest(Vector3 screenPosition)
        {
            return enabled && gameObject.activeInHierarchy && GetScreenRect().Contains(screenPosition);
        }
    }

    public class GUIText : GUIElement
    {
        public string text { get; set; } = "";
        public Material material { get; set; } = new Material();
        public int fontSize { get; set; }
        public Vector2 pixelOffset { get; set; }
    }

    public class GUITexture : GUIElement
    {
        public Texture texture { get; set; }
        public Rect pixelInset { get; set; }

        public override Rect GetScreenRect()
        {
            Rect r = base.GetScreenRect();
            Rect inset = pixelInset;
            return new Rect(r.x + inset.x, r.y + inset.y, r.width + inset.width, r.height + inset.height);
        }
    }

    public class GUIStyle
    {
        public string name;

        public GUIStyle(string name) { this.name = name; }

        public static implicit operator GUIStyle(string name) { return new GUIStyle(name); }
    }

    public static class GUI
    {
        public static GUISkin skin { get; set; }
        public static int depth { get; set; }

        /// <summary>True when mouse button 0 went down this frame inside the rectangle (origin top-left).</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            if (!Input.GetMouseButtonDown(0)) return false;
            Vector3 m = Input.mousePosition;
            return position.Contains(new Vector2(m.x, Screen.height - m.y));
        }
    }

    public static class GUIUtility
    {
        public static int hotControl { get; set; }
    }
}
