// The host's part of Unity: turns typed commands into input and frames, and prints the scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Vectrosity;

public static class Host
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    /// <summary>Runs one typed command; false for an unknown one (a line says so).</summary>
    public static void Run(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return;
        string[] a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (a[0])
            {
                case "seed": UnityEngine.Random.InitState(int.Parse(a[1], Inv)); break;
                case "wait": Engine.Run(F(a[1])); break;
                case "click": Tap(Target(a, 1, out _), 0); break;
                case "hold":
                    {
                        Vector3 at = Target(a, 1, out int next);
                        Tap(at, F(a[next]));
                        break;
                    }
                case "drag": Drag(a); break;
                case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), a[1])); break;
                case "axis": Engine.SetAxis(a[1], F(a[2])); break;
                case "press": Press(Require(a[1])); break;
                case "slide": Slide(Require(a[1]), F(a[2])); break;
                case "send": Require(a[1]).SendMessage(a[2]); Engine.Frame(); break;
                case "place": Require(a[1]).transform.position = new Vector3(F(a[2]), F(a[3]), F(a[4])); break;
                case "print": Print(a.Length > 1 ? Require(a[1]) : null); break;
                default: Engine.Output("unknown command: " + a[0]); break;
            }
        }
        catch (MissingObject e) { Engine.Output("no object at " + e.Message); }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            Engine.Output("bad command: " + line);
        }
    }

    sealed class MissingObject : Exception
    {
        public MissingObject(string path) : base(path) { }
    }

    static float F(string s) { return float.Parse(s, Inv); }

    /// <summary>A TARGET: "X Y" in screen pixels, or "@PATH", the screen point of that object.</summary>
    static Vector3 Target(string[] a, int at, out int next)
    {
        if (a[at].StartsWith("@"))
        {
            next = at + 1;
            GameObject go = Require(a[at].Substring(1));
            return Camera.main.WorldToScreenPoint(go.transform.position);
        }
        next = at + 2;
        return new Vector3(F(a[at]), F(a[at + 1]), 0);
    }

    static void Tap(Vector3 at, float seconds)
    {
        Engine.mousePosition = at;
        Engine.mouseButton = true;
        Engine.Frame();
        if (seconds > 0) Engine.Run(seconds);
        Engine.mouseButton = false;
        Engine.Frame();
    }

    static void Drag(string[] a)
    {
        Vector3 from = Target(a, 1, out int next);
        Vector3 to = Target(a, next, out _);
        Engine.mousePosition = from;
        Engine.mouseButton = true;
        Engine.Frame();
        const int steps = 10;
        for (int i = 1; i <= steps; i++)
        {
            Engine.mousePosition = Vector3.Lerp(from, to, i / (float)steps);
            Engine.Frame();
        }
        Engine.mouseButton = false;
        Engine.Frame();
    }

    static void Key(KeyCode key)
    {
        Engine.SetKey(key, true);
        Engine.Frame();
        Engine.SetKey(key, false);
        Engine.Frame();
    }

    /// <summary>Clicks the UI control at that object as a pointer would: nothing when it is
    /// inactive or not enabled.</summary>
    static void Press(GameObject go)
    {
        if (!go.activeInHierarchy) return;
        Button button = go.GetComponent<Button>();
        if (button != null)
        {
            if (button.enabled) button.Press();
        }
        else
        {
            MonoBehaviour control = (MonoBehaviour)go.GetComponent<UIButton>() ?? go.GetComponent<UIToggle>();
            if (control != null && control.enabled) go.SendMessage("OnClick");
        }
        Engine.Frame();
    }

    static void Slide(GameObject go, float value)
    {
        UISlider nSlider = go.GetComponent<UISlider>();
        if (nSlider != null) nSlider.value = value;
        Slider slider = go.GetComponent<Slider>();
        if (slider != null) slider.value = value;
        Engine.Frame();
    }

    static GameObject Require(string path)
    {
        GameObject go = Find(path);
        if (go == null) throw new MissingObject(path);
        return go;
    }

    /// <summary>The object at PATH, names from a root down, inactive ones included.</summary>
    public static GameObject Find(string path)
    {
        string[] parts = path.Trim('/').Split('/');
        foreach (GameObject root in Engine.Scene().Where(r => r.name == parts[0]))
        {
            Transform at = root.transform;
            for (int i = 1; i < parts.Length && at != null; i++) at = at.Find(parts[i]);
            if (at != null) return at.gameObject;
        }
        return null;
    }

    public static void Print(GameObject only)
    {
        var sb = new StringBuilder();
        foreach (GameObject root in only != null ? new List<GameObject> { only } : Engine.Scene()) Describe(root, 0, sb);
        foreach (VectorLine line in VectorLine.lines) sb.AppendLine("vectorline " + line.name + ": " + line.drawnCount + " points");
        foreach (var d in GUI.drawn)
        {
            sb.AppendLine(string.Format(Inv, "gui {0} ({1:F0}, {2:F0}, {3:F0}, {4:F0}) \"{5}\"",
                d.button ? "button" : "label", d.rect.x, d.rect.y, d.rect.width, d.rect.height, Flat(d.text)));
        }
        Engine.Output(sb.ToString().TrimEnd('\n', '\r'));
    }

    static void Describe(GameObject go, int depth, StringBuilder sb)
    {
        Transform t = go.transform;
        sb.Append(' ', depth * 2).Append(go.name);
        if (!go.activeSelf) sb.Append(" (inactive)");
        sb.Append(' ').Append(V(t.position)).Append(' ').Append(V(t.eulerAngles));
        foreach (Component c in go.GetComponents<Component>())
        {
            string shown = Shows(c);
            if (shown != null) sb.Append(", ").Append(shown);
        }
        sb.AppendLine();
        for (int i = 0; i < t.childCount; i++) Describe(t.GetChild(i).gameObject, depth + 1, sb);
    }

    /// <summary>What a component shows a person, or null.</summary>
    static string Shows(Component c)
    {
        switch (c)
        {
            case Camera cam: return cam.orthographic ? "camera size " + N(cam.orthographicSize) : "camera fov " + N(cam.fieldOfView);
            case Text text: return "text \"" + Flat(text.text) + "\" " + text.color;
            case Image image: return "image " + (image.sprite != null ? image.sprite.name : "none") + " " + image.color;
            case Button button: return "button " + (button.enabled ? "enabled" : "disabled");
            case Slider slider: return "slider " + N(slider.value);
            case UILabel label: return "label \"" + Flat(label.text) + "\"";
            case UISprite sprite: return "sprite " + sprite.spriteName;
            case UIInput input: return "input \"" + Flat(input.value) + "\"";
            case UIButton nButton: return "button " + (nButton.enabled && nButton.isEnabled ? "enabled" : "disabled");
            case UIToggle toggle: return "toggle " + (toggle.value ? "on" : "off");
            case UISlider nSlider: return "slider " + N(nSlider.value);
            case LineRenderer line: return "line " + line.positionCount + " points";
            case SpriteRenderer sr: return "sprite " + (sr.sprite != null ? sr.sprite.name : "none") + " " + sr.color;
            case Renderer r: return "colour " + (r.sharedMaterial != null ? r.sharedMaterial.color.ToString() : "none");
            default: return null;
        }
    }

    static string N(float f) { return f.ToString("F2", Inv); }

    static string V(Vector3 v) { return "(" + N(v.x) + ", " + N(v.y) + ", " + N(v.z) + ")"; }

    static string Flat(string s) { return (s ?? "").Replace("\n", "\\n"); }
}
