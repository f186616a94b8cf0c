// The host: builds a scene, runs the frame loop and turns typed commands into engine input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Obj = UnityEngine.Object;

// Invariant culture makes float.TryParse read "1.5" and the printed numbers use a dot on any
// machine locale.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
// The first command-line argument names the scene; "Main" when none is given.
UnityEngine.SceneManagement.SceneManager.LoadScene(args.Length > 0 ? args[0] : "Main");
EngineLoop.Frame();
Show();
string line;
while (!EngineLoop.Quit && (line = Console.ReadLine()) != null)
{
    // Splits once, so "click Start Game" gives the command "click" and the argument "Start Game".
    var w = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (w.Length == 0) continue;
    string arg = w.Length > 1 ? w[1].Trim() : "";
    // secs stays 0 when the argument is missing or not a number.
    float.TryParse(arg, out float secs);
    switch (w[0])
    {
        case "wait": EngineLoop.Run(secs); break;
        case "hold":
            var pc = Obj.FindObjectOfType<PlayerCtrl>();
            if (pc == null || !pc.gameObject.activeInHierarchy) Console.WriteLine("nothing to hold: no touch area on screen");
            else if (!Blocked(pc))
            {
                // Press, run the engine for secs, release: a touch held that long on the player's
                // touch area.
                pc.OnPointerDown(new PointerEventData(EventSystem.current));
                EngineLoop.Run(secs);
                pc.OnPointerUp(new PointerEventData(EventSystem.current));
                EngineLoop.Frame();
            }
            break;
        case "tap": Tap(arg); EngineLoop.Frame(); break;
        case "click": EngineLoop.Click(arg); EngineLoop.Frame(); break;
        // An unknown key name fails the guard and drops to the usage message.
        case "key" when Enum.TryParse(arg, out KeyCode key): EngineLoop.PressKey(key); EngineLoop.Frame(); break;
        case "quit": Application.Quit(); break;
        // continue skips the state report for unrecognised input.
        default: Console.WriteLine("usage: wait S | hold S | tap Method | click Label | key Escape | quit"); continue;
    }
    if (!EngineLoop.Quit) Show();
}
// End of input also quits the application.
if (!EngineLoop.Quit) Application.Quit();

static SceneCtrl ScreenOf(Component c)
{
    // Walks from the component up through its parents to the first SceneCtrl; the explicit != null
    // applies Unity's destroyed-object check that the is pattern skips.
    for (var t = c.transform; t != null; t = t.parent)
        if (t.GetComponent<SceneCtrl>() is SceneCtrl s && s != null) return s;
    return null;
}

// Taps are swallowed by the ForbidClick blocker and by a screen that is still fading.
static bool Blocked(Component c)
{
    var sc = ScreenOf(c);
    // Blocked when an active ForbidClick object exists, or when the component's screen rejects a
    // raycast at (0,0).
    bool b = GameObject.Find("ForbidClick") is GameObject f && f != null && f.activeInHierarchy
        || sc != null && !sc.IsRaycastLocationValid(Vector2.zero, null);
    if (b) Console.WriteLine("tap blocked: the screen is switching");
    return b;
}

static MethodInfo Button(MonoBehaviour b, string name)
{
    var m = b.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
    // Methods declared in the UnityEngine assembly, such as CancelInvoke, never count as buttons.
    return m != null && m.DeclaringType.Assembly != typeof(MonoBehaviour).Assembly ? m : null;
}

// A UI button: a public method of a component on a UI element (one with a RectTransform).
static void Tap(string name)
{
    // Takes the first match in FindObjectsOfType order, so when two elements share a method name
    // only one is reached.
    var b = Obj.FindObjectsOfType<MonoBehaviour>()
        .FirstOrDefault(x => x.transform is RectTransform && Button(x, name) != null);
    if (b == null) Console.WriteLine($"no button \"{name}\" on screen");
    else if (!Blocked(b))
        try { Button(b, name).Invoke(b, null); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
}

// Prefixed with its screen's name unless the component sits on the screen object itself.
static string Name(Component c) => (ScreenOf(c) is SceneCtrl s && s.gameObject != c.gameObject ? s.name + "/" : "") + c.name;

static string V(Vector3 v) => $"({v.x:0.00},{v.y:0.00},{v.z:0.00})";

static void Show()
{
    static T[] On<T>() where T : Component => Obj.FindObjectsOfType<T>().Where(c => c.gameObject.activeInHierarchy).ToArray();
    // Open screens with the buttons they carry, e.g. "Title[GameStart]".
    var sm = SceneManager.instance;
    // Public parameterless methods declared on the screen's own class, property accessors
    // excluded.
    static string Buttons(SceneCtrl s) => string.Concat(s.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
        .Where(m => m.GetParameters().Length == 0 && !m.IsSpecialName).Select(m => $"[{m.Name}]"));
    Console.WriteLine($"== t={Time.time:0.00}s" + (sm != null ? " screens: " + string.Join(" > ", SceneManager.SceneList.Select(n => n + Buttons(sm.Scenes[(int)n]))) : ""));
    var texts = On<Text>().Select(t => $"{Name(t)}=\"{t.text}\"").Concat(On<TextMesh>().Select(t => $"{t.name}=\"{t.text}\""));
    if (texts.Any()) Console.WriteLine("  texts: " + string.Join(", ", texts));
    // Only visible images: enabled with alpha above 0; "-" marks a missing sprite.
    var imgs = On<Image>().Where(i => i.enabled && i.color.a > 0).Select(i => $"{i.name}[{(i.sprite != null ? i.sprite.name : "-")}]");
    if (imgs.Any()) Console.WriteLine("  images: " + string.Join(", ", imgs));
    if (GameCtrl.instance != null)
    {
        // Blocks are enabled mesh renderers with a BoxCollider; a parent Step marks the current or
        // next one.
        var blocks = On<MeshRenderer>().Where(r => r.enabled && r.GetComponent<BoxCollider>() != null).Select(r =>
        {
            var st = r.transform.parent != null ? r.transform.parent.GetComponent<Step>() : null;
            string tag = st == null ? "" : st == GameCtrl.CurrentStep ? "current " : st == GameCtrl.NextStep ? "next " : "";
            var s = r.transform.lossyScale;
            var e = r.sharedMaterial != null ? r.sharedMaterial.GetColor("_EmissionColor") : default;
            // Red when emission red beats green by more than 0.2: (0.9, 0.3) is red, (0.5, 0.4) is
            // not; without a material the colour is all zero and never red.
            return $"{tag}{V(r.transform.position)} {s.x:0.00}x{s.z:0.00}" + (e.r > e.g + 0.2f ? " red" : "");
        });
        Console.WriteLine("  blocks: " + string.Join(" | ", blocks));
        Console.WriteLine("  player: " + V(GameCtrl.instance.Player.position));
    }
    // Newlines become " / " so each label stays on one line; a null label prints empty.
    if (EngineLoop.GuiLabels.Count > 0) Console.WriteLine("  gui: " + string.Join(" | ", EngineLoop.GuiLabels.Select(l => (l ?? "").Trim().Replace("\n", " / "))));
}
