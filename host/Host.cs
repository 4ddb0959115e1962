// The start: builds the scene, runs the player loop at Application.targetFrameRate and reads the
// user's input from stdin, one command a line (see README). It stands for the user's pointer: it
// reaches only what lies under the pointer.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Host
{
    /// <summary>
    /// Native entry point used only by the "menu" command, which passes the menu and item words as
    /// given; its int result is not read.
    /// </summary>
    [DllImport("WinAppMenuJaldevel")] static extern int ClickMenuItem(string menu, string item);

    /// <summary>
    /// The length of one frame in seconds, the reciprocal of the target rate: at 60 it is about
    /// 0.0167. It is the fixed delta when RealTime is false and the shortest delta in real time.
    /// </summary>
    public static float FrameTime { get { return 1f / Application.targetFrameRate; } }
    /// <summary>False in tests: frames run as fast as they can, with the same fixed delta.</summary>
    public bool RealTime = true;
    public bool Quitted { get; private set; }

    /// <summary>
    /// Stdin is read on a background thread into a queue, so the loop never blocks waiting for
    /// input. Each pass runs one queued command if there is one and otherwise one frame. Once input
    /// has ended and the queue is empty, it runs "quit", which ends the loop.
    /// </summary>
    public static int Main(string[] args)
    {
        var host = new Host();
        host.Start();
        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            // CompleteAdding makes IsCompleted true only after every queued line has been taken,
            // so commands still waiting when input ends run before the quit.
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();
        while (!host.Quitted)
        {
            if (lines.TryTake(out var cmd)) host.Execute(cmd);
            else if (lines.IsCompleted) host.Execute("quit");
            else host.Frame();
        }
        return 0;
    }

    /// <summary>Loads the scene and runs its first frame (Start).</summary>
    public void Start()
    {
        GameScene.Build();
        Frame();
    }

    DateTime lastFrame = DateTime.UtcNow;

    /// <summary>One frame; in real time its delta is the time since the last one, as in the player.</summary>
    public void Frame()
    {
        var begin = DateTime.UtcNow;
        // The measured delta is clamped between one frame and 0.333 s: at 60 fps, 5 ms gives
        // 0.0167 and a 2 s stall gives 0.333, so a slow command cannot make game time jump far.
        float delta = RealTime ? Math.Min(0.333f, Math.Max(FrameTime, (float)(begin - lastFrame).TotalSeconds)) : FrameTime;
        lastFrame = begin;
        Scene.Step(delta);
        if (Application.quitRequested && !Quitted) Quit();
        if (RealTime)
        {
            // Sleeps only for what is left of the frame: with a 0.0167 s frame and a 5 ms step,
            // about 11.7 ms.
            var left = TimeSpan.FromSeconds(FrameTime) - (DateTime.UtcNow - begin);
            if (left > TimeSpan.Zero) Thread.Sleep(left);
        }
    }

    public void Frames(int n) { for (int i = 0; i < n && !Quitted; i++) Frame(); }
    public void Wait(float seconds)
    {
        // Half a frame is taken off the end so that float rounding does not add a frame: waiting 1
        // s at 60 fps stops after 60 frames, not 61, if Time.time grows by each frame's delta.
        float end = Time.time + seconds - FrameTime / 2;
        while (Time.time < end && !Quitted) Frame();
    }

    public void Quit()
    {
        // Guarded so that OnApplicationQuit runs and "quit" is printed once, whether the quit
        // comes from a command, the end of input or a script's request.
        if (Quitted) return;
        Quitted = true;
        Scene.Quit();
        Console.WriteLine("quit");
    }

    /// <summary>Finds an object by name or by the end of its "/"-separated path, active ones first.</summary>
    public static GameObject Find(string path)
    {
        // Matching runs from the last part upward, each part against the name or the name plus
        // "(Clone)" that Instantiate's copies carry. The path need not start at a root, and outer
        // slashes are ignored: for "Panel/OK", an object named OK under Panel or Panel(Clone)
        // matches.
        var parts = path.Trim('/').Split('/');
        bool Matches(GameObject o)
        {
            var t = o.transform;
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || (t.name != parts[i] && t.name != parts[i] + "(Clone)")) return false;
            return true;
        }
        var all = Scene.All().Where(Matches).ToList();
        // An active match wins, then the first inactive one, and null when nothing matches.
        return all.FirstOrDefault(o => o.activeInHierarchy) ?? all.FirstOrDefault();
    }

    Vector3 ScreenOf(Vector3 world) { return GameScene.UICamera.WorldToScreenPoint(world); }

    /// <summary>The world point under the pointer, and the object it is over.</summary>
    Vector3 pointer;
    GameObject hovered;

    /// <summary>
    /// What the pointer reaches at the object's screen position: the front-most collider there, none
    /// off the screen; an object without a collider (Unity UI) only while it is active.
    /// </summary>
    GameObject Reach(GameObject go)
    {
        // An object without a collider is not hit-tested: it is reachable whenever it is active,
        // wherever it lies.
        if (go.GetComponent<Collider>() == null) return go.activeInHierarchy ? go : null;
        var screen = ScreenOf(go.transform.position);
        if (screen.x < 0 || screen.y < 0 || screen.x > Screen.width || screen.y > Screen.height) return null;
        // The hit may belong to another object at the same point, which then takes the pointer
        // instead.
        var hit = Physics.FirstHit(go.transform.position);
        return hit == null ? null : hit.gameObject;
    }

    /// <summary>Moves the pointer onto the object; returns what it reaches there and says so when that is not the object.</summary>
    GameObject PointAt(GameObject go)
    {
        pointer = go.transform.position;
        var hit = Reach(go);
        if (hit == null) Console.WriteLine("pointer: nothing there at " + go.name);
        else if (hit != go) Console.WriteLine("pointer: reached " + (hit.transform.parent != null ? hit.transform.parent.name + "/" : "") + hit.name + " at " + go.name);
        // Enter and exit are sent only when the reached object changes, and reaching nothing
        // counts as a change, so it sends exit to the previous object.
        if (hit != hovered)
        {
            Notify(hovered, "OnPointerExit");
            Notify(hit, "OnPointerEnter");
            hovered = hit;
        }
        return hit;
    }

    static void Notify(GameObject go, string handler)
    {
        // Each component gets the handler with a new PointerEventData as its argument; components
        // lacking the method are skipped.
        if (go != null) foreach (var c in go.GetComponents<Component>()) Scene.Call(c, handler, new PointerEventData(), true);
    }

    public void Hover(GameObject go)
    {
        PointAt(go);
        Frame();
    }

    void Press(GameObject go)
    {
        // Scene.Step sends this target OnMouseDown on the frame the button goes down, OnMouseDrag
        // while it stays down and OnMouseUp on release, then clears it.
        Input.mouseTarget = go;
        Input.mousePosition = ScreenOf(pointer);
        Input.SetMouseButton(true);
        Frame();
    }

    void Release()
    {
        Input.SetMouseButton(false);
        Frame();
    }

    public void Click(GameObject go)
    {
        // From here the click goes to whatever the pointer reached, which may differ from the
        // object named in the command.
        go = PointAt(go);
        if (go != null)
        {
            var item = go.GetComponent<tk2dUIItem>();
            var button = go.GetComponent<Button>();
            var toggle = go.GetComponent<Toggle>();
            // The first match wins: a tk2dUIItem, then a Button, then a Toggle, which is flipped.
            // Any other object gets a raw press and release over two frames.
            if (item != null) item.SimulateClick();
            else if (button != null) button.Press();
            else if (toggle != null) toggle.isOn = !toggle.isOn;
            else { Press(go); Release(); }
        }
        Frame();
    }

    public void Drag(GameObject go, float x, float y)
    {
        Vector3 from = go.transform.position, to = new Vector3(x, y, from.z);
        go = PointAt(go);
        if (go == null) return;
        Press(go);
        const int steps = 10;
        // There are ten moves, one per frame: from world x 0 to 5, the mouse passes 0.5, 1.0 and
        // so on up to 5.0. With the press, the release and two settling frames, a drag takes 14
        // frames.
        for (int i = 1; i <= steps; i++)
        {
            Input.mousePosition = ScreenOf(Vector3.Lerp(from, to, i / (float)steps));
            Frame();
        }
        Release();
        Frames(2);
    }

    /// <summary>Runs one input command.</summary>
    public void Execute(string line)
    {
        var words = Split(line);
        if (words.Length == 0) return;
        GameObject Target()
        {
            // A command lacking its object word throws IndexOutOfRangeException here, which the
            // catch below prints as an error.
            var go = Find(words[1]);
            if (go == null) Console.WriteLine("no object: " + words[1]);
            return go;
        }
        // "type" and "select" act on what the pointer reaches at the named object, not on the
        // named object itself.
        GameObject Reached() { var go = Target(); return go == null ? null : PointAt(go); }
        try
        {
            switch (words[0])
            {
                case "click": { var go = Target(); if (go != null) Click(go); return; }
                case "drag":
                {
                    var go = Target();
                    if (go != null) Drag(go, F(words[2]), F(words[3]));
                    return;
                }
                case "key":
                    Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                    Frame();
                    return;
                case "hover": { var go = Target(); if (go != null) Hover(go); return; }
                // Without a text word the field is cleared; if the reached object lacks the
                // component, the NullReferenceException is printed as an error.
                case "type": { var go = Reached(); if (go != null) go.GetComponent<TMP_InputField>().text = words.Length > 2 ? words[2] : ""; Frame(); return; }
                case "select": { var go = Reached(); if (go != null) go.GetComponent<TMP_Dropdown>().value = int.Parse(words[2]); Frame(); return; }
                case "menu":
                    ClickMenuItem(words[1], words[2]);
                    Frame();
                    return;
                case "show": { var go = Target(); if (go != null) Console.WriteLine(Describe(go)); return; }
                case "wait": Wait(F(words[1])); return;
                case "quit": Quit(); return;
            }
        }
        catch (Exception e) when (!(e is OutOfMemoryException))
        {
            Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e));
            return;
        }
        Console.WriteLine("unknown command: " + line);
    }

    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>Words split on spaces; double quotes keep spaces in one word.</summary>
    static string[] Split(string line)
    {
        var words = new System.Collections.Generic.List<string>();
        var cur = new System.Text.StringBuilder();
        bool quoted = false, any = false;
        // A quote toggles quoted mode and is dropped, and a space outside quotes ends a word, so
        // runs of spaces make no empty words. 'click "Main Panel/OK"' gives click and Main
        // Panel/OK. A lone "" gives one empty word because any records the quotes. An unclosed
        // quote keeps the rest of the line in one word.
        foreach (char c in line.Trim())
        {
            if (c == '"') { quoted = !quoted; any = true; }
            else if (c == ' ' && !quoted) { if (any || cur.Length > 0) words.Add(cur.ToString()); cur.Clear(); any = false; }
            else cur.Append(c);
        }
        if (any || cur.Length > 0) words.Add(cur.ToString());
        return words.ToArray();
    }

    /// <summary>The object's active state, position and its components' visible state.</summary>
    public static string Describe(GameObject go)
    {
        var sb = new System.Text.StringBuilder();
        sb.AppendFormat("{0} active={1} self={2} pos={3} local={4}", go.name, go.activeInHierarchy, go.activeSelf, go.transform.position, go.transform.localPosition);
        if (go.transform.localEulerAngles.z != 0) sb.AppendFormat(" angleZ={0:F1}", go.transform.localEulerAngles.z);
        foreach (var c in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            sb.Append("\n  ").Append(c.GetType().Name);
            foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                var v = f.GetValue(c);
                // Only public fields of simple types are listed, floats with at most two decimals
                // in invariant culture; lists and references are left out.
                if (v is string || v is float || v is int || v is bool || v is Color || v is Enum || v is Vector3)
                    sb.AppendFormat(" {0}={1}", f.Name, v is float fl ? fl.ToString("0.##", CultureInfo.InvariantCulture) : v);
            }
            foreach (var p in c.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                // A property is listed only if it is declared on the component's own class, takes
                // no index and is primitive or string; one whose getter throws is left out.
                if (p.GetIndexParameters().Length > 0 || !(p.PropertyType.IsPrimitive || p.PropertyType == typeof(string))) continue;
                try { sb.AppendFormat(" {0}={1}", p.Name, p.GetValue(c)); } catch (TargetInvocationException) { }
            }
        }
        return sb.ToString();
    }
}
