// Stand-in for the screen and the input: the Player's typed commands. `ui` prints the active
// hierarchy under the UI root (or every root object where there is none), `scene` the active root
// objects outside the UI (a battle's units) with their positions; the others send
// clicks, drags, typing, keys and joystick moves to objects found by path, pump frames, or add
// a MonoBehaviour as a scene would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.StandIn
{
    public static class Shell
    {
        public const string Help = "commands: ui | click PATH | type PATH TEXT | toggle PATH | drag PATH DX DY | key KEYCODE | joystick DX DY | scene | frames N | wait SECONDS | spawn TYPE [COMPONENT ...] | quit";

        /// <summary>Runs one command line; returns what it prints, or null for quit.</summary>
        public static string Execute(string line)
        {
            var parts = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return "";
            float F(int i) => float.Parse(parts[i], CultureInfo.InvariantCulture);
            try
            {
                switch (parts[0])
                {
                    case "quit": return null;
                    case "ui": return Ui();
                    case "scene": return string.Join("\n", Engine.Roots().Where(r => r.activeInHierarchy && r.name != "UIRoot" && r.GetComponent<Canvas>() == null)
                        .Select(r => string.Format(CultureInfo.InvariantCulture, "{0} ({1:F1}, {2:F1}, {3:F1})", r.name, r.transform.position.x, r.transform.position.y, r.transform.position.z)));
                    case "frames": for (int i = 0; i < int.Parse(parts[1]); i++) Engine.Step(); return "";
                    case "wait": { float end = Time.time + F(1); while (Time.time < end) { Engine.Step(); System.Threading.Thread.Sleep((int)(Engine.DeltaTime * 1000)); } return ""; }
                    case "click": case "toggle": return Click(Find(parts[1]));
                    case "type": return Type(Find(parts[1]), parts.Length > 2 ? parts[2] : "");
                    case "drag": { var p = line.Trim().Split(' '); return Drag(Find(p[1]), float.Parse(p[2], CultureInfo.InvariantCulture), float.Parse(p[3], CultureInfo.InvariantCulture)); }
                    case "key": Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), parts[1], true)); Engine.Step(); return "";
                    case "joystick":
                        {
                            var p = line.Trim().Split(' ');
                            var j = Object.FindObjectOfType<ETCJoystick>() ?? throw new ArgumentException("no joystick");
                            j.Move(new Vector2(float.Parse(p[1], CultureInfo.InvariantCulture), float.Parse(p[2], CultureInfo.InvariantCulture)));
                            return "";
                        }
                    case "spawn":
                        {
                            var names = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            var types = names.Skip(2).Append(names[1]).Select(n => Prefab.FindType(n) ?? throw new ArgumentException("no component " + n)).ToList();
                            var go = new GameObject(parts[1]);
                            foreach (var t in types) go.AddComponent(t);
                            return "spawned " + parts[1];
                        }
                    default: return Help;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is OverflowException)
            {
                return "error: " + e.Message;
            }
        }

        /// <summary>An active object by path from a root (as Transform.Find takes it), or by a unique name;
        /// PATH#N takes the Nth of the objects that match.</summary>
        public static GameObject Find(string path)
        {
            int hash = path.LastIndexOf('#'), pick = 0;
            if (hash > 0 && int.TryParse(path.Substring(hash + 1), out pick)) path = path.Substring(0, hash);
            foreach (var r in pick > 0 ? new GameObject[0] : Engine.Roots())
            {
                if (!r.activeInHierarchy) continue;
                if (r.name == path) return r;
                if (path.StartsWith(r.name + "/")) { var t = r.transform.Find(path.Substring(r.name.Length + 1)); if (t != null && t.gameObject.activeInHierarchy) return t.gameObject; }
            }
            var named = Engine.AllObjects().OfType<GameObject>().Where(g => g.activeInHierarchy && (g.name == path || Path(g).EndsWith("/" + path))).ToList();
            if (named.Count == 1 || pick > 0 && pick <= named.Count) return named[Math.Max(pick, 1) - 1];
            throw new ArgumentException(named.Count == 0 ? "no active object " + path : $"{named.Count} objects named {path}: give a path");
        }

        static string Path(GameObject g) { var names = new List<string>(); for (var t = g.transform; t != null; t = t.parent) names.Insert(0, t.name); return string.Join("/", names); }

        static PointerEventData Pointer(GameObject go)
        {
            // The pointer data carries only the button, the pressed object and a raycast naming
            // that object; its position and press position stay at zero, unlike a real press in
            // Unity, whose input module fills them from the screen point, so handlers that read
            // the position see the origin here.
            var d = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left, pointerPress = go };
            d.pointerCurrentRaycast = new RaycastResult { gameObject = go };
            return d;
        }

        public static string Click(GameObject go)
        {
            var d = Pointer(go);
            // The events reach the given object without a raycast, so it gets them even when
            // covered by another element or not a raycast target, unlike a click through Unity's
            // EventSystem, which goes to the topmost hit.
            ExecuteEvents.ExecuteHierarchy(go, d, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.ExecuteHierarchy(go, d, ExecuteEvents.pointerUpHandler);
            var handled = ExecuteEvents.ExecuteHierarchy(go, d, ExecuteEvents.pointerClickHandler);
            Engine.Step();
            return handled == null ? "nothing to click on " + go.name : "";
        }

        static string Type(GameObject go, string text)
        {
            var input = go.GetComponent<InputField>();
            if (input != null) input.Type(text);
            else (go.GetComponent<TMPro.TMP_InputField>() ?? throw new ArgumentException(go.name + " is no input field")).Type(text);
            Engine.Step();
            return "";
        }

        static string Drag(GameObject go, float dx, float dy)
        {
            var d = Pointer(go);
            d.delta = new Vector2(dx, dy); d.dragging = true;
            // The whole drag is delivered in one call with a single delta, and no
            // initializePotentialDrag or drop event is sent, whereas Unity's input module sends
            // initializePotentialDrag on press, spreads drag events over frames, and sends drop on
            // release.
            ExecuteEvents.ExecuteHierarchy(go, d, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.ExecuteHierarchy(go, d, ExecuteEvents.beginDragHandler);
            ExecuteEvents.ExecuteHierarchy(go, d, ExecuteEvents.dragHandler);
            ExecuteEvents.ExecuteHierarchy(go, d, ExecuteEvents.endDragHandler);
            ExecuteEvents.ExecuteHierarchy(go, d, ExecuteEvents.pointerUpHandler);
            Engine.Step();
            return "";
        }

        public static string Ui()
        {
            var sb = new StringBuilder();
            var ui = Engine.Roots().FirstOrDefault(r => r.name == "UIRoot");
            foreach (var r in ui != null ? new[] { ui } : Engine.Roots().ToArray()) Print(r.transform, 0, sb);
            return sb.ToString().TrimEnd();
        }

        static void Print(Transform t, int depth, StringBuilder sb)
        {
            var go = t.gameObject;
            if (!go.activeInHierarchy) return;
            sb.Append(' ', depth * 2).Append(go.name);
            var text = go.GetComponent<Text>(); if (text != null && !(go.GetComponentInParent<InputField>() is InputField f && f.textComponent == text)) sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
            var tmp = go.GetComponent<TMPro.TMP_Text>(); if (tmp != null) sb.Append(" \"").Append(tmp.text.Replace("\n", "\\n")).Append('"');
            var input = go.GetComponent<InputField>(); if (input != null) sb.Append(" [input: \"").Append(input.text).Append("\"]");
            var tin = go.GetComponent<TMPro.TMP_InputField>(); if (tin != null) sb.Append(" [input: \"").Append(tin.text).Append("\"]");
            var toggle = go.GetComponent<Toggle>(); if (toggle != null) sb.Append(toggle.isOn ? " [on]" : " [off]");
            var button = go.GetComponent<Button>(); if (button != null) sb.Append(button.interactable ? " [button]" : " [button, disabled]");
            sb.AppendLine();
            foreach (Transform c in t) Print(c, depth + 1, sb);
        }
    }
}
