// The player: does the engine's host part on the stand-in engine. It builds the scene, runs the
// frames at 60 a second of game time, and turns typed commands into taps, keys, button presses and
// contacts.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static int Main(string[] args)
    {
        // A folder given after --data holds the saved data; if the flag is missing or is the last
        // argument, the folder is RopeGame under the local application data folder.
        int data = Array.IndexOf(args, "--data");
        Application.persistentDataPath = data >= 0 && data + 1 < args.Length ? args[data + 1]
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RopeGame");
        // The folder must exist before PlayerPrefs.Save or a screenshot writes a file into it.
        Directory.CreateDirectory(Application.persistentDataPath);
        Scene.Build();
        // One frame runs before any command is read, so each script on an active object has
        // already had Start and one Update.
        EngineHost.Step();
        string line;
        // Input ends at the end of the stream or once a script calls Application.Quit; blank lines
        // are skipped without running a frame.
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            string error = Run(words);
            if (error != null) Console.WriteLine("error: " + error);
        }
        return 0;
    }

    /// <summary>
    /// Returns an error message, or null on success. The four input commands break out of the
    /// switch to run one frame, so that frame's Update sees the tap or key before Input.Clear wipes
    /// it. Wait and show return early and add no extra frame, and a failed command runs no frame. A
    /// known command with the wrong number of words falls to default and is reported as unknown.
    /// </summary>
    static string Run(string[] words)
    {
        switch (words[0])
        {
            case "click" when words.Length == 3:
                // SceneObjects is not filtered by activity, so a script on an inactive object can
                // be picked; the first script whose short type name matches wins.
                MonoBehaviour script = EngineHost.SceneObjects.SelectMany(g => g.GetComponents<MonoBehaviour>())
                    .FirstOrDefault(s => s.GetType().Name == words[1]);
                if (script == null) return "no script " + words[1] + " in the scene";
                // Only a public instance method with no parameters is found.
                MethodInfo method = script.GetType().GetMethod(words[2], BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
                if (method == null) return words[1] + " has no public method " + words[2];
                // An exception thrown inside the method is printed, and the frame still runs.
                try { method.Invoke(script, null); }
                catch (TargetInvocationException e) { EngineHost.Report(e.InnerException); }
                break;
            case "key" when words.Length == 2:
                // Names are case sensitive, and a number such as 27 also parses, even one that
                // names no defined key.
                if (!Enum.TryParse(words[1], out KeyCode key)) return "no key " + words[1];
                EngineHost.PressKey(key);
                break;
            case "tap" when words.Length == 3:
                // The invariant culture keeps the decimal point a dot whatever the machine's
                // locale; the numbers are screen pixels.
                if (!float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                    || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
                    return "tap takes two numbers";
                EngineHost.Tap(x, y);
                break;
            case "touch" when words.Length == 3:
                // Only objects active in the hierarchy are found, and the first of a duplicated
                // name is used.
                GameObject a = Find(words[1]), b = Find(words[2]);
                if (a == null || b == null) return "no active object " + (a == null ? words[1] : words[2]);
                EngineHost.Contact(a, b);
                break;
            case "wait" when words.Length == 2:
                if (!float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                    return "wait takes a number of seconds";
                // The count is seconds over the frame time, rounded: wait 0.5 runs 30 frames and
                // wait 0.01 runs 1 (0.6 rounds up), while zero or a negative number runs none. A
                // Quit during the wait stops it early.
                for (int i = 0; i < Math.Round(seconds / EngineHost.FrameTime) && !EngineHost.QuitRequested; i++) EngineHost.Step();
                return null;
            case "show" when words.Length == 1:
                // Starts from each root and prints the tree below it; the list is copied first.
                foreach (GameObject root in EngineHost.SceneObjects.Where(g => g.transform.parent == null).ToList()) Show(root, "");
                return null;
            default:
                return "unknown command: " + string.Join(" ", words);
        }
        EngineHost.Step();
        return null;
    }

    static GameObject Find(string name) => EngineHost.SceneObjects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

    static void Show(GameObject g, string indent)
    {
        // An object turned off hides its whole subtree, even children that are still set active.
        if (!g.activeSelf) return;
        string line = indent + g.name + " " + g.transform.position;
        Vector3 scale = g.transform.localScale;
        // Scale is printed only when it differs from 1, 1, 1.
        if (scale.x != 1 || scale.y != 1 || scale.z != 1) line += " scale " + scale;
        Text text = g.GetComponent<Text>();
        if (text) line += " text \"" + text.text + "\" alpha " + Alpha(text.color);
        Image image = g.GetComponent<Image>();
        if (image) line += " sprite " + (image.sprite ? image.sprite.name : "none") + " alpha " + Alpha(image.color);
        Console.WriteLine(line);
        for (int i = 0; i < g.transform.childCount; i++) Show(g.transform.GetChild(i).gameObject, indent + "  ");
    }

    /// <summary>
    /// Two decimals in the invariant culture, so a fully transparent color prints 0.00.
    /// </summary>
    static string Alpha(Color color) => color.a.ToString("F2", CultureInfo.InvariantCulture);
}
